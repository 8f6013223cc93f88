/*
 * Checks a custom extension button posted by the client. ProcessRequest reads an XML body, and
 * GetButtonConfig copies six fields into the shared ButtonsParameter. EMExtendButton then picks a
 * checker for those parameters, and the plain-text reply is "1" on success or the checker's error
 * text.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.EMData;
using MinoLix.ExtendButton;
using NLog;
using MinoLix.Util.Xml;

/// <summary>
/// 检验自定义监听（按钮）是否合法处理类
/// </summary>
public class ExtendButtonHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// Held per handler instance and overwritten by every request's GetButtonConfig call.
    /// </summary>
    private ButtonsParameter button;

    private EMExtendButton ButConfig;
    public ExtendButtonHandler()
    {
        button = new ButtonsParameter();
        ButConfig = new EMExtendButton();
    }

    public override void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "text/plain";
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        var SReader = new System.IO.StreamReader(request.InputStream);
        HttpApplicationState Application = context.Application;
        var resultStr = String.Empty;
        XmlDocument Document = null;
        var curXml = SReader.ReadToEnd();
        SReader.Close();
        // The body is parsed before the try block, so a load failure is neither caught nor logged
        // here.
        Document = XmlOperator.Load(curXml);

        bool blnTag = true; //检验通过标识符
        string resultInfo = string.Empty;
        try
        {
            string errorInfo = string.Empty;
            blnTag = this.GetButtonConfig(Document, out errorInfo); //对自定义监听进行检验
            resultInfo = blnTag ? "1" : errorInfo; //检验通过，给前台提交"1"；否则提示错误信息
        }
        catch (Exception ex)
        {
            // Exceptions during the check are only logged. resultInfo is still empty, so the
            // client receives an empty body rather than "1" or an error message.
            NLog.LogManager.GetCurrentClassLogger().ErrorException("ModuleButtonHandler.ProcessRequest()" + ex.Message, ex);
        }
        context.Response.Write(resultInfo);
    }

    /// <summary>
    /// 获取自定义监听xml参数
    /// </summary>
    private bool GetButtonConfig(XmlDocument Document, out string errorInfo)
    {
        button.EmgId = XmlOperator.GetInnerXml(Document, "EmgId");
        button.SourceID = XmlOperator.GetInnerXml(Document, "SourceID");
        button.UserID = XmlOperator.GetInnerXml(Document, "UserID");
        button.Parameter = XmlOperator.GetInnerXml(Document, "Parameter");
        button.DllName = XmlOperator.GetInnerXml(Document, "DllName");
        button.ClassName = XmlOperator.GetInnerXml(Document, "ClassName");
        errorInfo = string.Empty;
        // GetCheckBtn chooses the checker from the filled parameters, which include DllName and
        // ClassName. Its ICheckButtons verdict and error text are returned unchanged.
        var control = ButConfig.GetCheckBtn(button);
        return control.ICheckButtons(button, out errorInfo);
    }
}
