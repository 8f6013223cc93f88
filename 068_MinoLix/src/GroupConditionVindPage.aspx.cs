/*
 * Serves the dialog that edits one group condition, and rebuilds its controls on every request,
 * postbacks included. It loads the label strings, localizes the two sort options and registers the
 * client-side messages. It fetches the view schema through the remote service and fills
 * FieldNameSelect. Each option's value is the lowercased type name and its title attribute is the
 * column name. When EditRowIndex is passed, it reads that row from the GroupConditionVindicator
 * temporary data under the user's "GroupCondition" key, selects the stored field and sort type,
 * and copies the mode and calculation values into hidden inputs.
 */
using System;
using System.Data;
using System.Collections.Generic;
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
using RalroRia.Webs.EntityClass;
public partial class GroupConditionVindPage : EMSessionPage
{
    #region 控件及相关属性定义
    protected HtmlHead Head1;
    protected HtmlInputHidden OpenType;
    /// <summary>
    /// These three hidden inputs carry the stored participate mode, operation type and date
    /// operation type to the page; the server itself does not select the matching dropdowns.
    /// </summary>
    protected HtmlInputHidden txtGroupType;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtCalculateType;
    protected HtmlInputHidden txtDateCalType;
    protected HtmlGenericControl div_FieldNameLab;
    protected HtmlSelect FieldNameSelect;
    protected HtmlGenericControl div_GroupTypeModuleLab;
    protected HtmlSelect GroupType;
    protected HtmlGenericControl div_strOperationType;
    protected HtmlSelect CalculateType;
    protected HtmlGenericControl div_DateTImeGroupTypeLab;
    protected HtmlSelect DateTimeGroupType;
    protected HtmlGenericControl div_OrderTypeLab;
    protected HtmlSelect OrderTypeSelect;
    protected HtmlButton SureBtn;
    protected HtmlButton CloseBtn;
    protected HtmlForm form1;

    /// <summary>
    /// Label strings that the markup reads; InitalUI fills them on every request.
    /// </summary>
    public string strParticipateField, strParticipateMode, strOperationType, strDateOperationType, strSortType, strSave, strClose;
    #endregion

    #region 常量定义
    /// <summary>
    /// Localized texts for the ascending and descending sort options, set in InitalJsVar.
    /// </summary>
    private string strASC, strDESC;
    #endregion
    private EMDataCache.EMClientDataCache getClientDataCache()
    {
        return new EMDataCache.EMClientDataCache { DataCacheContainer = Application };
    }
    /// <summary>
    /// 初始化语言信息
    /// </summary>
    public void InitalUI()
    {
        // Receives the second output of each GetEMLanguage call, which is not used.
        string tmpBig;
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_PARTICIPATEFIELDNAME, out this.strParticipateField, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_PARTICIPATEMODE, out this.strParticipateMode, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_CALTYPE, out this.strOperationType, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.DATECALTYPE, out this.strDateOperationType, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_SORTTYPE, out this.strSortType, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.EM_SAVE, out this.strSave, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GENERAL_COLUMN_INPUT_SHUT, out this.strClose, out tmpBig);
    }
    /// <summary>
    /// 初始化JS中语言变量
    /// </summary>
    public void InitalJsVar()
    {
        LanguageBase JsLangDataTable = new LanguageBase();

        GetEMLanguage(EMEnum.EMLanguageFunction.SCHEMAFIELD_ORDINAL_DESC, out strDESC, out strDESC);
        GetEMLanguage(EMEnum.EMLanguageFunction.SCHEMAFIELD_ORDINAL_ASC, out strASC, out strASC);

        // The markup must define at least three sort options, or Items[2] throws; the first
        // option's text is left unchanged.
        OrderTypeSelect.Items[1].Text = strASC;
        OrderTypeSelect.Items[2].Text = strDESC;

        JsLangDataTable.Add(EMEnum.EMLanguageFunction.POPEDOM_GROUP, "分组");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_OPERATER, "运算");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_GROUP, "日期分组");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_TOTAL, "总计");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_TOTAL_COUNT, "数目");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_MAX_VAL, "最大值");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_MIN_VAL, "最小值");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_AVG_VAL, "平均值");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_YEAR, "按年");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_SEAN, "按季");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_WEEK, "按周");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_MOTH, "按月");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_DATE_DAY, "按日");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_SELECT_GROUP_FIELD, "请选择分组字段");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_SELECT_PARTICIPATE_TYPE, "请选择参与模式");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_SELECT_CAL_TYPE, "请选择运算类型");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.EM_SELECT_DATE_GROUP_FIELD, "请选择日期分组类型");

        RegisterLanguageVariableOperator vo = new RegisterLanguageVariableOperator(JsLangDataTable, this.UILanguageEntity, this.Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), vo.GetJsVarList());
    }
    /// <summary>
    /// 页面装入处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Everything from here runs on every request, so the field list is rebuilt on each
        // postback.
        this.txtGUID.Value = this.GUID;
        InitalUI();
        InitalJsVar();
        string viewname = EMModuleInfo.ViewName;
        DataSet ModelVindicatorViewSchema = GetVindicatorViewSchema(EMModuleInfo.FunCode);
        GroupConditionVindicator Gv = new GroupConditionVindicator(this.Language,
            this.Application, EMModuleInfo.FunCode, EMModuleInfo.ViewName);
        // The key joins function code, user id and "GroupCondition", the same form
        // GroupSummaryPage uses, so this dialog reads that page's temporary rows.
        Gv.ApplicationKey = EMModuleInfo.FunCode.ToString() + this.UserID + "GroupCondition";
        Gv.UserId = this.UserID;
        int i;
        string FieldType;
        this.FieldNameSelect.Items.Clear();
        FieldNameSelect.Items.Add(new ListItem(""));
        
        for (i = 0; i < ModelVindicatorViewSchema.Tables[0].Columns.Count; i++)
        {
            // DataType.ToString() returns a name such as "System.String"; Substring(7) drops
            // "System." and gives "string", while "System.Int32" gives "int32".
            FieldType = ModelVindicatorViewSchema.Tables[0].Columns[i].DataType.ToString().Substring(7).ToLower();
            // Unbounded string columns, with MaxLength int.MaxValue, are left out of the group
            // field list.
            if(FieldType=="string"&&ModelVindicatorViewSchema.Tables[0].Columns[i].MaxLength==int.MaxValue)
                continue;
            AddFieldItem(ModelVindicatorViewSchema, i, FieldType);
        }

        if (XmlParam != null)//有可能从统计控件链接过来，并且参数传递XML为null
        {
            // Contains tests only whether the parameter exists; its presence alone switches the
            // dialog to edit mode.
            if (XmlParam.Contains("EditRowIndex"))//表示修改列属性
            {
                this.OpenType.Value = "Edit";

                int RowIndex = Convert.ToInt32(XmlParam.GetParamValue("EditRowIndex"));

                DataSet ds = Gv.LoadTempDs();

                string TabRow = DataSetCommon.GetRowDataFromDataSet(ds, RowIndex);

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(TabRow);
                if (xmlDocument.GetElementsByTagName("ParticipateFieldName").Count > 0)
                {
                    // Only the first matching element is read.
                    string ParticipateField = xmlDocument.GetElementsByTagName("ParticipateFieldName").Item(0).InnerText;
                    for (int k = 0; k < FieldNameSelect.Items.Count; k++)
                    {
                        // The match uses the title attribute because the option Value holds the
                        // field type, not the column name.
                        if (FieldNameSelect.Items[k].Attributes["title"] == ParticipateField)
                        {
                            FieldNameSelect.SelectedIndex = k;
                            break;
                        }
                    }
                }
                if (xmlDocument.GetElementsByTagName("ParticipateMode").Count > 0)
                {
                    this.txtGroupType.Value = xmlDocument.GetElementsByTagName("ParticipateMode").Item(0).InnerText;
                }
                if (xmlDocument.GetElementsByTagName("OperationType").Count > 0)
                {
                    this.txtCalculateType.Value = xmlDocument.GetElementsByTagName("OperationType").Item(0).InnerText;
                }

                if (xmlDocument.GetElementsByTagName("DateOperationType").Count > 0)
                {
                    this.txtDateCalType.Value = xmlDocument.GetElementsByTagName("DateOperationType").Item(0).InnerText;
                }
                if (xmlDocument.GetElementsByTagName("SortType").Count > 0)
                {
                    string SortType = xmlDocument.GetElementsByTagName("SortType").Item(0).InnerText;
                    for (int k = 0; k < OrderTypeSelect.Items.Count; k++)
                    {
                        // The sort type is matched on the option Value, so stored values must
                        // equal the option values in the markup.
                        if (OrderTypeSelect.Items[k].Value == SortType)
                        {
                            OrderTypeSelect.SelectedIndex = k;
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取字段显示信息
    /// </summary>
    /// <param name="ModelVindicatorViewSchema">字段Schema</param>
    /// <param name="FunCode">功能号</param>
    /// <param name="UserId">用户id</param>
    /// <returns>字段显示信息</returns>
    private List<string> GetMainVisibleFields(DataSet ModelVindicatorViewSchema, int FunCode, string UserId)
    {
        // Fetches the user's output field list from the collect service; "*" stands for every
        // column of the schema's first table, and any other text is split on commas, so "A,B"
        // yields A and B.
        List<string> Fields = new List<string>();
        string OutFieldList = "";
        string FieldList = "";

        bool ret = new AccessROServer().GetAcrossCollectService().GetOutFieldList(FunCode.ToString(), UserID, out OutFieldList, out FieldList);
        if (!ret)
        {
            // A failed service call raises an exception, and the text returned in FieldList
            // becomes the message.
            ThrowException(FieldList);
        }

        if (!OutFieldList.Equals("*"))
        {
            string[] OutFieldArray = OutFieldList.Split(',');
            // An empty list adds nothing, even though Split on an empty string returns one empty
            // element.
            if (!string.IsNullOrEmpty(OutFieldList))
            {
                if (OutFieldArray.Length > 0)
                {
                    for (int i = 0; i < OutFieldArray.Length; i++)
                    {
                        Fields.Add(OutFieldArray[i]);
                    }
                }
            }
        }
        else
        {
            // When the schema has no tables, the returned list stays empty.
            if (ModelVindicatorViewSchema.Tables.Count > 0)
            {
                foreach (DataColumn column in ModelVindicatorViewSchema.Tables[0].Columns)
                {
                    Fields.Add(column.ColumnName);
                }
            }
        }
        return Fields;
    }
    /// <summary>
    /// 获取视图schema
    /// </summary>
    /// <param name="FuncCode">功能号</param>
    /// <returns>视图schema</returns>
    private DataSet GetVindicatorViewSchema(int FuncCode)
    {
        DataSet ds = new DataSet();
        string ViewSchemaXml = "";
        string xmlMsg = "";
        AccessROServer accessROserver = new AccessROServer();
        // When the service reports failure, its message is raised as an exception and no DataSet
        // is built.
        if (!accessROserver.CommonService().GetViewSchemaXml(FuncCode, out ViewSchemaXml, out xmlMsg))
        {
            throw new Exception(xmlMsg);
        }
        // Converts the schema XML returned by the service into a DataSet whose first table holds
        // the view's columns.
        ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ViewSchemaXml);
        return ds;
    }
    /// <summary>
    /// 抛出异常消息
    /// </summary>
    /// <param name="errMsg">异常消息</param>
    private static void ThrowException(string errMsg)
    {
        throw new Exception(errMsg);
    }
    private void AddFieldItem(DataSet tableschema, int i, string fieldtype)
    {
        // The option's text is the localized caption, or the raw column name when no caption is
        // configured or the configured caption is empty.
        string fieldName = tableschema.Tables[0].Columns[i].ColumnName;
        string fieldText = fieldName;
        MinoLix.EMData.SysBaseViewFindConfig cfg = getClientDataCache().SysBaseViewFindConfig.FindFirst(new string[] { "GNID", "FieleName" },
            new object[] { EMModuleInfo.FunCode, fieldName });

        if (cfg != null)
        {
            fieldText = cfg.GetValue(this.Language).ToString();
        }

        if (string.IsNullOrEmpty(fieldText))
            fieldText = fieldName;

        // The value carries the field type from the caller, and the title attribute keeps the
        // column name for matching in edit mode.
        ListItem item = new ListItem(fieldText, fieldtype);
        item.Attributes.Add("title", fieldName);
        FieldNameSelect.Items.Add(item);
    }
}
