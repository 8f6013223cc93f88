/*
 * Page-side facade over the module association configuration service. Each remote operation goes
 * through the RemMethodsOp wrapper built from the application state, and a false result is raised
 * as an Exception carrying the service's error text. Returned XML is converted into a DataSet, in
 * most methods before the result is checked. Two lookups skip the service and query the client
 * data cache held in the HttpApplicationState, and GetMenu calls the main page service instead.
 * GetRelationshipContent also filters the returned rows by page mode on the client side.
 */
using System;
using System.Data;
using System.Web;

public class RemSysModuleAssociateConfigServiceOp:AccessROServer {
    
    /// <summary>
    /// Set by the constructor; the public setter lets a caller substitute another wrapper, and
    /// every service call below goes through the property.
    /// </summary>
    private RemSysModuleAssociateConfigServiceMethod _RemMethodsOp;
    public RemSysModuleAssociateConfigServiceMethod RemMethodsOp {
        get {
            return _RemMethodsOp;
        }
        set
        {
            _RemMethodsOp = value;
        }
    }
    
    public RemSysModuleAssociateConfigServiceOp(System.Web.HttpApplicationState Application) {
        // The same HttpApplicationState is handed to the wrapper; the cache lookups below take
        // theirs as a separate argument.
        _RemMethodsOp = new RemSysModuleAssociateConfigServiceMethod(Application);
        
    }

    #region 接收器方法
     /// <summary>
    /// 按功能号和字段名称从缓存中查找查询配置记录
    /// </summary>
    public MinoLix.EMData.SysBaseViewFindConfig GetTempEntity(HttpApplicationState application, int funCode, string ColumnName)
    {
        // A new cache object over the given application state is built on each call, and the
        // entity set is read from that container.
        EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache() { DataCacheContainer = application };
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> set = cache.SysBaseViewFindConfig;
        // Matches both keys together, funCode against GNID and ColumnName against 字段名称, and
        // returns the first match.
        return set.FindFirst(new string[] { "GNID", "字段名称" }, new object[] { funCode, ColumnName });
    }

     /// <summary>
    /// 保存页面更新后的字段配置顺序
    /// </summary>
    public void UpdateRelationSort(string dataXml)
    {
         string errMsg="";
        // errMsg is only read when the result is false, and it becomes the exception text.
        bool result = RemMethodsOp.UpdateRelationSort(dataXml, out errMsg);
        if (!result)
        {
            throw new Exception(errMsg);
        }
    }

     /// <summary>
    /// 删除主从界面配置记录
    /// </summary>
    public void DeleteRelation(string relationshipID)
    {
        string errMsg = "";
        bool result = RemMethodsOp.DeleteRelation(relationshipID, out errMsg);
        if (!result)
        {
            throw new Exception(errMsg);
        }
    }

    /// <summary>
    /// 添加从主关系
    /// </summary>
    public void AddRelationship(string mainFunCode, string relationFunCode, string relationMode, string mainFieldName, string relationFieldName, string mainPageMode, string relationOperator)
    {
        string errMsg = "";
        bool result = RemMethodsOp.AddRelationship(mainFunCode, relationFunCode, relationMode, mainFieldName, relationFieldName, mainPageMode, relationOperator, out errMsg);
        if (!result)
        {
            throw new Exception(errMsg);
        }
    }

    /// <summary>
    /// 查看操作所有从界面
    /// </summary>
    public DataSet GetRealtionshipFunName(string operatorMode)
    {
        DataSet ds = new DataSet();
        string errMsg = "";
        string dataXml = "";
        bool result = RemMethodsOp.GetRealtionshipFunName(operatorMode, out dataXml, out errMsg);
        // The XML is converted even when the call fails, but the DataSet is returned only on
        // success.
        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (!result)
        {
            throw new Exception(errMsg);
        }
        else
        {

            return ds;
        }
    }

    /// <summary>
    /// 获取主页面明细信息
    /// </summary>
    public DataSet GetEMSysModuleDetailConfig(int MainFuncCode)
    {
        DataSet ds = new DataSet();
        string errMsg = "";
        string dataXml = "";
        bool result = RemMethodsOp.GetEMSysModuleDetailConfig(MainFuncCode, out dataXml, out errMsg);
        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (!result)
        {
            throw new Exception(errMsg);
        }
        else
        {

            return ds;
        }

    }

    /// <summary>
    /// 获取要查询的表结构的信息
    /// </summary>
    /// <param name="DataViewName">表的名称</param>
    public DataSet GetTableSchema(string DataViewName)
    {
        DataSet ds = new DataSet();
        string errMsg = "";
        string dataXml = "";

        bool result = RemMethodsOp.GetTableSchema(DataViewName, out dataXml, out errMsg);
        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (!result)
        {
            throw new Exception(errMsg);
        }
        else
        {
            return ds;
        }
    }

    /// <summary>
    /// 按功能号从缓存中查找模块记录
    /// </summary>
    public MinoLix.EMData.SysModuleList GetSysModuleListEntity(HttpApplicationState application, int funCode)
    {
        EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache() { DataCacheContainer = application };

        // funCode is already an int, so the conversion leaves it unchanged; the lookup matches on
        // FunctionID.
        return cache.SysModuleList.FindFirst("FunctionID", Convert.ToInt32(funCode));
    }

    /// <summary>
    /// 刷新缓存
    /// </summary>
    public void RefreashSysModuleAssociateConfig()
    {
        string errMsg = "";
        // Unlike the other service calls here, the Boolean result and errMsg are not examined, so
        // nothing is thrown.
        RemMethodsOp.RefreashSysModuleAssociateConfig(out errMsg);
    }

    /// <summary>
    /// 主页面的关系配置
    /// </summary>
    /// <param name="MainFuncCode">主页面的功能号</param>

    public DataSet GetRelationshipContent(int MainFuncCode, string relationshipMode)
    {
        DataSet ds = new DataSet();
        string errMsg = "";
        string dataXml = "";
        // relationshipMode is not sent to the service; every row for MainFuncCode comes back and
        // is filtered below, before the result check.
        bool result = RemMethodsOp.GetRelationshipContent(MainFuncCode, out dataXml, out errMsg);
        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (ds.Tables[0].Rows.Count > 0)
        {
            // relationshipMode is concatenated unquoted into the Select filter, so it must read as
            // a value the 主页面模式 column can be compared with: "2" gives 主页面模式<>2, which selects
            // every row whose mode is not 2 for removal.
            DataRow[] drs = ds.Tables[0].Select("主页面模式<>" + relationshipMode);
            foreach (DataRow tem in drs)
            {
                // Select returns a separate array, so rows can be removed from the table while
                // looping over it; AcceptChanges then commits the removals.
                ds.Tables[0].Rows.Remove(tem);
            }
            ds.Tables[0].AcceptChanges();
        }
        if (!result)
        {
            throw new Exception(errMsg);
        }
        else
        {
            return ds;
        }
    }

    public DataSet GetRelationshipContentByRelationModel(int FunCode, int MainPageMode, string RelationModel)
    {
        string xml = "";
        string msg = "";

        if (!RemMethodsOp.GetRelationByMode(FunCode, MainPageMode, RelationModel, out xml, out msg))
        {
            throw new Exception(msg);
        }
        // Here the result is checked before conversion, and the XML goes through DSXmlConvertor
        // rather than OperateDataSet.ToDataSet.
        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
        return ds;
    }


    public DataSet GetRelationshipContentByRelationOperator(int FunCode, int MainPageMode, int relationOperator)
    {
        string xml = "";
        string msg = "";

       bool getResult= RemMethodsOp.GetRelationByOperator(FunCode, MainPageMode, relationOperator, out xml, out msg);
       if (!getResult)
        {
            throw new Exception(msg);
        }
       
        return MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
    }

    /// <summary>
    /// 获取系统的菜单
    /// </summary>
    public DataSet GetMenu()
    {
        string msg = "";
        string dataXml = "";
        // Menus come from the main page service, not from RemMethodsOp.
        MinoLix.MainPage.EMMainPageService ser = new MinoLix.MainPage.EMMainPageService();
        bool result = ser.GetMenuList(out dataXml, out msg);
        DataSet menuDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (!result)
        {
            throw new Exception(msg);
        }
        return menuDS;
    }

     /// <summary>
    /// 得到能添加操作的从界面
    /// </summary>
    public DataSet GetRelationAddFunName()
    {
        string msg = "";
        string dataXml = "";
       bool result= RemMethodsOp.GetRelationAddFunName( out dataXml, out msg);
       DataSet menuDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
       if (!result)
       {
           throw new Exception(msg);
       }
        return menuDS;
    }

    /// <summary>
    /// 通过id得到关系配置表的一条记录
    /// </summary>
    public DataSet GetRelationByID(string ID)
    {
        string msg = "";
        string dataXml = "";
        bool result = RemMethodsOp.GetRelationByID(ID,out dataXml, out msg);
        DataSet menuDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
        if (!result)
        {
            throw new Exception(msg);
        }
        return menuDS;
    }
    #endregion 接收器方法

}
