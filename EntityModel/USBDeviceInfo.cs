/*
 * Plain holder for a USB device's two ids, name and description; all four stay null until set.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class USBDeviceInfo
    {
        public string DeviceID { get; set; }

        public string PnpDeviceID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public USBDeviceInfo() 
        { 
         
        }
    }
}
