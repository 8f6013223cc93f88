/*
 * Loads a Word document from a stream with Aspose.Words and adds a right-aligned 50 by 50 image
 * paragraph to each header of its first section. It returns the result saved to a new stream.
 * AppendHeaders drives the work: it gets each empty paragraph from GetNewParagraph, attaches it to
 * a header and moves a DocumentBuilder into it for the image insert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Str;
using Aspose.Words;
using Aspose.Words.Drawing;

/// <summary>
/// Summary description for wordheaderimage
/// </summary>
public class WordHeaderImageAppender
{
    /// <summary>
    /// 追加页眉，返回处理后的原始word
    /// fileName与imgStream不能同时为空
    /// 如果fileName不为空，则加载fileName对应的图片，否则加载文件流
    /// 如果stream是正常的文件流的话，插入页眉
    /// 此图片是新的页眉的图片
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.IO.MemoryStream AppendHeaders(System.IO.MemoryStream stream, string fileName = null, System.IO.MemoryStream imgStream = null)
    {
        Document doc = new Document();

        //判断是否是空流
        if (stream != null)
        {
            // A null stream throws here, before the image arguments are checked. The Document
            // created above is replaced by the loaded one.
            doc = new Document(stream);
        }
        else
        {
            throw new Exception("空的文件流！");
        }

        //检查入参
        if (string.IsNullOrEmpty(fileName) && imgStream == null)
        {
            throw new Exception("请保证图片路径或者文件流至少存在一项！");
        }

        //取消头部关联
        doc.FirstSection.HeadersFooters.LinkToPrevious(false);

        //开始创建构造器
        DocumentBuilder objBuilder = new DocumentBuilder(doc);

        //增加页眉
        int count = doc.FirstSection.HeadersFooters.Count;

        // Only headers that already exist in the first section are visited, and footers are
        // skipped. If the first section has no header, it gets no image.
        for (int i = 0; i < count; i++)
        {
            //如果是3种页眉之一的话，添加页眉
            if (doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderEven ||
                doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderFirst ||
                doc.FirstSection.HeadersFooters[i].HeaderFooterType == HeaderFooterType.HeaderPrimary)
            {
                Paragraph para = GetNewParagraph(doc);
                doc.FirstSection.HeadersFooters[i].ChildNodes.Add(para);
                objBuilder.MoveTo(para);

                //如果是文件名存在则插入图片文件名
                if (!string.IsNullOrEmpty(fileName))
                {
                    // When both a file name and a stream are given, the file path wins and
                    // imgStream is ignored.
                    objBuilder.InsertImage(fileName, 50, 50);
                }
                else
                {
                    //否则插入图片文件流
                    objBuilder.InsertImage(imgStream, 50, 50);
                }

                // Ends the header's image paragraph by starting a new paragraph after the image.
                objBuilder.InsertParagraph();
            }
        }

        // The output is written to this new stream in the binary Doc format, whatever format the
        // input stream held. The input stream is only read from.
        System.IO.MemoryStream newStream = new System.IO.MemoryStream();

        //保存文档流
        doc.Save(newStream, SaveFormat.Doc);

        return newStream;
    }

    /// <summary>
    /// 创建并右对齐一个段落
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Paragraph GetNewParagraph(Document doc)
    {
        Paragraph para = new Paragraph(doc);
        // Sets the font size of the paragraph mark to 10 points. The image's own size comes from
        // the InsertImage call.
        para.ParagraphBreakFont.Size = 10;
        // 设置段落的格式（默认是左对齐）
        para.ParagraphFormat.Alignment = ParagraphAlignment.Right;

        return para;
    }
}
