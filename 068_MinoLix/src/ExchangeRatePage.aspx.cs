/*
 * Shows the currency exchange-rate list in a DevExpress grid and filters it through grid
 * callbacks. Every request runs Page_Load, which reads the frame size from the query string and
 * registers translated captions and client-side message strings. It then binds the full list
 * fetched from the remote service, with translated column captions. A custom callback turns a
 * "field|operator|value" parameter into an XML search condition, obtains a search GUID for it and
 * rebinds the grid to the filtered rows. EMGWidth and EMGHeight, set in Page_Load, size the grid
 * in CreatDevGrid on both paths.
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
using System.Xml;
using DevExpress.Data;
using DevExpress.Web;
using System.Data.Common;
using System.Data.OleDb;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.XmlCondition;
using MinoLix.Language;
using MinoLix.OperateDataSet;

public class EMSoft_OtherModule_ExchangeRate_ExchangeRatePage : EMSessionPage
{
    protected ASPxGridView ExchangeRateGridView;
    protected HtmlForm form1;

    AccessROServer linkRemObj = new AccessROServer();

    public string pageTitle = "货币汇率信息";
    public string addCaption = "增加";
    public string addTitle = "增加";
    public string editCaption = "修改";
    public string editTitle = "修改";
    public string deleteCaption = "删除";
    public string deleteTitle = "删除";
    public string unCheckedCaption = "反审核";
    public string unCheckedTitle = "反审核";
    public string closeCaption = "关闭";
    public string closeTitle = "关闭";
    public string NextPageTitle = "编辑货币汇率信息";
    public string display;

    /// <summary>
    ///应用程序的 Profile。内置的 ASP.NET 代码提供对此 Profile 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///应用程序的 ApplicationInstance。内置的 ASP.NET 代码提供对此 ApplicationInstance 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {

        //必须调用基类 Page_Load 因为他缓存的CurrentUserID
        base.Page_Load(sender, e);
        // Both query values must be present and numeric or int.Parse throws. Taking 50 off the
        // height means ifrobjH=600 gives EMGHeight 550; CreatDevGrid then subtracts 65 more, for a
        // scrollable height of 485.
        EMGHeight = int.Parse(Request.QueryString["ifrobjH"]) - 50;
        EMGWidth = int.Parse(Request.QueryString["ifrobjW"]);
        Translate();
        // The comparison is ordinal and case-sensitive, so only the exact user ID "Admin" gets an
        // empty display string and every other user gets "none".
        if (this.UserID.Equals("Admin"))
        {
            this.display = "";
        }
        else
        {
            display = "none";
        }
        // This also runs on callbacks. During a custom callback the grid is first bound to the
        // full list, then ExchangeRateGridView_CustomCallback, which runs later in the page
        // lifecycle, rebinds it.
        BindData();
    }

    /// <summary>
    /// 翻译
    /// </summary>
    private void Translate()
    {
        // AST语言引用_LanguageReference
        GetEMLanguageRef(970, ref pageTitle, ref pageTitle);
        // Caption and title are passed by ref so the call can overwrite the defaults. pageTitle
        // and NextPageTitle pass the same field twice, so one string serves as both caption and
        // title.
        GetEMLanguageRef(102, ref addCaption, ref addTitle);
        GetEMLanguageRef(104, ref editCaption, ref editTitle);
        GetEMLanguageRef(106, ref deleteCaption, ref deleteTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
        GetEMLanguageRef(208, ref unCheckedCaption, ref unCheckedTitle);
        GetEMLanguageRef(971, ref NextPageTitle, ref NextPageTitle);

        LanguageBase langList = new LanguageBase();
        langList.Add(966, @"数据已审核，不能修改");
        langList.Add(964, @"数据已审核，不能删除");
        langList.Add(600, @"您确定删除该记录吗？");
        langList.Add(1083, @"反审核成功");
        langList.Add(1084, @"反审核失败");
        langList.Add(213, @"删除成功");
        langList.Add(506, @"删除失败");
        langList.Add(908, @"该数据不需要反审核了！");
        langList.Add(261, @"您没有选择要编辑的数据！");
        langList.Add(210, @"数据已审核，不能修改！");
        langList.Add(103, @"系统出现错误，请联系系统管理员！");

        RegisterLanguageVariableOperator JSOperator = new RegisterLanguageVariableOperator(langList, UILanguageEntity, Language);
        // A fresh GUID as the key keeps this block from being treated as a duplicate of an earlier
        // registration with the same type and key.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), JSOperator.GetJsVarList());

    }

    /// <summary>
    /// If GetExchangeRate returns false, allData stays an empty DataSet with no tables, so
    /// Tables[0] throws and the catch shows the exception message in an alert. An exception thrown
    /// by SetGridViewCaption ends in the same alert.
    /// </summary>
    private void BindData()
    {
        String result = string.Empty;
        String errmsg = string.Empty;
        DataSet allData = new DataSet();
        try
        {
            if (linkRemObj.GetExchangeRate().GetExchangeRate(out result, out errmsg))
            {
                allData = OperateDataSet.ToDataSet(result);
                SetGridViewCaption(allData);
            }
            CreatDevGrid(allData.Tables[0]);
        }
        catch (Exception ex)
        {
            Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
        }
    }

    /// <summary>
    /// Width is the frame width less 3 pixels, so EMGWidth 800 gives "797px". The ID column is used
    /// as the row key for the focused row.
    /// </summary>
    private void CreatDevGrid(DataTable dt)
    {
        this.ExchangeRateGridView.KeyFieldName = @"ID";
        this.ExchangeRateGridView.Width = Unit.Parse((EMGWidth - 3).ToString() + "px");
        this.ExchangeRateGridView.Settings.VerticalScrollableHeight = EMGHeight-65;
        ExchangeRateGridView.SettingsBehavior.AllowFocusedRow = true;
        ExchangeRateGridView.SettingsBehavior.ColumnResizeMode = ColumnResizeMode.Control;
        ExchangeRateGridView.Settings.ShowVerticalScrollBar = true;
        ExchangeRateGridView.Settings.ShowHorizontalScrollBar = true;
        this.ExchangeRateGridView.DataSource = dt;
        this.ExchangeRateGridView.DataBind();
    }
    /// <summary>
    /// 设置gridview的列标题
    /// </summary>
    /// <param name="tempDs"></param>
    private void SetGridViewCaption(DataSet tempDs)
    {
        String result;
        String errmsg;
        // The translation table for "货币汇率表" in the current language maps FieldName to
        // FieldCaption. Each rate column takes the caption of the row whose FieldName equals its
        // column name, so a column "日期" gets the FieldCaption of the row FieldName='日期'. A column
        // with no matching row makes Select return an empty array, and [0] then throws. If the
        // translation call fails, captions stay as they were.
        if (this.linkRemObj.GetPublicService().TranslateFieldName(this.Language, "货币汇率表", out result, out errmsg))
        {
            DataSet newDs = OperateDataSet.ToDataSet(result);
            for (int i = 0; i < tempDs.Tables[0].Columns.Count; i++)
            {
                tempDs.Tables[0].Columns[i].Caption = newDs.Tables[0].Select("FieldName='" + tempDs.Tables[0].Columns[i].ColumnName+ "'")[0]["FieldCaption"].ToString();
            }
        }
    }
    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ExchangeRateGridView_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        if (e.Parameters != "")
        {
            XmlConditionBuilder conditionXml = new XmlConditionBuilder();
            // Parts are read by position, so a parameter with fewer than three parts throws when
            // tmpParm[1] or tmpParm[2] is read. For example, "货币类别|equal|x" adds an Equal string
            // condition on 货币类别 with value x.
            string[] tmpParm = e.Parameters.Split(new char[] { '|' });

            // Any field other than 货币类别 is treated as the date field 日期. For the currency field,
            // every operator except "equal" becomes NotEqual.
            if (tmpParm[0] == "货币类别")
            {
                if (tmpParm[1] == "equal")
                {
                    conditionXml.AppendSelCondition(1, "货币类别", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }
                else
                {
                    conditionXml.AppendSelCondition(1, "货币类别", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }


            }
            else
            {
                if (tmpParm[1] == "equal")
                {
                    conditionXml.AppendSelCondition(1, "日期", EnumOperator.Equal, EnumFieldDataType.DateTime, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }
                else if (tmpParm[1] == "unEqual")
                {
                    conditionXml.AppendSelCondition(1, "日期", EnumOperator.NotEqual, EnumFieldDataType.DateTime, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }
                else if (tmpParm[1] == "greatEqual")
                {
                    conditionXml.AppendSelCondition(1, "日期", EnumOperator.GreaterEqual, EnumFieldDataType.DateTime, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }
                else
                {
                    // Any date operator not matched above, including an unknown one, becomes
                    // LessEqual.
                    conditionXml.AppendSelCondition(1, "日期", EnumOperator.LessEqual, EnumFieldDataType.DateTime, EnumConditionType.Value, tmpParm[2], 1, EnumLinkLogic.AND);
                }
            }

            String XmlCondition = conditionXml.GetXmlCondition();
            EMSessionCreator search = new EMSessionCreator();
            search.FunCode = 128; ;
            EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
            clientCache.DataCacheContainer = Application;
            search.ClientCache = clientCache;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(XmlCondition);

            // The builder's XML is parsed only so that the inner XML of its XmlConditionGroup
            // element can be passed on as the find condition.
            search.FindCondition = MinoLix.Util.Xml.XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
            search.OldGUID = GUID;
            search.OrderByFieldList = string.Empty;
            search.UserID = UserID;
            string searchGUID = search.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);

            AccessROServer Eai_Object = new AccessROServer();
            int EMStatisticsDays;
            string EMDSSchema;
            string XmlFormatData;
            string ErrMsg;
            if (Eai_Object.GetGridDataServer().GetGridData(searchGUID, -100, out EMStatisticsDays, out EMDSSchema, out XmlFormatData, out ErrMsg))
            {
                DataSet ds = new DataSet();
                ds =MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(XmlFormatData);
                // A result that DataSetUtil.IsNull rejects shows a fixed alert instead of
                // rebinding, which leaves the full list bound in Page_Load.
                if (!DataSetUtil.IsNull(ds))
                {
                    CreatDevGrid(ds.Tables[0]);
                }
                else
                {
                    Response.Write("<script>window.alert('查询出错拉！');</script>");
                }
            }
            else
            {
                Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(ErrMsg) + "');</script>");
            }
        }
    }
    public int EMGWidth;
    public int EMGHeight;
}
