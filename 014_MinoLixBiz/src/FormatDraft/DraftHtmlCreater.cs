/*
 * Builds the HTML for a formatted contract template or contract draft from DataSets, and wraps the
 * data calls that record, look up and remove draft query URL signs. A DraftHtmlCreater caller sets
 * OpenType, calls initData, and then calls CreatDraftHTML. initData loads the item, item-part,
 * variable, style and numbering-rule sets for a template; outside Design mode it first loads the
 * draft row and its variable-value XML. CreatDraftHTML walks the items in order, opens a styled
 * div for each, and hands each item to the text, goods-table, free-table or layout-table builder
 * named by 条款类型. Variables become input or select elements named freevar or systemvar, and saved
 * values are filled in only outside Design mode, from the draft row, the XML or the stored goods
 * rows. UrlValidateBiz turns each DAO exception into a false result and puts the exception text in
 * errMsg.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using MinoLix.DA.FormatDraft;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util;
using MinoLix.Util.DS;

/// <summary>
/// The DataSets are filled by initData or by the setters and are read by every builder method, so
/// initData (or the setters) must run before CreatDraftHTML.
/// </summary>
public class DraftHtmlCreater
{
    private DataSet itemDS;
    private DataSet itemPartDS;
    private DataSet variableDS;
    private DataSet dsStyle;
    private DataSet _draftDataSet;
    /// <summary>
    /// Holds the draft's variable values as XML; GetItemValue reads the /es/freevar and
    /// /es/freeItem nodes, and CreateFreeTableString reads /es/freeItem/tbody.
    /// </summary>
    private XmlDocument _varValueXml;
    /// <summary>
    /// "Design" renders the bare template; any other value, null included, renders a draft with its
    /// saved values.
    /// </summary>
    private string openType;
    public string TemplateId;
    /// <summary>
    /// Next sequence number for body item numbering; it starts at 1 and CreateitemFormatSn raises
    /// it once per 正文 text item. Because it is a field, it keeps counting across repeated
    /// CreatDraftHTML calls on the same instance.
    /// </summary>
    int TextCount = 1;
    /// <summary>
    /// Comma-joined goods-table column names, built by CreateSystemTableString and passed to the
    /// goods query.
    /// </summary>
    private string systemTableFieldList;
    private DataSet ContractDraftNumberRuleDS;
    /// <summary>
    /// Numbering rule rebuilt in each CreatDraftHTML call from ContractDraftNumberRuleDS;
    /// CreateitemFormatSn relies on it being set first.
    /// </summary>
    private MinoLix.Biz.FormatDraft.ContractDraftNumberRule cdnr;

    public DraftHtmlCreater()
    {

    }

    public DataSet ItemDS
    {
        get { return itemDS; }
        set { itemDS = value; }
    }
    public DataSet ItemPartDS
    {
        get { return itemPartDS; }
        set { itemPartDS = value; }
    }
    public DataSet VariableDS
    {
        get { return variableDS; }
        set { variableDS = value; }
    }
    public DataSet DsStyle
    {
        get { return dsStyle; }
        set { dsStyle = value; }
    }
    public DataSet DraftDataSet
    {
        get { return _draftDataSet; }
        set { _draftDataSet = value; }
    }
    public XmlDocument VarValueXml
    {
        get { return _varValueXml; }
        set { _varValueXml = value; }
    }
    /// <summary>
    /// Set this before initData, because initData uses it to decide whether its argument is a
    /// template ID or a draft ID.
    /// </summary>
    public string OpenType
    {
        get { return openType; }
        set { openType = value; }
    }

    /// <summary>
    ///  打开模板
    /// </summary>
    /// <param name="templateID"></param>
    private void initDataAccordTemplateID(string templateID)
    {
        // Sets TemplateId, which CreatDraftHTML passes to the layout-table builder, then loads
        // every template DataSet by the same ID.
        this.TemplateId = templateID;
        FormatterDraftDA fdd = new FormatterDraftDA();
        this.itemDS = fdd.GetItemDS(templateID);
        this.itemPartDS = fdd.GetItemPartDS(templateID);
        this.variableDS = fdd.GetVariableDS(templateID);
        this.dsStyle = fdd.GetModelStyleDs(templateID);
        this.ContractDraftNumberRuleDS = fdd.GetContractDraftNumberRuleDS(templateID);
    }

    /// <summary>
    /// openType:Design / Design/web
    /// </summary>
    /// <param name="TemplateIdOrDraftId">模板ID or 草案ID 都可以</param>
    public void initData(string TemplateIdOrDraftId)
    {
        // Any value other than "Design", null included, takes the draft path.
        if (this.openType != "Design")
        {
            initDataAccordContractDraftID(TemplateIdOrDraftId);
        }
        else
        {
            initDataAccordTemplateID(TemplateIdOrDraftId);
        }
    }

    /// <summary>
    ///  打开合同
    /// </summary>
    /// <param name="draftID"></param>
    private void initDataAccordContractDraftID(string draftID)
    {
        ContractCategory cc = new ContractCategory();
        // The draft DataSet is stored even when it has no rows, so GetSystemValue and
        // CreateSystemTableString can test it themselves.
        DataSet ds = cc.GetHTDraft(draftID);
        this._draftDataSet = ds;
        // With no draft row, the template sets are not loaded here and the variable XML keeps its
        // previous value.
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
        {
            // The draft row names its template, so the template is loaded by that ID and
            // TemplateId ends up holding the template's ID, not the draft's.
            initDataAccordTemplateID(ds.Tables[0].Rows[0]["格式化合同模板编号"].ToString());
            // Parses the stored variable values into the XML read by GetItemValue and
            // CreateFreeTableString.
            this._varValueXml = MinoLix.Biz.FormatDraft.ContractDraftTemplateUtils.LoadVarValueToXmlDoc(ds.Tables[0].Rows[0]["草案变量值列表"].ToString());
        }
    }

    public string CreatDraftHTML()
    {
        // Rebuilt on every call; when there is no rule row, none of its properties are assigned
        // here.
        cdnr = new MinoLix.Biz.FormatDraft.ContractDraftNumberRule();
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS))
        {
            cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
            cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
            cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
            // Compares against "True", the text a boolean value gives from ToString; any other
            // text, such as "1", counts as false.
            cdnr.IsIncrease = ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false;
        }
        StringBuilder sb = new StringBuilder();
        // Each item writes its style div first and a closing div after its body, so items come out
        // as sibling divs in itemDS row order.
        if (this.itemDS.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow drItem in this.itemDS.Tables[0].Rows)
            {
                int ItemID = Convert.ToInt32(drItem["条款编号"]);
                string templateID = drItem["合同模板编号"].ToString();
                string itemduty = drItem["条款职责"].ToString();
                sb.Append(CreateStyleString(templateID, ItemID, itemduty));
                string sType = drItem["条款类型"].ToString();
                switch (sType)
                {
                    case "文本条款":
                        sb.Append(CreateTextItem(ItemID, itemduty));
                        break;
                    case "草案商品表格条款":
                        // Parts are the item's columns in 排序编号 order; GetFreeNullTable builds the
                        // header table from them, and the same array supplies each column's
                        // variable ID by position.
                        DataRow[] dr = this.ItemPartDS.Tables[0].Select("条款编号='" + ItemID.ToString() + "'", "排序编号");
                        sb.Append(CreateSystemTableString(MinoLix.Biz.FormatDraft.ContractDraftTemplateUtils.GetFreeNullTable(dr), dr));
                        break;
                    case "自由表格条款":
                        DataRow[] drFreeTable = this.ItemPartDS.Tables[0].Select("条款编号='" + ItemID.ToString() + "'", "排序编号");
                        DataTable dtFreeTable = MinoLix.Biz.FormatDraft.ContractDraftTemplateUtils.GetFreeNullTable(drFreeTable);
                        sb.Append(CreateFreeTableString(dtFreeTable, drFreeTable, ItemID));
                        break;
                    case "布局表格条款":
                        // Uses the TemplateId field rather than the row's own template ID.
                        sb.Append(CreateLayOutTableString(TemplateId, ItemID));
                        break;
                    // An unknown item type adds only its style div and the closing tag.
                    default:
                        break;
                }
                //一个条款结束
                sb.Append("</div>");
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// 创建格式化合同中的布局表
    /// </summary>
    /// <param name="TemplateID">合同模板编号</param>
    /// <param name="itemId">条款编号</param>
    /// <returns></returns>
    public string CreateLayOutTableString(string TemplateID, int itemId)
    {
        MinoLix.DA.ContractDraft.LayOutTableDA lotda = new MinoLix.DA.ContractDraft.LayOutTableDA();

        DataSet ds = lotda.GetCellItemPartDS(TemplateID, itemId);//获取当前布局条款下所有布局单元格的条款段信息
        DataSet dsRows = lotda.GetLayOutTableRowsDS(TemplateID, itemId);//获取当前条款布局所有行信息
        DataSet dsCells = lotda.GetLayOutTableCellsDS(TemplateID, itemId);//获取当前条款布局所有单元格信息

        StringBuilder sb = new StringBuilder();
        // Every layout item writes a table with the same id, LayOutTable, and with no outer
        // border.
        sb.Append("<table id=\"LayOutTable\" style=\"border:0px solid black;\" CellPadding=\"0\" CellSpacing=\"0\" align=\"center\">");
        // Rows come out in the order dsRows returns them, and each row's cells are picked out by
        // RowId.
        foreach (DataRow drRow in dsRows.Tables[0].Rows)
        {
            sb.Append("<tr>");
            string RowID = drRow["RowId"].ToString();
            DataRow[] drCells = dsCells.Tables[0].Select("RowId=" + RowID);
            foreach (DataRow drCell in drCells)
            {
                int colspan = Convert.ToInt32(drCell["CellColspan"]);
                int rowspan = Convert.ToInt32(drCell["CellRowspan"]);
                // A cell with a zero colspan or rowspan produces no td at all; only cells whose
                // spans are both at least 1 are written.
                if (colspan == 0 || rowspan == 0) continue;

                // Blank values fall back to 12px, centred, middle, no fixed width or height, and
                // normal weight; a non-blank value that does not parse throws.
                int CellFontSize = string.IsNullOrEmpty(drCell["CellFontSize"].ToString()) ? 12 : int.Parse(drCell["CellFontSize"].ToString());
                int CellFontAlign = string.IsNullOrEmpty(drCell["CellFontAlign"].ToString()) ? 0 : int.Parse(drCell["CellFontAlign"].ToString());
                int CellFontVAlign = string.IsNullOrEmpty(drCell["CellFontVAlign"].ToString()) ? 0 : int.Parse(drCell["CellFontVAlign"].ToString());
                double CellWidth = string.IsNullOrEmpty(drCell["CellWidth"].ToString()) ? 0 : double.Parse(drCell["CellWidth"].ToString());
                double CellHeight = string.IsNullOrEmpty(drCell["CellHeight"].ToString()) ? 0 : double.Parse(drCell["CellHeight"].ToString());
                bool isFontBold = string.IsNullOrEmpty(drCell["CellFontBold"].ToString()) ? false : bool.Parse(drCell["CellFontBold"].ToString());

                sb.Append("<td");
                if (colspan > 1) sb.Append(" colspan=" + colspan);
                if (rowspan > 1) sb.Append(" rowspan=" + rowspan);
                // Horizontal code 0 is center, 1 is left and any other value is right; the
                // vertical code maps 0 to middle, 1 to top and any other value to bottom.
                if (CellFontAlign == 0) sb.Append(" align=\"center\"");
                else if (CellFontAlign == 1) sb.Append(" align=\"left\"");
                else sb.Append(" align=\"right\"");
                if (CellFontVAlign == 0) sb.Append(" valign=\"middle\"");
                else if (CellFontVAlign == 1) sb.Append(" valign=\"top\"");
                else sb.Append(" valign=\"bottom\"");

                sb.Append(" style=\"font-size:" + CellFontSize + "px");
                if (isFontBold) sb.Append(";font-weight:bolder");
                // Width is set only when colspan is 1 and height only when rowspan is 1; for
                // example, CellWidth 80 with colspan 1 gives width:80pt, while the same width with
                // colspan 2 writes no width.
                if (CellWidth > 0 && colspan == 1) sb.Append(";width:" + CellWidth + "pt");
                if (CellHeight > 0 && rowspan == 1) sb.Append(";height:" + CellHeight + "pt");
                // Each border flag above zero draws a 1px black line on that side; a flag of zero
                // leaves that side without a border.
                if (Convert.ToInt32(drCell["CellBottomBorder"]) > 0)
                    sb.Append(";border-bottom:1px solid black");
                if (Convert.ToInt32(drCell["CellTopBorder"]) > 0)
                    sb.Append(";border-top:1px solid black");
                if (Convert.ToInt32(drCell["CellLeftBorder"]) > 0)
                    sb.Append(";border-left:1px solid black");
                if (Convert.ToInt32(drCell["CellRightBorder"]) > 0)
                    sb.Append(";border-right:1px solid black");
                sb.Append("\">");

                //根据单元格动态生成条款段信息
                DataRow[] drItemParts = ds.Tables[0].Select("CellGUID='" + drCell["CellGUID"].ToString() + "'", "排序编号");
                // This cell's parts are found by CellGUID and taken in 排序编号 order; text parts are
                // copied, variable parts become inputs, and other part types are skipped.
                foreach (DataRow drItemPart in drItemParts)
                {
                    if (drItemPart["条款段类型"].ToString() == "文本")
                    {
                        sb.Append(this.CreateItemPartString(drItemPart, "过渡段"));
                    }
                    else if (drItemPart["条款段类型"].ToString() == "变量")
                    {
                        sb.Append(this.CreateVarString(drItemPart));
                    }
                }
                // The trailing non-breaking space keeps a cell with no parts from being empty.
                sb.Append("&nbsp;");
                sb.Append("</td>");
            }
            sb.Append("</tr>");
        }
        sb.Append("</table>");
        return sb.ToString();
    }


    #region 处理后台数据
    /// <summary>
    /// 处理后台数据
    /// </summary>
    /// <param name="mId"></param>
    /// <returns></returns>
    private string GetSystemValue(string mId)
    {
        // Returns the value of column mId from the draft's first row; Design mode, an empty draft
        // or an unknown column each give an empty string.
        string strValue = "";
        if (this.openType != "Design")
        {
            if (!DataSetUtil.IsEmptyRows(_draftDataSet))
            {
                if (_draftDataSet.Tables[0].Columns.Contains(mId))
                {
                    strValue = _draftDataSet.Tables[0].Rows[0][mId].ToString();
                }
            }
        }
        return strValue;
    }
    /// <summary>
    ///  处理后台数据
    /// </summary>
    /// <param name="sNodeType"></param>
    /// <param name="sId"></param>
    /// <returns></returns>
    private string GetItemValue(string sNodeType, string sId)
    {
        string strValue = "";
        // Design mode or a missing XML document gives an empty string.
        if (this._varValueXml != null && this.openType != "Design")
        {
            XmlNodeList nodeList;
            // "Free" reads the freevar nodes; any other node type reads the freeItem nodes.
            if (sNodeType == "Free")
            {
                nodeList = this._varValueXml.SelectNodes("/es/freevar");
            }
            else
            {
                nodeList = this._varValueXml.SelectNodes("/es/freeItem");
            }

            // The loop does not stop at a match, so when two nodes share an id the last one wins;
            // each node needs an id attribute to be read.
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
    #endregion

    #region 创建条款
    /// <summary>
    /// 创建文本条款
    /// </summary>
    /// <param name="itemID">条款编号</param>
    /// <param name="itemduty">条款职责</param>
    /// <returns>html文本</returns>
    private string CreateTextItem(int itemID, string itemduty)
    {
        StringBuilder sb = new StringBuilder();
        // Parts are taken in 排序编号 order and appended inline inside the div that CreatDraftHTML
        // opened.
        DataRow[] dr = this.ItemPartDS.Tables[0].Select("条款编号='" + itemID.ToString() + "'", "排序编号");
        // Only 正文 items get a sequence number, so items with other duties do not advance
        // TextCount.
        if (itemduty == "正文")
        {
            sb.Append(this.CreateitemFormatSn());
        }

        foreach (DataRow drItemPart in dr)
        {
            // A part flagged as a new paragraph closes the current div and opens a fresh one with
            // the same item style; CreatDraftHTML's closing tag then ends the last paragraph.
            if(Convert.ToBoolean(drItemPart["是否新建段落"]))
            {
                sb.Append("</div>");
                sb.Append(this.CreateStyleString(drItemPart["合同模板编号"].ToString(), itemID, itemduty));
            }
            //每个条款段包括文本/变量
            if (drItemPart["条款段类型"].ToString() == "文本")
            {
                sb.Append(this.CreateItemPartString(drItemPart, itemduty));
            }
            else if (drItemPart["条款段类型"].ToString() == "变量")
            {
                sb.Append(this.CreateVarString(drItemPart));
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// 创建条款段
    /// </summary>
    /// <param name="drItem">条款段ID</param>
    /// <param name="itemduty">条款职责</param>
    /// <returns>html文本</returns>
    private string CreateItemPartString(DataRow drItem, string itemduty)
    {
        StringBuilder sb = new StringBuilder();
        // The stored part content is copied unchanged into the HTML; itemduty does not affect the
        // result.
        sb.Append(drItem["条款段内容"].ToString());
        return sb.ToString();
    }
    /// <summary>
    /// 创建变量
    /// </summary>
    /// <param name="drItemPart">条款段</param>
    /// <returns>html文本</returns>
    private string CreateVarString(DataRow drItemPart)
    {
        StringBuilder sb = new StringBuilder();
        // Each variable row matching the part's variable ID adds its own control.
        foreach (DataRow dr in this.VariableDS.Tables[0].Select("变量编号='" + drItemPart["变量编号"].ToString() + "'"))
        {
            //每个条款变量包含变量类型和变量性质
            string varId = dr["变量编号"].ToString();
            // Length 20 is only the starting value and is replaced below; every control's width is
            // length times 5 pixels, so a length of 20 gives 100px.
            int varLength = 20;
            // Free variables are editable and take their saved value from the XML; system
            // variables are read-only and take theirs from the draft row.
            if (dr["变量性质"].ToString() == "自由变量")
            {
                varLength = this.VarLength(varId);
                string str = this.GetItemValue("Free", varId);
                string encodedStr = WebUtility.HtmlEncode(str);
                if (dr["变量类型"].ToString() == "数字")
                {
                    // For numbers, keypresses go through WriteInt, pasting is blocked, and the
                    // input method is disabled.
                    sb.Append(string.Format("<INPUT onpaste=\" return false;\" onkeypress=\"WriteInt(event)\"  name=\"freevar\" mid=\"{0}\" value=\"" + encodedStr + "\" style=\"WIDTH: {1}px; ime-mode: disabled; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLength * 5));
                }
                else if (dr["变量类型"].ToString() == "日期")
                {
                    sb.Append(string.Format("<INPUT  onfocus=\"WdatePicker()\" name=\"freevar\" mid=\"{0}\" value=\"" + encodedStr + "\" style=\"WIDTH: {1}px; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLength * 5));
                }
                else if (dr["变量类型"].ToString() == "日期(带时间)")
                {
                    // The date-time picker options are passed in as a format argument, because
                    // braces written inside a format string would be read as placeholders.
                    sb.Append(string.Format("<INPUT  onfocus=\"WdatePicker({0})\" name=\"freevar\" mid=\"{1}\" value=\"" + encodedStr + "\" style=\"WIDTH: {2}px; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", "{dateFmt:'yyyy-MM-dd HH:mm:ss'}", varId, varLength * 5));
                }
                else if (dr["变量类型"].ToString() == "下拉框")
                {
                    string itemStr = dr["下拉框选项"].ToString();
                    // Options are split on commas, so an option's text cannot itself contain a
                    // comma.
                    string[] itemArr = itemStr.Split(',');
                    StringBuilder sb1 = new StringBuilder();
                    bool bDropDownHaveSelectValue = false;
                    for (int i = 0; i < itemArr.Length; i++)
                    {
                        string encodedOption = WebUtility.HtmlEncode(itemArr[i]);
                        // Matching compares the raw saved value with the raw option, before either
                        // is encoded.
                        if (itemArr[i] == str)
                        {
                            sb1.Append("<option selected=\"selected\" value='" + encodedOption + "'>" + encodedOption + "</option>");
                            bDropDownHaveSelectValue = true;
                        }
                        else
                        {
                            sb1.Append("<option value='" + encodedOption + "'>" + encodedOption + "</option>");
                        }
                    }
                    //当下拉框变量值不在选项中时
                    if (!bDropDownHaveSelectValue && !string.IsNullOrEmpty(str))
                    {
                        // For example, options A,B with a saved value of C give three options,
                        // with C selected; an empty saved value adds nothing.
                        sb1.Append("<option selected=\"selected\" value='" + encodedStr + "'>" + encodedStr + "</option>");
                    }
                    // The select and the hidden input below share the freevar name and the same
                    // mid; the hidden input also carries the id Select followed by the variable
                    // ID.
                    sb.Append(" <select name=\"freevar\" mid=\"" + varId + "\" style=\"height: 25px; width: 115px;border-bottom:1px solid gray; border-top:0px;border-left:0px;\" onchange=\"VarTypeChange(this)\">" + sb1.ToString() + "</select>");
                    sb.Append(string.Format("<INPUT name=\"freevar\" id=\"{0}\" mid=\"{2}\"  value=\"" + encodedStr + "\" style=\"WIDTH: {1}px; display:none; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />","Select" + varId, varLength * 5,varId)); 
                }
                else
                {
                    // Any other type, plain text included, becomes a simple underlined input.
                    sb.Append(string.Format("<INPUT name=\"freevar\" mid=\"{0}\" value=\"" + encodedStr + "\" style=\"WIDTH: {1}px; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLength * 5));
                }
            }
            else if (dr["变量性质"].ToString() == "系统变量")
            {
                // For a system variable, the part's content names the draft column to read, and
                // that same name becomes the input's mid instead of the variable ID.
                string validStr = GetSystemValue(drItemPart["条款段内容"].ToString());
                varLength = validStr.Length;
                // Width follows the value: an empty value uses the variable's own length,
                // otherwise 3 is added to the value's length. For example, a 7-character value
                // gives 10, which is 50px.
                if (varLength == 0)
                {
                    varLength = this.VarLength(varId);
                }
                else
                {
                    varLength = varLength + 3; //加3位空格补齐  
                }
                sb.Append(string.Format("<INPUT name=\"systemvar\" readonly=\"true\" value=\"" + WebUtility.HtmlEncode(validStr) + "\" mid=\"{0}\" style=\"WIDTH: {1}px; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", drItemPart["条款段内容"].ToString(), varLength * 5));
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// 得到变量长度
    /// </summary>
    /// <param name="VarID">变量编号</param>
    /// <returns>变量长度</returns>
    private int VarLength(string VarID)
    {
        // Takes 长度 from the first row with this variable ID; the lookup throws if no such row
        // exists.
        return Convert.ToInt32(this.variableDS.Tables[0].Select("变量编号='" + VarID + "'")[0]["长度"]);
    }

    /// <summary>
    /// 创建原文条款文号
    /// </summary>
    /// <returns>条款文号(字符)</returns>
    private string CreateitemFormatSn()
    {
        string sno = "";
        // With increase on, the rule formats the current count; otherwise every body item gets the
        // same prefix, rule text and suffix joined together. TextCount advances in both cases.
        if (cdnr.IsIncrease)
        {
            sno = cdnr.GetNumberRule(TextCount);
        }
        else
        {
            sno = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
        }
        TextCount++;
        return sno;
    }

    /// <summary>
    /// 创建自由表格条款
    /// </summary>
    /// <param name="itemID">条款编号</param>
    /// <returns>创建自由表格条款文本</returns>
    private string CreateFreeTableString(DataTable dt, DataRow[] drList, int itemCode)
    {
        StringBuilder sb = new StringBuilder();
        // The table id and itemID are both the item number, and clicking the header calls Addtext
        // with that number.
        sb.Append(string.Format("<table border=\"1\" bordercolor=\"black\" id=\"{0}\" itemID=\"{1}\" name=\"freeItem\" style=\"width: 100%\" cellspacing=\"0\" cellpadding=\"0px\" border=\"1\"  style=\"table-layout: fixed; word-wrap: break-word;margin-bottom:3px; margin-top:3px;border-collapse:collapse;\"><thead style=\"text-align:center\" onclick=\"Addtext({0})\"><tr>", itemCode.ToString(), itemCode.ToString()));
        int num = 0;
        // Each header cell pairs a column with the part at the same position, so drList needs at
        // least as many entries as dt has columns; each cell's id is that part's variable ID.
        foreach (DataColumn dc in dt.Columns)
        {
            DataRow dr = drList[num];
            sb.Append(string.Format("<td id=\"{1}\">{0}</td>", dc.ColumnName, dr["变量编号"].ToString()));
            num++;
        }
        sb.Append("</tr></thead>");

        //最后一次草案
        if (this.openType != "Design")
        {
            // Outside Design mode, saved XML supplies the body from this item's freeItem node, and
            // no body is written if that node is missing; with no XML, an empty tbody is written.
            // Design mode writes only the header.
            if (this._varValueXml != null)
            {
                XmlNode xn = this._varValueXml.SelectSingleNode("/es/freeItem[@id='" + itemCode.ToString() + "']/tbody");
                if (xn != null)
                {
                    //表体各行的单元格只输出其文本，与草案生成时读取的一致
                    sb.Append("<tbody>");
                    // Only tr and td children are read, and each cell's text is encoded, so any
                    // markup inside saved cells is not kept.
                    foreach (XmlNode trNode in xn.SelectNodes("tr"))
                    {
                        sb.Append("<tr>");
                        foreach (XmlNode tdNode in trNode.SelectNodes("td"))
                        {
                            sb.Append("<td>" + WebUtility.HtmlEncode(tdNode.InnerText) + "</td>");
                        }
                        sb.Append("</tr>");
                    }
                    sb.Append("</tbody>");
                }
            }
            else
            {
                sb.Append("<tbody></tbody>");
            }
        }
        sb.Append("</table>");
        return sb.ToString();
    }

    /// <summary>
    /// 创建系统表格条款
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="drList"></param>
    /// <returns></returns>
    private string CreateSystemTableString(DataTable dt, DataRow[] drList)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<table border=\"1\" bordercolor=\"black\" name=\"draftItem\" style=\"width: 100%\" cellspacing=\"0\" cellpadding=\"0\" border=\"1\"  style=\"table-layout: fixed; word-wrap: break-word;margin-bottom:3px; margin-top:3px;border-collapse:collapse;\"><thead style=\"text-align:center\"><tr>");
        int num = 0;
        foreach (DataColumn dc in dt.Columns)
        {
            DataRow dr = drList[num];
            // Column names are collected with a trailing comma, so columns A and B give "A,B,",
            // which is trimmed to "A,B" before the goods query.
            systemTableFieldList += dc.ColumnName + ",";
            sb.Append(string.Format("<td id=\"{1}\">{0}</td>", dc.ColumnName, dr["变量编号"].ToString()));
            num++;
        }
        sb.Append("</tr></thead>");

        //最后一次草案
        if (this.openType != "Design")
        {
            systemTableFieldList = systemTableFieldList.Substring(0, systemTableFieldList.Length - 1);
            // An empty draft gives an empty draft ID, which is still passed to the goods query.
            string ContractDraftID = MinoLix.Util.DS.DataSetUtil.IsEmptyRows(_draftDataSet) ?  "" :_draftDataSet.Tables[0].Rows[0]["合同草案编号"].ToString();

            // The returned rows go straight after the header, with no tbody around them.
            sb.Append(this.GetContractDraftGoodHTML(ContractDraftID, systemTableFieldList));
        }
        sb.Append("</table>");
        return sb.ToString();
    }
    /// <summary>
    /// 创建条款格式
    /// </summary>
    /// <param name="templateID">合同模板ID</param>
    /// <param name="itemCode">条款ID</param>
    /// <param name="itemType">条款职责</param>
    /// <returns>条款格式html文本</returns>
    private string CreateStyleString(string templateID, int itemCode, string itemType)
    {
        StringBuilder sbText = new StringBuilder();
        DataRow[] drStyles = null;
        // If the template has no template-wide style row (条款编号 is null), no div is opened for this
        // item.
        DataRow[] drstyle = this.dsStyle.Tables[0].Select("合同模板编号='" + templateID + "' and 条款编号 is null");
        if (drstyle.Length == 0)
            return "";
        // When item-specific style rows exist, CreateStyle gets them with an empty duty and uses
        // them; otherwise it gets the duty and looks the style up by itemDuty instead.
        drStyles = this.dsStyle.Tables[0].Select("条款编号=" + itemCode);
        if (drStyles.Length > 0)
        {
            sbText.Append(CreateStyle(drStyles, ""));
        }
        else
        {
            sbText.Append(CreateStyle(drStyles, itemType));
        }
        return sbText.ToString();
    }

    /// <summary>
    /// Builds the opening div from the first style row only, and the div is closed later by
    /// CreatDraftHTML or CreateTextItem. The rows passed in, or the rows matching itemDuty, must
    /// not be empty.
    /// </summary>
    private string CreateStyle(DataRow[] drs, string itemType)
    {
        StringBuilder sb = new StringBuilder();
        if (string.IsNullOrEmpty(itemType)) { }
        else
        {
            drs = this.dsStyle.Tables[0].Select("itemDuty='" + itemType + "'");
        }
        // Font size is written in points, while layout-table cells use pixels.
        sb.Append(string.Format("<div style=\"width:100%;font-family:{0};font-size:{1}pt;", drs[0]["fontName"].ToString(), drs[0]["fontSize"].ToString()));
        if (Convert.ToBoolean(drs[0]["fontUnderLine"]))
        {
            sb.Append(string.Format("text-decoration:underline;"));
        }
        if (Convert.ToBoolean(drs[0]["fontBold"]))
        {
            sb.Append(string.Format("font-weight:bold;"));
        }
        // TextAlign 0 is center, 1 is left and 2 is right; any other value sets no alignment.
        if (Convert.ToInt32(drs[0]["TextAlign"]) == 0)
        {
            sb.Append("text-align:center;");
        }
        else if (Convert.ToInt32(drs[0]["TextAlign"]) == 1)
        {
            sb.Append("text-align:left;");
        }
        else if (Convert.ToInt32(drs[0]["TextAlign"]) == 2)
        {
            sb.Append("text-align:right;");
        }

        // The colour text is trimmed and written as-is, so it must already be a valid CSS colour
        // value.
        if (!string.IsNullOrEmpty(drs[0]["fontColor"].ToString()))
        {
            sb.Append("color:" + drs[0]["fontColor"].ToString().Trim() + ";");
        }
        sb.Append("\">");
        // indent is a count of non-breaking spaces placed right after the div opens; for example,
        // 4 writes four of them.
        if (!string.IsNullOrEmpty(drs[0]["indent"].ToString()))
        {
            for (int i = 0; i < int.Parse(drs[0]["indent"].ToString()); i++)
            {
                sb.Append("&nbsp;");
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 获取已经录入的草案
    /// </summary>
    /// <returns></returns>
    private string GetContractDraftGoodHTML(string draftID,string fieldList)
    {
        MinoLix.DA.FormatDraft.ContractCategory cc = new MinoLix.DA.FormatDraft.ContractCategory();
        StringBuilder sb = new StringBuilder();
        DataSet ds = cc.RetrieveContractDraftGoods(draftID, fieldList);
        // Writes one tr per goods row, with cells in the result's column order and each value
        // HTML-encoded.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            sb.Append("<tr>");
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                sb.Append("<td>");
                sb.Append(WebUtility.HtmlEncode(dr[dc.ColumnName].ToString()));
                sb.Append("</td>");
            }
            sb.Append("</tr>");
        }
        return sb.ToString();
    }

    #endregion

}

namespace MinoLix.Biz.FormatDraft
{
    using System;
    using System.Data;
    using System.Xml;
    using MinoLix.Biz;
    using MinoLix.DA;
    using MinoLix.Util;
    using MinoLix.Util.Xml;

    /// <summary>
    /// 合同草案查询URL验证biz层   
    /// </summary>
    public class UrlValidateBiz
    {
        /// <summary>
        /// One DAO per instance, shared by all four methods.
        /// </summary>
        private MinoLix.DA.FormatDraft.UrlValidateDAO ContractDao = new MinoLix.DA.FormatDraft.UrlValidateDAO();

        /// <summary>
        /// 插入合同草案查询URL验证标识
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool RecordContractDraftUrlSign(string strGUID, out string errMsg)
        {
            // Success returns true with an empty errMsg; any exception returns false with the
            // exception's full text in errMsg.
            try
            {
                this.ContractDao.RecordContractDraftUrlSign(strGUID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取短时间内重复链接标识
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractDraftUrlValidateInfo(string strGUID, out string dataXml, out string errMsg)
        {
            try
            {
                // The DAO's DataSet is converted to XML text; on failure, dataXml is set to an
                // empty string so the out parameter is still assigned.
                dataXml = DSXmlConvertor.GetXmlFromDS(this.ContractDao.GetContractDraftUrlValidateInfo(strGUID));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 删除相同IP所有的登陆标识
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool LogoutContractDraftSign(string strGUID, out string errMsg)
        {
            try
            {
                // Passes strGUID to the DAO's logout call and follows the same true/false and
                // errMsg pattern.
                this.ContractDao.LogoutContractDraftSign(strGUID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 删除过期的验证标识
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteExpireContractDraftValidateUrl(out string errMsg)
        {
            try
            {
                // Takes no key; which signs count as expired is left to the DAO.
                this.ContractDao.DeleteExpireContractDraftValidateUrl();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

    }
}
