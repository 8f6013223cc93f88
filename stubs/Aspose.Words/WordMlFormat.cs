// Stand-in for Aspose.Words: writes and reads the document tree as WordprocessingML 2003 XML, a single-file Word format.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal static class WordMlFormat
    {
        private const string W = "http://schemas.microsoft.com/office/word/2003/wordml";
        private const string WX = "http://schemas.microsoft.com/office/word/2003/auxHint";
        private const string AML = "http://schemas.microsoft.com/aml/2001/core";
        private const string V = "urn:schemas-microsoft-com:vml";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static string Twips(double points)
        {
            return ((int)Math.Round(points * 20)).ToString(Inv);
        }

        private static double Points(string twips)
        {
            return string.IsNullOrEmpty(twips) ? 0 : double.Parse(twips, Inv) / 20.0;
        }

        #region write
        public static void Write(Document doc, Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false };
            using (XmlWriter x = XmlWriter.Create(stream, settings))
            {
                x.WriteStartDocument(true);
                x.WriteProcessingInstruction("mso-application", "progid=\"Word.Document\"");
                x.WriteStartElement("w", "wordDocument", W);
                x.WriteAttributeString("xmlns", "wx", null, WX);
                x.WriteAttributeString("xmlns", "aml", null, AML);
                x.WriteAttributeString("xmlns", "v", null, V);
                x.WriteAttributeString("xml", "space", null, "preserve");
                x.WriteStartElement("w", "body", W);
                int picture = 0;
                foreach (Section section in doc.Sections)
                {
                    x.WriteStartElement("wx", "sect", WX);
                    WriteBlocks(x, section.Body, ref picture);
                    WriteSectPr(x, section, ref picture);
                    x.WriteEndElement();
                }
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndDocument();
            }
        }

        private static void WriteBlocks(XmlWriter x, CompositeNode container, ref int picture)
        {
            if (container == null) return;
            foreach (Node n in container.ChildNodes)
            {
                if (n is Paragraph) WriteParagraph(x, (Paragraph)n, ref picture);
                else if (n is Table) WriteTable(x, (Table)n, ref picture);
            }
        }

        private static void WriteSectPr(XmlWriter x, Section section, ref int picture)
        {
            PageSetup ps = section.PageSetup;
            x.WriteStartElement("w", "sectPr", W);
            // Every header and footer is written with its content whether or not
            // IsLinkedToPrevious is set, and reading never sets that flag. A link therefore does
            // not survive a save and reload, whereas Aspose.Words keeps the link in the files it
            // saves.
            foreach (HeaderFooter hf in section.HeadersFooters)
            {
                x.WriteStartElement("w", hf.IsHeader ? "hdr" : "ftr", W);
                x.WriteAttributeString("w", "type", W, HeaderFooterTypeName(hf.HeaderFooterType));
                WriteBlocks(x, hf, ref picture);
                x.WriteEndElement();
            }
            x.WriteStartElement("w", "pgSz", W);
            x.WriteAttributeString("w", "w", W, Twips(ps.PageWidth));
            x.WriteAttributeString("w", "h", W, Twips(ps.PageHeight));
            x.WriteAttributeString("w", "code", W, ((int)ps.PaperSize).ToString(Inv));
            if (ps.Orientation == Orientation.Landscape) x.WriteAttributeString("w", "orient", W, "landscape");
            x.WriteEndElement();
            x.WriteStartElement("w", "pgMar", W);
            x.WriteAttributeString("w", "top", W, Twips(ps.TopMargin));
            x.WriteAttributeString("w", "right", W, Twips(ps.RightMargin));
            x.WriteAttributeString("w", "bottom", W, Twips(ps.BottomMargin));
            x.WriteAttributeString("w", "left", W, Twips(ps.LeftMargin));
            x.WriteAttributeString("w", "header", W, Twips(ps.HeaderDistance));
            x.WriteAttributeString("w", "footer", W, Twips(ps.FooterDistance));
            x.WriteEndElement();
            x.WriteEndElement();
        }

        private static string HeaderFooterTypeName(HeaderFooterType t)
        {
            switch (t)
            {
                case HeaderFooterType.HeaderFirst:
                case HeaderFooterType.FooterFirst:
                    return "first";
                case HeaderFooterType.HeaderEven:
                case HeaderFooterType.FooterEven:
                    return "even";
                default:
                    return "odd";
            }
        }

        private static void WriteParagraph(XmlWriter x, Paragraph p, ref int picture)
        {
            ParagraphFormat f = p.ParagraphFormat;
            x.WriteStartElement("w", "p", W);
            x.WriteStartElement("w", "pPr", W);
            if (f.KeepTogether) x.WriteElementString("w", "keepLines", W, string.Empty);
            if (f.OutlineLevel != OutlineLevel.BodyText) Val(x, "outlineLvl", ((int)f.OutlineLevel).ToString(Inv));
            x.WriteStartElement("w", "spacing", W);
            x.WriteAttributeString("w", "before", W, Twips(f.SpaceBefore));
            if (f.SpaceBeforeAuto) x.WriteAttributeString("w", "before-autospacing", W, "on");
            x.WriteEndElement();
            x.WriteStartElement("w", "ind", W);
            x.WriteAttributeString("w", "left", W, Twips(f.LeftIndent));
            x.WriteAttributeString("w", "right", W, Twips(f.RightIndent));
            if (f.FirstLineIndent >= 0) x.WriteAttributeString("w", "first-line", W, Twips(f.FirstLineIndent));
            else x.WriteAttributeString("w", "hanging", W, Twips(-f.FirstLineIndent));
            x.WriteEndElement();
            Val(x, "jc", f.Alignment == ParagraphAlignment.Center ? "center" : f.Alignment == ParagraphAlignment.Right ? "right"
                : f.Alignment == ParagraphAlignment.Justify ? "both" : "left");
            WriteRunProperties(x, p.ParagraphBreakFont);
            x.WriteEndElement();
            foreach (Node n in p.ChildNodes)
            {
                if (n is Run)
                {
                    Run r = (Run)n;
                    x.WriteStartElement("w", "r", W);
                    WriteRunProperties(x, r.Font);
                    x.WriteElementString("w", "t", W, r.Text);
                    x.WriteEndElement();
                }
                else if (n is BookmarkStart)
                {
                    Annotation(x, "Word.Bookmark.Start", ((BookmarkStart)n).Name);
                }
                else if (n is BookmarkEnd)
                {
                    Annotation(x, "Word.Bookmark.End", ((BookmarkEnd)n).Name);
                }
                else if (n is Shape)
                {
                    Shape s = (Shape)n;
                    string src = "wordml://" + (++picture).ToString("00000000", Inv) + ".png";
                    x.WriteStartElement("w", "r", W);
                    x.WriteStartElement("w", "pict", W);
                    x.WriteStartElement("w", "binData", W);
                    x.WriteAttributeString("w", "name", W, src);
                    x.WriteString(Convert.ToBase64String(s.ImageBytes ?? new byte[0]));
                    x.WriteEndElement();
                    x.WriteStartElement("v", "shape", V);
                    x.WriteAttributeString("style", string.Format(Inv, "width:{0}pt;height:{1}pt", s.Width, s.Height));
                    x.WriteStartElement("v", "imagedata", V);
                    x.WriteAttributeString("src", src);
                    x.WriteEndElement();
                    x.WriteEndElement();
                    x.WriteEndElement();
                    x.WriteEndElement();
                }
            }
            x.WriteEndElement();
        }

        private static void Annotation(XmlWriter x, string type, string name)
        {
            x.WriteStartElement("aml", "annotation", AML);
            x.WriteAttributeString("w", "type", W, type);
            x.WriteAttributeString("w", "name", W, name);
            x.WriteEndElement();
        }

        private static void Val(XmlWriter x, string element, string value)
        {
            x.WriteStartElement("w", element, W);
            x.WriteAttributeString("w", "val", W, value);
            x.WriteEndElement();
        }

        private static string Hex(Color c)
        {
            return c.IsEmpty ? "auto" : (c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"));
        }

        private static Color FromHex(string s)
        {
            if (string.IsNullOrEmpty(s) || s == "auto") return Color.Empty;
            int v = int.Parse(s, NumberStyles.HexNumber, Inv);
            return Color.FromArgb((v >> 16) & 255, (v >> 8) & 255, v & 255);
        }

        private static void WriteRunProperties(XmlWriter x, Font f)
        {
            x.WriteStartElement("w", "rPr", W);
            x.WriteStartElement("w", "rFonts", W);
            x.WriteAttributeString("w", "ascii", W, f.Name);
            x.WriteAttributeString("w", "fareast", W, f.Name);
            x.WriteAttributeString("w", "h-ansi", W, f.Name);
            x.WriteEndElement();
            if (f.Bold) x.WriteElementString("w", "b", W, string.Empty);
            if (f.Italic) x.WriteElementString("w", "i", W, string.Empty);
            Val(x, "color", Hex(f.Color));
            Val(x, "sz", ((int)Math.Round(f.Size * 2)).ToString(Inv));
            if (!f.HighlightColor.IsEmpty)
            {
                x.WriteStartElement("w", "shd", W);
                x.WriteAttributeString("w", "val", W, "clear");
                x.WriteAttributeString("w", "fill", W, Hex(f.HighlightColor));
                x.WriteEndElement();
            }
            if (f.Underline != Underline.None)
            {
                x.WriteStartElement("w", "u", W);
                x.WriteAttributeString("w", "val", W, "single");
                if (!f.UnderlineColor.IsEmpty) x.WriteAttributeString("w", "color", W, Hex(f.UnderlineColor));
                x.WriteEndElement();
            }
            x.WriteEndElement();
        }

        private static void WriteTable(XmlWriter x, Table t, ref int picture)
        {
            x.WriteStartElement("w", "tbl", W);
            x.WriteElementString("w", "tblPr", W, string.Empty);
            foreach (Row r in t.Rows)
            {
                x.WriteStartElement("w", "tr", W);
                x.WriteStartElement("w", "trPr", W);
                if (r.RowFormat.Height > 0)
                {
                    x.WriteStartElement("w", "trHeight", W);
                    x.WriteAttributeString("w", "val", W, Twips(r.RowFormat.Height));
                    x.WriteAttributeString("w", "h-rule", W, r.RowFormat.HeightRule == HeightRule.Exactly ? "exact"
                        : r.RowFormat.HeightRule == HeightRule.AtLeast ? "at-least" : "auto");
                    x.WriteEndElement();
                }
                Val(x, "jc", r.RowFormat.Alignment == RowAlignment.Center ? "center" : r.RowFormat.Alignment == RowAlignment.Right ? "right" : "left");
                x.WriteEndElement();
                foreach (Cell c in r.Cells)
                {
                    CellFormat cf = c.CellFormat;
                    x.WriteStartElement("w", "tc", W);
                    x.WriteStartElement("w", "tcPr", W);
                    x.WriteStartElement("w", "tcW", W);
                    x.WriteAttributeString("w", "w", W, Twips(cf.Width));
                    x.WriteAttributeString("w", "type", W, "dxa");
                    x.WriteEndElement();
                    if (cf.HorizontalMerge != CellMerge.None) Val(x, "hmerge", cf.HorizontalMerge == CellMerge.First ? "restart" : "continue");
                    if (cf.VerticalMerge != CellMerge.None) Val(x, "vmerge", cf.VerticalMerge == CellMerge.First ? "restart" : "continue");
                    x.WriteStartElement("w", "tcBorders", W);
                    foreach (BorderType bt in new[] { BorderType.Top, BorderType.Left, BorderType.Bottom, BorderType.Right })
                    {
                        x.WriteStartElement("w", bt.ToString().ToLowerInvariant(), W);
                        x.WriteAttributeString("w", "val", W, cf.Borders[bt].LineStyle == LineStyle.None ? "nil" : "single");
                        x.WriteEndElement();
                    }
                    x.WriteEndElement();
                    Val(x, "vAlign", cf.VerticalAlignment == CellVerticalAlignment.Center ? "center" : cf.VerticalAlignment == CellVerticalAlignment.Bottom ? "bottom" : "top");
                    x.WriteEndElement();
                    WriteBlocks(x, c, ref picture);
                    if (!c.ChildNodes.OfType<Paragraph>().Any()) x.WriteElementString("w", "p", W, string.Empty);
                    x.WriteEndElement();
                }
                x.WriteEndElement();
            }
            x.WriteEndElement();
        }
        #endregion

        #region read
        public static void Read(Document doc, Stream stream)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            try
            {
                xml.Load(stream);
            }
            catch (XmlException e)
            {
                // A file that is not XML, such as a binary DOC or a DOCX package, fails here with
                // NotSupportedException. Aspose.Words would load those formats instead.
                throw new NotSupportedException("Only Word documents saved as WordprocessingML XML can be opened here.", e);
            }
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("w", W);
            ns.AddNamespace("wx", WX);
            ns.AddNamespace("aml", AML);
            ns.AddNamespace("v", V);
            XmlElement body = xml.SelectSingleNode("/w:wordDocument/w:body", ns) as XmlElement;
            if (body == null) throw new NotSupportedException("The file is not a WordprocessingML document.");
            XmlNodeList sects = body.SelectNodes("wx:sect", ns);
            // Sections come only from the wx:sect wrappers that Write emits, and a body without
            // them is read as one section. Section properties stored inside a paragraph's
            // properties are not read, while Aspose.Words starts a new section at each of those.
            if (sects.Count == 0) ReadSection(doc, body, ns);
            foreach (XmlElement sect in sects) ReadSection(doc, sect, ns);
        }

        private static string Attr(XmlElement e, string name)
        {
            return e == null ? null : e.GetAttribute(name, W);
        }

        private static void ReadSection(Document doc, XmlElement sect, XmlNamespaceManager ns)
        {
            Section section = new Section(doc);
            doc.AppendChild(section);
            Body body = new Body(doc);
            section.AppendChild(body);
            ReadBlocks(doc, body, sect, ns);
            if (!body.HasChildNodes) body.AppendChild(new Paragraph(doc));
            XmlElement sectPr = sect.SelectSingleNode("w:sectPr", ns) as XmlElement;
            if (sectPr == null) return;
            foreach (XmlElement hf in sectPr.SelectNodes("w:hdr|w:ftr", ns))
            {
                bool header = hf.LocalName == "hdr";
                string t = Attr(hf, "type");
                HeaderFooterType type = t == "first" ? (header ? HeaderFooterType.HeaderFirst : HeaderFooterType.FooterFirst)
                    : t == "even" ? (header ? HeaderFooterType.HeaderEven : HeaderFooterType.FooterEven)
                    : (header ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary);
                HeaderFooter node = new HeaderFooter(doc, type);
                section.AppendChild(node);
                ReadBlocks(doc, node, hf, ns);
            }
            PageSetup ps = section.PageSetup;
            XmlElement pgSz = sectPr.SelectSingleNode("w:pgSz", ns) as XmlElement;
            if (pgSz != null)
            {
                string code = Attr(pgSz, "code");
                if (!string.IsNullOrEmpty(code)) ps.PaperSize = (PaperSize)int.Parse(code, Inv);
                if (Attr(pgSz, "orient") == "landscape") ps.Orientation = Orientation.Landscape;
                ps.PageWidth = Points(Attr(pgSz, "w"));
                ps.PageHeight = Points(Attr(pgSz, "h"));
            }
            XmlElement pgMar = sectPr.SelectSingleNode("w:pgMar", ns) as XmlElement;
            if (pgMar != null)
            {
                ps.TopMargin = Points(Attr(pgMar, "top"));
                ps.RightMargin = Points(Attr(pgMar, "right"));
                ps.BottomMargin = Points(Attr(pgMar, "bottom"));
                ps.LeftMargin = Points(Attr(pgMar, "left"));
                ps.HeaderDistance = Points(Attr(pgMar, "header"));
                ps.FooterDistance = Points(Attr(pgMar, "footer"));
            }
        }

        private static void ReadBlocks(Document doc, CompositeNode target, XmlElement source, XmlNamespaceManager ns)
        {
            foreach (XmlNode child in source.ChildNodes)
            {
                XmlElement e = child as XmlElement;
                if (e == null || e.NamespaceURI != W) continue;
                if (e.LocalName == "p") target.AppendChild(ReadParagraph(doc, e, ns));
                else if (e.LocalName == "tbl") target.AppendChild(ReadTable(doc, e, ns));
            }
        }

        private static Paragraph ReadParagraph(Document doc, XmlElement p, XmlNamespaceManager ns)
        {
            Paragraph para = new Paragraph(doc);
            ParagraphFormat f = para.ParagraphFormat;
            XmlElement pPr = p.SelectSingleNode("w:pPr", ns) as XmlElement;
            if (pPr != null)
            {
                f.KeepTogether = pPr.SelectSingleNode("w:keepLines", ns) != null;
                XmlElement outline = pPr.SelectSingleNode("w:outlineLvl", ns) as XmlElement;
                if (outline != null) f.OutlineLevel = (OutlineLevel)int.Parse(Attr(outline, "val"), Inv);
                XmlElement spacing = pPr.SelectSingleNode("w:spacing", ns) as XmlElement;
                if (spacing != null)
                {
                    f.SpaceBefore = Points(Attr(spacing, "before"));
                    f.SpaceBeforeAuto = Attr(spacing, "before-autospacing") == "on";
                }
                XmlElement ind = pPr.SelectSingleNode("w:ind", ns) as XmlElement;
                if (ind != null)
                {
                    f.LeftIndent = Points(Attr(ind, "left"));
                    f.RightIndent = Points(Attr(ind, "right"));
                    f.FirstLineIndent = ind.HasAttribute("hanging", W) ? -Points(Attr(ind, "hanging")) : Points(Attr(ind, "first-line"));
                }
                string jc = Attr(pPr.SelectSingleNode("w:jc", ns) as XmlElement, "val");
                f.Alignment = jc == "center" ? ParagraphAlignment.Center : jc == "right" ? ParagraphAlignment.Right
                    : jc == "both" ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
                ReadRunProperties(pPr.SelectSingleNode("w:rPr", ns) as XmlElement, para.ParagraphBreakFont, ns);
            }
            // Only bookmark annotations, text runs and pictures that are direct children of the
            // paragraph are kept. Elements such as hyperlinks or simple fields are skipped
            // together with the runs inside them, which Aspose.Words would load.
            foreach (XmlNode child in p.ChildNodes)
            {
                XmlElement e = child as XmlElement;
                if (e == null) continue;
                if (e.NamespaceURI == AML && e.LocalName == "annotation")
                {
                    string type = Attr(e, "type");
                    if (type == "Word.Bookmark.Start") para.AppendChild(new BookmarkStart(doc, Attr(e, "name")));
                    else if (type == "Word.Bookmark.End") para.AppendChild(new BookmarkEnd(doc, Attr(e, "name")));
                }
                else if (e.NamespaceURI == W && e.LocalName == "r")
                {
                    XmlElement bin = e.SelectSingleNode("w:pict/w:binData", ns) as XmlElement;
                    if (bin != null)
                    {
                        Shape s = new Shape(doc);
                        s.ImageBytes = Convert.FromBase64String(bin.InnerText);
                        XmlElement shape = e.SelectSingleNode("w:pict/v:shape", ns) as XmlElement;
                        if (shape != null)
                        {
                            foreach (string part in shape.GetAttribute("style").Split(';'))
                            {
                                string[] kv = part.Split(':');
                                if (kv.Length != 2) continue;
                                double value = double.Parse(kv[1].Replace("pt", string.Empty), Inv);
                                if (kv[0].Trim() == "width") s.Width = value;
                                if (kv[0].Trim() == "height") s.Height = value;
                            }
                        }
                        para.AppendChild(s);
                        continue;
                    }
                    // Only the w:t texts of the run are joined, so tabs, breaks and other run
                    // content elements are dropped. Aspose.Words keeps them as characters in the
                    // run text.
                    Run run = new Run(doc, string.Concat(e.SelectNodes("w:t", ns).Cast<XmlNode>().Select(t => t.InnerText)));
                    ReadRunProperties(e.SelectSingleNode("w:rPr", ns) as XmlElement, run.Font, ns);
                    para.AppendChild(run);
                }
            }
            return para;
        }

        private static void ReadRunProperties(XmlElement rPr, Font f, XmlNamespaceManager ns)
        {
            if (rPr == null) return;
            XmlElement fonts = rPr.SelectSingleNode("w:rFonts", ns) as XmlElement;
            if (fonts != null)
            {
                string name = Attr(fonts, "fareast");
                f.Name = string.IsNullOrEmpty(name) ? Attr(fonts, "ascii") : name;
            }
            f.Bold = rPr.SelectSingleNode("w:b", ns) != null;
            f.Italic = rPr.SelectSingleNode("w:i", ns) != null;
            f.Color = FromHex(Attr(rPr.SelectSingleNode("w:color", ns) as XmlElement, "val"));
            string sz = Attr(rPr.SelectSingleNode("w:sz", ns) as XmlElement, "val");
            if (!string.IsNullOrEmpty(sz)) f.Size = double.Parse(sz, Inv) / 2.0;
            f.HighlightColor = FromHex(Attr(rPr.SelectSingleNode("w:shd", ns) as XmlElement, "fill"));
            XmlElement u = rPr.SelectSingleNode("w:u", ns) as XmlElement;
            // Every underline value other than none becomes Single, because this stub's Underline
            // has no other styles. Aspose.Words reads double, dotted and other underline styles as
            // they are.
            f.Underline = u != null && Attr(u, "val") != "none" ? Underline.Single : Underline.None;
            if (u != null) f.UnderlineColor = FromHex(Attr(u, "color"));
        }

        private static Table ReadTable(Document doc, XmlElement tbl, XmlNamespaceManager ns)
        {
            Table table = new Table(doc);
            foreach (XmlElement tr in tbl.SelectNodes("w:tr", ns))
            {
                Row row = new Row(doc);
                table.AppendChild(row);
                XmlElement height = tr.SelectSingleNode("w:trPr/w:trHeight", ns) as XmlElement;
                if (height != null)
                {
                    row.RowFormat.Height = Points(Attr(height, "val"));
                    string rule = Attr(height, "h-rule");
                    row.RowFormat.HeightRule = rule == "exact" ? HeightRule.Exactly : rule == "at-least" ? HeightRule.AtLeast : HeightRule.Auto;
                }
                string jc = Attr(tr.SelectSingleNode("w:trPr/w:jc", ns) as XmlElement, "val");
                row.RowFormat.Alignment = jc == "center" ? RowAlignment.Center : jc == "right" ? RowAlignment.Right : RowAlignment.Left;
                foreach (XmlElement tc in tr.SelectNodes("w:tc", ns))
                {
                    Cell cell = new Cell(doc);
                    row.AppendChild(cell);
                    CellFormat cf = cell.CellFormat;
                    cf.Width = Points(Attr(tc.SelectSingleNode("w:tcPr/w:tcW", ns) as XmlElement, "w"));
                    string h = Attr(tc.SelectSingleNode("w:tcPr/w:hmerge", ns) as XmlElement, "val");
                    cf.HorizontalMerge = h == "restart" ? CellMerge.First : h == "continue" ? CellMerge.Previous : CellMerge.None;
                    string v = Attr(tc.SelectSingleNode("w:tcPr/w:vmerge", ns) as XmlElement, "val");
                    cf.VerticalMerge = v == "restart" ? CellMerge.First : v == "continue" ? CellMerge.Previous : CellMerge.None;
                    foreach (BorderType bt in Enum.GetValues(typeof(BorderType)))
                    {
                        string line = Attr(tc.SelectSingleNode("w:tcPr/w:tcBorders/w:" + bt.ToString().ToLowerInvariant(), ns) as XmlElement, "val");
                        // A missing, nil or none border reads as no line, and every other value
                        // reads as Single, so styles such as double are lost. Aspose.Words keeps
                        // each border's own line style.
                        cf.Borders[bt].LineStyle = string.IsNullOrEmpty(line) || line == "nil" || line == "none" ? LineStyle.None : LineStyle.Single;
                    }
                    string va = Attr(tc.SelectSingleNode("w:tcPr/w:vAlign", ns) as XmlElement, "val");
                    cf.VerticalAlignment = va == "center" ? CellVerticalAlignment.Center : va == "bottom" ? CellVerticalAlignment.Bottom : CellVerticalAlignment.Top;
                    ReadBlocks(doc, cell, tc, ns);
                }
            }
            return table;
        }
        #endregion
    }
}
