// The body of the typed DataSet DataSetReporting whose row classes are in 006 (DataSetReporting*.Designer.cs): the data set,
// one DataTable class per row class with its columns in the order of the rows' Is...Null methods (positional Rows.Add
// relies on it), the parts of the rows Cuts and PriceTag that 006 lacks, and the tables CustomerInfo and JobPriceFactors
// the builders fill. DataSetName "DataSetReporting" names the report data sources.
using System;
using System.Data;

namespace LANDAVEL.Client.Reports
{
    public partial class DataSetReporting : DataSet
    {
        /// <summary>
        /// Creates one new instance of each of the 28 table classes, so every DataSetReporting owns
        /// its own tables. A DataTable can belong to only one DataSet at a time, so passing an
        /// instance that is already in another set would make AddRange throw.
        /// </summary>
        public DataSetReporting()
        {
            // WriteXml and GetXml write this name as the root element of the set's XML.
            this.DataSetName = "DataSetReporting";
            // The tables enter Tables in the order listed, so Tables[0] is FilmConsumption and
            // Tables[27] is JobPriceFactors. Each name must be unique, because DataSet throws
            // DuplicateNameException for a second table of the same name. Every accessor below
            // finds its table by that name.
            this.Tables.AddRange(new DataTable[] {
                new FilmConsumptionDataTable(),
                new JobDetailedDataTable(),
                new iGateVINDetailsDataTable(),
                new iGateKitDetailsDataTable(),
                new GlobalDataTable(),
                new FDCutLogDataTable(),
                new LaborSummaryDataTable(),
                new LaborVsRevenueDataTable(),
                new UserStatDataTable(),
                new CutsDataTable(),
                new CDLabelsDataTable(),
                new InventoryWidthDataTable(),
                new InventoryStockDataTable(),
                new PriceTagDataTable(),
                new PriceTagDefsDataTable(),
                new StoreItemsDataTable(),
                new PatternsDataTable(),
                new MakesDataTable(),
                new JobSummaryHeaderDataTable(),
                new JobSummaryDataTable(),
                new DistributorCustomersDataTable(),
                new JobCutsDataTable(),
                new JobDataTable(),
                new FDCutLogVINHeaderDataTable(),
                new FDCutLogOrderHeaderDataTable(),
                new FilmConsumptionSummaryDataTable(),
                new CustomerInfoDataTable(),
                new JobPriceFactorsDataTable(),
            });
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and casts it to the table class.
        /// The string must equal the name that table class passes to ReportTable; otherwise
        /// Tables[name] yields null and so does the accessor.
        /// </summary>
        public FilmConsumptionDataTable FilmConsumption => (FilmConsumptionDataTable)this.Tables["FilmConsumption"];
        /// <summary>
        /// JobDetailed and Job are separate tables with different columns. JobDetailed's JobId is
        /// Int32, typed like Job's Id.
        /// </summary>
        public JobDetailedDataTable JobDetailed => (JobDetailedDataTable)this.Tables["JobDetailed"];
        public iGateVINDetailsDataTable iGateVINDetails => (iGateVINDetailsDataTable)this.Tables["iGateVINDetails"];
        public iGateKitDetailsDataTable iGateKitDetails => (iGateKitDetailsDataTable)this.Tables["iGateKitDetails"];
        public GlobalDataTable Global => (GlobalDataTable)this.Tables["Global"];
        public FDCutLogDataTable FDCutLog => (FDCutLogDataTable)this.Tables["FDCutLog"];
        public LaborSummaryDataTable LaborSummary => (LaborSummaryDataTable)this.Tables["LaborSummary"];
        public LaborVsRevenueDataTable LaborVsRevenue => (LaborVsRevenueDataTable)this.Tables["LaborVsRevenue"];
        public UserStatDataTable UserStat => (UserStatDataTable)this.Tables["UserStat"];
        /// <summary>
        /// Cuts and JobCuts are unrelated tables with their own column sets; CutsRow below belongs
        /// to Cuts.
        /// </summary>
        public CutsDataTable Cuts => (CutsDataTable)this.Tables["Cuts"];
        public CDLabelsDataTable CDLabels => (CDLabelsDataTable)this.Tables["CDLabels"];
        public InventoryWidthDataTable InventoryWidth => (InventoryWidthDataTable)this.Tables["InventoryWidth"];
        public InventoryStockDataTable InventoryStock => (InventoryStockDataTable)this.Tables["InventoryStock"];
        public PriceTagDataTable PriceTag => (PriceTagDataTable)this.Tables["PriceTag"];
        public PriceTagDefsDataTable PriceTagDefs => (PriceTagDefsDataTable)this.Tables["PriceTagDefs"];
        public StoreItemsDataTable StoreItems => (StoreItemsDataTable)this.Tables["StoreItems"];
        public PatternsDataTable Patterns => (PatternsDataTable)this.Tables["Patterns"];
        public MakesDataTable Makes => (MakesDataTable)this.Tables["Makes"];
        public JobSummaryHeaderDataTable JobSummaryHeader => (JobSummaryHeaderDataTable)this.Tables["JobSummaryHeader"];
        public JobSummaryDataTable JobSummary => (JobSummaryDataTable)this.Tables["JobSummary"];
        public DistributorCustomersDataTable DistributorCustomers => (DistributorCustomersDataTable)this.Tables["DistributorCustomers"];
        /// <summary>
        /// JobCuts, Job and JobPriceFactors each carry an Int32 job key: JobId in JobCuts and
        /// JobPriceFactors, Id in Job.
        /// </summary>
        public JobCutsDataTable JobCuts => (JobCutsDataTable)this.Tables["JobCuts"];
        public JobDataTable Job => (JobDataTable)this.Tables["Job"];
        public FDCutLogVINHeaderDataTable FDCutLogVINHeader => (FDCutLogVINHeaderDataTable)this.Tables["FDCutLogVINHeader"];
        public FDCutLogOrderHeaderDataTable FDCutLogOrderHeader => (FDCutLogOrderHeaderDataTable)this.Tables["FDCutLogOrderHeader"];
        public FilmConsumptionSummaryDataTable FilmConsumptionSummary => (FilmConsumptionSummaryDataTable)this.Tables["FilmConsumptionSummary"];
        /// <summary>
        /// CustomerInfo and JobPriceFactors are the last two tables the constructor adds,
        /// Tables[26] and Tables[27], and their row classes below carry typed properties for every
        /// column.
        /// </summary>
        public CustomerInfoDataTable CustomerInfo => (CustomerInfoDataTable)this.Tables["CustomerInfo"];
        public JobPriceFactorsDataTable JobPriceFactors => (JobPriceFactorsDataTable)this.Tables["JobPriceFactors"];

        /// <summary>A typed table: columns "Name:type,..." in order, rows of TRow.</summary>
        public class ReportTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// Row factory handed in by each table class, e.g. b =&gt; new CutsRow(b). DataTable
            /// calls NewRowFromBuilder for every row it creates (NewRow, Rows.Add with values,
            /// Load, ImportRow), so this lambda decides the class of every row in the table.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> newRow;

            /// <summary>
            /// Protected, so only the table classes below build one, each passing its name, its
            /// column string and its row factory. Example:
            /// "Phone:System.String,LotVIN:System.String" gives column 0 Phone and column 1 LotVIN,
            /// both String.
            /// </summary>
            protected ReportTable(string name, string columns, Func<DataRowBuilder, TRow> newRow) : base(name)
            {
                // Set before the columns; NewRowFromBuilder reads it for every later row.
                this.newRow = newRow;
                // Entries are split on ',' only, with no trimming, so a space after a comma
                // becomes part of the next column name. An empty string or a trailing comma gives
                // an entry with no ':', and parts[1] below then throws.
                foreach (string column in columns.Split(','))
                {
                    // "ImgBytes:System.Byte[]" splits into "ImgBytes" and "System.Byte[]". A
                    // column name holding ':' would shift the parts, and any text after a second
                    // ':' is ignored.
                    string[] parts = column.Split(':');
                    // Type.GetType finds these names without an assembly because System.String,
                    // Int32, Double, DateTime, Boolean and Byte[] are in the core library it
                    // searches. Columns.Add appends, so each column's ordinal is its position in
                    // the string, which is the order positional Rows.Add fills.
                    this.Columns.Add(parts[0], Type.GetType(parts[1]));
                }
            }

            /// <summary>
            /// Same as Rows.Count, which still counts rows marked Deleted until AcceptChanges
            /// removes them.
            /// </summary>
            public int Count => this.Rows.Count;
            /// <summary>
            /// Casts the row at that index to TRow. The cast holds because every row of the table
            /// comes from the factory. With three rows, this[2] is the last and this[3] throws from
            /// Rows.
            /// </summary>
            public TRow this[int index] => (TRow)this.Rows[index];
            /// <summary>
            /// Reports the row class to DataTable, matching what the factory below creates.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);
            /// <summary>
            /// DataTable calls this with a builder it makes itself. Forwarding to the factory is
            /// how every row of this table is created.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => newRow(builder);
        }

        /// <summary>
        /// Eleven columns: ItemCount and Width are Int32, Title, Employee and Name are String, and
        /// the six square-foot and cost columns are Double. Example: Rows.Add("t", 3, 10.0, 2.0,
        /// 12.0, 5.0, 1.0, 6.0, "e", "n", 60) fills Title through Width in order.
        /// </summary>
        public class FilmConsumptionDataTable : ReportTable<FilmConsumptionRow>
        {
            /// <summary>
            /// TotalSqft and TotalCost are columns of their own. Nothing here derives them from the
            /// kit and waste values, so whatever fills a row must set them.
            /// </summary>
            public FilmConsumptionDataTable() : base("FilmConsumption", "Title:System.String,ItemCount:System.Int32,KitSqft:System.Double,WasteSqft:System.Double,TotalSqft:System.Double,KitCost:System.Double,WasteCost:System.Double,TotalCost:System.Double,Employee:System.String,Name:System.String,Width:System.Int32", b => new FilmConsumptionRow(b)) { }
            /// <summary>
            /// NewRow returns a detached FilmConsumptionRow with the table's columns, all DBNull;
            /// it joins the table only through Rows.Add.
            /// </summary>
            public FilmConsumptionRow NewFilmConsumptionRow() => (FilmConsumptionRow)this.NewRow();
            /// <summary>
            /// Each column accessor looks its column up by name on each call. DataColumnCollection
            /// returns null for a name it does not hold, so the string must equal the name in the
            /// column string.
            /// </summary>
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn ItemCountColumn => this.Columns["ItemCount"];
            public DataColumn KitSqftColumn => this.Columns["KitSqft"];
            public DataColumn WasteSqftColumn => this.Columns["WasteSqft"];
            public DataColumn TotalSqftColumn => this.Columns["TotalSqft"];
            public DataColumn KitCostColumn => this.Columns["KitCost"];
            public DataColumn WasteCostColumn => this.Columns["WasteCost"];
            public DataColumn TotalCostColumn => this.Columns["TotalCost"];
            public DataColumn EmployeeColumn => this.Columns["Employee"];
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn WidthColumn => this.Columns["Width"];
        }

        /// <summary>
        /// Thirty columns. KitSqft, WasteSqft, KitCost and WasteCost each have a Part form, as do
        /// LaborRevenue, MaterialRevenue, Profit and JobCost, so positional Rows.Add must keep all
        /// 30 values in exactly this order.
        /// </summary>
        public class JobDetailedDataTable : ReportTable<JobDetailedRow>
        {
            /// <summary>
            /// JobId and ItemsCount are Int32, DateStart and DateEnd DateTime, Title, Vehicle,
            /// Employee, Description, Vin and Material String, and the remaining 19 columns Double.
            /// </summary>
            public JobDetailedDataTable() : base("JobDetailed", "KitSqft:System.Double,WasteSqft:System.Double,TotalSqft:System.Double,KitCost:System.Double,WasteCost:System.Double,Revenue:System.Double,MaterialCost:System.Double,LaborCost:System.Double,JobId:System.Int32,Title:System.String,Vehicle:System.String,ItemsCount:System.Int32,Employee:System.String,DateStart:System.DateTime,DateEnd:System.DateTime,Description:System.String,Vin:System.String,PartKitSqft:System.Double,PartWasteSqft:System.Double,PartKitCost:System.Double,PartWasteCost:System.Double,LaborRevenue:System.Double,MaterialRevenue:System.Double,JobCost:System.Double,LaborRevenuePart:System.Double,MaterialRevenuePart:System.Double,Profit:System.Double,ProfitPart:System.Double,JobCostPart:System.Double,Material:System.String", b => new JobDetailedRow(b)) { }
            /// <summary>
            /// Detached until Rows.Add; every column of the new row starts as DBNull.
            /// </summary>
            public JobDetailedRow NewJobDetailedRow() => (JobDetailedRow)this.NewRow();
            public DataColumn KitSqftColumn => this.Columns["KitSqft"];
            public DataColumn WasteSqftColumn => this.Columns["WasteSqft"];
            public DataColumn TotalSqftColumn => this.Columns["TotalSqft"];
            public DataColumn KitCostColumn => this.Columns["KitCost"];
            public DataColumn WasteCostColumn => this.Columns["WasteCost"];
            public DataColumn RevenueColumn => this.Columns["Revenue"];
            public DataColumn MaterialCostColumn => this.Columns["MaterialCost"];
            public DataColumn LaborCostColumn => this.Columns["LaborCost"];
            public DataColumn JobIdColumn => this.Columns["JobId"];
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn VehicleColumn => this.Columns["Vehicle"];
            public DataColumn ItemsCountColumn => this.Columns["ItemsCount"];
            public DataColumn EmployeeColumn => this.Columns["Employee"];
            /// <summary>
            /// DateStart and DateEnd are the only DateTime columns of this table.
            /// </summary>
            public DataColumn DateStartColumn => this.Columns["DateStart"];
            public DataColumn DateEndColumn => this.Columns["DateEnd"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn VinColumn => this.Columns["Vin"];
            /// <summary>
            /// The Part columns pair with the unprefixed ones above (PartKitSqft with KitSqft and
            /// so on); the table keeps both as independent values.
            /// </summary>
            public DataColumn PartKitSqftColumn => this.Columns["PartKitSqft"];
            public DataColumn PartWasteSqftColumn => this.Columns["PartWasteSqft"];
            public DataColumn PartKitCostColumn => this.Columns["PartKitCost"];
            public DataColumn PartWasteCostColumn => this.Columns["PartWasteCost"];
            public DataColumn LaborRevenueColumn => this.Columns["LaborRevenue"];
            public DataColumn MaterialRevenueColumn => this.Columns["MaterialRevenue"];
            public DataColumn JobCostColumn => this.Columns["JobCost"];
            /// <summary>
            /// LaborRevenuePart, MaterialRevenuePart, ProfitPart and JobCostPart follow the same
            /// pairing for revenue, profit and cost.
            /// </summary>
            public DataColumn LaborRevenuePartColumn => this.Columns["LaborRevenuePart"];
            public DataColumn MaterialRevenuePartColumn => this.Columns["MaterialRevenuePart"];
            public DataColumn ProfitColumn => this.Columns["Profit"];
            public DataColumn ProfitPartColumn => this.Columns["ProfitPart"];
            public DataColumn JobCostPartColumn => this.Columns["JobCostPart"];
            public DataColumn MaterialColumn => this.Columns["Material"];
        }

        /// <summary>
        /// Four String columns; Rows.Add takes them in the order NameL, ValueL, NameR, ValueR.
        /// </summary>
        public class iGateVINDetailsDataTable : ReportTable<iGateVINDetailsRow>
        {
            public iGateVINDetailsDataTable() : base("iGateVINDetails", "NameL:System.String,ValueL:System.String,NameR:System.String,ValueR:System.String", b => new iGateVINDetailsRow(b)) { }
            public iGateVINDetailsRow NewiGateVINDetailsRow() => (iGateVINDetailsRow)this.NewRow();
            public DataColumn NameLColumn => this.Columns["NameL"];
            public DataColumn ValueLColumn => this.Columns["ValueL"];
            public DataColumn NameRColumn => this.Columns["NameR"];
            public DataColumn ValueRColumn => this.Columns["ValueR"];
        }

        /// <summary>
        /// Fifteen columns. Year, YearRange and FdPrice are String, while SQFT, FdSQFT and Price
        /// are Double. ImgBytes is Byte[] beside the String ImgUrl, and each may stay DBNull.
        /// </summary>
        public class iGateKitDetailsDataTable : ReportTable<iGateKitDetailsRow>
        {
            /// <summary>
            /// One column is itself named "Column"; its accessor below is ColumnColumn.
            /// </summary>
            public iGateKitDetailsDataTable() : base("iGateKitDetails", "Make:System.String,Model:System.String,FDCode:System.String,Type:System.String,Description:System.String,Year:System.String,SQFT:System.Double,Price:System.Double,ImgUrl:System.String,ImgBytes:System.Byte[],YearRange:System.String,FdSQFT:System.Double,FdPrice:System.String,Column:System.String,VendorCode:System.String", b => new iGateKitDetailsRow(b)) { }
            public iGateKitDetailsRow NewiGateKitDetailsRow() => (iGateKitDetailsRow)this.NewRow();
            public DataColumn MakeColumn => this.Columns["Make"];
            public DataColumn ModelColumn => this.Columns["Model"];
            public DataColumn FDCodeColumn => this.Columns["FDCode"];
            public DataColumn TypeColumn => this.Columns["Type"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn YearColumn => this.Columns["Year"];
            public DataColumn SQFTColumn => this.Columns["SQFT"];
            public DataColumn PriceColumn => this.Columns["Price"];
            public DataColumn ImgUrlColumn => this.Columns["ImgUrl"];
            /// <summary>
            /// ImgBytes is Byte[], the only non-text, non-number column of this table.
            /// </summary>
            public DataColumn ImgBytesColumn => this.Columns["ImgBytes"];
            public DataColumn YearRangeColumn => this.Columns["YearRange"];
            public DataColumn FdSQFTColumn => this.Columns["FdSQFT"];
            public DataColumn FdPriceColumn => this.Columns["FdPrice"];
            /// <summary>
            /// Accessor for the column named "Column".
            /// </summary>
            public DataColumn ColumnColumn => this.Columns["Column"];
            public DataColumn VendorCodeColumn => this.Columns["VendorCode"];
        }

        /// <summary>
        /// Nine columns, all String except CompanyLogo, which is Byte[]. CompanyLogoUrl is a
        /// separate String column beside it.
        /// </summary>
        public class GlobalDataTable : ReportTable<GlobalRow>
        {
            public GlobalDataTable() : base("Global", "CompanyLogo:System.Byte[],CompanyName:System.String,CompanyAddress:System.String,CompanyEmail:System.String,CompanyPhone:System.String,CompanyWebSite:System.String,CompanyLogoUrl:System.String,CompanyAddress2:System.String,Contact:System.String", b => new GlobalRow(b)) { }
            public GlobalRow NewGlobalRow() => (GlobalRow)this.NewRow();
            public DataColumn CompanyLogoColumn => this.Columns["CompanyLogo"];
            public DataColumn CompanyNameColumn => this.Columns["CompanyName"];
            public DataColumn CompanyAddressColumn => this.Columns["CompanyAddress"];
            public DataColumn CompanyEmailColumn => this.Columns["CompanyEmail"];
            public DataColumn CompanyPhoneColumn => this.Columns["CompanyPhone"];
            public DataColumn CompanyWebSiteColumn => this.Columns["CompanyWebSite"];
            public DataColumn CompanyLogoUrlColumn => this.Columns["CompanyLogoUrl"];
            public DataColumn CompanyAddress2Column => this.Columns["CompanyAddress2"];
            public DataColumn ContactColumn => this.Columns["Contact"];
        }

        /// <summary>
        /// Twenty-two columns. CutID is String while OrderID is Int32. Width, Length, Area and
        /// Price are Double, Timestamp and Timestamp2 DateTime, IsWaste and IsTint Boolean, and
        /// ImgBytes Byte[].
        /// </summary>
        public class FDCutLogDataTable : ReportTable<FDCutLogRow>
        {
            /// <summary>
            /// The last two columns, IsWaste and IsTint, are Boolean. On a new row they are DBNull,
            /// not false, until set.
            /// </summary>
            public FDCutLogDataTable() : base("FDCutLog", "CutID:System.String,Username:System.String,OrderID:System.Int32,OrderType:System.String,VIN:System.String,Timestamp:System.DateTime,Title:System.String,Width:System.Double,Length:System.Double,ImgUrl:System.String,ImgBytes:System.Byte[],Comments:System.String,FDCode:System.String,Area:System.Double,MaterialName:System.String,Price:System.Double,OrderTypeNameShort:System.String,OrderTypeNameLong:System.String,PatternType:System.String,Timestamp2:System.DateTime,IsWaste:System.Boolean,IsTint:System.Boolean", b => new FDCutLogRow(b)) { }
            public FDCutLogRow NewFDCutLogRow() => (FDCutLogRow)this.NewRow();
            public DataColumn CutIDColumn => this.Columns["CutID"];
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn OrderIDColumn => this.Columns["OrderID"];
            public DataColumn OrderTypeColumn => this.Columns["OrderType"];
            public DataColumn VINColumn => this.Columns["VIN"];
            public DataColumn TimestampColumn => this.Columns["Timestamp"];
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn WidthColumn => this.Columns["Width"];
            public DataColumn LengthColumn => this.Columns["Length"];
            public DataColumn ImgUrlColumn => this.Columns["ImgUrl"];
            public DataColumn ImgBytesColumn => this.Columns["ImgBytes"];
            public DataColumn CommentsColumn => this.Columns["Comments"];
            public DataColumn FDCodeColumn => this.Columns["FDCode"];
            public DataColumn AreaColumn => this.Columns["Area"];
            public DataColumn MaterialNameColumn => this.Columns["MaterialName"];
            public DataColumn PriceColumn => this.Columns["Price"];
            public DataColumn OrderTypeNameShortColumn => this.Columns["OrderTypeNameShort"];
            public DataColumn OrderTypeNameLongColumn => this.Columns["OrderTypeNameLong"];
            public DataColumn PatternTypeColumn => this.Columns["PatternType"];
            /// <summary>
            /// Timestamp2 is a second DateTime column, separate from Timestamp.
            /// </summary>
            public DataColumn Timestamp2Column => this.Columns["Timestamp2"];
            public DataColumn IsWasteColumn => this.Columns["IsWaste"];
            public DataColumn IsTintColumn => this.Columns["IsTint"];
        }

        /// <summary>
        /// Thirteen columns. T1 and T2 are DateTime, Year is Int32, and LaborHr, LaborRate,
        /// LaborByCarPrice, AmountLabor and LaborMultiplier are Double.
        /// </summary>
        public class LaborSummaryDataTable : ReportTable<LaborSummaryRow>
        {
            /// <summary>
            /// LaborRate and LaborByCarPrice both exist on every row. Nothing here picks one of
            /// them or computes AmountLabor, so the row holds whatever was put in.
            /// </summary>
            public LaborSummaryDataTable() : base("LaborSummary", "Title:System.String,Vin:System.String,T1:System.DateTime,T2:System.DateTime,LaborName:System.String,LaborHr:System.Double,LaborRate:System.Double,LaborByCarPrice:System.Double,AmountLabor:System.Double,Make:System.String,Model:System.String,Year:System.Int32,LaborMultiplier:System.Double", b => new LaborSummaryRow(b)) { }
            public LaborSummaryRow NewLaborSummaryRow() => (LaborSummaryRow)this.NewRow();
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn VinColumn => this.Columns["Vin"];
            /// <summary>
            /// T1 and T2 are the table's two DateTime columns.
            /// </summary>
            public DataColumn T1Column => this.Columns["T1"];
            public DataColumn T2Column => this.Columns["T2"];
            public DataColumn LaborNameColumn => this.Columns["LaborName"];
            public DataColumn LaborHrColumn => this.Columns["LaborHr"];
            public DataColumn LaborRateColumn => this.Columns["LaborRate"];
            public DataColumn LaborByCarPriceColumn => this.Columns["LaborByCarPrice"];
            public DataColumn AmountLaborColumn => this.Columns["AmountLabor"];
            public DataColumn MakeColumn => this.Columns["Make"];
            public DataColumn ModelColumn => this.Columns["Model"];
            public DataColumn YearColumn => this.Columns["Year"];
            public DataColumn LaborMultiplierColumn => this.Columns["LaborMultiplier"];
        }

        /// <summary>
        /// Ten columns. LaborType is Int32, while Hours, Rate, PerCarCost, LaborCost and Revenue
        /// are Double, and Vin, Username, LaborName and FilmType String.
        /// </summary>
        public class LaborVsRevenueDataTable : ReportTable<LaborVsRevenueRow>
        {
            /// <summary>
            /// Rate and PerCarCost sit side by side as in LaborSummary. No column here is derived
            /// from others.
            /// </summary>
            public LaborVsRevenueDataTable() : base("LaborVsRevenue", "Vin:System.String,Username:System.String,LaborName:System.String,Hours:System.Double,Rate:System.Double,PerCarCost:System.Double,LaborType:System.Int32,LaborCost:System.Double,FilmType:System.String,Revenue:System.Double", b => new LaborVsRevenueRow(b)) { }
            public LaborVsRevenueRow NewLaborVsRevenueRow() => (LaborVsRevenueRow)this.NewRow();
            public DataColumn VinColumn => this.Columns["Vin"];
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn LaborNameColumn => this.Columns["LaborName"];
            public DataColumn HoursColumn => this.Columns["Hours"];
            public DataColumn RateColumn => this.Columns["Rate"];
            public DataColumn PerCarCostColumn => this.Columns["PerCarCost"];
            public DataColumn LaborTypeColumn => this.Columns["LaborType"];
            public DataColumn LaborCostColumn => this.Columns["LaborCost"];
            public DataColumn FilmTypeColumn => this.Columns["FilmType"];
            public DataColumn RevenueColumn => this.Columns["Revenue"];
        }

        /// <summary>
        /// Eleven columns. CutsTotal is Int32, the hours, labor cost, length, area, material cost
        /// and revenue totals Double, and DateStart and DateEnd DateTime.
        /// </summary>
        public class UserStatDataTable : ReportTable<UserStatRow>
        {
            public UserStatDataTable() : base("UserStat", "Username:System.String,UserDisplayName:System.String,CutsTotal:System.Int32,HrsTotal:System.Double,LaborCostTotal:System.Double,LengthTotalFt:System.Double,AreaSqFtTotal:System.Double,MaterialCostTotal:System.Double,RevenueTotal:System.Double,DateStart:System.DateTime,DateEnd:System.DateTime", b => new UserStatRow(b)) { }
            public UserStatRow NewUserStatRow() => (UserStatRow)this.NewRow();
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn UserDisplayNameColumn => this.Columns["UserDisplayName"];
            public DataColumn CutsTotalColumn => this.Columns["CutsTotal"];
            public DataColumn HrsTotalColumn => this.Columns["HrsTotal"];
            public DataColumn LaborCostTotalColumn => this.Columns["LaborCostTotal"];
            /// <summary>
            /// LengthTotalFt and AreaSqFtTotal are separate stored values; the table converts
            /// nothing between feet and square feet.
            /// </summary>
            public DataColumn LengthTotalFtColumn => this.Columns["LengthTotalFt"];
            public DataColumn AreaSqFtTotalColumn => this.Columns["AreaSqFtTotal"];
            public DataColumn MaterialCostTotalColumn => this.Columns["MaterialCostTotal"];
            public DataColumn RevenueTotalColumn => this.Columns["RevenueTotal"];
            public DataColumn DateStartColumn => this.Columns["DateStart"];
            public DataColumn DateEndColumn => this.Columns["DateEnd"];
        }

        /// <summary>
        /// Sixteen columns. CutCount is Int32, CutLength, CutSQFT, SumCutLength and SumCutSQFT
        /// Double, and Timestamp DateTime; the other ten, LinkedColumn1 to LinkedColumn3 among
        /// them, are String.
        /// </summary>
        public class CutsDataTable : ReportTable<CutsRow>
        {
            /// <summary>
            /// SumCutLength and SumCutSQFT are stored beside CutLength and CutSQFT; the table
            /// computes no sums itself.
            /// </summary>
            public CutsDataTable() : base("Cuts", "Title:System.String,FDCode:System.String,OrderType:System.String,EmployeeName:System.String,CutLength:System.Double,CutSQFT:System.Double,CutCount:System.Int32,SumCutLength:System.Double,SumCutSQFT:System.Double,Description:System.String,Type:System.String,Timestamp:System.DateTime,LinkedColumn1:System.String,LinkedColumn2:System.String,LinkedColumn3:System.String,Comment:System.String", b => new CutsRow(b)) { }
            public CutsRow NewCutsRow() => (CutsRow)this.NewRow();
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn FDCodeColumn => this.Columns["FDCode"];
            public DataColumn OrderTypeColumn => this.Columns["OrderType"];
            public DataColumn EmployeeNameColumn => this.Columns["EmployeeName"];
            public DataColumn CutLengthColumn => this.Columns["CutLength"];
            public DataColumn CutSQFTColumn => this.Columns["CutSQFT"];
            public DataColumn CutCountColumn => this.Columns["CutCount"];
            public DataColumn SumCutLengthColumn => this.Columns["SumCutLength"];
            public DataColumn SumCutSQFTColumn => this.Columns["SumCutSQFT"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn TypeColumn => this.Columns["Type"];
            public DataColumn TimestampColumn => this.Columns["Timestamp"];
            /// <summary>
            /// LinkedColumn1 to LinkedColumn3 are three independent String columns, each set or
            /// left DBNull on its own.
            /// </summary>
            public DataColumn LinkedColumn1Column => this.Columns["LinkedColumn1"];
            public DataColumn LinkedColumn2Column => this.Columns["LinkedColumn2"];
            public DataColumn LinkedColumn3Column => this.Columns["LinkedColumn3"];
            public DataColumn CommentColumn => this.Columns["Comment"];
        }

        public partial class CutsRow
        {
            /// <summary>
            /// The owning table, cast once in the constructor so later code reaches the typed
            /// column accessors without casting Table again.
            /// </summary>
            private CutsDataTable tableCuts;

            /// <summary>
            /// Internal. Rows come only from CutsDataTable's factory, which DataTable calls with a
            /// builder it creates, so code outside the assembly cannot make a CutsRow directly.
            /// </summary>
            internal CutsRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds because this constructor runs only for rows built by a
                // CutsDataTable. base(rb) has already attached the row to its table, so Table is
                // set here.
                this.tableCuts = (CutsDataTable)this.Table;
            }
        }

        /// <summary>
        /// Eight String columns in two groups of four, prefixed _1 and _2. The underscore makes
        /// accessor names such as _1CompanyColumn valid C# identifiers, which cannot begin with a
        /// digit.
        /// </summary>
        public class CDLabelsDataTable : ReportTable<CDLabelsRow>
        {
            /// <summary>
            /// Rows.Add order is the four _1 values, then the four _2 values, each group as
            /// Company, Contact, AddressLine1, AddressLine2.
            /// </summary>
            public CDLabelsDataTable() : base("CDLabels", "_1Company:System.String,_1Contact:System.String,_1AddressLine1:System.String,_1AddressLine2:System.String,_2Company:System.String,_2Contact:System.String,_2AddressLine1:System.String,_2AddressLine2:System.String", b => new CDLabelsRow(b)) { }
            public CDLabelsRow NewCDLabelsRow() => (CDLabelsRow)this.NewRow();
            public DataColumn _1CompanyColumn => this.Columns["_1Company"];
            public DataColumn _1ContactColumn => this.Columns["_1Contact"];
            public DataColumn _1AddressLine1Column => this.Columns["_1AddressLine1"];
            public DataColumn _1AddressLine2Column => this.Columns["_1AddressLine2"];
            public DataColumn _2CompanyColumn => this.Columns["_2Company"];
            public DataColumn _2ContactColumn => this.Columns["_2Contact"];
            public DataColumn _2AddressLine1Column => this.Columns["_2AddressLine1"];
            public DataColumn _2AddressLine2Column => this.Columns["_2AddressLine2"];
        }

        /// <summary>
        /// Three columns: Width is Int32, Name and Description String. For example, Rows.Add(60,
        /// "n", "d") sets Width to 60.
        /// </summary>
        public class InventoryWidthDataTable : ReportTable<InventoryWidthRow>
        {
            public InventoryWidthDataTable() : base("InventoryWidth", "Width:System.Int32,Name:System.String,Description:System.String", b => new InventoryWidthRow(b)) { }
            public InventoryWidthRow NewInventoryWidthRow() => (InventoryWidthRow)this.NewRow();
            public DataColumn WidthColumn => this.Columns["Width"];
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
        }

        /// <summary>
        /// Nine columns. RollsInStock is Double, so a fractional count such as 2.5 rolls fits,
        /// while Width is Int32.
        /// </summary>
        public class InventoryStockDataTable : ReportTable<InventoryStockRow>
        {
            /// <summary>
            /// SqftInStock, StockValue and LengthStock are independent stored values. Nothing here
            /// ties StockValue to PriceRoll and RollsInStock.
            /// </summary>
            public InventoryStockDataTable() : base("InventoryStock", "Name:System.String,LotPart:System.String,Description:System.String,PriceRoll:System.Double,RollsInStock:System.Double,SqftInStock:System.Double,StockValue:System.Double,Width:System.Int32,LengthStock:System.Double", b => new InventoryStockRow(b)) { }
            public InventoryStockRow NewInventoryStockRow() => (InventoryStockRow)this.NewRow();
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn LotPartColumn => this.Columns["LotPart"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn PriceRollColumn => this.Columns["PriceRoll"];
            public DataColumn RollsInStockColumn => this.Columns["RollsInStock"];
            public DataColumn SqftInStockColumn => this.Columns["SqftInStock"];
            public DataColumn StockValueColumn => this.Columns["StockValue"];
            public DataColumn WidthColumn => this.Columns["Width"];
            public DataColumn LengthStockColumn => this.Columns["LengthStock"];
        }

        /// <summary>
        /// Two String columns, Phone and LotVIN; the partial PriceTagRow below is its row class.
        /// </summary>
        public class PriceTagDataTable : ReportTable<PriceTagRow>
        {
            public PriceTagDataTable() : base("PriceTag", "Phone:System.String,LotVIN:System.String", b => new PriceTagRow(b)) { }
            public PriceTagRow NewPriceTagRow() => (PriceTagRow)this.NewRow();
            public DataColumn PhoneColumn => this.Columns["Phone"];
            public DataColumn LotVINColumn => this.Columns["LotVIN"];
        }

        public partial class PriceTagRow
        {
            /// <summary>
            /// The owning table, cast once per row as in CutsRow.
            /// </summary>
            private PriceTagDataTable tablePriceTag;

            /// <summary>
            /// Runs only through PriceTagDataTable's factory, so the cast below holds.
            /// </summary>
            internal PriceTagRow(DataRowBuilder rb) : base(rb)
            {
                this.tablePriceTag = (PriceTagDataTable)this.Table;
            }
        }

        /// <summary>
        /// Three String columns. Price is text here, not Double as in StoreItems, so readers get a
        /// string.
        /// </summary>
        public class PriceTagDefsDataTable : ReportTable<PriceTagDefsRow>
        {
            public PriceTagDefsDataTable() : base("PriceTagDefs", "Name:System.String,Price:System.String,Header:System.String", b => new PriceTagDefsRow(b)) { }
            public PriceTagDefsRow NewPriceTagDefsRow() => (PriceTagDefsRow)this.NewRow();
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn PriceColumn => this.Columns["Price"];
            public DataColumn HeaderColumn => this.Columns["Header"];
        }

        /// <summary>
        /// Five columns: Qty is Int32, Price and Cost Double, Name String. The second column is
        /// named Dscription, and its accessor DscriptionColumn matches that name.
        /// </summary>
        public class StoreItemsDataTable : ReportTable<StoreItemsRow>
        {
            public StoreItemsDataTable() : base("StoreItems", "Name:System.String,Dscription:System.String,Price:System.Double,Qty:System.Int32,Cost:System.Double", b => new StoreItemsRow(b)) { }
            public StoreItemsRow NewStoreItemsRow() => (StoreItemsRow)this.NewRow();
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn DscriptionColumn => this.Columns["Dscription"];
            public DataColumn PriceColumn => this.Columns["Price"];
            public DataColumn QtyColumn => this.Columns["Qty"];
            public DataColumn CostColumn => this.Columns["Cost"];
        }

        /// <summary>
        /// Thirteen columns. Sqft, Cost and Price are Double, while FsSqft, FsCost, FsPrice,
        /// YearFrom and YearTo are String.
        /// </summary>
        public class PatternsDataTable : ReportTable<PatternsRow>
        {
            public PatternsDataTable() : base("Patterns", "MakeName:System.String,ModelName:System.String,TrimName:System.String,YearFrom:System.String,YearTo:System.String,Description:System.String,Type:System.String,Sqft:System.Double,Cost:System.Double,Price:System.Double,FsSqft:System.String,FsCost:System.String,FsPrice:System.String", b => new PatternsRow(b)) { }
            public PatternsRow NewPatternsRow() => (PatternsRow)this.NewRow();
            public DataColumn MakeNameColumn => this.Columns["MakeName"];
            public DataColumn ModelNameColumn => this.Columns["ModelName"];
            public DataColumn TrimNameColumn => this.Columns["TrimName"];
            public DataColumn YearFromColumn => this.Columns["YearFrom"];
            public DataColumn YearToColumn => this.Columns["YearTo"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn TypeColumn => this.Columns["Type"];
            public DataColumn SqftColumn => this.Columns["Sqft"];
            public DataColumn CostColumn => this.Columns["Cost"];
            public DataColumn PriceColumn => this.Columns["Price"];
            public DataColumn FsSqftColumn => this.Columns["FsSqft"];
            public DataColumn FsCostColumn => this.Columns["FsCost"];
            public DataColumn FsPriceColumn => this.Columns["FsPrice"];
        }

        /// <summary>
        /// Two String columns. PatternsCount is text, so readers get a string rather than a number.
        /// </summary>
        public class MakesDataTable : ReportTable<MakesRow>
        {
            public MakesDataTable() : base("Makes", "MakeName:System.String,PatternsCount:System.String", b => new MakesRow(b)) { }
            public MakesRow NewMakesRow() => (MakesRow)this.NewRow();
            public DataColumn MakeNameColumn => this.Columns["MakeName"];
            public DataColumn PatternsCountColumn => this.Columns["PatternsCount"];
        }

        /// <summary>
        /// Twelve columns: Timestamp, TStart and TEnd are DateTime, and the other nine, CarYear
        /// among them, are String.
        /// </summary>
        public class JobSummaryHeaderDataTable : ReportTable<JobSummaryHeaderRow>
        {
            public JobSummaryHeaderDataTable() : base("JobSummaryHeader", "GroupFieldId:System.String,CarMake:System.String,CarModel:System.String,CarTrim:System.String,CarYear:System.String,Timestamp:System.DateTime,Username:System.String,UserDisplayName:System.String,JobTitle:System.String,TStart:System.DateTime,TEnd:System.DateTime,Description:System.String", b => new JobSummaryHeaderRow(b)) { }
            public JobSummaryHeaderRow NewJobSummaryHeaderRow() => (JobSummaryHeaderRow)this.NewRow();
            public DataColumn GroupFieldIdColumn => this.Columns["GroupFieldId"];
            public DataColumn CarMakeColumn => this.Columns["CarMake"];
            public DataColumn CarModelColumn => this.Columns["CarModel"];
            public DataColumn CarTrimColumn => this.Columns["CarTrim"];
            public DataColumn CarYearColumn => this.Columns["CarYear"];
            public DataColumn TimestampColumn => this.Columns["Timestamp"];
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn UserDisplayNameColumn => this.Columns["UserDisplayName"];
            public DataColumn JobTitleColumn => this.Columns["JobTitle"];
            /// <summary>
            /// TStart and TEnd are DateTime, unlike JobSummary's String JobDate.
            /// </summary>
            public DataColumn TStartColumn => this.Columns["TStart"];
            public DataColumn TEndColumn => this.Columns["TEnd"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
        }

        /// <summary>
        /// Sixteen columns. CutsSqft, FullSqft, SqftCutCost, SqftFullCost, MaterialRevenue,
        /// LaborCost and LaborRevenue are Double, Year is Int32, and the other eight, JobDate
        /// included, are String.
        /// </summary>
        public class JobSummaryDataTable : ReportTable<JobSummaryRow>
        {
            /// <summary>
            /// GroupField and GroupFieldName are two separate String columns; JobSummaryHeader
            /// names its column GroupFieldId instead.
            /// </summary>
            public JobSummaryDataTable() : base("JobSummary", "GroupField:System.String,CutsSqft:System.Double,FullSqft:System.Double,SqftCutCost:System.Double,SqftFullCost:System.Double,MaterialRevenue:System.Double,LaborCost:System.Double,LaborRevenue:System.Double,MakeName:System.String,ModelName:System.String,TrimName:System.String,Year:System.Int32,GroupFieldName:System.String,JobDate:System.String,Username:System.String,UserDisplayName:System.String", b => new JobSummaryRow(b)) { }
            public JobSummaryRow NewJobSummaryRow() => (JobSummaryRow)this.NewRow();
            public DataColumn GroupFieldColumn => this.Columns["GroupField"];
            public DataColumn CutsSqftColumn => this.Columns["CutsSqft"];
            public DataColumn FullSqftColumn => this.Columns["FullSqft"];
            public DataColumn SqftCutCostColumn => this.Columns["SqftCutCost"];
            public DataColumn SqftFullCostColumn => this.Columns["SqftFullCost"];
            public DataColumn MaterialRevenueColumn => this.Columns["MaterialRevenue"];
            public DataColumn LaborCostColumn => this.Columns["LaborCost"];
            public DataColumn LaborRevenueColumn => this.Columns["LaborRevenue"];
            public DataColumn MakeNameColumn => this.Columns["MakeName"];
            public DataColumn ModelNameColumn => this.Columns["ModelName"];
            public DataColumn TrimNameColumn => this.Columns["TrimName"];
            public DataColumn YearColumn => this.Columns["Year"];
            public DataColumn GroupFieldNameColumn => this.Columns["GroupFieldName"];
            public DataColumn JobDateColumn => this.Columns["JobDate"];
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn UserDisplayNameColumn => this.Columns["UserDisplayName"];
        }

        /// <summary>
        /// Fifteen columns. PurDate, ExpDate and LastSyncDate are DateTime, and all the others are
        /// String, Authenticated included.
        /// </summary>
        public class DistributorCustomersDataTable : ReportTable<DistributorCustomersRow>
        {
            public DistributorCustomersDataTable() : base("DistributorCustomers", "CxNumber:System.String,CDKey:System.String,Company:System.String,Contact:System.String,Email:System.String,Phone:System.String,Fax:System.String,PurDate:System.DateTime,ExpDate:System.DateTime,LastSyncDate:System.DateTime,Authenticated:System.String,Address:System.String,City:System.String,State:System.String,Zip:System.String", b => new DistributorCustomersRow(b)) { }
            public DistributorCustomersRow NewDistributorCustomersRow() => (DistributorCustomersRow)this.NewRow();
            public DataColumn CxNumberColumn => this.Columns["CxNumber"];
            public DataColumn CDKeyColumn => this.Columns["CDKey"];
            public DataColumn CompanyColumn => this.Columns["Company"];
            public DataColumn ContactColumn => this.Columns["Contact"];
            public DataColumn EmailColumn => this.Columns["Email"];
            public DataColumn PhoneColumn => this.Columns["Phone"];
            public DataColumn FaxColumn => this.Columns["Fax"];
            public DataColumn PurDateColumn => this.Columns["PurDate"];
            public DataColumn ExpDateColumn => this.Columns["ExpDate"];
            public DataColumn LastSyncDateColumn => this.Columns["LastSyncDate"];
            public DataColumn AuthenticatedColumn => this.Columns["Authenticated"];
            public DataColumn AddressColumn => this.Columns["Address"];
            public DataColumn CityColumn => this.Columns["City"];
            public DataColumn StateColumn => this.Columns["State"];
            public DataColumn ZipColumn => this.Columns["Zip"];
        }

        /// <summary>
        /// Eleven columns. CutId and JobId are Int32, Length, FtCost, Amount and Multiplier Double,
        /// Wasted Boolean and ImageBytes Byte[]; MaterialName, FactoryPart and ImageUrl are String.
        /// </summary>
        public class JobCutsDataTable : ReportTable<JobCutsRow>
        {
            /// <summary>
            /// Amount is stored, not computed from Length, FtCost and Multiplier; the table has no
            /// expression columns.
            /// </summary>
            public JobCutsDataTable() : base("JobCuts", "CutId:System.Int32,MaterialName:System.String,FactoryPart:System.String,Length:System.Double,ImageUrl:System.String,ImageBytes:System.Byte[],FtCost:System.Double,Amount:System.Double,Multiplier:System.Double,Wasted:System.Boolean,JobId:System.Int32", b => new JobCutsRow(b)) { }
            public JobCutsRow NewJobCutsRow() => (JobCutsRow)this.NewRow();
            public DataColumn CutIdColumn => this.Columns["CutId"];
            public DataColumn MaterialNameColumn => this.Columns["MaterialName"];
            public DataColumn FactoryPartColumn => this.Columns["FactoryPart"];
            public DataColumn LengthColumn => this.Columns["Length"];
            public DataColumn ImageUrlColumn => this.Columns["ImageUrl"];
            public DataColumn ImageBytesColumn => this.Columns["ImageBytes"];
            public DataColumn FtCostColumn => this.Columns["FtCost"];
            public DataColumn AmountColumn => this.Columns["Amount"];
            public DataColumn MultiplierColumn => this.Columns["Multiplier"];
            public DataColumn WastedColumn => this.Columns["Wasted"];
            public DataColumn JobIdColumn => this.Columns["JobId"];
        }

        /// <summary>
        /// Thirty-four columns, the widest table of the set. Positional Rows.Add takes them from Id
        /// to ProfitAmount. More than 34 values throws, and fewer leave the trailing columns at
        /// their default, DBNull.
        /// </summary>
        public class JobDataTable : ReportTable<JobRow>
        {
            /// <summary>
            /// LaborRate is Int32 here, though LaborSummary's LaborRate is Double. CarYear is
            /// Int32, and the three date columns ProjectCreatedDate, StatusChangedDate and
            /// JobCretaedDate are String.
            /// </summary>
            public JobDataTable() : base("Job", "Id:System.Int32,ProjectId:System.Int32,Title:System.String,Description:System.String,LaborMultiplier:System.Double,MaterialMultiplier:System.Double,LaborType:System.Int32,LaborRate:System.Int32,Status:System.String,Amount:System.Double,AmountMaterial:System.Double,AmountLabor:System.Double,AmountFixPrice:System.Double,IsFixPrice:System.Boolean,Employee:System.String,CustomerName:System.String,CustomerContact:System.String,CustomerAddress:System.String,CustomerCity:System.String,CustomerState:System.String,CustomerZip:System.String,CustomerPhone:System.String,CustomerFax:System.String,CarMake:System.String,CarModel:System.String,CarYear:System.Int32,CarStock:System.String,CarVin:System.String,CarColor:System.String,ProjectCreatedDate:System.String,StatusChangedDate:System.String,JobCretaedDate:System.String,RevenueAmount:System.Double,ProfitAmount:System.Double", b => new JobRow(b)) { }
            public JobRow NewJobRow() => (JobRow)this.NewRow();
            public DataColumn IdColumn => this.Columns["Id"];
            public DataColumn ProjectIdColumn => this.Columns["ProjectId"];
            public DataColumn TitleColumn => this.Columns["Title"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn LaborMultiplierColumn => this.Columns["LaborMultiplier"];
            public DataColumn MaterialMultiplierColumn => this.Columns["MaterialMultiplier"];
            public DataColumn LaborTypeColumn => this.Columns["LaborType"];
            public DataColumn LaborRateColumn => this.Columns["LaborRate"];
            public DataColumn StatusColumn => this.Columns["Status"];
            public DataColumn AmountColumn => this.Columns["Amount"];
            public DataColumn AmountMaterialColumn => this.Columns["AmountMaterial"];
            public DataColumn AmountLaborColumn => this.Columns["AmountLabor"];
            public DataColumn AmountFixPriceColumn => this.Columns["AmountFixPrice"];
            /// <summary>
            /// IsFixPrice is Boolean and sits beside AmountFixPrice, Amount, AmountMaterial and
            /// AmountLabor. The table does not choose between these amounts.
            /// </summary>
            public DataColumn IsFixPriceColumn => this.Columns["IsFixPrice"];
            public DataColumn EmployeeColumn => this.Columns["Employee"];
            public DataColumn CustomerNameColumn => this.Columns["CustomerName"];
            public DataColumn CustomerContactColumn => this.Columns["CustomerContact"];
            public DataColumn CustomerAddressColumn => this.Columns["CustomerAddress"];
            public DataColumn CustomerCityColumn => this.Columns["CustomerCity"];
            public DataColumn CustomerStateColumn => this.Columns["CustomerState"];
            public DataColumn CustomerZipColumn => this.Columns["CustomerZip"];
            public DataColumn CustomerPhoneColumn => this.Columns["CustomerPhone"];
            public DataColumn CustomerFaxColumn => this.Columns["CustomerFax"];
            public DataColumn CarMakeColumn => this.Columns["CarMake"];
            public DataColumn CarModelColumn => this.Columns["CarModel"];
            public DataColumn CarYearColumn => this.Columns["CarYear"];
            public DataColumn CarStockColumn => this.Columns["CarStock"];
            public DataColumn CarVinColumn => this.Columns["CarVin"];
            public DataColumn CarColorColumn => this.Columns["CarColor"];
            public DataColumn ProjectCreatedDateColumn => this.Columns["ProjectCreatedDate"];
            public DataColumn StatusChangedDateColumn => this.Columns["StatusChangedDate"];
            /// <summary>
            /// Looked up by the name JobCretaedDate exactly as the column string gives it; the
            /// accessor uses the same spelling.
            /// </summary>
            public DataColumn JobCretaedDateColumn => this.Columns["JobCretaedDate"];
            public DataColumn RevenueAmountColumn => this.Columns["RevenueAmount"];
            public DataColumn ProfitAmountColumn => this.Columns["ProfitAmount"];
        }

        /// <summary>
        /// Six columns. ItemCount and LaborTime are String, IsTint is Boolean, Date is DateTime,
        /// and VIN and Username are String.
        /// </summary>
        public class FDCutLogVINHeaderDataTable : ReportTable<FDCutLogVINHeaderRow>
        {
            public FDCutLogVINHeaderDataTable() : base("FDCutLogVINHeader", "VIN:System.String,ItemCount:System.String,IsTint:System.Boolean,LaborTime:System.String,Username:System.String,Date:System.DateTime", b => new FDCutLogVINHeaderRow(b)) { }
            public FDCutLogVINHeaderRow NewFDCutLogVINHeaderRow() => (FDCutLogVINHeaderRow)this.NewRow();
            public DataColumn VINColumn => this.Columns["VIN"];
            public DataColumn ItemCountColumn => this.Columns["ItemCount"];
            public DataColumn IsTintColumn => this.Columns["IsTint"];
            public DataColumn LaborTimeColumn => this.Columns["LaborTime"];
            public DataColumn UsernameColumn => this.Columns["Username"];
            public DataColumn DateColumn => this.Columns["Date"];
        }

        /// <summary>
        /// Three columns. OrderID is Int32 as in FDCutLog, ItemCount is String and Date is
        /// DateTime.
        /// </summary>
        public class FDCutLogOrderHeaderDataTable : ReportTable<FDCutLogOrderHeaderRow>
        {
            public FDCutLogOrderHeaderDataTable() : base("FDCutLogOrderHeader", "OrderID:System.Int32,ItemCount:System.String,Date:System.DateTime", b => new FDCutLogOrderHeaderRow(b)) { }
            public FDCutLogOrderHeaderRow NewFDCutLogOrderHeaderRow() => (FDCutLogOrderHeaderRow)this.NewRow();
            public DataColumn OrderIDColumn => this.Columns["OrderID"];
            public DataColumn ItemCountColumn => this.Columns["ItemCount"];
            public DataColumn DateColumn => this.Columns["Date"];
        }

        /// <summary>
        /// Thirteen columns. MaterialName comes first, then a usage group and a stock group of four
        /// Double columns each (rolls, length, sqft, cost), then Width as Int32, Length and
        /// PriceFoot as Double, and FactoryPart as String.
        /// </summary>
        public class FilmConsumptionSummaryDataTable : ReportTable<FilmConsumptionSummaryRow>
        {
            public FilmConsumptionSummaryDataTable() : base("FilmConsumptionSummary", "MaterialName:System.String,UsageRolls:System.Double,UsageLength:System.Double,UsageSqft:System.Double,UsageCost:System.Double,StockRolls:System.Double,StockLength:System.Double,StockSqft:System.Double,StockCost:System.Double,Width:System.Int32,Length:System.Double,PriceFoot:System.Double,FactoryPart:System.String", b => new FilmConsumptionSummaryRow(b)) { }
            public FilmConsumptionSummaryRow NewFilmConsumptionSummaryRow() => (FilmConsumptionSummaryRow)this.NewRow();
            public DataColumn MaterialNameColumn => this.Columns["MaterialName"];
            public DataColumn UsageRollsColumn => this.Columns["UsageRolls"];
            public DataColumn UsageLengthColumn => this.Columns["UsageLength"];
            public DataColumn UsageSqftColumn => this.Columns["UsageSqft"];
            public DataColumn UsageCostColumn => this.Columns["UsageCost"];
            public DataColumn StockRollsColumn => this.Columns["StockRolls"];
            public DataColumn StockLengthColumn => this.Columns["StockLength"];
            public DataColumn StockSqftColumn => this.Columns["StockSqft"];
            public DataColumn StockCostColumn => this.Columns["StockCost"];
            /// <summary>
            /// Width is Int32 and Length Double, matching InventoryStock's Width and LengthStock
            /// types.
            /// </summary>
            public DataColumn WidthColumn => this.Columns["Width"];
            public DataColumn LengthColumn => this.Columns["Length"];
            public DataColumn PriceFootColumn => this.Columns["PriceFoot"];
            public DataColumn FactoryPartColumn => this.Columns["FactoryPart"];
        }

        /// <summary>
        /// Nine columns: eight String and Logo as Byte[]. The row class below adds typed properties
        /// for all nine.
        /// </summary>
        public class CustomerInfoDataTable : ReportTable<CustomerInfoRow>
        {
            public CustomerInfoDataTable() : base("CustomerInfo", "CDKey:System.String,DisplayName:System.String,CompanyName:System.String,EMail:System.String,Contact:System.String,City:System.String,Zip:System.String,Address:System.String,Logo:System.Byte[]", b => new CustomerInfoRow(b)) { }
            public CustomerInfoRow NewCustomerInfoRow() => (CustomerInfoRow)this.NewRow();
            public DataColumn CDKeyColumn => this.Columns["CDKey"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn CompanyNameColumn => this.Columns["CompanyName"];
            public DataColumn EMailColumn => this.Columns["EMail"];
            public DataColumn ContactColumn => this.Columns["Contact"];
            public DataColumn CityColumn => this.Columns["City"];
            public DataColumn ZipColumn => this.Columns["Zip"];
            public DataColumn AddressColumn => this.Columns["Address"];
            /// <summary>
            /// Logo is the only non-String column of CustomerInfo.
            /// </summary>
            public DataColumn LogoColumn => this.Columns["Logo"];
        }

        public partial class CustomerInfoRow : DataRow
        {
            /// <summary>
            /// The owning table, cast once. Every typed property below reads and writes through its
            /// column accessors.
            /// </summary>
            private CustomerInfoDataTable tableCustomerInfo;

            /// <summary>
            /// Only CustomerInfoDataTable's factory calls this, so the cast holds.
            /// </summary>
            internal CustomerInfoRow(DataRowBuilder rb) : base(rb)
            {
                this.tableCustomerInfo = (CustomerInfoDataTable)this.Table;
            }

            /// <summary>
            /// Getters cast the stored value straight to string. A column never set holds DBNull,
            /// and casting DBNull to string throws InvalidCastException, so read a property only
            /// after it has been set.
            /// </summary>
            public string CDKey { get => (string)this[this.tableCustomerInfo.CDKeyColumn]; set => this[this.tableCustomerInfo.CDKeyColumn] = value; }

            /// <summary>
            /// Same rule as CDKey: an unset DisplayName throws on read.
            /// </summary>
            public string DisplayName { get => (string)this[this.tableCustomerInfo.DisplayNameColumn]; set => this[this.tableCustomerInfo.DisplayNameColumn] = value; }

            public string CompanyName { get => (string)this[this.tableCustomerInfo.CompanyNameColumn]; set => this[this.tableCustomerInfo.CompanyNameColumn] = value; }

            /// <summary>
            /// The column is named EMail, and the property uses the same name.
            /// </summary>
            public string EMail { get => (string)this[this.tableCustomerInfo.EMailColumn]; set => this[this.tableCustomerInfo.EMailColumn] = value; }

            public string Contact { get => (string)this[this.tableCustomerInfo.ContactColumn]; set => this[this.tableCustomerInfo.ContactColumn] = value; }

            public string City { get => (string)this[this.tableCustomerInfo.CityColumn]; set => this[this.tableCustomerInfo.CityColumn] = value; }

            public string Zip { get => (string)this[this.tableCustomerInfo.ZipColumn]; set => this[this.tableCustomerInfo.ZipColumn] = value; }

            public string Address { get => (string)this[this.tableCustomerInfo.AddressColumn]; set => this[this.tableCustomerInfo.AddressColumn] = value; }

            /// <summary>
            /// Logo reads as byte[]. An unset logo is DBNull and throws on read, as the string
            /// properties do.
            /// </summary>
            public byte[] Logo { get => (byte[])this[this.tableCustomerInfo.LogoColumn]; set => this[this.tableCustomerInfo.LogoColumn] = value; }
        }

        /// <summary>
        /// Seven columns. ItemValue, ItemCount, Multiplier and Value are Double, JobId is Int32,
        /// and Name and Description are String. Because ItemCount is Double, fractional counts fit.
        /// </summary>
        public class JobPriceFactorsDataTable : ReportTable<JobPriceFactorsRow>
        {
            /// <summary>
            /// Value is a column of its own. Nothing here computes it from ItemValue, ItemCount and
            /// Multiplier, so whatever fills a row sets it.
            /// </summary>
            public JobPriceFactorsDataTable() : base("JobPriceFactors", "Name:System.String,ItemValue:System.Double,ItemCount:System.Double,Multiplier:System.Double,Value:System.Double,Description:System.String,JobId:System.Int32", b => new JobPriceFactorsRow(b)) { }
            public JobPriceFactorsRow NewJobPriceFactorsRow() => (JobPriceFactorsRow)this.NewRow();
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn ItemValueColumn => this.Columns["ItemValue"];
            public DataColumn ItemCountColumn => this.Columns["ItemCount"];
            public DataColumn MultiplierColumn => this.Columns["Multiplier"];
            public DataColumn ValueColumn => this.Columns["Value"];
            public DataColumn DescriptionColumn => this.Columns["Description"];
            public DataColumn JobIdColumn => this.Columns["JobId"];
        }

        public partial class JobPriceFactorsRow : DataRow
        {
            /// <summary>
            /// The owning table, cast once, as in CustomerInfoRow.
            /// </summary>
            private JobPriceFactorsDataTable tableJobPriceFactors;

            /// <summary>
            /// Reached only through JobPriceFactorsDataTable's factory, so the cast holds.
            /// </summary>
            internal JobPriceFactorsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableJobPriceFactors = (JobPriceFactorsDataTable)this.Table;
            }

            /// <summary>
            /// Setters store straight into the column; getters cast, so an unset column (DBNull)
            /// throws InvalidCastException on read.
            /// </summary>
            public string Name { get => (string)this[this.tableJobPriceFactors.NameColumn]; set => this[this.tableJobPriceFactors.NameColumn] = value; }

            /// <summary>
            /// Unboxing to double works because the column is typed Double, so a set value comes
            /// back as a boxed double.
            /// </summary>
            public double ItemValue { get => (double)this[this.tableJobPriceFactors.ItemValueColumn]; set => this[this.tableJobPriceFactors.ItemValueColumn] = value; }

            public double ItemCount { get => (double)this[this.tableJobPriceFactors.ItemCountColumn]; set => this[this.tableJobPriceFactors.ItemCountColumn] = value; }

            public double Multiplier { get => (double)this[this.tableJobPriceFactors.MultiplierColumn]; set => this[this.tableJobPriceFactors.MultiplierColumn] = value; }

            public double Value { get => (double)this[this.tableJobPriceFactors.ValueColumn]; set => this[this.tableJobPriceFactors.ValueColumn] = value; }

            public string Description { get => (string)this[this.tableJobPriceFactors.DescriptionColumn]; set => this[this.tableJobPriceFactors.DescriptionColumn] = value; }

            /// <summary>
            /// JobId unboxes to int for the same reason: its column is Int32.
            /// </summary>
            public int JobId { get => (int)this[this.tableJobPriceFactors.JobIdColumn]; set => this[this.tableJobPriceFactors.JobIdColumn] = value; }
        }
    }
}
