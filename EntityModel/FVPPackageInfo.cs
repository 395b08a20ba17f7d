/*
 * Describes a package file that is tied to a cx number, a user and a creation time, with its size,
 * file name and destination e-mail. The generated package name comes from three of those fields.
 * The type is marked Serializable, so its private fields are what BinaryFormatter writes. A new
 * package stamps its creation time in UTC unless the caller passes a time.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class FVPPackageInfo
    {
        private DateTime _dateCreated;
        private long _filesize;
        private string _fileName;
        private string _base64Name;
        private string _cxNumber;
        private string _username;
        private string _destinationEmail;

        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        public long FileSize
        {
            get { return _filesize; }
            set { _filesize = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// The getter builds the name each time it is read, from _cxNumber, _username and the
        /// creation date formatted MM_dd_yyyy. For example, cx number A1 and user u1 give "A1_u1_",
        /// then the two-digit month, day and four-digit year joined by underscores, then ".fvp". A
        /// null cx number or username leaves its slot empty.
        /// </summary>
        public string Base64Name
        {
            get
            {
                return string.Format("{0}_{1}_{2}.fvp", _cxNumber, _username, _dateCreated.ToString("MM_dd_yyyy"));
            }
            set
            {
                _base64Name = value;
            }
        }

        public string CxNumber
        {
            get { return _cxNumber; }
            set { _cxNumber = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string DestinationEmail
        {
            get { return _destinationEmail; }
            set { _destinationEmail = value; }
        }

        public FVPPackageInfo()
        {
            this._dateCreated = DateTime.Now.ToUniversalTime();
        }
        /// <summary>
        /// Stores creationDate exactly as passed, with no conversion to UTC.
        /// </summary>
        public FVPPackageInfo(string username, string cxNumber, DateTime creationDate)
        {
            this._dateCreated = creationDate;
            this._username = username;
            this._cxNumber = cxNumber;
        }
    }
}
