namespace LANDAVEL.Client.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JobSummaryRow : global::System.Data.DataRow {
            
            private JobSummaryDataTable tableJobSummary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobSummaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobSummary = ((JobSummaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupField {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.GroupFieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupField\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.GroupFieldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CutsSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.CutsSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CutsSqft\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.CutsSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FullSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.FullSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullSqft\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.FullSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SqftCutCost {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.SqftCutCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqftCutCost\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.SqftCutCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SqftFullCost {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.SqftFullCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqftFullCost\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.SqftFullCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaterialRevenue {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.MaterialRevenueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialRevenue\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.MaterialRevenueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborCost {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.LaborCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborCost\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.LaborCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborRevenue {
                get {
                    try {
                        return ((double)(this[this.tableJobSummary.LaborRevenueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborRevenue\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.LaborRevenueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MakeName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.MakeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeName\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.MakeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModelName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.ModelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModelName\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.ModelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrimName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.TrimNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrimName\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.TrimNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Year {
                get {
                    try {
                        return ((int)(this[this.tableJobSummary.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupFieldName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.GroupFieldNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupFieldName\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.GroupFieldNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobDate {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.JobDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobDate\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.JobDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDisplayName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummary.UserDisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDisplayName\' in table \'JobSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummary.UserDisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupFieldNull() {
                return this.IsNull(this.tableJobSummary.GroupFieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupFieldNull() {
                this[this.tableJobSummary.GroupFieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCutsSqftNull() {
                return this.IsNull(this.tableJobSummary.CutsSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCutsSqftNull() {
                this[this.tableJobSummary.CutsSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullSqftNull() {
                return this.IsNull(this.tableJobSummary.FullSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullSqftNull() {
                this[this.tableJobSummary.FullSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqftCutCostNull() {
                return this.IsNull(this.tableJobSummary.SqftCutCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqftCutCostNull() {
                this[this.tableJobSummary.SqftCutCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqftFullCostNull() {
                return this.IsNull(this.tableJobSummary.SqftFullCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqftFullCostNull() {
                this[this.tableJobSummary.SqftFullCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialRevenueNull() {
                return this.IsNull(this.tableJobSummary.MaterialRevenueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialRevenueNull() {
                this[this.tableJobSummary.MaterialRevenueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborCostNull() {
                return this.IsNull(this.tableJobSummary.LaborCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborCostNull() {
                this[this.tableJobSummary.LaborCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborRevenueNull() {
                return this.IsNull(this.tableJobSummary.LaborRevenueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborRevenueNull() {
                this[this.tableJobSummary.LaborRevenueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeNameNull() {
                return this.IsNull(this.tableJobSummary.MakeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeNameNull() {
                this[this.tableJobSummary.MakeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModelNameNull() {
                return this.IsNull(this.tableJobSummary.ModelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModelNameNull() {
                this[this.tableJobSummary.ModelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrimNameNull() {
                return this.IsNull(this.tableJobSummary.TrimNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrimNameNull() {
                this[this.tableJobSummary.TrimNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableJobSummary.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableJobSummary.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupFieldNameNull() {
                return this.IsNull(this.tableJobSummary.GroupFieldNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupFieldNameNull() {
                this[this.tableJobSummary.GroupFieldNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobDateNull() {
                return this.IsNull(this.tableJobSummary.JobDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobDateNull() {
                this[this.tableJobSummary.JobDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tableJobSummary.UsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tableJobSummary.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDisplayNameNull() {
                return this.IsNull(this.tableJobSummary.UserDisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDisplayNameNull() {
                this[this.tableJobSummary.UserDisplayNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DistributorCustomersRow : global::System.Data.DataRow {
            
            private DistributorCustomersDataTable tableDistributorCustomers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DistributorCustomersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDistributorCustomers = ((DistributorCustomersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CxNumber {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.CxNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CxNumber\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.CxNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CDKey {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.CDKeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CDKey\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.CDKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.CompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Company\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.CompanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.ContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Email {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.EmailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Email\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.EmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Phone {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Phone\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Fax {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.FaxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Fax\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.FaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime PurDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDistributorCustomers.PurDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PurDate\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.PurDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDistributorCustomers.ExpDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpDate\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.ExpDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastSyncDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDistributorCustomers.LastSyncDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastSyncDate\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.LastSyncDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Authenticated {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.AuthenticatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Authenticated\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.AuthenticatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.AddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.AddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'City\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.CityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Zip {
                get {
                    try {
                        return ((string)(this[this.tableDistributorCustomers.ZipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Zip\' in table \'DistributorCustomers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDistributorCustomers.ZipColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCxNumberNull() {
                return this.IsNull(this.tableDistributorCustomers.CxNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCxNumberNull() {
                this[this.tableDistributorCustomers.CxNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCDKeyNull() {
                return this.IsNull(this.tableDistributorCustomers.CDKeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCDKeyNull() {
                this[this.tableDistributorCustomers.CDKeyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompanyNull() {
                return this.IsNull(this.tableDistributorCustomers.CompanyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompanyNull() {
                this[this.tableDistributorCustomers.CompanyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContactNull() {
                return this.IsNull(this.tableDistributorCustomers.ContactColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContactNull() {
                this[this.tableDistributorCustomers.ContactColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailNull() {
                return this.IsNull(this.tableDistributorCustomers.EmailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailNull() {
                this[this.tableDistributorCustomers.EmailColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneNull() {
                return this.IsNull(this.tableDistributorCustomers.PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull() {
                this[this.tableDistributorCustomers.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFaxNull() {
                return this.IsNull(this.tableDistributorCustomers.FaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFaxNull() {
                this[this.tableDistributorCustomers.FaxColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPurDateNull() {
                return this.IsNull(this.tableDistributorCustomers.PurDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPurDateNull() {
                this[this.tableDistributorCustomers.PurDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpDateNull() {
                return this.IsNull(this.tableDistributorCustomers.ExpDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpDateNull() {
                this[this.tableDistributorCustomers.ExpDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastSyncDateNull() {
                return this.IsNull(this.tableDistributorCustomers.LastSyncDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastSyncDateNull() {
                this[this.tableDistributorCustomers.LastSyncDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAuthenticatedNull() {
                return this.IsNull(this.tableDistributorCustomers.AuthenticatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAuthenticatedNull() {
                this[this.tableDistributorCustomers.AuthenticatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressNull() {
                return this.IsNull(this.tableDistributorCustomers.AddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressNull() {
                this[this.tableDistributorCustomers.AddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tableDistributorCustomers.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tableDistributorCustomers.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableDistributorCustomers.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableDistributorCustomers.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZipNull() {
                return this.IsNull(this.tableDistributorCustomers.ZipColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZipNull() {
                this[this.tableDistributorCustomers.ZipColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LaborSummaryRow : global::System.Data.DataRow {
            
            private LaborSummaryDataTable tableLaborSummary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LaborSummaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLaborSummary = ((LaborSummaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableLaborSummary.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Vin {
                get {
                    try {
                        return ((string)(this[this.tableLaborSummary.VinColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vin\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.VinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime T1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableLaborSummary.T1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'T1\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.T1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime T2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableLaborSummary.T2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'T2\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.T2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LaborName {
                get {
                    try {
                        return ((string)(this[this.tableLaborSummary.LaborNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborName\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.LaborNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborHr {
                get {
                    try {
                        return ((double)(this[this.tableLaborSummary.LaborHrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborHr\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.LaborHrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborRate {
                get {
                    try {
                        return ((double)(this[this.tableLaborSummary.LaborRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborRate\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.LaborRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborByCarPrice {
                get {
                    try {
                        return ((double)(this[this.tableLaborSummary.LaborByCarPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborByCarPrice\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.LaborByCarPriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AmountLabor {
                get {
                    try {
                        return ((double)(this[this.tableLaborSummary.AmountLaborColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AmountLabor\' in table \'LaborSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLaborSummary.AmountLaborColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
