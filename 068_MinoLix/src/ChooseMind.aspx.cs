/*
 * Shows the current user's saved opinion templates in a read-only grid. InitPage sets the user ID
 * first, because InitTranslate and the template fetch both use it. InitTranslate must run before
 * the grid is built, since it fills the captions that InitGvMindList puts on the columns. The
 * template XML from WorkFlowClientAdapter becomes a DataSet, and HistoryFunctionEMGrid adds its
 * grid and script to divHistory.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using MinoLix.Util.Xml;
using MilaVan;

public partial class ChooseMind : EMSOABasePage
{

    private WorkFlowClientAdapter workFlowClientAdapter = new WorkFlowClientAdapter();

    /// <summary>
    /// Stays an empty DataSet when the fetch fails, so reading Tables[0] in InitGvMindList then
    /// throws and ends in Page_Load's catch.
    /// </summary>
    private DataSet DsMindTemplate = new DataSet();

    /// <summary>
    /// Holds the "UserID" parameter and is used both as the AppDomain data key and as the template
    /// owner.
    /// </summary>
    private string UserId = string.Empty;

    #region 设置用户操作页面语言
    private string Number = "";

    private string mindType = "";

    private string mindContent = "";
    public string Import = "";
    public string Add = "";
    public string Modify = "";
    public string Delete = "";
    public string Exict = "";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // If the base load or InitPage throws, only the message is logged, and divHistory may
            // end up without a grid.
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }

    }


    #region 初始化

    private void InitPage()
    {
        UserId = XmlParam.GetParamValue("UserID");
        hidUserId.Value = UserId;
        InitTranslate();
        InitDsMindTemplate();
        InitGvMindList();
    }


    private void InitDsMindTemplate()
    {
        String strDsXml = string.Empty;
        string alertMsg = string.Empty;
        // On success the return skips the alert; on failure alertMsg goes to ContidionSoaWorkFlow
        // and the DataSet stays empty.
        if (workFlowClientAdapter.GetMindTemplateData(UserId, out strDsXml, out alertMsg))
        {
            DsMindTemplate = DSXmlConvertor.GetDSFromXml(strDsXml);
            return;
        }

        GetContidionPageUrl(this.Context, alertMsg);
    }


    private void InitGvMindList()
    {
        // Only the display captions change; the column names stay the keys, so the grid can still
        // use "编号" as its key field.
        DsMindTemplate.Tables[0].Columns["编号"].Caption = Number;
        DsMindTemplate.Tables[0].Columns["类别"].Caption = mindType;
        DsMindTemplate.Tables[0].Columns["审批意见"].Caption = mindContent;
        HistoryFunctionEMGrid(DsMindTemplate);
    }


    /// <summary>
    /// 激活入事弹出对话框
    /// </summary>
    /// <param name="context"></param>
    /// <param name="alertMsg"></param>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow condition = new ContidionSoaWorkFlow();
        condition.ExectueContidionSOA(context, alertMsg);
    }

    #endregion


    #region 当前进度

    private void HistoryFunctionEMGrid(DataSet ds)
    {
        MilaVan.EMGrid ucEGV = GetContractEMGrid(ds, "编号", "funH");

        ucEGV.ClientScript = ClientScript;
        ucEGV.RegScrollJs();
        // A new Guid key on each call keeps this block from replacing another one registered with
        // the same type.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), ucEGV.GetEMGridJs(), true);

        divHistory.Controls.Add(ucEGV.FatherDiv);
    }

    public MilaVan.EMGrid GetContractEMGrid(DataSet ds, string kryID, string id)
    {
        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();

        emGrid.ID = id;
        emGrid.SourceData = ds;
        emGrid.Width = 492;
        emGrid.ContentHeight = 255;
        emGrid.IsEditGrid = false;
        emGrid.ClientInstanceName = id;

        emGrid.KeyFieldName = kryID;

        // The style set is indexed by column name, so the data must have a "编号" column. Create
        // runs last, after every setting is applied.
        emGrid.ControlHeadStyleSet["编号"].CellAlign = "center";
        emGrid.ZebraCrossing = true;
        emGrid.Create();

        return emGrid;
    }





    #endregion

    #region 语言
    //初始化语言
    private void InitTranslate()
    {
        // The cast gives null when nothing is stored under this user ID.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(UserId);
        GetEMLanguageRef(4, ref Exict);
        GetEMLanguageRef(55, ref Import);
        GetEMLanguageRef(56, ref Add);
        GetEMLanguageRef(57, ref Modify);
        GetEMLanguageRef(58, ref Delete);

        GetEMLanguageRef(313, ref Number);//编号
        GetEMLanguageRef(308, ref mindType);//类型
        GetEMLanguageRef(284, ref mindContent);
        string confirmDel = "";
        GetEMLanguageRef(314, ref confirmDel);//是否确定删除该条常用意见模板信息？

        string deleteFailed = "";
        GetEMLanguageRef(315, ref deleteFailed);//删除失败

        // The confirm and delete-failed texts go to client script under the same numbers used to
        // look them up, 314 and 315.
        MinoLix.Language.EMLanguageRemindInfo emLanguageRemindInfo = new MinoLix.Language.EMLanguageRemindInfo();
        emLanguageRemindInfo.Add(314, confirmDel);
        emLanguageRemindInfo.Add(315, deleteFailed);

        ClientScriptBlockRegister("remind_Info1", emLanguageRemindInfo.JsRemindInfo());
    }

    #endregion
}
