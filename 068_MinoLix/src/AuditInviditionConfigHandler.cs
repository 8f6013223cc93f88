/*
 * Handles HTTP requests that add or delete a user's personal auditor setting for a function,
 * picking the action from the ExecMode parameter. It writes "OK" or the service's message as the
 * response body. The acting user is taken from the session linked to the request's GUID parameter,
 * not from any posted user field.
 */
using System.Web;
using MinoLix.OperateGUID;

public class AuditInviditionConfigHandler : IHttpHandler
{
    /// <summary>
    /// Stays false unless set, so ASP.NET does not reuse one handler instance across requests.
    /// </summary>
    private bool _IsReusable;


    public bool IsReusable
    {
        get { return _IsReusable; }
        set { _IsReusable = value; }
    }

    public void ProcessRequest(HttpContext context)
    {
        string ExecMsg = "";
        string ExecMode = context.Request["ExecMode"];
        switch (ExecMode)
        {

            case "AddAuditInvidiConfig":
                ExecMsg=AddAuditInvidiConfig(context);
                break;

            case "DeleteAuditConfig":
                ExecMsg = DeleteAuditConfig(context);
                break;

            // A missing or unrecognised ExecMode writes an empty response.
            default:
                break;
        }
        context.Response.Write(ExecMsg);
    }

    /// <summary>
    /// 执行“增加个人审核设置”操作。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string AddAuditInvidiConfig(HttpContext context) 
    {
        string auditorID = context.Request["auditorID"];
        string auditorName = context.Request["auditorName"];
        // int.Parse throws if GNID is missing or not an integer, so the request fails before the
        // service is called. The delete path passes GNID on as a string instead.
        int GNID = int.Parse(context.Request["GNID"]);
        string userID = GetSessionUserID(context);
        AuditIndividuationConfig_SerWrap serverMothod = new AuditIndividuationConfig_SerWrap();
        string retMsg = "";

        bool isOk = serverMothod.AddAuditorCongfig(userID, GNID, auditorID, auditorName, out retMsg);

        if (isOk)
        {
            return "OK";
        }
        return retMsg;
    }

    /// <summary>
    /// 删除已存的个人审核设置配置。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string DeleteAuditConfig(HttpContext context) 
    {
        string userID = GetSessionUserID(context);

        string GNID = context.Request["GNID"];

        AuditIndividuationConfig_SerWrap serverM = new AuditIndividuationConfig_SerWrap();

        string retMsg = "";

           bool Isok=serverM.DeleteAuditConfig(userID, GNID, out retMsg);

           if (Isok)
           {
               return "OK";
           }
        return retMsg;
    }

    /// <summary>
    /// 当前登录用户，取自页面GUID对应的会话。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string GetSessionUserID(HttpContext context)
    {
        // The GUID request parameter names the page session. LoadGUID must run before
        // EMSessionBaseInfo is read.
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = context.Request["GUID"];
        loader.LoadGUID();
        return loader.EMSessionBaseInfo.CurrentUserID;
    }
}
