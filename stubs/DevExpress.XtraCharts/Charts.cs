// Stand-in for DevExpress.XtraCharts and DevExpress.XtraCharts.Web: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// This stub knows only four views, while the DevExpress ViewType has many more, such as Point
    /// and Doughnut.
    /// </summary>
    public enum ViewType { Bar, Line, Area, Pie }
    public enum PointView { Values, Argument, ArgumentAndValues, SeriesName, Undefined }
    public enum NumericFormat { General, Number, Percent, Currency, Scientific, FixedPoint }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        internal string FormatValue(double value, double total)
        {
            switch (Format)
            {
                case NumericFormat.Percent: return (total == 0 ? 0 : value / total).ToString("P0", CultureInfo.CurrentCulture);
                case NumericFormat.Currency: return value.ToString("C", CultureInfo.CurrentCulture);
                case NumericFormat.Number: return value.ToString("N", CultureInfo.CurrentCulture);
                case NumericFormat.FixedPoint: return value.ToString("F", CultureInfo.CurrentCulture);
                case NumericFormat.Scientific: return value.ToString("E", CultureInfo.CurrentCulture);
                default: return value.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>What a point's label shows: its argument, its value, or both.</summary>
    public class PointOptions
    {
        public PointOptions() { ValueNumericOptions = new NumericOptions(); PointView = PointView.Values; }
        public PointView PointView { get; set; }
        public NumericOptions ValueNumericOptions { get; private set; }
        internal string GetText(string argument, double value, double total, string seriesName)
        {
            string v = ValueNumericOptions.FormatValue(value, total);
            switch (PointView)
            {
                case PointView.Argument: return argument;
                case PointView.ArgumentAndValues: return argument + ": " + v;
                case PointView.SeriesName: return seriesName;
                case PointView.Undefined: return "";
                default: return v;
            }
        }
    }

    internal class SeriesPoint
    {
        public SeriesPoint(string argument, double value) { Argument = argument; Value = value; }
        public string Argument { get; private set; }
        public double Value { get; private set; }
    }

    /// <summary>A series of points read from DataSource: ArgumentDataMember gives the argument, ValueDataMembersSerializable the value.</summary>
    public class Series
    {
        public Series() { PointOptions = new PointOptions(); LegendPointOptions = new PointOptions(); View = ViewType.Bar; }
        public string Name { get; set; }
        public ViewType View { get; private set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMembersSerializable { get; set; }
        public object DataSource { get; set; }
        public PointOptions PointOptions { get; private set; }
        public PointOptions LegendPointOptions { get; private set; }
        public void ChangeView(ViewType view) { View = view; }

        internal IList<SeriesPoint> GetPoints()
        {
            List<SeriesPoint> points = new List<SeriesPoint>();
            string valueMember = (ValueDataMembersSerializable ?? "").Split(';')[0];
            foreach (object row in DataSourceReader.GetRows(DataSource, null))
            {
                object v = DataSourceReader.GetValue(row, valueMember);
                double d;
                if (v == null || v == DBNull.Value || !double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) continue;
                points.Add(new SeriesPoint(Convert.ToString(DataSourceReader.GetValue(row, ArgumentDataMember), CultureInfo.CurrentCulture), d));
            }
            return points;
        }
    }

    public class SeriesCollection : List<Series> { }

    public class Diagram { }
    public class SimpleDiagram : Diagram { }

    public class AxisLabel
    {
        public int Angle { get; set; }
        /// <summary>
        /// Stored only: no rendering in this stub reads it, unlike DevExpress, where it switches
        /// antialiasing of the axis labels.
        /// </summary>
        public bool Antialiasing { get; set; }
    }

    public class Axis
    {
        public Axis() { Label = new AxisLabel(); }
        public AxisLabel Label { get; private set; }
    }

    public class XYDiagram : Diagram
    {
        public XYDiagram() { AxisX = new Axis(); }
        public Axis AxisX { get; private set; }
    }
}

namespace DevExpress.XtraCharts.Web
{
    /// <summary>A chart written as inline SVG: bars, lines or areas on an XY diagram, or a pie.</summary>
    public class WebChartControl : WebControl
    {
        static readonly string[] DefaultPalette = { "#4F81BD", "#C0504D", "#9BBB59", "#8064A2", "#4BACC6", "#F79646", "#2C4D75", "#772C2A" };
        XYDiagram xy;
        public WebChartControl() : base(HtmlTextWriterTag.Div) { Series = new SeriesCollection(); }
        public SeriesCollection Series { get; private set; }
        /// <summary>
        /// This stub ignores the name when choosing colours and always uses DefaultPalette, writing
        /// the name only into a data-palette attribute, unlike DevExpress, where the palette name
        /// selects the colours of the series or points.
        /// </summary>
        public string PaletteName { get; set; }

        public Diagram Diagram
        {
            get
            {
                if (Series.Count > 0 && Series.All(s => s.View == ViewType.Pie)) return new SimpleDiagram();
                return xy ?? (xy = new XYDiagram());
            }
        }

        int PixelWidth { get { return Width.IsEmpty || Width.Type != UnitType.Pixel ? 600 : (int)Width.Value; } }
        int PixelHeight { get { return Height.IsEmpty || Height.Type != UnitType.Pixel ? 400 : (int)Height.Value; } }

        protected override void RenderContents(HtmlTextWriter writer) { writer.Write(ToSvg()); }

        /// <summary>The chart as an SVG document.</summary>
        internal string ToSvg()
        {
            int w = PixelWidth, h = PixelHeight;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\" data-palette=\"{2}\">", w, h, HttpUtility.HtmlAttributeEncode(PaletteName ?? ""));
            if (Diagram is SimpleDiagram) RenderPies(sb, w, h);
            else RenderXY(sb, w, h);
            sb.Append("</svg>");
            return sb.ToString();
        }

        void RenderPies(StringBuilder sb, int w, int h)
        {
            int n = Series.Count;
            for (int s = 0; s < n; s++)
            {
                IList<SeriesPoint> points = Series[s].GetPoints();
                double total = points.Sum(p => Math.Abs(p.Value));
                double r = Math.Min(w / (double)n, h) / 2 - 20, cx = w / (double)n * (s + 0.5), cy = h / 2.0, angle = -Math.PI / 2;
                for (int i = 0; i < points.Count; i++)
                {
                    double sweep = total == 0 ? 0 : Math.Abs(points[i].Value) / total * 2 * Math.PI;
                    double x1 = cx + r * Math.Cos(angle), y1 = cy + r * Math.Sin(angle);
                    double x2 = cx + r * Math.Cos(angle + sweep), y2 = cy + r * Math.Sin(angle + sweep);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<path d=\"M{0:0.##},{1:0.##} L{2:0.##},{3:0.##} A{4:0.##},{4:0.##} 0 {5},1 {6:0.##},{7:0.##} Z\" fill=\"{8}\"><title>{9}</title></path>",
                        cx, cy, x1, y1, r, sweep > Math.PI ? 1 : 0, x2, y2, DefaultPalette[i % DefaultPalette.Length],
                        HttpUtility.HtmlEncode(Series[s].PointOptions.GetText(points[i].Argument, points[i].Value, total, Series[s].Name)));
                    angle += sweep;
                }
            }
        }

        void RenderXY(StringBuilder sb, int w, int h)
        {
            List<IList<SeriesPoint>> all = Series.Select(s => s.GetPoints()).ToList();
            List<string> args = all.SelectMany(p => p.Select(x => x.Argument)).Distinct().ToList();
            double max = Math.Max(0, all.SelectMany(p => p).Select(x => x.Value).DefaultIfEmpty(0).Max());
            double min = Math.Min(0, all.SelectMany(p => p).Select(x => x.Value).DefaultIfEmpty(0).Min());
            if (max == min) max = min + 1;
            const int left = 50, bottom = 40, top = 10;
            double plotW = w - left - 10, plotH = h - bottom - top, slot = args.Count == 0 ? plotW : plotW / args.Count;
            Func<double, double> y = v => top + plotH - (v - min) / (max - min) * plotH;
            sb.AppendFormat(CultureInfo.InvariantCulture, "<line x1=\"{0}\" y1=\"{1:0.##}\" x2=\"{2}\" y2=\"{1:0.##}\" stroke=\"black\"/>", left, y(0), w - 10);
            XYDiagram d = (XYDiagram)Diagram;
            for (int i = 0; i < args.Count; i++)
            {
                double x = left + slot * (i + 0.5), ly = h - bottom + 15;
                sb.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0:0.##}\" y=\"{1:0.##}\" font-size=\"10\" text-anchor=\"middle\" transform=\"rotate({2} {0:0.##} {1:0.##})\">{3}</text>",
                    x, ly, d.AxisX.Label.Angle, HttpUtility.HtmlEncode(args[i]));
            }
            for (int s = 0; s < Series.Count; s++)
            {
                string color = DefaultPalette[s % DefaultPalette.Length];
                IList<SeriesPoint> points = all[s];
                double total = points.Sum(p => p.Value);
                List<string> coords = new List<string>();
                foreach (SeriesPoint p in points)
                {
                    int i = args.IndexOf(p.Argument);
                    double barW = slot / (Series.Count + 1), x = left + slot * i + barW * (s + 0.5);
                    string label = HttpUtility.HtmlEncode(Series[s].PointOptions.GetText(p.Argument, p.Value, total, Series[s].Name));
                    if (Series[s].View == ViewType.Bar)
                        sb.AppendFormat(CultureInfo.InvariantCulture, "<rect x=\"{0:0.##}\" y=\"{1:0.##}\" width=\"{2:0.##}\" height=\"{3:0.##}\" fill=\"{4}\"><title>{5}</title></rect>",
                            x, Math.Min(y(p.Value), y(0)), barW, Math.Abs(y(0) - y(p.Value)), color, label);
                    else
                        coords.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##}", left + slot * (i + 0.5), y(p.Value)));
                }
                if (Series[s].View == ViewType.Line && coords.Count > 0)
                    sb.AppendFormat("<polyline points=\"{0}\" fill=\"none\" stroke=\"{1}\" stroke-width=\"2\"/>", string.Join(" ", coords.ToArray()), color);
                if (Series[s].View == ViewType.Area && coords.Count > 0)
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<polygon points=\"{0:0.##},{1:0.##} {2} {3:0.##},{1:0.##}\" fill=\"{4}\" fill-opacity=\"0.6\"/>",
                        coords[0].Split(',')[0], y(0), string.Join(" ", coords.ToArray()), coords[coords.Count - 1].Split(',')[0], color);
            }
        }
    }
}
