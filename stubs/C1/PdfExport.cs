// Stand-in for the C1 library, not the real library: PDF export, handed on to PDFsharp.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace C1.C1Preview.Export
{
    public abstract class ExportProvider
    {
        internal abstract void Export(C1PrintDocument document, Stream stream);
    }

    public static class ExportProviders
    {
        public static readonly ExportProvider PdfExportProvider = new PdfExport();
    }

    /// <summary>Writes one PDF page: the page header on top, then the body, each left-aligned.</summary>
    class PdfExport : ExportProvider
    {
        const double Margin = 36;

        static PdfExport() => GlobalFontSettings.UseWindowsFontsUnderWindows = true;

        internal override void Export(C1PrintDocument document, Stream stream)
        {
            var pdf = new PdfDocument();
            using (XGraphics graphics = XGraphics.FromPdfPage(pdf.AddPage()))
            {
                var font = new XFont("Arial", 12);
                double y = Draw(graphics, font, document.Header, Margin) + document.HeaderGap;
                Draw(graphics, font, document.Body, y);
            }
            pdf.Save(stream, false);
        }

        /// <summary>Draws the texts and images from y down and returns the y under them.</summary>
        static double Draw(XGraphics graphics, XFont font, IEnumerable<object> items, double y)
        {
            foreach (object item in items)
            {
                if (item is string text)
                {
                    graphics.DrawString(text, font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    y += font.GetHeight();
                }
                else
                {
                    XImage image = XImage.FromStream(new MemoryStream(RenderImage.Png((System.Drawing.Image)item)));
                    graphics.DrawImage(image, Margin, y);
                    y += image.PointHeight;
                }
            }
            return y;
        }
    }
}
