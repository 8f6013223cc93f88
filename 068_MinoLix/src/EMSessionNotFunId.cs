/*
 * Turns a stored search condition into a new one and saves it under a fresh GUID. The caller sets
 * OldGUID and, as needed, FindCondition, OrderByFieldList, OutSearchFieldList, DataViewName and
 * KeyFieldName, then calls GetSearchGUID. That method loads the XML stored under OldGUID and
 * copies user, department, session and display values out of it. It then builds a new document
 * through the Add helpers in this order: load settings, permission data, condition group, sort
 * order. The result is stored with DBInsert, and the new GUID is returned.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using MinoLix.EMGeneral;
using Mirono.DEO.Typed;

public class EMSessionNotFunId
{
    #region 属性

    private string findCondition;
    public string FindCondition
    {
        get { return findCondition; }
        set { findCondition = value; }
    }

    private string orderByFieldList;
    public string OrderByFieldList
    {
        get { return orderByFieldList; }
        set { orderByFieldList = value; }
    }


    private string oldGuid;
    public string OldGUID
    {
        get { return oldGuid; }
        set { oldGuid = value; }
    }

    private string _outSearchFieldList;
    public string OutSearchFieldList
    {
        get { return _outSearchFieldList; }
        set { _outSearchFieldList = value; }
    }


    private string _DataViewName; //dataview name  server side resolve key ;
    public string DataViewName
    {
        get { return _DataViewName; }
        set { _DataViewName = value; }
    }

    private string _KeyFieldName;
    public string KeyFieldName
    {
        get { return _KeyFieldName; }
        set { _KeyFieldName = value; }
    }

    private int _LoadRecordNumber;
    public int LoadRecordNumber
    {
        get { return _LoadRecordNumber; }
        set { _LoadRecordNumber = value; }
    }


    private int LinkFunCode;
    private string UserID;
    private string PositionID;
    private string LoadGridMode;//"DataView"  "xml"

    private string LoadStyle;
    private string SessionID;
    private string AppID;

    public int PreFunCode;
    #endregion

    public EMSessionNotFunId()
    {
        // The default page size is 30 records, sent to the load node unless the caller sets
        // LoadRecordNumber.
        _LoadRecordNumber = 30;
    }

    public enum ExecMode
    {
        Login,
        OpenNewWin
    }

    private string Language;
    public string GetSearchGUID()
    {
        string oSearchGUID = "";

        string DeptCode="";
        string UpDeptCode="";
        string UpUserCode="";
        string strAManageDeptCode = "";
        XmlDocument oDoc = new XmlDocument();
        XmlOperator.CreateUtf8XmlDeclaration(oDoc);

        CalnoTro calnoTro = new CalnoTro();
        string strCondition = "";
        string msg="";
        // A false result from CalnoTro aborts with its own message. A true result with a null or
        // empty condition still aborts below with the not-found exception.
        if (!calnoTro.GetSearchCondition(oldGuid,out strCondition,out msg))
        {
         	throw new Exception(msg);
        }
        if (strCondition != null && strCondition!="")
        {
            XmlDocument XmlSearchCondition= XmlOperator.Load(strCondition);
            DeptCode = XmlOperator.GetInnerText(XmlSearchCondition, "DeptCode"); //部门编码
            UpDeptCode = XmlOperator.GetInnerText(XmlSearchCondition, "UpDeptCode"); //上级部门编码
            UpUserCode = XmlOperator.GetInnerText(XmlSearchCondition, "UpUserCode"); //上级编码
            UserID = XmlOperator.GetInnerText(XmlSearchCondition, "CurrentUser"); //员工编码
            AppID = XmlOperator.GetInnerText(XmlSearchCondition, "AppID"); //AppID;
            // int.Parse throws if the stored FunCode text is missing or not an integer, and the
            // call then fails before anything is saved.
            PreFunCode=int.Parse(XmlOperator.GetInnerText(XmlSearchCondition, "FunCode"));
            LoadStyle = XmlOperator.GetInnerText(XmlSearchCondition, "LoadStyle");
            SessionID = XmlOperator.GetInnerText(XmlSearchCondition, "SessionID");
            PositionID = XmlOperator.GetInnerText(XmlSearchCondition, "PositionID");
            LoadGridMode = XmlOperator.GetInnerText(XmlSearchCondition, "LoadGridMode");
            Language = XmlOperator.GetInnerText(XmlSearchCondition, "Language");

            // This reads from the stored condition, not from oDoc, the new document being built.
            strAManageDeptCode = XmlOperator.GetInnerText(XmlSearchCondition, "UserManagerialdepartID");
        }
        else
        {
            throw (new Exception("没有找到您要找的信息！"));
        }

        // AddConditionData appends straight to oDoc.DocumentElement, which is null until a root
        // element exists, so it must run after the load and permission nodes are added.
        AddModuleData(oDoc);
        AddPopedomData(oDoc, DeptCode, UserID, UpDeptCode, UpUserCode, strAManageDeptCode);
        AddConditionData(oDoc);
        AddOrderXmlData(oDoc);

        oSearchGUID = Guid.NewGuid().ToString();
        DBInsert eMDBInsertHelper = new DBInsert();
        eMDBInsertHelper.SaveSearchConditionXml(oSearchGUID, oDoc.OuterXml);

        return oSearchGUID;
    }

    private void AddModuleData(XmlDocument oDoc)
    {
        string strSearchFieldList = _outSearchFieldList;

        // LinkFunCode is not assigned anywhere in this class, so its default 0 is sent as "0". The
        // record count comes from LoadRecordNumber.
        SessionXmlUtil.AddXMLLoadConditionNode(oDoc,
                                               LinkFunCode.ToString(),
                                               LoadRecordNumber.ToString(),
                                               _DataViewName,
                                               _KeyFieldName,
                                               strSearchFieldList,
                                               AppID,
                                               Language,
                                               LoadStyle,
                                               SessionID,
                                               LoadGridMode
            );
    }

    private void AddOrderXmlData(XmlDocument oDoc)
    {
        // Sorting is skipped when the list is null, empty or the literal text "null".
        if ((!string.IsNullOrEmpty(OrderByFieldList)) && (OrderByFieldList != null) && (OrderByFieldList != "null"))
        {
            XmlDocument XmlSearchCondition = XmlOperator.Load(OrderByFieldList);
            XmlNodeList NodeListFieldName = XmlOperator.GetNodeList(XmlSearchCondition, "XFieldName");
            XmlNodeList NodeListFieldOrder = XmlOperator.GetNodeList(XmlSearchCondition, "XOrder");
            // Field names and directions are paired by position, so the second XFieldName goes
            // with the second XOrder. If there are fewer XOrder nodes, the list indexer returns
            // null and InnerText throws.
            for (int iCount = 0; iCount < NodeListFieldName.Count; iCount++)
            {
                SessionXmlUtil.AddXMLOrderConditionNode(oDoc, NodeListFieldName[iCount].InnerText, NodeListFieldOrder[iCount].InnerText);
            }
        }
    }

    private void AddConditionData(XmlDocument oDoc)
    {
        // The group element is added even when there are no conditions, so the saved XML always
        // contains XmlConditionGroup.
        XmlElement createGroupNode = oDoc.CreateElement("XmlConditionGroup");
        oDoc.DocumentElement.AppendChild(createGroupNode);
        if ((!string.IsNullOrEmpty(FindCondition)) && (FindCondition != "null"))
        {
            // Wrapping the text in a root element lets a run of sibling condition fragments parse
            // as one XML document. The seven node lists are then read side by side by index.
            XmlDocument XmlSearchCondition = XmlOperator.Load("<root>" + FindCondition + "</root>");
            XmlNodeList NodeListField = XmlOperator.GetNodeList(XmlSearchCondition, "XFieldName");
            XmlNodeList NodeListValue = XmlOperator.GetNodeList(XmlSearchCondition, "XConditionValue");
            XmlNodeList NodeListLinkLogic = XmlOperator.GetNodeList(XmlSearchCondition, "XLinkLogic");
            XmlNodeList NodeListLeftParenthesis = XmlOperator.GetNodeList(XmlSearchCondition, "XLeftParenthesis");
            XmlNodeList NodeListRightParenthesis = XmlOperator.GetNodeList(XmlSearchCondition, "XRightParenthesis");
            XmlNodeList NodeListConditionOperator = XmlOperator.GetNodeList(XmlSearchCondition, "XOperator");
            XmlNodeList NodeListDataType = XmlOperator.GetNodeList(XmlSearchCondition, "XDataType");

            // Each XFieldName starts one condition, built from the same position in every other
            // list. If any of the six companion lists is shorter, its indexer returns null and the
            // call throws. Every condition gets the fixed marker isValue.
            for (int iCount = 0; iCount < NodeListField.Count; iCount++)
            {
                string value = "isValue";
                SessionXmlUtil.AddXMLConditionNode(oDoc, NodeListField[iCount].InnerText,
                                                   NodeListConditionOperator[iCount].InnerText,
                                                   NodeListDataType[iCount].InnerText,
                                                   NodeListValue[iCount].InnerText,
                                                   NodeListLinkLogic[iCount].InnerText,
                                                   NodeListLeftParenthesis[iCount].InnerText,
                                                   value,
                                                   NodeListRightParenthesis[iCount].InnerText);
            }
        }
        else
        {
            // With no usable FindCondition, one default condition is written: field "1", operator
            // Equal, type int, value "1", linked by and, wrapped in parentheses.
            SessionXmlUtil.AddXMLConditionNode(oDoc, "1", "Equal", "int", "1", "and", "(", "isValue", ")");
        }
    }

    private void AddPopedomData(XmlDocument oDoc, string deptcode, string currentuserID, string Updeptcode, string upuserid, string strAManageDeptCode)
    {
        // The fixed "A" and the PositionID read from the stored condition go in beside the
        // department and user codes collected in GetSearchGUID.
        SessionXmlUtil.AddXMLPopedomNode(oDoc, "A", deptcode, currentuserID, Updeptcode, upuserid, PositionID, strAManageDeptCode);
    }
}
