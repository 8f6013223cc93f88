// Stand-in for the OpenFlashChart library: written from the project's calls, not the library's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OpenFlashChart
{
    /// <summary>Writes the chart's JSON: objects as ordered name/value pairs, lists as arrays.</summary>
    internal sealed class Json
    {
        readonly StringBuilder sb = new StringBuilder("{");
        bool first = true;

        public Json Add(string name, object value)
        {
            if (value == null) return this;
            if (!first) sb.Append(',');
            first = false;
            sb.Append('"').Append(name).Append("\":").Append(Value(value));
            return this;
        }

        public static string Value(object value)
        {
            if (value == null) return "null";
            IJsonElement element = value as IJsonElement;
            if (element != null) return element.ToJson();
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is string) return "\"" + HttpUtility.JavaScriptStringEncode((string)value) + "\"";
            if (value is double || value is int || value is float || value is decimal || value is long)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            IEnumerable list = value as IEnumerable;
            if (list != null)
            {
                List<string> items = new List<string>();
                foreach (object o in list) items.Add(Value(o));
                return "[" + string.Join(",", items.ToArray()) + "]";
            }
            return "\"" + HttpUtility.JavaScriptStringEncode(value.ToString()) + "\"";
        }

        public override string ToString() { return sb.ToString() + "}"; }
    }

    internal interface IJsonElement { string ToJson(); }

    public class Title : IJsonElement
    {
        public Title(string text) { Text = text; }
        public string Text { get; set; }
        public string Style { get; set; }
        public string ToJson() { return new Json().Add("text", Text).Add("style", Style).ToString(); }
    }

    public class Legend : Title
    {
        public Legend(string text) : base(text) { }
    }

    public enum ToolTipStyle { CLOSEST, FOLLOW, NORMAL }

    public class ToolTip : IJsonElement
    {
        public ToolTip(string text) { Text = text; MouseStyle = ToolTipStyle.CLOSEST; }
        public string Text { get; set; }
        public bool Shadow { get; set; }
        public ToolTipStyle MouseStyle { get; set; }
        public string ToJson() { return new Json().Add("text", Text).Add("shadow", Shadow).Add("mouse", (int)MouseStyle).ToString(); }
    }

    public class XAxis : IJsonElement
    {
        IList<string> labels;
        public int Axis3D { get; set; }
        public string Colour { get; set; }
        public string GridColour { get; set; }
        public bool Offset { get; set; }
        public void SetLabels(IList<string> labels) { this.labels = labels; }
        public string ToJson()
        {
            Json j = new Json().Add("colour", Colour).Add("grid-colour", GridColour).Add("offset", Offset);
            if (Axis3D != 0) j.Add("3d", Axis3D);
            if (labels != null) j.Add("labels", new RawJson(new Json().Add("labels", labels).ToString()));
            return AddRange(j).ToString();
        }

        internal virtual Json AddRange(Json j) { return j; }
    }

    internal sealed class RawJson : IJsonElement
    {
        readonly string json;
        public RawJson(string json) { this.json = json; }
        public string ToJson() { return json; }
    }

    public class YAxis : XAxis
    {
        double? min, max, step;
        public void SetRange(double min, double max, double step) { this.min = min; this.max = max; this.step = step; }
        internal override Json AddRange(Json j) { return j.Add("min", min).Add("max", max).Add("steps", step); }
    }

    /// <summary>A chart element: one series of values drawn as lines, bars, an area or a pie.</summary>
    public abstract class ChartElement : IJsonElement
    {
        protected ChartElement(string type) { Type = type; }
        public string Type { get; private set; }
        public IList Values { get; set; }
        public string Text { get; set; }
        public string Colour { get; set; }
        public string Tooltip { get; set; }
        public double FontSize { get; set; }
        public double Alpha { get; set; }
        public double FillAlpha { get; set; }
        internal virtual Json Fields(Json j) { return j; }
        public string ToJson()
        {
            Json j = new Json().Add("type", Type).Add("values", Values).Add("text", Text).Add("colour", Colour).Add("tip", Tooltip);
            if (FontSize != 0) j.Add("font-size", FontSize);
            if (Alpha != 0) j.Add("alpha", Alpha);
            if (FillAlpha != 0) j.Add("fill-alpha", FillAlpha);
            return Fields(j).ToString();
        }
    }

    public class DotStyle : IJsonElement
    {
        public string Type { get; set; }
        public string Colour { get; set; }
        public string Tip { get; set; }
        public string ToJson() { return new Json().Add("type", Type).Add("colour", Colour).Add("tip", Tip).ToString(); }
    }

    public class LineDotValue : IJsonElement
    {
        public LineDotValue(double value) { Value = value; }
        public double Value { get; set; }
        public string ToJson() { return new Json().Add("value", Value).ToString(); }
    }

    public class LineBase : ChartElement
    {
        public LineBase(string type) : base(type) { DotStyleType = new DotStyle(); }
        public double HaloSize { get; set; }
        public int Width { get; set; }
        public int DotSize { get; set; }
        public DotStyle DotStyleType { get; private set; }
        internal override Json Fields(Json j)
        {
            return j.Add("width", Width).Add("dot-size", DotSize).Add("halo-size", HaloSize).Add("dot-style", DotStyleType);
        }
    }

    public class Line : LineBase { public Line() : base("line") { } }
    public class LineHollow : LineBase { public LineHollow() : base("line_hollow") { } }

    public class Area : LineBase
    {
        public Area() : base("area") { }
        public string FillColor { get; set; }
        internal override Json Fields(Json j) { return base.Fields(j).Add("fill", FillColor); }
    }

    public class BarValue : IJsonElement
    {
        public BarValue(double top) { Top = top; }
        public double Top { get; set; }
        public string ToJson() { return new Json().Add("top", Top).ToString(); }
    }

    public class Bar : ChartElement { public Bar() : base("bar") { } protected Bar(string type) : base(type) { } }
    public class Bar3D : Bar { public Bar3D() : base("bar_3d") { } }

    public class PieValue : IJsonElement
    {
        public PieValue(double value, string label) { Value = value; Label = label; }
        public double Value { get; set; }
        public string Label { get; set; }
        public string ToJson() { return new Json().Add("value", Value).Add("label", Label).ToString(); }
    }

    public class PieAnimation : IJsonElement
    {
        public PieAnimation(string type, int distance) { Type = type; Distance = distance; }
        public string Type { get; set; }
        public int Distance { get; set; }
        public string ToJson() { return new Json().Add("type", Type).Add("distance", Distance).ToString(); }
    }

    public class PieAnimationSeries : List<PieAnimation> { }

    public class Pie : ChartElement
    {
        public Pie() : base("pie") { }
        public PieAnimationSeries Animate { get; set; }
        public bool GradientFillMode { get; set; }
        public string[] Colours { get; set; }
        internal override Json Fields(Json j) { return j.Add("animate", Animate).Add("gradient-fill", GradientFillMode).Add("colours", Colours); }
    }

    /// <summary>A chart: title, axes, legends, tooltip and elements; ToString gives the JSON the player reads.</summary>
    public class OpenFlashChart
    {
        public OpenFlashChart() { Elements = new List<ChartElement>(); X_Axis = new XAxis(); Y_Axis = new YAxis(); }
        public Title Title { get; set; }
        public XAxis X_Axis { get; set; }
        public YAxis Y_Axis { get; set; }
        public Legend X_Legend { get; set; }
        public Legend Y_Legend { get; set; }
        public string Bgcolor { get; set; }
        public ToolTip Tooltip { get; set; }
        public IList<ChartElement> Elements { get; private set; }
        public void AddElement(ChartElement element) { Elements.Add(element); }

        public override string ToString()
        {
            return new Json().Add("title", Title).Add("x_axis", X_Axis).Add("y_axis", Y_Axis)
                .Add("x_legend", X_Legend).Add("y_legend", Y_Legend).Add("bg_colour", Bgcolor).Add("tooltip", Tooltip)
                .Add("elements", Elements).ToString();
        }
    }

    /// <summary>Writes the chart player object with the chart's JSON handed to it.</summary>
    public class OpenFlashChartControl : WebControl
    {
        public OpenFlashChartControl() : base(HtmlTextWriterTag.Div) { EnableCache = true; }
        public OpenFlashChart Chart { get; set; }
        public bool EnableCache { get; set; }
        public string LoadingMsg { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string json = Chart == null ? "{}" : Chart.ToString();
            string swf = ResolveClientUrl("~/open-flash-chart.swf") + (EnableCache ? "" : "?t=" + DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture));
            string width = Width.IsEmpty ? "100%" : Width.ToString(CultureInfo.InvariantCulture);
            string height = Height.IsEmpty ? "100%" : Height.ToString(CultureInfo.InvariantCulture);
            writer.Write("<object type=\"application/x-shockwave-flash\" data=\"" + HttpUtility.HtmlAttributeEncode(swf) + "\" width=\"" + width + "\" height=\"" + height + "\">");
            writer.Write("<param name=\"flashvars\" value=\"" + HttpUtility.HtmlAttributeEncode("loading=" + HttpUtility.UrlEncode(LoadingMsg ?? "") + "&get-data=" + ClientID + "_data") + "\" />");
            writer.Write("</object>");
            writer.Write("<script type=\"text/javascript\">function " + ClientID + "_data(){return JSON.stringify(" + json + ");}</script>");
        }
    }
}
