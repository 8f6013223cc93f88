/*
 * Builds the HTML for a contract draft, or for a bare template when OpenType is "Design", from
 * DataSets of items, item parts, variables, styles and a numbering rule. The caller sets OpenType,
 * calls initData with a template or draft ID, then calls CreatDraftHTML. CreatDraftHTML walks the
 * item rows, opens a styled div for each item, and hands the item to the text, goods-table,
 * free-table or layout-table builder by item type. Free variables and free tables take their
 * values from the variable-value XML, and system variables take theirs from the draft row; outside
 * design mode both are empty. CreateStyle records a font size in CurrentFontSize, and later
 * variable inputs use it to size their width, so style output must come before the parts it
 * governs.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.Biz.FormatDraft;

/// <summary>
/// Holds the loaded DataSets and the numbering state for one rendering; the fields are filled by
/// initData and CreatDraftHTML, not by the constructor.
/// </summary>
public class DraftHtmlCreater
{
    /// <summary>
    /// 条款集
    /// </summary>
    private DataSet itemDS;

    /// <summary>
    /// 条款段集
    /// </summary>
    private DataSet itemPartDS;

    /// <summary>
    /// 草案变量集
    /// </summary>
    private DataSet variableDS;

    /// <summary>
    /// 条款样式
    /// </summary>
    private DataSet dsStyle;

    /// <summary>
    /// 用来给条款编号赋值的下标
    /// </summary>
    private int TextCount = 1;

    /// <summary>
    /// 当前合同草案数据集
    /// </summary>
    private DataSet _draftDataSet;

    /// <summary>
    /// 合同草案变量值XML
    /// </summary>
    private XmlDocument _varValueXml;
    /// <summary>
    /// Not read by any of the methods here.
    /// </summary>
    private int itemID;
    /// <summary>
    /// Compared only against the exact string "Design"; any other value, null included, selects
    /// draft mode.
    /// </summary>
    private string openType;
    /// <summary>
    /// Last font size in pt taken from a style row; CreateTextItem uses it to scale variable input
    /// widths.
    /// </summary>
    private int CurrentFontSize;
    /// <summary>
    /// Set whenever template data is loaded; CreatDraftHTML passes this field, not the item row's
    /// template column, to the layout-table builder.
    /// </summary>
    public string TemplateId;
    /// <summary>
    /// Comma-joined header names of goods tables, built in CreateSystemTableString and sent to the
    /// goods query as the field list.
    /// </summary>
    private string systemTableFieldList;

    /// <summary>
    /// Only its first row is read, in CreatDraftHTML, to fill cdnr.
    /// </summary>
    private DataSet ContractDraftNumberRuleDS;

    //合同草案编号规则
    private ContractDraftNumberRule cdnr;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DraftHtmlCreater()
    {
    }

    /// <summary>
    /// 条款集
    /// </summary>
    public DataSet ItemDS
    {
        get { return itemDS; }
        set { itemDS = value; }
    }

    /// <summary>
    /// 条文集
    /// </summary>
    public DataSet ItemPartDS
    {
        get { return itemPartDS; }
        set { itemPartDS = value; }
    }

    /// <summary>
    /// 变量集
    /// </summary>
    public DataSet VariableDS
    {
        get { return variableDS; }
        set { variableDS = value; }
    }

    /// <summary>
    /// 样式集
    /// </summary>
    public DataSet DsStyle
    {
        get { return dsStyle; }
        set { dsStyle = value; }
    }

    /// <summary>
    /// 合同草案数据集
    /// </summary>
    public DataSet DraftDataSet
    {
        get { return _draftDataSet; }
        set { _draftDataSet = value; }
    }

    /// <summary>
    /// 合同草案变量值XML
    /// </summary>
    public XmlDocument VarValueXml
    {
        get { return _varValueXml; }
        set { _varValueXml = value; }
    }

    /// <summary>
    /// 打开类型
    /// </summary>
    public string OpenType
    {
        // Must be set before initData, because it decides whether the ID given there is read as a
        // template ID or a draft ID.
        get { return openType; }
        set { openType = value; }
    }

    /// <summary>
    /// 模板Id
    /// </summary>
    /// <param name="templateID"></param>
    private void initDataAccordTemplateID(String templateID)
    {
        // Recorded before the loads, so TemplateId is set even if one of the data-access calls
        // fails.
        TemplateId = templateID;
        MinoLix.DA.FormatDraft.FormatterDraftDA formatterDA = new MinoLix.DA.FormatDraft.FormatterDraftDA();
        //条款集
        itemDS = formatterDA.GetItemDS(templateID);

        //条款段集
        itemPartDS = formatterDA.GetItemPartDS(templateID);

        //变量集
        variableDS = formatterDA.GetVariableDS(templateID);

        //样式集
        dsStyle = formatterDA.GetModelStyleDs(templateID);

        //合同草案编号规则
        ContractDraftNumberRuleDS = formatterDA.GetContractDraftNumberRuleDS(templateID);
    }

    /// <summary>
    /// 初始模板数据,并加载值
    /// </summary>
    /// <param name="TemplateIdOrDraftId">设计打开 传入模板ID 其他是传入草案ID</param>
    public void initData(string TemplateIdOrDraftId)
    {
        if (openType != "Design")
        {
            // Draft mode: the template ID is read from the draft row, then the template is loaded
            // through initDataAccordTemplateID.
            initDataAccordContractDraftID(TemplateIdOrDraftId);
        }
        else
        {
            initDataAccordTemplateID(TemplateIdOrDraftId);
        }
    }

    /// <summary>
    /// 根据草案ID加载全部数据
    /// </summary>
    /// <param name="draftID"></param>
    private void initDataAccordContractDraftID(string draftID)
    {
        MinoLix.DA.FormatDraft.ContractCategory ccCategory = new MinoLix.DA.FormatDraft.ContractCategory();
        //草案信息
        DataSet _contractDraftDataSet = ccCategory.GetHTDraft(draftID);
        // The draft set is stored even when it is empty; GetSystemValue and
        // CreateSystemTableString check its rows again before reading them.
        _draftDataSet = _contractDraftDataSet;
        // With no draft row, no template data or variable XML is loaded here, and the fields keep
        // whatever they held before.
        if (!DataSetUtil.IsEmptyRows(_contractDraftDataSet))
        {
            // The first draft row names the formatted template, and that template supplies the
            // items, parts, variables, styles and numbering rule.
            initDataAccordTemplateID(_contractDraftDataSet.Tables[0].Rows[0]["格式化合同模板编号"].ToString());
            // The stored variable value list becomes an XML document; GetItemValue reads
            // /es/freevar and /es/freeItem nodes from it, and CreateFreeTableString reads
            // /es/freeItem/tbody from it.
            _varValueXml = ContractDraftTemplateUtils.LoadVarValueToXmlDoc(_contractDraftDataSet.Tables[0].Rows[0]["草案变量值列表"].ToString());
        }
    }

    /// <summary>
    /// 生成html
    /// </summary>
    /// <returns></returns>
    public string CreatDraftHTML()
    {
        // Without a rule row, the defaults of ContractDraftNumberRule are used for every body item
        // number.
        cdnr = new ContractDraftNumberRule();
        if (!DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS))
        {
            cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
            cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
            cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
            // The flag is true only for the exact text "True", which is how a boolean column
            // converts to a string.
            cdnr.IsIncrease = (ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false);
        }
        //HTML字符串
        StringBuilder sbHtml = new StringBuilder();

        // Items are emitted in the order of the item table's rows; no sort is applied here.
        if (itemDS.Tables[0].Rows.Count > 0)
        {
            // Each item opens its own div through CreateStyleString and closes it at the end of
            // this loop body.
            foreach (DataRow row in itemDS.Tables[0].Rows)
            {
                //当前条款编号
                int currItemId = Convert.ToInt32(row["条款编号"]);
                String templateId = row["合同模板编号"].ToString();
                String itemDuty = row["条款职责"].ToString();

                //创建条款样式字符串
                sbHtml.Append(CreateStyleString(templateId, currItemId, itemDuty));

                //检查条款类型，再绘制样式
                string itemType = row["条款类型"].ToString();
                // An item type not listed below produces only its style div and the closing tag.
                switch (itemType)
                {
                    case "文本条款":
                        //绘制文本条款内容的样式
                        sbHtml.Append(CreateTextItem(currItemId, itemDuty));
                        break;
                    case "草案商品表格条款":
                        //创建系统表格字符串
                        DataRow[] drs = ItemPartDS.Tables[0].Select("条款编号='" + currItemId.ToString() + "'", "排序编号");
                        DataTable dt = ContractDraftTemplateUtils.GetFreeNullTable(drs);
                        sbHtml.Append(CreateSystemTableString(dt, drs));
                        break;
                    case "自由表格条款":
                        //创建自由表格字符串
                        DataRow[] drsF = ItemPartDS.Tables[0].Select("条款编号='" + currItemId.ToString() + "'", "排序编号");
                        DataTable dtF = ContractDraftTemplateUtils.GetFreeNullTable(drsF);
                        sbHtml.Append(CreateFreeTableString(dtF, drsF, currItemId));
                        break;
                    case "布局表格条款":
                        // The layout builder runs its own queries by template and item, instead of
                        // using ItemPartDS.
                        sbHtml.Append(CreateLayOutTableString(TemplateId, currItemId));
                        break;
                }
                // Closes the last div still open for this item, whether it came from
                // CreateStyleString or from a paragraph break in CreateTextItem.
                sbHtml.Append("</div>");
            }
        }
        return sbHtml.ToString();
    }

    /// <summary>
    /// Renders a layout item as a borderless grid whose rows, cells and cell parts come from three
    /// queries keyed by template and item. Each cell holds its text and variable parts in 排序编号
    /// order.
    /// </summary>
    public string CreateLayOutTableString(string TemplateID, int itemId)
    {
        MinoLix.DA.ContractDraft.LayOutTableDA layOutTableDA = new MinoLix.DA.ContractDraft.LayOutTableDA();
        DataSet dsItemPart = layOutTableDA.GetCellItemPartDS(TemplateID, itemId);//条文DS
        DataSet dsLayOutTableRows = layOutTableDA.GetLayOutTableRowsDS(TemplateID, itemId);//表格行DS
        DataSet dsLayOutTableCells = layOutTableDA.GetLayOutTableCellsDS(TemplateID, itemId);//表格列DS
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<table id=\"LayOutTable\" style=\"border:0px solid black;\" CellPadding=\"0\" CellSpacing=\"0\" align=\"center\">");
        // Rows are emitted in the order the row query returns them; cells are matched to a row by
        // RowId.
        foreach (DataRow drLayOutRow in dsLayOutTableRows.Tables[0].Rows)//行
        {
            sbHTML.Append("<tr>");
            string rowID = drLayOutRow["RowId"].ToString();
            // RowId goes into the filter without quotes, so it is compared as a number.
            DataRow[] drsLayOutCell = dsLayOutTableCells.Tables[0].Select("RowId=" + rowID);
            foreach (DataRow drLayOutCell in drsLayOutCell)//格
            {
                int CellColspan = Convert.ToInt32(drLayOutCell["CellColspan"]);//列合并
                int CellRowspan = Convert.ToInt32(drLayOutCell["CellRowspan"]);//行合并
                // A cell whose colspan or rowspan is 0 emits nothing; its space is taken by a
                // neighbouring merged cell.
                if (CellColspan != 0 && CellRowspan != 0)
                {
                    // Empty cell settings fall back to 12pt, centred, middle-aligned, no fixed
                    // size and not bold.
                    int CellFontSize = string.IsNullOrEmpty(drLayOutCell["CellFontSize"].ToString()) ? 12 : int.Parse(drLayOutCell["CellFontSize"].ToString());//字体大小
                    int CellFontAlign = string.IsNullOrEmpty(drLayOutCell["CellFontAlign"].ToString()) ? 0 : int.Parse(drLayOutCell["CellFontAlign"].ToString());//水平
                    int CellFontVAlign = string.IsNullOrEmpty(drLayOutCell["CellFontVAlign"].ToString()) ? 0 : int.Parse(drLayOutCell["CellFontVAlign"].ToString());//垂直
                    double CellWidth = string.IsNullOrEmpty(drLayOutCell["CellWidth"].ToString()) ? 0 : double.Parse(drLayOutCell["CellWidth"].ToString());//宽
                    double CellHeight = string.IsNullOrEmpty(drLayOutCell["CellHeight"].ToString()) ? 0 : double.Parse(drLayOutCell["CellHeight"].ToString());//高
                    bool CellFontBold = !string.IsNullOrEmpty(drLayOutCell["CellFontBold"].ToString()) ? bool.Parse(drLayOutCell["CellFontBold"].ToString()) : false;//加粗
                    sbHTML.Append("<td");
                    // Spans of 1 are left out. For example, colspan 2, rowspan 1, height 20 and
                    // empty alignment give <td colspan=2 align="center" valign="middle"
                    // style="font-size:12pt;height:20pt">.
                    if (CellColspan > 1)
                    {
                        sbHTML.Append(" colspan=" + CellColspan);
                    }
                    if (CellRowspan > 1)
                    {
                        sbHTML.Append(" rowspan=" + CellRowspan);
                    }
                    // Alignment codes: 0 is centre, 1 is left, and any other value is right.
                    if (CellFontAlign == 0)
                    {
                        sbHTML.Append(" align=\"center\"");
                    }
                    else if (CellFontAlign == 1)
                    {
                        sbHTML.Append(" align=\"left\"");
                    }
                    else
                    {
                        sbHTML.Append(" align=\"right\"");
                    }
                    // Vertical codes: 0 is middle, 1 is top, and any other value is bottom.
                    if (CellFontVAlign == 0)
                    {
                        sbHTML.Append(" valign=\"middle\"");
                    }
                    else if (CellFontVAlign == 1)
                    {
                        sbHTML.Append(" valign=\"top\"");
                    }
                    else
                    {
                        sbHTML.Append(" valign=\"bottom\"");
                    }
                    sbHTML.Append(" style=\"font-size:" + CellFontSize + "pt");
                    if (CellFontBold)
                    {
                        sbHTML.Append(";font-weight:bolder");
                    }
                    // Width is set only on unmerged columns and height only on unmerged rows, so a
                    // spanning cell takes its size from the cells it covers.
                    if (CellWidth > 0 && CellColspan == 1)
                    {
                        sbHTML.Append(";width:" + CellWidth.ToString() + "pt");
                    }
                    if (CellHeight > 0 && CellRowspan == 1)
                    {
                        sbHTML.Append(";height:" + CellHeight + "pt");
                    }
                    // Each border flag greater than 0 draws a 1px black line on that side; 0
                    // leaves the side bare.
                    if (Convert.ToInt32(drLayOutCell["CellBottomBorder"]) > 0)
                    {
                        sbHTML.Append(";border-bottom:1px solid black");
                    }
                    if (Convert.ToInt32(drLayOutCell["CellTopBorder"]) > 0)
                    {
                        sbHTML.Append(";border-top:1px solid black");
                    }
                    if (Convert.ToInt32(drLayOutCell["CellLeftBorder"]) > 0)
                    {
                        sbHTML.Append(";border-left:1px solid black");
                    }
                    if (Convert.ToInt32(drLayOutCell["CellRightBorder"]) > 0)
                    {
                        sbHTML.Append(";border-right:1px solid black");
                    }
                    sbHTML.Append("\">");
                    // Parts are tied to a cell by CellGUID and sorted by 排序编号, so the cell content
                    // reads in that order.
                    DataRow[] drsLayOutItemPart = dsItemPart.Tables[0].Select("CellGUID='" + drLayOutCell["CellGUID"].ToString() + "'", "排序编号");
                    foreach (DataRow drLayOutItemPart in drsLayOutItemPart)//条文段
                    {
                        if (drLayOutItemPart["条款段类型"].ToString() == "文本")
                        {
                            // The duty argument passed here is not used by CreateItemPartString.
                            sbHTML.Append(CreateItemPartString(drLayOutItemPart, "过渡段"));
                        }
                        else if (drLayOutItemPart["条款段类型"].ToString() == "变量")
                        {
                            // Variables in a layout cell are sized by the cell's own font size
                            // rather than CurrentFontSize.
                            sbHTML.Append(CreateVarString(drLayOutItemPart, CellFontSize));
                        }
                    }
                    // The trailing space keeps a cell with no parts from rendering as an empty
                    // cell.
                    sbHTML.Append("&nbsp;");
                    sbHTML.Append("</td>");
                }
            }
            sbHTML.Append("</tr>");
        }
        sbHTML.Append("</table>");
        return sbHTML.ToString();
    }

    /// <summary>
    /// Gives "" in design mode, when there is no draft row, or when the draft table has no column
    /// named mId; otherwise it gives that column of the first draft row as text.
    /// </summary>
    private string GetSystemValue(string mId)
    {
        string InnerValue = "";
        if (openType != "Design" && !DataSetUtil.IsEmptyRows(_draftDataSet) && _draftDataSet.Tables[0].Columns.Contains(mId))
        {
            InnerValue = _draftDataSet.Tables[0].Rows[0][mId].ToString();
        }
        return InnerValue;
    }

    /// <summary>
    /// Finds the value stored for a free variable ("Free") or a free table (any other node type) in
    /// the variable XML, and gives "" in design mode or when there is no XML.
    /// </summary>
    private string GetItemValue(string sNodeType, string sId)
    {
        string InnerValue = "";
        if (_varValueXml != null && openType != "Design")
        {
            XmlNodeList nodeList;
            if (sNodeType == "Free")
            {
                nodeList = _varValueXml.SelectNodes("/es/freevar");
            }
            else
            {
                nodeList = _varValueXml.SelectNodes("/es/freeItem");
            }

            // The loop does not stop at a match, so with duplicate ids the last node wins.
            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].Attributes["id"].Value == sId)
                {
                    InnerValue = nodeList[i].InnerText;
                }
            }
        }
        return InnerValue;
    }

    /// <summary>
    /// 创建条款文本
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemduty"></param>
    /// <returns></returns>
    private string CreateTextItem(int itemID, string itemduty)
    {
        StringBuilder sb = new StringBuilder();
        DataRow[] drs = ItemPartDS.Tables[0].Select("条款编号='" + itemID.ToString() + "'", "排序编号");
        // Only body items ("正文") take a number, and each one advances TextCount once.
        if (itemduty == "正文")
        {
            sb.Append(CreateitemFormatSn());
        }
        foreach (DataRow dr in drs)
        {
            // A new paragraph closes the open div and opens another with the same item style; this
            // also refreshes CurrentFontSize.
            if (Convert.ToBoolean(dr["是否新建段落"])) {
                sb.Append("</div>");
                sb.Append(CreateStyleString(dr["合同模板编号"].ToString(), itemID, itemduty));
            }

            getFontSize(itemID, itemduty);

            if (dr["条款段类型"].ToString() == "文本")
            {
                sb.Append(CreateItemPartString(dr, itemduty));
            }
            else if (dr["条款段类型"].ToString() == "变量")
            {
                // The width comes from the font size of the most recent CreateStyle call.
                sb.Append(CreateVarString(dr, CurrentFontSize));
            }
        }
        return sb.ToString();
    }

    private void getFontSize(int itemID, string itemduty)
    {
    }

    /// <summary>
    /// 创建条文文本
    /// </summary>
    /// <param name="drItem"></param>
    /// <param name="itemduty"></param>
    /// <returns></returns>
    private string CreateItemPartString(DataRow drItem, string itemduty)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(drItem["条款段内容"].ToString());
        return sb.ToString();
    }

    /// <summary>
    /// 创建变量文本
    /// </summary>
    /// <param name="drItemPart"></param>
    /// <param name="fontSize"></param>
    /// <returns></returns>
    private string CreateVarString(DataRow drItemPart, int fontSize)
    {
        StringBuilder sb = new StringBuilder();
        // Looks up the variable definition by the part's variable ID; a part whose ID has no
        // definition produces nothing.
        DataRow[] drs = VariableDS.Tables[0].Select("变量编号='" + drItemPart["变量编号"].ToString() + "'");
        foreach (DataRow dr in drs)
        {
            string varId = dr["变量编号"].ToString();
            //设置默认长度
            int varLenth = 20;

            if (dr["变量性质"].ToString() == "自由变量")
            {
                varLenth = VarLength(varId);
                string InnerValue = GetItemValue("Free", varId);
                // The value is encoded before it is placed inside the value attribute.
                string encodedValue = WebUtility.HtmlEncode(InnerValue);
                if (dr["变量类型"].ToString() == "数字")
                {
                    // The number input turns off paste and routes key presses through the page's
                    // WriteInt handler.
                    sb.Append(string.Format("<INPUT onpaste=\" return false;\" onkeypress=\"WriteInt(event)\"  name=\"freevar\" mid=\"{0}\" value=\"" + encodedValue + "\" style=\"WIDTH: {1}pt; ime-mode: disabled; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLenth * fontSize));
                }
                else if (dr["变量类型"].ToString() == "日期")
                {
                    sb.Append(string.Format("<INPUT  onfocus=\"WdatePicker()\" name=\"freevar\" mid=\"{0}\" value=\"" + encodedValue + "\" style=\"WIDTH: {1}pt; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLenth * fontSize));
                }
                else if (dr["变量类型"].ToString() == "日期(带时间)") {
                    // The date-time picker options go in as a format argument because literal
                    // braces in a composite format string would be read as placeholders.
                    sb.Append(string.Format("<INPUT  onfocus=\"WdatePicker({0})\" name=\"freevar\" mid=\"{1}\" value=\"" + encodedValue + "\" style=\"WIDTH: {2}pt; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />",
                        "{dateFmt:'yyyy-MM-dd HH:mm:ss'}",
                        varId, varLenth * fontSize));
                }
                else if (dr["变量类型"].ToString() == "下拉框")
                {
                    string strSelectVal = dr["下拉框选项"].ToString();
                    // The options are the comma-separated list; an empty list still yields one
                    // empty option.
                    string[] strDropDownListValue = strSelectVal.Split(',');
                    StringBuilder strColumns = new StringBuilder();
                    bool isExit = false;
                    for (int i = 0; i < strDropDownListValue.Length; i++)
                    {
                        if (strDropDownListValue[i] == InnerValue)
                        {
                            string encodedOption = WebUtility.HtmlEncode(strDropDownListValue[i]);
                            strColumns.Append("<option selected=\"selected\" value='" + encodedOption + "'>" + encodedOption + "</option>");
                            isExit = true;
                        }
                        else
                        {
                            string encodedOption = WebUtility.HtmlEncode(strDropDownListValue[i]);
                            strColumns.Append("<option value='" + encodedOption + "'>" + encodedOption + "</option>");
                        }
                    }
                    // A saved value that is not among the options is added as an extra selected
                    // option, so the stored value still shows.
                    if (!isExit && !string.IsNullOrEmpty(InnerValue))
                    {
                        strColumns.Append("<option selected=\"selected\" value='" + encodedValue + "'>" + encodedValue + "</option>");
                    }

                    sb.Append(" <select name=\"freevar\" mid=\"" + varId + "\" style=\"height: 25px; width: " + (varLenth * fontSize).ToString() + "pt;border-bottom:1px solid gray; border-top:0px;border-left:0px;\" onchange=\"VarTypeChange(this)\">" + strColumns.ToString() + "</select>");
                    // A hidden input with id "Select"+varId carries the same value next to the
                    // dropdown, and the dropdown's VarTypeChange handler works alongside it.
                    sb.Append(string.Format("<INPUT name=\"freevar\" id=\"{0}\" mid=\"{2}\"  value=\"" + encodedValue + "\" style=\"WIDTH: {1}pt; display:none; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", "Select" + varId, varLenth * fontSize, varId));
                }
                else
                {
                    sb.Append(string.Format("<INPUT name=\"freevar\" mid=\"{0}\" value=\"" + encodedValue + "\" style=\"WIDTH: {1}pt; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", varId, varLenth * fontSize));
                }
            }
            else if (dr["变量性质"].ToString() == "系统变量")
            {
                // For a system variable, the part content names the draft column to read, and that
                // name is also written as the input's mid.
                string InnerValue = GetSystemValue(drItemPart["条款段内容"].ToString());
                // The width follows the value's length but never drops below the defined length.
                // For example, defined length 8 with value "ABC" gives 8, and a 15-character value
                // gives 15.
                varLenth = InnerValue.Length;
                if (varLenth == 0)
                {
                    varLenth = VarLength(varId);
                }
                else
                {
                    int minVarLenth = VarLength(varId);
                    if (varLenth < minVarLenth)
                    {
                        varLenth = minVarLenth;
                    }
                }
                sb.Append(string.Format("<INPUT name=\"systemvar\" readonly=\"true\" value=\"" + WebUtility.HtmlEncode(InnerValue) + "\" mid=\"{0}\" style=\"WIDTH: {1}pt; BORDER-TOP-STYLE: none; BORDER-BOTTOM: black 1px solid; BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none\" />", drItemPart["条款段内容"].ToString(), varLenth * fontSize));
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 获取变量长度
    /// </summary>
    /// <param name="VarID"></param>
    /// <returns></returns>
    private int VarLength(string VarID)
    {
        DataRow[] drs = variableDS.Tables[0].Select("变量编号='" + VarID + "'");
        return Convert.ToInt32(drs[0]["长度"]);
    }

    /// <summary>
    /// 获取条款编号
    /// </summary>
    /// <returns></returns>
    private string CreateitemFormatSn()
    {
        string returnValue = "";
        if (cdnr.IsIncrease)
        {
            returnValue = cdnr.GetNumberRule(TextCount);
        }
        else
        {
            returnValue = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
        }
        // The counter advances in both cases and starts at 1, so the first numbered item gets the
        // rule's value for 1.
        TextCount++;
        return returnValue;
    }

    /// <summary>
    /// 创建自由表格
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="drList"></param>
    /// <returns></returns>
    private string CreateFreeTableString(DataTable dt, DataRow[] drList, int itemCode)
    {
        StringBuilder sb = new StringBuilder();
        // Both the table id and the itemID attribute hold the item code, and clicking the header
        // calls the page's Addtext with that code.
        sb.Append(string.Format("<table border=\"1\" bordercolor=\"black\" id=\"{0}\" itemID=\"{1}\" name=\"freeItem\" style=\"width: 100%\" cellspacing=\"0\" cellpadding=\"0px\" border=\"1\"  style=\"table-layout: fixed; word-wrap: break-word;margin-bottom:3px; margin-top:3px;border-collapse:collapse;\"><thead style=\"text-align:center\" onclick=\"Addtext({0})\"><tr>", itemCode.ToString(), itemCode.ToString()));//在行头添加一个行ID编码
        int i = 0;
        foreach (DataColumn dc in dt.Columns)
        {
            //根据name 获取变量编号
            DataRow dr = drList[i];
            // Header cell i takes its id from drList[i], so drList needs at least as many rows as
            // dt has columns.
            sb.Append(string.Format("<td id=\"{1}\">{0}</td>", dc.ColumnName, dr["变量编号"].ToString()));
            i++;
        }
        sb.Append("</tr></thead>");
        // In design mode only the header is emitted.
        if (OpenType != "Design")
        {
            if (_varValueXml != null)
            {
                // The saved table is found by the freeItem node whose id equals the item code; if
                // there is no such node, no tbody is written at all.
                XmlNode node = _varValueXml.SelectSingleNode("/es/freeItem[@id='" + itemCode.ToString() + "']/tbody");
                if (node != null)
                {
                    //表体各行的单元格只输出其文本，与草案生成时读取的一致
                    sb.Append("<tbody>");
                    foreach (XmlNode trNode in node.SelectNodes("tr"))
                    {
                        sb.Append("<tr>");
                        foreach (XmlNode tdNode in trNode.SelectNodes("td"))
                        {
                            // Only each cell's text is kept, encoded, so markup stored inside
                            // saved cells is dropped.
                            sb.Append("<td>" + WebUtility.HtmlEncode(tdNode.InnerText) + "</td>");
                        }
                        sb.Append("</tr>");
                    }
                    sb.Append("</tbody>");
                }
            }
            else
            {
                // With no XML loaded, an empty body is emitted.
                sb.Append("<tbody></tbody>");
            }
        }
        sb.Append("</table>");
        return sb.ToString();
    }

    /// <summary>
    /// 创建系统表格
    /// </summary>
    /// <param name="drList">原数据集</param>
    /// <param name="dt">列 空值集</param>
    /// <returns></returns>
    private string CreateSystemTableString(DataTable dt, DataRow[] drList)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<table border=\"1\" bordercolor=\"black\" name=\"draftItem\" style=\"width: 100%\" cellspacing=\"0\" cellpadding=\"0\" border=\"1\"  "
                    + "style=\"table-layout: fixed; word-wrap: break-word;margin-bottom:3px; margin-top:3px;border-collapse:collapse;\"><thead style=\"text-align:center\"><tr>");
        int i = 0;
        foreach (DataColumn dc in dt.Columns)
        {
            //根据name 获取变量编号
            DataRow dr = drList[i];
            // Each header name is added with a trailing comma; for example, 品名 then 数量 gives
            // "品名,数量,".
            systemTableFieldList += dc.ColumnName + ",";//将表头的变量名拼接 前台指定字段输出
            sb.Append(string.Format("<td id=\"{1}\">{0}</td>", dc.ColumnName, dr["变量编号"].ToString()));
            i++;
        }
        sb.Append("</tr></thead>");

        if (OpenType != "Design")
        {
            // Removes the final comma, so the example becomes "品名,数量" before it is used as the
            // field list.
            systemTableFieldList = systemTableFieldList.Substring(0, systemTableFieldList.Length - 1);
            // With no draft row the ID is "", and the goods query runs with it.
            string draftID = DataSetUtil.IsEmptyRows(_draftDataSet) ? "" : _draftDataSet.Tables[0].Rows[0]["合同草案编号"].ToString();//当前草案ID  变量值
            sb.Append(GetContractDraftGoodHTML(draftID, systemTableFieldList));
        }
        sb.Append("</table>");
        return sb.ToString();
    }

    /// <summary>
    /// 设置条款或者样式的样式
    /// </summary>
    /// <param name="templateID"></param>
    /// <param name="itemCode"></param>
    /// <param name="itemType"></param>
    /// <returns></returns>
    private string CreateStyleString(string templateID, int itemCode, string itemType)
    {
        StringBuilder sb = new StringBuilder();
        DataRow[] new_drs = null;
        DataRow[] drsss = dsStyle.Tables[0].Select("合同模板编号='" + templateID + "' and 条款编号 is null");
        if (drsss.Length == 0) { return ""; }
        // Item-specific style rows are matched by item number alone, compared as a number.
        new_drs = dsStyle.Tables[0].Select("条款编号=" + itemCode);
        if (new_drs.Length > 0)
        {
            // The empty duty tells CreateStyle to keep these item rows instead of looking up a
            // duty style.
            sb.Append(CreateStyle(new_drs, ""));
        }
        else
        {
            sb.Append(CreateStyle(new_drs, itemType));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Writes an opening div from the first style row, after replacing the rows with the duty's
    /// rows when a duty is given; with no rows left, drs[0] throws.
    /// </summary>
    private string CreateStyle(DataRow[] drs, String itemType)
    {
        StringBuilder sb = new StringBuilder();
        if (!String.IsNullOrEmpty(itemType))
        {
            drs = dsStyle.Tables[0].Select("itemDuty='" + itemType + "'");
        }
        // An empty font size leaves CurrentFontSize at the value from an earlier style.
        if (!String.IsNullOrEmpty(drs[0]["fontSize"].ToString()))
        {
            CurrentFontSize = int.Parse(drs[0]["fontSize"].ToString());
        }
        sb.Append(string.Format("<div style=\"width:100%;font-family:{0};font-size:{1}pt;", drs[0]["fontName"].ToString(), drs[0]["fontSize"].ToString()));
        if (Convert.ToBoolean(drs[0]["fontUnderLine"]))
        {
            sb.Append(string.Format("text-decoration:underline;"));
        }
        if (Convert.ToBoolean(drs[0]["fontBold"]))
        {
            sb.Append(string.Format("font-weight:bold;"));
        }
        // TextAlign 0 is centre, 1 is left, 2 is right, and any other value adds no alignment.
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
        if (!string.IsNullOrEmpty(drs[0]["fontColor"].ToString()))
        {
            sb.Append("color:" + drs[0]["fontColor"].ToString().Trim() + ";");
        }
        if (!string.IsNullOrEmpty(drs[0]["LeftIndent"].ToString()))
        {
            // Indents are counted in characters and turned into pt by the font size; for example,
            // 12pt with LeftIndent 2 gives padding-left:24pt.
            int tmpStyle = int.Parse(drs[0]["fontSize"].ToString()) * int.Parse(drs[0]["LeftIndent"].ToString());
            sb.Append("padding-left:" + tmpStyle.ToString() + "pt;");
        }
        if (!string.IsNullOrEmpty(drs[0]["RightIndent"].ToString()))
        {
            int tmpStyle = int.Parse(drs[0]["fontSize"].ToString()) * int.Parse(drs[0]["RightIndent"].ToString());
            sb.Append("padding-right:" + tmpStyle.ToString() + "pt;");
        }
        if (!string.IsNullOrEmpty(drs[0]["SpecialStyle"].ToString()))
        {
            // Special indent is applied only when both SpecialStyle and SpecialIndent are set;
            // style codes other than 1 and 2 add nothing.
            int tmpStyle1 = int.Parse(drs[0]["SpecialStyle"].ToString());
            if (!String.IsNullOrEmpty(drs[0]["SpecialIndent"].ToString()))
            {
                int tmpStyle2 = int.Parse(drs[0]["SpecialIndent"].ToString()) * int.Parse(drs[0]["fontSize"].ToString());
                switch (tmpStyle1)
                {
                    case 1:
                        // Style 1 indents the first line; for example, SpecialIndent 2 at 12pt
                        // gives text-indent:24pt.
                        sb.Append("text-indent:" + tmpStyle2.ToString() + "pt;");
                        break;
                    case 2:
                        // Style 2 is a hanging indent: the negative first-line indent and the
                        // equal left margin cancel for line one. For example, 2 at 10pt gives
                        // text-indent:-20pt;margin-left:20pt.
                        sb.Append("text-indent:-" + tmpStyle2.ToString() + "pt;margin-left:" + tmpStyle2.ToString() + "pt;");
                        break;
                }
            }
        }
        sb.Append("\">");
        return sb.ToString();
    }

    /// <summary>
    /// Gives one table row per goods record for the draft, with cells in the result's column order
    /// and every value HTML-encoded.
    /// </summary>
    private string GetContractDraftGoodHTML(String draftID, String fieldList)
    {
        StringBuilder sb = new StringBuilder();
        MinoLix.DA.FormatDraft.ContractCategory ccd = new MinoLix.DA.FormatDraft.ContractCategory();
        DataSet dsCGoods = ccd.RetrieveContractDraftGoods(draftID, fieldList);
        foreach (DataRow dr in dsCGoods.Tables[0].Rows)
        {
            sb.Append("<tr>");
            foreach (DataColumn dc in dsCGoods.Tables[0].Columns)
            {
                sb.Append("<td>");
                sb.Append(WebUtility.HtmlEncode(dr[dc.ColumnName].ToString()));
                sb.Append("</td>");
            }
            sb.Append("</tr>");
        }
        return sb.ToString();
    }
}
