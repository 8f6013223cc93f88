// Stand-in for FastReport's report engine: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using FastReport.Data;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FastReport.Web")]

namespace FastReport.Data
{
    /// <summary>A registered table: its name (alias) and rows.</summary>
    public class DataSourceBase
    {
        public DataSourceBase(string name, DataTable table) { Name = name; Table = table; }
        public string Name { get; private set; }
        public DataTable Table { get; private set; }
    }
}

namespace FastReport
{
    /// <summary>A named object of a report template.</summary>
    public class Base
    {
        internal Base(XElement element) { Element = element; }
        internal XElement Element { get; private set; }
        public string Name { get { return (string)Element.Attribute("Name"); } }
    }

    public class ReportComponentBase : Base { internal ReportComponentBase(XElement e) : base(e) { } }
    public class BandBase : ReportComponentBase { internal BandBase(XElement e) : base(e) { } }

    /// <summary>A band printed once per row of its data source.</summary>
    public class DataBand : BandBase
    {
        internal DataBand(XElement e) : base(e) { }
        public DataSourceBase DataSource { get; set; }
    }

    public class TextObject : ReportComponentBase
    {
        internal TextObject(XElement e) : base(e) { }
        public string Text { get { return (string)Element.Attribute("Text"); } set { Element.SetAttributeValue("Text", value); } }
    }

    public class ReportSettings { }

    /// <summary>
    /// A report: an .frx template (XML of pages, bands and text objects), the data registered to it and its
    /// parameters. Prepare fills the bands, data bands once per row, replacing [Source.Field] and [Parameter] in texts.
    /// </summary>
    public class Report : Component, ISupportInitialize
    {
        XDocument template = new XDocument(new XElement("Report", new XElement("ReportPage", new XAttribute("Name", "Page1"))));
        readonly List<DataSourceBase> sources = new List<DataSourceBase>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<XElement, Base> objects = new Dictionary<XElement, Base>();
        List<string> preparedPages = new List<string>();

        public Preview.PreviewControl Preview { get; set; }
        public Design.Designer Designer { get; internal set; }

        public string ReportResourceString
        {
            get { return template.ToString(); }
            set { if (!string.IsNullOrEmpty(value)) LoadFromString(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Load(string fileName) { using (FileStream fs = File.OpenRead(fileName)) Load(fs); }
        public void Load(Stream stream) { SetTemplate(XDocument.Load(stream)); }
        internal void LoadFromString(string xml) { SetTemplate(XDocument.Parse(xml)); }
        void SetTemplate(XDocument doc) { template = doc; objects.Clear(); preparedPages.Clear(); }

        public void Save(Stream stream) { template.Save(stream); }
        internal string SaveToString() { return template.ToString(); }

        public void RegisterData(DataSet data, string name)
        {
            if (data == null) return;
            foreach (DataTable t in data.Tables) RegisterData(t, t.TableName);
        }

        public void RegisterData(DataTable data, string name)
        {
            sources.RemoveAll(s => s.Name == name);
            sources.Add(new DataSourceBase(name, data));
        }

        public DataSourceBase GetDataSource(string alias) { return sources.FirstOrDefault(s => s.Name == alias); }

        public void SetParameterValue(string name, object value) { parameters[name] = value; }

        public Base FindObject(string name)
        {
            XElement e = template.Descendants().FirstOrDefault(x => (string)x.Attribute("Name") == name);
            return e == null ? null : Wrap(e);
        }

        Base Wrap(XElement e)
        {
            Base b;
            if (objects.TryGetValue(e, out b)) return b;
            string kind = e.Name.LocalName;
            b = kind == "DataBand" ? new DataBand(e) : kind == "TextObject" ? new TextObject(e)
                : kind.EndsWith("Band", StringComparison.Ordinal) ? new BandBase(e) : (Base)new ReportComponentBase(e);
            objects[e] = b;
            return b;
        }

        /// <summary>Fills the template with the data; the result is one HTML block per report page.</summary>
        public bool Prepare()
        {
            // The prepared pages are kept as HTML strings, one div per report page, which the web
            // control writes out as they are; the real FastReport prepares its pages as report
            // objects and turns them into HTML through a separate export.
            preparedPages = new List<string>();
            foreach (XElement page in template.Root.Elements().Where(e => e.Name.LocalName == "ReportPage"))
            {
                StringBuilder sb = new StringBuilder("<div class=\"frpage\">");
                foreach (XElement band in page.Elements()) RenderBand(sb, band, null);
                sb.Append("</div>");
                preparedPages.Add(sb.ToString());
            }
            if (Preview != null) Preview.ShowPages(preparedPages);
            return true;
        }

        internal IList<string> PreparedPages { get { return preparedPages; } }

        void RenderBand(StringBuilder sb, XElement band, DataRow row)
        {
            if (band.Name.LocalName == "DataBand")
            {
                DataBand db = (DataBand)Wrap(band);
                DataSourceBase source = db.DataSource ?? GetDataSource((string)band.Attribute("DataSource") ?? "");
                if (source == null || source.Table == null) return;
                foreach (DataRow r in source.Table.Rows) RenderBandOnce(sb, band, r, source.Name);
                return;
            }
            if (band.Name.LocalName.EndsWith("Band", StringComparison.Ordinal)) RenderBandOnce(sb, band, row, null);
        }

        void RenderBandOnce(StringBuilder sb, XElement band, DataRow row, string sourceName)
        {
            sb.Append("<div class=\"frband\" style=\"position:relative;height:").Append(Px(band, "Height")).Append("\">");
            foreach (XElement child in band.Elements())
            {
                if (child.Name.LocalName == "TextObject")
                    sb.Append("<div style=\"position:absolute;left:").Append(Px(child, "Left")).Append(";top:").Append(Px(child, "Top"))
                      .Append(";width:").Append(Px(child, "Width")).Append("\">")
                      .Append(HttpUtility.HtmlEncode(Evaluate((string)child.Attribute("Text") ?? "", row, sourceName))).Append("</div>");
                else if (child.Name.LocalName.EndsWith("Band", StringComparison.Ordinal))
                    RenderBand(sb, child, row);
            }
            sb.Append("</div>");
        }

        static string Px(XElement e, string attribute)
        {
            double v;
            return double.TryParse((string)e.Attribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v.ToString("0.##", CultureInfo.InvariantCulture) + "px" : "auto";
        }

        /// <summary>Replaces each [Name] in a text: a field of the current row ([Source.Field] or [Field]), a parameter, or Date.</summary>
        string Evaluate(string text, DataRow row, string sourceName)
        {
            // Only names are looked up inside brackets here, and a name that matches no field,
            // parameter or Date gives an empty string; the real FastReport evaluates each bracket
            // as an expression of the report script.
            return Regex.Replace(text, @"\[([^\[\]]+)\]", m =>
            {
                string name = m.Groups[1].Value.Trim();
                int dot = name.LastIndexOf('.');
                string source = dot > 0 ? name.Substring(0, dot) : null, field = dot > 0 ? name.Substring(dot + 1) : name;
                if (row != null && row.Table.Columns.Contains(field) && (source == null || source == sourceName || source == row.Table.TableName))
                    return Convert.ToString(row[field], CultureInfo.CurrentCulture);
                if (source != null)
                {
                    DataSourceBase ds = GetDataSource(source);
                    if (ds != null && ds.Table.Rows.Count > 0 && ds.Table.Columns.Contains(field))
                        return Convert.ToString(ds.Table.Rows[0][field], CultureInfo.CurrentCulture);
                }
                object p;
                if (parameters.TryGetValue(name, out p)) return Convert.ToString(p, CultureInfo.CurrentCulture);
                if (name == "Date") return DateTime.Now.ToString(CultureInfo.CurrentCulture);
                return "";
            });
        }
    }
}
