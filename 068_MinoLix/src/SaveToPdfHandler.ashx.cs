/*
 * Receives an uploaded PDF and stores it. Only a part whose form key is EDITFILE, compared
 * case-insensitively, is processed: its size is checked, and its bytes are passed with keys read
 * from the xmlParas XML to UpLoadFileBiz.SavePdf. The outcome text (OK, an error message or an
 * exception message) is encoded with Encryptor.Base64enCode and written once after the loop.
 */
using System;
using System.Web;
using System.IO;
using MinoLix.Util.Xml;
using MinoLix.UpLoadFile;
using MinoLix.Util.Str;
using System.Xml;
using MinoLix.UpLoadFile.BL;
using MinoLix.DataVindicationServer;

public class SaveToPdfHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        string retMsg = "";
        System.Collections.Specialized.NameValueCollection filePars = context.Request.Form;
        HttpFileCollection files = context.Request.Files;
        if (files.Count == 0)
        {
            // With no files, the handler returns without writing a response.
            return;
        }
        Byte[] fileDataBytes = null;
        for (int i = 0; i < files.Count; i++)
        {
            HttpPostedFile af = files[i];
            // Keeps only the part after the last backslash, since some clients send a full
            // client-side path.
            string fullFilePath = af.FileName.Substring(af.FileName.LastIndexOf('\\') + 1);
            string[] fileProp = fullFilePath.Split(',');
            if (files.GetKey(i).ToUpper() == "EDITFILE")//编辑的文件
            {
                // 30 * 1024 * 1024 = 31,457,280 bytes.
                int maxUploadFileSize = 30 * 1024 * 1024;

                if (af.ContentLength > maxUploadFileSize)
                {
                    retMsg = "文件不能大于 30M!";
                }
                else
                {
                    XmlDocument readPars = XmlOperator.Load(context.Request["xmlParas"]);

                    #region 保存文件
                    Stream fileStream = af.InputStream;
                    UpLoadFileSer ufsSer = new UpLoadFileSer();
                    fileDataBytes = new Byte[af.ContentLength];
                    fileStream.Read(fileDataBytes, 0, af.ContentLength);

                    EMDataVindicatorSer eMDataVindicatorSer = new EMDataVindicatorSer();
                    string KeyFieldValue = XmlOperator.GetInnerText(readPars, "KeyFieldValue");
                    string UserId = XmlOperator.GetInnerText(readPars, "UserId");
                    string PdfType = HttpUtility.UrlDecode(XmlOperator.GetInnerText(readPars, "PdfType"));
                    // A non-numeric FunId throws here, outside the try below, so it is not turned
                    // into retMsg.
                    int FunId = int.Parse(XmlOperator.GetInnerText(readPars, "FunId"));
                    string errMsg = "";
                    
                    // An exception from SavePdf is reported as its message rather than
                    // propagating.
                    try
                    {
                        if (!new UpLoadFileBiz().SavePdf(KeyFieldValue, FunId, UserId, 
                            PdfType, fileDataBytes, out errMsg))
                        {
                            retMsg = errMsg;
                        }
                        else
                        {
                            retMsg = "OK";
                        }
                    }
                    catch (Exception ex)
                    {
                        retMsg = ex.Message;
                    }
                    #endregion
                }
            }
        }
        
        // If no part was keyed EDITFILE, retMsg is still empty and that empty string is encoded.
        context.Response.Write(Encryptor.Base64enCode(retMsg));

    }
}
