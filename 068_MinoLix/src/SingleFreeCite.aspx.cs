/*
 * Shows an employee list from which one person is chosen. Page_Load reads PostID, PrincipalID and
 * ExectueID from the XML parameters and loads the labels. It then fetches either the employees of
 * the given post or all employees, drops the principal and the executing user, and binds the rest
 * in a grid through BindData. A failed fetch sends the error to ContidionSoaWorkFlow instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;

public partial class WebPage_WorkFlow_SingleFreeCite : EMSOABasePage
{
    private string outXml = "";
    private string ErrMsg = "";
    private DataSet ResultDS = new DataSet();
    private DataSet NullDS = new DataSet();
    public string ViewName = "";
    public string OK = "确定";
    public string Close = "关闭";

    /// <summary>
    /// 界面多语言翻译
    /// </summary>
    private string userIDCol = "";
    private string userName = "";
    private string postionName = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();

        string postId = XmlParam.GetParamValue("PostID");
        string prinID = XmlParam.GetParamValue("PrincipalID");
        string userID = XmlParam.GetParamValue("ExectueID");

        InitTranslate(userID);

        bool succeeded = false;
        // A null PostID selects the all-employee query; any other value, including an empty
        // string, is used as a post id.
        if (postId != null)
            succeeded = WFAdapter.GetCommonModel().GetEmployeeInfoByPostID(postId, out outXml, out ErrMsg);
        else
            succeeded = WFAdapter.GetCommonModel().GetAllEmployeeInfo(out outXml, out ErrMsg);

        if (succeeded)
        {
            ResultDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(outXml);
            // Rows whose employee id matches the principal or the executing user are deleted.
            // AcceptChanges then commits the deletions so the grid lists only the other employees.
            foreach (DataRow dr in ResultDS.Tables[0].Rows)
            {
                if ((dr["员工编号"].ToString() == prinID) || (dr["员工编号"].ToString() == userID))
                {
                    dr.Delete();
                }
            }
            ResultDS.AcceptChanges();

            // Captions come from InitTranslate, which ran before the fetch.
            ResultDS.Tables[0].Columns["员工编号"].Caption = userIDCol;
            ResultDS.Tables[0].Columns["姓名"].Caption = userName;
            ResultDS.Tables[0].Columns["岗位名称"].Caption = postionName;
            BindData();
        }
        else
            GetContidionPageUrl(Context,ErrMsg);
    }

    private void BindData()
    {
        MilaVan.EMGrid eGrid = new MilaVan.EMGrid();
        eGrid.ClientScript = ClientScript;
        eGrid.ID = "WFEmpGrid";
        eGrid.SourceData = ResultDS;
        // The grid has a fixed size of 392 by 160. The post id and department columns are hidden,
        // the employee id is the key, and double-click handling is enabled on the rows.
        eGrid.Width = 392;
        eGrid.ContentHeight = 160;
        eGrid.IsEditGrid = false;

        MilaVan.ControlStyle eStyleCol = new MilaVan.ControlStyle();
        eStyleCol.Visible = false;

        eGrid.AddControlStyleSet("岗位编号", eStyleCol);
        eGrid.AddControlStyleSet("部门名称", eStyleCol);

        eGrid.ClientInstanceName = "WFEmpGrid";
        eGrid.KeyFieldName = "员工编号";
        eGrid.IsAppendDbClick = true;
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), eGrid.GetEMGridJs(), true);
        eGrid.Create();
        eGrid.RegScrollJs();
        gridContent.Controls.Add(eGrid.FatherDiv);
    }

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow cs = new ContidionSoaWorkFlow();
        cs.ExectueContidionSOA(context, alertMsg);
    }

    /// <summary>
    /// 界面多语言翻译
    /// </summary>
    /// <param name="userID"></param>
    private void InitTranslate(string userID)
    {
        // The language entity is keyed by the executing user id. Label 19 is sent to the client as
        // a reminder script block under remind_Info1.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

        MinoLix.Language.EMLanguageRemindInfo remind = new MinoLix.Language.EMLanguageRemindInfo();

        GetEMLanguageRef(17, ref OK, ref OK);
        GetEMLanguageRef(4, ref Close, ref Close);

        GetEMLanguageRef(266, ref userIDCol, ref userIDCol);
        GetEMLanguageRef(267, ref userName, ref userName);
        GetEMLanguageRef(190, ref postionName, ref postionName);
        string InfoSelectUser = "";
        GetEMLanguageRef(19, ref InfoSelectUser, ref InfoSelectUser);
        remind.Add(19, InfoSelectUser);
        ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());
    }
}
