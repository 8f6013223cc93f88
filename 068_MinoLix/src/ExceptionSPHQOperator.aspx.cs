/*
 * Shows an exception approval's workflow history and its step-deletion records in two read-only
 * grids, and decides which action buttons the current user may use. Page_Load reads the mode,
 * source record and function code from the query string and resolves the user from the session
 * behind the GUID parameter. It stores all three in the shared wfhp parameter object before
 * anything else runs. HistoryBindData, DeleteBindData and ButtonState each create a fresh
 * WorkFlowClientAdapter and query the service with wfhp, so the approval result and the deletion
 * list are each fetched twice per request. Any service failure is logged and its message passed to
 * ContidionSoaWorkFlow.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.OperateGUID;

public partial class ContractSoftWare_WorkFlow_ExceptionSPHQOperator : EMSOABasePage
{
    private string userIDCol = "";
    private string userName = "";
    private string postionName = "";
    public string sourceID;
    public string funCode;
    public string userId;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string exceMode = Request.QueryString["exceMode"];
        sourceID = Request.QueryString["sourceID"];
        funCode = Request.QueryString["GNID"];
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = Request.QueryString["GUID"];
        loader.LoadGUID();
        userId = loader.EMSessionBaseInfo.CurrentUserID; //当前登录用户，取自页面GUID对应的会话

        // Convert.ToInt32 yields 0 when GNID is absent from the query string and throws
        // FormatException when it is not numeric.
        wfhp.GNID = Convert.ToInt32(funCode);
        wfhp.PKInfo = sourceID;
        wfhp.UserID = userId;
        // Grid binding runs on every request, postbacks included. ButtonState must come after the
        // wfhp assignments above because it reads GNID, PKInfo and UserID.
        HistoryBindData();
        DeleteBindData();
        ButtonState(exceMode);
    }
    /// <summary>
    /// 弹出特殊页
    /// </summary>
    /// <param name="context"></param>
    /// <param name="alertMsg"></param>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow CSWF = new ContidionSoaWorkFlow();
        CSWF.ExectueContidionSOA(context, alertMsg);
    }
    private WorkFlowClientAdapter wfAdapter = null;
    private WorkFlowHandleParameter wfhp = new WorkFlowHandleParameter();
    /// <summary>
    /// 按钮可用与不可用
    /// </summary>
    private void ButtonState(string exceMode)
    {
        //已走过流程步骤
        wfAdapter = new WorkFlowClientAdapter();
        DataSet dsWorkFlowStep = new DataSet();
        string strRetXml, strError;

        if (wfAdapter.GetApproveResult(wfhp, out strRetXml, out strError))
        {
            dsWorkFlowStep = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strRetXml);
        }
        else
        {
            // On failure the data set remains the empty DataSet created above, with no tables, and
            // the checks below see that empty value.
            Logger.Debug(strError);
            GetContidionPageUrl(Context, strError);
        }

        //所有已经删除的步骤
        DataSet dsDelFlowStep = new DataSet();
        if (wfAdapter.GetAllExpSPHQApplay(wfhp, out strRetXml, out strError))
        {
            dsDelFlowStep = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strRetXml);
        }
        else
        {
            Logger.Debug(strError);
            GetContidionPageUrl(Context, strError);
        }
        // Any mode other than "delete", including a missing exceMode, takes the add branch.
        if (exceMode == "delete")
        {
            //加按钮隐藏
            addCmd.Style["display"] = "none";

            //已走过流程步骤是否为空
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsWorkFlowStep))
            {
                deleteCmd.Disabled = true;
                return;
            }
            //判断所有已删除的步骤是否为空
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsDelFlowStep))
            {
                deleteCmd.Disabled = true;
                return;
            }
            // Delete stays enabled only if some deletion record has no deletion time. For example,
            // with times [filled, empty] the first row disables the button and the second
            // re-enables it and stops the loop. If every time is filled, the button stays
            // disabled.
            foreach (DataRow row in dsDelFlowStep.Tables[0].Rows)
            {
                if (string.IsNullOrEmpty(row["删除步骤时间"].ToString()))
                {
                    //判断删除步骤按钮状态
                    addCmd.Disabled = true;
                    deleteCmd.Disabled = false;
                    break;
                }
                deleteCmd.Disabled = true;
            }
        }
        else
        {
            //删除或驳回按钮隐藏
            btnReject.Style["display"] = "none";
            deleteCmd.Style["display"] = "none";

            string strMainPrincipalID;
            // If the principal lookup fails, the ownership check is skipped and the step checks
            // below still decide the add button.
            if (!wfAdapter.GetPrincipalId(wfhp.GNID, wfhp.PKInfo, out strMainPrincipalID, out strError))
            {
                Logger.Debug(strError);
                GetContidionPageUrl(Context, strError);
            }
            else
            {
                //检查是不是异常责任人发起的
                if (wfhp.UserID != strMainPrincipalID)
                {
                    addCmd.Disabled = true;
                    return;
                }
            }
            //已经删除的
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsWorkFlowStep))
            {
                addCmd.Disabled = true;
                return;
            }

            //所有删除的步骤
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsDelFlowStep))
            {
                addCmd.Disabled = false;
                return;
            }
            // Selects deletion records whose deletion time and rejection note are both empty. One
            // or more such rows disables add; none leaves add in its default state.
            EnumerableRowCollection<DataRow> queryStepType = from drDelFlowStep in dsDelFlowStep.Tables[0].AsEnumerable()
                         where (drDelFlowStep.EMGet<string>("删除步骤时间").EMIsNullOrEmpty())&&(drDelFlowStep.EMGet<string>("驳回说明").EMIsNullOrEmpty())
                         select drDelFlowStep;
            if (queryStepType.Count() > 0)
            {
                addCmd.Disabled = true;
            }
        }
    }

    /// <summary>
    /// 流程历史绑定
    /// </summary>
    private void HistoryBindData()
    {
        wfAdapter = new WorkFlowClientAdapter();
        DataSet dsWorkFlowStep = new DataSet();
        string strRetXml, strError;

        if (wfAdapter.GetApproveResult(wfhp, out strRetXml, out strError))
        {
            dsWorkFlowStep = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strRetXml);
            HistoryFunctionEMGrid(dsWorkFlowStep);
        }
        else
        {
            Logger.Debug(strError);
            GetContidionPageUrl(Context, strError);
        }
    }
    /// <summary>
    /// 异常审批历史
    /// </summary>
    private void HistoryFunctionEMGrid(DataSet ds)
    {
        // Both grids pass "编号" as the key, which is the same column GetContractEMGrid hides.
        MilaVan.EMGrid emGridHis = GetContractEMGrid(ds, "编号", "funH");
        emGridHis.ClientScript = this.ClientScript;
        emGridHis.RegScrollJs();
        // A new GUID as the script key keeps this block distinct, so the history and deletion grid
        // scripts registered in the same request are never dropped as duplicates.
        ClientScript.RegisterClientScriptBlock(typeof(string),
            Guid.NewGuid().ToString(), emGridHis.GetEMGridJs(), true);
        divHistory.Controls.Add(emGridHis.FatherDiv);
    }
    /// <summary>
    /// Builds a read-only grid over the first table of ds, so ds must contain at least one table.
    /// id becomes both the server ID and the client instance name, so the two callers pass
    /// different ids (funH, funD). Header styles are set only for columns that exist: the sequence
    /// and number columns are centered, the flow number is hidden, and the step-number column is
    /// fixed at width 90.
    /// </summary>
    public MilaVan.EMGrid GetContractEMGrid(DataSet ds, string kryID, string id)
    {
        /*添加key隐藏列*/
        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();
        emGrid.ID = id;
        emGrid.SourceData = ds;
        emGrid.Width = 565;
        emGrid.ContentHeight = 135;
        emGrid.IsEditGrid = false;
        emGrid.ClientInstanceName = id;
        emGrid.KeyFieldName = kryID;
        MilaVan.ControlStyle controlStyle = new MilaVan.ControlStyle();
        controlStyle.Visible = false;
        emGrid.AddControlStyleSet("编号", controlStyle);
        if (ds.Tables[0].Columns.Contains("本次流程序号"))
        {
            emGrid.ControlHeadStyleSet["本次流程序号"].CellAlign = "center";
        }
        if (ds.Tables[0].Columns.Contains("功能编号"))
        {
            emGrid.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        }
        if (ds.Tables[0].Columns.Contains("流程步骤序号"))
        {
            emGrid.ControlHeadStyleSet["流程步骤序号"].CellAlign = "center";
        }
        if (ds.Tables[0].Columns.Contains("流程编号"))
        {
            emGrid.ControlHeadStyleSet["流程编号"].Visible = false;
        }
        if (ds.Tables[0].Columns.Contains("流程步骤编号"))
        {
            emGrid.ControlHeadStyleSet["流程步骤编号"].CellAlign = "center";
            emGrid.ControlHeadStyleSet["流程步骤编号"].Width = 90;
        }
        emGrid.Create();
        return emGrid;
    }
    /// <summary>
    /// 删除步骤绑定
    /// </summary>
    private void DeleteBindData()
    {
        wfAdapter = new WorkFlowClientAdapter();
        DataSet dsDelFlowStep = new DataSet();
        string strRetXml, strError;
        if (wfAdapter.GetAllExpSPHQApplay(wfhp, out strRetXml, out strError))
        {
            dsDelFlowStep = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strRetXml);
            DeleteFunctionEMGrid(dsDelFlowStep);
        }
        else
        {
            Logger.Debug(strError);
            GetContidionPageUrl(Context, strError);
        }
    }
    /// <summary>
    /// 异常审批历史
    /// </summary>
    private void DeleteFunctionEMGrid(DataSet ds)
    {
        // Uses the id funD so its client instance does not collide with the history grid's funH.
        MilaVan.EMGrid emGridDelete = GetContractEMGrid(ds, "编号", "funD");
        emGridDelete.ClientScript = this.ClientScript;
        emGridDelete.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string),
            Guid.NewGuid().ToString(), emGridDelete.GetEMGridJs(), true);
        divDelete.Controls.Add(emGridDelete.FatherDiv);

    }
    /// <summary>
    /// 初始化多语言
    /// </summary>
    private void InitTranslate(string userID)
    {
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);
        GetEMLanguageRef(321, ref ApplyDeleteAppMoot);
        GetEMLanguageRef(17, ref OK, ref OK);
        GetEMLanguageRef(4, ref Close, ref Close);
        GetEMLanguageRef(266, ref userIDCol, ref userIDCol);
        GetEMLanguageRef(267, ref userName, ref userName);
        GetEMLanguageRef(190, ref postionName, ref postionName);

        string strtip1 = "";
        GetEMLanguageRef(19, ref strtip1, ref strtip1);

        MinoLix.Language.EMLanguageRemindInfo emRemind = new MinoLix.Language.EMLanguageRemindInfo();

        emRemind.Add(19, strtip1);
        this.ClientScriptBlockRegister("remind_Info1", emRemind.JsRemindInfo());
    }
    public string ApplyDeleteAppMoot = "";
    public string OK = "确定";
    public string Close = "关闭";
}
