// Stand-in for Aspose.Words: DocumentBuilder, a cursor that writes text, paragraphs, tables and pictures into a Document.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private readonly Document document;
        private Paragraph paragraph;
        /// <summary>The node the cursor stands before; null when it is at the end of the paragraph.</summary>
        private Node beforeNode;
        private Table table;
        private Row row;
        private readonly Font font = new Font();
        private readonly ParagraphFormat paragraphFormat = new ParagraphFormat();
        private readonly CellFormat cellFormat = new CellFormat();
        private readonly RowFormat rowFormat = new RowFormat();

        /// <summary>
        /// Unlike Aspose.Words, whose constructor puts the cursor at the start of the document,
        /// this stub puts it at the end of the last paragraph of the last section.
        /// </summary>
        public DocumentBuilder(Document doc)
        {
            document = doc;
            Section last = doc.LastSection;
            paragraph = last.Body.ChildNodes.OfType<Paragraph>().LastOrDefault();
            if (paragraph == null) paragraph = (Paragraph)last.Body.AppendChild(new Paragraph(doc));
        }

        public Document Document
        {
            get { return document; }
        }

        public Font Font
        {
            get { return font; }
        }

        public Underline Underline
        {
            get { return font.Underline; }
            set { font.Underline = value; }
        }

        public bool Bold
        {
            get { return font.Bold; }
            set { font.Bold = value; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return paragraphFormat; }
        }

        public CellFormat CellFormat
        {
            get { return cellFormat; }
        }

        public RowFormat RowFormat
        {
            get { return rowFormat; }
        }

        public PageSetup PageSetup
        {
            get { return CurrentSection.PageSetup; }
        }

        public Section CurrentSection
        {
            get
            {
                Node n = paragraph;
                while (n != null && !(n is Section)) n = n.ParentNode;
                return (Section)n ?? document.LastSection;
            }
        }

        public Paragraph CurrentParagraph
        {
            get { return paragraph; }
        }

        public Node CurrentNode
        {
            get { return beforeNode; }
        }

        private void ApplyParagraphFormat()
        {
            CopyParagraphFormat(paragraphFormat, paragraph.ParagraphFormat);
        }

        private static void CopyParagraphFormat(ParagraphFormat from, ParagraphFormat to)
        {
            // Only these eight paragraph settings carry over to the document in this stub; the
            // library applies the whole builder ParagraphFormat.
            to.Alignment = from.Alignment;
            to.FirstLineIndent = from.FirstLineIndent;
            to.LeftIndent = from.LeftIndent;
            to.RightIndent = from.RightIndent;
            to.SpaceBefore = from.SpaceBefore;
            to.SpaceBeforeAuto = from.SpaceBeforeAuto;
            to.KeepTogether = from.KeepTogether;
            to.OutlineLevel = from.OutlineLevel;
        }

        private void InsertInline(Node node)
        {
            paragraph.InsertBefore(node, beforeNode);
        }

        /// <summary>Writes text at the cursor in the current font; a line feed starts a new paragraph.</summary>
        public void Write(string text)
        {
            string[] lines = Regex.Split(text ?? string.Empty, "\r\n|\r|\n");
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) InsertParagraph();
                ApplyParagraphFormat();
                if (lines[i].Length == 0) continue;
                Run run = new Run(document, lines[i]);
                run.Font = font.Clone();
                InsertInline(run);
            }
        }

        public void Writeln(string text)
        {
            Write(text);
            InsertParagraph();
        }

        /// <summary>Ends the current paragraph; what stands after the cursor moves into the new one.</summary>
        public Paragraph InsertParagraph()
        {
            ApplyParagraphFormat();
            Paragraph next = new Paragraph(document);
            CopyParagraphFormat(paragraphFormat, next.ParagraphFormat);
            paragraph.ParentNode.InsertAfter(next, paragraph);
            while (beforeNode != null)
            {
                Node move = beforeNode;
                beforeNode = move.NextSibling;
                next.AppendChild(move);
            }
            paragraph = next;
            return next;
        }

        public Table StartTable()
        {
            table = new Table(document);
            paragraph.ParentNode.InsertBefore(table, paragraph);
            row = null;
            return table;
        }

        public Cell InsertCell()
        {
            if (table == null) StartTable();
            if (row == null)
            {
                row = new Row(document);
                table.AppendChild(row);
            }
            Cell cell = new Cell(document);
            // Only width, vertical alignment, merges and border line styles reach the new cell
            // here; the library applies the builder's whole CellFormat.
            CellFormat snapshot = cellFormat.Clone();
            cell.CellFormat.Width = snapshot.Width;
            cell.CellFormat.VerticalAlignment = snapshot.VerticalAlignment;
            cell.CellFormat.HorizontalMerge = snapshot.HorizontalMerge;
            cell.CellFormat.VerticalMerge = snapshot.VerticalMerge;
            foreach (BorderType t in Enum.GetValues(typeof(BorderType)))
                cell.CellFormat.Borders[t].LineStyle = snapshot.Borders[t].LineStyle;
            row.AppendChild(cell);
            paragraph = (Paragraph)cell.AppendChild(new Paragraph(document));
            beforeNode = null;
            return cell;
        }

        public Row EndRow()
        {
            Row ended = row;
            if (ended != null)
            {
                ended.RowFormat.Alignment = rowFormat.Alignment;
                ended.RowFormat.Height = rowFormat.Height;
                ended.RowFormat.HeightRule = rowFormat.HeightRule;
            }
            row = null;
            return ended;
        }

        /// <summary>Closes the table and puts the cursor in the paragraph that follows it.</summary>
        public Table EndTable()
        {
            Table ended = table;
            if (ended != null)
            {
                Paragraph after = ended.NextSibling as Paragraph;
                if (after == null)
                {
                    after = new Paragraph(document);
                    ended.ParentNode.InsertAfter(after, ended);
                }
                paragraph = after;
                beforeNode = null;
            }
            table = null;
            row = null;
            return ended;
        }

        public void MoveTo(Node node)
        {
            Paragraph target = node as Paragraph;
            if (target != null)
            {
                paragraph = target;
                beforeNode = null;
                return;
            }
            paragraph = (Paragraph)node.ParentNode;
            beforeNode = node;
        }

        public void MoveToDocumentEnd()
        {
            paragraph = document.LastSection.Body.ChildNodes.OfType<Paragraph>().Last();
            beforeNode = null;
        }

        /// <summary>Puts the cursor just inside the start of the bookmark.</summary>
        public bool MoveToBookmark(string bookmarkName)
        {
            Bookmark bookmark = document.Range.Bookmarks[bookmarkName];
            if (bookmark == null) return false;
            BookmarkStart start = bookmark.BookmarkStart;
            paragraph = (Paragraph)start.ParentNode;
            beforeNode = start.NextSibling;
            return true;
        }

        public Shape InsertImage(string fileName, double width, double height)
        {
            return InsertImage(File.ReadAllBytes(fileName), width, height);
        }

        public Shape InsertImage(Stream stream, double width, double height)
        {
            MemoryStream ms = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(ms);
            return InsertImage(ms.ToArray(), width, height);
        }

        public Shape InsertImage(byte[] imageBytes, double width, double height)
        {
            Shape shape = new Shape(document);
            shape.ImageBytes = imageBytes;
            shape.Width = width;
            shape.Height = height;
            InsertInline(shape);
            return shape;
        }

        /// <summary>Inserts the text of the HTML fragment; table rows and cells become a table.</summary>
        public void InsertHtml(string html)
        {
            // Unlike the library's HTML import, this stub keeps no formatting, images or lists: it
            // drops all tags and decodes entities, and only tr and td or th elements make a table.
            MatchCollection rows = Regex.Matches(html ?? string.Empty, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (rows.Count == 0)
            {
                Write(System.Net.WebUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]+>", string.Empty)));
                return;
            }
            StartTable();
            foreach (Match r in rows)
            {
                foreach (Match c in Regex.Matches(r.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                {
                    InsertCell();
                    Write(System.Net.WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", string.Empty)));
                }
                EndRow();
            }
            EndTable();
        }
    }
}
