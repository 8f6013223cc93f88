/*
 * Shows the opinion history of a workflow item as a stack of read-only blocks. On first load, it
 * sets up the request context, builds WFHP from it, and asks WorkFlowClientAdapter for the history
 * as XML. It then converts that XML into a DataSet and renders one styled div per row of the first
 * table into divContent. Postbacks only run the base load, so the blocks are not built again then.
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
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.UrlUtil;

public partial class WebPage_WorkFlow_InnerFlow : EMSOABasePage
{
    WorkFlowClientAdapter workFlowClientAdapter = new WorkFlowClientAdapter();
    WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();
    /// <summary>
    /// Stays an empty DataSet unless the history call succeeds.
    /// </summary>
    private DataSet DsForGV = new DataSet();

    #region 页面触发

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception exp)
        {
            // Load errors are logged by message only, and the response goes on.
            WriteLog( exp.Message);
        }
    }
    #endregion

    #region 页面初始化及加载

    private void InitPage()
    {
        if (!IsPostBack)
        {
            // Runs before SetViewStateAndWFHP, which reads its values from this.Context.
            WorkFlowUtil.SetContext(this.Context,Request);
            WorkFlowUtil.SetViewStateAndWFHP(this.ViewState, WFHP, this.Context);
            InitDsForGV();
            CreateMindBlock(DsForGV);
        }
    }
    #endregion

    #region 得到意见历史并处理
    private void InitDsForGV()
    {
        string clientDataSet = string.Empty;
        string message = string.Empty;
        // On success, the returned XML becomes DsForGV; on failure, the adapter's message goes to
        // PageUtil.GoPromptPage.
        if (workFlowClientAdapter.GetMindHistory(WFHP, out clientDataSet, out message))
        {
            DsForGV = DSXmlConvertor.GetDSFromXml(clientDataSet);
        }
        else
        {
            PageUtil.GoPromptPage(this.Context, message);
        }
    }
    #endregion

    #region 页面创建区块
    /// <summary>
    /// 创建DIV
    /// </summary>
    /// <returns></returns>
    private HtmlGenericControl DivCreator()
    {
        // A bare HtmlGenericControl is given the div tag name before it is styled.
        HtmlGenericControl div = new HtmlGenericControl();
        div.TagName = "div";
        return div;
    }
    /// <summary>
    /// 页面首部根据意见片段创建意见区块
    /// </summary>
    /// <param name="dsMind">Dsmind</param>
    private void CreateMindBlock(DataSet dsMind)
    {
        // Only the first table is read; each row becomes a block holding a two-row table, with the
        // poster and sequence number on top and the opinion text below.
        foreach (DataRow dr in dsMind.Tables[0].Rows)
        {
            //意见区块
            HtmlGenericControl contentDiv = DivBlockCreate();
            //table
            HtmlTable table = new HtmlTable();
            table.Width = "100%";
            table.Height = "100%";
            //第一行
            HtmlTableRow row1 = new HtmlTableRow();
            HtmlTableCell nameTitle = CellCreator("right", "middle", "60px", 0);
            nameTitle.InnerText = "发表人：";
            row1.Cells.Add(nameTitle);
            HtmlTableCell nameContent = CellCreator("left", "middle", "110px", 0);
            // For example, name "X" and ID "E01" show as "X(E01)".
            nameContent.InnerText = dr["发表人姓名"].ToString() + "(" + dr["发表人编号"].ToString() + ")";
            row1.Cells.Add(nameContent);
            HtmlTableCell codeTitle = CellCreator("right", "middle", "100px", 0);
            codeTitle.InnerText = "内部流程序号：";
            row1.Cells.Add(codeTitle);
            HtmlTableCell codeContent = CellCreator("left", "middle", "130px", 0);
            codeContent.InnerText = dr["内部流程序号"].ToString();
            row1.Cells.Add(codeContent);
            table.Rows.Add(row1);
            //第二行
            HtmlTableRow row2 = new HtmlTableRow();
            row2.Height = "50px";
            HtmlTableCell mindTitle = CellCreator("right", "middle", "60px", 0);
            mindTitle.VAlign = "top";
            mindTitle.InnerText = "意见内容：";
            row2.Cells.Add(mindTitle);
            // Spans three columns, so the text area sits under the last three cells of the first
            // row (110 + 100 + 130 px there against 380 px here).
            HtmlTableCell mindContent = CellCreator("left", "top", "380px", 3);
            HtmlTextArea ht = MindAreaCreate(dr);
            mindContent.Controls.Add(ht);
            row2.Cells.Add(mindContent);
            table.Rows.Add(row2);
            contentDiv.Controls.Add(table);
            // Blocks are added in the DataSet's row order.
            this.divContent.Controls.Add(contentDiv);
        }
    }
    /// <summary>
    /// 创建包含的div
    /// </summary>
    /// <returns></returns>
    private HtmlGenericControl DivBlockCreate()
    {
        HtmlGenericControl createDiv = DivCreator();
        // Each block is a fixed box 500px wide and 110px high, so longer opinions scroll inside
        // the text area.
        createDiv.Style.Add("width", "500px");
        createDiv.Style.Add("height", "110px");
        createDiv.Style.Add("background-color", "#b8dfe5");
        createDiv.Style.Add("border", "gray 1px solid");
        createDiv.Style.Add("font-size", "10pt");
        createDiv.Style.Add("margin-top", "2px");
        createDiv.Style.Add("padding-bottom", "5px");
        return createDiv;
    }
    /// <summary>
    /// 创建意见区
    /// </summary>
    /// <param name="dr">dr</param>
    /// <returns></returns>
    private HtmlTextArea MindAreaCreate(DataRow dr)
    {
        HtmlTextArea ht = new HtmlTextArea();
        ht.Style.Add("width", "95%");
        ht.Style.Add("height", "80px");
        ht.Style.Add("font-size", "10pt");
        ht.Attributes.Add("class", "txtline");
        // The readonly attribute and default cursor show the opinion without letting it be edited.
        ht.Attributes["readonly"] = "true";
        ht.Style.Add("cursor", "default");
        ht.Value = dr["意见内容"].ToString();
        return ht;
    }

    /// <summary>
    /// 单元格创建
    /// </summary>
    /// <param name="alignType"></param>
    /// <param name="vAlignType"></param>
    /// <param name="width"></param>
    /// <param name="colspanNum"></param>
    /// <returns></returns>
    private HtmlTableCell CellCreator(string alignType, string vAlignType, string width, int colspanNum)
    {
        HtmlTableCell cell = new HtmlTableCell();
        cell.Align = alignType;
        cell.VAlign = vAlignType;
        // An empty width leaves the cell unsized, and a colspan of 0 leaves the default span.
        if (!string.IsNullOrEmpty(width))
        {
            cell.Width = width;
        }
        if (colspanNum != 0)
        {
            cell.ColSpan = colspanNum;
        }
        return cell;
    }
    #endregion

    /// <summary>
    /// Wrapper around protected variable Profile. Allows it
    /// to be accessed from user controls
    /// </summary>
    protected new 
 System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // A direct cast, so it throws InvalidCastException if Context.Profile is not a
            // DefaultProfile.
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    
    }

    /// <summary>
    /// Wrapper around protected variable ApplicationInstance. Allows it
    /// to be accessed from user controls
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            // Exposes the application instance of the current request context.
            return Context.ApplicationInstance;
        }
    }
}
