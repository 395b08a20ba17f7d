/*
 * Turns a DataSetReporting into a ReportModel of table blocks for file types other than PDF. Only
 * ClientFDCutLogExt yields a model; each of its blocks covers one VIN or order header row on that
 * row's date and holds a title row, a column header row, the matching cut rows and a totals row.
 * Customer details from the first CustomerInfo row are then copied onto the model, and any other
 * report gives null.
 */
namespace LANDAVEL.Client.Reports.Controllers
{
    using System;
    using System.Linq;

    using LANDAVEL.Client.EntityModel.Enum;
    using LANDAVEL.Client.Reports.Model;
    using LANDAVEL.Client.Reports.Model.Enum;

    /// <summary>
    /// Builds the report models from the report data set.
    /// </summary>
    public class ReportDataProcessingService
    {
        /// <summary>
        /// Sets the customer info.
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="model">The model.</param>
        private void SetTheCustomerInfo(DataSetReporting ds, ref ReportModel model)
        {
            // With no customer rows the company, licence, owner and email fields stay unset.
            if (ds.CustomerInfo.Count > 0)
            {
                DataSetReporting.CustomerInfoRow customerInfoRow = ds.CustomerInfo.Rows[0] as DataSetReporting.CustomerInfoRow;
                model.CompanyName = customerInfoRow.CompanyName;
                model.LicNumber = customerInfoRow.CDKey;
                model.Owner = customerInfoRow.Contact;
                model.Email = customerInfoRow.EMail;
            }
        }

        #region Cut Log End Extended Report 
        /// <summary>
        /// Assembles cut log extended report block.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="date">The date.</param>
        /// <param name="groupBy">The group by.</param>
        /// <param name="groupByValue">The group by value.</param>
        /// <returns></returns>
        private TableEntity AssembleCutLogExtendedReportBlock(System.Data.DataRow[] rows, DateTime date, string groupBy, string groupByValue)
        {
            // Seven columns: title, key, user, then width, length, area and price, each of the
            // last four formatted as fixed with two decimals; every row added below has exactly
            // seven cells to match.
            TableEntity table = new TableEntity();
            table.Columns.Add(new ColumnEntity());
            table.Columns.Add(new ColumnEntity());
            table.Columns.Add(new ColumnEntity());
            table.Columns.Add(new ColumnEntity() { CellFormat = new CellFormatEntity() { NumberFormatId = NumberFormatID.Fixed, DecimalSignsCount = 2 } });
            table.Columns.Add(new ColumnEntity() { CellFormat = new CellFormatEntity() { NumberFormatId = NumberFormatID.Fixed, DecimalSignsCount = 2 } });
            table.Columns.Add(new ColumnEntity() { CellFormat = new CellFormatEntity() { NumberFormatId = NumberFormatID.Fixed, DecimalSignsCount = 2 } });
            table.Columns.Add(new ColumnEntity() { CellFormat = new CellFormatEntity() { NumberFormatId = NumberFormatID.Fixed, DecimalSignsCount = 2 } });

            RowEntity rowHeader = new RowEntity() { IsHeader = true };
            // The first header row shows the block's date and the group, e.g. "OrderID: 42".
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = date });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = string.Format("{0}: {1}", groupBy, groupByValue) });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true });
            rowHeader.Cells.Add(new CellEntity() { IsColumnHeader = true });
            table.AddRow(rowHeader);

            RowEntity rowColHeader = new RowEntity() { IsHeader = true };
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "Title" });
            // The second column shows the key not grouped by: the order when grouping by VIN,
            // otherwise the VIN.
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = groupBy == "VIN" ? "Order " : "VIN" });
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "User" });
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "W''" });
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "L, ft" });
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "Area, SqFt" });
            rowColHeader.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = "Prise, $" });

            table.AddRow(rowColHeader);

            double totalLength = 0;
            double totalArea = 0;
            double totalPriceAmount = 0;
            foreach (System.Data.DataRow item in rows)
            {
                DataSetReporting.FDCutLogRow row = item as DataSetReporting.FDCutLogRow;
                // The rows passed in are already filtered by the group key; this also drops rows
                // from other calendar days, so a block covers one key on one date.
                if (row.Timestamp.Date.CompareTo(date.Date) != 0)
                {
                    continue;
                }

                RowEntity rowEntity = new RowEntity();
                rowEntity.Cells.Add(new CellEntity() { Value = row.Title });
                rowEntity.Cells.Add(new CellEntity() { Value = groupBy == "VIN" ? row["VIN"] : row["OrderID"] });
                rowEntity.Cells.Add(new CellEntity() { Value = row["Username"] });
                rowEntity.Cells.Add(new CellEntity() { Value = row["Width"] });
                rowEntity.Cells.Add(new CellEntity() { Value = row["Length"] });
                rowEntity.Cells.Add(new CellEntity() { Value = row["Area"] });
                rowEntity.Cells.Add(new CellEntity() { Value = row["Price"] });

                // Totals use the typed Length, Area and Price of kept rows; width is not summed,
                // so its footer cell stays empty.
                totalLength += row.Length;
                totalArea += row.Area;
                totalPriceAmount += row.Price;
                table.AddRow(rowEntity);
            }

            RowEntity footerRow = new RowEntity();
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = totalLength });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = totalArea });
            footerRow.Cells.Add(new CellEntity() { IsColumnHeader = true, Value = totalPriceAmount });
            table.AddRow(footerRow);

            return table;
        }

        /// <summary>
        /// Assembles the cut log extended report.
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        private ReportModel AssembleCutLogExtendedReport(DataSetReporting ds, ReportSettingsInfo settings)
        {
            ReportModel model = new ReportModel() { ReportType = Reports.ClientFDCutLogExt, DateCreated = DateTime.Now, Title = "CutLog Extended Report" };

            // Grouping by VIN reads the VIN header table; every other grouping uses the order
            // header table.
            if (settings.GroupBy == ReportGroupping.ByVIN)
            {
                foreach (DataSetReporting.FDCutLogVINHeaderRow vindatesRow in ds.FDCutLogVINHeader.Rows)
                {
                    // Single quotes are doubled to escape them inside the DataTable.Select filter,
                    // e.g. O'Brien becomes VIN='O''Brien'; a null VIN gives VIN=''.
                    var table = AssembleCutLogExtendedReportBlock(ds.FDCutLog.Select(string.Format("VIN='{0}'", vindatesRow.VIN == null ? null : vindatesRow.VIN.Replace("'", "''"))), vindatesRow.Date, "VIN", vindatesRow.VIN);
                    model.Blocks.Add(table);
                }
            }
            else
            {
                foreach (DataSetReporting.FDCutLogOrderHeaderRow vindatesRow in ds.FDCutLogOrderHeader.Rows)
                {
                    // The order number is inserted between quotes without escaping.
                    var table = AssembleCutLogExtendedReportBlock(ds.FDCutLog.Select(string.Format("OrderID='{0}'", vindatesRow.OrderID)), vindatesRow.Date, "OrderID", vindatesRow.OrderID.ToString());
                    model.Blocks.Add(table);
                }
            }

            return model;
        }
        #endregion

        /// <summary>
        /// Assembles the report model
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="report">The report.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public ReportModel AssembleReportModel(DataSetReporting ds, Reports report, ReportSettingsInfo settings)
        {
            ReportModel result = null;
            // Only ClientFDCutLogExt has an assembler; any other report falls to default and the
            // method returns null.
            switch (report)
            {
                case Reports.ClientFDCutLogExt:
                    result = AssembleCutLogExtendedReport(ds, settings);
                    break;
                default:
                    break;
            }

            // Customer details are added only to a model that was built, so a null result skips
            // this step.
            if (result != null)
            {
                this.SetTheCustomerInfo(ds, ref result);
            }

            return result;
        }
    }
}
