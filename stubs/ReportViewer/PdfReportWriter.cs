// Part of the STAND-IN for Microsoft ReportViewer's local report engine (see LocalReport.cs): lays the report
// out as plain text lines and tables on the page size and margins the .rdlc view gives, a bar-code cell as Code 39
// bars, and writes the PDF with PDFsharp (NuGet PDFsharp 6.2.4). Off Windows PDFsharp needs fonts handed to it: DejaVu Sans from the system fonts.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
    internal class PdfReportWriter
    {
        private readonly PdfDocument document = new PdfDocument();
        private readonly double pageWidth, pageHeight, left, top, bottom, right;
        private XGraphics gfx;
        private double y;
        private double[] headerWidths;
        private string[] header;
        private double headerSize;

        static PdfReportWriter()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix && GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new SystemFontResolver();
            }
        }

        public PdfReportWriter(XElement report)
        {
            Report = report;
            Func<string, double, double> length = (name, otherwise) => Rdl.Length((string)Rdl.Elements(report, name).FirstOrDefault(), otherwise);
            pageWidth = length("PageWidth", 8.5 * 72);
            pageHeight = length("PageHeight", 11 * 72);
            left = length("LeftMargin", 36);
            right = length("RightMargin", 36);
            top = length("TopMargin", 36);
            bottom = length("BottomMargin", 36);
            NewPage();
        }

        public XElement Report { get; private set; }

        public int PageCount
        {
            get { return document.PageCount; }
        }

        private void NewPage()
        {
            gfx?.Dispose();
            PdfPage page = document.AddPage();
            page.Width = XUnit.FromPoint(pageWidth);
            page.Height = XUnit.FromPoint(pageHeight);
            gfx = XGraphics.FromPdfPage(page);
            y = top;
        }

        private void Room(double height)
        {
            if (y + height > pageHeight - bottom)
            {
                NewPage();
                if (header != null)
                {
                    DrawRow(headerWidths, header, headerSize, true, null);
                }
            }
        }

        public void WriteText(string text, double size, bool bold)
        {
            var font = new XFont("DejaVu Sans", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            Room(size * 1.6);
            gfx.DrawString(text, font, XBrushes.Black, new XRect(left, y, pageWidth - left - right, size * 1.6), XStringFormats.TopLeft);
            y += size * 1.6;
        }

        /// <summary>A table row; a header row is drawn bold and repeated at the top of each new page until EndTable; a bar code cell is drawn as Code 39 bars.</summary>
        public void WriteRow(double[] widths, string[] texts, double size, bool isHeader, bool[] barCodes)
        {
            double scale = Math.Min(1, (pageWidth - left - right) / widths.Sum());
            widths = widths.Select(w => w * scale).ToArray();
            if (isHeader)
            {
                header = texts;
                headerWidths = widths;
                headerSize = size;
            }
            Room(size * 1.8);
            DrawRow(widths, texts, size, isHeader, barCodes);
        }

        private void DrawRow(double[] widths, string[] texts, double size, bool bold, bool[] barCodes)
        {
            var font = new XFont("DejaVu Sans", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            double x = left, height = size * 1.8;
            for (int i = 0; i < widths.Length && i < texts.Length; i++)
            {
                gfx.DrawRectangle(XPens.Gray, x, y, widths[i], height);
                if (barCodes != null && barCodes[i] && texts[i].Trim('*').Length > 0)   // the middle 60 %: a quiet zone of over ten narrow bars each side
                    gfx.DrawBarCode(new Code3of9Standard(texts[i].Trim('*'), new XSize(widths[i] * 0.6, height - 4)), XBrushes.Black, new XPoint(x + widths[i] * 0.2, y + 2));
                else
                    gfx.DrawString(Fit(texts[i], font, widths[i] - 4), font, XBrushes.Black, new XRect(x + 2, y, widths[i] - 4, height), XStringFormats.CenterLeft);
                x += widths[i];
            }
            y += height;
        }

        private string Fit(string text, XFont font, double width)
        {
            text = (text ?? "").Replace("\r", " ").Replace("\n", " ");
            while (text.Length > 1 && gfx.MeasureString(text, font).Width > width)
            {
                text = text.Substring(0, text.Length - 2) + "…";
            }
            return text;
        }

        public void EndTable()
        {
            header = null;
            y += 6;
        }

        public byte[] Save()
        {
            gfx.Dispose();
            // PDFsharp's deflated streams come out with a wrong zlib check sum under Mono: the PDF is written uncompressed
            document.Options.NoCompression = true;
            document.Options.CompressContentStreams = false;
            using (var stream = new MemoryStream())
            {
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        /// <summary>Every family to DejaVu Sans (regular or bold), found under the system's font folders.</summary>
        private class SystemFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                string file = new[] { "/usr/share/fonts", "/usr/local/share/fonts" }.Where(Directory.Exists)
                    .SelectMany(d => Directory.GetFiles(d, faceName + ".ttf", SearchOption.AllDirectories)).FirstOrDefault();
                if (file == null)
                {
                    throw new FileNotFoundException(string.Format("The font {0}.ttf (Debian package fonts-dejavu-core) is not installed.", faceName));
                }
                return File.ReadAllBytes(file);
            }
        }
    }
}
