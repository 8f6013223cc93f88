using System.Data.SqlClient;


/// <summary>
/// 权限申请的处理程序
/// </summary>
public class ErrorHandler : System.Web.IHttpHandler
{
    #region 字段

    /// <summary>
    /// Message shown on the condition page; it is empty when the parameterless constructor is used.
    /// </summary>
    private string errorInfo;

    #endregion

    #region 初始化

    /// <summary>
    /// 初始化 <see cref="ErrorHandler"/> 类的新实例.
    /// </summary>
    public ErrorHandler()
    {
        this.errorInfo = string.Empty;
    }

    /// <summary>
    /// 初始化 <see cref="ErrorHandler"/> 类的新实例.
    /// </summary>
    /// <param name="errorInfo">错误信息.</param>
    public ErrorHandler(string errorInfo)
    {
        this.errorInfo = string.Empty;
        this.errorInfo = errorInfo;
    }

    #endregion

    #region 属性

    /// <summary>
    /// 当前处理程序是否可以重用.
    /// </summary>
    public bool IsReusable
    {
        get 
        {
            // False makes ASP.NET create a new handler for each request, so errorInfo is never
            // shared between requests.
            return false; 
        }
    }

    #endregion

    #region 方法

    /// <summary>
    /// 处理请求.
    /// </summary>
    /// <param name="context">HTTP请求还是Web服务器之前共享的上下文对象.</param>
    public void ProcessRequest(System.Web.HttpContext context)
    {
        string alertMsg = this.errorInfo;

        // All output is produced by the workflow-condition component; this handler writes nothing
        // itself.
        GetContidionPageUrl(context, alertMsg);
    }

    /// <summary>
    /// 获取条件规则url.
    /// </summary>
    /// <param name="context">HTTP上下文.</param>
    /// <param name="alertMsg">提示信息.</param>
    private void GetContidionPageUrl(System.Web.HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow com = new ContidionSoaWorkFlow();
        com.ExectueContidionSOA(context, alertMsg);
    }

    #endregion
}
