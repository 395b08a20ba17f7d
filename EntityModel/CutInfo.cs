/*
 * Describes one film cut: code, title, width and length, thumbnail data, material, order type, cut
 * type and related IDs. The VIN setter also sets TypeOfCut from short codes. Year is parsed from
 * Title. SqFt derives area from width and length. Rotate90, MirrorVertically and ConcatVertically
 * return changed copies made through the inherited Clone, leaving the original unchanged.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class CutInfo : LANDAVELBaseInfo
    {
        public CutInfo()
        {
            _fdCode = String.Empty;
            _title = String.Empty;
            _width = 0;
            _length = 0;
            _thumbnailExists = false;
            _thumnailFileName = String.Empty;
            Material = new MaterialInfo();
            TypeOfCut = CutType.Unknown;

            IsWaste = false;
            OrderType = new CutOrderType();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Material and OrderType are created
        /// before the given values are stored.
        /// </summary>
        public CutInfo(int cutId, string fdCode, string title, double width, double length, bool thumbnailExists, string thumnailFileName)
            : this()
        {
            _cutId = cutId;
            _fdCode = fdCode;
            _title = title;
            _width = width;
            _length = length;
            _thumbnailExists = thumbnailExists;
            // The thumbnail file name is trimmed, and a null argument keeps the empty string set
            // by this().
            if (thumnailFileName != null) _thumnailFileName = thumnailFileName.Trim();
        }

        private int _cutId;
        private string _fdCode;
        private string _title;
        private double _width;
        private double _length;
        private DateTime _timeStamp;
        private bool _thumbnailExists;
        private string _thumnailFileName;
        private byte[] _img;
        private string _thirdPartyPartNumber;
        private string _vin;

        public int JobCutID { get; set; }
        public int NextOrderId { get; set; }
        public int CutID { get { return _cutId; } set { _cutId = value; } }        
        public CutOrderType OrderType { get; set; }
        public CutType TypeOfCut { get; set; }
        public string Username { get; set; }
        public string FDCode { get { return _fdCode; } set { _fdCode = value; } }
        public string Title { get { return _title; } set { _title = value; } }
        public double Width { get { return _width; } set { _width = value; } }
        public double Length { get { return _length; } set { _length = value; } }
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
        public bool ThumbnailExists { get { return _thumbnailExists; } set { _thumbnailExists = value; } }
        public string ThumbnailFileName { get { return _thumnailFileName; } set { _thumnailFileName = value; } }
        public byte[] Img { get { return _img; } set { _img = value; } }
        public string ThirdPartyPartNumber { get { return _thirdPartyPartNumber; } set { _thirdPartyPartNumber = value; } }

        public MaterialInfo Material { get; set; }

        public string VIN
        {
            get { return _vin; }
            // Matching is case-insensitive: "fs", "bs", "rw" and "fw" set the front side, back
            // side, rear and front window types. Any other value, or null or empty, stores the VIN
            // and leaves TypeOfCut unchanged.
            set
            {
                _vin = value;
                if(!string.IsNullOrEmpty(_vin))
                    switch (_vin.ToLower())
                    {
                        case "fs":
                            TypeOfCut = CutType.FrontSideWindow;
                            break;
                        case "bs":
                            TypeOfCut = CutType.BackSideWindow;
                            break;
                        case "rw":
                            TypeOfCut = CutType.RearWindow;
                            break;
                        case "fw":
                            TypeOfCut = CutType.FrontWindow;
                            break;
                    }
            }
        }

        public bool IsWaste { get; set; }

        public int Year
        {
            get
            {
                // Defaults to the current year when no year can be read from Title.
                var year = System.DateTime.Now.Year;
                int parsed;
                // A title with more than three underscore parts takes the fourth part, so
                // "a_b_c_2019_x" gives 2019.
                var rolandNameParts = Title.Split(new char[] { '_' });
                if (rolandNameParts.Length > 3) { if (int.TryParse(rolandNameParts[3], out parsed)) year = parsed; }
                else
                {
                    // Otherwise the four characters after ") - " are read, and the length check
                    // keeps Substring in range; "Model (X) - 2018 Z" gives 2018.
                    var yearPos = Title.IndexOf(") - ");
                    if (yearPos > 0 && Title.Length >= yearPos + 8 && int.TryParse(Title.Substring(yearPos + 4, 4), out parsed)) year = parsed;
                }

                return year;
            }
        }

        public int OrderId { get; set; }

        public double SqFt
        {
            // Divides width times length by 144, so 24 by 36 gives 864 / 144 = 6.
            get { return (Width * Length) / 144; }
        }

        public string Comments { get; set; }

        public CutInfo Rotate90()
        {
            // Swaps Width and Length on the copy, so a 10 by 20 cut becomes 20 by 10.
            var cut = Clone() as CutInfo;
            cut.Width = Length; cut.Length = Width;       
            return cut;
        }

        public CutInfo MirrorVertically()
        {
            // Doubles only Width on the copy, so a 10 by 20 cut becomes 20 by 20.
            var cut = Clone() as CutInfo;
            cut.Width = cut.Width * 2.0;
            return cut;
        }

        public CutInfo ConcatVertically(CutInfo cut)
        {
            // Width is the sum and Length the larger of the two, so 10 by 20 joined with 5 by 30
            // gives 15 by 30; the argument is not changed.
            CutInfo result = Clone() as CutInfo;
            result.Width = result.Width + cut.Width;
            if (cut.Length > result.Length) result.Length = cut.Length;
            return result;
        }
        public string AffiliatedUserID { get; set; }
    }
}
