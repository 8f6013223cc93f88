/*
 * Stores an uploaded document in the database. doFormUpload looks only at files posted under the
 * field name EDITFILE and maps the leading code in each file name to an extension. It saves the
 * bytes through UpLoadFileBiz and writes back "key|extension" as the response text. A file over 30
 * MB or a failed save raises a client alert and stops the loop.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using MinoLix.UpLoadFile;
using MinoLix.UpLoadFile.BL;
using RemObjects.SDK.Types;
using System.Web.SessionState;
using MinoLix.Javascript;

public partial class EMSoft_OtherModule_Office_SaveToDataBase : EMSessionNotCheckUserPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        doFormUpload();
    }

    //接收表单上传的文件并保存到数据库
    public void doFormUpload()
    {
        //获取文件名
        string fileName = XmlParam.GetParamValue("DocName");
        System.Collections.Specialized.NameValueCollection form = Request.Form;
        //========接收上传文件
        HttpFileCollection uploadFiles = Request.Files;
        // When nothing is uploaded, the response is empty and no alert is shown.
        if (uploadFiles.Count == 0)
        {
            return;
        }
        MinoLix.Javascript.JavaScriptAdapter jsAdapter = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        jsAdapter.Initiator = Response;
        for (int i = 0; i < uploadFiles.Count; i++)
        {
            HttpPostedFile file = uploadFiles[i];
            // The last path segment of the file name is split on commas, and its first part is a
            // type code. For example, "2,report" gives "2" and extName ".xls". Unknown codes leave
            // extName empty.
            string[] temp = file.FileName.Substring(file.FileName.LastIndexOf('\\') + 1).Split(',');
            string extName = "";//文件扩展名
            switch (temp[0])
            {
                case "1":
                    extName = ".doc";
                    break;
                case "2":
                    extName = ".xls";
                    break;
                case "3":
                    extName = ".ppt";
                    break;
                case "4":
                    extName = ".vsd";
                    break;
                case "5":
                    extName = ".mpp";
                    break;
                case "6":
                    extName = ".wps";
                    break;
            }
            //只接收表单中file类型的文件
            if (uploadFiles.GetKey(i).ToUpper() == "EDITFILE")
            {
                // 30 MB is 31,457,280 bytes; a larger file alerts and breaks out of the loop, so
                // later files are not read.
                int length = 30 * 1024 * 1024;
                if (file.ContentLength > length)
                {
                    string tc = "文件不能大于 30M!";
                    GetEMLanguageRef(103003, ref tc, ref tc);
                    jsAdapter.Alert(tc);
                    break;
                }
                Stream stream = file.InputStream;
                Guid gid = Guid.NewGuid();
                string guidstr = gid.ToString();

                //将数据流保存到数据库中
                byte[] tempStream = new byte[file.ContentLength];
                MinoLix.UpLoadFile.UpLoadFileSer pro = new MinoLix.UpLoadFile.UpLoadFileSer();
                // Rewinds the input stream before reading, so the copy starts at the first byte.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(tempStream, 0, file.ContentLength);
                try
                {
                    // The out parameter supplies the key the bytes were stored under, and that key
                    // is written before the "|".
                    new MinoLix.UpLoadFile.BL.UpLoadFileBiz().SaveBinaryDataToDB(tempStream, out guidstr);
                    Response.Write(guidstr + "|" + extName);
                }
                catch (Exception ex)
                {
                    string msg1 = "上传失败";
                    GetEMLanguageRef(103004, ref msg1, ref msg1);
                    // The alert joins the localized failure text with the exception message, and
                    // then the loop stops.
                    jsAdapter.Alert(msg1 + "," + ex.Message);

                    break;
                }
            }
        }
    }

}
