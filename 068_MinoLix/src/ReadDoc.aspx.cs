/*
 * Streams a stored document's bytes. Page_Load reads the key, field, table and value from
 * XmlParam, picks the download overload by PdfType and writes the returned bytes straight to the
 * response. Any exception leaves the response without a body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using RemObjects.SDK.Types;
using MinoLix.UpLoadFile.BL;
using MinoLix.UpLoadFile;
using MinoLix.Util.Str;
using MinoLix.Service;
using MinoLix.Util;
using Microsoft.Office.Interop.Word;
using MinoLix.Language;

public partial class EMSoft_OtherModule_Office_ReadDoc : EMSessionNotCheckUserPage, IRequiresSessionState
{
    #region 读取指定地址的文件、键值
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //guid从参数里面读取
        string gid = GUID;
        string GUIDName = XmlParam.GetParamValue("DocDUID");
        string strFieldName = XmlParam.GetParamValue("FieldName");
        string strTableName = XmlParam.GetParamValue("TableName");
        string strFieldVal = XmlParam.GetParamValue("FieldVal");
        string imgField = XmlParam.GetParamValue("ImageField");
        string importWordType = string.Empty;
        try
        {
            byte[] result = null;
            string pdfType="";
            // ImportWordType and PdfType are optional; when they are absent they stay empty, and
            // the full overload is used.
            if (XmlParam.Contains("ImportWordType"))
            {
                importWordType = XmlParam.GetParamValue("ImportWordType");
            }
            if (XmlParam.Contains("PdfType"))
            {
                pdfType = XmlParam.GetParamValue("PdfType");

            }
            // "修订版" (revised version) uses the three-argument download by field value, table and
            // image field, which does not take DocDUID or FieldName.
            if(pdfType=="修订版")
            {
                // TableName must be numeric text; otherwise int.Parse throws, and the empty catch
                // ends the request with no body.
                result = new DownLoadFileBLL().DownFileOutSream(strFieldVal, int.Parse(strTableName), imgField);
            }else
            {
                result = new DownLoadFileBLL().DownFileOutSream(GUIDName, strFieldName, strFieldVal, imgField, int.Parse(strTableName), importWordType,this.Application);
            }
            // The content type is the literal "*".
            Response.ContentType = "*";
            Response.OutputStream.Write(result, 0, result.Length);
            Response.Flush();
        }
        catch
        {
        }
    }
    #endregion

}
