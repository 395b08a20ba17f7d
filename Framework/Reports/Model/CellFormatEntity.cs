/*
 * Holds per-cell formatting: alignment, number format and decimals, widths for Excel, millimetre
 * and PDF output, colour, font scale and padding.
 */
using System;

using LANDAVEL.Client.EntityModel.Enum;


namespace LANDAVEL.Client.Reports.Model
{
    public class CellFormatEntity
    {
        public int MaxRows { get; set; }
        public TextAlignment TextAlign { get; set; }

        public NumberFormatID NumberFormatId { get; set; }
        public int DecimalSignsCount { get; set; }
        public int ExcelWidth { get; set; }
        public int MmWidth { get; set; }
        public long PDFWidth { get; set; }
        public bool IgnoreParentFormat { get; set; }
        public String ForeColor { get; set; }
        public int FontSizePercentage { get; set; }
        public int PaddingTop { get; set; }

        /// <summary>
        /// Defaults are 25 mm and 15 Excel width, General numbers with no decimals, left alignment
        /// and 100% font size. Other fields keep the type defaults.
        /// </summary>
        public CellFormatEntity()
        {
            this.MmWidth = 25;
            this.IgnoreParentFormat = false;
            this.NumberFormatId = NumberFormatID.General;
            this.DecimalSignsCount = 0;
            this.ExcelWidth = 15;
            this.TextAlign = TextAlignment.Left;
            this.FontSizePercentage = 100;
        }
    }
}
