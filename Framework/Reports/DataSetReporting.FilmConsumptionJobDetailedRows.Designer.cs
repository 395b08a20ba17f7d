#pragma warning disable 1591

namespace LANDAVEL.Client.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FilmConsumptionRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWasteSqftNull() {
                this[this.tableFilmConsumption.WasteSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalSqftNull() {
                return this.IsNull(this.tableFilmConsumption.TotalSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalSqftNull() {
                this[this.tableFilmConsumption.TotalSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKitCostNull() {
                return this.IsNull(this.tableFilmConsumption.KitCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKitCostNull() {
                this[this.tableFilmConsumption.KitCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWasteCostNull() {
                return this.IsNull(this.tableFilmConsumption.WasteCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWasteCostNull() {
                this[this.tableFilmConsumption.WasteCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalCostNull() {
                return this.IsNull(this.tableFilmConsumption.TotalCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalCostNull() {
                this[this.tableFilmConsumption.TotalCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeNull() {
                return this.IsNull(this.tableFilmConsumption.EmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeeNull() {
                this[this.tableFilmConsumption.EmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFilmConsumption.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableFilmConsumption.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableFilmConsumption.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableFilmConsumption.WidthColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JobDetailedRow : global::System.Data.DataRow {
            
            private JobDetailedDataTable tableJobDetailed;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobDetailedRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobDetailed = ((JobDetailedDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double KitSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.KitSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KitSqft\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.KitSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WasteSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.WasteSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WasteSqft\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.WasteSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.TotalSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSqft\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.TotalSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double KitCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.KitCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KitCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.KitCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WasteCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.WasteCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WasteCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.WasteCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Revenue {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.RevenueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Revenue\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.RevenueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaterialCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.MaterialCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.MaterialCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.LaborCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.LaborCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobId {
                get {
                    try {
                        return ((int)(this[this.tableJobDetailed.JobIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobId\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.JobIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Vehicle {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.VehicleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vehicle\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.VehicleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemsCount {
                get {
                    try {
                        return ((int)(this[this.tableJobDetailed.ItemsCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemsCount\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.ItemsCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Employee {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.EmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Employee\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.EmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobDetailed.DateStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStart\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.DateStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobDetailed.DateEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateEnd\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.DateEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Vin {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.VinColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vin\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.VinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PartKitSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.PartKitSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PartKitSqft\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.PartKitSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PartWasteSqft {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.PartWasteSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PartWasteSqft\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.PartWasteSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PartKitCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.PartKitCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PartKitCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.PartKitCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PartWasteCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.PartWasteCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PartWasteCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.PartWasteCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborRevenue {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.LaborRevenueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborRevenue\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.LaborRevenueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaterialRevenue {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.MaterialRevenueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialRevenue\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.MaterialRevenueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double JobCost {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.JobCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobCost\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.JobCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LaborRevenuePart {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.LaborRevenuePartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborRevenuePart\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.LaborRevenuePartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaterialRevenuePart {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.MaterialRevenuePartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialRevenuePart\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.MaterialRevenuePartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Profit {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.ProfitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Profit\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.ProfitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ProfitPart {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.ProfitPartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfitPart\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.ProfitPartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double JobCostPart {
                get {
                    try {
                        return ((double)(this[this.tableJobDetailed.JobCostPartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobCostPart\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.JobCostPartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableJobDetailed.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Material\' in table \'JobDetailed\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobDetailed.MaterialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKitSqftNull() {
                return this.IsNull(this.tableJobDetailed.KitSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKitSqftNull() {
                this[this.tableJobDetailed.KitSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWasteSqftNull() {
                return this.IsNull(this.tableJobDetailed.WasteSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWasteSqftNull() {
                this[this.tableJobDetailed.WasteSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalSqftNull() {
                return this.IsNull(this.tableJobDetailed.TotalSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalSqftNull() {
                this[this.tableJobDetailed.TotalSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKitCostNull() {
                return this.IsNull(this.tableJobDetailed.KitCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKitCostNull() {
                this[this.tableJobDetailed.KitCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWasteCostNull() {
                return this.IsNull(this.tableJobDetailed.WasteCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWasteCostNull() {
                this[this.tableJobDetailed.WasteCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRevenueNull() {
                return this.IsNull(this.tableJobDetailed.RevenueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRevenueNull() {
                this[this.tableJobDetailed.RevenueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialCostNull() {
                return this.IsNull(this.tableJobDetailed.MaterialCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialCostNull() {
                this[this.tableJobDetailed.MaterialCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborCostNull() {
                return this.IsNull(this.tableJobDetailed.LaborCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborCostNull() {
                this[this.tableJobDetailed.LaborCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobIdNull() {
                return this.IsNull(this.tableJobDetailed.JobIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobIdNull() {
                this[this.tableJobDetailed.JobIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableJobDetailed.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableJobDetailed.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVehicleNull() {
                return this.IsNull(this.tableJobDetailed.VehicleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVehicleNull() {
                this[this.tableJobDetailed.VehicleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItemsCountNull() {
                return this.IsNull(this.tableJobDetailed.ItemsCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItemsCountNull() {
                this[this.tableJobDetailed.ItemsCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeNull() {
                return this.IsNull(this.tableJobDetailed.EmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeeNull() {
                this[this.tableJobDetailed.EmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStartNull() {
                return this.IsNull(this.tableJobDetailed.DateStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStartNull() {
                this[this.tableJobDetailed.DateStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateEndNull() {
                return this.IsNull(this.tableJobDetailed.DateEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateEndNull() {
                this[this.tableJobDetailed.DateEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableJobDetailed.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableJobDetailed.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinNull() {
                return this.IsNull(this.tableJobDetailed.VinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVinNull() {
                this[this.tableJobDetailed.VinColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPartKitSqftNull() {
                return this.IsNull(this.tableJobDetailed.PartKitSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPartKitSqftNull() {
                this[this.tableJobDetailed.PartKitSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPartWasteSqftNull() {
                return this.IsNull(this.tableJobDetailed.PartWasteSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPartWasteSqftNull() {
                this[this.tableJobDetailed.PartWasteSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPartKitCostNull() {
                return this.IsNull(this.tableJobDetailed.PartKitCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPartKitCostNull() {
                this[this.tableJobDetailed.PartKitCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPartWasteCostNull() {
                return this.IsNull(this.tableJobDetailed.PartWasteCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPartWasteCostNull() {
                this[this.tableJobDetailed.PartWasteCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborRevenueNull() {
                return this.IsNull(this.tableJobDetailed.LaborRevenueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborRevenueNull() {
                this[this.tableJobDetailed.LaborRevenueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialRevenueNull() {
                return this.IsNull(this.tableJobDetailed.MaterialRevenueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialRevenueNull() {
                this[this.tableJobDetailed.MaterialRevenueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobCostNull() {
                return this.IsNull(this.tableJobDetailed.JobCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobCostNull() {
                this[this.tableJobDetailed.JobCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborRevenuePartNull() {
                return this.IsNull(this.tableJobDetailed.LaborRevenuePartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborRevenuePartNull() {
                this[this.tableJobDetailed.LaborRevenuePartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialRevenuePartNull() {
                return this.IsNull(this.tableJobDetailed.MaterialRevenuePartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialRevenuePartNull() {
                this[this.tableJobDetailed.MaterialRevenuePartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfitNull() {
                return this.IsNull(this.tableJobDetailed.ProfitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfitNull() {
                this[this.tableJobDetailed.ProfitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfitPartNull() {
                return this.IsNull(this.tableJobDetailed.ProfitPartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfitPartNull() {
                this[this.tableJobDetailed.ProfitPartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobCostPartNull() {
                return this.IsNull(this.tableJobDetailed.JobCostPartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobCostPartNull() {
                this[this.tableJobDetailed.JobCostPartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialNull() {
                return this.IsNull(this.tableJobDetailed.MaterialColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialNull() {
                this[this.tableJobDetailed.MaterialColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class iGateVINDetailsRow : global::System.Data.DataRow {
            
            private iGateVINDetailsDataTable tableiGateVINDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal iGateVINDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableiGateVINDetails = ((iGateVINDetailsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameL {
                get {
                    try {
                        return ((string)(this[this.tableiGateVINDetails.NameLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameL\' in table \'iGateVINDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateVINDetails.NameLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ValueL {
                get {
                    try {
                        return ((string)(this[this.tableiGateVINDetails.ValueLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ValueL\' in table \'iGateVINDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateVINDetails.ValueLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameR {
                get {
                    try {
                        return ((string)(this[this.tableiGateVINDetails.NameRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameR\' in table \'iGateVINDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateVINDetails.NameRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ValueR {
                get {
                    try {
                        return ((string)(this[this.tableiGateVINDetails.ValueRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ValueR\' in table \'iGateVINDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableiGateVINDetails.ValueRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameLNull() {
                return this.IsNull(this.tableiGateVINDetails.NameLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameLNull() {
                this[this.tableiGateVINDetails.NameLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueLNull() {
                return this.IsNull(this.tableiGateVINDetails.ValueLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueLNull() {
                this[this.tableiGateVINDetails.ValueLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameRNull() {
                return this.IsNull(this.tableiGateVINDetails.NameRColumn);
            }
        }
    }
}

#pragma warning restore 1591
