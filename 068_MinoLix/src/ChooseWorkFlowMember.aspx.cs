/*
 * Builds an HTML table of the people who can approve or countersign. The data is XML kept in
 * Application state under the key given by the keyName parameter. InitPage reads the ids, loads
 * translations, removes the IsPositionApp node, converts the XML to a DataSet and decides
 * HidAppType. It then renders the header and rows into TabMemberList and writes the comma-joined
 * column names to HidColumnMsg. HidColumnList decides which columns are visible. InitTranslate
 * must run before CreateTable, because the three translated names become column captions.
 * HidAppType must be set before AddRow reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Xml;

using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public partial class WebPage_WorkFlow_ChooseWorkFlowMember : EMSOABasePage
{
    /// <summary>
    /// A comma-separated list of column names read from appSettings. Because it is checked with
    /// string Contains, a column is shown whenever its name appears anywhere in the text.
    /// </summary>
    private string HidColumnList = System.Configuration.ConfigurationManager.AppSettings["selectAppUserShowCols"];
    private StringBuilder _ColunMsg = null;
    public StringBuilder ColnMsg
    {
        get { return _ColunMsg; }
        set { _ColunMsg = value; }
    }
    public string GWBH = "";
    public string OK = "确定";
    private string ChoseAppTitle = "";
    private string choose = "选择";
    private string userName = "";
    private string postionName = "";
    private string depName = "";
    /// <summary>
    /// Taken from the query string. It is used both to look up the language entity and as an
    /// argument in every row's choose button.
    /// </summary>
    public string userID = "";
    private void InitTranslate(string userID)
    {
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(userID);
        GetEMLanguageRef(17, ref OK, ref OK);
        GetEMLanguageRef(18, ref choose, ref choose);
        GetEMLanguageRef(15, ref ChoseAppTitle, ref ChoseAppTitle);
        // The single-ref overload fills the three caption strings, which default to "".
        GetEMLanguageRef(267, ref userName);
        GetEMLanguageRef(190, ref postionName);
        GetEMLanguageRef(268, ref depName);
        MinoLix.Language.EMLanguageRemindInfo lanInfo = new MinoLix.Language.EMLanguageRemindInfo();
        lanInfo.Add(15, ChoseAppTitle);
        this.ClientScriptBlockRegister("remind_Info1", lanInfo.JsRemindInfo());
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            this.InitPage();
        }
        catch (Exception ex)
        {
            // Any failure in the base load or in InitPage is only logged by its message, so rows
            // already added stay on the page.
            this.WriteLog(ex.Message);
        }
    }
    #region InitPage
    /// <summary>
    /// 初始化页面
    /// </summary>
    private void InitPage()
    {
        if (string.IsNullOrEmpty(HidColumnList))
        {
            // This is the fallback when the appSetting is missing or empty.
            HidColumnList = "姓名,岗位名称,部门名称";
        }
        this.HidPrincipalID.Value = XmlParam.GetParamValue("PrincipalID");
        userID = Request.QueryString["userID"];
        this.InitTranslate(userID);
        HidAppType.Value = "0";
        string m_StrUserMsgXml = this.GetUserMsgXml();
        XmlDocument _ReleaseDoc = new XmlDocument();
        _ReleaseDoc.LoadXml(m_StrUserMsgXml);
        XmlNode _ReleaseNode = _ReleaseDoc.SelectSingleNode("Root/IsPositionApp");
        // RemoveChild is called on the document's FirstChild, so the XML must start with its Root
        // element and must contain Root/IsPositionApp, or this line throws.
        _ReleaseDoc.FirstChild.RemoveChild(_ReleaseNode);
        DataSet ds = DSXmlConvertor.GetDSFromXml(_ReleaseDoc.InnerXml);
        // HidAppType becomes "1" only when there are several rows and the first row's 岗位编号 occurs
        // in that row alone. Example: three rows with ids A, B, B give one match for A, so the
        // value is "1". Rows with ids A, A, B give two matches, so it stays "0".
        if ((ds.Tables[0].Rows.Count) > 1)
        {
            DataRow[] drows = ds.Tables[0].Select("岗位编号='" + ds.Tables[0].Rows[0]["岗位编号"].ToString() + "'", "");
            if (drows.Length == 1)
            {
                HidAppType.Value = "1";
            }
        }
        CreateTable(ds, TabMemberList);
        HidColumnMsg.Value = GetColumnMessage(ds);
    }
    /// <summary>
    /// 获取Dataset的列名称
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public string GetColumnMessage(DataSet ds)
    {
        // ColnMsg is rebuilt on each call. For columns X and Y it holds "X,Y," and then the
        // trailing comma is removed, giving "X,Y".
        ColnMsg = new StringBuilder();
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            ColnMsg.Append(dc.ColumnName);
            ColnMsg.Append(",");
        }
        this.ColnMsg.Remove(this.ColnMsg.Length - 1, 1);
        return this.ColnMsg.ToString();
    }
    /// <summary>
    /// 读取审批人/会签人信息
    /// </summary>
    /// <returns></returns>
    public string GetUserMsgXml()
    {
        string m_StrRst = "";
        string m_StrAppNameArr = XmlParam.GetParamValue("keyName");
        // Application[key] must hold a value, or ToString throws and Page_Load logs the error.
        m_StrRst = this.Application[m_StrAppNameArr].ToString();
        return m_StrRst;
    }
    /// <summary>
    /// 拼接table
    /// </summary>
    /// <param name="ds">数据</param>
    /// <param name="Tbl"></param>
    public void CreateTable(DataSet ds, HtmlTable Tbl)
    {
        //设置表格信息
        this.SetTableStyle(Tbl);
        // The three columns must exist in the first table, or this indexing throws.
        ds.Tables[0].Columns["姓名"].Caption = this.userName;
        ds.Tables[0].Columns["岗位名称"].Caption = this.postionName;
        ds.Tables[0].Columns["部门名称"].Caption = this.depName;
        //表头信息
        this.AddHeader(ds, Tbl);
        //添加行信息
        this.AddRow(ds, Tbl);
    }
    /// <summary>
    /// 插入行到表格
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="Tbl"></param>
    public void AddRow(DataSet ds, HtmlTable Tbl)
    {
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            HtmlTableRow tblRow = new HtmlTableRow();
            tblRow.Style["height"] = "20px";
            // The highlight colour is applied to every row when HidAppType is "1", not just to the
            // first row.
            if (this.HidAppType.Value == "1")
            {
                tblRow.Style["background-color"] = "#ffe1ac";
            }
            tblRow.Attributes["onclick"] = "showChkBoxSelRow(this)";

            //添加数据
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                HtmlTableCell tbCel = new HtmlTableCell();
                // Empty values, including DBNull, which ToString turns into "", are shown as "无".
                tbCel.InnerText = string.IsNullOrEmpty(ds.Tables[0].Rows[i][dc.ColumnName].ToString()) ? "无" : ds.Tables[0].Rows[i][dc.ColumnName].ToString();
                tblRow.Cells.Add(tbCel);
                // This uses the same visibility test as AddHeader, so data cells stay aligned with
                // their header cells.
                if (!HidColumnList.Contains(dc.ColumnName))
                {
                    tbCel.Style.Add("display", "none");
                }
            }
            //添加按钮
            this.AddCommandBtn(i + 1, ds.Tables[0].Rows[i], tblRow);
            Tbl.Rows.Add(tblRow);
        }
    }
    /// <summary>
    /// 插入表头
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="Tbl"></param>
    public void AddHeader(DataSet ds, HtmlTable Tbl)
    {
        HtmlTableRow tbrow = new HtmlTableRow();
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            HtmlTableCell tbCel = new HtmlTableCell();
            tbCel.InnerText = dc.Caption;
            tbCel.Align = "center";
            tbCel.BgColor = "#8DADFF";
            tbCel.Style.Add("font-weight", "bold");
            tbCel.Style.Add("height", "25px");
            tbrow.Cells.Add(tbCel);
            if (!HidColumnList.Contains(dc.ColumnName))
            {
                tbCel.Style.Add("display", "none");
            }
        }
        //添加按钮头
        {
            // This extra header cell sits above the button column that AddCommandBtn adds to each
            // row.
            HtmlTableCell tbCel = new HtmlTableCell();
            tbCel.Style.Add("background-color", "#8DADFF");
            tbCel.InnerHtml = "&nbsp;";
            tbCel.Style.Add("width", "40px;");
            tbrow.Cells.Add(tbCel);
            Tbl.Rows.Add(tbrow);
        }
    }
    /// <summary>
    /// 添加选择按钮列
    /// </summary>
    /// <param name="RowIndex">行号</param>
    /// <param name="Dt">行数据</param>
    /// <param name="tblRow">表格行</param>
    public void AddCommandBtn(int RowIndex, DataRow Dt, HtmlTableRow tblRow)
    {
        HtmlTableCell tbCel = new HtmlTableCell();
        tbCel.Style.Add("background-color", "#8DADFF");
        tbCel.Style.Add("width", "40px;");
        this.AddControl(RowIndex, Dt, tbCel);
        tblRow.Cells.Add(tbCel);
    }
    public void AddControl(int RowIndex, DataRow drStaff, HtmlTableCell tbCel)
    {
        // This local variable hides the public GWBH field, which therefore stays "".
        string GWBH = drStaff["岗位编号"].ToString(); ;
        HtmlInputButton btnChoose = new HtmlInputButton();
        btnChoose.Value = choose;
        btnChoose.Attributes.Add("class", "Citebtn");
        // The position id and user id are JavaScript-encoded because they are placed inside
        // single-quoted literals in the onclick script.
        btnChoose.Attributes.Add("onclick", "OpenSelUserWindow(" + RowIndex.ToString() + ",'" + HttpUtility.JavaScriptStringEncode(GWBH) + "','" + HttpUtility.JavaScriptStringEncode(userID) + "');");
        //如果岗位只有一名员工，就隐藏选择按钮
        int count = int.Parse(drStaff["员工个数"].ToString());
        if (count == 1)
        {
            btnChoose.Style["display"] = "none";
        }
        tbCel.Controls.Add(btnChoose);
    }
    public void SetTableStyle(HtmlTable Tbl)
    {
        Tbl.CellSpacing = 0;
        Tbl.CellPadding = 0;
    }
    #endregion
}
