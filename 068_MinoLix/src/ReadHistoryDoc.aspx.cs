/*
 * Returns the bytes of one stored history version chosen by the FileId query value. When there is
 * no FileId or the fetch fails, it returns a single zero byte instead.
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

public partial class WebPage_Office_ReadHistoryDoc : System.Web.UI.Page
{
    #region 读取指定地址的文件、键值
    protected void Page_Load(object sender, EventArgs e)
    {
        object FileId = Request.QueryString["FileId"];
        //取得文件
        Binary binaryVar = new Binary();//客户端接收到的字节流
        string msg1 = "";
        MinoLix.UpLoadFile.UpLoadFileSer proxyUpLoadFileSer = new MinoLix.UpLoadFile.UpLoadFileSer();
        bool isSuccess = false;
        // FileId must be integer text; Convert.ToInt32 throws on anything else, and this page has
        // no catch.
        if (FileId != null) isSuccess = proxyUpLoadFileSer.GetImageFieldVal(Convert.ToInt32(FileId), out binaryVar, out msg1);
        if (isSuccess)
        {
            Response.ContentType = "*";
   
            byte[] btRead = binaryVar.ToArray();
            if (binaryVar == null) return;
            Response.OutputStream.Write(btRead, 0, btRead.Length);
        }
        else
        {
            Response.ContentType = "*";

            // A one-byte zero array is written, so the caller still receives a body when the fetch
            // fails.
            byte[] btRead = new byte[1];
            Response.BinaryWrite(btRead);
            Response.Flush();

        }
    }
    #endregion

}
