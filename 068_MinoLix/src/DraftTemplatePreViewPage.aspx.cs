/*
 * Renders a contract template, or a contract draft built from it, as a printable HTML page.
 * Page_Load reads OpenType from the query string. For "preview" it takes TemplateID directly;
 * otherwise it looks up the draft's template and its stored variable-value XML. InitDS then loads
 * every dataset the layout needs, plus the master and detail records that system variables read
 * from. CreatCSSClass writes style rules into the page header, and CreatPreViewControls adds one
 * div per item row, built by the text, layout-table, ware-table or free-table builder. The
 * Current* fields and TextCount are shared mutable state, so numbering depends on the order in
 * which items are rendered. Any exception ends up as a client-side alert.
 */
using System;
using System.Xml;
using MinoLix.Util.DS;



public partial class WebPage_FormatHTDraft_DraftTemplatePreViewPage : System.Web.UI.Page
{
    #region 变量
    #region 样式常量
    /// <summary>
    /// Duty values compared with the itemDuty and 条款职责 columns. For style rows that have no item
    /// number, getClassName turns them into the CSS classes title, Ptitle, transition and text.
    /// </summary>
    private const string ItemDutyTitle = "标题";
    private const string ItemDutyPtitle = "章标题";
    private const string ItemDutyTransition = "过渡段";
    private const string ItemDutyText = "正文";
    /// <summary>
    /// Type values compared with the 条款类型 column. The three table types go to their own builders in
    /// CreatItemPart; ItemTypeText and any unrecognised value fall through to CreatItemText.
    /// </summary>
    private const string ItemTypeFreeTable = "自由表格条款";
    private const string ItemTypeWareTable = "草案商品表格条款";
    private const string ItemTypeText = "文本条款";
    private const string ItemTypeLayOutTable = "布局表格条款";
    #endregion



    #region 获得页面传送过来的值  /  界面上的控件
    /// <summary>
    /// Hidden inputs that carry the draft ID and GNID to the client. They are filled only outside
    /// preview mode.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidDraftID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidGNID;
    /// <summary>
    /// Container for the hidden select controls created for drop-down free variables in
    /// CreatInnerText.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl divVarSelect;
    /// <summary>
    /// Cell that receives the finished page div at the end of Page_Load.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTableCell MainTD;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnSave;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion



    #region 排版需要的数据
    /// <summary>
    /// Key for every lookup in InitDS. It comes from the query string in preview mode and from the
    /// FormatTemplateID column otherwise.
    /// </summary>
    string TemplateID;
    System.Data.DataSet TemplateDS;
    /// <summary>
    /// Each row of the first table becomes one item div, in row order, in CreatPreViewControls.
    /// </summary>
    System.Data.DataSet ItemDS;
    System.Data.DataSet ItemPartDS;
    System.Data.DataSet ItemPartVarDS;
    System.Data.DataSet UsingStyleTemplateDS;
    System.Data.DataSet UsingNumRuleTemplateDS;
    System.Data.DataSet DraftLayOutTableCellsDS;
    System.Data.DataSet DraftLayOutTableItemPartDS;
    System.Data.DataSet DraftLayOutTableRowsDS;
    /// <summary>
    /// Result of the draft lookup by ContractDraftID and GNID. Only its first row is read, for
    /// FormatTemplateID and FormatVarValList.
    /// </summary>
    System.Data.DataSet FromatTemplateVariablePacketDs;

    #endregion

    /// <summary>
    /// Filled only outside preview mode. getSysVarVal reads row 0 of the master dataset or of the
    /// detail dataset whose name matches.
    /// </summary>
    System.Data.DataSet Masterds;
    System.Data.DataSet[] datailDS;
    /// <summary>
    /// Null when the stored variable list is empty. GetItemValue and CreatItemFreeTable both check
    /// for null before querying it.
    /// </summary>
    XmlDocument varValueXml;
    /// <summary>
    /// Compared against "preview" and "Browse". Any other value, including null, follows the draft
    /// path and is treated as editable, which adds client editing attributes and handlers.
    /// </summary>
    string OpenType;
    string ContractDraftID = "";



    #region 字体当前样式
    /// <summary>
    /// Scratch fields overwritten for every style row in CreatCSSClass. After it runs they hold the
    /// global transition style, not any particular item's style.
    /// </summary>
    int CurrentFontSize;
    string CurrentFontName;
    bool CurrentFontUnderLine;
    bool CurrentFontBold;
    string CurrentFontColor;
    int TextAlign;
    int SpecialIndent;
    int SpecialStyle;
    int LeftIndent;
    int RightIndent;
    /// <summary>
    /// Parsed from the GNID query value. It stays 0 in preview mode, where nothing reads it.
    /// </summary>
    int TemplateGUID;
    #endregion



    /// <summary>
    /// Parallel to datailDS by index, so datailTableName[i] names datailDS[i]. The last slot always
    /// holds the company information.
    /// </summary>
    string MasterTableName = "";
    string[] datailTableName;
    /// <summary>
    /// Starts at 1 and is incremented by GetItemGenericNumRule on every call. Automatic numbers
    /// therefore follow rendering order.
    /// </summary>
    int TextCount = 1;


    AccessROServer linkServer = new AccessROServer();
    ContractDraftDataDisposer CDDD = new ContractDraftDataDisposer();
    /// <summary>
    /// Configured in InitDS from the first row of the numbering-rule dataset before any item is
    /// rendered.
    /// </summary>
    MinoLix.Biz.FormatDraft.ContractDraftNumberRule CDNumRlue = new MinoLix.Biz.FormatDraft.ContractDraftNumberRule();

    #endregion

    #region 页面自动生成事件
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            #region 判断页面类型
            // "preview" renders the bare template. Any other value requires ContractDraftID and
            // GNID in the query string.
            OpenType = Request.QueryString["OpenType"];
            string VarValuestring;
            if (OpenType != "preview")
            {
                ContractDraftID = Request.QueryString["ContractDraftID"];
                HidDraftID.Value = ContractDraftID;
                // A missing or non-numeric GNID throws here, and the catch at the end of Page_Load
                // shows the message as an alert.
                TemplateGUID = int.Parse(Request.QueryString["GNID"].ToString());
                HidGNID.Value = TemplateGUID.ToString ();
                GetFromatTemplateVariablePacket(ContractDraftID, TemplateGUID);
                // Both a null or empty dataset and a dataset with no rows stop rendering with the
                // same message.
                if (DataSetUtil.IsEmptyRows(FromatTemplateVariablePacketDs) || DataSetUtil.IsNullOrEmpty(FromatTemplateVariablePacketDs))
                {
                    throw new Exception("未找到模板的相关数据！");
                }
                if (FromatTemplateVariablePacketDs.Tables[0].Rows[0]["FormatTemplateID"] == DBNull.Value)
                {
                    throw new Exception("合同草案没有定义模板！");
                }
                TemplateID = FromatTemplateVariablePacketDs.Tables[0].Rows[0]["FormatTemplateID"].ToString();
                // A DBNull value list becomes an empty string. LoadVarValueToXmlDoc then returns
                // null, so free variables and free-table bodies render without stored values.
                if (FromatTemplateVariablePacketDs.Tables[0].Rows[0]["FormatVarValList"] == DBNull.Value)
                {
                    VarValuestring = "";
                }
                else
                {
                    VarValuestring = FromatTemplateVariablePacketDs.Tables[0].Rows[0]["FormatVarValList"].ToString();
                }
                varValueXml = LoadVarValueToXmlDoc(VarValuestring);
            }
            else
            {
                // Preview mode has no draft to save, so the save button is hidden.
                btnSave.Visible = false;
                TemplateID = Request.QueryString["TemplateID"];
            }
            #endregion



            #region　主框架
            //初始化原始数据
            InitDS();
            // Order matters: InitDS must run first because InitPreViewPage reads TemplateDS, and
            // CreatCSSClass reads UsingStyleTemplateDS and ItemDS. MainDiv is attached only after
            // every item has been built, so a failure leaves MainTD empty.
            System.Web.UI.HtmlControls.HtmlGenericControl MainDiv = InitPreViewPage();
            //创建页面CSS样式
            CreatCSSClass();
            // 创建自由打印的控件
            CreatPreViewControls(MainDiv);
            //将条款的最外围的DIV加入页面主框架中
            MainTD.Controls.Add(MainDiv);
            #endregion
        }
        catch (System.Exception ex)
        {
            // The message goes through JavaScriptStringEncode so quotes or line breaks in it
            // cannot end the script string literal early.
            Response.Write("<script type='text/javascript'>alert('" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + "')</script>");
        }
    }
    #endregion



    #region 获得合同草案相关信息
    private void GetFromatTemplateVariablePacket(string ContractDraftID, int GNID)
    {
        FromatTemplateVariablePacketDs = CDDD.GetFromatTemplateVariablePacket(ContractDraftID, GNID);
    }
    #endregion



    #region 创建样式
    /// <summary>
    /// 创建样式
    /// </summary>
    private void CreatCSSClass()
    {
        #region 不常用的打印样式
        // Collects one CSS rule per style row, and all of them go into a single style element.
        System.Text.StringBuilder CommonCSSClass = new System.Text.StringBuilder();
        foreach (System.Data.DataRow currentItemStyleRow in UsingStyleTemplateDS.Tables[0].Rows)
        {
            // Set when the row's item is one of the three table types. It is passed as
            // IsTableLayOut, which leaves out text-indent for table items.
            bool ConnectTable = false;
            CurrentFontSize = int.Parse(currentItemStyleRow["fontSize"].ToString());
            CurrentFontName = currentItemStyleRow["fontName"].ToString();
            CurrentFontUnderLine = bool.Parse(currentItemStyleRow["fontUnderLine"].ToString());
            CurrentFontBold = bool.Parse(currentItemStyleRow["fontBold"].ToString());
            CurrentFontColor = currentItemStyleRow["fontColor"].ToString();
            TextAlign = int.Parse(currentItemStyleRow["TextAlign"].ToString());
            SpecialIndent = int.Parse(currentItemStyleRow["SpecialIndent"].ToString());
            SpecialStyle = int.Parse(currentItemStyleRow["SpecialStyle"].ToString());
            LeftIndent = int.Parse(currentItemStyleRow["LeftIndent"].ToString());
            RightIndent = int.Parse(currentItemStyleRow["RightIndent"].ToString());
            // Global duty rows have a null item number. -1 then matches no item unless an item is
            // numbered -1, so those rows are never treated as table styles.
            int ItemID = -1;
            if (currentItemStyleRow["条款编号"] != DBNull.Value)
            {
                ItemID = int.Parse(currentItemStyleRow["条款编号"].ToString());
            }
            System.Data.DataRow[] itemDetailRows = ItemDS.Tables[0].Select("条款编号=" + ItemID.ToString());
            if (itemDetailRows.Length > 0)
            {
                string ItemType = itemDetailRows[0]["条款类型"].ToString();
                if (ItemType == ItemTypeFreeTable || ItemType == ItemTypeWareTable || ItemType == ItemTypeLayOutTable)
                {
                    ConnectTable = true;
                }
            }
            string textAlign = getTextAlign(this.TextAlign);
            string strClassName = "." + this.getClassName(currentItemStyleRow);
            // Indents are stored in character units and converted to points through the font size.
            // For example, fontSize 12 with SpecialIndent 2 gives "24", and LeftIndent 1 gives
            // padding-left 12pt.
            string strLeft = (this.CurrentFontSize * SpecialIndent).ToString();
            string strPLeft = (this.CurrentFontSize * LeftIndent).ToString();
            string strPRight = (this.CurrentFontSize * RightIndent).ToString();
            string sytleStr = this.CreatCssClassInnerText(strClassName, CurrentFontName, CurrentFontColor, strPLeft, strPRight, CurrentFontUnderLine, CurrentFontBold, textAlign, CurrentFontSize, SpecialStyle, strLeft, ConnectTable);
            CommonCSSClass.Append(sytleStr);
        }
        System.Web.UI.HtmlControls.HtmlGenericControl styleControl = new System.Web.UI.HtmlControls.HtmlGenericControl();
        styleControl.TagName = "style";
        styleControl.Attributes.Add("type", "text/css");
        styleControl.InnerText = CommonCSSClass.ToString();
        this.Page.Header.Controls.Add(styleControl);
        #endregion

        #region 布局表格默认样式
        // The global ItemDutyTransition row supplies the tableLauOutCss class that CreatItem gives
        // to table items styled by a global duty class. If no such row exists, the whole page
        // stops with an alert.
        System.Data.DataRow[] layOutStyleRows = UsingStyleTemplateDS.Tables[0].Select("条款编号 is null and itemDuty='过渡段'");
        if (layOutStyleRows.Length < 1)
        {
            throw new System.Exception("全局样式配置错误！");
        }
        CurrentFontSize = int.Parse(layOutStyleRows[0]["fontSize"].ToString());
        CurrentFontName = layOutStyleRows[0]["fontName"].ToString();
        CurrentFontUnderLine = bool.Parse(layOutStyleRows[0]["fontUnderLine"].ToString());
        CurrentFontBold = bool.Parse(layOutStyleRows[0]["fontBold"].ToString());
        CurrentFontColor = layOutStyleRows[0]["fontColor"].ToString();
        TextAlign = int.Parse(layOutStyleRows[0]["TextAlign"].ToString());
        SpecialIndent = int.Parse(layOutStyleRows[0]["SpecialIndent"].ToString());
        SpecialStyle = int.Parse(layOutStyleRows[0]["SpecialStyle"].ToString());
        LeftIndent = int.Parse(layOutStyleRows[0]["LeftIndent"].ToString());
        RightIndent = int.Parse(layOutStyleRows[0]["RightIndent"].ToString());

        string textAlign1 = getTextAlign(this.TextAlign);
        // The spelling tableLauOutCss must match the literal used in CreatItem, or table items
        // lose this style.
        string strClassName1 = ".tableLauOutCss";
        string strLeft1 = (this.CurrentFontSize * SpecialIndent).ToString();
        string strPLeft1 = (this.CurrentFontSize * LeftIndent).ToString();
        string strPRight1 = (this.CurrentFontSize * RightIndent).ToString();
        // Passing true omits the first-line and hanging indent, so tables are not shifted
        // sideways.
        string sytleStr1 = this.CreatCssClassInnerText(strClassName1, CurrentFontName, CurrentFontColor, strPLeft1, strPRight1, CurrentFontUnderLine, CurrentFontBold, textAlign1, CurrentFontSize, SpecialStyle, strLeft1, true);
        // A second style element is appended after the common one, so this class can win over
        // earlier rules of equal specificity.
        styleControl = new System.Web.UI.HtmlControls.HtmlGenericControl();
        styleControl.TagName = "style";
        styleControl.Attributes.Add("type", "text/css");
        styleControl.InnerText = sytleStr1;
        this.Page.Header.Controls.Add(styleControl);
        #endregion
    }
    /// <summary>
    /// 创建样式的内容
    /// </summary>
    /// <returns></returns>
    private string CreatCssClassInnerText(string strClassName, string FontName, string FontColor,
        string PLeft, string PRight, bool CurrentFontUnderLine, bool CurrentFontBold,
        string strTextAlign, int FontSize, int SpecialStyle, string strSpecialStyle, bool IsTableLayOut)
    {
        // Builds one complete rule. For example, class .title with font 12, SpecialStyle 1 and
        // indent "24" yields ".title{font-family:…; color:…; padding-left:…pt; padding-right:…pt;
        // text-align:left; font-size:12pt; text-indent:24pt;}".
        string strStyle = "";
        System.Text.StringBuilder sbCSSInnerText = new System.Text.StringBuilder();
        sbCSSInnerText.Append(strClassName);
        sbCSSInnerText.Append("{");
        sbCSSInnerText.Append("font-family:" + FontName + "; ");
        sbCSSInnerText.Append("color:" + FontColor + "; ");
        sbCSSInnerText.Append("padding-left:" + PLeft + "pt; ");
        sbCSSInnerText.Append("padding-right:" + PRight + "pt; ");
        if (CurrentFontUnderLine)
        {
            sbCSSInnerText.Append("text-decoration:underline; ");
        }
        if (CurrentFontBold)
        {
            sbCSSInnerText.Append("font-weight:bold; ");
        }
        sbCSSInnerText.Append("text-align:" + strTextAlign + "; ");
        sbCSSInnerText.Append("font-size:" + FontSize.ToString() + "pt; ");
        #region 特殊缩进
        // SpecialStyle 1 indents only the first line. SpecialStyle 2 hangs: a negative text-indent
        // plus an equal margin-left keeps the first line at the original edge and moves the
        // following lines right. Any other value adds nothing.
        if (!IsTableLayOut)
        {
            if (SpecialStyle == 1) // 首行缩进
            {
                sbCSSInnerText.Append("text-indent:" + strSpecialStyle + "pt;");
            }
            else if (SpecialStyle == 2) // 悬挂缩进
            {
                // For example, strSpecialStyle "24" produces
                // "text-indent:-24pt;margin-left:24pt;".
                sbCSSInnerText.Append("text-indent:-" + strSpecialStyle + "pt;margin-left:" + strSpecialStyle + "pt;");
            }
            else
            {
                sbCSSInnerText.Append("");
            }
        }
        #endregion
        sbCSSInnerText.Append("}");
        strStyle = sbCSSInnerText.ToString();
        return strStyle;
    }


    /// <summary>
    /// 查询条款类名（对于过渡段标题 应该区分开）
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    private string getClassName(System.Data.DataRow dr)
    {
        // Rows with an item number give "corp" plus the number, for example 7 gives corp7. Global
        // rows give the class for their duty. A duty outside the four constants leaves the name
        // empty.
        string strClassname = "";
        if (dr["条款编号"] == System.DBNull.Value)
        {
            string itemTitle1 = dr["itemDuty"].ToString();
            switch (itemTitle1)
            {
                case ItemDutyTitle:
                    strClassname = "title";
                    break;
                case ItemDutyPtitle:
                    strClassname = "Ptitle";
                    break;
                case ItemDutyTransition:
                    strClassname = "transition";
                    break;
                case ItemDutyText:
                    strClassname = "text";
                    break;
            } 
        }
        else
        {
            string CorpID = dr["条款编号"].ToString();
            strClassname = "corp" + CorpID;
        }
        return strClassname;
    }
    /// <summary>
    /// 获取文本对齐方式
    /// </summary>
    /// <param name="TextAlign"></param>
    /// <returns></returns>
    private string getTextAlign(int TextAlign)
    {
        string strtextAlign = "";
        // Code 1 is left and 2 is right. Every other value, including 0, centres the text.
        switch (TextAlign)
        {
            case 1:
                strtextAlign = "left";
                break;
            case 2:
                strtextAlign = "right";
                break;
            default:
                strtextAlign = "center";
                break;
        }
        return strtextAlign;
    }
    /// <summary>
    /// 获取td的垂直对齐方式
    /// </summary>
    /// <param name="TextAlign"></param>
    /// <returns></returns>
    private string GetCellValign(int TextAlign)
    {
        string strtextAlign = "";
        // Uses the same codes as getTextAlign but for vertical cell alignment: 1 top, 2 bottom,
        // otherwise middle.
        switch (TextAlign)
        {
            case 1:
                strtextAlign = "top";
                break;
            case 2:
                strtextAlign = "bottom";
                break;
            default:
                strtextAlign = "middle";
                break;
        }
        return strtextAlign;
    }
    #endregion



    #region 创建页面的主框架
    private System.Web.UI.HtmlControls.HtmlGenericControl InitPreViewPage()
    {
        // Only the first template row is used. Paper sizes and margins are stored in millimetres
        // and converted to points by ×72/25.4, so 210 mm becomes about 595.28 pt.
        System.Data.DataRow Templaterow = TemplateDS.Tables[0].Rows[0];
        int orientation = int.Parse(Templaterow["Orientation"].ToString());
        double Pwidth, Pheight;
        // Orientation 1 keeps width and height as stored. Any other value swaps them.
        switch (orientation)
        {
            case 1:
                Pwidth = double.Parse(Templaterow["PaperWidth"].ToString()) * 72 / 25.4;
                Pheight = double.Parse(Templaterow["PaperHeight"].ToString()) * 72 / 25.4;
                break;
            default:
                Pwidth = double.Parse(Templaterow["PaperHeight"].ToString()) * 72 / 25.4;
                Pheight = double.Parse(Templaterow["PaperWidth"].ToString()) * 72 / 25.4;
                break;
        }
        double top = double.Parse(Templaterow["TopMargin"].ToString()) * 72 / 25.4;
        double left = double.Parse(Templaterow["LeftMargin"].ToString()) * 72 / 25.4;
        double right = double.Parse(Templaterow["RightMargin"].ToString()) * 72 / 25.4;
        double bottom = double.Parse(Templaterow["BottomMargin"].ToString()) * 72 / 25.4;
        System.Web.UI.HtmlControls.HtmlGenericControl PreViewdiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        PreViewdiv.TagName = "div";
        PreViewdiv.Style.Add("padding-top", top.ToString() + "pt");
        PreViewdiv.Style.Add("padding-bottom", bottom.ToString() + "pt");
        PreViewdiv.Style.Add("padding-left", left.ToString() + "pt");
        PreViewdiv.Style.Add("padding-right", right.ToString() + "pt");
        PreViewdiv.Style.Add("width", Pwidth.ToString() + "pt");
        PreViewdiv.Style.Add("height", Pheight.ToString() + "pt");
        // Content taller or wider than the paper size scrolls inside the div instead of stretching
        // it.
        PreViewdiv.Style.Add("overflow", "auto");
        return PreViewdiv;
    }
    /// <summary>
    /// 创建打印控件（将所有条款放入到页面上）
    /// </summary>
    /// <param name="MainDiv"></param>
    private void CreatPreViewControls(System.Web.UI.HtmlControls.HtmlGenericControl MainDiv)
    {
        // Items are added in the row order of the item table. Number labels produced by
        // GetItemGenericNumRule follow that same order.
        foreach (System.Data.DataRow drItem in ItemDS.Tables[0].Rows)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl childItem = CreatItem(drItem);
            MainDiv.Controls.Add(childItem);
        }
    }

    #endregion



    #region 排版需要的数据

    /// <summary>
    /// 初始化排版需要的数据集合
    /// </summary>
    private void InitDS()
    {
        //获得模板内容数据
        TemplateDS = CDDD.GetTemplateById(TemplateID);
        // Every dataset is keyed by TemplateID and kept in a field, so rendering never queries
        // again per item.
        ItemDS = CDDD.GetItemDSByTemplateID(TemplateID);
        ItemPartDS = CDDD.GetItemPartDSByTemplateID(TemplateID);
        ItemPartVarDS = CDDD.GetItemVarDSByTemplateID(TemplateID);
        UsingStyleTemplateDS = CDDD.GetTemplateUsingStyle(TemplateID);
        UsingNumRuleTemplateDS = CDDD.GetTemplateUsingNumRuleDS(TemplateID);
        // A numbering rule is mandatory. Only its first row configures CDNumRlue.
        if (DataSetUtil.IsNullOrEmpty(UsingNumRuleTemplateDS) || DataSetUtil.IsEmptyRows(UsingNumRuleTemplateDS))
        {
            throw new Exception("没有设置编号规则！");
        }

        // bool.Parse accepts only "True" or "False" (case-insensitive). Any other stored value
        // throws and becomes an alert.
        CDNumRlue.IsIncrease = bool.Parse(UsingNumRuleTemplateDS.Tables[0].Rows[0]["是否自增"].ToString());
        CDNumRlue.OrderRuleLeft = UsingNumRuleTemplateDS.Tables[0].Rows[0]["编号前缀"].ToString();
        CDNumRlue.OrderRuleRight = UsingNumRuleTemplateDS.Tables[0].Rows[0]["编号后缀"].ToString();
        CDNumRlue.OrderRule = UsingNumRuleTemplateDS.Tables[0].Rows[0]["排序规则"].ToString();
        DraftLayOutTableCellsDS = CDDD.GetDraftLayOutTableCellsDS(TemplateID);
        DraftLayOutTableItemPartDS = CDDD.GetDraftLayOutTableItemPartDS(TemplateID);
        DraftLayOutTableRowsDS = CDDD.GetDraftLayOutTableRowsDS(TemplateID);



        // The draft-only data below feeds system variables through getSysVarVal. Preview mode
        // never reads it.
        if (OpenType != "preview")
        {
            //获得表单HTML数据
            #region 获得表单HTML数据
            AccessROServer LinkServer = new AccessROServer();
            MinoLix.FormatDraft.IContractCategoryService ContractDraftServer = LinkServer.GetCategoryServer();
            string drMasterXmlString, EMSysModuleXmlPath, strmsg;
            // Requests the master record XML and the module XML path for function TemplateGUID and
            // key ContractDraftID. A false return aborts rendering with the service's message.
            if (!ContractDraftServer.GetDataRecordByFunIdAndKeyVal(TemplateGUID, ContractDraftID, "Browse", "admin", out drMasterXmlString,
                 out EMSysModuleXmlPath, out strmsg))
            {
                throw new Exception(strmsg);
            }
            #endregion

            #region 获得公司信息HTML
            string CompanyInfoString;
            // Company information is fetched as XML and later stored in the last slot of datailDS.
            if (!ContractDraftServer.GetCompanyInfor(out CompanyInfoString, out strmsg))
            {
                throw new Exception(strmsg);
            }
            #endregion



            #region 处理XML数据
            ContractDraftDataDisposer ContractDraftMasterDSDisposer = new ContractDraftDataDisposer();
            System.Data.DataSet EmSysModuleList=ContractDraftMasterDSDisposer.GetEMSysModuleList(TemplateGUID);
            // Only the first module row names the master table. getSysVarVal compares 引用表格名称
            // against this name.
            MasterTableName = EmSysModuleList.Tables[0].Rows[0]["数据表名称"].ToString();
            Masterds = new System.Data.DataSet();
            Masterds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(drMasterXmlString);
            XmlDocument EmSysModuleXml = MinoLix.Util.Xml.XmlOperator.Load(EMSysModuleXmlPath);
            // Counts the child nodes of the module document's second top-level node and adds one
            // slot for company information. Three detail nodes give dscount 4: indices 0–2 come
            // from the nodes and index 3 holds the company data.
            int dscount = EmSysModuleXml.ChildNodes[1].ChildNodes.Count + 1;
            datailDS = new System.Data.DataSet[dscount];
            datailTableName = new string[dscount];
            for (int i = 0; i < dscount; i++)
            {
                if (i == dscount - 1)
                {
                    datailDS[i] = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(CompanyInfoString);
                    datailTableName[i] = "公司信息表";
                }
                else
                {
                    datailDS[i] = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(EmSysModuleXml.ChildNodes[1].ChildNodes[i].OuterXml);
                    // Each detail's name is its element name, and that is what 引用表格名称 must equal
                    // for getSysVarVal to find it.
                    datailTableName[i] = EmSysModuleXml.ChildNodes[1].ChildNodes[i].Name;
                }
            }
            #endregion
        }
    }
    #endregion

    #region 创建相关的条款控件
    /// <summary>
    /// 创建条款
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    private System.Web.UI.HtmlControls.HtmlGenericControl CreatItem(System.Data.DataRow dr)
    {
        // The item number is parsed as an int, so a null or non-numeric 条款编号 throws.
        int ItemID = int.Parse(dr["条款编号"].ToString());
        string ItemDuty = dr["条款职责"].ToString();
        string ItemType = dr["条款类型"].ToString();
        bool ConnectToLastTable = false;
        // Resolves the item's own style row if one exists, otherwise the global row for its duty,
        // then turns it into a class name.
        string ItemStyleClass = this.GetCurrentItemStyleClass(ItemID, ItemDuty);
        System.Web.UI.HtmlControls.HtmlGenericControl itemDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        if (ItemType == ItemTypeWareTable || ItemType == ItemTypeFreeTable || ItemType == ItemTypeLayOutTable)
        {
            // The connection flag is read only for table items; text items keep false and handle
            // spacing in CreatItemText instead.
            ConnectToLastTable = GetTableConnection(ItemID, dr);
            double TableHeight = GetTableHeight(ItemID, ItemType, ItemDuty);
        }
        itemDiv.TagName = "div";
        itemDiv.Style.Add("width", "100%");
        // Table items whose style resolves to a global duty class use tableLauOutCss, which has no
        // indent. Item-specific corpN classes are kept because CreatCSSClass already generated
        // them without indent for table items.
        if ((ItemType == ItemTypeFreeTable || ItemType == ItemTypeWareTable || ItemType == ItemTypeLayOutTable) && (ItemStyleClass == "title" || ItemStyleClass == "Ptitle" || ItemStyleClass == "transition" || ItemStyleClass == "text"))
        {
            itemDiv.Attributes.Add("class", "tableLauOutCss");
        }
        else
        {
            itemDiv.Attributes.Add("class", ItemStyleClass);
        }
        // The type-specific builder fills itemDiv, and CreatItem only supplies the wrapper and its
        // class.
        CreatItemPart(itemDiv, ItemID, ItemType, ItemDuty, ConnectToLastTable);
        return itemDiv;
    }

    /// <summary>
    /// 创建控件中的具体内容
    /// </summary>
    /// <param name="ItemDiv"></param>
    /// <param name="ItemID"></param>
    /// <param name="ItemType"></param>
    private void CreatItemPart(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemType, string ItemDuty, bool ConnectToLastTable)
    {
        // Dispatches on item type. ItemTypeText and any unrecognised type both render as text.
        switch (ItemType)
        {
            case ItemTypeLayOutTable:
                CreatItemLayOutTable(ItemDiv, ItemID, ItemDuty, ConnectToLastTable);
                break;
            case ItemTypeWareTable:
                CreatItemWareTable(ItemDiv, ItemID, ItemDuty, ConnectToLastTable);
                break;
            case ItemTypeFreeTable:
                CreatItemFreeTable(ItemDiv, ItemID, ItemDuty, ConnectToLastTable);
                break;
            default:
                CreatItemText(ItemDiv, ItemID, ItemDuty);
                break;
        }
    }

    /// <summary>
    /// 判断表格能否和上一个表格 连接起来 
    /// </summary>
    /// <param name="ItemDuty"></param>
    /// <param name="ItemID"></param>
    /// <returns></returns>
    private bool GetTableHasConnectTable(int ItemID)
    {
        // Looks only at the item numbered one less, so it relies on consecutive item numbers. For
        // example, item 5 after free-table item 4 gives true; item 1, or a gap before the item,
        // gives false.
        bool hasConnect = false;
        if (ItemID <= 1)
        {
            hasConnect = false;
        }
        else
        {
            int LastItemId = ItemID - 1;
            System.Data.DataRow[] LastItemDrs = ItemDS.Tables[0].Select("条款编号=" + LastItemId.ToString());
            if (LastItemDrs.Length < 1)
            {
                hasConnect = false;
            }
            else
            {
                string LastItemType = LastItemDrs[0]["条款类型"].ToString();
                if (LastItemType == ItemTypeWareTable || LastItemType == ItemTypeFreeTable || LastItemType == ItemTypeLayOutTable)
                {
                    hasConnect = true;
                }
                else
                {
                    hasConnect = false;
                }
            }
        }

        return hasConnect;
    }

    /// <summary>
    /// 排除过渡段标题，这样能保证过渡段标题上边和上一个表格有间距
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="ConnectToLastTable"></param>
    /// <param name="ItemDuty"></param>
    /// <returns></returns>
    private bool GetItemTable(int ItemID, bool ConnectToLastTable, string ItemDuty)
    {
        // True only when the item's own connect flag is set, the previous item is a table, and the
        // duty is not ItemDutyText. Text-duty tables therefore always keep their top padding.
        bool ShowItemTable = false;
        bool hasConnectTable = false;
        if (ConnectToLastTable)
        {
            hasConnectTable = this.GetTableHasConnectTable(ItemID);
        }
        if (ItemDuty != ItemDutyText)
        {
            if (hasConnectTable)
            {
                ShowItemTable = true;
            }
        }
        return ShowItemTable;
    }

    /// <summary>
    /// 创建布局表格
    /// </summary>
    /// <param name="ItemDiv"></param>
    /// <param name="ItemID"></param>
    private void CreatItemLayOutTable(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemDuty, bool ConnectToLastTable)
    {
        #region NO.5 判断条款是不是文本条款，如果是文本条款，需要创建编号


        // Text-duty items get a number paragraph above the table, which uses up one TextCount
        // value.
        if (ItemDuty == ItemDutyText)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl childPControl = new System.Web.UI.HtmlControls.HtmlGenericControl();
            childPControl.TagName = "p";
            string tempString = GetItemGenericNumRule();
            childPControl.InnerText = tempString;
            ItemDiv.Controls.Add(childPControl);
        }
        #endregion

        #region NO.6 创建布局表格
        // A connected table gets no 10px top padding, and the top border of its first row is
        // dropped further down, so it joins the previous table.
        bool ShowItemTable = this.GetItemTable(ItemID, ConnectToLastTable, ItemDuty);
        System.Data.DataRow currentStyle = this.GetCurrentItemStyleDr(ItemID, ItemDuty);
        int TextAlign = int.Parse(currentStyle["TextAlign"].ToString());
        int FontSize = int.Parse(currentStyle["fontSize"].ToString());
        System.Web.UI.HtmlControls.HtmlTable LayOutTable = new System.Web.UI.HtmlControls.HtmlTable();
        if (!ShowItemTable)
        {
            LayOutTable.Style.Add("padding-top", "10px");
        }
        LayOutTable.CellPadding = 0;
        LayOutTable.CellSpacing = 0;
        LayOutTable.Border = 0;
        LayOutTable.Align = this.getTextAlign(TextAlign);
        LayOutTable.Style.Add("word-wrap", "break-word");
        LayOutTable.Style.Add("height", "100%");
        LayOutTable.ID = "LayOutTable" + ItemID.ToString();

        // Rows are sorted by RowId and each row's cells by ColumnID, so the markup order follows
        // the stored grid.
        System.Data.DataRow[] rows = DraftLayOutTableRowsDS.Tables[0].Select("ItemId=" + ItemID.ToString(), "RowId");
        for (int RowIndex = 0; RowIndex < rows.Length; RowIndex++)
        {
            System.Web.UI.HtmlControls.HtmlTableRow RowControl = new System.Web.UI.HtmlControls.HtmlTableRow();
            int RowId = int.Parse(rows[RowIndex]["RowId"].ToString());
            System.Data.DataRow[] drsInTables = this.DraftLayOutTableCellsDS.Tables[0].Select("ItemID=" + ItemID.ToString() + " and RowID=" + RowId.ToString(), "ColumnID");

            #region NO.1 每个表格行创建列

            for (int ListIndex = 0; ListIndex < drsInTables.Length; ListIndex++)
            {
                int CellColspan = int.Parse(drsInTables[ListIndex]["CellColspan"].ToString());
                int CellRowspan = int.Parse(drsInTables[ListIndex]["CellRowspan"].ToString());
                bool CellTopBorder = bool.Parse(drsInTables[ListIndex]["CellTopBorder"].ToString());
                bool CellLeftBorder = bool.Parse(drsInTables[ListIndex]["CellLeftBorder"].ToString());
                bool CellBottomBorder = bool.Parse(drsInTables[ListIndex]["CellBottomBorder"].ToString());
                bool CellRightBorder = bool.Parse(drsInTables[ListIndex]["CellRightBorder"].ToString());
                int CellFontSize = int.Parse(drsInTables[ListIndex]["CellFontSize"].ToString());
                int CellFontAlign = int.Parse(drsInTables[ListIndex]["CellFontAlign"].ToString());
                int CellFontValign = int.Parse(drsInTables[ListIndex]["CellFontValign"].ToString());
                bool CellFontBold = bool.Parse(drsInTables[ListIndex]["CellFontBold"].ToString());
                string CellFontName = drsInTables[ListIndex]["CellFontName"].ToString();
                double CellWidth = double.Parse(drsInTables[ListIndex]["CellWidth"].ToString());
                double CellHeight = double.Parse(drsInTables[ListIndex]["CellHeight"].ToString());
                string CellId = drsInTables[ListIndex]["CellGUID"].ToString();
                string TextAlign1 = this.getTextAlign(CellFontAlign);
                string ValignStyle = this.GetCellValign(CellFontValign);
                // A cell with a zero colspan or rowspan is skipped and emits no td; this is how
                // cells covered by a neighbouring span are left out.
                if (CellColspan != 0 && CellRowspan != 0)
                {
                    System.Web.UI.HtmlControls.HtmlTableCell cell = new System.Web.UI.HtmlControls.HtmlTableCell();
                    cell.Attributes.Add("colspan", CellColspan.ToString());
                    cell.Attributes.Add("rowspan", CellRowspan.ToString());
                    cell.Style.Add("width", CellWidth.ToString() + "pt");
                    cell.Style.Add("height", CellHeight.ToString() + "pt");
                    cell.Attributes.Add("align", TextAlign1);
                    cell.Attributes.Add("valign", ValignStyle);
                    if (CellTopBorder)
                    {
                        // In a connected table the first row's top border is left to the previous
                        // table.
                        if (RowIndex != 0 || !ShowItemTable)
                        {
                            cell.Style.Add("border-top", "1px solid gray");
                        }
                    }
                    if (CellLeftBorder)
                    {
                        cell.Style.Add("border-left", "1px solid gray");
                    }
                    if (CellBottomBorder)
                    {
                        cell.Style.Add("border-bottom", "1px solid gray");
                    }
                    if (CellRightBorder)
                    {
                        cell.Style.Add("border-right", "1px solid gray");
                    }
                    if (CellFontBold)
                    {
                        cell.Style.Add("font-weight", "bold");
                    }
                    cell.Style.Add("font-size", CellFontSize.ToString() + "pt");
                    cell.Style.Add("font-family", CellFontName);

                    #region NO.2 为每个列创建条款内容

                    // Finds the item parts placed in this cell by CellGUID; the GUID is placed
                    // inside quotes in the filter expression.
                    System.Data.DataRow[] itemRows = this.DraftLayOutTableItemPartDS.Tables[0].Select("CellGUID='" + CellId + "'");
                    int[] itemInt = new int[itemRows.Length];
                    for (int i = 0; i < itemRows.Length; i++)
                    {
                        itemInt[i] = int.Parse(itemRows[i]["ItemSectID"].ToString());
                    }
                    if (itemInt.Length > 0)
                    {
                        string SelectCondition = "";
                        System.Text.StringBuilder SelectConditionSB = new System.Text.StringBuilder();
                        for (int i = 0; i < itemInt.Length; i++)
                        {
                            // For IDs 3 and 8 this builds " or ID=3 or ID=8". Remove(0, 4) then
                            // drops the leading " or " to leave "ID=3 or ID=8". Matching parts
                            // come back in ItemPartDS row order, not in the order of itemRows.
                            SelectConditionSB.Append(" or ID=" + itemInt[i].ToString());
                        }
                        SelectConditionSB.Remove(0, 4);
                        SelectCondition = SelectConditionSB.ToString();
                        System.Data.DataRow[] drsItemPart = ItemPartDS.Tables[0].Select(SelectCondition);
                        this.CreatItemLayoutCellInnerText(cell, ItemID, ItemDuty, drsItemPart);
                    }
                    #endregion

                    RowControl.Controls.Add(cell);
                } 
            }
            #endregion 
            LayOutTable.Controls.Add(RowControl);
        }
        ItemDiv.Controls.Add(LayOutTable);
        #endregion
    }
    /// <summary>
    /// 创建条款段的内容（统一了一遍）
    /// </summary>
    /// <param name="HGC"></param>
    /// <param name="itemPartDr"></param>
    /// <param name="ItemID"></param>
    /// <param name="ItemPartType"></param>
    private void CreatInnerText(System.Web.UI.HtmlControls.HtmlGenericControl HGC, System.Data.DataRow itemPartDr, int ItemID, string ItemPartType)
    {
        // Parts of type "文本" become a span whose text is set through InnerText. Every other part
        // type is treated as a variable. Its definition is looked up by 变量编号 and item, and [0]
        // throws when no definition row matches.
        switch (ItemPartType)
        {
            case "文本":
                System.Web.UI.HtmlControls.HtmlGenericControl childSpan = new System.Web.UI.HtmlControls.HtmlGenericControl();
                childSpan.TagName = "span";
                childSpan.InnerText = itemPartDr["条款段内容"].ToString();
                HGC.Controls.Add(childSpan);
                break;
            default:
                int VarID = int.Parse(itemPartDr["变量编号"].ToString());
                System.Data.DataRow VarDr = ItemPartVarDS.Tables[0].Select("变量编号=" + VarID.ToString() + " and 条款编号 = " + ItemID.ToString())[0];
                string VarTpye = VarDr["变量性质"].ToString();
                int VarLen = int.Parse(VarDr["长度"].ToString());
                string VarStyle = VarDr["变量类型"].ToString();
                System.Web.UI.HtmlControls.HtmlGenericControl controlVar = new System.Web.UI.HtmlControls.HtmlGenericControl();
                controlVar.TagName = "span";

                 // Variables are always underlined, so an empty or padded value still shows a
                 // blank line to fill.
                 controlVar.Style.Add("text-decoration", "underline");
                 string VarContent = "";
                if (this.OpenType == "preview")
                {
                    if (VarTpye == "自由变量")
                    {
                        VarContent += " 自由变量";
                    }
                    else
                    {
                        VarContent += " 系统变量";
                    }
                    // Preview placeholder: a label followed by (VarLen-4)/2 space pairs. Length 20
                    // gives 8 pairs; any length of 5 or less gives none.
                    for (int i = 0; i < (VarLen - 4) / 2; i++)
                    {
                        VarContent += "&nbsp; "; // 添加空格
                    }
                }
                else
                {
                   // Blocks text selection on the span in the browser.
                   controlVar.Attributes.Add("onselectstart", "return false");

                    // MaxLength and the varSpan ID expose the variable's length and number to
                    // client script.
                    controlVar.Attributes.Add("MaxLength",VarLen.ToString ());
                    controlVar.ID = "varSpan" + VarID.ToString();
                    if (VarTpye == "自由变量")
                    {
                        // Free values come from the stored XML. Length is measured before HTML
                        // encoding, so padding counts characters rather than entities.
                        VarContent = this.GetItemValue("Free", VarID.ToString());
                        int StrLen = VarContent.Length;
                        VarContent = System.Web.HttpUtility.HtmlEncode(VarContent);
                        // A value shorter than VarLen gets one space pair plus (VarLen-StrLen)/2
                        // more. For example, VarLen 10 with "abc" gives 1 + 3 = 4 pairs.
                        if (StrLen < VarLen)
                        {
                            if (VarLen >= 1)
                            {
                                VarContent += "&nbsp; ";
                            }
                            for (int i = 0; i < (VarLen - StrLen) / 2; i++)
                            {
                                VarContent += "&nbsp; "; // 添加空格
                            }
                        }
                        // Modes other than Browse tag the span as freevar, with mid and varType
                        // attributes for client editing. Browse shows only the value.
                        if (this.OpenType != "Browse")
                        {
                            controlVar.Attributes.Add("name", "freevar");
                            controlVar.Attributes.Add("mid", VarID.ToString());
                            switch (VarStyle)
                            {
                                case "文本":
                                    controlVar.Attributes.Add("varType", "Text");
                                    break;
                                case "下拉框":
                                    // Drop-down variables add a hidden select, with ID varFree
                                    // plus the variable number, to divVarSelect. Its options come
                                    // from splitting 下拉框选项 on commas, with identical text and
                                    // value; an empty option string yields one empty option.
                                    System.Web.UI.HtmlControls.HtmlSelect selControl = new System.Web.UI.HtmlControls.HtmlSelect();
                                    selControl.ID = "varFree" + VarID.ToString();
                                    selControl.Style.Add("width", "100px");
                                    selControl.Style.Add("display", "none");
                                    string selectParam = VarDr["下拉框选项"].ToString();
                                    string[] selectParams = selectParam.Split(new char[] { ',' });
                                    for (int spIndex = 0; spIndex < selectParams.Length; spIndex++)
                                    {
                                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                                        li.Text = selectParams[spIndex];
                                        li.Value = selectParams[spIndex];
                                        selControl.Items.Add(li);
                                    }
                                    divVarSelect.Controls.Add(selControl);
                                    controlVar.Attributes.Add("varType", "Select");
                                    break;
                                case "数字":
                                    controlVar.Attributes.Add("varType", "Num");
                                    break;
                                case "日期":
                                    controlVar.Attributes.Add("varType", "Date");
                                    break;
                                // Any variable type other than the four named ones is tagged
                                // SmallDate.
                                default:
                                    controlVar.Attributes.Add("varType", "SmallDate");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // System variables read row 0 of the referenced master or detail dataset.
                        // They are padded with (VarLen-StrLen)/2 pairs, without the extra pair
                        // that free variables get.
                        string UsingTableName = VarDr["引用表格名称"].ToString();
                        string UsingFieldName = VarDr["引用表格列名称"].ToString();
                        VarContent = getSysVarVal(UsingTableName, UsingFieldName);
                        int StrLen = VarContent.Length;
                        VarContent = System.Web.HttpUtility.HtmlEncode(VarContent);
                        if (StrLen < VarLen)
                        {
                            for (int i = 0; i < (VarLen - StrLen) / 2; i++)
                            {
                                VarContent += "&nbsp; "; // 添加空格
                            }
                        }
                    }
                }
                // InnerHtml is used so the &nbsp; padding renders. Stored and system values were
                // HTML-encoded above.
                controlVar.InnerHtml = VarContent;
                HGC.Controls.Add(controlVar);
                break;
        }
    }


    /// <summary>
    /// 创建具体条款
    /// </summary>
    /// <param name="ItemID">条款编号</param>
    /// <param name="td">自控件的父包裹控件</param>
    /// <param name="itemPartDrs">具体条款</param>
    private void CreatItemLayoutCellInnerText(System.Web.UI.HtmlControls.HtmlTableCell td, int ItemID, string ItemDuty, System.Data.DataRow[] itemPartDrs)
    {


        // All parts of a layout cell share one paragraph. 是否新建段落 is not consulted here, unlike in
        // CreatItemTextInnerText.
        System.Web.UI.HtmlControls.HtmlGenericControl childItemDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        childItemDiv.TagName = "p";

        #region NO.2 将条款段的内容添加到条款中
        for (int i = 0; i < itemPartDrs.Length; i++)
        {
            string ItemPartType = itemPartDrs[i]["条款段类型"].ToString();
            CreatInnerText(childItemDiv, itemPartDrs[i], ItemID, ItemPartType);
        }
        #endregion

        td.Controls.Add(childItemDiv);

    }
    /// <summary>
    /// 创建商品表格
    /// </summary>
    /// <param name="ItemDiv"></param>
    /// <param name="ItemID"></param>
    private void CreatItemWareTable(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemDuty, bool ConnectToLastTable)
    {
        #region 正文自动生成编号规则
        // Text-duty items get the next number label above the table, consuming one TextCount
        // value.
        if (ItemDuty == ItemDutyText)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl childPControl = new System.Web.UI.HtmlControls.HtmlGenericControl();
            childPControl.TagName = "p";
            string tempString = GetItemGenericNumRule();
            childPControl.InnerText = tempString;
            ItemDiv.Controls.Add(childPControl);
        }
        #endregion

        #region 创建商品表格
        // Connected tables drop the top padding, and their header row gets a 0px top border below.
        bool ShowItemTable = this.GetItemTable(ItemID, ConnectToLastTable, ItemDuty);
        System.Data.DataRow currentStyle = this.GetCurrentItemStyleDr(ItemID, ItemDuty);
        int TextAlign = int.Parse(currentStyle["TextAlign"].ToString());
        int FontSize = int.Parse(currentStyle["fontSize"].ToString());
        System.Web.UI.HtmlControls.HtmlTable WareListTable = new System.Web.UI.HtmlControls.HtmlTable();
        if (!ShowItemTable)
        {
            WareListTable.Style.Add("padding-top", "10px");
        }
        WareListTable.CellPadding = 0;
        WareListTable.CellSpacing = 0;
        // Unlike the layout table, the ware table draws HTML borders on every cell.
        WareListTable.Border = 1;
        WareListTable.Align = this.getTextAlign(TextAlign);
        WareListTable.Style.Add("height", "100%");
        WareListTable.Style.Add(" word-wrap", "break-word");
        WareListTable.Attributes.Add("name", "draftItem");


        // Each part of the item becomes one column in ItemPartDS row order. Its header text is
        // 变量名称 and its width is FontSize × 长度 pt, so 12 × 8 gives 96pt.
        System.Data.DataRow[] itemPartDrs = this.ItemPartDS.Tables[0].Select("条款编号=" + ItemID.ToString());
        #region 创建表头
        System.Web.UI.HtmlControls.HtmlTableRow TableHeadRow = new System.Web.UI.HtmlControls.HtmlTableRow();
        TableHeadRow.Style.Add("border-bottom", "1px solid gray");
        TableHeadRow.Style.Add("border-left", "1px solid gray");
        TableHeadRow.Style.Add("border-right", "1px solid gray");
        if (ShowItemTable)
        {
            TableHeadRow.Style.Add("border-top", "0px solid gray");
        }
        else
        {
            TableHeadRow.Style.Add("border-top", "1px solid gray");
        }
        string[] VarFieldNames = new string[itemPartDrs.Length];
        for (int itemIndex = 0; itemIndex < itemPartDrs.Length; itemIndex++)
        {
            int itemPart = int.Parse(itemPartDrs[itemIndex]["变量编号"].ToString());
            System.Data.DataRow varDr = this.ItemPartVarDS.Tables[0].Select("变量编号=" + itemPart.ToString() + " and 条款编号 = " + ItemID.ToString())[0];
            string varType = varDr["变量性质"].ToString();
            int varLen = int.Parse(varDr["长度"].ToString());
            string varStyle = varDr["变量类型"].ToString();
            string varName = varDr["变量名称"].ToString();
            string varFieldName = varDr["引用表格列名称"].ToString();
            // VarFieldNames keeps each column's 引用表格列名称, which picks the matching value out of
            // every ware row below.
            VarFieldNames[itemIndex] = varFieldName;
            System.Web.UI.HtmlControls.HtmlTableCell TableHeadCell = new System.Web.UI.HtmlControls.HtmlTableCell();
            TableHeadCell.Style.Add("width", (FontSize * varLen).ToString() + "pt");
            TableHeadCell.InnerText = varName;
            TableHeadRow.Controls.Add(TableHeadCell);
        }
        WareListTable.Controls.Add(TableHeadRow);
        #endregion

        #region 在编辑状态或草案查看或预览状态下绑定数据
        // Data rows are added only outside preview mode: one tr per ware row and one td per header
        // column. A field name missing from the ware table makes the DataRow indexer throw.
        if (this.OpenType != "preview")
        {
            System.Data.DataSet WareListDs = CDDD.GetContractDraftWareTableDS(ContractDraftID);
            // A dataset with tables but no rows simply adds no data rows.
            if (!DataSetUtil.IsNullOrEmpty(WareListDs))
            {
                for (int i = 0; i < WareListDs.Tables[0].Rows.Count; i++)
                {
                    TableHeadRow = new System.Web.UI.HtmlControls.HtmlTableRow();
                    for (int j = 0; j < VarFieldNames.Length; j++)
                    {
                        System.Web.UI.HtmlControls.HtmlTableCell TableHeadCell = new System.Web.UI.HtmlControls.HtmlTableCell();
                        TableHeadCell.InnerText = WareListDs.Tables[0].Rows[i][VarFieldNames[j]].ToString();
                        TableHeadRow.Controls.Add(TableHeadCell);
                    }
                    WareListTable.Controls.Add(TableHeadRow);
                }
            }
        }
        #endregion

        #endregion
        ItemDiv.Controls.Add(WareListTable);

    }
    /// <summary>
    /// 创建自由列表
    /// </summary>
    /// <param name="ItemDiv"></param>
    /// <param name="ItemID"></param>
    private void CreatItemFreeTable(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemDuty, bool ConnectToLastTable)
    {
        #region 正文自动生成编号规则
        if (ItemDuty == ItemDutyText)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl childPControl = new System.Web.UI.HtmlControls.HtmlGenericControl();
            childPControl.TagName = "p";
            string tempString = GetItemGenericNumRule();
            childPControl.InnerText = tempString;
            ItemDiv.Controls.Add(childPControl);
        }
        #endregion
        bool ShowItemTable = this.GetItemTable(ItemID, ConnectToLastTable, ItemDuty);
        System.Data.DataRow currentStyle = this.GetCurrentItemStyleDr(ItemID, ItemDuty);
        int TextAlign = int.Parse(currentStyle["TextAlign"].ToString());
        int FontSize = int.Parse(currentStyle["fontSize"].ToString());
        // The free table is built as a raw HTML string and added as a LiteralControl, so its id
        // and name reach the browser unchanged.
        System.Text.StringBuilder FreeListTableString = new System.Text.StringBuilder();
        System.Text.StringBuilder StringTableStyle = new System.Text.StringBuilder();
        if (!ShowItemTable)
        {
            StringTableStyle.Append(" padding-top:10px;");
        }
        StringTableStyle.Append(" table-layout:fixed;");
        StringTableStyle.Append(" word-wrap:break-word;");
        StringTableStyle.Append(" border-collapse:collapse;");
        StringTableStyle.Append(" height:100%;");
        // name freeItem with id equal to ItemID matches the freeItem element with the same id in
        // the stored variable XML read below.
        FreeListTableString.Append("<table style=\"" + StringTableStyle.ToString() + "\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" align=\"" + this.getTextAlign(TextAlign) + "\" name=\"freeItem\" id=\"" + ItemID.ToString() + "\">");

        #region 表头
        System.Text.StringBuilder ListTableHead = new System.Text.StringBuilder();
        if (this.OpenType != "preview")
        {
            if (this.OpenType != "Browse")
            {
                // In editable modes a click on the header calls the client function Addtext with
                // the item number.
                ListTableHead.Append("<thead onclick=\"Addtext('" + ItemID + "')\">");
            }
            else
            {
                ListTableHead.Append("<thead>");
            }
        }
        else
        {
            ListTableHead.Append("<thead>");
        }
        System.Text.StringBuilder TableRowStr = new System.Text.StringBuilder();
        System.Text.StringBuilder TableRowStyle = new System.Text.StringBuilder();
        TableRowStyle.Append(" border-bottom:1px solid gray;");
        TableRowStyle.Append(" border-left:1px solid gray;");
        TableRowStyle.Append(" border-right:1px solid gray;");
        if (ShowItemTable)
        {
            TableRowStyle.Append(" border-top:0px solid gray;");
        }
        else
        {
            TableRowStyle.Append(" border-top:1px solid gray;");
        }
        TableRowStr.Append("<tr style=\"" + TableRowStyle.ToString() + " \">");
        System.Data.DataRow[] itemPartDrs = this.ItemPartDS.Tables[0].Select("条款编号=" + ItemID.ToString());
        System.Text.StringBuilder CellStr = new System.Text.StringBuilder();
        for (int itemIndex = 0; itemIndex < itemPartDrs.Length; itemIndex++)
        {
            int itemPart = int.Parse(itemPartDrs[itemIndex]["变量编号"].ToString());
            System.Data.DataRow varDr = this.ItemPartVarDS.Tables[0].Select("变量编号=" + itemPart.ToString() + " and 条款编号 = " + ItemID.ToString())[0];
            string varType = varDr["变量性质"].ToString();
            int varLen = int.Parse(varDr["长度"].ToString());
            string varStyle = varDr["变量类型"].ToString();
            string varName = varDr["变量名称"].ToString();
            // Every header cell repeats the row's border style so borders show under
            // border-collapse. Names are HTML-encoded because this markup is raw.
            CellStr.Append("<td style=\" width:" + (FontSize * varLen).ToString() + "pt;" + TableRowStyle.ToString() + "\">");
            CellStr.Append(System.Web.HttpUtility.HtmlEncode(varName));
            CellStr.Append("</td>");
        }
        TableRowStr.Append(CellStr.ToString());
        TableRowStr.Append("</tr>");
        ListTableHead.Append(TableRowStr.ToString());

        ListTableHead.Append("</thead>");
        #endregion

        #region 创建表体详细
        System.Text.StringBuilder ListTableBody = new System.Text.StringBuilder();
        ListTableBody.Append("<tbody>");
        if (this.OpenType != "preview")
        {
            if (varValueXml != null)
            {
                // Reads /es/freeItem[@id=ItemID]/tbody from the stored XML. Each stored td
                // contributes only its encoded text, so attributes and nested markup are dropped.
                XmlNode actNode = varValueXml.SelectSingleNode("/es/freeItem[@id='" + ItemID.ToString() + "']/tbody");
                if (actNode != null)
                {
                    //表体各行的单元格只输出其文本，与草案生成时读取的一致
                    foreach (XmlNode trNode in actNode.SelectNodes("tr"))
                    {
                        ListTableBody.Append("<tr>");
                        foreach (XmlNode tdNode in trNode.SelectNodes("td"))
                        {
                            ListTableBody.Append("<td>" + System.Web.HttpUtility.HtmlEncode(tdNode.InnerText) + "</td>");
                        }
                        ListTableBody.Append("</tr>");
                    }
                }
            }
        }
        // The tbody is always emitted, empty in preview mode or when nothing is stored, so the
        // header alone forms the table.
        ListTableBody.Append("</tbody>");
        #endregion

        #region 创建完整的表格
        FreeListTableString.Append(ListTableHead.ToString() + ListTableBody.ToString());
        FreeListTableString.Append("</table>");
        ItemDiv.Controls.Add(new System.Web.UI.LiteralControl(FreeListTableString.ToString()));
        #endregion
    }
    /// <summary>
    /// 获得条款自动的编号规则
    /// </summary>
    /// <returns></returns>
    private string GetItemGenericNumRule()
    {
        // With IsIncrease set, the label comes from CDNumRlue.GetNumberRule for the current
        // TextCount. Otherwise every item gets the same prefix + rule + suffix text. TextCount
        // advances in both cases.
        string TempString = "";
        if (CDNumRlue.IsIncrease)
        {
            TempString = CDNumRlue.GetNumberRule(TextCount);
        }
        else
        {
            TempString = CDNumRlue.OrderRuleLeft + CDNumRlue.OrderRule + CDNumRlue.OrderRuleRight;
        }
        TextCount++;
        return TempString;
    }
    private void CreatItemTextInnerText(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemDuty, System.Data.DataRow[] Drs)
    {
        #region 创建相关的条款的段落文本
        System.Web.UI.HtmlControls.HtmlGenericControl childItemDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        childItemDiv.TagName = "p";
        // The number span goes into the first paragraph, before the first part, and only for
        // text-duty items. An item with no parts therefore takes no number and leaves TextCount
        // unchanged.
        for (int i = 0; i < Drs.Length; i++)
        {
            string ItemPartType = Drs[i]["条款段类型"].ToString();

            #region 创建编号
            if (i == 0)
            {
                if (ItemDuty == ItemDutyText)
                {
                    string tempString = GetItemGenericNumRule();
                    System.Web.UI.HtmlControls.HtmlGenericControl childSpan1 = new System.Web.UI.HtmlControls.HtmlGenericControl();
                    childSpan1.TagName = "span";
                    childSpan1.InnerText = tempString;
                    childItemDiv.Controls.Add(childSpan1);
                }
            }
            #endregion
            // A part flagged 是否新建段落 closes the current paragraph and starts a new one before
            // itself. If the first part is flagged, the number stands alone in its own paragraph.
            bool IsNewLine = bool.Parse(Drs[i]["是否新建段落"].ToString());
            if (IsNewLine)
            {
                ItemDiv.Controls.Add(childItemDiv);
                childItemDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
                childItemDiv.TagName = "p";
            }
            this.CreatInnerText(childItemDiv, Drs[i], ItemID, ItemPartType);
        }
        // The last open paragraph is always added, so an item with no parts still yields one empty
        // p.
        ItemDiv.Controls.Add(childItemDiv);
        #endregion 
    }
    /// <summary>
    /// 创建文本
    /// </summary>
    /// <param name="ItemDiv"></param>
    /// <param name="ItemID"></param>
    private void CreatItemText(System.Web.UI.HtmlControls.HtmlGenericControl ItemDiv, int ItemID, string ItemDuty)
    {
        // Text parts are sorted by 排序编号, while table builders take parts in dataset row order.
        System.Data.DataRow[] itemPartDrs = this.ItemPartDS.Tables[0].Select("条款编号=" + ItemID.ToString(), "排序编号");
        // Text directly after a table gets a 10px top margin so it does not touch the table.
        bool hasConnectTable = this.GetTableHasConnectTable(ItemID);
        if (hasConnectTable)
        {
            ItemDiv.Style.Add("margin-top", "10px");
        }
        this.CreatItemTextInnerText(ItemDiv, ItemID, ItemDuty, itemPartDrs);
    }
    /// <summary>
    /// 获得表格预计高度
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="ItemType"></param>
    /// <param name="ItemDuty"></param>
    private double GetTableHeight(int ItemID, string ItemType, string ItemDuty)
    {
        // Layout tables sum, for each row, the CellHeight of the first cell whose RowID matches.
        // The filter matches RowID across all items, and [0] throws when no cell has that RowID.
        // Ware and free tables estimate FontSize × 3 in preview mode, so 12 gives 36; outside
        // preview they return 0.
        double TableHeight = 0;
        System.Data.DataRow currentStyle = this.GetCurrentItemStyleDr(ItemID, ItemDuty);
        int FontSize = int.Parse(currentStyle["fontSize"].ToString());
        switch (ItemType)
        {
            case ItemTypeLayOutTable:
                System.Data.DataRow[] layoutRowDrs = this.DraftLayOutTableRowsDS.Tables[0].Select("ItemId=" + ItemID.ToString());
                for (int RowIndex1 = 0; RowIndex1 < layoutRowDrs.Length; RowIndex1++)
                {
                    int RowId1 = int.Parse(layoutRowDrs[RowIndex1]["RowId"].ToString());
                    TableHeight += double.Parse(this.DraftLayOutTableCellsDS.Tables[0].Select("RowID=" + RowId1.ToString())[0]["CellHeight"].ToString());
                }
                break;
            case ItemTypeWareTable:
                if (OpenType == "preview")
                {
                    TableHeight = Convert.ToDouble((FontSize * 3));
                }
                break;
            case ItemTypeFreeTable:
                if (OpenType == "preview")
                {
                    TableHeight = Convert.ToDouble((FontSize * 3));
                } 
                break;
            default:
                break;
        }
        return TableHeight;
    }
    /// <summary>
    /// 判断两个表格是不是可以连接起来
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="dr"></param>
    /// <returns></returns>
    private bool GetTableConnection(int ItemID, System.Data.DataRow dr)
    {
        bool ConnectToLastTable = false;
        // A null 与上一表格相连 value counts as not connected. Other values must parse as a boolean, or
        // the call throws.
        if (dr["与上一表格相连"] == DBNull.Value)
        {
            ConnectToLastTable = false;
        }
        else
        {
            ConnectToLastTable = bool.Parse(dr["与上一表格相连"].ToString());
        }
        return ConnectToLastTable;
    }
    /// <summary>
    /// 获得条款相关的风格
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="ItemDuty"></param>
    /// <returns></returns>
    private string GetCurrentItemStyleClass(int ItemID, string ItemDuty)
    {
        string ItemStyleClass = "";
        ItemStyleClass = this.getClassName(this.GetCurrentItemStyleDr(ItemID, ItemDuty));
        return ItemStyleClass;
    }
    private System.Data.DataRow GetCurrentItemStyleDr(int ItemID, string ItemDuty)
    {
        // The item's own style row wins, then the global row for its duty; the first match is used
        // in both cases. ItemDuty is placed inside quotes in the filter, and finding no row stops
        // the page with an alert.
        System.Data.DataRow[] currentStyleRows = UsingStyleTemplateDS.Tables[0].Select("条款编号=" + ItemID.ToString());
        System.Data.DataRow currentStyle;
        if (currentStyleRows.Length < 1)
        {
            currentStyleRows = UsingStyleTemplateDS.Tables[0].Select("条款编号 is null and itemDuty='" + ItemDuty + "'");
            if (currentStyleRows.Length < 1)
            {
                throw new System.Exception("对于每个条款职责的样式必须都要选择！");
            }
            currentStyle = currentStyleRows[0];
        }
        else
        {
            currentStyle = currentStyleRows[0];
        }
        return currentStyle;
    }
    /// <summary>
    /// 根据查看状态下获取条款的值  作用：由于查看状态下的变量值需要由客户端写入xml string,
    /// </summary>
    /// <param name="sNodeType">节点名称 当 Free 的时候 代表 自由变量节点 。 否者代表 自由列表节点</param>
    /// <param name="sId">变量的编号或条款的编号</param>
    /// <returns></returns>
    private string GetItemValue(string sNodeType, string sId)
    {
        // Scans every node of the requested kind, and the last node with a matching id wins. A
        // node without an id attribute throws here. Returns an empty string when no XML is loaded
        // or nothing matches.
        string strValue = "";
        if (this.varValueXml != null)
        {
            System.Xml.XmlNodeList nodeList;
            if (sNodeType == "Free")
            {
                nodeList = varValueXml.SelectNodes("/es/freevar");
            }
            else
            {
                nodeList = varValueXml.SelectNodes("/es/freeItem");
            }
            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].Attributes["id"].Value == sId)
                {
                    strValue = nodeList[i].InnerText;
                }
            }
        }
        return strValue;
    }
    /// <summary>
    /// 返回一个XML操作对象（如果行合同中没有表里的变量值，就返回null）
    /// </summary>
    /// <param name="varValueXml"></param>
    /// <returns></returns>
    private XmlDocument LoadVarValueToXmlDoc(string varValueXml)
    {
        // The variable list string itself is handed to XmlOperator.Load. Null or empty input
        // returns null without calling it.
        XmlDocument tempXmlDoc = null;
        if (!string.IsNullOrEmpty(varValueXml))
        {
            tempXmlDoc = MinoLix.Util.Xml.XmlOperator.Load(varValueXml);
        }
        return tempXmlDoc;
    }

    /// <summary>
    /// 取得系统变量的值
    /// </summary>
    /// <param name="UsingTableName"></param>
    /// <param name="UsingFieldName"></param>
    /// <returns></returns>
    private string getSysVarVal(string UsingTableName, string UsingFieldName)
    {
        // The master table reads row 0 of Masterds. Otherwise the first detail whose name matches
        // is used, and an unknown name throws with a configuration message. In both cases a
        // missing field makes the indexer throw.
        string strValue = "";
        if (UsingTableName == MasterTableName)
        {
            strValue = Masterds.Tables[0].Rows[0][UsingFieldName].ToString();
        }
        else
        {
            int i = -1;
            for (int j = 0; j < this.datailTableName.Length; j++)
            {
                if (datailTableName[j] == UsingTableName)
                {
                    i = j;
                    break;
                }
            }
            if (i == -1)
            {
                throw (new Exception("未找到配置相关的从表，请检查数据库！"));
            }
            strValue = datailDS[i].Tables[0].Rows[0][UsingFieldName].ToString();
        }
        return strValue;
    }
    #endregion
}
