/*
 * Stores a document posted by an office control into a database field. Doc name, open type and
 * optional user ID come from XmlParam. Files are read from Request.Files. Each file posted under
 * the key EDITFILE is read into a byte array. The array is passed with the function ID, key value
 * and decoded field name to BMTemplateBLL.updateImgField. Success writes a text reply, while an
 * exception raises a localized alert and stops processing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using MinoLix.UpLoadFile;
using System.Collections.Specialized;
using MinoLix.Javascript;
using MinoLix.Language;
using MinoLix.Biz.EMBookMarkTemplate;
 

public partial class AlviNo_Office_SaveToDataBase : EMSessionNotCheckUserPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        doFormUpload();
    }
    #region FormUpload Method
    public void doFormUpload()
    {


        string docName = XmlParam.GetParamValue("DocName");
        string openType= XmlParam.GetParamValue("OpenType");

        string userID = "";
        // The parameter key is "UesrID" as written. When it is absent, userID stays empty.
        if (XmlParam.Contains("UesrID"))
        {
            userID = XmlParam.GetParamValue("UesrID");          
        }       

      

        //加载多文件
        HttpFileCollection attachments = Request.Files;
        NameValueCollection forms = Request.Form;
        //文件数
        if (attachments.Count == 0)
            return;

        JavaScriptAdapter adapter = JavaScriptAdapter.UniqueInstance;

        // Makes alerts from the adapter go out through this page's response.
        adapter.Initiator = Response;

        //批量循环HttpPostedFile.

        for (int i = 0; i < attachments.Count; i++)
        {
            HttpPostedFile oFile = attachments[i];
            //客户端文件的完全限定名

            string[] SubStr = oFile.FileName.Substring(oFile.FileName.LastIndexOf('\\') + 1).Split(',');

            // Only files whose form key equals EDITFILE, in any letter case, are stored. Other
            // files are skipped.
            if (attachments.GetKey(i).ToUpper() == "EDITFILE")
            {
                Stream St = oFile.InputStream;


                Guid id = Guid.NewGuid();

                string fileid = id.ToString();

                byte[] content = new byte[oFile.ContentLength];

                UpLoadFileSer doLogin = new UpLoadFileSer();

                // Rewinds the stream, then reads ContentLength bytes into the buffer with a single
                // Read call.
                St.Seek(0, SeekOrigin.Begin);
                St.Read(content, 0, oFile.ContentLength);
                try
                {
                    bool isBookMark = false;
                    // isBookMark is true only for the exact value "BookMark".
                    if (XmlParam.Contains("ImportWordType") && XmlParam.GetParamValue("ImportWordType") == "BookMark")
                    {
                        isBookMark = true;
                    }
                    // int.Parse throws when funId is missing or not numeric, which lands in the
                    // catch below.
                    int funcID = int.Parse(XmlParam.GetParamValue("funId"));
                    string keyFieldVal = XmlParam.GetParamValue("KeyFieldVal");
                    string ImgFieldName = System.Web.HttpUtility.UrlDecode(XmlParam.GetParamValue("ImgFieldName"));


                    BMTemplateBLL bmbll = new BMTemplateBLL();

                    if (bmbll.updateImgField(funcID, keyFieldVal, ImgFieldName, content, userID, docName, isBookMark))
                    {
                        Response.Write("保存成功!");
                    }
                }
                catch (Exception et)
                {
                    string jsVar = "上传失败";
                    // The default text fills both ref arguments. GetEMLanguageRef may replace it
                    // with the entry for 103004.
                    GetEMLanguageRef(103004, ref jsVar, ref jsVar);
                    adapter.Alert(jsVar+"," + et.Message);
                    // Ends the loop after the first failure, so any later files are not processed.
                    break;
                }
            }
        }
    }

    #endregion
}
