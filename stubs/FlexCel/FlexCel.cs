// Stand-in for the FlexCel library (FlexCel.Core, FlexCel.XlsAdapter, FlexCel.Report): written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FlexCel.Core
{
    public enum TFileFormats { Xls, Xlsx }
    public enum TFlxPatternStyle { None, Solid }
    public enum THFlxAlignment { general, left, center, right }
    public enum TFlxBorderStyle { None, Thin, Medium, Thick, Dashed, Dotted, Double }

    public class TFlxFillPattern
    {
        public TFlxPatternStyle Pattern { get; set; }
        public Color FgColor { get; set; }
        public Color BgColor { get; set; }
    }

    public class TFlxOneBorder
    {
        public TFlxBorderStyle Style { get; set; }
        public Color Color { get; set; }
    }

    public class TFlxBorders
    {
        public TFlxBorders() { Left = new TFlxOneBorder(); Right = new TFlxOneBorder(); Top = new TFlxOneBorder(); Bottom = new TFlxOneBorder(); }
        public TFlxOneBorder Left { get; private set; }
        public TFlxOneBorder Right { get; private set; }
        public TFlxOneBorder Top { get; private set; }
        public TFlxOneBorder Bottom { get; private set; }
    }

    public class TFlxFont
    {
        public TFlxFont() { Name = "Arial"; Size20 = 200; Color = Color.Black; }
        public string Name { get; set; }
        public int Size20 { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>A cell format: font, fill, borders and alignment.</summary>
    public class TFlxFormat
    {
        public TFlxFormat() { Font = new TFlxFont(); FillPattern = new TFlxFillPattern(); Borders = new TFlxBorders(); }
        public TFlxFont Font { get; set; }
        public TFlxFillPattern FillPattern { get; set; }
        public TFlxBorders Borders { get; set; }
        public THFlxAlignment HAlignment { get; set; }

        internal TFlxFormat Clone()
        {
            TFlxFormat f = new TFlxFormat();
            f.Font.Name = Font.Name; f.Font.Size20 = Font.Size20; f.Font.Color = Font.Color;
            f.FillPattern.Pattern = FillPattern.Pattern; f.FillPattern.FgColor = FillPattern.FgColor; f.FillPattern.BgColor = FillPattern.BgColor;
            foreach (Func<TFlxBorders, TFlxOneBorder> side in new Func<TFlxBorders, TFlxOneBorder>[] { b => b.Left, b => b.Right, b => b.Top, b => b.Bottom })
            { side(f.Borders).Style = side(Borders).Style; side(f.Borders).Color = side(Borders).Color; }
            f.HAlignment = HAlignment;
            return f;
        }
    }

    /// <summary>A workbook of one or more sheets: cells by 1-based row and column, formats by index.</summary>
    public abstract class ExcelFile
    {
        protected readonly List<TFlxFormat> formats = new List<TFlxFormat> { new TFlxFormat() };
        protected List<Dictionary<Tuple<int, int>, Tuple<object, int>>> sheets = new List<Dictionary<Tuple<int, int>, Tuple<object, int>>>();
        protected List<Dictionary<int, double>> widths = new List<Dictionary<int, double>>();
        int activeSheet = 1;

        public void NewFile(int sheetCount)
        {
            sheets = new List<Dictionary<Tuple<int, int>, Tuple<object, int>>>();
            widths = new List<Dictionary<int, double>>();
            for (int i = 0; i < Math.Max(1, sheetCount); i++) { sheets.Add(new Dictionary<Tuple<int, int>, Tuple<object, int>>()); widths.Add(new Dictionary<int, double>()); }
            activeSheet = 1;
        }

        Dictionary<Tuple<int, int>, Tuple<object, int>> Cells { get { if (sheets.Count == 0) NewFile(1); return sheets[activeSheet - 1]; } }

        /// <summary>A copy of the default format, to change and add with AddFormat.</summary>
        public TFlxFormat GetDefaultFormat { get { return formats[0].Clone(); } }
        public int AddFormat(TFlxFormat format) { formats.Add(format.Clone()); return formats.Count - 1; }

        public void SetCellValue(int row, int col, object value) { SetCellValue(row, col, value, 0); }
        public void SetCellValue(int row, int col, object value, int xf) { Cells[Tuple.Create(row, col)] = Tuple.Create(value, xf); }

        /// <summary>Sets a column wide enough for its longest text, times the adjustment.</summary>
        public void AutofitCol(int col, bool ignoreStrings, float adjustment)
        {
            // This stub estimates the width from the length of each cell's text in bytes, plus
            // two, times the adjustment, capped at 255; a column with no counted cells counts as
            // 8. For example, a longest text of "Total" with adjustment 1 gives (5 + 2) * 1 = 7.
            // The real FlexCel measures the rendered text with each cell's font instead.
            int longest = Cells.Where(c => c.Key.Item2 == col && !(ignoreStrings && c.Value.Item1 is string))
                .Select(c => Encoding.Default.GetByteCount(Convert.ToString(c.Value.Item1, CultureInfo.CurrentCulture) ?? "")).DefaultIfEmpty(8).Max();
            widths[activeSheet - 1][col] = Math.Min(255, (longest + 2) * adjustment);
        }

        public void Save(Stream stream) { Save(stream, TFileFormats.Xls); }
        public void Save(Stream stream, TFileFormats format)
        {
            if (sheets.Count == 0) NewFile(1);
            // Asking for Xls writes SpreadsheetML 2003 XML text here, not the binary xls the real
            // FlexCel writes, so a reader that expects binary xls cannot open the output.
            if (format == TFileFormats.Xlsx) OpenXmlWriter.Write(stream, sheets, widths, formats);
            else SpreadsheetMlWriter.Write(stream, sheets, widths, formats);
        }
    }

    static class Hex
    {
        public static string Argb(Color c) { return c.IsEmpty ? "FF000000" : c.ToArgb().ToString("X8", CultureInfo.InvariantCulture); }
        public static string Rgb(Color c) { return "#" + Argb(c).Substring(2); }
        public static bool IsNumber(object v) { return v is int || v is double || v is decimal || v is long || v is float || v is short; }
    }

    /// <summary>Writes the workbook as SpreadsheetML 2003 (the .xls kind Excel opens as XML).</summary>
    static class SpreadsheetMlWriter
    {
        public static void Write(Stream stream, List<Dictionary<Tuple<int, int>, Tuple<object, int>>> sheets, List<Dictionary<int, double>> widths, List<TFlxFormat> formats)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><?mso-application progid=\"Excel.Sheet\"?>");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Styles>");
            for (int i = 0; i < formats.Count; i++)
            {
                TFlxFormat f = formats[i];
                sb.AppendFormat("<Style ss:ID=\"s{0}\"><Font ss:FontName=\"{1}\" ss:Color=\"{2}\"/>", i, SecurityElement.Escape(f.Font.Name), Hex.Rgb(f.Font.Color));
                if (f.FillPattern.Pattern == TFlxPatternStyle.Solid) sb.AppendFormat("<Interior ss:Color=\"{0}\" ss:Pattern=\"Solid\"/>", Hex.Rgb(f.FillPattern.FgColor));
                if (f.HAlignment != THFlxAlignment.general) sb.AppendFormat("<Alignment ss:Horizontal=\"{0}\"/>", f.HAlignment == THFlxAlignment.center ? "Center" : f.HAlignment == THFlxAlignment.left ? "Left" : "Right");
                // Only the left border reaches this output, always as a continuous line whatever
                // its style. Font size is not written either, so these cells show the reader's
                // default size.
                if (f.Borders.Left.Style != TFlxBorderStyle.None) sb.AppendFormat("<Borders><Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Color=\"{0}\"/></Borders>", Hex.Rgb(f.Borders.Left.Color));
                sb.Append("</Style>");
            }
            sb.Append("</Styles>");
            for (int s = 0; s < sheets.Count; s++)
            {
                sb.AppendFormat("<Worksheet ss:Name=\"Sheet{0}\"><Table>", s + 1);
                foreach (KeyValuePair<int, double> w in widths[s].OrderBy(x => x.Key))
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<Column ss:Index=\"{0}\" ss:Width=\"{1:0.##}\"/>", w.Key, w.Value * 5.25);
                foreach (IGrouping<int, KeyValuePair<Tuple<int, int>, Tuple<object, int>>> row in sheets[s].GroupBy(c => c.Key.Item1).OrderBy(g => g.Key))
                {
                    sb.AppendFormat("<Row ss:Index=\"{0}\">", row.Key);
                    foreach (KeyValuePair<Tuple<int, int>, Tuple<object, int>> c in row.OrderBy(c => c.Key.Item2))
                        sb.AppendFormat("<Cell ss:Index=\"{0}\" ss:StyleID=\"s{1}\"><Data ss:Type=\"{2}\">{3}</Data></Cell>", c.Key.Item2, c.Value.Item2,
                            Hex.IsNumber(c.Value.Item1) ? "Number" : "String", SecurityElement.Escape(Convert.ToString(c.Value.Item1, CultureInfo.InvariantCulture) ?? ""));
                    sb.Append("</Row>");
                }
                sb.Append("</Table></Worksheet>");
            }
            sb.Append("</Workbook>");
            byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>Writes the workbook as an Office Open XML package (.xlsx).</summary>
    static class OpenXmlWriter
    {
        const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        public static string ColumnName(int col)
        {
            string name = "";
            for (; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        public static string CellXml(int row, int col, object value, int xf)
        {
            string r = ColumnName(col) + row;
            string style = xf > 0 ? " s=\"" + xf + "\"" : "";
            if (Hex.IsNumber(value)) return "<c r=\"" + r + "\"" + style + "><v>" + Convert.ToString(value, CultureInfo.InvariantCulture) + "</v></c>";
            return "<c r=\"" + r + "\"" + style + " t=\"inlineStr\"><is><t xml:space=\"preserve\">" + SecurityElement.Escape(Convert.ToString(value, CultureInfo.CurrentCulture) ?? "") + "</t></is></c>";
        }

        public static void Write(Stream stream, List<Dictionary<Tuple<int, int>, Tuple<object, int>>> sheets, List<Dictionary<int, double>> widths, List<TFlxFormat> formats)
        {
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                StringBuilder types = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>");
                StringBuilder book = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"" + Main + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>");
                StringBuilder rels = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rIdS\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/>");
                for (int s = 1; s <= sheets.Count; s++)
                {
                    types.AppendFormat("<Override PartName=\"/xl/worksheets/sheet{0}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>", s);
                    book.AppendFormat("<sheet name=\"Sheet{0}\" sheetId=\"{0}\" r:id=\"rId{0}\"/>", s);
                    rels.AppendFormat("<Relationship Id=\"rId{0}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{0}.xml\"/>", s);
                    StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"" + Main + "\">");
                    if (widths[s - 1].Count > 0)
                    {
                        sheet.Append("<cols>");
                        foreach (KeyValuePair<int, double> w in widths[s - 1].OrderBy(x => x.Key))
                            sheet.AppendFormat(CultureInfo.InvariantCulture, "<col min=\"{0}\" max=\"{0}\" width=\"{1:0.##}\" customWidth=\"1\"/>", w.Key, w.Value);
                        sheet.Append("</cols>");
                    }
                    sheet.Append("<sheetData>");
                    foreach (IGrouping<int, KeyValuePair<Tuple<int, int>, Tuple<object, int>>> row in sheets[s - 1].GroupBy(c => c.Key.Item1).OrderBy(g => g.Key))
                    {
                        sheet.Append("<row r=\"" + row.Key + "\">");
                        foreach (KeyValuePair<Tuple<int, int>, Tuple<object, int>> c in row.OrderBy(c => c.Key.Item2))
                            sheet.Append(CellXml(row.Key, c.Key.Item2, c.Value.Item1, c.Value.Item2));
                        sheet.Append("</row>");
                    }
                    sheet.Append("</sheetData></worksheet>");
                    Entry(zip, "xl/worksheets/sheet" + s + ".xml", sheet.ToString());
                }
                Entry(zip, "[Content_Types].xml", types.Append("</Types>").ToString());
                Entry(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml", book.Append("</sheets></workbook>").ToString());
                Entry(zip, "xl/_rels/workbook.xml.rels", rels.Append("</Relationships>").ToString());
                Entry(zip, "xl/styles.xml", Styles(formats));
            }
        }

        static string Styles(List<TFlxFormat> formats)
        {
            StringBuilder fonts = new StringBuilder(), fills = new StringBuilder("<fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill>"), borders = new StringBuilder(), xfs = new StringBuilder();
            for (int i = 0; i < formats.Count; i++)
            {
                TFlxFormat f = formats[i];
                fonts.AppendFormat(CultureInfo.InvariantCulture, "<font><sz val=\"{0}\"/><color rgb=\"{1}\"/><name val=\"{2}\"/></font>", f.Font.Size20 / 20.0, Hex.Argb(f.Font.Color), SecurityElement.Escape(f.Font.Name));
                fills.Append(f.FillPattern.Pattern == TFlxPatternStyle.Solid
                    ? "<fill><patternFill patternType=\"solid\"><fgColor rgb=\"" + Hex.Argb(f.FillPattern.FgColor) + "\"/><bgColor rgb=\"" + Hex.Argb(f.FillPattern.BgColor) + "\"/></patternFill></fill>"
                    : "<fill><patternFill patternType=\"none\"/></fill>");
                borders.Append("<border>" + Side("left", f.Borders.Left) + Side("right", f.Borders.Right) + Side("top", f.Borders.Top) + Side("bottom", f.Borders.Bottom) + "<diagonal/></border>");
                xfs.AppendFormat("<xf fontId=\"{0}\" fillId=\"{1}\" borderId=\"{0}\" applyFont=\"1\" applyFill=\"1\" applyBorder=\"1\"{2}</xf>", i, i + 2,
                    f.HAlignment == THFlxAlignment.general ? ">" : " applyAlignment=\"1\"><alignment horizontal=\"" + f.HAlignment + "\"/>");
            }
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><styleSheet xmlns=\"" + Main + "\"><fonts count=\"" + formats.Count + "\">" + fonts + "</fonts><fills count=\"" + (formats.Count + 2) + "\">" + fills
                + "</fills><borders count=\"" + formats.Count + "\">" + borders + "</borders><cellXfs count=\"" + formats.Count + "\">" + xfs + "</cellXfs></styleSheet>";
        }

        static string Side(string name, TFlxOneBorder b)
        {
            if (b.Style == TFlxBorderStyle.None) return "<" + name + "/>";
            return "<" + name + " style=\"" + b.Style.ToString().ToLowerInvariant() + "\"><color rgb=\"" + Hex.Argb(b.Color) + "\"/></" + name + ">";
        }

        public static void Entry(ZipArchive zip, string name, string content)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) w.Write(content);
        }
    }
}

namespace FlexCel.XlsAdapter
{
    /// <summary>A workbook read and written as xls (SpreadsheetML) or xlsx.</summary>
    public class XlsFile : FlexCel.Core.ExcelFile
    {
        /// <summary>
        /// The flag is ignored; this stub saves only to streams.
        /// </summary>
        public XlsFile(bool allowOverwritingFiles) { }
    }
}

namespace FlexCel.Report
{
    /// <summary>
    /// Fills an xlsx template: a cell text &lt;#Name&gt; takes the value set by SetValue; a row holding
    /// &lt;#Table.Field&gt; tags is repeated once per row of that table of the added data.
    /// </summary>
    public class FlexCelReport
    {
        static readonly Regex Tag = new Regex(@"<#([^<>]+)>");
        readonly List<DataTable> tables = new List<DataTable>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public FlexCelReport(bool allowOverwritingFiles) { }

        public void AddTable(DataSet data) { if (data != null) foreach (DataTable t in data.Tables) tables.Add(t); }
        public void SetValue(string name, object value) { values[name] = value; }

        DataTable FindTable(string name) { return tables.FirstOrDefault(t => string.Equals(t.TableName, name, StringComparison.OrdinalIgnoreCase)); }

        public void Run(Stream template, Stream output)
        {
            MemoryStream input = new MemoryStream();
            template.CopyTo(input);
            input.Position = 0;
            // A template that is not a zip package is refused here, so xls templates fail; the
            // real FlexCelReport fills xls templates as well.
            if (input.Length < 2 || input.ReadByte() != 'P' || input.ReadByte() != 'K')
                throw new NotSupportedException("Only xlsx templates can be filled; save the template as .xlsx.");
            input.Position = 0;
            using (ZipArchive source = new ZipArchive(input, ZipArchiveMode.Read))
            using (ZipArchive target = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                List<string> shared = new List<string>();
                ZipArchiveEntry sst = source.GetEntry("xl/sharedStrings.xml");
                if (sst != null)
                    using (Stream s = sst.Open())
                        shared = XDocument.Load(s).Root.Elements().Select(si => string.Concat(si.Descendants().Where(d => d.Name.LocalName == "t").Select(t => t.Value))).ToList();
                foreach (ZipArchiveEntry entry in source.Entries)
                {
                    if (entry.FullName.StartsWith("xl/worksheets/sheet", StringComparison.Ordinal) && entry.FullName.EndsWith(".xml", StringComparison.Ordinal))
                    {
                        XDocument sheet;
                        using (Stream s = entry.Open()) sheet = XDocument.Load(s);
                        FillSheet(sheet, shared);
                        using (Stream d = target.CreateEntry(entry.FullName).Open()) sheet.Save(d);
                    }
                    else
                    {
                        using (Stream s = entry.Open()) using (Stream d = target.CreateEntry(entry.FullName).Open()) s.CopyTo(d);
                    }
                }
            }
        }

        string CellText(XElement c, List<string> shared)
        {
            XNamespace ns = c.Name.Namespace;
            string t = (string)c.Attribute("t");
            if (t == "s") { int i; return int.TryParse((string)c.Element(ns + "v"), out i) && i < shared.Count ? shared[i] : ""; }
            if (t == "inlineStr") return string.Concat(c.Descendants(ns + "t").Select(x => x.Value));
            return (string)c.Element(ns + "v");
        }

        void FillSheet(XDocument sheet, List<string> shared)
        {
            XNamespace ns = sheet.Root.Name.Namespace;
            XElement data = sheet.Root.Element(ns + "sheetData");
            if (data == null) return;
            List<XElement> result = new List<XElement>();
            int offset = 0;
            foreach (XElement row in data.Elements(ns + "row").ToList())
            {
                int rowNumber = (int?)row.Attribute("r") ?? result.Count + 1 - offset;
                List<Tuple<XElement, string>> cells = row.Elements(ns + "c").Select(c => Tuple.Create(c, CellText(c, shared))).ToList();
                // A row is repeated once per data row as soon as any tag in it names an added
                // table; the real FlexCel repeats only the ranges named after the table, such as
                // __Table__.
                DataTable table = cells.SelectMany(c => Tag.Matches(c.Item2 ?? "").Cast<Match>())
                    .Select(m => m.Groups[1].Value).Where(n => n.Contains(".")).Select(n => FindTable(n.Substring(0, n.IndexOf('.')))).FirstOrDefault(t => t != null);
                IEnumerable<DataRow> rows = table == null ? new DataRow[] { null } : table.Rows.Cast<DataRow>();
                int copies = 0;
                foreach (DataRow dataRow in rows)
                {
                    int r = rowNumber + offset + copies;
                    XElement newRow = new XElement(ns + "row", row.Attributes().Where(a => a.Name != "r" && a.Name != "spans"), new XAttribute("r", r));
                    foreach (Tuple<XElement, string> cell in cells)
                        newRow.Add(FillCell(ns, cell.Item1, cell.Item2, dataRow, r));
                    result.Add(newRow);
                    copies++;
                }
                // Rows below a repeated row get new row numbers here. Formulas, merged cells and
                // the sheet's dimension keep their old row numbers, which the real report engine
                // adjusts when it inserts rows.
                offset += copies - 1;
            }
            data.ReplaceNodes(result);
        }

        XElement FillCell(XNamespace ns, XElement cell, string text, DataRow row, int rowNumber)
        {
            string reference = Regex.Replace((string)cell.Attribute("r") ?? "", @"\d+$", "") + rowNumber;
            XElement copy = new XElement(cell);
            copy.SetAttributeValue("r", reference);
            if (text == null || !Tag.IsMatch(text)) return copy;
            object single = null;
            Match whole = Tag.Match(text);
            string filled = Tag.Replace(text, m =>
            {
                object v = Resolve(m.Groups[1].Value, row);
                if (whole.Length == text.Length) single = v;
                return Convert.ToString(v, CultureInfo.CurrentCulture);
            });
            copy.RemoveNodes();
            copy.SetAttributeValue("t", null);
            // Only a tag that fills the whole cell with a numeric value becomes a number cell. A
            // DateTime or bool value is written as text in the current culture, where the real
            // FlexCel stores a date as a date cell.
            if (single != null && single != DBNull.Value && (single is int || single is double || single is decimal || single is long || single is float))
                copy.Add(new XElement(ns + "v", Convert.ToString(single, CultureInfo.InvariantCulture)));
            else
            {
                copy.SetAttributeValue("t", "inlineStr");
                copy.Add(new XElement(ns + "is", new XElement(ns + "t", filled)));
            }
            return copy;
        }

        object Resolve(string name, DataRow row)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                string field = name.Substring(dot + 1);
                DataTable table = FindTable(name.Substring(0, dot));
                if (row != null && row.Table == table && table.Columns.Contains(field)) return row[field];
                if (table != null && table.Rows.Count > 0 && table.Columns.Contains(field)) return table.Rows[0][field];
                return null;
            }
            object v;
            return values.TryGetValue(name, out v) ? v : null;
        }
    }
}
