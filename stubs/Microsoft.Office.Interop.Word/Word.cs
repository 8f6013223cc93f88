// Stand-in for Word automation: documents are plain text files; Compare marks the lines deleted and inserted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatText = 2
    }

    public enum WdCompareTarget
    {
        wdCompareTargetSelected = 0,
        wdCompareTargetCurrent = 1,
        wdCompareTargetNew = 2
    }

    public class Window
    {
        public string Caption { get; set; }
    }

    public class Range
    {
        public string Text { get; set; }
    }

    public class Application
    {
        private readonly Documents documents;
        private readonly Window activeWindow = new Window();

        public Application()
        {
            documents = new Documents(this);
        }

        public Documents Documents
        {
            get { return documents; }
        }

        public bool Visible { get; set; }

        public string Caption { get; set; }

        public Window ActiveWindow
        {
            get { return activeWindow; }
        }

        public Document ActiveDocument
        {
            // With no document open this gives null, unlike Word, which raises an error.
            get { return documents.Active; }
        }

        /// <summary>
        /// All documents are dropped without saving whatever SaveChanges says, whereas Word saves,
        /// discards or prompts as that argument asks.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            documents.CloseAll();
        }
    }

    public class Documents
    {
        private readonly Application application;
        private readonly List<Document> open = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        internal Document Active
        {
            get { return open.Count == 0 ? null : open[open.Count - 1]; }
        }

        public int Count
        {
            get { return open.Count; }
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Template and the other arguments are ignored and the text starts empty, where Word
            // bases the new document on the template.
            Document doc = new Document(application, null, string.Empty, false);
            open.Add(doc);
            return doc;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog)
        {
            object xmlTransform = Type.Missing;
            return Open(ref FileName, ref ConfirmConversions, ref ReadOnly, ref AddToRecentFiles, ref PasswordDocument,
                ref PasswordTemplate, ref Revert, ref WritePasswordDocument, ref WritePasswordTemplate, ref Format,
                ref Encoding, ref Visible, ref OpenAndRepair, ref DocumentDirection, ref NoEncodingDialog, ref xmlTransform);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = (string)FileName;
            // Only FileName and ReadOnly are used; Format, the passwords and the rest are ignored,
            // unlike Word, which honours them.
            Document doc = new Document(application, path, File.ReadAllText(path), ReadOnly is bool && (bool)ReadOnly);
            open.Add(doc);
            return doc;
        }

        internal void Remove(Document doc)
        {
            open.Remove(doc);
        }

        internal void CloseAll()
        {
            open.Clear();
        }
    }

    public class Document
    {
        private readonly Application application;
        private readonly Range content = new Range();

        internal Document(Application application, string fullName, string text, bool readOnly)
        {
            this.application = application;
            FullName = fullName;
            ReadOnly = readOnly;
            content.Text = text;
        }

        public Application Application
        {
            get { return application; }
        }

        public string FullName { get; private set; }

        public bool ReadOnly { get; private set; }

        public Range Content
        {
            get { return content; }
        }

        /// <summary>
        /// Compares this document with the file Name: the marked text is this document's lines with the
        /// lines only here marked "[-]" and the lines only in Name marked "[+]", in order. It becomes this
        /// document's text, or with wdCompareTargetNew that of a new document, the active one, leaving this as it is.
        /// </summary>
        public void Compare(ref object Name, ref object AuthorName, ref object CompareTarget, ref object DetectFormatChanges,
            ref object IgnoreAllComparisonWarnings, ref object AddToRecentFiles, ref object RemovePersonalInformation,
            ref object RemoveDateAndTime, ref object a9, ref object a10, ref object a11)
        {
            // AuthorName, DetectFormatChanges and the other options are ignored; Word records the
            // differences as tracked revisions, not as text marks.
            string[] oldLines = SplitLines(content.Text);
            string[] newLines = SplitLines(File.ReadAllText((string)Name));
            Document target = this;
            if (CompareTarget is WdCompareTarget && (WdCompareTarget)CompareTarget == WdCompareTarget.wdCompareTargetNew)
            {
                object none = Type.Missing;
                target = application.Documents.Add(ref none, ref none, ref none, ref none);
            }
            target.content.Text = Diff(oldLines, newLines);
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            string path = (string)FileName;
            // FileFormat is ignored and the text is written as is, whereas Word saves in the
            // format asked.
            File.WriteAllText(path, content.Text ?? string.Empty);
            FullName = path;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // Changes are discarded whatever SaveChanges says, where Word can save or prompt.
            application.Documents.Remove(this);
        }

        private static string[] SplitLines(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
        }

        private static string Diff(string[] a, string[] b)
        {
            int[,] lcs = new int[a.Length + 1, b.Length + 1];
            for (int i = a.Length - 1; i >= 0; i--)
                for (int j = b.Length - 1; j >= 0; j--)
                    lcs[i, j] = a[i] == b[j] ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
            StringBuilder sb = new StringBuilder();
            int x = 0, y = 0;
            while (x < a.Length || y < b.Length)
            {
                if (x < a.Length && y < b.Length && a[x] == b[y])
                {
                    sb.Append(a[x]).Append("\r\n");
                    x++; y++;
                }
                else if (y < b.Length && (x == a.Length || lcs[x, y + 1] >= lcs[x + 1, y]))
                {
                    sb.Append("[+]").Append(b[y]).Append("\r\n");
                    y++;
                }
                else
                {
                    sb.Append("[-]").Append(a[x]).Append("\r\n");
                    x++;
                }
            }
            return sb.ToString();
        }
    }
}
