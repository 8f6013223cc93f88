/*
 * Handles signature control requests, choosing an action from the ExecMode request value.
 * CreateSign stores uploaded signature files, GetSign returns a signature as XML, LoadStream
 * downloads it as a .esp attachment, and DelSign deletes it. Failures in GetSign, LoadStream and
 * DelSign are written as "ERROR:" followed by the message, and an unknown mode writes nothing.
 */
using System;
using MinoLix.Handler;
using System.Web;
using System.Data.SqlClient;
using System.Text;
using MinoLix.Util.Xml;
using EntityClass.Sign;

/// <summary>
/// 处理签名控件请求
/// </summary>
public class SecuritySignHandler : HandlerBaseClass   
{

    public SecuritySignHandler()
        : base()
    { 
    }

    public override void ProcessRequest(HttpContext context)
    {
        // A request without ExecMode makes ToString throw before any action runs.
        var execMod = context.Request["ExecMode"].ToString();

        SignBll signBll = new SignBll();
        switch (execMod)
        {
            #region 封装公私钥，存储公钥值数据库
            case "CreateSign":
                this.saveesp(context);
                break;
            #endregion

            #region/* 获取签章公钥 GetSign */
            case "GetSign":
                {
                    string signId = context.Request["SignId"];
                    string signXml;
                    string errMsg;
                    if (signBll.GetSign(signId, out signXml, out errMsg))
                    {
                        context.Response.Write(signXml);
                    }
                    else
                    {
                        context.Response.Write("ERROR:" + errMsg);
                    }

                    break;
                }
            #endregion

            #region 下载签章数据LoadStream
            case "LoadStream":
                {
                    string signId = context.Request["SignId"];
                   
                    byte[] result = null;
                    string errMsg;
                    // On success the body is replaced by the raw bytes. Headers are cleared first,
                    // so only the content type, length and attachment name set here are sent, and
                    // Response.End stops the request once the data is flushed.
                    if (signBll.LoadStream(signId, out result, out errMsg))
                    {

                        context.Response.Clear();
                        context.Response.Buffer = true;
                        context.Response.ClearHeaders();
                        context.Response.ContentType = "*";


                        context.Response.AddHeader("Content-Length", result.Length.ToString());
                        // The file name is the SignId plus ".esp", passed through UrlDecode.
                        context.Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlDecode(signId + ".esp", Encoding.UTF8));

                        context.Response.BinaryWrite(result);
                        context.Response.Flush();
                        context.Response.End();
                    }
                    else
                    {
                        context.Response.Write("ERROR:" + errMsg);
                    }


                    break;
                }
            #endregion

            #region 删除签章信息DelSign
            case "DelSign":
                {
                    string signId = context.Request["SignId"];
                    string userName = context.Request["FileName"];
                    string errMsg;
                    // On success the message returned by DelSign is written without the "ERROR:"
                    // prefix.
                    if (signBll.DelSign(signId, userName, out errMsg))
                    {
                        context.Response.Write(errMsg);
                    }
                    else
                    {
                        context.Response.Write("ERROR:" + errMsg);
                    }
                    break;
                }
            #endregion

            default:
                break;
        }



    }





    #region 处理签名控件请求
    /// <summary>
    /// Passes each uploaded file, with the same XmlParam, to SignBll.CreateSign. For each file it
    /// writes the failure message or an empty string, so several files give concatenated replies.
    /// </summary>
    private void saveesp(HttpContext context)
    {
        HttpFileCollection files = context.Request.Files;//会自动创建对象:HttpFileCollection
        string fileName = context.Request["filename"];
        string xmlParam = context.Request.Form["XmlParam"];
        string message = "";
        SignBll signbll = new SignBll();
        try
        {
            for (int i = 0; i < files.Count; i++)
            {
                HttpPostedFile file = files[i];
                fileName = fileName.Replace(":", ".");

                var succ = signbll.CreateSign(xmlParam, file, out message);
                if (!succ)
                {
                    context.Response.Write(message);
                }
                else
                {
                    context.Response.Write("");
                }
            }
        }
        catch (Exception e)
        {
            context.Response.Write(e.Message);//出错以后要返回内容，否则客户端会一直等待
        }
    }
    #endregion
}
