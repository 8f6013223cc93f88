/*
 * Builds a workflow view page on first load: a splitter holding a drop-down of flow types, an
 * approval-record grid and a flow-instance grid. Page_Load sizes the layout, fills the type list,
 * creates the approval grid through WorkFlowWatchBL and then binds the instance grid. flowWatchBL
 * is created just before these calls, and EMGridBindData relies on it. In "remind" mode the
 * instance data is narrowed by GNID and sourceID taken from the page parameters.
 */
using MinoLix.WorkFlow.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using DevExpress.Web;
using MinoLix.Util;
using MinoLix.Util.DS;
using MilaVan;
//工作流：微调的我的流程
public partial class WebPage_WorkFlowWatch_MyWorkFlow : EMSessionPage
{
    /// <summary>
    /// Created in Page_Load on the first request only; EMGridBindData uses it, so that call must
    /// come after the assignment.
    /// </summary>
    WorkFlowWatchBL flowWatchBL;

    protected int GridWidth;
    protected int GridHeight;
    protected int TreeHeight;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            base.Page_Load(sender, e);
            HidCurrentUserID.Value = this.UserID;
            string exeMode = base.XmlParam.GetParamValue("ExeMode");

            HidGUID.Value = GUID;
            // The grid is 15 pixels wider than the page, the splitter 36 and the tree 32 pixels
            // shorter than it.
            GridWidth = PageWidth + 15;
            GridHeight = PageHeight;
            HidgridWidth.Value = GridWidth.ToString();
            HidgridHeight.Value = GridHeight.ToString();

            ASPxSplitter1.Width = GridWidth;
            ASPxSplitter1.Height = GridHeight - 36;
            TreeHeight = PageHeight - 32;
            flowWatchBL = new WorkFlowWatchBL();

            CreateTreeNode();
            #region 优化
            // The approval grid gets about 38.2% of GridHeight and the instance grid about 61.8%.
            // With GridHeight 600 this grid is 229 - 40 = 189 pixels and the instance grid 371 -
            // 55 = 316.
            EMGrid approveGrid = flowWatchBL.GetFlowApproveRecordGrid(GridWidth - 2, Convert.ToInt32(GridHeight * 0.382) - 40, "<root></root>");
            #endregion
            approveGrid.ClientScript = this.ClientScript;
            approveGrid.RegScrollJs();
            // A new GUID as the key lets this block register without clashing with other grid
            // scripts.
            this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), approveGrid.GetEMGridJs(), true);
            div_ApproveRecordGrid.Controls.Add(approveGrid.FatherDiv);

            EMGridBindData(exeMode);
        }
    }
    /// <summary>
    /// 绑定流程类型名
    /// </summary>
    private void CreateTreeNode()
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        // "全部" goes in first with -1; when the query returns no rows, the else branch supplies
        // three fixed types instead.
        dic.Add("全部", -1);
        WFStateDAL dalWFS = new WFStateDAL();
        DataSet ds = dalWFS.GetWorkFlowExampDS();
        if (!(DataSetUtil.IsNullOrEmpty(ds) || DataSetUtil.IsEmptyRows(ds)))
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string gnname = Convert.ToString(ds.Tables[0].Rows[i]["来源类型"]);
                int gnid = Convert.ToInt32(ds.Tables[0].Rows[i]["功能编号"]);
                dic.Add(gnname, gnid);
            }
        }
        else
        {
            dic.Add("合同草案", 303);
            dic.Add("合同信息", 302);
            dic.Add("合同变更", 307);
        }
        //循环
        StringBuilder sb = new StringBuilder();
        sb.Append("<select id=\"gnidList\">");
        foreach (KeyValuePair<string, int> kvp in dic)
        {
            int gnid = kvp.Value;
            string strGnid = gnid.ToString();
            string gnName = kvp.Key;
            // Each option calls the client GetGnid function with the function number and type
            // name.
            sb.Append("<option onclick=\"GetGnid('" + strGnid + "','" + gnName + "')\">" + gnName + "</option>");
        }
        sb.Append("</select>");
        GnNameList.InnerHtml = sb.ToString();
    }
    /// <summary>
    /// 绑定Grid数据源
    /// </summary>
    protected void EMGridBindData(string ExeMode)
    {      
        DataSet dsApprenvRecord = new DataSet();
        //待自己审批的数据
        int gnid = 0;
        string sourceID = "";
        // Outside remind mode gnid stays 0 and sourceID empty; in remind mode GNID must parse as
        // an integer or int.Parse throws.
        if (ExeMode == "remind")
        {
            gnid = int.Parse(XmlParam.GetParamValue("GNID"));
            sourceID = XmlParam.GetParamValue("sourceID");
        }
        int pageCount;
        string guid;
        // Returns the rows plus a page count and a GUID, which the grid takes over below.
        dsApprenvRecord = flowWatchBL.GetFlowApproveRecordGridDS(gnid, sourceID, HidGUID.Value, ExeMode, out pageCount, out guid);
        FlowInstanceGrid.PageCount = pageCount;
        FlowInstanceGrid.ClientInstanceName = "WorkFlowGrid";
        FlowInstanceGrid.GridWidth = GridWidth - 2;
        #region 优化
        FlowInstanceGrid.GridHeight = Convert.ToInt32(GridHeight * 0.618) - 55;
        #endregion
        FlowInstanceGrid.GUID = guid;
        FlowInstanceGrid.ClientScript = this.ClientScript;
        // 流程实例编号 is the key field but is hidden from view.
        FlowInstanceGrid.KeyFieldName = "流程实例编号";
        FlowInstanceGrid.FieldNotVisable = "流程实例编号";
        FlowInstanceGrid.EMGridDataSet = dsApprenvRecord;
        FlowInstanceGrid.PageSize = 20;
        FlowInstanceGrid.GridColumnWidth = "<root><WidthInfo><FieldName>提交时间</FieldName><width>120px</width></WidthInfo><WidthInfo><FieldName>终审时间</FieldName><width>120px</width></WidthInfo><WidthInfo><FieldName>运行状态</FieldName><width>60px</width></WidthInfo></root>";
    }
}
