/*
 * Shows a read-only grid of tab-sheet settings for the current function. Page_Load reads the
 * iframe size from the request parameters and loads translated column labels. It then fetches the
 * tab caption data as a string from the remote service and turns it into a DataSet. prossDataSet
 * rewrites the column captions and type codes into display text before TabPageGrid builds the
 * grid, whose script and container div are added to the page. The labels must be loaded before
 * prossDataSet runs, because it copies them into the captions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;


public partial class AlviNo_Configure_TabPageConfig_DataGrid : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_TabPageGrid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private AccessROServer RemSer = new AccessROServer();
    private DataSet ds;

    public string strLanguage = "";

    /// <summary>
    /// Grid size taken from the ifrobjW and ifrobjH parameters minus a small margin; Page_Load sets
    /// it before the grid is built.
    /// </summary>
    public int ifrobjW;
    public int ifrobjH;

    /// <summary>
    /// Default label texts; each keeps its initial text unless a lookup in InitializationLanguage
    /// overwrites it.
    /// </summary>
    public string FunName = "功能名称";                                                          //功能名称
    public string FunNum = "功能编号";                                                           //功能编号
    public string TabSheet = "页签类型";                                                         //页签类型
    public string TabOrder = "页签顺序";                                                            //页签顺序
    public string MTabSheet = "主表页签";
    public string DeTabSheet = "明细表页签";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e); //设置初始化参数

            strLanguage = this.Language;
            // int.Parse throws if the parameter is missing or not a number, and the catch below
            // then shows the message; for example ifrobjH "600" gives 597.
            this.ifrobjH = int.Parse(XmlParam.GetParamValue("ifrobjH")) - 3;
            this.ifrobjW = int.Parse(XmlParam.GetParamValue("ifrobjW")) - 5;

            InitializationLanguage();

            string strTabCaption;
            string strTabSheet;
            // If this returns false, no grid is built and div_TabPageGrid stays empty.
            bool b = RemSer.GetTabSheetConfig().GetTabCaption(EMModuleInfo.FunCode, this.Language, out strTabCaption, out strTabSheet);
            if (b)
            {
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strTabCaption);
                prossDataSet(ds);

                TabPageGrid grid = new TabPageGrid();
                MilaVan.EMGrid TabPageEmGrid = grid.GetTabPageConfigEMGrid(ds, ifrobjH, ifrobjW);
                TabPageEmGrid.ClientScript = this.ClientScript;
                TabPageEmGrid.RegScrollJs();
                // A fresh Guid key means this block is registered on every load and never collides
                // with another key.
                ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
                                                                TabPageEmGrid.GetEMGridJs(), true);

                div_TabPageGrid.Controls.Add(TabPageEmGrid.FatherDiv);
            }
        }
        catch (Exception err)
        {
            // JavaScriptStringEncode escapes quotes and line breaks so the message cannot end the
            // alert string early.
            Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(err.Message) + "');</script>");
        }
    }
    protected void InitializationLanguage()
    {
        // Each field is passed for both ref slots, so one field receives the text; if the lookup
        // leaves it unchanged, it keeps its default.
        GetEMLanguageRef(266, ref FunName, ref FunName);                                                                //功能名称
        GetEMLanguageRef(652, ref FunNum, ref FunNum);                                                                  //功能编号
        GetEMLanguageRef(343, ref TabSheet, ref TabSheet);                                                              //页签类型
        GetEMLanguageRef(344, ref TabOrder, ref TabOrder);                                                                 //页签顺序
        GetEMLanguageRef(345, ref MTabSheet, ref MTabSheet);                                                              //主表页签
        GetEMLanguageRef(346, ref DeTabSheet, ref DeTabSheet);                                                                 //明细表页签
    }

    protected void prossDataSet(DataSet ds)
    {
        // Assumes table 0 has at least six columns; a smaller table throws, and the catch in
        // Page_Load reports it.
        ds.Tables[0].Columns[1].Caption = FunNum;
        ds.Tables[0].Columns[2].Caption = FunName;
        ds.Tables[0].Columns[3].Caption = TabSheet;
        ds.Tables[0].Columns[4].Caption = TabOrder; ;

        // Only these two language names get a fixed caption for column 5; any other language keeps
        // the caption that came with the data.
        switch (strLanguage)
        {
            case "Chinese":
                ds.Tables[0].Columns[5].Caption = "中文简体";
                break;
            case "FanTi":
                ds.Tables[0].Columns[5].Caption = "中文繁體";
                break;
        }

        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            // Replaces the stored type codes with translated labels; rows holding any other value
            // are left as they are.
            if (ds.Tables[0].Rows[i]["TabeSheetType"].ToString() == "MasterPC")
            {
                ds.Tables[0].Rows[i]["TabeSheetType"] = MTabSheet;
            }
            else if (ds.Tables[0].Rows[i]["TabeSheetType"].ToString() == "DetailPC")
            {
                ds.Tables[0].Rows[i]["TabeSheetType"] = DeTabSheet;
            }
        }
    }
}
