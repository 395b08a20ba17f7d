#pragma warning disable 1591

namespace LANDAVEL.Client.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class iGateVINDetailsRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameRNull() {
                this[this.tableiGateVINDetails.NameRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueRNull() {
                return this.IsNull(this.tableiGateVINDetails.ValueRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueRNull() {
                this[this.tableiGateVINDetails.ValueRColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class iGateKitDetailsRow : global::System.Data.DataRow {
            
            private iGateKitDetailsDataTable tableiGateKitDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal iGateKitDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableiGateKitDetails = ((iGateKitDetailsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Make {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.MakeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Make\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.MakeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Model {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.ModelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Model\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.ModelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FDCode {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.FDCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FDCode\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.FDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Type {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Type\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Year {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQFT {
                get {
                    try {
                        return ((double)(this[this.tableiGateKitDetails.SQFTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFT\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.SQFTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Price {
                get {
                    try {
                        return ((double)(this[this.tableiGateKitDetails.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ImgUrl {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.ImgUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImgUrl\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.ImgUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] ImgBytes {
                get {
                    try {
                        return ((byte[])(this[this.tableiGateKitDetails.ImgBytesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImgBytes\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.ImgBytesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string YearRange {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.YearRangeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearRange\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.YearRangeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FdSQFT {
                get {
                    try {
                        return ((double)(this[this.tableiGateKitDetails.FdSQFTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FdSQFT\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.FdSQFTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FdPrice {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.FdPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FdPrice\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.FdPriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Column {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.ColumnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Column\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.ColumnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VendorCode {
                get {
                    try {
                        return ((string)(this[this.tableiGateKitDetails.VendorCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VendorCode\' in table \'iGateKitDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateKitDetails.VendorCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeNull() {
                return this.IsNull(this.tableiGateKitDetails.MakeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeNull() {
                this[this.tableiGateKitDetails.MakeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModelNull() {
                return this.IsNull(this.tableiGateKitDetails.ModelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModelNull() {
                this[this.tableiGateKitDetails.ModelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFDCodeNull() {
                return this.IsNull(this.tableiGateKitDetails.FDCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFDCodeNull() {
                this[this.tableiGateKitDetails.FDCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tableiGateKitDetails.TypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tableiGateKitDetails.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableiGateKitDetails.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableiGateKitDetails.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableiGateKitDetails.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableiGateKitDetails.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQFTNull() {
                return this.IsNull(this.tableiGateKitDetails.SQFTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQFTNull() {
                this[this.tableiGateKitDetails.SQFTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceNull() {
                return this.IsNull(this.tableiGateKitDetails.PriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceNull() {
                this[this.tableiGateKitDetails.PriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImgUrlNull() {
                return this.IsNull(this.tableiGateKitDetails.ImgUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImgUrlNull() {
                this[this.tableiGateKitDetails.ImgUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImgBytesNull() {
                return this.IsNull(this.tableiGateKitDetails.ImgBytesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImgBytesNull() {
                this[this.tableiGateKitDetails.ImgBytesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearRangeNull() {
                return this.IsNull(this.tableiGateKitDetails.YearRangeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearRangeNull() {
                this[this.tableiGateKitDetails.YearRangeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFdSQFTNull() {
                return this.IsNull(this.tableiGateKitDetails.FdSQFTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFdSQFTNull() {
                this[this.tableiGateKitDetails.FdSQFTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFdPriceNull() {
                return this.IsNull(this.tableiGateKitDetails.FdPriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFdPriceNull() {
                this[this.tableiGateKitDetails.FdPriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnNull() {
                return this.IsNull(this.tableiGateKitDetails.ColumnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnNull() {
                this[this.tableiGateKitDetails.ColumnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVendorCodeNull() {
                return this.IsNull(this.tableiGateKitDetails.VendorCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVendorCodeNull() {
                this[this.tableiGateKitDetails.VendorCodeColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GlobalRow : global::System.Data.DataRow {
            
            private GlobalDataTable tableGlobal;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGlobal = ((GlobalDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CompanyLogo {
                get {
                    try {
                        return ((byte[])(this[this.tableGlobal.CompanyLogoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogo\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyLogoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyAddress {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyAddress\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyEmail {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyEmailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyEmail\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyPhone {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyPhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyPhone\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyPhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyWebSite {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyWebSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyWebSite\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyWebSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyLogoUrl {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyLogoUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogoUrl\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyLogoUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompanyAddress2 {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.CompanyAddress2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyAddress2\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.CompanyAddress2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact {
                get {
                    try {
                        return ((string)(this[this.tableGlobal.ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact\' in table \'Global\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobal.ContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyLogoNull() {
                return this.IsNull(this.tableGlobal.CompanyLogoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyLogoNull() {
                this[this.tableGlobal.CompanyLogoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyNameNull() {
                return this.IsNull(this.tableGlobal.CompanyNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyNameNull() {
                this[this.tableGlobal.CompanyNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyAddressNull() {
                return this.IsNull(this.tableGlobal.CompanyAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyAddressNull() {
                this[this.tableGlobal.CompanyAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyEmailNull() {
                return this.IsNull(this.tableGlobal.CompanyEmailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyEmailNull() {
                this[this.tableGlobal.CompanyEmailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyPhoneNull() {
                return this.IsNull(this.tableGlobal.CompanyPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyPhoneNull() {
                this[this.tableGlobal.CompanyPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyWebSiteNull() {
                return this.IsNull(this.tableGlobal.CompanyWebSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyWebSiteNull() {
                this[this.tableGlobal.CompanyWebSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyLogoUrlNull() {
                return this.IsNull(this.tableGlobal.CompanyLogoUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyLogoUrlNull() {
                this[this.tableGlobal.CompanyLogoUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyAddress2Null() {
                return this.IsNull(this.tableGlobal.CompanyAddress2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyAddress2Null() {
                this[this.tableGlobal.CompanyAddress2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContactNull() {
                return this.IsNull(this.tableGlobal.ContactColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContactNull() {
                this[this.tableGlobal.ContactColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FDCutLogRow : global::System.Data.DataRow {
            
            private FDCutLogDataTable tableFDCutLog;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FDCutLogRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFDCutLog = ((FDCutLogDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CutID {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.CutIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CutID\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.CutIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OrderID {
                get {
                    try {
                        return ((int)(this[this.tableFDCutLog.OrderIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrderID\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.OrderIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrderType {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.OrderTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrderType\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.OrderTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VIN {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.VINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VIN\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.VINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Timestamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFDCutLog.TimestampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Timestamp\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.TimestampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tableFDCutLog.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Length {
                get {
                    try {
                        return ((double)(this[this.tableFDCutLog.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Length\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ImgUrl {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.ImgUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImgUrl\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.ImgUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] ImgBytes {
                get {
                    try {
                        return ((byte[])(this[this.tableFDCutLog.ImgBytesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImgBytes\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.ImgBytesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comments {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.CommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comments\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.CommentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FDCode {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.FDCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FDCode\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.FDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tableFDCutLog.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MaterialName {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.MaterialNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialName\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.MaterialNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Price {
                get {
                    try {
                        return ((double)(this[this.tableFDCutLog.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrderTypeNameShort {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.OrderTypeNameShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrderTypeNameShort\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.OrderTypeNameShortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrderTypeNameLong {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.OrderTypeNameLongColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrderTypeNameLong\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.OrderTypeNameLongColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PatternType {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLog.PatternTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatternType\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.PatternTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Timestamp2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFDCutLog.Timestamp2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Timestamp2\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.Timestamp2Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
