/*
 * Builds the dialog for one advanced-search condition row, and does so only on the first request.
 * InitPage fills the field list from the module's view schema, using localized captions where
 * configured. It writes the field metadata strings and the names of very long columns into hidden
 * inputs. When the request parameters carry EditRowIndex, it also reloads that row from the search
 * grid's temporary data and restores its parentheses, field, operator, value kind and link logic.
 * InitUI then fills the public label strings that the markup reads, and InitJsVar registers the
 * localized client-side messages.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util;
using Mirono.DEO;
using MilaVan;
using MinoLix.Language;
using EMEnum;
using ContractMgrService.Search;
/// <summary>
/// 查询条件设置界面
/// </summary>
public class AdvSearchConditionVindPage : EMSessionPage
{
    #region 常量定义
    /// <summary>
    /// Public so the page markup can print them; each one is filled by InitUI from the language
    /// resources, and all stay null on postbacks because InitUI runs only on the first request.
    /// </summary>
    public string strLeftParenthesis, strRightParenthesis, strLogic,strConditionalType, strOperationalSymbol, strCondition, strFieldValue, strFieldCaption, strSort, strFieldOperationalSymbol, strOk, strClose,strField;
    #endregion

    #region 控件属性定义
    //隐藏域
    /// <summary>
    /// 打开类型
    /// </summary>
    protected HtmlInputHidden OpenType;
    /// <summary>
    /// 运算符号
    /// </summary>
    protected HtmlInputHidden OperatorValue;
    /// <summary>
    /// Holds a comma-separated list of the names of columns whose MaxLength exceeds 200000000;
    /// InitPage writes it only while the input is still empty.
    /// </summary>
    protected HtmlInputHidden Longtext;
    protected HtmlInputHidden txtGUID;
    protected HtmlSelect Left;
    protected HtmlSelect FieldSelect;
    protected HtmlSelect OperatorSelect;
    protected HtmlSelect ValueTypeSelect;

    protected HtmlGenericControl div_ConditionValueLab;
    protected HtmlInputText ConditionValue;
    protected HtmlGenericControl div_fieldsSelect;
    protected HtmlSelect FieldsSelect;

    protected HtmlGenericControl div_FunSelect;
    protected HtmlSelect FunSelect;

    protected HtmlSelect FieldOperatorSelect;
    protected HtmlInputText FieldValue;
    protected HtmlSelect Right;
    protected HtmlSelect LinkLogic;

    protected HtmlInputHidden Hid_FieldTypeList;
    protected HtmlInputHidden Hid_FieldCompareTypeList;
    protected HtmlInputHidden Hid_FieldMaxlenList;
    protected HtmlForm form1;
    #endregion



    /// <summary>
    /// 页面加载处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the session page's own load handling first; the steps below read EMModuleInfo,
        // UserID, GUID and XmlParam from the base page.
        base.Page_Load(sender, e);
        // On postbacks nothing is rebuilt, so the controls keep the values posted back from the
        // browser.
        if (!IsPostBack)
        {
            InitPage();
            InitUI();
            InitJsVar();
        }
    }

    /// <summary>
    /// 初始化页面信息
    /// </summary>
    private void InitPage()
    {
        string viewname = EMModuleInfo.ViewName;
        // Only the edit branch below uses this grid, to reach the temporary rows saved under this
        // user's search key.
        SearchGrid searchGrid = SearchGridFactory.Create("Search");
        StringBuilder sbLen = new StringBuilder();
        StringBuilder sbType = new StringBuilder();
        StringBuilder sbCompareType = new StringBuilder();
        // Each metadata list is seeded with a single comma before ModelFieldHelper appends to it.
        sbLen.Append(",");
        sbType.Append(",");
        sbCompareType.Append(",");

        txtGUID.Value = this.GUID;

        DataSet ds = DataSetCommon.CommGetViewSchema(EMModuleInfo.FunCode);//获取视图配置属性

        this.FieldSelect.Items.Clear();
        // A blank first entry leaves no field preselected; the isField edit branch relies on this
        // by selecting index 1 of FieldsSelect after adding one item.
        this.FieldSelect.Items.Add(new ListItem(""));
        this.FieldsSelect.Items.Clear();
        this.FieldsSelect.Items.Add(new ListItem(""));

        String Longtemp = "";
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            // A column with MaxLength int.MaxValue qualifies; for qualifying columns A and B the
            // loop builds "A,B," and the Substring below trims it to "A,B".
            if (dc.MaxLength > 200000000)
            {
                Longtemp = Longtemp + dc.ColumnName.ToString() + ",";
            }
        }
        // Skipped when no column qualifies, which avoids calling Substring on an empty string with
        // a length of -1.
        if (string.IsNullOrEmpty(Longtext.Value) && !string.IsNullOrEmpty(Longtemp))
        {
            Longtext.Value = Longtemp.Substring(0, Longtemp.Length - 1);
        }

        MinoLix.EMData.SysBaseViewFindConfig pacf;
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            string type = ds.Tables[0].Columns[i].DataType.Name.ToLower();
            string fieldCaption = ds.Tables[0].Columns[i].ColumnName;
            // The caption lookup is keyed by the function code and the column name, under the key
            // names "GNID" and "FieleName", in a cache wrapper over Application state.
            pacf = getClientDataCache().SysBaseViewFindConfig.FindFirst(
                new string[] { "GNID", "FieleName" }, new object[] { EMModuleInfo.FunCode, ds.Tables[0].Columns[i].ColumnName });
            if (pacf != null)
            {
                fieldCaption = pacf.GetValue(Language).ToString();
            }

            // A configured but empty caption falls back to the raw column name.
            if (string.IsNullOrEmpty(fieldCaption))
            {
                fieldCaption = ds.Tables[0].Columns[i].ColumnName;
            }

            // A column is offered in FieldSelect only when GetAllFindFieldConfig returns no
            // entries for it.
            if (ModelFieldHelper.GetAllFindFieldConfig(this.Application,
                new object[] { EMModuleInfo.FunCode
                 , EMModuleInfo.ViewName
                 , ds.Tables[0].Columns[i].ColumnName
                 , false }).Length <= 0)
            {
                ModelFieldHelper.AddFieldMetaToList(this.FieldSelect,
                    sbLen,
                    sbType,
                    ds.Tables[0].Columns[i],
                    fieldCaption);
            }
        }

        LoadFieldMessageInHidden(sbType, sbLen);//此方法是为了快速提供前端js对后台服务器传值获取字段类型和长度相关信息

        this.Hid_FieldCompareTypeList.Value = sbCompareType.ToString();

            if (XmlParam != null)//有可能从统计控件链接过来，并且参数传递XML为null
            {
                // A non-null EditRowIndex switches the dialog to edit mode; without it the dialog
                // opens blank for a new condition.
                if (XmlParam.GetParamValue("EditRowIndex") != null)//表示修改列属性
                {
                    this.OpenType.Value = "Edit";

                    // Convert.ToInt32 throws a FormatException if the parameter is not numeric.
                    int RowIndex = Convert.ToInt32(XmlParam.GetParamValue("EditRowIndex"));//编辑行索引设置

                    // The key must match the one the rows were saved under; for FunCode 12 and
                    // user "u1" it is "12u1Search".
                    searchGrid.ApplicationKey = EMModuleInfo.FunCode.ToString() + this.UserID + "Search";
                    searchGrid.UserId = UserID;
                    DataSet ds1 = searchGrid.LoadTempDs();

                    string TabRow = DataSetCommon.GetRowDataFromDataSet(ds1, RowIndex);//获取行信息

                    XmlDocument xmlDocument = new XmlDocument();
                    // The row text must be well-formed XML, otherwise LoadXml throws an
                    // XmlException.
                    xmlDocument.LoadXml(TabRow);
                    // Parentheses are optional in a stored row, so the selects are only set when
                    // the element is present.
                    if (xmlDocument.GetElementsByTagName("左括号").Count > 0)
                    {
                        this.Left.Value = XmlOperator.GetInnerText(xmlDocument, "左括号");
                    }

                    string FieldName = XmlOperator.GetInnerText(xmlDocument, "字段名称");
                    // The match is on the option Value; when nothing matches, the blank first item
                    // stays selected.
                    for (int j = 0; j < FieldSelect.Items.Count; j++)
                    {
                        if (FieldSelect.Items[j].Value == FieldName)
                        {
                            FieldSelect.SelectedIndex = j;
                            break;
                        }
                    }

                    OperatorValue.Value = XmlOperator.GetInnerText(xmlDocument, "运算符号");
                    string Contents = XmlOperator.GetInnerText(xmlDocument, "条件值");
                    ConditionValue.Value = Contents;

                    if (xmlDocument.GetElementsByTagName("右括号").Count > 0)
                    {
                        this.Right.Value = XmlOperator.GetInnerText(xmlDocument, "右括号");
                    }

                    string ValueType = XmlOperator.GetInnerText(xmlDocument, "条件值类型");

                    // There are three value kinds: isValue shows the literal input, isField shows
                    // the second field list with its operator and value, and any other stored text
                    // is treated as a function.
                    if (ValueType == "isValue")
                    {
                        this.ValueTypeSelect.Value = "isValue";
                        this.FieldsSelect.Style.Add("display", "none");
                        this.div_fieldsSelect.Style.Add("display", "none");

                        this.div_FunSelect.Style.Add("display", "none");
                        this.FunSelect.Style.Add("display", "none");

                        this.ConditionValue.Style.Add("display", "block");
                        this.div_ConditionValueLab.Style.Add("display", "block");

                        this.FieldOperatorSelect.Style.Add("disabled", "disabled");
                        this.FieldValue.Style.Add("disabled", "disabled");

                        this.FieldOperatorSelect.Style.Add("background-color", "ButtonFace");
                        this.FieldValue.Style.Add("background-color", "ButtonFace");
                    }
                    else if (ValueType == "isField")
                    {
                        this.ValueTypeSelect.Value = "isField";
                        // FieldsSelect now holds only the blank entry and this one name, so index
                        // 1 selects the stored field.
                        this.FieldsSelect.Items.Add(XmlOperator.GetInnerText(xmlDocument, "参与字段名称"));
                        this.FieldsSelect.SelectedIndex = 1;
                        this.FieldOperatorSelect.Value = XmlOperator.GetInnerText(xmlDocument, "参与运算符号");
                        this.FieldValue.Value = XmlOperator.GetInnerText(xmlDocument, "参与运算值");
                        this.FieldsSelect.Style.Add("display", "block");
                        this.div_fieldsSelect.Style.Add("display", "block");
                        this.ConditionValue.Style.Add("display", "none");
                        this.div_ConditionValueLab.Style.Add("display", "none");

                        this.div_FunSelect.Style.Add("display", "none");
                        this.FunSelect.Style.Add("display", "none");

                        this.FieldOperatorSelect.Disabled = false;
                        this.FieldValue.Disabled = false;

                        this.FieldOperatorSelect.Style.Add("background-color", "");
                        this.FieldValue.Style.Add("background-color", "");
                    }
                    else
                    {
                        this.ValueTypeSelect.Value = "isFun";
                        // For a function, the stored condition value becomes the single option of
                        // FunSelect.
                        this.FunSelect.Items.Add(Contents);
                        this.div_FunSelect.Style.Add("display", "block");
                        this.FunSelect.Style.Add("display", "block");

                        this.FieldsSelect.Style.Add("display", "none");
                        this.div_fieldsSelect.Style.Add("display", "none");
                        this.ConditionValue.Style.Add("display", "none");
                        this.div_ConditionValueLab.Style.Add("display", "none");

                        this.FieldOperatorSelect.Style.Add("disabled", "disabled");
                        this.FieldValue.Style.Add("disabled", "disabled");

                        this.FieldOperatorSelect.Style.Add("background-color", "ButtonFace");
                        this.FieldValue.Style.Add("background-color", "ButtonFace");
                    }
                    String LinkLogicString = XmlOperator.GetInnerText(xmlDocument, "连接逻辑");

                    // Link logic is matched on the option's display Text rather than its Value.
                    for (int i = 0; i < LinkLogic.Items.Count; i++)
                    {
                        if (LinkLogic.Items[i].Text == LinkLogicString)
                        {
                            LinkLogic.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
    }

    /// <summary>
    /// 初始化语言
    /// </summary>
    public void InitUI()
    {
        // Each call fills a public label string that the markup prints, in the current UI
        // language.
        GetEMLanguage(EMEnum.EMLanguageFunction.LEFT_PARENTHESIS, out this.strLeftParenthesis, out this.strLeftParenthesis);
        GetEMLanguage(EMEnum.EMLanguageFunction.RIGHT_PARENTHESIS, out this.strRightParenthesis, out this.strRightParenthesis);
        GetEMLanguage(EMEnum.EMLanguageFunction.LOGIC, out this.strLogic, out this.strLogic);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_FIELD_VALUE, out this.strFieldValue, out this.strFieldValue);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_CONDITION_TYPE, out this.strConditionalType, out this.strConditionalType);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_CONDITION, out this.strCondition, out this.strCondition);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_OPERATIONAL_SYMBOL, out this.strOperationalSymbol, out this.strOperationalSymbol);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_FIELD_CAPTION, out this.strFieldCaption, out this.strFieldCaption);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_SORTTYPE, out this.strSort, out this.strSort);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_PARTICIPATEFIELDNAME, out this.strField, out this.strField);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADVANCED_SEARCH_CV_FIELD_OPERATIONAL_SYMBOL, out this.strFieldOperationalSymbol, out this.strFieldOperationalSymbol);
        GetEMLanguage(EMEnum.EMLanguageFunction.GENERAL_COLUMN_INPUT_SHUT, out this.strClose, out this.strClose);
        GetEMLanguage(EMEnum.EMLanguageFunction.GENERAL_COLUMN_CONFIRM, out this.strOk, out this.strOk);
    }
    /// <summary>
    /// 初始化JS中的语言变量
    /// </summary>
    public void InitJsVar()
    {
        // The Chinese texts are defaults keyed by enum, and RegisterLanguageVariableOperator turns
        // them into JavaScript variables for the current UI language.
        LanguageBase JsLangDataTable = new LanguageBase();
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.SelectSearchField, "请选择查询字段！");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.LeftParenthesisLess, "左括号数目小于右括号！");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.NeedBooleanValue, "您只能填写[true] 或 [false]!");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.OnlyCanEntryLeft, "只能输入左括号(");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.OnlyCanEntryRight, "只能输入右括号)");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.ConditionIsNull, "请输入查询条件值!");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.NumberTypeEntry, "请填写数字");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.ConditionNotParenthesis, "查询条件中左右括号数不匹配，请修改。");
        RegisterLanguageVariableOperator vo = new RegisterLanguageVariableOperator(JsLangDataTable, this.UILanguageEntity,this.Language);
        // A fresh GUID key means the block is never merged with another registration; without the
        // addScriptTags flag, the output of GetJsVarList is emitted exactly as returned.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), vo.GetJsVarList());
    }
    /// <summary>
    /// 把字段信息放到隐藏域中
    /// </summary>
    /// <param name="sblen"></param>
    /// <param name="sbType"></param>
    private void LoadFieldMessageInHidden(StringBuilder sblen,StringBuilder sbType)
    {
        // The first argument goes to the max-length input and the second to the type input, in
        // that order.
        this.Hid_FieldMaxlenList.Value = sblen.ToString();
        this.Hid_FieldTypeList.Value = sbType.ToString();
    }
    /// <summary>
    /// 获取ClientDataCache
    /// </summary>
    /// <returns></returns>
    private EMDataCache.EMClientDataCache getClientDataCache()
    {
        // Creates a new cache wrapper over Application on each call; InitPage calls it once per
        // schema column.
        return new EMDataCache.EMClientDataCache { DataCacheContainer = Application };
    }
}
