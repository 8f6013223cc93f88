/*
 * Builds the search panel for a statistics chart project. Page_Load reads ProjectID, a Base64
 * ProjectName and winH from the query string. LoadSearchPanel then makes one year-input row per
 * scheme of the project, plus a display button. It writes the panel HTML into div_SearchPanel and
 * the scheme count into txtSeriesCount. It also puts an XML list of each OrderID with its default
 * year into the hidden txtSearchXml field.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using MinoLix.Util.Str;
using MinoLix.EMData;
using Mirono.DEO.Typed;

/// <summary>
/// 统计查询条件界面
/// </summary>
public partial class WebPage_DataStatisticor_FlashSearchCondition : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden ProjectId;
    protected HtmlInputHidden txtSearchXml;
    protected TextBox txtSeriesCount;
    protected HtmlGenericControl div_searchTitle;
    protected HtmlGenericControl div_SearchPanel;
    protected HtmlForm form1;

    private StringBuilder searchConditionXml = new StringBuilder();
    public int ipageH = 0;

    #region 利于VS开发使用，可以不使用Session对象的代理属性
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;
        //方案ID
        int projectId = int.Parse(Request.QueryString["ProjectID"]);
        ProjectId.Value = projectId.ToString();

        // Query-string decoding turns '+' into a space, so spaces are turned back into '+' before
        // Base64 decoding.
        string projectName = Encryptor.Base64deCode(Request.QueryString["ProjectName"].Replace(" ", "+"));
        div_searchTitle.InnerText = projectName;


        LoadSearchPanel(projectId);
        // The window height is kept in ipageH; a missing or non-numeric winH value throws, just as
        // for ProjectID.
        ipageH = int.Parse(Request.QueryString["winH"].ToString());
    }

    private void LoadSearchPanel(int projectId)
    {

        CreatChartWithScheme ccs = new CreatChartWithScheme();
        //方案集合
        DataSet dsCharts = ccs.GetSchemeDSForGraph(projectId);

        //方案数量，在查询条件中需要
        this.txtSeriesCount.Text = dsCharts.Tables[0].Rows.Count.ToString();

        #region
        StringBuilder sb = new StringBuilder();

        sb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"3\" style=\"width:100%;\">");

        // yearDiff is both the zero-based row index and the number of years subtracted. With
        // current year Y, the first row is labelled with number 1 and gets Y, the second gets
        // number 2 and Y - 1, and so on.
        int yearDiff = 0;
        //构造动态查询面板的参数表
        searchConditionXml.Append("<root>");

        foreach (DataRow row in dsCharts.Tables[0].Rows)
        {
            //每一个查询项基本上由二列组成
            //第一列表式条件名称的标签部分，第二列表示条件值的输入部分
            sb.Append("            <tr>");
            sb.Append("                <td class=\"titleStyle\" style=\"width:110px;\" align='right'>");
            sb.Append("                    方案" + (yearDiff + 1) + " 统计年：");
            sb.Append("                </td>");


            sb.Append("                <td class=\"titleStyle\">");
            DateTime curDateTime = DateTime.Now;
            int year = curDateTime.Year - yearDiff;
            // Each entry has the form <OrderID id='…'>year</OrderID> inside <root>, giving the
            // default year per OrderID. The input written next carries the same OrderID and
            // SchemeID as attributes.
            searchConditionXml.Append("<OrderID id='" + row["OrderID"].ToString() + "'>" + year + "</OrderID>");
            // All inputs share the name SearchFieldName, so they are told apart only by their
            // SchemeID and OrderID attributes.
            sb.Append("                   <input type=\"text\" name=\"SearchFieldName\" value=\"" + year + "\" SchemeID=\"" + row["SchemeID"].ToString() + "\" OrderID=\"" + row["OrderID"].ToString() + "\" style=\"width:60px;\" />");
            sb.Append("                </td>");
            sb.Append("            </tr>");
            yearDiff++;

        }
        searchConditionXml.Append("</root>");
        //查询按钮行
        sb.Append("            <tr>");
        sb.Append("                <td class=\"titleStyle\" colspan='2' style='border-top:solid 1px gray; padding-left:70px;'>");
        // The button runs the client functions cmd_SearchData and then cmd_showHideSearch.
        sb.Append("                   <input type=\"button\" value='显示图' onclick=\"cmd_SearchData();cmd_showHideSearch();\" style=\"width:60px;\" />");
        sb.Append("                </td>");
        sb.Append("            </tr>");

        sb.Append("        </table>");
        #endregion

        //将构造好的查询面板Html文本放到Div_Search（放置查询面板的容器）上
        this.div_SearchPanel.InnerHtml = sb.ToString();
        //将构造好的查询条件参数表的Xml字符信息放到该页面的隐藏文本域txtSearchXml上
        this.txtSearchXml.Value = this.searchConditionXml.ToString();
    }
}
