// Stand-in for Aspose.Words: the document tree (document, sections, paragraphs, runs, tables, bookmarks, headers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Words
{
    public abstract class Node
    {
        private Document document;

        protected Node(Document doc)
        {
            document = doc;
        }

        public Document Document
        {
            get { return document ?? this as Document; }
            internal set { document = value; }
        }

        public CompositeNode ParentNode { get; internal set; }

        public Node NextSibling
        {
            get
            {
                if (ParentNode == null) return null;
                int i = ParentNode.ChildNodes.IndexOf(this);
                return i + 1 < ParentNode.ChildNodes.Count ? ParentNode.ChildNodes[i + 1] : null;
            }
        }

        public Node PreviousSibling
        {
            get
            {
                if (ParentNode == null) return null;
                int i = ParentNode.ChildNodes.IndexOf(this);
                return i > 0 ? ParentNode.ChildNodes[i - 1] : null;
            }
        }

        public void Remove()
        {
            if (ParentNode != null) ParentNode.ChildNodes.Remove(this);
        }

        public virtual string GetText()
        {
            return string.Empty;
        }

        public Node Clone(bool isCloneChildren)
        {
            Node copy = (Node)MemberwiseClone();
            copy.ParentNode = null;
            copy.CopyState(this, isCloneChildren);
            return copy;
        }

        /// <summary>Gives a fresh clone its own format objects and (when asked) copies of the children.</summary>
        internal virtual void CopyState(Node source, bool isCloneChildren)
        {
        }

        internal IEnumerable<Node> SelfAndDescendants()
        {
            yield return this;
            CompositeNode composite = this as CompositeNode;
            if (composite == null) yield break;
            foreach (Node child in composite.ChildNodes.ToList())
                foreach (Node n in child.SelfAndDescendants())
                    yield return n;
        }
    }

    public class NodeCollection : IEnumerable<Node>
    {
        private readonly CompositeNode owner;
        private readonly List<Node> items = new List<Node>();

        internal NodeCollection(CompositeNode owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Node this[int index]
        {
            get { return items[index]; }
        }

        public Node Add(Node node)
        {
            return Insert(items.Count, node);
        }

        public Node Insert(int index, Node node)
        {
            // Aspose.Words throws when a node created for another document is inserted, or when a
            // node type is not allowed under the parent. This stub has neither check: it inserts
            // any node under any composite and reassigns the node's Document to the owner's.
            if (node.ParentNode != null) node.Remove();
            node.ParentNode = owner;
            if (owner.Document != null) node.Document = owner.Document;
            items.Insert(index, node);
            return node;
        }

        public void Remove(Node node)
        {
            if (items.Remove(node)) node.ParentNode = null;
        }

        public void RemoveAt(int index)
        {
            Remove(items[index]);
        }

        public void Clear()
        {
            foreach (Node n in items) n.ParentNode = null;
            items.Clear();
        }

        public int IndexOf(Node node)
        {
            return items.IndexOf(node);
        }

        public Node[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator<Node> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public abstract class CompositeNode : Node
    {
        private NodeCollection childNodes;

        protected CompositeNode(Document doc) : base(doc)
        {
            childNodes = new NodeCollection(this);
        }

        public NodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public Node FirstChild
        {
            get { return childNodes.Count > 0 ? childNodes[0] : null; }
        }

        public Node LastChild
        {
            get { return childNodes.Count > 0 ? childNodes[childNodes.Count - 1] : null; }
        }

        public bool HasChildNodes
        {
            get { return childNodes.Count > 0; }
        }

        public Node AppendChild(Node newChild)
        {
            return childNodes.Add(newChild);
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            // A refChild that is not a child of this node gives index -1, so the new node goes
            // first. The same case in InsertBefore passes -1 to List.Insert and throws
            // ArgumentOutOfRangeException. Aspose.Words rejects a reference node that is not a
            // child in both methods.
            int i = refChild == null ? -1 : childNodes.IndexOf(refChild);
            return childNodes.Insert(i + 1, newChild);
        }

        public Node InsertBefore(Node newChild, Node refChild)
        {
            int i = refChild == null ? childNodes.Count : childNodes.IndexOf(refChild);
            return childNodes.Insert(i, newChild);
        }

        public Node RemoveChild(Node oldChild)
        {
            childNodes.Remove(oldChild);
            return oldChild;
        }

        /// <summary>
        /// Child texts are joined with no separators except the carriage return that Paragraph
        /// adds. Aspose.Words also ends each cell and row with a cell-end character and each
        /// section with a page-break character.
        /// </summary>
        public override string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Node n in childNodes) sb.Append(n.GetText());
            return sb.ToString();
        }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            childNodes = new NodeCollection(this);
            if (!isCloneChildren) return;
            foreach (Node child in ((CompositeNode)source).ChildNodes)
                childNodes.Add(child.Clone(true));
        }
    }

    public class Document : CompositeNode
    {
        public Document() : base(null)
        {
            Section section = new Section(this);
            AppendChild(section);
            section.AppendChild(new Body(this));
            section.Body.AppendChild(new Paragraph(this));
        }

        /// <summary>
        /// Only WordprocessingML 2003 XML can be opened here, and other input makes
        /// WordMlFormat.Read throw NotSupportedException. Aspose.Words detects and loads formats
        /// such as DOC, DOCX and RTF.
        /// </summary>
        public Document(string fileName) : base(null)
        {
            using (FileStream fs = File.OpenRead(fileName))
                WordMlFormat.Read(this, fs);
        }

        public Document(Stream stream) : base(null)
        {
            stream.Position = 0;
            WordMlFormat.Read(this, stream);
        }

        public IEnumerable<Section> Sections
        {
            get { return ChildNodes.OfType<Section>(); }
        }

        public Section FirstSection
        {
            get { return Sections.FirstOrDefault(); }
        }

        public Section LastSection
        {
            get { return Sections.LastOrDefault(); }
        }

        public Range Range
        {
            get { return new Range(this); }
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Save(fs, saveFormat);
        }

        /// <summary>
        /// Aspose.Words picks the save format from the file extension. Here every name is saved
        /// with SaveFormat.Doc, which the other overload writes as XML.
        /// </summary>
        public void Save(string fileName)
        {
            Save(fileName, SaveFormat.Doc);
        }

        /// <summary>
        /// The save format is ignored and WordprocessingML 2003 XML is always written. A file saved
        /// as SaveFormat.Doc is therefore XML text, not the binary DOC that Aspose.Words writes.
        /// </summary>
        public void Save(Stream stream, SaveFormat saveFormat)
        {
            WordMlFormat.Write(this, stream);
        }
    }

    public class Section : CompositeNode
    {
        private PageSetup pageSetup = new PageSetup();

        public Section(Document doc) : base(doc)
        {
            HeadersFooters = new HeaderFooterCollection(this);
        }

        public Body Body
        {
            get { return ChildNodes.OfType<Body>().FirstOrDefault(); }
        }

        public PageSetup PageSetup
        {
            get { return pageSetup; }
        }

        public HeaderFooterCollection HeadersFooters { get; private set; }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            base.CopyState(source, isCloneChildren);
            pageSetup = ((Section)source).pageSetup.Clone();
            HeadersFooters = new HeaderFooterCollection(this);
        }
    }

    public class Body : CompositeNode
    {
        public Body(Document doc) : base(doc)
        {
        }
    }

    public class HeaderFooter : CompositeNode
    {
        public HeaderFooter(Document doc, HeaderFooterType headerFooterType) : base(doc)
        {
            HeaderFooterType = headerFooterType;
        }

        public HeaderFooterType HeaderFooterType { get; private set; }

        public bool IsHeader
        {
            get
            {
                return HeaderFooterType == HeaderFooterType.HeaderPrimary || HeaderFooterType == HeaderFooterType.HeaderFirst
                    || HeaderFooterType == HeaderFooterType.HeaderEven;
            }
        }

        public bool IsLinkedToPrevious { get; set; }
    }

    /// <summary>The headers and footers of a section; they are child nodes of the section.</summary>
    public class HeaderFooterCollection : IEnumerable<HeaderFooter>
    {
        private readonly Section section;

        internal HeaderFooterCollection(Section section)
        {
            this.section = section;
        }

        private List<HeaderFooter> Items
        {
            get { return section.ChildNodes.OfType<HeaderFooter>().ToList(); }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public HeaderFooter this[int index]
        {
            get { return Items[index]; }
        }

        public HeaderFooter this[HeaderFooterType headerFooterType]
        {
            get { return Items.FirstOrDefault(h => h.HeaderFooterType == headerFooterType); }
        }

        public void Add(HeaderFooter headerFooter)
        {
            section.AppendChild(headerFooter);
        }

        /// <summary>Links every header and footer of the section to the previous section's (or unlinks them).</summary>
        public void LinkToPrevious(bool isLinkToPrevious)
        {
            foreach (HeaderFooter hf in Items) hf.IsLinkedToPrevious = isLinkToPrevious;
        }

        public IEnumerator<HeaderFooter> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Paragraph : CompositeNode
    {
        private ParagraphFormat paragraphFormat = new ParagraphFormat();
        private Font paragraphBreakFont = new Font();

        public Paragraph(Document doc) : base(doc)
        {
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return paragraphFormat; }
        }

        public Font ParagraphBreakFont
        {
            get { return paragraphBreakFont; }
        }

        public IEnumerable<Run> Runs
        {
            get { return ChildNodes.OfType<Run>(); }
        }

        public override string GetText()
        {
            return base.GetText() + "\r";
        }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            base.CopyState(source, isCloneChildren);
            paragraphFormat = ((Paragraph)source).paragraphFormat.Clone();
            paragraphBreakFont = ((Paragraph)source).paragraphBreakFont.Clone();
        }
    }

    public class Run : Node
    {
        private Font font = new Font();

        public Run(Document doc) : base(doc)
        {
            Text = string.Empty;
        }

        public Run(Document doc, string text) : base(doc)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; set; }

        public Font Font
        {
            get { return font; }
            internal set { font = value; }
        }

        public override string GetText()
        {
            return Text;
        }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            font = ((Run)source).font.Clone();
        }
    }

    public class BookmarkStart : Node
    {
        public BookmarkStart(Document doc, string name) : base(doc)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Bookmark Bookmark
        {
            get { return new Bookmark(this); }
        }
    }

    public class BookmarkEnd : Node
    {
        public BookmarkEnd(Document doc, string name) : base(doc)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>A named stretch of the document between a BookmarkStart and the BookmarkEnd of the same name.</summary>
    public class Bookmark
    {
        private readonly BookmarkStart start;

        internal Bookmark(BookmarkStart start)
        {
            this.start = start;
        }

        public string Name
        {
            get { return start.Name; }
        }

        public BookmarkStart BookmarkStart
        {
            get { return start; }
        }

        public BookmarkEnd BookmarkEnd
        {
            get
            {
                return start.Document.SelfAndDescendants().OfType<BookmarkEnd>().FirstOrDefault(e => e.Name == start.Name);
            }
        }

        /// <summary>The runs between start and end, in document order.</summary>
        private List<Run> InnerRuns()
        {
            List<Run> runs = new List<Run>();
            bool inside = false;
            foreach (Node n in start.Document.SelfAndDescendants())
            {
                if (n == start) { inside = true; continue; }
                if (!inside) continue;
                BookmarkEnd end = n as BookmarkEnd;
                if (end != null && end.Name == start.Name) break;
                if (n is Run) runs.Add((Run)n);
            }
            return runs;
        }

        public string Text
        {
            get { return string.Concat(InnerRuns().Select(r => r.Text)); }
            set
            {
                List<Run> runs = InnerRuns();
                Run first = runs.FirstOrDefault();
                foreach (Run r in runs) r.Remove();
                Run run = new Run(start.Document, value);
                if (first != null) run.Font = first.Font.Clone();
                start.ParentNode.InsertAfter(run, start);
            }
        }

        public void Remove()
        {
            BookmarkEnd end = BookmarkEnd;
            start.Remove();
            if (end != null) end.Remove();
        }
    }

    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        private readonly List<Bookmark> items;

        internal BookmarkCollection(Node root)
        {
            items = root.SelfAndDescendants().OfType<BookmarkStart>().Select(s => new Bookmark(s)).ToList();
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Bookmark this[int index]
        {
            get { return items[index]; }
        }

        public Bookmark this[string bookmarkName]
        {
            get { return items.FirstOrDefault(b => string.Equals(b.Name, bookmarkName, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<Bookmark> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Range
    {
        private readonly Node node;

        internal Range(Node node)
        {
            this.node = node;
        }

        public BookmarkCollection Bookmarks
        {
            get { return new BookmarkCollection(node); }
        }

        public string Text
        {
            get { return node.GetText(); }
        }
    }
}

namespace Aspose.Words.Tables
{
    public class Table : CompositeNode
    {
        public Table(Document doc) : base(doc)
        {
        }

        public IEnumerable<Row> Rows
        {
            get { return ChildNodes.OfType<Row>(); }
        }

        public Row FirstRow
        {
            get { return Rows.FirstOrDefault(); }
        }
    }

    public class Row : CompositeNode
    {
        private RowFormat rowFormat = new RowFormat();

        public Row(Document doc) : base(doc)
        {
        }

        public RowFormat RowFormat
        {
            get { return rowFormat; }
        }

        public IEnumerable<Cell> Cells
        {
            get { return ChildNodes.OfType<Cell>(); }
        }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            base.CopyState(source, isCloneChildren);
            rowFormat = ((Row)source).rowFormat.Clone();
        }
    }

    public class Cell : CompositeNode
    {
        private CellFormat cellFormat = new CellFormat();

        public Cell(Document doc) : base(doc)
        {
        }

        public CellFormat CellFormat
        {
            get { return cellFormat; }
        }

        public IEnumerable<Paragraph> Paragraphs
        {
            get { return ChildNodes.OfType<Paragraph>(); }
        }

        internal override void CopyState(Node source, bool isCloneChildren)
        {
            base.CopyState(source, isCloneChildren);
            cellFormat = ((Cell)source).cellFormat.Clone();
        }
    }
}

namespace Aspose.Words.Drawing
{
    /// <summary>An inline picture.</summary>
    public class Shape : Node
    {
        public Shape(Document doc) : base(doc)
        {
        }

        /// <summary>
        /// The image bytes sit directly on the shape here. In Aspose.Words they are reached through
        /// Shape.ImageData, and the Shape constructor also takes a ShapeType.
        /// </summary>
        public byte[] ImageBytes { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
