/*
 * Saves, edits, deletes and reads advanced-search schemes through a remote advanced-search service
 * that the constructor obtains once. Adding a scheme first reads the user's temporary search grid
 * and order grid for the given function, takes their condition XML, and sends that XML with the
 * scheme details. ExecAdd and ExecUpdate override the base class hooks, and the base class calls
 * them from AddRow and Update. Each service call returns a success flag and an error message, and
 * a false flag is raised as an Exception carrying that message. Reading a scheme turns the
 * returned XML into a DataSet, takes its first row, and can run custom functions that are embedded
 * in the conditions.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using MinoLix.EMPopedomQueryBuilderLib;
using System.Runtime.CompilerServices;
using MinoLix.Util.Str;
using MinoLix.BL.ROService.AdvanceSearchServer;
using MilaVan;
using ContractMgrService.Search;

public class AdvSearchSchemeVindHelper : SchemeVindHelperBase
{
    /// <summary>
    /// Service proxy shared by the add, update, delete and read calls in this class.
    /// </summary>
    IAdvanceSearchService advanceSearchWrap;

    /// <summary>
    /// 构造函数。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AdvSearchSchemeVindHelper()
    {
        advanceSearchWrap = new AccessROServer().GetAdvSerService();
    }
    #region AdvanceSearch 是AdvSearch 的别名，今后高级查询方面关系的表型，逐渐用AdvSearch替代该表名，建议使用AdvSearch.
    #endregion

    #region 高级查询方案的添加
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ExecAdd(String schemeCode, String schemeName, String description, bool publicMark, int funcCode, String userId, String viewName, String chkcommonUse)
    {
        //高级查询

        String searchXml = GetSearchXML(funcCode, userId);
        // The order XML is read on its own, so either this XML or the search XML can be empty
        // while the other has content.
        String orderXml = GetSearchOrderXML(funcCode, userId);
        AddAdvancedSearchScheme(schemeCode, userId, schemeName, description, searchXml, orderXml, publicMark, viewName, chkcommonUse);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ExecUpdate(String schemeCode, String schemeName, String description, bool publicMark, String chkcommonUse)
    {
        String strErrorMsg = "";
        bool IsOK = advanceSearchWrap.Update(schemeCode, schemeName, description, publicMark, chkcommonUse, out strErrorMsg);
        if (!IsOK)
            throw new Exception(strErrorMsg);
    }

    #endregion

    #region 获取searchxml
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetSearchOrderXML(int FuncCode, String UserId)
    {
        String xml = "";
        SearchGrid OrderGrid = SearchGridFactory.Create("Order");
        // The int and the string are concatenated, so function code 12 with user "u1" gives the
        // key "12u1Order", while the search grid uses "12u1Search". This keeps the two grids'
        // temporary data apart.
        OrderGrid.ApplicationKey = FuncCode + UserId + "Order";
        OrderGrid.UserId = UserId;
        DataSet ds = OrderGrid.LoadTempDs();
        xml = string.Empty;
        // Condition XML is requested only when the first table of the temporary DataSet has rows,
        // so a grid with no saved rows contributes an empty string.
        if (ds.Tables[0].Rows.Count > 0)
        {
            xml = OrderGrid.GetConditionXml();
        }
        return xml;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetSearchXML(int FuncCode, String UserId)
    {
        String xml = "";
        SearchGrid SearchGrid = SearchGridFactory.Create("Search");
        // Same key scheme as the order grid, with the "Search" suffix.
        SearchGrid.ApplicationKey = FuncCode + UserId + "Search";
        SearchGrid.UserId = UserId;
        DataSet ds = SearchGrid.LoadTempDs();
        xml = string.Empty;
        if (ds.Tables[0].Rows.Count > 0)
        {
            xml = SearchGrid.GetConditionXml();
        }
        return xml;
    }
    #endregion

    #region 添加,修改高级查询方案
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddAdvancedSearchScheme(String Index, String UserId, String SchemaName, String Description,
        String SearchXml, String OrderXml, bool isOpen, String ViewName, String chkcommonUse)
    {
        String strErrorMsg = "";
        // The flag returned by the service is checked, and a failure becomes an exception carrying
        // the service's message.
        bool IsOK = advanceSearchWrap.Add(Index, UserId, SchemaName, Description, SearchXml, OrderXml, isOpen, ViewName, chkcommonUse, out strErrorMsg);
        if (!IsOK)
            throw new Exception(strErrorMsg);
    }
    #endregion

    #region 删除高级查询方案
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Del(String schemeCode)
    {
        String strErrorMsg = "";
        bool isOk = advanceSearchWrap.Del(schemeCode, out strErrorMsg);
        if (!isOk)
            throw new Exception(strErrorMsg);
    }
    #endregion

    /// <summary>
    /// 根据方案编号取查询方案
    /// </summary>
    /// <param name="CurrentSelectSchemaCode">方案编号</param>
    /// <returns>方案数据行，没有时为null</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataRow GetAdvSearchScheme(String CurrentSelectSchemaCode)
    {

        DataRow dr = null;
        string dataXml = "";
        string strErrorMsg = "";
        bool IsOK = advanceSearchWrap.GetDetailMethod(CurrentSelectSchemaCode, out dataXml, out strErrorMsg);
        if (!IsOK)
            throw new Exception(strErrorMsg);
        DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        // Returns null when the XML holds no table or the first table has no rows. Otherwise only
        // the first row is used.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            dr = ds.Tables[0].Rows[0];
        }
        return dr;
    }
    //根据SSID取方案的Search和Order的XML
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetAdvSearchScheme(String CurrentSelectSchemaCode, out String searchXml, out String orderXml)
    {
        bool bRes = false;
        searchXml = "";
        orderXml = "";
        try
        {
            //取Scheme的明文XML
            DataRow dr = GetAdvSearchScheme(CurrentSelectSchemaCode);
            // The 'xml查询条件' column holds the stored condition XML. After parsing, its first child
            // node is treated as the root.
            String xmlCondtion = dr["xml查询条件"].ToString();
            XmlDocument xmlTranDoc = MinoLix.Util.Xml.XmlOperator.Load(xmlCondtion);
            XmlNode xmlRootNode = xmlTranDoc.ChildNodes[0];
            // Only conditions whose XConditionType text is exactly "isFun" are passed to
            // AdvSearchCustomFun. The root and the node are passed by reference, and searchXml is
            // serialized after the loop, so any changes GetFunResult makes to them end up in the
            // returned XML.
            foreach (XmlNode xmlNode in xmlRootNode.SelectNodes("XMLCondition"))
            {
                XmlNode childType = xmlNode.SelectSingleNode("XConditionType");
                XmlNode childContent = xmlNode.SelectSingleNode("XConditionValue");
                //如果有自定义方法
                if (childType.InnerText == "isFun")
                {
                    AdvSearchCustomFun asCustomizeFunction = new AdvSearchCustomFun();
                    //函数执行
                    asCustomizeFunction.GetFunResult(xmlRootNode, xmlNode);
                }
            }
            searchXml = xmlTranDoc.OuterXml;
            // The order XML is returned exactly as stored; no custom-function processing is
            // applied to it.
            orderXml = dr["xml排序设置"].ToString();
            bRes = true;
        }
        catch (Exception ex)
        {
            // The exception is rethrown, so bRes becomes true only when every step above
            // succeeded.
            throw ex;
        }
        return bRes;
    }

    /// <summary>
    /// 获取方案的简要信息XML
    /// </summary>
    /// <param name="GUID"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public String GetSchemeBriefXML(String GUID)
    {
        // Serializes the whole DataSet that owns the scheme row, not only that row.
        return GetAdvSearchScheme(GUID).Table.DataSet.GetXml();
    }
}
