// Stand-in for Aspose.Words: fonts, paragraph/cell/row formats, borders, page setup, enums and unit conversion.
using System.Drawing;

namespace Aspose.Words
{
    public enum SaveFormat
    {
        Doc = 0,
    }

    /// <summary>Paper sizes in the order the stored template values use (0 A3, 1 A4, 2 A5, 3 B4, 4 B5).</summary>
    public enum PaperSize
    {
        A3 = 0,
        A4 = 1,
        A5 = 2,
        B4 = 3,
        B5 = 4,
    }

    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2,
    }

    public enum ParagraphAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Justify = 3,
    }

    /// <summary>
    /// Only None and Single are defined here, while the Aspose.Words Underline enum also has styles
    /// such as Double and Dotted.
    /// </summary>
    public enum Underline
    {
        None = 0,
        Single = 1,
    }

    /// <summary>
    /// Only None and Single are defined here, while the Aspose.Words LineStyle enum also has styles
    /// such as Double and Dot.
    /// </summary>
    public enum LineStyle
    {
        None = 0,
        Single = 1,
    }

    public enum HeightRule
    {
        AtLeast = 0,
        Exactly = 1,
        /// <summary>
        /// Exact is an extra name for Exactly that the Aspose.Words HeightRule enum does not have.
        /// </summary>
        Exact = 1,
        Auto = 2,
    }

    public enum BorderType
    {
        Bottom,
        Left,
        Right,
        Top,
    }

    public enum OutlineLevel
    {
        Level1 = 0,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        BodyText,
    }

    public enum HeaderFooterType
    {
        HeaderPrimary,
        HeaderFirst,
        HeaderEven,
        FooterPrimary,
        FooterFirst,
        FooterEven,
    }

    public static class ConvertUtil
    {
        public static double MillimeterToPoint(double millimeters)
        {
            return millimeters * 72.0 / 25.4;
        }

        public static double PointToMillimeter(double points)
        {
            return points * 25.4 / 72.0;
        }
    }

    public class Font
    {
        public Font()
        {
            ClearFormatting();
        }

        public string Name { get; set; }

        public double Size { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public Color Color { get; set; }

        public Underline Underline { get; set; }

        public Color UnderlineColor { get; set; }

        public Color HighlightColor { get; set; }

        public void ClearFormatting()
        {
            Name = "Times New Roman";
            Size = 12;
            Bold = false;
            Italic = false;
            Color = Color.Empty;
            Underline = Underline.None;
            UnderlineColor = Color.Empty;
            HighlightColor = Color.Empty;
        }

        internal Font Clone()
        {
            return (Font)MemberwiseClone();
        }
    }

    public class ParagraphFormat
    {
        public ParagraphFormat()
        {
            ClearFormatting();
        }

        public ParagraphAlignment Alignment { get; set; }

        public double FirstLineIndent { get; set; }

        public double LeftIndent { get; set; }

        public double RightIndent { get; set; }

        public double SpaceBefore { get; set; }

        public bool SpaceBeforeAuto { get; set; }

        public bool KeepTogether { get; set; }

        public OutlineLevel OutlineLevel { get; set; }

        public void ClearFormatting()
        {
            Alignment = ParagraphAlignment.Left;
            FirstLineIndent = 0;
            LeftIndent = 0;
            RightIndent = 0;
            SpaceBefore = 0;
            SpaceBeforeAuto = false;
            KeepTogether = false;
            OutlineLevel = OutlineLevel.BodyText;
        }

        internal ParagraphFormat Clone()
        {
            return (ParagraphFormat)MemberwiseClone();
        }
    }

    public class Border
    {
        public LineStyle LineStyle { get; set; }

        public Color Color { get; set; }

        internal Border Clone()
        {
            return (Border)MemberwiseClone();
        }
    }

    public class BorderCollection
    {
        private Border[] borders = { new Border(), new Border(), new Border(), new Border() };

        public Border this[BorderType borderType]
        {
            get { return borders[(int)borderType]; }
        }

        public Border Bottom { get { return this[BorderType.Bottom]; } }

        public Border Left { get { return this[BorderType.Left]; } }

        public Border Right { get { return this[BorderType.Right]; } }

        public Border Top { get { return this[BorderType.Top]; } }

        /// <summary>Sets (or reads, when all agree) the line style of all four borders.</summary>
        public LineStyle LineStyle
        {
            get { return Top.LineStyle; }
            set { foreach (Border b in borders) b.LineStyle = value; }
        }

        public void ClearFormatting()
        {
            LineStyle = LineStyle.None;
        }

        internal BorderCollection Clone()
        {
            BorderCollection copy = new BorderCollection();
            for (int i = 0; i < borders.Length; i++) copy.borders[i] = borders[i].Clone();
            return copy;
        }
    }

    public class PageSetup
    {
        private PaperSize paperSize;
        private Orientation orientation = Orientation.Portrait;

        public PageSetup()
        {
            PaperSize = PaperSize.A4;
            TopMargin = BottomMargin = 72;
            LeftMargin = RightMargin = 90;
            HeaderDistance = FooterDistance = 36;
        }

        public PaperSize PaperSize
        {
            get { return paperSize; }
            set
            {
                paperSize = value;
                double w, h;
                switch (value)
                {
                    case PaperSize.A3: w = 297; h = 420; break;
                    case PaperSize.A5: w = 148; h = 210; break;
                    case PaperSize.B4: w = 250; h = 353; break;
                    case PaperSize.B5: w = 176; h = 250; break;
                    // This stub has only five paper sizes, and any other value cast to PaperSize
                    // gets A4 dimensions. The Aspose.Words PaperSize enum also has sizes such as
                    // Letter and Legal, each with its own dimensions.
                    default: w = 210; h = 297; break;
                }
                PageWidth = ConvertUtil.MillimeterToPoint(w);
                PageHeight = ConvertUtil.MillimeterToPoint(h);
                if (orientation == Orientation.Landscape) SwapSides();
            }
        }

        /// <summary>Turning the page swaps its width and height.</summary>
        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                if (value != orientation) SwapSides();
                orientation = value;
            }
        }

        private void SwapSides()
        {
            double w = PageWidth;
            PageWidth = PageHeight;
            PageHeight = w;
        }

        public double PageWidth { get; set; }

        public double PageHeight { get; set; }

        public double TopMargin { get; set; }

        public double BottomMargin { get; set; }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }

        public double HeaderDistance { get; set; }

        public double FooterDistance { get; set; }

        internal PageSetup Clone()
        {
            return (PageSetup)MemberwiseClone();
        }
    }
}

namespace Aspose.Words.Tables
{
    public enum RowAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public enum CellVerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }

    public enum CellMerge
    {
        None = 0,
        First = 1,
        Previous = 2,
    }

    public class RowFormat
    {
        public RowFormat()
        {
            ClearFormatting();
        }

        public RowAlignment Alignment { get; set; }

        public double Height { get; set; }

        public HeightRule HeightRule { get; set; }

        public void ClearFormatting()
        {
            Alignment = RowAlignment.Left;
            Height = 0;
            HeightRule = HeightRule.Auto;
        }

        internal RowFormat Clone()
        {
            return (RowFormat)MemberwiseClone();
        }
    }

    public class CellFormat
    {
        private BorderCollection borders = new BorderCollection();

        public CellFormat()
        {
            ClearFormatting();
        }

        public double Width { get; set; }

        public CellVerticalAlignment VerticalAlignment { get; set; }

        public CellMerge HorizontalMerge { get; set; }

        public CellMerge VerticalMerge { get; set; }

        public BorderCollection Borders
        {
            get { return borders; }
        }

        public void ClearFormatting()
        {
            Width = 0;
            VerticalAlignment = CellVerticalAlignment.Top;
            HorizontalMerge = CellMerge.None;
            VerticalMerge = CellMerge.None;
            borders.ClearFormatting();
        }

        internal CellFormat Clone()
        {
            CellFormat copy = (CellFormat)MemberwiseClone();
            copy.borders = borders.Clone();
            return copy;
        }
    }
}
