/*
 * Holds one product license: the application, login details, license number, activation code,
 * purchase and expiration dates, and an active flag. ToString prints these as an aligned
 * multi-line block.
 */
using LANDAVEL.Client.EntityModel.Enum;
using System;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    public class LicenseInfo
    {
        public Guid Id { get; set; }
        public LANDAVELApplications ApplicationCode { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string LicNumber { get; set; }
        public string ActivationCode { get; set; }
        public DateTime PurchaseDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// The first line is the application's name, followed by labeled lines joined with
        /// Environment.NewLine. Dates print in the current culture's short date format. Id and
        /// Active are not included.
        /// </summary>
        public override string ToString()
        {
            string[] Override = {   LANDAVELApplicationsName.GetName(this.ApplicationCode),
                                    string.Format("Username     : {0}", this.Username),
                                    string.Format("Password     : {0}", this.Password),
                                    string.Format("E-mail       : {0}", this.Email),
                                    string.Format("License #    : {0}", this.LicNumber),
                                    string.Format("Activation   : {0}", this.ActivationCode),
                                    string.Format("Purchased at : {0}", this.PurchaseDate.ToShortDateString()),
                                    string.Format("Expire at    : {0}", this.ExpirationDate.ToShortDateString())
                                };
            return string.Join(Environment.NewLine, Override);
        }

        /// <summary>
        /// Both dates start at the same fixed early date, so ExpirationDate equals PurchaseDate
        /// until a caller sets them. The application starts as LANDAVELUnknown and Active starts as
        /// true.
        /// </summary>
        public LicenseInfo()
        {
            Id = Guid.NewGuid();
            ApplicationCode = LANDAVELApplications.LANDAVELUnknown;
            PurchaseDate = new DateTime(1900, 1, 1);
            ExpirationDate = new DateTime(1900, 1, 1);
            Active = true;
        }
    }
}
