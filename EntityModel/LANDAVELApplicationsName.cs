/*
 * Maps an application enum value to the display name shown for that product. Each of the seven
 * listed values has its own fixed string.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class LANDAVELApplicationsName
    {
        public static string GetName(LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications code)
        {
            // Any value not listed in the switch, including an undefined number cast to the enum,
            // returns this "n/a" default.
            string name = "n/a";
            switch (code)
            {
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.FDPro:
                    name = "FilmDesign 4.0";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.FDBasic:
                    name = "FilmDesign Basic 4.0";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.FDMax:
                    name = "FilmDesign MAX 4.0";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.DigitalDesigns:
                    name = "Digital Designs";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.DigitalDesigns2:
                    name = "Digital Designs 2";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.DigitalDesigns3:
                    name = "Digital Designs 3";
                    break;
                case LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.PremiumShield:
                    name = "Premium Shield";
                    break;
            }
            return name;
        }
    }
}
