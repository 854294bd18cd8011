// Stand-in for the C1 library, not the real library: the objects that a C1PrintDocument holds.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace C1.C1Preview
{
    public abstract class RenderObject
    {
        /// <summary>What the object shows, top to bottom: strings and images.</summary>
        internal abstract IEnumerable<object> Content { get; }
    }

    public class RenderText : RenderObject
    {
        public string Text { get; set; }

        internal override IEnumerable<object> Content => new[] { Text };
    }

    public class RenderImage : RenderObject
    {
        public System.Drawing.Image Image { get; set; }

        internal override IEnumerable<object> Content => new[] { Image };

        internal static byte[] Png(System.Drawing.Image image)
        {
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }
    }

    public class RenderTable : RenderObject
    {
        public TableCells Cells { get; } = new TableCells();
        public Style CellStyle { get; } = new Style();

        /// <summary>The cells' texts, row by row.</summary>
        internal override IEnumerable<object> Content => Cells.cells.Values.Select(cell => cell.Text);
    }

    public class TableCells
    {
        internal readonly SortedDictionary<(int, int), TableCell> cells = new SortedDictionary<(int, int), TableCell>();

        public TableCell this[int row, int col]
        {
            get
            {
                if (!cells.TryGetValue((row, col), out TableCell cell))
                    cells[(row, col)] = cell = new TableCell();
                return cell;
            }
        }
    }

    public class TableCell
    {
        public string Text { get; set; }
        public Style Style { get; } = new Style();
    }

    public class Style
    {
        public AlignHorzEnum TextAlignHorz { get; set; }
        public Padding Padding { get; } = new Padding();
    }

    public class Padding
    {
        public Unit Bottom { get; set; }
    }

    /// <summary>
    /// This stub defines only Left, while C1's AlignHorzEnum also has Center, Right and other
    /// values.
    /// </summary>
    public enum AlignHorzEnum
    {
        Left
    }

    public class Unit
    {
        /// <summary>The length in points (1/72 inch).</summary>
        internal readonly double Points;

        /// <summary>A length in millimetres, such as "2mm".</summary>
        public Unit(string value)
        {
            // This stub accepts only millimetres and throws for other units such as "1in" or
            // "12pt", which C1's Unit accepts; "2mm" gives 2 * 72 / 25.4, about 5.67 points.
            if (!value.EndsWith("mm"))
                throw new FormatException("Unknown unit: " + value);
            Points = double.Parse(value.Substring(0, value.Length - 2), CultureInfo.InvariantCulture) * 72 / 25.4;
        }
    }

    public class Tag
    {
        public Tag(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class PageLayouts
    {
        public PageLayout Default { get; } = new PageLayout();
    }

    public class PageLayout
    {
        public RenderObject PageHeader { get; set; }
    }
}
