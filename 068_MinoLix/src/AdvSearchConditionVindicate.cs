/*
 * Keeps the rows of an advanced-search condition grid in a DataSet that the SearchGrid base stores
 * and reloads through SaveTempDs and LoadTempDs, and turns those rows into condition XML.
 * InitilizeGrid creates the single table with its column layout and saves it before any row is
 * added. AddRow and EditRow parse one row of X-prefixed tags, map it through ModifyCondition into
 * parallel lists of column names and values, and hand those lists to the base Add or Modify.
 * GetConditionXml and GetSearchConditionXml read the stored table back and emit one XMLCondition
 * element per row. Only GetSearchConditionXml also passes rows whose condition type is isFun to
 * AdvSearchCustomFun.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;
using System.Collections.Generic;
using System.Xml;

public class AdvSearchConditionVindicate : SearchGrid
{
    public AdvSearchConditionVindicate()
    {
    }
    /// <summary>
    /// 初始化查询条件网格
    /// </summary>
    public override void InitilizeGrid()
    {
        // The table starts empty. 编号 is the only int column; every other column takes DataColumn's
        // default string type, so all condition parts are kept as text.
        DataTable dt = new DataTable();
        dt.Columns.Add("编号", typeof(int));
        dt.Columns.Add("左括号");
        dt.Columns.Add("字段名称");
        dt.Columns.Add("字段显示名称");
        dt.Columns.Add("字段类型");
        dt.Columns.Add("运算符号");
        dt.Columns.Add("运算符号值");
        dt.Columns.Add("条件值");
        dt.Columns.Add("条件值类型");//字段或是常数或是函数
        dt.Columns.Add("条件值类型标题");//字段或是常数或是函数
        dt.Columns.Add("参与字段名称");//如果条件值是字段那么需要参与运算的
        dt.Columns.Add("参与字段标题");//如果条件值是字段那么需要参与运算的
        dt.Columns.Add("参与运算符号");//如果条件值是字段那么需要参与运算的
        dt.Columns.Add("参与运算值");//如果条件值是字段那么需要参与运算的
        dt.Columns.Add("函数描述");
        dt.Columns.Add("右括号");
        dt.Columns.Add("连接逻辑");
        dt.Columns.Add("连接逻辑值");
        DataSet ds = new DataSet();
        ds.Tables.Add(dt);
        // The new set goes to InitalOperDS and is then saved, so later AddRow and EditRow calls
        // can load it with LoadTempDs. Both of those also call InitalOperDS on the loaded set
        // before changing it.
        InitalOperDS(ds);
        SaveTempDs();
    }
    /// <summary>
    /// 怎加一行
    /// </summary>
    /// <param name="RowXml"></param>
    public override void AddRow(string RowXml)
    {

        DataSet ds = LoadTempDs();
        InitalOperDS(ds);
        List<string> FieldList = new List<string>();
        List<Object> ValueList = new List<object>();
        XmlDocument SourceRow = new XmlDocument();
        SourceRow.LoadXml(RowXml);
        // 编号 is added here rather than in ModifyCondition, so only new rows get a number and
        // EditRow never sends one. It is the current row count plus one: with 3 rows stored, the
        // new row gets 4.
        FieldList.Add("编号");
        ValueList.Add(ds.Tables[0].Rows.Count + 1);
        ModifyCondition(FieldList, ValueList, SourceRow);
        Add(FieldList, ValueList);
    }

    /// <summary>
    /// 修改行
    /// </summary>
    /// <param name="FieldList"></param>
    /// <param name="ValueList"></param>
    /// <param name="SourceRow"></param>
    private void ModifyCondition(List<string> FieldList, List<Object> ValueList, XmlDocument SourceRow)
    {
        // Each block runs only when its tag exists in the row XML, so a missing tag contributes no
        // column at all. Every FieldList.Add is paired with a ValueList.Add, so index i in both
        // lists always refers to the same column.
        if (SourceRow.GetElementsByTagName("XLeftParenthesis").Count > 0)
        {
            FieldList.Add("左括号");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XLeftParenthesis"));
        }
        if (SourceRow.GetElementsByTagName("XFieldName").Count > 0)
        {
            // The display caption is not taken from the XML. ModelFieldHelper looks it up from
            // ViewName, the field name and ContainerObject. XDataType is read inside this same
            // block rather than under its own tag check.
            FieldList.Add("字段名称");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XFieldName"));
            FieldList.Add("字段显示名称");
            ValueList.Add(ModelFieldHelper.GetFindFieldCaptionForViewName(ViewName, MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XFieldName"), ContainerObject));
            FieldList.Add("字段类型");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XDataType"));
        }
        if (SourceRow.GetElementsByTagName("XOperatorValue").Count > 0)
        {
            // The names cross over: column 运算符号 holds the XOperatorValue text and 运算符号值 holds
            // XOperator. Both XML builders write them back under the same crossed tags, so a row
            // keeps its values through the round trip.
            FieldList.Add("运算符号");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XOperatorValue"));
            FieldList.Add("运算符号值");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XOperator"));
        }
        if (SourceRow.GetElementsByTagName("XConditionValue").Count > 0)
        {
            FieldList.Add("条件值");
            string ConditionValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XConditionValue");
            ValueList.Add(ConditionValue);
        }
        if (SourceRow.GetElementsByTagName("XConditionType").Count > 0)
        {
            FieldList.Add("条件值类型");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XConditionType"));
        }
        if (SourceRow.GetElementsByTagName("XConditionTypeCaption").Count > 0)
        {
            FieldList.Add("条件值类型标题");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XConditionTypeCaption"));
        }
        if (SourceRow.GetElementsByTagName("XCompareFieldName").Count > 0)
        {
            // The four 参与 columns are filled only when XCompareFieldName is present, together with
            // XCompareFieldCaption, XFieldOperatorType and XFieldValue.
            FieldList.Add("参与字段名称");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XCompareFieldName"));
            FieldList.Add("参与字段标题");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XCompareFieldCaption"));
            FieldList.Add("参与运算符号");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XFieldOperatorType"));
            FieldList.Add("参与运算值");
            string ConditionValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XFieldValue");
            ValueList.Add(ConditionValue);
        }
        if (SourceRow.GetElementsByTagName("XFunDescription").Count > 0)
        {
            FieldList.Add("函数描述");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XFunDescription"));
        }
        if (SourceRow.GetElementsByTagName("XRightParenthesis").Count > 0)
        {
            FieldList.Add("右括号");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XRightParenthesis"));
        }
        if (SourceRow.GetElementsByTagName("XLinkLogicValue").Count > 0)
        {
            // This uses the same crossing as the operator: 连接逻辑 gets XLinkLogicValue and 连接逻辑值
            // gets XLinkLogic, and the crossing is undone when the XML is written out.
            FieldList.Add("连接逻辑");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XLinkLogicValue"));
            FieldList.Add("连接逻辑值");
            ValueList.Add(MinoLix.Util.Xml.XmlOperator.GetInnerText(SourceRow, "XLinkLogic"));
        }
    }
    /// <summary>
    /// 编辑一行
    /// </summary>
    /// <param name="RowIndex"></param>
    /// <param name="EditRowXml"></param>
    public override void EditRow(int RowIndex, string EditRowXml)
    {
        // The DataSet returned by LoadTempDs is only passed to InitalOperDS here. RowIndex and the
        // lists from ModifyCondition go to the base Modify, and no 编号 entry is among them.
        InitalOperDS(LoadTempDs());
        List<string> FieldList = new List<string>();
        List<Object> ValueList = new List<object>();
        XmlDocument SourceRow = new XmlDocument();
        SourceRow.LoadXml(EditRowXml);
        ModifyCondition(FieldList, ValueList, SourceRow);
        Modify(RowIndex, FieldList, ValueList);
    }
    /// <summary>
    /// 删除行
    /// </summary>
    /// <param name="RowIndex"></param>
    public override void DeleteRow(string RowIndex)
    { }
    public override void DeleteRow(int RowIndex)
    {
        DeleteRowForRowIndex(RowIndex);
    }
    /// <summary>
    /// 获取给最终查询用的XML结构
    /// </summary>
    /// <returns></returns>
    public override string GetSearchConditionXml()
    {
        // Reads the same stored table that AddRow and EditRow build. With no rows, the result is
        // just the XmlConditionGroup root with no children.
        DataSet ds = LoadTempDs();

        XmlDocument SearchXml = new XmlDocument();
        SearchXml.LoadXml("<XmlConditionGroup/>");
        XmlNode FirstNode = SearchXml.ChildNodes[0];
        for (int intCount = 0; intCount < ds.Tables[0].Rows.Count; intCount++)
        {
            // Each row becomes one XMLCondition with the same 16 child elements in a fixed order,
            // empty ones included, because a DBNull cell's ToString is an empty string. 编号 and
            // 字段显示名称 are not written out.
            DataRow dr = ds.Tables[0].Rows[intCount];
            // The XMLCondition element is attached to the root before its children are filled. It
            // is therefore already inside the document tree when AdvSearchCustomFun receives it
            // below.
            XmlNode XmlCondition = SearchXml.CreateNode(XmlNodeType.Element, "XMLCondition", "");
            FirstNode.AppendChild(XmlCondition);
            //左括号
            AddConditionNode(SearchXml, XmlCondition, dr["左括号"].ToString(), "XLeftParenthesis");
            //字段名称
            AddConditionNode(SearchXml, XmlCondition, dr["字段名称"].ToString(), "XFieldName");
            //字段类型
            AddConditionNode(SearchXml, XmlCondition, dr["字段类型"].ToString(), "XDataType");
            //运算符号
            AddConditionNode(SearchXml, XmlCondition, dr["运算符号值"].ToString(), "XOperator");
            //运算符号
            AddConditionNode(SearchXml, XmlCondition, dr["运算符号"].ToString(), "XOperatorValue");

            string ConditionValueType = dr["条件值类型"].ToString();
            string ConditionValue = dr["条件值"].ToString();
            //条件值
            AddConditionNode(SearchXml, XmlCondition, ConditionValue, "XConditionValue");

            //条件值类型
            AddConditionNode(SearchXml, XmlCondition, ConditionValueType, "XConditionType");
            //右括号
            AddConditionNode(SearchXml, XmlCondition, dr["右括号"].ToString(), "XRightParenthesis");

            //连接逻辑
            AddConditionNode(SearchXml, XmlCondition, dr["连接逻辑值"].ToString(), "XLinkLogic");
            //连接逻辑值
            AddConditionNode(SearchXml, XmlCondition, dr["连接逻辑"].ToString(), "XLinkLogicValue");
            AddConditionNode(SearchXml, XmlCondition, dr["条件值类型标题"].ToString(), "XConditionTypeCaption");
            AddConditionNode(SearchXml, XmlCondition, dr["参与字段名称"].ToString(), "XCompareFieldName");
            AddConditionNode(SearchXml, XmlCondition, dr["参与字段标题"].ToString(), "XCompareFieldCaption");
            AddConditionNode(SearchXml, XmlCondition, dr["参与运算符号"].ToString(), "XFieldOperatorType");
            AddConditionNode(SearchXml, XmlCondition, dr["参与运算值"].ToString(), "XFieldValue");
            AddConditionNode(SearchXml, XmlCondition, dr["函数描述"].ToString(), "XFunDescription");
            //处理自义函数
            if (ConditionValueType == "isFun")
            {
                // Only rows whose 条件值类型 is exactly isFun reach AdvSearchCustomFun, which is given
                // both the root and the finished condition element. GetConditionXml has no such
                // step, so its output keeps these rows as stored.
                AdvSearchCustomFun customFun = new AdvSearchCustomFun();
                customFun.GetFunResult(FirstNode, XmlCondition);
            }
        }
        return SearchXml.OuterXml;
    }
    /// <summary>
    ///获取给最终查询用的XML结构
    /// </summary>
    /// <returns></returns>
    public override string GetConditionXml()
    {
        // Builds the same XML as GetSearchConditionXml, element for element, but without the isFun
        // processing.
        DataSet ds = LoadTempDs();

        XmlDocument SearchXml = new XmlDocument();
        SearchXml.LoadXml("<XmlConditionGroup/>");
        XmlNode FirstNode = SearchXml.ChildNodes[0];
        for (int intCount = 0; intCount < ds.Tables[0].Rows.Count; intCount++)
        {
            DataRow dr = ds.Tables[0].Rows[intCount];
            XmlNode XmlCondition = SearchXml.CreateNode(XmlNodeType.Element, "XMLCondition", "");
            FirstNode.AppendChild(XmlCondition);
          
            //左括号
            AddConditionNode(SearchXml, XmlCondition, dr["左括号"].ToString(), "XLeftParenthesis");
            //字段名称
            AddConditionNode(SearchXml, XmlCondition, dr["字段名称"].ToString(), "XFieldName");
            //字段类型
            AddConditionNode(SearchXml, XmlCondition, dr["字段类型"].ToString(), "XDataType");
            //运算符号
            AddConditionNode(SearchXml, XmlCondition, dr["运算符号值"].ToString(), "XOperator");
            //运算符号
            AddConditionNode(SearchXml, XmlCondition, dr["运算符号"].ToString(), "XOperatorValue");

            string ConditionValueType = dr["条件值类型"].ToString();
            string ConditionValue = dr["条件值"].ToString();
           
            AddConditionNode(SearchXml, XmlCondition, ConditionValue, "XConditionValue");

            //条件值类型
            AddConditionNode(SearchXml, XmlCondition, ConditionValueType, "XConditionType");
            //右括号
            AddConditionNode(SearchXml, XmlCondition, dr["右括号"].ToString(), "XRightParenthesis");

            //连接逻辑
            AddConditionNode(SearchXml, XmlCondition, dr["连接逻辑值"].ToString(), "XLinkLogic");
            //连接逻辑值
            AddConditionNode(SearchXml, XmlCondition, dr["连接逻辑"].ToString(), "XLinkLogicValue");
            AddConditionNode(SearchXml, XmlCondition, dr["条件值类型标题"].ToString(), "XConditionTypeCaption");
            AddConditionNode(SearchXml, XmlCondition, dr["参与字段名称"].ToString(), "XCompareFieldName");
            AddConditionNode(SearchXml, XmlCondition, dr["参与字段标题"].ToString(), "XCompareFieldCaption");
            AddConditionNode(SearchXml, XmlCondition, dr["参与运算符号"].ToString(), "XFieldOperatorType");
            AddConditionNode(SearchXml, XmlCondition, dr["参与运算值"].ToString(), "XFieldValue");
            AddConditionNode(SearchXml, XmlCondition, dr["函数描述"].ToString(), "XFunDescription");
        }
        return SearchXml.OuterXml;
    }

    /// <summary>
    /// Creates an element with no namespace, sets its text and appends it as the last child, so
    /// call order fixes the child order inside each XMLCondition. Text set through InnerText is
    /// escaped by XmlDocument when the XML is written.
    /// </summary>
    private static void AddConditionNode(XmlDocument SearchXml, XmlNode XmlCondition, string NodeInnerText, string NodeName)
    {
        XmlNode XLeftParenthesis = SearchXml.CreateNode(XmlNodeType.Element, NodeName, "");
        XLeftParenthesis.InnerText = NodeInnerText;
        XmlCondition.AppendChild(XLeftParenthesis);
    }
}
