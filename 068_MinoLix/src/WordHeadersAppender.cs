/*
 * Uses Aspose.Words to open a document from a stream or a file path and add a paragraph of text to
 * each header of its first section. It returns the result as a new MemoryStream saved in Doc
 * format. GetNewParagraph builds each header paragraph with the requested alignment and optional
 * font size.
 */
using System;
using Aspose.Words;
using System.IO;
using System.Runtime.CompilerServices;

public class WordHeadersAppender
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MemoryStream AppendHeaders(MemoryStream stream, string headerText, string paragraphAlignment = "Left",
                                    double fontSize = 0, string path = null)
    {
        // The stream takes priority when both are given; with neither, an exception is thrown.
        Document doc = new Document();
        if (stream != null)
        {
            doc = new Document(stream);
        }
        else if (path != null)
        {
            doc = new Document(path);
        }
        else
        {
            throw new Exception("请确保MemoryStream或者Path存在一项！");
        }

        // Unlinking the first section's headers from the previous ones makes the edits apply to
        // this section's own headers.
        doc.FirstSection.HeadersFooters.LinkToPrevious(false);
        var builder = new DocumentBuilder(doc);

        // Only headers that already exist are changed (even, first-page and primary), and footers
        // are skipped. A first section with no headers gets no text.
        var count = doc.FirstSection.HeadersFooters.Count;
        for (var i = 0; i < count; i++)
        {
            if (doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderEven ||
                doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderFirst ||
                doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderPrimary)
            {
                var para = GetNewParagraph(doc, paragraphAlignment, fontSize);
                doc.FirstSection.HeadersFooters[i].ChildNodes.Add(para);
                // The builder writes the text into the new paragraph, then starts another
                // paragraph after it.
                builder.MoveTo(para);
                builder.Write(headerText);
                builder.InsertParagraph();
            }
        }
        MemoryStream newStm = new MemoryStream(); //创建一个Stream对象来存储文件
        doc.Save(newStm, SaveFormat.Doc); //把文件存为Stream格式

        return newStm;//把文件流返回
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    Paragraph GetNewParagraph(Document doc, string paragraphAlignment, double fontSize)
    {
        var para = new Paragraph(doc);
        // A fontSize of 0 leaves the paragraph-break font at its default size.
        if (fontSize != 0)
        {
            para.ParagraphBreakFont.Size = fontSize;
        }

        // Only "Right" and "Center" match exactly; any other value, including "right" in lower
        // case, aligns left.
        switch (paragraphAlignment)
        {
            case "Right": para.ParagraphFormat.Alignment = ParagraphAlignment.Right; break;
            case "Center": para.ParagraphFormat.Alignment = ParagraphAlignment.Center; break;
            default: para.ParagraphFormat.Alignment = ParagraphAlignment.Left; break;
        }
        return para;
    }
}
