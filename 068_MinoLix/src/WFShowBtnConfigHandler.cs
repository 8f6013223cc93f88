/*
 * HTTP handler for workflow button settings by function, dispatching on the ExecMode request
 * value. "GetFunByModule" returns the HTML of a function grid for a type and user.
 * "SaveFunByModuleConfig" saves posted XML and returns "OK" or "ERRMSG". Any other mode writes an
 * empty string.
 */
using System.Web;
using DevExpress.Web;
using MinoLix.Util.Xml;

public class WFShowBtnConfigHandler : IHttpHandler
{
    #region IHttpHandler Members
    /// <summary>
    /// Stays false unless it is set.
    /// </summary>
    private bool _IsReusable;

    public bool IsReusable
    {
        get { return _IsReusable; }
        set { _IsReusable = value; }
    }

    public void ProcessRequest(HttpContext context)
    {
        string retVal = "";
        string execMode = context.Request["ExecMode"];
        switch (execMode)
        {
            case "GetFunByModule":
                retVal = GetFunByModule(context);
                break;
            case "SaveFunByModuleConfig":
                retVal = SaveFunByModuleConfig(context);
                break;
        }
        context.Response.Write(retVal);
    }

    /// <summary>
    /// 根据类型获取模块
    /// </summary>
    /// <param name="context"></param>
    private string GetFunByModule(HttpContext context)
    {
        WFBtnShowByFun wfFun = new WFBtnShowByFun();
        string funType = context.Request["funType"];
        string userId = context.Request["userID"];
        MilaVan.EMGrid grid = wfFun.GetFunList(funType, userId);
        return grid.GetContentTableHtml();
    }

    /// <summary>
    /// 保存工作流按钮配置
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string SaveFunByModuleConfig(HttpContext context)
    {
        string retVal ="";
        string strXml = context.Request["DataXml"];
        string userId = context.Request["userId"];
        WorkFlowApproveBtnConfig_SerWrap btnServer =
            new WorkFlowApproveBtnConfig_SerWrap();
        // The out message is discarded; only the Boolean result decides between "OK" and "ERRMSG".
        if (btnServer.SaveWFBtnConfigByFun(userId, strXml, out retVal) == true)
            return "OK";
        else
            return "ERRMSG";
    }
    #endregion
}
