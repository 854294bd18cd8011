// Stand-in for the C1 library, not the real library: a one-page document that exports to PDF and
// saves to the XML file that C1DocumentViewer shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using C1.C1Preview.Export;

namespace C1.C1Preview
{
    public class C1PrintDocument
    {
        readonly List<RenderObject> body = new List<RenderObject>();

        public List<Tag> Tags { get; } = new List<Tag>();
        public PageLayouts PageLayouts { get; } = new PageLayouts();

        public void StartDoc() => body.Clear();

        public void RenderBlock(RenderObject renderObject) => body.Add(renderObject);

        public void EndDoc() { }

        public void Clear()
        {
            body.Clear();
            Tags.Clear();
            PageLayouts.Default.PageHeader = null;
        }

        /// <summary>Exports what the document holds now. This stand-in does not use the last argument.</summary>
        public void Export(Stream stream, ExportProvider provider, bool option) => provider.Export(this, stream);

        /// <summary>Saves the page as XML: the header's texts, then the body's texts and images (PNG, in base64).</summary>
        public void Save(string fileName) =>
            new XElement("document", new XElement("header", Header.Select(ToXml)), Body.Select(ToXml)).Save(fileName);

        static XElement ToXml(object item) => item is string text
            ? new XElement("text", text)
            : new XElement("image", Convert.ToBase64String(RenderImage.Png((System.Drawing.Image)item)));

        /// <summary>The page header's content on the one page, its fields resolved.</summary>
        internal IEnumerable<object> Header =>
            (PageLayouts.Default.PageHeader?.Content ?? Enumerable.Empty<object>()).Select(item => item is string text ? Resolve(text, 1) : item);

        /// <summary>The space under the header: its cells' bottom padding.</summary>
        internal double HeaderGap => (PageLayouts.Default.PageHeader as RenderTable)?.CellStyle.Padding.Bottom?.Points ?? 0;

        internal IEnumerable<object> Body => body.SelectMany(renderObject => renderObject.Content);

        /// <summary>Puts each tag's value for [Document.Tags!NAME.Value], then the page number for [PageNo].</summary>
        string Resolve(string text, int pageNo)
        {
            foreach (Tag tag in Tags)
                text = text.Replace("[Document.Tags!" + tag.Name + ".Value]", tag.Value?.ToString());
            return text.Replace("[PageNo]", pageNo.ToString());
        }
    }
}
