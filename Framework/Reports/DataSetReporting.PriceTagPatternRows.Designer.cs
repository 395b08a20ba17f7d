#pragma warning disable 1591

namespace LANDAVEL.Client.Reports {
    
    
    public partial class DataSetReporting : global::System.Data.DataSet {
        
        public partial class PriceTagRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull() {
                this[this.tablePriceTag.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLotVINNull() {
                return this.IsNull(this.tablePriceTag.LotVINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLotVINNull() {
                this[this.tablePriceTag.LotVINColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PriceTagDefsRow : global::System.Data.DataRow {
            private PriceTagDefsDataTable tablePriceTagDefs;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PriceTagDefsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePriceTagDefs = ((PriceTagDefsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tablePriceTagDefs.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'PriceTagDefs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePriceTagDefs.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Price {
                get {
                    try {
                        return ((string)(this[this.tablePriceTagDefs.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'PriceTagDefs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePriceTagDefs.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Header {
                get {
                    try {
                        return ((string)(this[this.tablePriceTagDefs.HeaderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Header\' in table \'PriceTagDefs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePriceTagDefs.HeaderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tablePriceTagDefs.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tablePriceTagDefs.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceNull() {
                return this.IsNull(this.tablePriceTagDefs.PriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceNull() {
                this[this.tablePriceTagDefs.PriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeaderNull() {
                return this.IsNull(this.tablePriceTagDefs.HeaderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeaderNull() {
                this[this.tablePriceTagDefs.HeaderColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class StoreItemsRow : global::System.Data.DataRow {
            private StoreItemsDataTable tableStoreItems;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StoreItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableStoreItems = ((StoreItemsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableStoreItems.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'StoreItems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStoreItems.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dscription {
                get {
                    try {
                        return ((string)(this[this.tableStoreItems.DscriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dscription\' in table \'StoreItems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStoreItems.DscriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Price {
                get {
                    try {
                        return ((double)(this[this.tableStoreItems.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'StoreItems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStoreItems.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Qty {
                get {
                    try {
                        return ((int)(this[this.tableStoreItems.QtyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Qty\' in table \'StoreItems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStoreItems.QtyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Cost {
                get {
                    try {
                        return ((double)(this[this.tableStoreItems.CostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Cost\' in table \'StoreItems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStoreItems.CostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableStoreItems.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableStoreItems.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDscriptionNull() {
                return this.IsNull(this.tableStoreItems.DscriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDscriptionNull() {
                this[this.tableStoreItems.DscriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceNull() {
                return this.IsNull(this.tableStoreItems.PriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceNull() {
                this[this.tableStoreItems.PriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQtyNull() {
                return this.IsNull(this.tableStoreItems.QtyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQtyNull() {
                this[this.tableStoreItems.QtyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostNull() {
                return this.IsNull(this.tableStoreItems.CostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostNull() {
                this[this.tableStoreItems.CostColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PatternsRow : global::System.Data.DataRow {
            private PatternsDataTable tablePatterns;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PatternsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePatterns = ((PatternsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MakeName {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.MakeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeName\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.MakeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModelName {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.ModelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModelName\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.ModelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrimName {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.TrimNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrimName\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.TrimNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string YearFrom {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.YearFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearFrom\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.YearFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string YearTo {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.YearToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearTo\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.YearToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Type {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Type\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Sqft {
                get {
                    try {
                        return ((double)(this[this.tablePatterns.SqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sqft\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.SqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Cost {
                get {
                    try {
                        return ((double)(this[this.tablePatterns.CostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Cost\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.CostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Price {
                get {
                    try {
                        return ((double)(this[this.tablePatterns.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FsSqft {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.FsSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FsSqft\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.FsSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FsCost {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.FsCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FsCost\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.FsCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FsPrice {
                get {
                    try {
                        return ((string)(this[this.tablePatterns.FsPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FsPrice\' in table \'Patterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatterns.FsPriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeNameNull() {
                return this.IsNull(this.tablePatterns.MakeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeNameNull() {
                this[this.tablePatterns.MakeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModelNameNull() {
                return this.IsNull(this.tablePatterns.ModelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModelNameNull() {
                this[this.tablePatterns.ModelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrimNameNull() {
                return this.IsNull(this.tablePatterns.TrimNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrimNameNull() {
                this[this.tablePatterns.TrimNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearFromNull() {
                return this.IsNull(this.tablePatterns.YearFromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearFromNull() {
                this[this.tablePatterns.YearFromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearToNull() {
                return this.IsNull(this.tablePatterns.YearToColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearToNull() {
                this[this.tablePatterns.YearToColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tablePatterns.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tablePatterns.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tablePatterns.TypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tablePatterns.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqftNull() {
                return this.IsNull(this.tablePatterns.SqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqftNull() {
                this[this.tablePatterns.SqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostNull() {
                return this.IsNull(this.tablePatterns.CostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostNull() {
                this[this.tablePatterns.CostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceNull() {
                return this.IsNull(this.tablePatterns.PriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceNull() {
                this[this.tablePatterns.PriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFsSqftNull() {
                return this.IsNull(this.tablePatterns.FsSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFsSqftNull() {
                this[this.tablePatterns.FsSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFsCostNull() {
                return this.IsNull(this.tablePatterns.FsCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFsCostNull() {
                this[this.tablePatterns.FsCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFsPriceNull() {
                return this.IsNull(this.tablePatterns.FsPriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFsPriceNull() {
                this[this.tablePatterns.FsPriceColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MakesRow : global::System.Data.DataRow {
            private MakesDataTable tableMakes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MakesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMakes = ((MakesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MakeName {
                get {
                    try {
                        return ((string)(this[this.tableMakes.MakeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeName\' in table \'Makes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMakes.MakeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PatternsCount {
                get {
                    try {
                        return ((string)(this[this.tableMakes.PatternsCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatternsCount\' in table \'Makes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMakes.PatternsCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeNameNull() {
                return this.IsNull(this.tableMakes.MakeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeNameNull() {
                this[this.tableMakes.MakeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatternsCountNull() {
                return this.IsNull(this.tableMakes.PatternsCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatternsCountNull() {
                this[this.tableMakes.PatternsCountColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JobSummaryHeaderRow : global::System.Data.DataRow {
            private JobSummaryHeaderDataTable tableJobSummaryHeader;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobSummaryHeaderRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobSummaryHeader = ((JobSummaryHeaderDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupFieldId {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.GroupFieldIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupFieldId\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.GroupFieldIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CarMake {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.CarMakeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CarMake\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.CarMakeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CarModel {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.CarModelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CarModel\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.CarModelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CarTrim {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.CarTrimColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CarTrim\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.CarTrimColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CarYear {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.CarYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CarYear\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.CarYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Timestamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobSummaryHeader.TimestampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Timestamp\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.TimestampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDisplayName {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.UserDisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDisplayName\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.UserDisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobTitle {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.JobTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobTitle\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.JobTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobSummaryHeader.TStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TStart\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.TStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobSummaryHeader.TEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEnd\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.TEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableJobSummaryHeader.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'JobSummaryHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobSummaryHeader.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupFieldIdNull() {
                return this.IsNull(this.tableJobSummaryHeader.GroupFieldIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupFieldIdNull() {
                this[this.tableJobSummaryHeader.GroupFieldIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCarMakeNull() {
                return this.IsNull(this.tableJobSummaryHeader.CarMakeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCarMakeNull() {
                this[this.tableJobSummaryHeader.CarMakeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCarModelNull() {
                return this.IsNull(this.tableJobSummaryHeader.CarModelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCarModelNull() {
                this[this.tableJobSummaryHeader.CarModelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCarTrimNull() {
                return this.IsNull(this.tableJobSummaryHeader.CarTrimColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCarTrimNull() {
                this[this.tableJobSummaryHeader.CarTrimColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCarYearNull() {
                return this.IsNull(this.tableJobSummaryHeader.CarYearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCarYearNull() {
                this[this.tableJobSummaryHeader.CarYearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimestampNull() {
                return this.IsNull(this.tableJobSummaryHeader.TimestampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimestampNull() {
                this[this.tableJobSummaryHeader.TimestampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tableJobSummaryHeader.UsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tableJobSummaryHeader.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDisplayNameNull() {
                return this.IsNull(this.tableJobSummaryHeader.UserDisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDisplayNameNull() {
                this[this.tableJobSummaryHeader.UserDisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobTitleNull() {
                return this.IsNull(this.tableJobSummaryHeader.JobTitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobTitleNull() {
                this[this.tableJobSummaryHeader.JobTitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTStartNull() {
                return this.IsNull(this.tableJobSummaryHeader.TStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTStartNull() {
                this[this.tableJobSummaryHeader.TStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEndNull() {
                return this.IsNull(this.tableJobSummaryHeader.TEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEndNull() {
                this[this.tableJobSummaryHeader.TEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableJobSummaryHeader.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableJobSummaryHeader.DescriptionColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
