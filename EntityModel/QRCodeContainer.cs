/*
 * Plain holder for a QR code's image URL, encoded URL, length and MD5 string.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class QRCodeContainer
    {
        public string ImageUrl { get; set; }

        public string EncodedUrl { get; set; }

        public int Length { get; set; }

        public string MD5 { get; set; }

        public QRCodeContainer()
        {
        }
    }
}
