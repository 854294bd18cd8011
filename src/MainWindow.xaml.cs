/*
 * Builds small C1 print documents from a text or image render object, optionally with a
 * page-number header, and shows them in a modal viewer. Each preview button hands its render
 * object to GeneratePreview, which renders it, exports a PDF and saves a .c1d file to the temp
 * folder. The viewer then opens that saved file, not the in-memory document. Two other buttons
 * time only the construction of a viewer or a document.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using C1.C1Preview;
using C1.WPF.C1Report;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;



namespace LicensesValidation_WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        
        /// <summary>
        /// Fixed names in the temp folder, so each preview overwrites the files left by the
        /// previous one.
        /// </summary>
        string tempDocPath = Path.Combine(Path.GetTempPath(), "day.c1d");
        string tempPDFPath = Path.Combine(Path.GetTempPath(), "day.pdf");

        public MainWindow()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Only the constructor is timed, and ElapsedMilliseconds truncates to whole milliseconds,
        /// so a very fast creation shows as 0 ms.
        /// </summary>
        private void timeViewerButton_Click(object sender, RoutedEventArgs e)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            C1DocumentViewer viewer = new C1DocumentViewer();
            stopwatch.Stop();
            viewerLoadingTime.Text = String.Format("{0} ms", stopwatch.ElapsedMilliseconds);
        }

        private void timeDocumentButton_Click(object sender, RoutedEventArgs e)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            C1PrintDocument doc = new C1PrintDocument();
            stopwatch.Stop();
            documentLoadingTime.Text = String.Format("{0} ms", stopwatch.ElapsedMilliseconds);
        }

        private void previewWithTextButton_Click(object sender, RoutedEventArgs e)
        {
            RenderText text = new RenderText();
            text.Text = "this should work";
            GeneratePreview(text, false);
        }

        private void previewWithImageButton_Click(object sender, RoutedEventArgs e)
        {
            // Relative path, resolved against the current directory; FromFile throws if the file
            // is missing.
            String image_url = "1.jpg";
            RenderImage image = new RenderImage();
            // The preview is done with the image once GeneratePreview returns, so dispose it then
            // to release the file.
            using (image.Image = System.Drawing.Image.FromFile(image_url))
                GeneratePreview(image, false);
        }

        /// <summary>
        /// Puts "[PageNo]" in a document tag and shows it through a one-cell table in the default
        /// page header, whose text refers to the tag; the 2mm bottom padding spaces the header from
        /// the body.
        /// </summary>
        private void GenerateHeader(C1PrintDocument printDocument)
        {
            printDocument.Tags.Add(new Tag("HeaderLeft", "[PageNo]"));
            var renderTable = new RenderTable();
            renderTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
            renderTable.CellStyle.Padding.Bottom = new Unit("2mm");
            renderTable.Cells[0, 0].Text = "[Document.Tags!HeaderLeft.Value]";
            printDocument.PageLayouts.Default.PageHeader = renderTable;
        }

        private void GeneratePreview(RenderObject renderObject, bool isUsingHeader = false)
        {
            // Create Document
            C1PrintDocument doc = new C1PrintDocument();
            // The header is set after StartDoc and before RenderBlock, so the page layout carries
            // it when the block is rendered.
            doc.StartDoc();

            // Generate Header

            if (isUsingHeader)
                GenerateHeader(doc);

            // Render Object 
            doc.RenderBlock(renderObject);

            // Export PDF
            using (System.IO.FileStream fs = new System.IO.FileStream(tempPDFPath, System.IO.FileMode.Create))
            {
                // FileMode.Create truncates any earlier PDF, and the using block closes the stream
                // before EndDoc.
                doc.Export(fs, C1.C1Preview.Export.ExportProviders.PdfExportProvider, true);
            }
            doc.EndDoc();
            // Save has to come before createPreviewWindow because the viewer reads tempDocPath;
            // Clear then empties the in-memory document.
            doc.Save(tempDocPath);
            doc.Clear();
            createPreviewWindow(doc);

        }
        private void createPreviewWindow(C1PrintDocument doc)
        {
            C1DocumentViewer viewer = new C1DocumentViewer();
            viewer.FileName = tempDocPath;
            // Show

            Window win = new Window() { Width = 900, Height = 600 };
            Grid grid = new Grid();

            grid.Children.Add(viewer);
            win.Content = grid;
            // ShowDialog blocks, so the button handler returns only after the preview window
            // closes.
            win.ShowDialog();
        }

        private void previewWithHeaderButton_Click(object sender, RoutedEventArgs e)
        {
            RenderText text = new RenderText();
            text.Text = "this is breaking";
            GeneratePreview(text, true);
        }
        
        
    }
}
