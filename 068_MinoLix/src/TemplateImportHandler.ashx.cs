/*
 * Dispatches XML commands posted in the request body for bookmark templates, choosing by ExecMode
 * and always writing msg as the response. GetTemplateDetail loads a record's data XML through
 * CalnoTro and returns one column's value; getTemplateByID returns what BMTemplateBLL gives for an
 * id. saveTemplate uses GetSaveTemplateGuid to download an existing file through DownLoadFileBLL
 * and store its bytes through UpLoadFileBiz, answering with a GUID or an error code.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Web;
using System.IO;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.UpLoadFile;
using MinoLix.UpLoadFile.BL;
using System.Xml;

public class TemplateImportHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest httpRequest = context.Request;
        HttpResponse httpResponse = context.Response;
        HttpApplicationState httpApplication = context.Application;
        StreamReader streamRead = new StreamReader(httpRequest.InputStream);
        string xmlAcrossStr = streamRead.ReadToEnd();
        XmlDocument xmlAcross = XmlOperator.Load(xmlAcrossStr);
        string msg = "";
        // An unknown ExecMode leaves msg empty, so an empty body is returned.
        string ExecMode = XmlOperator.GetInnerText(xmlAcross, "ExecMode");
        switch (ExecMode)
        {
            case "GetTemplateDetail":
                int funCode = Convert.ToInt32(XmlOperator.GetInnerText(xmlAcross, "funCode"));
                string keyData = XmlOperator.GetInnerText(xmlAcross, "Keyfield");
                string Detailfield = XmlOperator.GetInnerText(xmlAcross, "Detailfield");
                MinoLix.CommonService.CalnoTro serfun = new MinoLix.CommonService.CalnoTro();
                DataSet ds = new DataSet();
                string strDataXml, strSchemaXml;
                if (serfun.GetDataXml(funCode, keyData, out strDataXml, out strSchemaXml))
                {
                    ds = OperateDataSet.ToDataSet(strDataXml);
                    // msg is overwritten on each row, so the result is the last row's Detailfield
                    // value, and it stays empty when the table has no rows.
                    foreach (DataRow drTheme in ds.Tables[0].Rows)
                    {
                        msg = drTheme[Detailfield].ToString();
                    }
                }
                else
                {
                    msg = "";
                }
                break;
            case "getTemplateByID":
                string templateID = XmlOperator.GetInnerText(xmlAcross, "templateID");
                BMTemplateBLL templateBLL = new BMTemplateBLL();
                msg = templateBLL.GetTemplateByID(templateID);
                break;
            case "saveTemplate":
                string templateID_ = XmlOperator.GetInnerText(xmlAcross, "templateID");
                string templateName = XmlOperator.GetInnerText(xmlAcross, "templateName");
                string keyFieldName = XmlOperator.GetInnerText(xmlAcross, "keyFieldName");
                string ImportFieldName = XmlOperator.GetInnerText(xmlAcross, "ImportFieldName");
                string funCode_ = XmlOperator.GetInnerText(xmlAcross, "funCode");
                // The ImportFieldName value is passed as the file column to read, strImageField.
                msg = GetSaveTemplateGuid(funCode_, keyFieldName, ImportFieldName, templateID_, templateName, context);
                break;
            default:
                break;
        }
        context.Response.Write(msg);

    }

    /// <summary>
    /// Returns a GUID on success, "-2" when templateName has no dot or no file bytes come back, and
    /// "-1" for any exception.
    /// </summary>
    public string GetSaveTemplateGuid(string funCode, string keyFieldName, string strImageField, string templateID, string templateName, HttpContext context)
    {
        string guid = "";
        RemObjects.SDK.Types.Binary biImage;
        try
        {
            biImage = new RemObjects.SDK.Types.Binary();
            // The name is checked only for containing a dot somewhere; the extension itself is not
            // examined.
            int pos = templateName.LastIndexOf('.');
            if (pos == -1)
            {
                return "-2";
            }
            // The request's keyFieldName value is used as the key value and templateID as the key
            // field name in the download call.
            string keyFieldValue = keyFieldName;
            string keyFieldName_ = templateID;
            string funCode_ = funCode;
            // userId and archivesType are passed to the download as empty strings.
            string userId = ""; ;
            string archivesType = "";
            MinoLix.UpLoadFile.UpLoadFileSer upLoadFileSer = new MinoLix.UpLoadFile.UpLoadFileSer();
            DownLoadFileBLL downFile = new DownLoadFileBLL();
            byte[] fileBytes = downFile.DownFileOutSream(userId, keyFieldValue,
                keyFieldName_ , strImageField, int.Parse(funCode_), archivesType, context.Application);
            if (fileBytes == null) return "-2";

            biImage.Read(fileBytes, 0, fileBytes.Length);
            guid = Guid.NewGuid().ToString();
            // guid is an out argument, so the value returned is the one SaveBinaryDataToDB writes,
            // replacing the NewGuid value set just above.
            new UpLoadFileBiz().SaveBinaryDataToDB(fileBytes, out guid);
            return guid;
        }
        catch
        {
            guid = "-1";
            return guid;
        }
    }
}
