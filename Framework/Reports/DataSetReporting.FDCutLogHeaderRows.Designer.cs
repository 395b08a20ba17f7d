#pragma warning disable 1591

namespace LANDAVEL.Client.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FDCutLogRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWaste {
                get {
                    try {
                        return ((bool)(this[this.tableFDCutLog.IsWasteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsWaste\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.IsWasteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTint {
                get {
                    try {
                        return ((bool)(this[this.tableFDCutLog.IsTintColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsTint\' in table \'FDCutLog\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLog.IsTintColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCutIDNull() {
                return this.IsNull(this.tableFDCutLog.CutIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCutIDNull() {
                this[this.tableFDCutLog.CutIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tableFDCutLog.UsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tableFDCutLog.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderIDNull() {
                return this.IsNull(this.tableFDCutLog.OrderIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderIDNull() {
                this[this.tableFDCutLog.OrderIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderTypeNull() {
                return this.IsNull(this.tableFDCutLog.OrderTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderTypeNull() {
                this[this.tableFDCutLog.OrderTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVINNull() {
                return this.IsNull(this.tableFDCutLog.VINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVINNull() {
                this[this.tableFDCutLog.VINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimestampNull() {
                return this.IsNull(this.tableFDCutLog.TimestampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimestampNull() {
                this[this.tableFDCutLog.TimestampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableFDCutLog.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableFDCutLog.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableFDCutLog.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableFDCutLog.WidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableFDCutLog.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLengthNull() {
                this[this.tableFDCutLog.LengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImgUrlNull() {
                return this.IsNull(this.tableFDCutLog.ImgUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImgUrlNull() {
                this[this.tableFDCutLog.ImgUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImgBytesNull() {
                return this.IsNull(this.tableFDCutLog.ImgBytesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImgBytesNull() {
                this[this.tableFDCutLog.ImgBytesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentsNull() {
                return this.IsNull(this.tableFDCutLog.CommentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentsNull() {
                this[this.tableFDCutLog.CommentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFDCodeNull() {
                return this.IsNull(this.tableFDCutLog.FDCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFDCodeNull() {
                this[this.tableFDCutLog.FDCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tableFDCutLog.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaNull() {
                this[this.tableFDCutLog.AreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialNameNull() {
                return this.IsNull(this.tableFDCutLog.MaterialNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialNameNull() {
                this[this.tableFDCutLog.MaterialNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceNull() {
                return this.IsNull(this.tableFDCutLog.PriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceNull() {
                this[this.tableFDCutLog.PriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderTypeNameShortNull() {
                return this.IsNull(this.tableFDCutLog.OrderTypeNameShortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderTypeNameShortNull() {
                this[this.tableFDCutLog.OrderTypeNameShortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderTypeNameLongNull() {
                return this.IsNull(this.tableFDCutLog.OrderTypeNameLongColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderTypeNameLongNull() {
                this[this.tableFDCutLog.OrderTypeNameLongColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatternTypeNull() {
                return this.IsNull(this.tableFDCutLog.PatternTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatternTypeNull() {
                this[this.tableFDCutLog.PatternTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimestamp2Null() {
                return this.IsNull(this.tableFDCutLog.Timestamp2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimestamp2Null() {
                this[this.tableFDCutLog.Timestamp2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsWasteNull() {
                return this.IsNull(this.tableFDCutLog.IsWasteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsWasteNull() {
                this[this.tableFDCutLog.IsWasteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsTintNull() {
                return this.IsNull(this.tableFDCutLog.IsTintColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsTintNull() {
                this[this.tableFDCutLog.IsTintColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FDCutLogVINHeaderRow : global::System.Data.DataRow {
            
            private FDCutLogVINHeaderDataTable tableFDCutLogVINHeader;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FDCutLogVINHeaderRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFDCutLogVINHeader = ((FDCutLogVINHeaderDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VIN {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLogVINHeader.VINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VIN\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.VINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ItemCount {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLogVINHeader.ItemCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemCount\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.ItemCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTint {
                get {
                    try {
                        return ((bool)(this[this.tableFDCutLogVINHeader.IsTintColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsTint\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.IsTintColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LaborTime {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLogVINHeader.LaborTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LaborTime\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.LaborTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLogVINHeader.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFDCutLogVINHeader.DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Date\' in table \'FDCutLogVINHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogVINHeader.DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVINNull() {
                return this.IsNull(this.tableFDCutLogVINHeader.VINColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVINNull() {
                this[this.tableFDCutLogVINHeader.VINColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItemCountNull() {
                return this.IsNull(this.tableFDCutLogVINHeader.ItemCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItemCountNull() {
                this[this.tableFDCutLogVINHeader.ItemCountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsTintNull()
            {
                return this.IsNull(this.tableFDCutLogVINHeader.IsTintColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsTintNull()
            {
                this[this.tableFDCutLogVINHeader.IsTintColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLaborTimeNull() {
                return this.IsNull(this.tableFDCutLogVINHeader.LaborTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLaborTimeNull() {
                this[this.tableFDCutLogVINHeader.LaborTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tableFDCutLogVINHeader.UsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tableFDCutLogVINHeader.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateNull() {
                return this.IsNull(this.tableFDCutLogVINHeader.DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateNull() {
                this[this.tableFDCutLogVINHeader.DateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FDCutLogOrderHeaderRow : global::System.Data.DataRow {
            
            private FDCutLogOrderHeaderDataTable tableFDCutLogOrderHeader;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FDCutLogOrderHeaderRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFDCutLogOrderHeader = ((FDCutLogOrderHeaderDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OrderID {
                get {
                    try {
                        return ((int)(this[this.tableFDCutLogOrderHeader.OrderIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrderID\' in table \'FDCutLogOrderHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogOrderHeader.OrderIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ItemCount {
                get {
                    try {
                        return ((string)(this[this.tableFDCutLogOrderHeader.ItemCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemCount\' in table \'FDCutLogOrderHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogOrderHeader.ItemCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFDCutLogOrderHeader.DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Date\' in table \'FDCutLogOrderHeader\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFDCutLogOrderHeader.DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderIDNull() {
                return this.IsNull(this.tableFDCutLogOrderHeader.OrderIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderIDNull() {
                this[this.tableFDCutLogOrderHeader.OrderIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItemCountNull() {
                return this.IsNull(this.tableFDCutLogOrderHeader.ItemCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItemCountNull() {
                this[this.tableFDCutLogOrderHeader.ItemCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateNull() {
                return this.IsNull(this.tableFDCutLogOrderHeader.DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateNull() {
                this[this.tableFDCutLogOrderHeader.DateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FilmConsumptionSummaryRow : global::System.Data.DataRow {
            
            private FilmConsumptionSummaryDataTable tableFilmConsumptionSummary;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FilmConsumptionSummaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFilmConsumptionSummary = ((FilmConsumptionSummaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MaterialName {
                get {
                    try {
                        return ((string)(this[this.tableFilmConsumptionSummary.MaterialNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialName\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.MaterialNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UsageRolls {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.UsageRollsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UsageRolls\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.UsageRollsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UsageLength {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.UsageLengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UsageLength\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.UsageLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UsageSqft {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.UsageSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UsageSqft\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.UsageSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UsageCost {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.UsageCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UsageCost\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.UsageCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StockRolls {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.StockRollsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StockRolls\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.StockRollsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StockLength {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.StockLengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StockLength\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.StockLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StockSqft {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.StockSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StockSqft\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.StockSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StockCost {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.StockCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StockCost\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.StockCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Width {
                get {
                    try {
                        return ((int)(this[this.tableFilmConsumptionSummary.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Length {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Length\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PriceFoot {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumptionSummary.PriceFootColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PriceFoot\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.PriceFootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FactoryPart {
                get {
                    try {
                        return ((string)(this[this.tableFilmConsumptionSummary.FactoryPartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FactoryPart\' in table \'FilmConsumptionSummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumptionSummary.FactoryPartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaterialNameNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.MaterialNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaterialNameNull() {
                this[this.tableFilmConsumptionSummary.MaterialNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsageRollsNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.UsageRollsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsageRollsNull() {
                this[this.tableFilmConsumptionSummary.UsageRollsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsageLengthNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.UsageLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsageLengthNull() {
                this[this.tableFilmConsumptionSummary.UsageLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsageSqftNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.UsageSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsageSqftNull() {
                this[this.tableFilmConsumptionSummary.UsageSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsageCostNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.UsageCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsageCostNull() {
                this[this.tableFilmConsumptionSummary.UsageCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStockRollsNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.StockRollsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStockRollsNull() {
                this[this.tableFilmConsumptionSummary.StockRollsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStockLengthNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.StockLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStockLengthNull() {
                this[this.tableFilmConsumptionSummary.StockLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStockSqftNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.StockSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStockSqftNull() {
                this[this.tableFilmConsumptionSummary.StockSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStockCostNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.StockCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStockCostNull() {
                this[this.tableFilmConsumptionSummary.StockCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableFilmConsumptionSummary.WidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLengthNull() {
                this[this.tableFilmConsumptionSummary.LengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceFootNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.PriceFootColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceFootNull() {
                this[this.tableFilmConsumptionSummary.PriceFootColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFactoryPartNull() {
                return this.IsNull(this.tableFilmConsumptionSummary.FactoryPartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFactoryPartNull() {
                this[this.tableFilmConsumptionSummary.FactoryPartColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JobCutsRow : global::System.Data.DataRow {
            
            private JobCutsDataTable tableJobCuts;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobCutsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobCuts = ((JobCutsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CutId {
                get {
                    try {
                        return ((int)(this[this.tableJobCuts.CutIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CutId\' in table \'JobCuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobCuts.CutIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MaterialName {
                get {
                    try {
                        return ((string)(this[this.tableJobCuts.MaterialNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaterialName\' in table \'JobCuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobCuts.MaterialNameColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
