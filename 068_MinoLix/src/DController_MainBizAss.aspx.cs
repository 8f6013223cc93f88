using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 当前页面说明：跳转到主业务关联界面
/// </summary>
public partial class WebPage_DController_MainBizAss : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 页面属性
    /// <summary>
    /// 员工编号
    /// </summary>
    public string UserID { get; set; }

    /// <summary>
    /// 数据集GUID
    /// </summary>
    public string GUID { get; set; }
    /// <summary>
    /// 功能编号
    /// </summary>
    public string GNID { get; set; }

    /// <summary>
    /// 关键字段值
    /// </summary>
    public string KeyValue { get; set; }

    /// <summary>
    /// 关键字段
    /// </summary>
    public string KeyField { get; set; }
    #endregion

    #region 页面事件
    /// <summary>
    /// 页面加载页面事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Copies the session values into public properties so the markup can read them.
        UserID = base.UserID;
        GUID = base.GUID;
        // Values come from the caller's XML parameters and are null or empty when the caller
        // leaves them out.
        GNID = XmlParam.GetParamValue("sGNID");
        KeyField = XmlParam.GetParamValue("sKeyField");
        KeyValue = XmlParam.GetParamValue("sKeyValue");

    }
    #endregion
}
