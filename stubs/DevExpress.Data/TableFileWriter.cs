// Stand-in for DevExpress.Data's export writers: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Web;

namespace DevExpress.Data
{
    /// <summary>Writes a table of text cells (first row the header) as xls (SpreadsheetML), xlsx, csv/text, rtf or html.</summary>
    public static class TableFileWriter
    {
        /// <summary>Writes the rows as SpreadsheetML; a positive width (in pixels) sets that column's width.</summary>
        public static void WriteXls(Stream stream, IList<string[]> rows, string sheetName, IList<int> widths)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            sb.Append("<Worksheet ss:Name=\"").Append(SecurityElement.Escape(sheetName ?? "Sheet1")).Append("\"><Table>");
            if (widths != null)
                for (int i = 0; i < widths.Count; i++)
                    sb.Append("<Column ss:Index=\"").Append(i + 1).Append('"').Append(widths[i] > 0 ? " ss:Width=\"" + widths[i] + "\"" : "").Append("/>");
            foreach (string[] row in rows)
            {
                sb.Append("<Row>");
                foreach (string cell in row)
                {
                    double d;
                    bool number = double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                    sb.Append("<Cell><Data ss:Type=\"").Append(number ? "Number" : "String").Append("\">")
                      .Append(SecurityElement.Escape(cell ?? "")).Append("</Data></Cell>");
                }
                sb.Append("</Row>");
            }
            sb.Append("</Table></Worksheet></Workbook>");
            Write(stream, sb.ToString(), Encoding.UTF8);
        }

        public static void WriteXlsx(Stream stream, IList<string[]> rows, string sheetName)
        {
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                Entry(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Entry(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + SecurityElement.Escape(sheetName ?? "Sheet1") + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
                foreach (string[] row in rows)
                {
                    sb.Append("<row>");
                    foreach (string cell in row)
                    {
                        double d;
                        if (double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            sb.Append("<c><v>").Append(cell).Append("</v></c>");
                        else
                            sb.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(cell ?? "")).Append("</t></is></c>");
                    }
                    sb.Append("</row>");
                }
                sb.Append("</sheetData></worksheet>");
                Entry(zip, "xl/worksheets/sheet1.xml", sb.ToString());
            }
        }

        static void Entry(ZipArchive zip, string name, string content)
        {
            using (Stream s = zip.CreateEntry(name).Open()) Write(s, content, new UTF8Encoding(false));
        }

        public static void WriteText(Stream stream, IList<string[]> rows, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string[] row in rows)
            {
                for (int i = 0; i < row.Length; i++)
                {
                    if (i > 0) sb.Append(separator);
                    string c = row[i] ?? "";
                    sb.Append(c.Contains(separator) || c.Contains("\"") || c.Contains("\n") ? "\"" + c.Replace("\"", "\"\"") + "\"" : c);
                }
                sb.Append("\r\n");
            }
            Write(stream, sb.ToString(), Encoding.UTF8);
        }

        public static void WriteRtf(Stream stream, IList<string[]> rows)
        {
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20\r\n");
            foreach (string[] row in rows)
            {
                sb.Append("\\trowd");
                for (int i = 0; i < row.Length; i++) sb.Append("\\cellx").Append((i + 1) * 1800);
                foreach (string cell in row) sb.Append("\\intbl ").Append(RtfText(cell)).Append("\\cell");
                sb.Append("\\row\r\n");
            }
            sb.Append("}");
            Write(stream, sb.ToString(), Encoding.ASCII);
        }

        static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch > 127) sb.Append("\\u").Append((int)(short)ch).Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        public static void WriteHtml(Stream stream, IList<string[]> rows, string encoding, string title)
        {
            Encoding enc = string.IsNullOrEmpty(encoding) ? Encoding.UTF8 : Encoding.GetEncoding(encoding);
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + enc.WebName + "\"/><title>"
                + HttpUtility.HtmlEncode(title ?? "") + "</title></head><body><table border=\"1\">");
            for (int r = 0; r < rows.Count; r++)
            {
                sb.Append("<tr>");
                foreach (string cell in rows[r]) sb.Append(r == 0 ? "<th>" : "<td>").Append(HttpUtility.HtmlEncode(cell ?? "")).Append(r == 0 ? "</th>" : "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table></body></html>");
            Write(stream, sb.ToString(), enc);
        }

        static void Write(Stream stream, string text, Encoding encoding)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
