/*
 * Extends UserInfo with a bar code string. The constructor passes the other four arguments to the
 * base constructor and stores the bar code, which BarCode can later replace.
 */
using System.Xml.Serialization;

using UserInfo = LANDAVEL.Client.EntityModel.UserInfo;

namespace LANDAVEL.Client.EntityModel
{
    public class AccountingUserInfo : UserInfo
    {
        private string _barCode;

        public string BarCode { get { return _barCode; } set { _barCode = value; } }
        
        public AccountingUserInfo(int id, string userName, string password, string displayName, string barcode)
            :base(id, userName, password, displayName)
        {           
            _barCode = barcode;
        }
    }
}
