/*
 * Keeps a list of sort conditions in the temporary DataSet managed by the SearchGrid base, and
 * turns that list back into XML. InitilizeGrid creates the five-column table and saves it. AddRow
 * and EditRow reload the saved DataSet, hand it to InitalOperDS, and fill parallel column-name and
 * value lists from the posted XML through ModifyRow before calling Add or Modify. GetConditionXml
 * reads the saved rows and writes one XMLOrderCondition element per row, so InitilizeGrid must
 * have saved a table before any other method runs.
 */
using System.Data;
using System.Collections.Generic;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using EMDataCache;


public class AdvSearchOrderConditionVindicate:SearchGrid
{
    public override void InitilizeGrid()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("编号", typeof(int));
        dt.Columns.Add("字段名称");
        dt.Columns.Add("字段显示名称");
        dt.Columns.Add("排序方式");
        dt.Columns.Add("排序方式值");
        DataSet ds = new DataSet();
        ds.Tables.Add(dt);
        this.InitalOperDS(ds);
        this.SaveTempDs();
    }

    public override void AddRow(string RowXml)
    {
        DataSet ds = LoadTempDs();
        InitalOperDS(ds);
        List<string> FieldList = new List<string>();
        List<object> ValueList = new List<object>();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(RowXml);
        FieldList.Add("编号");
        // The new row's number is the current row count plus one; with two rows already stored the
        // added row gets 3.
        ValueList.Add(ds.Tables[0].Rows.Count + 1);
        this.ModifyRow(FieldList, ValueList, doc);
        this.Add(FieldList, ValueList);
    }

    private void ModifyRow(List<string> FieldList, List<object> ValueList, XmlDocument SourceRow)
    {
        // Each pair of columns is filled only when its element is present, so an edit whose XML
        // leaves out XFieldName passes no values for the name or caption columns.
        if (XmlOperator.GetNodeList(SourceRow, "XFieldName").Count > 0)
        {
            string fieldName = XmlOperator.GetInnerText(SourceRow, "XFieldName");
            FieldList.Add("字段名称");
            ValueList.Add(fieldName);
            FieldList.Add("字段显示名称");
            // The display caption is looked up by the view name and the field name, so it is not
            // taken from the posted XML.
            ValueList.Add(ModelFieldHelper.GetFindFieldCaptionForViewName(this.ViewName, fieldName,this.ContainerObject));
        }
        if (XmlOperator.GetNodeList(SourceRow, "XOrderValue").Count > 0)
        {
            FieldList.Add("排序方式");
            // XOrderValue fills 排序方式 and XOrder fills 排序方式值; GetConditionXml reverses this
            // mapping. XOrder is read only when XOrderValue exists.
            ValueList.Add(XmlOperator.GetInnerText(SourceRow, "XOrderValue"));
            FieldList.Add("排序方式值");
            ValueList.Add(XmlOperator.GetInnerText(SourceRow, "XOrder"));
        }
    }

    public override void EditRow(int RowIndex, string EditRowXml)
    {
        InitalOperDS(LoadTempDs());
        List<string> FieldList = new List<string>();
        List<object> ValueList = new List<object>();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(EditRowXml);
        this.ModifyRow(FieldList, ValueList, doc);
        this.Modify(RowIndex, FieldList, ValueList);
    }

    public override void DeleteRow(string GUID)
    {
    }

    public override void DeleteRow(int RowIndex)
    {
        this.DeleteRowForRowIndex(RowIndex);
    }

    public override string GetConditionXml()
    {
        DataSet ds = LoadTempDs(); 
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<XMLOrderConditionGroup/>");
        XmlNode groupNode = doc.ChildNodes[0];
        // Child elements are written in the order XFieldName, XOrder, XOrderValue; an empty table
        // yields only the empty group element.
        for (int rowIndex = 0; rowIndex < ds.Tables[0].Rows.Count; rowIndex ++)
        {
            XmlNode orderCondition = doc.CreateNode(XmlNodeType.Element, "XMLOrderCondition", "");
            groupNode.AppendChild(orderCondition);
            XmlNode fieldName = doc.CreateNode(XmlNodeType.Element, "XFieldName", "");
            fieldName.InnerText = ds.Tables[0].Rows[rowIndex]["字段名称"].ToString();
            orderCondition.AppendChild(fieldName);
            XmlNode orderValue = doc.CreateNode(XmlNodeType.Element, "XOrder", "");
            orderValue.InnerText = ds.Tables[0].Rows[rowIndex]["排序方式值"].ToString();
            orderCondition.AppendChild(orderValue);
            XmlNode orderName = doc.CreateNode(XmlNodeType.Element, "XOrderValue", "");
            orderName.InnerText = ds.Tables[0].Rows[rowIndex]["排序方式"].ToString();
            orderCondition.AppendChild(orderName);
        }
        return doc.OuterXml;
    }

    public override string GetSearchConditionXml()
    {
        // The order list adds nothing to the search condition.
        return "";
    }
   
}
