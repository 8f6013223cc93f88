/*
 * Copies the module code, condition GUID and user id from the base page into public fields, and
 * reads SourceGNID from the page parameters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ImportHistoryPage : EMSessionPage
{
    /// <summary>
    /// 模块主表FunCode
    /// </summary>
    public int FunCode;

    /// <summary>
    /// 源查询条件组
    /// </summary>
    public string GUID;

    /// <summary>
    /// 操作员
    /// </summary>
    public string UserID;

    /// <summary>
    /// 源模块表名称
    /// </summary>
    public int SourceGNID;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        FunCode = this.EMModuleInfo.FunCode;
        GUID = base.GUID;
        UserID = base.UserID;

        string sourceGNID = XmlParam.GetParamValue("SourceGNID");

        // A missing or empty parameter gives 0, while a non-numeric value makes Convert.ToInt32
        // throw.
        SourceGNID = string.IsNullOrEmpty(sourceGNID) ? 0 : Convert.ToInt32(sourceGNID);
    }
}
