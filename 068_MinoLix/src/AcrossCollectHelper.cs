/*
 * Reads project fields from an XML document and sends add, edit and delete requests to the remote
 * service returned by AccessROServer. It also lists the projects for the current function and
 * user, and builds a read-only grid of them. The function code, user ID and key field are set in
 * the constructor. They scope every list request and the ownership check that edit and delete run
 * before changing anything. Results come back as string codes: "0" for success and an empty string
 * otherwise. A separate helper Base64-decodes the text of named XML nodes in place.
 */
using System.Data;
using Mirono.DEO.Typed;
using System.Xml;
using MilaVan;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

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

    /// <summary>
    /// The three values are kept for later calls. FunCode and UserID select which project list is
    /// fetched, and KeyFieldName becomes the grid's key column.
    /// </summary>
    public AcrossCollectHelper(int funCode, string UserId, string keyFieldName)
    {
        FunCode = funCode;
        UserID = UserId;
        KeyFieldName = keyFieldName;
    }

    /// <summary>
    /// Returns "0" only when the remote add or update reports success, and an empty string
    /// otherwise. An OperateType other than "Edit" or "Add" also gives an empty string. The
    /// service's retMsg is not passed back to the caller.
    /// </summary>
    public string OperateAcrossProject(XmlDocument oDoc,string OperateType)
    {
        string retMsg = "";
        string ID;
        string RetCode = "";
        AccessROServer serverAccess = new AccessROServer();
        // This local FunCode is read from the document and is what gets saved. It hides the
        // property, so IsOwnProject still checks against the FunCode set in the constructor.
        string FunCode = XmlOperator.GetInnerText(oDoc, "FunCode");
        string x_axisFieldList = XmlOperator.GetInnerText(oDoc, "x_axisFieldList");
        string y_axisFieldList = XmlOperator.GetInnerText(oDoc, "y_axisFieldList");
        string countFieldList = XmlOperator.GetInnerText(oDoc, "countFieldList");
        string principalID = UserID; //责任人为当前登录用户
        string projectName = XmlOperator.GetInnerText(oDoc, "projectName");
        string isPublic = XmlOperator.GetInnerText(oDoc, "isPublic");
        string note = XmlOperator.GetInnerText(oDoc, "note");
        string CommonFlag = XmlOperator.GetInnerText(oDoc, "CommonFlag");
        
        switch (OperateType)
        {
            case "Edit":
                ID = XmlOperator.GetInnerText(oDoc, "ID");
                
                // Order matters here. If IsOwnProject returns false, the update is never sent and
                // RetCode stays empty.
                if (!IsOwnProject(ID) || !serverAccess.GetAcrossCollectRem().UpdateAcrossCollectProjectByID(ID, FunCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, CommonFlag, out retMsg))
                {
                    break;
                }
                RetCode = "0";
                break;
            case "Add":
                // Every Add gets a fresh GUID as its ID, so repeated Add calls create separate
                // projects instead of overwriting one.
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

    /// <summary>
    /// The delete runs only after IsOwnProject confirms ownership. Returns "0" on success and an
    /// empty string otherwise.
    /// </summary>
    public string DeleteAcrossProject(XmlDocument oDoc)
    {
        string retMsg = "";
        string RetCode = "";
        AccessROServer serverAccess = new AccessROServer();
        string ID = XmlOperator.GetInnerText(oDoc, "ID");

        if (IsOwnProject(ID) && serverAccess.GetAcrossCollectRem().DeleteAcrossCollectProjectByID(ID, out retMsg))
        {
            RetCode = "0";
        }
        return RetCode;

    }

    /// <summary>
    /// 方案是否为当前用户所有（本功能下责任人编号为当前用户的方案）
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    private bool IsOwnProject(string ID)
    {
        AccessROServer serverAccess = new AccessROServer();
        // Fetches the user's project list for the constructor's FunCode and scans the first table.
        // A row must match both the ID (编号) and the owner column (责任人编号). The result is false if
        // the list request fails or no row matches.
        if (serverAccess.GetAcrossCollectRem().GetAcrossCollectProjectList(FunCode.ToString(), UserID, out string projectXml, out string errMsg))
        {
            DataSet projectDataSet = OperateDataSet.ToDataSet(projectXml);
            foreach (DataRow row in projectDataSet.Tables[0].Rows)
            {
                if (row["编号"].ToString() == ID && row["责任人编号"].ToString() == UserID)
                {
                    return true;
                }
            }
        }
        return false;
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
        // A null resolver stops LoadXml from fetching external DTDs or entities that the input
        // refers to.
        oDoc.XmlResolver = null;
        oDoc.LoadXml(SourceXml);
        foreach (string str in NodeNameList)
        {
            // For each name, the inner XML is decoded and written back as InnerXml, so decoded
            // markup becomes child nodes. Only the first node matching each name is changed.
            string Innertext = XmlOperator.GetInnerXml(oDoc, str);
            XmlNodeList nodeList = XmlOperator.GetNodeList(oDoc, str);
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
        // If the list request fails, this grid is returned with no data and without Create being
        // called.
        EMGrid EmGrid1 = new EMGrid();
        AccessROServer serverAccess = new AccessROServer();

        if (serverAccess.GetAcrossCollectRem().GetAcrossCollectProjectList(FunCode.ToString(), UserID, out string projectXml, out string errMsg))
        {
            DataSet projectDataSet = OperateDataSet.ToDataSet(projectXml);

            EmGrid1.SourceData = projectDataSet;
            EmGrid1.ID = "SchemeGrid";
            EmGrid1.ClientInstanceName = "SchemeGrid";
            EmGrid1.Width = Width;
            EmGrid1.ContentHeight = Height;
            // These columns stay in the data set but are hidden. 编号 is the column IsOwnProject
            // compares against the project ID.
            EmGrid1.ControlHeadStyleSet["X轴数据字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["Y轴数据字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["计算字段"].Visible = false;
            EmGrid1.ControlHeadStyleSet["说明"].Visible = false;
            EmGrid1.ControlHeadStyleSet["编号"].Visible = false;
            EmGrid1.KeyFieldName = KeyFieldName;
            EmGrid1.IsEditGrid = false;
            EmGrid1.Create();
        }
        return EmGrid1;
    }
}
