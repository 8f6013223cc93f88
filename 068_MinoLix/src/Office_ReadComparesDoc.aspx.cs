/*
 * Builds a Word comparison result for one of five modes, chosen by the ComType query value, and
 * streams it back as bytes. Page_Load first checks the query values. It then calls one
 * WordCompareHelp method for the chosen mode; each call is given the temp folder in spath and
 * reports failure through errMsg. If no bytes come back but a message exists, a Word document
 * containing that message is generated instead, so the client still receives a file. After the
 * response is written, the files named by strAppName, HistoryName, SourceID and spath are deleted;
 * some of these names may have been changed by the ref parameters. The response is then ended.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using MinoLix.WordCompare;
using EMDataCache;

/// <summary>
/// Document 的摘要说明
/// </summary>
public partial class WebPage_Office_ReadComparesDoc : Page
{
    /// <summary>
    /// Temp folder under the application root, passed to every comparison call. When an error
    /// document is needed, it is reassigned to that document's path, and the file is deleted at the
    /// end of the request.
    /// </summary>
    private string spath = System.Web.HttpRuntime.AppDomainAppPath + "WebPage\\DocComPares\\DocTemp";

    protected void Page_Load(object sender, EventArgs e)
    {
        EMClientDataCache emcache = new EMClientDataCache();
        emcache.DataCacheContainer = Application;

        // With no query string there is nothing to compare, so the response stays empty.
        if (Request.QueryString.Count == 0)
        {
            return;
        }
        //功能号
        int GNID = Request.QueryString["GNID"].EMTo<int>();
        //来源编号
        string SourceID = Server.UrlDecode(Request.QueryString["SourceID"]).EMTo<string>(string.Empty);
        //追加
        string strAppName = Server.UrlDecode(Request.QueryString["GNFieldID"]).EMTo<string>(string.Empty);
        //追加 历史文档名词。
        string HistoryName = Server.UrlDecode(Request.QueryString["LSFileId"]).EMTo<string>(string.Empty);
        /* 
         * 1.版本对比
         * 2.选择对比
         * 3.本地上传对比
         * 4.历史版本对比
         * 5.在本地历史版本中对比
         **/
        int Comtype = Request.QueryString["ComType"].EMTo<int>();
        // An empty string means the input is valid. Each failing check below overwrites it, so the
        // last failure wins; for example, GNID 0 together with an empty SourceID leaves the
        // empty-source message.
        string errMsg = "";
        // Only 1 to 5 are defined modes. Setting Comtype to 0 makes every mode branch below skip.
        if(Comtype >5 || Comtype <1)
        {
            Comtype = 0;
            errMsg = "当前操作无效!";
        }
        if (GNID <= 0)
        {
            Comtype = 0;
            errMsg = "功能号传值出错!";
        }
        if (string.IsNullOrWhiteSpace(SourceID))
        {
            Comtype = 0;
            errMsg = "来源编号为空!";
        }
        byte[] strByte=null;
        // Created even when validation failed, because it also builds the error document and
        // deletes the temp files later.
        WordCompareHelp sC = new WordCompareHelp(spath);
        if (errMsg == "")
        {

        // Modes 1 to 3 pass GNID and the field name. Modes 4 and 5 pass SourceID by ref, and the
        // value the helper leaves there is what gets deleted during cleanup.
        if (Comtype == 1) //版本对比
        {
            //处理表单功能号对应数据对比
            strByte = sC.wdCompareTargetNew(0, GNID, SourceID,ref strAppName, ref HistoryName, spath, out errMsg);
        }
            if (Comtype == 2) //选择对比
            {
                //当前对比文档抽取后对比数据表中的文档 Gu
                strByte = sC.wdCompareTargetNewBill(0, GNID, SourceID, ref strAppName, ref HistoryName, spath, out errMsg);
        }
        if (Comtype == 3)//本地上传对比
        {
            //当前文档 ，本地文档
            strByte = sC.wdCompareToUpFileTargetNew(0, GNID, SourceID, ref strAppName, ref HistoryName, spath, out errMsg);
        }
        if (Comtype == 4) //在历史版本中对比
        {
            //从数据表中抽取出历史文档  ，数据表中对应的文档
            strByte = sC.wdCompareHistoryTargetNew(0, ref SourceID, ref HistoryName, spath, out errMsg);
        }
        if (Comtype == 5) //在本地历史版本中对比
        {
            //当前文档 ，从数据表中抽取出历史文档
            strByte = sC.wdCompareHistoryToUpFileTargetNew(0, GNID, ref SourceID, ref HistoryName, spath, out errMsg);
        }
        }

        // Covers both failed validation and a comparison that returned only a message. A
        // GUID-named .docx containing errMsg is written under spath, and its bytes become the
        // response.
        if ((!string.IsNullOrWhiteSpace(errMsg)) && strByte == null)
        {
            spath =spath + "\\" + Guid.NewGuid().ToString() + "E.docx";
            strByte = sC.MessageWordDeal( errMsg, spath);
        }
        // No bytes and no message means there is nothing to send.
        if (strByte == null)
        {
            return;
        }
        //将对比结果返回给客户端

        string isdown = Request.QueryString["down"].EMTo<string>();
        // With down=true the result is sent as an attachment named with a yyyyMMddHHmmss
        // timestamp. The name is URL-encoded as UTF-8 so its Chinese text survives the header;
        // otherwise the bytes are written straight to the output stream.
        if (isdown == "true")
        {
            string downName = "下载对比结果" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".docx";
            Response.ContentType = "application/octet-stream";
            Response.AppendHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(downName, Encoding.UTF8));
            Response.AppendHeader("content-Length", strByte.Length.EMToString());
            Response.BinaryWrite(strByte);
            Response.Flush();
        }
        else
        {
            Response.ContentType = "*";
        Response.OutputStream.Write(strByte, 0, strByte.Length);
            Response.Flush();
        }

        //清理服务器缓存数据
        sC.DeleteServicePathFile(strAppName);
        // Modes 3 and 5 keep the file named by HistoryName; every other mode, including 0, deletes
        // it.
        switch (Comtype)
        {
            case 3:
                break;
            case 5:
                break;
            default:
                sC.DeleteServicePathFile(HistoryName);
                break;
        }
        // spath is the error document when one was made; otherwise it is still the temp folder
        // path.
        sC.DeleteServicePathFile(SourceID);
        sC.DeleteServicePathFile(spath);
        // Close and End stop any further page output after the binary body.
        Response.Close();
        Response.End();
    }
}
