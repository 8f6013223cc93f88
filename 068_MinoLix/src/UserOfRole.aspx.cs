/*
 * Lists the users that belong to one role in a read-only grid. Page_Load reads roleName from
 * XmlParam, translates the labels, then calls Bind on every request, postbacks included. GetDS
 * queries users by role name and copies the first two columns of each result row into a new
 * two-column table. Those columns are named with the translated ID and name strings, so Translate
 * has to run before Bind for the grid's key and header widths to match them. Errors during binding
 * are shown as a browser alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using System.Web.SessionState;

public partial class ContractSoftWare_OtherModule_UserAndRoleManager_UserOfRole : EMSessionPage, IRequiresSessionState
{
    #region 页面语言
    public string StrClose = "关闭";//关闭
    public string StrUserID = "用户编号";//用户编号
    public string StrUserName = "用户名称";//用户名称
    public string StrRemind = "此角色下没有隶属的用户";//提示信息
    #endregion

    protected System.Web.UI.HtmlControls.HtmlGenericControl div_UserOfRoleList;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
	
	protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
	protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected new void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string roleName = XmlParam.GetParamValue("roleName");
        
       
        // Must precede Bind: the column names used there and in GetDS come from the translated
        // StrUserID and StrUserName.
        Translate();
        Bind(roleName);

    }
    /// <summary>
    /// 语言管理
    /// </summary>
    private void Translate()
    {
        GetEMLanguageRef(124, ref this.StrClose, ref this.StrClose);
        GetEMLanguageRef(601, ref this.StrUserID, ref this.StrUserID);
        GetEMLanguageRef(602, ref this.StrUserName, ref this.StrUserName);
        GetEMLanguageRef(101003, ref this.StrRemind, ref this.StrRemind);
    }
    /// <summary>
    /// 绑定
    /// </summary>
    /// <param name="roleName">角色名称</param>
    protected void Bind(string roleName)
    {
        JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
        // The adapter is shared, so its Initiator is set to this response before GetDS or the
        // catch block can alert.
        js.Initiator = this.Response;
        try
        {
            DataSet ds = GetDS(roleName, js);

            MilaVan.EMGrid webGrid = new MilaVan.EMGrid();
            webGrid.SourceData = ds;
            webGrid.ID = "UserOfRoleGrid";
            webGrid.ClientInstanceName = "UserOfRoleGrid";
            webGrid.Width = 320;
            webGrid.ContentHeight = 350;
            webGrid.IsEditGrid = false;

            // Key field and header widths are looked up by the translated column names, which
            // match the ones GetDS created.
            webGrid.KeyFieldName = StrUserID;
            webGrid.ControlHeadStyleSet[StrUserID].Width = 140;
            webGrid.ControlHeadStyleSet[StrUserName].Width = 160;
            webGrid.ClientScript = this.ClientScript;
            webGrid.Create();
            webGrid.RegScrollJs();
            webGrid.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), webGrid.GetEMGridJs(), true);
            this.div_UserOfRoleList.Controls.Add(webGrid.FatherDiv);

        }
        catch (Exception e)
        {
            js.Alert(e.Message);
        }

    }
    /// <summary>
    /// 得到数据集
    /// </summary>
    /// <param name="roleName">角色名称</param>
    /// <param name="js"></param>
    /// <returns></returns>
    private DataSet GetDS(string roleName, JavaScriptAdapter js)
    {
        AccessROServer serverAcc = new AccessROServer();
        DataSet actDs = new DataSet();
        string errorMsg, dataXml;

        // If the query fails, actDs stays empty and is handled below like a role with no users.
        if (serverAcc.GetUserAndRoleManager().GetEmployeeByRoleName(roleName, out dataXml, out errorMsg))
        {
            actDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
        }

        DataSet DsUser = new DataSet();
        DataTable DtUser = new DataTable();
        DtUser.TableName = "UserOfRole";
        DataColumn col = new DataColumn(StrUserID, typeof(string));
        DataColumn col1 = new DataColumn(StrUserName, typeof(string));
        DtUser.Columns.Add(col);
        DtUser.Columns.Add(col1);
        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(actDs))
        {
            // An empty result still returns a two-column table with no rows, so the grid is built
            // empty after the alert.
            js.Alert(StrRemind);
        }
        else
        {
            foreach (DataRow dataRow in actDs.Tables[0].Rows)
            {
                DataRow drNewRow;
                drNewRow = DtUser.NewRow();
                // Columns are copied by position: column 0 becomes the user ID and column 1 the
                // user name.
                drNewRow[StrUserID] = dataRow[0].ToString();
                drNewRow[StrUserName] = dataRow[1].ToString();
                DtUser.Rows.Add(drNewRow);
            }
        }
        DsUser.Tables.Add(DtUser);
        return DsUser;
    }
}
