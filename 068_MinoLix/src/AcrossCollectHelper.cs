using System.Data;
using Mirono.DEO.Typed;
using System.Xml;
using MilaVan;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

/// <summary>
/// Wraps the remote cross-tab collect project calls. Save and delete return "0" on success and ""
/// on any failure; the server's message is not passed back.
/// </summary>
public class AcrossCollectHelper
{
    private EntitySet<EMUILanguage> _uiLanguageEntitySet;
    private string _Language;
    private int _funcode;
    private string _userid;
    private string _keyfieldname;

    public Mirono.DEO.Typed.EntitySet<EMUILanguage> UILanguageEntity
    {
        get { return _uiLanguageEntitySet; }
        set { _uiLanguageEntitySet = value; }
    }

    public string Language
    {
        get { return _Language; }
        set { _Language = value; }
    }

    public int FunCode
    {
        get { return _funcode; }
        set { _funcode = value; }
    }

    public string UserID
    {
        get { return _userid; }
        set { _userid = value; }
    }

    public string KeyFieldName
    {
        get { return _keyfieldname; }
        set { _keyfieldname = value; }
    }

    public AcrossCollectHelper(int funCode, string UserId, string keyFieldName)
    {
        FunCode = funCode;
        UserID = UserId;
        KeyFieldName = keyFieldName;
    }

    /// <summary>
    /// Every field is read from the request XML, including FunCode, which here hides the FunCode
    /// property set in the constructor. "Edit" updates the project whose ID is in the document.
    /// "Add" stores a new project. Any other OperateType makes no server call and returns "".
    /// </summary>
    public string OperateAcrossProject(XmlDocument oDoc,string OperateType)
    {
        string retMsg = "";
        string ID;
        string RetCode = "";
        AccessROServer serverAccess = new AccessROServer();
        string FunCode = XmlOperator.GetInnerText(oDoc, "FunCode");
        string x_axisFieldList = XmlOperator.GetInnerText(oDoc, "x_axisFieldList");
        string y_axisFieldList = XmlOperator.GetInnerText(oDoc, "y_axisFieldList");
        string countFieldList = XmlOperator.GetInnerText(oDoc, "countFieldList");
        string principalID = XmlOperator.GetInnerText(oDoc, "principalID");
        string projectName = XmlOperator.GetInnerText(oDoc, "projectName");
        string isPublic = XmlOperator.GetInnerText(oDoc, "isPublic");
        string note = XmlOperator.GetInnerText(oDoc, "note");
        string CommonFlag = XmlOperator.GetInnerText(oDoc, "CommonFlag");
        
        switch (OperateType)
        {
            case "Edit":
                ID = XmlOperator.GetInnerText(oDoc, "ID");
                
                if (!serverAccess.GetAcrossCollectRem().UpdateAcrossCollectProjectByID(ID, FunCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, CommonFlag, out retMsg))
                {
                    break;
                }
                RetCode = "0";
                break;
            case "Add":
                // A fresh GUID per call, so posting the same Add twice creates two separate
                // projects.
                ID = System.Guid.NewGuid().ToString();
                if (serverAccess.GetAcrossCollectRem().SaveAcrossCollectProjectByID(ID, FunCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, CommonFlag, out retMsg))
                {
                    RetCode = "0";
                }
                break;
            default:
                break;
        }
        return RetCode;
        
    }

    public string DeleteAcrossProject(XmlDocument oDoc)
    {
        string retMsg = "";
        string RetCode = "";
        AccessROServer serverAccess = new AccessROServer();
        string ID = XmlOperator.GetInnerText(oDoc, "ID");

        if (serverAccess.GetAcrossCollectRem().DeleteAcrossCollectProjectByID(ID, out retMsg))
        {
            RetCode = "0";
        }
        return RetCode;

    }

    /// <summary>
    /// Xml节点内文字经Base64解码
    /// </summary>
    /// <param name="SourceXml"></param>
    /// <param name="NodeNameList"></param>
    /// <returns></returns>
    public string XmlNodeBase64DeCode(string SourceXml, string[] NodeNameList)
    {
        XmlDocument oDoc = new XmlDocument();
        // With no resolver, loading the document cannot fetch external DTDs or entities.
        oDoc.XmlResolver = null;
        oDoc.LoadXml(SourceXml);
        foreach (string str in NodeNameList)
        {
            string Innertext = XmlOperator.GetInnerXml(oDoc, str);
            XmlNodeList nodeList = XmlOperator.GetNodeList(oDoc, str);
            // Only the first node with each name is rewritten. The decoded text becomes markup, so
            // later names in the list see the decoded content.
            nodeList[0].InnerXml = Encryptor.Base64deCode(Innertext);
        }
        return oDoc.InnerXml;

    }

    /// <summary>
    /// 获取方案列表表格
    /// </summary>
    /// <param name="Width"></param>
    /// <param name="Height"></param>
    /// <returns></returns>
    public EMGrid GetEmGrid(int Width, int Height)
    {
        EMGrid EmGrid1 = new EMGrid();
        AccessROServer serverAccess = new AccessROServer();

        // This uses the constructor's FunCode and UserID. If the call fails, an empty grid that
        // was never created is returned.
        if (serverAccess.GetAcrossCollectRem().GetAcrossCollectProjectList(FunCode.ToString(), UserID, out string projectXml, out string errMsg))
        {
            DataSet projectDataSet = OperateDataSet.ToDataSet(projectXml);

            EmGrid1.SourceData = projectDataSet;
            EmGrid1.ID = "SchemeGrid";
            EmGrid1.ClientInstanceName = "SchemeGrid";
            EmGrid1.Width = Width;
            EmGrid1.ContentHeight = Height;
            // These columns are found by their header names and hidden. They stay in the data set
            // but are not shown.
            EmGrid1.ControlHeadStyleSet["X轴数据字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["Y轴数据字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["计算字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["说明"].Visible = false;
            EmGrid1.ControlHeadStyleSet["编号"].Visible = false;
            EmGrid1.KeyFieldName = KeyFieldName;
            EmGrid1.IsEditGrid = false;
            // Create runs last so it sees all the settings above.
            EmGrid1.Create();
        }
        return EmGrid1;
    }
}
