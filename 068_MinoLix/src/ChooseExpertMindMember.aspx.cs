/*
 * Shows, read-only, the consultation opinions recorded for one business record. Page_Load reads
 * GNID, PKInfo and UserId from the XML parameters into the shared WorkFlowHandleParameter and
 * loads the translated labels. Only on the first request does it call GetDS. GetDS fetches the
 * expert opinions as XML and, under the AnTaWorkFlow translation setting, the finance opinions
 * too. It converts each result to a DataSet and hands every row to CreateContent, which appends
 * one bordered block per opinion to div_Show using the labels InitTranslate stored.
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

public partial class WorkFlow_WorkFlow_ChooseExpertMindMember : EMSOABasePage
{
    #region 定义变量
    int GNID;
    string PKInfo;
    string userId;
    string outXml;
    string errMsg;
    DataSet dsConsult = new DataSet();
    DataSet ds = new DataSet();
    WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();
    WorkFlowHandleParameter wfhp = new WorkFlowHandleParameter();
    public string ExpertRenmind = "专家意见";
    private string ExpertRenmindUser = "";
    private string ExpertTime = "";
    private string reemindContent = "";
    #endregion 定义变量

    /// <summary>
    /// 界面多语言
    /// </summary>
    /// <param name="userID"></param>
    private void InitTranslate(string userID)
    {
        // UserEntity is taken from AppDomain data keyed by the user id before the lookups run.
        // Each field is passed by ref, so CreateContent later reads whatever text the lookups
        // leave in ExpertRenmindUser, ExpertTime and reemindContent.
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(userID);
        GetEMLanguageRef(281, ref ExpertRenmind, ref ExpertRenmind);
        GetEMLanguageRef(282, ref ExpertRenmindUser, ref ExpertRenmindUser);
        GetEMLanguageRef(283, ref ExpertTime, ref ExpertTime);
        GetEMLanguageRef(284, ref reemindContent, ref reemindContent);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // int.Parse throws if GNID is missing or not numeric, so the page fails before any data is
        // loaded.
        GNID = int.Parse(XmlParam.GetParamValue("GNID"));
        PKInfo = XmlParam.GetParamValue("PKInfo");
        userId = XmlParam.GetParamValue("UserId");

        //多语言
        InitTranslate(userId);
        wfhp.GNID = GNID;
        wfhp.PKInfo = PKInfo;
        // Opinion blocks are added only on the first request. On a postback GetDS does not run, so
        // div_Show receives no blocks.
        if (!IsPostBack)
        {
            GetDS(userId);
        }
    }
    void GetDS(string userId)
    {
        if (!string.IsNullOrEmpty(userId))
        {
            wfhp.UserID = userId;
            // On failure an alert script is written straight into the response. dsConsult then
            // stays the empty DataSet created with the field, so the Tables.Count check below
            // renders nothing for it.
            if (wfAdapter.GetAllExpertMindInfoByUId(wfhp, out outXml, out errMsg))
            {
                dsConsult = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(outXml);
            }
            else 
            {
                // JavaScriptStringEncode with true escapes the message and wraps it in quotes,
                // giving alert a valid string literal.
                Response.Write("<script>alert(" + HttpUtility.JavaScriptStringEncode(errMsg, true) + ");window.parent.HideYM();</script>");
            }
            //添加征询财务意见查看单据
            if (MinoLix.Translate.WorkFlowTranslateVer.GetTranslateWorkFlow() == MinoLix.Translate.WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
            {
                // The finance opinions reuse wfhp and the same outXml and errMsg variables; both
                // are overwritten here after dsConsult has already been built.
                if (wfAdapter.GetAllFinanceMind(wfhp, out outXml, out errMsg))
                {
                    ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(outXml);
                }
                else 
                {
                    Response.Write("<script>alert(" + HttpUtility.JavaScriptStringEncode(errMsg, true) + ");window.parent.HideYM();</script>");
                }
                // Finance rows are rendered before the expert rows, so they appear first in
                // div_Show. Their table name makes CreateContent add the finance suffix and is
                // passed on to the download call.
                if (ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CreateContent(dr, "征询财务意见表");
                }
            }
            if (dsConsult.Tables.Count > 0)
            foreach (DataRow dr in dsConsult.Tables[0].Rows)
            {
                CreateContent(dr, "审批意见征询表");
            }
            
        }
    }
    /// <summary>
    /// 创建div内容
    /// </summary>
    /// <param name="dr"></param>
    void CreateContent(DataRow dr,string tableName)
    {
        // Each row becomes a fixed-size div holding a three-row table. Row one has the consulted
        // person and the time, row two a read-only text area with the opinion, and row three an
        // optional attachment button.
        HtmlGenericControl generice = new HtmlGenericControl();
        generice.TagName = "div";
        generice.Style.Add("width", "598.5px");
        generice.Style.Add("height", "105px");
        generice.Style.Add("background-color", "#c9dff8");
        generice.Style.Add("margin-top", "2px");
        generice.Style.Add("border", "1px solid black");
        generice.Style.Add("text-align", "center");

        //创建table容器
        HtmlTable tab = new HtmlTable();
        tab.Width = "100%";
        tab.Height = "100px";
        tab.CellPadding = 1;
        tab.CellSpacing = 0;
        tab.Border = 0;

        //创建第一行
        HtmlTableRow htr0 = new HtmlTableRow();
        htr0.Height = "20px";
        HtmlTableCell htc1 = new HtmlTableCell();
        htc1.Width = "100px";
        htc1.Align = "right";
        htc1.InnerText = ExpertRenmindUser + "：";
        htr0.Cells.Add(htc1);
        HtmlTableCell htc2 = new HtmlTableCell();
        string wl="";
        // Only the finance table name adds the suffix. For example, a person A with id 17 shows as
        // A(17) followed by the suffix; an expert row shows just A(17).
        if(tableName=="征询财务意见表")
        {
            wl = "      (财务意见)";
        }
        htc2.Width = "200px";
        htc2.Align = "left";
        htc2.InnerText = dr["被征询人姓名"].ToString() + "(" + dr["被征询人编号"].ToString() + ")" + wl;
        htr0.Cells.Add(htc2);
        HtmlTableCell htc3 = new HtmlTableCell();
        htc3.Align = "left";
        htc3.InnerText = ExpertTime + "："+dr["发表意见时间"].ToString();
        htr0.Cells.Add(htc3);
        //添加第一行
        tab.Rows.Add(htr0);
        //创建第二行
        HtmlTableRow htr1 = new HtmlTableRow();
        HtmlTableCell htd1 = new HtmlTableCell();
        htd1.Width = "100px";
        htd1.Height = "20px";
        htd1.Align = "right";
        htd1.VAlign = "top";
        htd1.InnerText = reemindContent + "：";
        htr1.Cells.Add(htd1);
        HtmlTableCell htd2 = new HtmlTableCell();
        htd2.Align = "left";
        htd2.ColSpan = 2;
        // RowSpan 2 lets the text area extend into the third row, whose only cell is the
        // attachment cell in the first column.
        htd2.RowSpan = 2;
        HtmlTextArea hta = new HtmlTextArea();
        hta.Style.Add("width", "95%");
        hta.Style.Add("height", "70px");
        hta.Attributes["readonly"] = "readOnly";
        hta.Value = dr["意见内容"].ToString();
        htd2.Controls.Add(hta);
        htr1.Cells.Add(htd2);
        //添加第二行
        tab.Rows.Add(htr1);
        //创建第三行
        HtmlTableRow htr2 = new HtmlTableRow();
        HtmlTableCell hth1 = new HtmlTableCell();
        hth1.Align = "right";
        hth1.VAlign = "bottom";
        //附件
        if (!string.IsNullOrEmpty(dr["附件文件名"].ToString()))
        {
            HtmlInputButton htf = new HtmlInputButton();
            htf.Attributes.Add("RecordId", dr["编号"].ToString());
            htf.Value = "附件";
            htf.Style.Add("width", "35px");
            htf.Style.Add("height", "20px");
            htf.Attributes.Add("class", "btn");
            htf.Attributes.Add("title", "点击下载附件");
            // Download receives the record id, the source table name, the key column name, the
            // attachment column name and the file name. The id and file name come from data, so
            // they are JavaScript-encoded before being placed inside the quoted arguments.
            htf.Attributes.Add("onclick", string.Format("Download('{0}','{1}','{2}','{3}','{4}')", HttpUtility.JavaScriptStringEncode(dr["编号"].ToString()), tableName, "编号", "意见附件", HttpUtility.JavaScriptStringEncode(dr["附件文件名"].ToString())));
            hth1.Controls.Add(htf);
        }
        htr2.Cells.Add(hth1);
        tab.Rows.Add(htr2);
        generice.Controls.Add(tab);
        div_Show.Controls.Add(generice);
    }
}
