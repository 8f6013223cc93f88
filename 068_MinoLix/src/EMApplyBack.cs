/*
 * Web-side helper for ApplyBack records. It wraps a remote IApplyBackService obtained at
 * construction, converts the dataset XML the service returns into a DataSet, and renders that as a
 * read-only grid. DoProcess is the entry point for client requests: it parses an XML command and
 * branches on operatorWay. One branch inserts, deletes or updates a record and then rebuilds the
 * grid HTML; another builds an employee search condition and asks EMSessionCreator for a search
 * GUID. The fields dsXml and err are shared by every method of one instance and hold only the
 * latest call's output.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.ApplyBack;
using MinoLix.Util.Xml;
using MinoLix.ZalvoTra;
using System.Data.SqlClient;
using EMDataCache;
using MinoLix.Util.DS;

/// <summary>
///EMApplyBack 的摘要说明
/// </summary>
public class EMApplyBack
{
    /// <summary>
    /// Created in the constructor, and ibs is obtained from it; every service call in this class
    /// goes through ibs.
    /// </summary>
    private AccessROServer roserver;
    private MinoLix.ApplyBack.IApplyBackService ibs;


    /// <summary>
    /// Each service call overwrites dsXml and err. No method here returns err, so error text from
    /// the service stays inside the instance.
    /// </summary>
    private string dsXml;
    private string err;


    #region 构造函数
    /// <summary>
    /// Both strings start out empty, so they are non-null before the first service call.
    /// </summary>
    public EMApplyBack()
	{
        dsXml = "";
        err = "";
        roserver = new AccessROServer();
        ibs = roserver.ApplyBackService();
	}

    #endregion
    #region  获得信息
    public DataSet GetApplyBackInfo(string ManID, int gnid, string sourceID, out int FKNum, out int FKRowIndwx)
    {
        // The DataSet is built from whatever dsXml holds after the call; the Boolean the service
        // returns plays no part in the result.
        ibs.GetApplyBackInfo(ManID, gnid, sourceID, out dsXml, out FKNum, out FKRowIndwx, out err);
        return MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsXml);
    }

    //获得Grid
    public MilaVan.EMGrid GetApplyBackEMGrid(int width, int height, string ManID, int gnid, string sourceID, out int FKNum, out int FKRowIndex)
    {
        ibs.GetApplyBackInfo(ManID, gnid, sourceID, out dsXml, out FKNum, out FKRowIndex, out err);
        // The same service call as in GetApplyBackInfo, but here the DataSet feeds a grid; the
        // counters are passed back through the out parameters.
        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsXml);
        EMAssistanceServer assServer = new EMAssistanceServer();
        MilaVan.EMGrid myGrid = new MilaVan.EMGrid();
        myGrid.ID = "ApplyBack";
        myGrid.SourceData = ds;
        myGrid.Width = width;
        myGrid.ContentHeight = height;
        myGrid.IsEditGrid = false;
        myGrid.ClientInstanceName = "ApplyBack";
        // The grid is keyed on the 编号 column, and its ID and client instance name are both fixed
        // to ApplyBack.
        myGrid.KeyFieldName = "编号";
        myGrid.ZebraCrossing = false;
        // These lookups expect the DataSet to contain 编号, 功能编号, 反馈内容 and 提交文本, and they hide those
        // columns from view.
        myGrid.ControlHeadStyleSet["编号"].Visible = false;
        myGrid.ControlHeadStyleSet["功能编号"].Visible = false;
        myGrid.ControlHeadStyleSet["反馈内容"].Visible = false;
        myGrid.ControlHeadStyleSet["提交文本"].Visible = false;
        myGrid.IsEditGrid = false;
        myGrid.IsAppendDbClick = false;
        // Create runs after all settings have been assigned, so the grid it builds reflects them.
        myGrid.Create();
        return myGrid;
    }

    //获得流程步骤可能分支选择的类型
    public bool GetSelType(string field, string table, out string dataXml, out string errMsg)
    {
        return ibs.GetSelType(field, table,out dataXml, out errMsg);
    }

    #endregion

    #region 插入数据
    //往mindcontent里承办人信息插入数据
    public bool InsertApplyBackMindContent(string xml)
    {
        return ibs.InsertApplyBackMindContent(xml, out err);
    }

    //插入承办人信息
    public bool InsertApplyBack(string xml)
    {
        // Returns the service's flag unchanged; the error text stays in err.
        if (ibs.InsertApplyBack(xml, out err))
        {
            return true;
        }
        return false;
       
    }
    #endregion



    /// <summary>
    /// 统一处理使用requestFH 事件引起服务器处理
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public object DoProcess(string xml, HttpContext context)
    {
        // All fields are read up front whatever the operation. gnid, width and height pass through
        // Convert.ToInt32, so each must parse as an integer even for operations that do not use
        // it.
        XmlDocument xmldoc = XmlOperator.Load(xml);
        string sourceID = XmlOperator.GetInnerText(xmldoc, "sourceID");
        int gnid = Convert.ToInt32(XmlOperator.GetInnerText(xmldoc, "gnid"));
        string FKManID = XmlOperator.GetInnerText(xmldoc, "FKManID");
        string PrincipalID = XmlOperator.GetInnerText(xmldoc, "PrincipalID");
        string operatorWay = XmlOperator.GetInnerText(xmldoc, "operatorWay");
        string ApproveID = XmlOperator.GetInnerText(xmldoc, "ApproveID");
        string applyBackID = XmlOperator.GetInnerText(xmldoc, "applyBackID");


        int width = Convert.ToInt32(XmlOperator.GetInnerText(xmldoc, "width"));
        int height = Convert.ToInt32(XmlOperator.GetInnerText(xmldoc, "height"));
        // Stays true when operatorWay matches no case, or when getCitedCondition receives an empty
        // SelectedUserID.
        object returnInfo = true;

        switch (operatorWay)
        {
            case "saveApplyBack"://插入对应的数据
                // On success, the grid for PrincipalID is rebuilt and its HTML string replaces
                // true as the result; on failure the result is false.
                if (InsertApplyBack(xml))
                {
                    returnInfo = UpdateGrid(width, height, PrincipalID, gnid, sourceID);
                }
                else
                    returnInfo = false;
                break;
            case "delApplyBack"://删除对应的数据
                // Deletion passes the record key, source, function ID, FKManID and ApproveID, and
                // is followed by the same grid refresh as saving.
                if (ibs.DeleteApplyBack(applyBackID, sourceID, gnid, FKManID, ApproveID, out err))
                {
                    returnInfo = UpdateGrid(width, height, PrincipalID, gnid, sourceID);
                }
                else
                    returnInfo = false;
                break;
            case "updateApplyBack":
                //往mindcontent里插入数据，把多次反馈的文本写进去
                if (InsertApplyBackMindContent(xml))
                    returnInfo = UpdateGrid(width, height, FKManID, gnid, sourceID);
                else
                    returnInfo = false;
                break;
            case "getCitedCondition"://获取用户ID的母版查询的条件，以供后续刷新数据
                string idStr = XmlOperator.GetInnerText(xmldoc, "SelectedUserID");
                if (idStr != "")
                {
                    
                    MinoLix.Util.XmlCondition.XmlConditionBuilder builder = new MinoLix.Util.XmlCondition.XmlConditionBuilder();
                    // For example, SelectedUserID "7,9" adds two Equal conditions on 员工编号 joined
                    // by OR, so either ID matches.
                    string[] idArry = idStr.Split(',');

                    for (int i = 0; i < idArry.Length; i++)
                    {
                        builder.AppendSelCondition(1, "员工编号", MinoLix.Util.XmlCondition.EnumOperator.Equal, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, idArry[i], 1, MinoLix.Util.XmlCondition.EnumLinkLogic.OR);
                    }

                    string conditionxml = builder.GetXmlCondition();

                    // The session creator is set to function code 104, the application-wide cache
                    // from context, the inner XML of the condition group, the previous GUID and
                    // PrincipalID as user; the GUID it returns becomes the result.
                    EMSessionCreator ses = new EMSessionCreator();

                    ses.FunCode = 104;
                    EMClientDataCache cache = new EMClientDataCache();
                    cache.DataCacheContainer = context.Application;
                    ses.ClientCache = cache;
                    XmlDocument xmlcondition = new XmlDocument();
                    xmlcondition.LoadXml(conditionxml);
                    ses.FindCondition =  MinoLix.Util.Xml.XmlOperator.GetInnerXml(xmlcondition, "XmlConditionGroup");
                    ses.OldGUID =XmlOperator.GetInnerText(xmldoc, "GUID");
                    ses.OrderByFieldList = string.Empty;
                    ses.UserID = PrincipalID;
                    returnInfo = ses.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);

                }
                break;
        }
        return returnInfo;
    
    }

    /// <summary>
    /// Rebuilds the grid for the given person and returns only its table HTML; the two counters
    /// from the service are discarded.
    /// </summary>
    string UpdateGrid(int w, int h, string PrincipalID, int gnid, string sourceID)
    {
        int FKNum, FKRowIndex;
        MilaVan.EMGrid newDg = GetApplyBackEMGrid(w, h, PrincipalID, gnid, sourceID, out FKNum, out FKRowIndex);
        return newDg.GetContentTableHtml();
    }
}
