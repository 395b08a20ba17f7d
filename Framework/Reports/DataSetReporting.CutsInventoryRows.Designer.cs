#pragma warning disable 1591

namespace LANDAVEL.Client.Reports {
    
    
    public partial class DataSetReporting : global::System.Data.DataSet {
        
        public partial class CutsRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedColumn1 {
                get {
                    try {
                        return ((string)(this[this.tableCuts.LinkedColumn1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedColumn1\' in table \'Cuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCuts.LinkedColumn1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedColumn2 {
                get {
                    try {
                        return ((string)(this[this.tableCuts.LinkedColumn2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedColumn2\' in table \'Cuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCuts.LinkedColumn2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedColumn3 {
                get {
                    try {
                        return ((string)(this[this.tableCuts.LinkedColumn3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedColumn3\' in table \'Cuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCuts.LinkedColumn3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableCuts.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'Cuts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCuts.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableCuts.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableCuts.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFDCodeNull() {
                return this.IsNull(this.tableCuts.FDCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFDCodeNull() {
                this[this.tableCuts.FDCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrderTypeNull() {
                return this.IsNull(this.tableCuts.OrderTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrderTypeNull() {
                this[this.tableCuts.OrderTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeNameNull() {
                return this.IsNull(this.tableCuts.EmployeeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeeNameNull() {
                this[this.tableCuts.EmployeeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCutLengthNull() {
                return this.IsNull(this.tableCuts.CutLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCutLengthNull() {
                this[this.tableCuts.CutLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCutSQFTNull() {
                return this.IsNull(this.tableCuts.CutSQFTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCutSQFTNull() {
                this[this.tableCuts.CutSQFTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCutCountNull() {
                return this.IsNull(this.tableCuts.CutCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCutCountNull() {
                this[this.tableCuts.CutCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSumCutLengthNull() {
                return this.IsNull(this.tableCuts.SumCutLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSumCutLengthNull() {
                this[this.tableCuts.SumCutLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSumCutSQFTNull() {
                return this.IsNull(this.tableCuts.SumCutSQFTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSumCutSQFTNull() {
                this[this.tableCuts.SumCutSQFTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableCuts.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableCuts.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tableCuts.TypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tableCuts.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimestampNull() {
                return this.IsNull(this.tableCuts.TimestampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimestampNull() {
                this[this.tableCuts.TimestampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkedColumn1Null() {
                return this.IsNull(this.tableCuts.LinkedColumn1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkedColumn1Null() {
                this[this.tableCuts.LinkedColumn1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkedColumn2Null() {
                return this.IsNull(this.tableCuts.LinkedColumn2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkedColumn2Null() {
                this[this.tableCuts.LinkedColumn2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkedColumn3Null() {
                return this.IsNull(this.tableCuts.LinkedColumn3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkedColumn3Null() {
                this[this.tableCuts.LinkedColumn3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableCuts.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableCuts.CommentColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CDLabelsRow : global::System.Data.DataRow {
            
            private CDLabelsDataTable tableCDLabels;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CDLabelsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCDLabels = ((CDLabelsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _1Company {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._1CompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'1Company\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._1CompanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _1Contact {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._1ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'1Contact\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._1ContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _1AddressLine1 {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._1AddressLine1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'1AddressLine1\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._1AddressLine1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _1AddressLine2 {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._1AddressLine2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'1AddressLine2\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._1AddressLine2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _2Company {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._2CompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'2Company\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._2CompanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _2Contact {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._2ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'2Contact\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._2ContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _2AddressLine1 {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._2AddressLine1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'2AddressLine1\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._2AddressLine1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _2AddressLine2 {
                get {
                    try {
                        return ((string)(this[this.tableCDLabels._2AddressLine2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'2AddressLine2\' in table \'CDLabels\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCDLabels._2AddressLine2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_1CompanyNull() {
                return this.IsNull(this.tableCDLabels._1CompanyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_1CompanyNull() {
                this[this.tableCDLabels._1CompanyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_1ContactNull() {
                return this.IsNull(this.tableCDLabels._1ContactColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_1ContactNull() {
                this[this.tableCDLabels._1ContactColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_1AddressLine1Null() {
                return this.IsNull(this.tableCDLabels._1AddressLine1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_1AddressLine1Null() {
                this[this.tableCDLabels._1AddressLine1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_1AddressLine2Null() {
                return this.IsNull(this.tableCDLabels._1AddressLine2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_1AddressLine2Null() {
                this[this.tableCDLabels._1AddressLine2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_2CompanyNull() {
                return this.IsNull(this.tableCDLabels._2CompanyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_2CompanyNull() {
                this[this.tableCDLabels._2CompanyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_2ContactNull() {
                return this.IsNull(this.tableCDLabels._2ContactColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_2ContactNull() {
                this[this.tableCDLabels._2ContactColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_2AddressLine1Null() {
                return this.IsNull(this.tableCDLabels._2AddressLine1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_2AddressLine1Null() {
                this[this.tableCDLabels._2AddressLine1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_2AddressLine2Null() {
                return this.IsNull(this.tableCDLabels._2AddressLine2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_2AddressLine2Null() {
                this[this.tableCDLabels._2AddressLine2Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InventoryWidthRow : global::System.Data.DataRow {
            
            private InventoryWidthDataTable tableInventoryWidth;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InventoryWidthRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInventoryWidth = ((InventoryWidthDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Width {
                get {
                    return ((int)(this[this.tableInventoryWidth.WidthColumn]));
                }
                set {
                    this[this.tableInventoryWidth.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableInventoryWidth.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'InventoryWidth\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryWidth.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableInventoryWidth.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'InventoryWidth\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryWidth.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableInventoryWidth.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableInventoryWidth.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableInventoryWidth.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableInventoryWidth.DescriptionColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InventoryStockRow : global::System.Data.DataRow {
            
            private InventoryStockDataTable tableInventoryStock;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InventoryStockRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInventoryStock = ((InventoryStockDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableInventoryStock.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LotPart {
                get {
                    try {
                        return ((string)(this[this.tableInventoryStock.LotPartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LotPart\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.LotPartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableInventoryStock.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PriceRoll {
                get {
                    try {
                        return ((double)(this[this.tableInventoryStock.PriceRollColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PriceRoll\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.PriceRollColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RollsInStock {
                get {
                    try {
                        return ((double)(this[this.tableInventoryStock.RollsInStockColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RollsInStock\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.RollsInStockColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SqftInStock {
                get {
                    try {
                        return ((double)(this[this.tableInventoryStock.SqftInStockColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqftInStock\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.SqftInStockColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double StockValue {
                get {
                    try {
                        return ((double)(this[this.tableInventoryStock.StockValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StockValue\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.StockValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Width {
                get {
                    try {
                        return ((int)(this[this.tableInventoryStock.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LengthStock {
                get {
                    try {
                        return ((double)(this[this.tableInventoryStock.LengthStockColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LengthStock\' in table \'InventoryStock\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInventoryStock.LengthStockColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableInventoryStock.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableInventoryStock.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLotPartNull() {
                return this.IsNull(this.tableInventoryStock.LotPartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLotPartNull() {
                this[this.tableInventoryStock.LotPartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableInventoryStock.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableInventoryStock.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriceRollNull() {
                return this.IsNull(this.tableInventoryStock.PriceRollColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriceRollNull() {
                this[this.tableInventoryStock.PriceRollColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRollsInStockNull() {
                return this.IsNull(this.tableInventoryStock.RollsInStockColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRollsInStockNull() {
                this[this.tableInventoryStock.RollsInStockColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqftInStockNull() {
                return this.IsNull(this.tableInventoryStock.SqftInStockColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqftInStockNull() {
                this[this.tableInventoryStock.SqftInStockColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStockValueNull() {
                return this.IsNull(this.tableInventoryStock.StockValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStockValueNull() {
                this[this.tableInventoryStock.StockValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableInventoryStock.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tableInventoryStock.WidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthStockNull() {
                return this.IsNull(this.tableInventoryStock.LengthStockColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLengthStockNull() {
                this[this.tableInventoryStock.LengthStockColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FilmConsumptionRow : global::System.Data.DataRow {
            
            private FilmConsumptionDataTable tableFilmConsumption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FilmConsumptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFilmConsumption = ((FilmConsumptionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableFilmConsumption.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemCount {
                get {
                    try {
                        return ((int)(this[this.tableFilmConsumption.ItemCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemCount\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.ItemCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double KitSqft {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.KitSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KitSqft\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.KitSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WasteSqft {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.WasteSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WasteSqft\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.WasteSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalSqft {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.TotalSqftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSqft\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.TotalSqftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double KitCost {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.KitCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KitCost\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.KitCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WasteCost {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.WasteCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WasteCost\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.WasteCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalCost {
                get {
                    try {
                        return ((double)(this[this.tableFilmConsumption.TotalCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalCost\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.TotalCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Employee {
                get {
                    try {
                        return ((string)(this[this.tableFilmConsumption.EmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Employee\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.EmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFilmConsumption.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Width {
                get {
                    try {
                        return ((int)(this[this.tableFilmConsumption.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'FilmConsumption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilmConsumption.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableFilmConsumption.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableFilmConsumption.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItemCountNull() {
                return this.IsNull(this.tableFilmConsumption.ItemCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItemCountNull() {
                this[this.tableFilmConsumption.ItemCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKitSqftNull() {
                return this.IsNull(this.tableFilmConsumption.KitSqftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKitSqftNull() {
                this[this.tableFilmConsumption.KitSqftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWasteSqftNull() {
                return this.IsNull(this.tableFilmConsumption.WasteSqftColumn);
            }
        }
    }
}

#pragma warning restore 1591
