using System.ComponentModel;

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.DataRevelationServer
{
  /// <summary>
  /// The Name here is the service name that clients put in their requests. The invoker and
  /// activator classes named here are what dispatch calls to this type, so renaming the class or
  /// the service means changing both attributes and every client.
  /// </summary>
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
  [RemObjects.SDK.Server.Service(Name="GridAndRelationDataService", InvokerClass=typeof(GridAndRelationDataService_Invoker), ActivatorClass=typeof(GridAndRelationDataService_Activator))]
  public class GridAndRelationDataService : RemObjects.SDK.Server.Service, IGridAndRelationDataService 
  {
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Every interface method forwards to this one helper, so a call's results come only through
    /// its return value and out parameters.
    /// </summary>
    GridAndRelationData gridAndRelation;

    public GridAndRelationDataService()
    {
      InitializeComponent();
      // Each service instance builds its own helper. The class factory attribute decides how often
      // instances, and so helpers, are created.
      gridAndRelation = new GridAndRelationData();
    }

    private void InitializeComponent()
    {
    }

    /*
     * Clean up any resources being used.
     */
    protected override void Dispose( bool aDisposing )
    {
      if (aDisposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // The base class is disposed on both paths, whether or not aDisposing is set.
      base.Dispose( aDisposing );
    }

    #region IGridAndRelationDataService 成员



    /// <summary>
    /// 获取查询条件的属性配置
    /// </summary>
    /// <returns></returns>
    public virtual bool GetSearchFieldList(string userCode, int funCode, out string dataXml, out string errMsg)
    {
      return gridAndRelation.GetSearchFieldList(userCode, funCode, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取单据表数据
    /// </summary>
    /// <param name="GUID"></param>
    /// <param name="currentPage"></param>
    /// <param name="pageCount"></param>
    /// <param name="keyFieldName"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetGridData(string GUID, int currentPage, out int pageCount, out string keyFieldName,
      out string dataXml, out string errMsg)
    {
      return gridAndRelation.GetGridData(GUID, currentPage, out pageCount, out keyFieldName, 
        out dataXml, out errMsg);
    }
    /// <summary>
    /// This is the same grid fetch as GetGridData, but it uses the overload that also reports the
    /// total row count in DataCount.
    /// </summary>
    public virtual bool GetDataWithDataCount(string GUID, int currentPage, out int pageCount, out int DataCount,  out string keyFieldName,
      out string dataXml, out string errMsg)
    {
      return gridAndRelation.GetGridData(GUID, currentPage, out pageCount, out DataCount,out keyFieldName,
        out dataXml, out errMsg);
    }
		  
    /// <summary>
    /// 获得相关的单据功能列表
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="iPage"></param>
    /// <param name="userCode"></param>
    /// <param name="language"></param>
    /// <param name="execMode"></param>
    /// <param name="oper"></param>
    /// <param name="obj"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetRelatingFunctionList(int funCode, int iPage, string userCode, string language, 
      string execMode, string oper, string obj, out string dataXml, out string errMsg)
    {
      return gridAndRelation.GetRelatingFunctionList(funCode, iPage, userCode, language, 
        execMode, oper, obj, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取目前正在操作的单据功能界面的xml配置
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetCurrentFuntionXml(int funCode,
      out string dataXml,out string errMsg)
    {
      return gridAndRelation.GetCurrentFuntionXml(funCode, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取详细联查单据功能的数据
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="detailRelationDataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg)
    {
      return gridAndRelation.GetDetailRelationFunData(funCode, userCode, language, out detailRelationDataXml, out errMsg);
    }

    /// <summary>
    /// 获取表格按钮操作时所需要的字段
    /// </summary>
    /// <param name="formName"></param>
    /// <param name="dataSetName"></param>
    /// <param name="userCode"></param>
    /// <param name="outFieldItem"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetGridOperationFiledNameList(string formName, string dataSetName, string userCode, 
      out string outFieldItem, out string errMsg)
    {
      // The remote method name ("Filed") differs from the helper's ("Field"). The remote name is
      // part of the client contract, so keep it unless clients change with it.
      return gridAndRelation.GetGridOperationFieldNameList(formName, dataSetName, userCode, out outFieldItem, out errMsg);
    }

    /// <summary>
    /// 获取表格表头信息
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="language"></param>
    /// <param name="captionXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetGridFieldCaption(string tableName, string language, out string captionXml, out string errMsg)
    {
      return gridAndRelation.GetGridFieldCaption(tableName, language, out captionXml, out errMsg);
    }
    /// <summary>
    /// 获取树型搜索的数据
    /// </summary>
    /// <param name="funId"></param>
    /// <param name="tableName"></param>
    /// <param name="parentValue"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    public virtual bool GetSearchTreeData(int funId, string tableName, string parentValue, out string dataXml, out string errMsg)
    {
      return gridAndRelation.GetSearchTreeData(funId, tableName, parentValue, out  dataXml, out  errMsg);
    }

    /// <summary>
    /// 获取表格的top数据
    /// </summary>
    /// <param name="XmlConfig"></param>
    /// <param name="TopCount"></param>
    /// <param name="keyFieldName"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetTopData(string XmlConfig, int TopCount, out string keyFieldName,out string dataXml, out string errMsg)
    {
      // This passes an XML configuration rather than a GUID, and TopCount rather than a page
      // number. It uses the five-argument GetGridData overload, which has no pageCount output.
      return gridAndRelation.GetGridData(XmlConfig, TopCount, out keyFieldName, out dataXml ,out errMsg);
    }

    /// <summary>
    /// 获取常用
    /// </summary>
    /// <param name="GUID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetCollectData(string GUID, out string dataXml, out string errMsg)
    {
      // This uses the three-argument GetGridData overload, which takes only the GUID and has no
      // paging or key-field output.
      return gridAndRelation.GetGridData(GUID, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取Top数据
    /// </summary>
    /// <param name="strGUID"></param>
    /// <param name="TopCount"></param>
    /// <param name="strKeyFieldName"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool GetTopDataByGUID(string strGUID, int TopCount, out string strKeyFieldName, out string dataXml, out string errMsg)
    {
      // This is the GUID-keyed counterpart of GetTopData and goes to a separately named helper
      // method, GetTopGridData.
      return gridAndRelation.GetTopGridData(strGUID, TopCount, out strKeyFieldName, out dataXml, out errMsg);
    }

    #endregion
  }
}
