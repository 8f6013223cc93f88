/*
 * HTTP handler that reads a contractID from an XML request body and adds a header image to that
 * contract's Word file. The image is the first file in the TwoDimensionalCodeIMG folder under the
 * application base directory. It downloads the document bytes, passes them to
 * WordHeaderImageAppender together with the image path, and saves the result through
 * UpLoadFileDAO. FillContractID4RJ returns a status string, but ProcessRequest does not use it and
 * writes nothing to the response. Empty documents and any exceptions are only logged.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml;
using MinoLix.UpLoadFile.DAL;
using System.IO;
using MinoLix.Util.Xml;

public class WordAppenderImgHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        StreamReader reader = new StreamReader(context.Request.InputStream);

        String xmlString = reader.ReadToEnd();
        XmlDocument xml = XmlOperator.Load(xmlString);
        string contranctID = XmlOperator.GetInnerText(xml, "contractID");
        FillContractID4RJ(contranctID);
    }

    private string FillContractID4RJ(string contractID)
    {
        string fillerRes = "";
        try
        {
            DownLoadFileBLL downLoadBll = new DownLoadFileBLL();

            // An empty array leads to the failure branch. Any exception, including one from this
            // download, is caught below.
            byte[] data = downLoadBll.DownFileOutSream4RJ(contractID);
            if (data.Length > 0)
            {

                string imgpath = AppDomain.CurrentDomain.BaseDirectory+"\\TwoDimensionalCodeIMG";
        
                DirectoryInfo folder = new DirectoryInfo(imgpath);
                FileInfo[] fileInfos = folder.GetFiles();

                // First() throws when the folder has no files, which ends in the catch block and
                // the failure status.
                string fillter = fileInfos.First().FullName;

                MemoryStream memStr = new MemoryStream(data);

                WordHeaderImageAppender hImgAppend = new WordHeaderImageAppender();
                // The stream returned by AppendHeaders replaces memStr, and the bytes are read
                // from that returned stream.
                memStr = hImgAppend.AppendHeaders(memStr, fillter, null);

                // The buffer is sized to the whole stream, so the single Read after rewinding
                // copies all of the document.
                byte[] res = new byte[memStr.Length];
                //设置当前流的位置为流的开始
                memStr.Seek(0, SeekOrigin.Begin);
                memStr.Read(res, 0, res.Length);
                UpLoadFileDAO upLoadDAO = new UpLoadFileDAO();
                upLoadDAO.SaveContractWord4RJ(res, contractID);


                memStr.Close();
                memStr.Dispose();

                fillerRes = "生成成功";
            }
        else
        {
            fillerRes = "插入失败";
            // The message covers both cases, but this branch is reached only when the downloaded
            // document is empty.
            NLog.LogManager.GetCurrentClassLogger().Error(contractID + "此合同没有合同文件或者没有找到要插入的图片");
        }
        }
        catch (Exception e)
        {
            NLog.LogManager.GetCurrentClassLogger().Error(e);
            fillerRes = "插入失败";
        }
        return fillerRes;
    }
}
