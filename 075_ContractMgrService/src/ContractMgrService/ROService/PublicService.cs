/*
 * Forwards shared helper calls over the remote service layer. Search condition get, save and
 * more-search-XML calls go to SearchCondition. Field name translation, grid data and remind flag
 * calls go to PublicServer. Unlike the other services, it keeps no logic object in a field: each
 * method builds a fresh helper, calls one method on it and returns that result. No helper state
 * carries over between calls.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.GeneralService;
using ContractMgrService.ROService.Public;
using System.Data.SqlClient;
using MinoLix.DA;
using System.Data.Common;
using MinoLix.Util.Xml;
using EMAutoCodeFactory;

namespace ContractMgrService.ROService
{
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
  [RemObjects.SDK.Server.ServiceAttribute(Name="PublicService", InvokerClass=typeof(ContractMgrService.ROService.PublicService_Invoker), ActivatorClass=typeof(ContractMgrService.ROService.PublicService_Activator))]
  public class PublicService : RemObjects.SDK.Server.Service, ContractMgrService.ROService.IPublicService
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    public PublicService()
    {
      InitializeComponent();
    }

    #region 组件设计器生成的代码
    /// <summary> 
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
    }
    #endregion

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose( bool aDisposing )
    {
      if (aDisposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose( aDisposing );
    }

    public virtual bool GetSearchCondition(string GUID, out string dataXml, out string errMsg)
    {
      // A new SearchCondition is made on every call, so GetSearchCondition and SaveSearchCondition
      // share only the GUID value the caller passes, not an object.
      SearchCondition getted = new SearchCondition();
      return getted.GetSearchCondition(GUID, out dataXml, out errMsg);
    }

    public virtual bool SaveSearchCondition(string GUID, string searchData, out string errMsg)
    {
      SearchCondition svsch = new SearchCondition();
      return svsch.SaveSearchCondition(GUID, searchData, out errMsg);
    }

    //检索框带出更多检索框
    public virtual bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg)
    { 
      SearchCondition getMore = new SearchCondition();        
      return getMore.GetMoreSearchXml(funId, userCode, out dataXml, out errMsg);
    }

    public virtual bool TranslateFieldName(string language, string tableName, out string dataXml, out string errMsg)
    {
      PublicServer public_ent = new PublicServer();
      return public_ent.TranslateFieldName(language, tableName, out dataXml, out errMsg);
    }

    /// <summary>
    /// guid and searchFieldList reach PublicServer.GetGridData unchanged, and the grid XML returns
    /// through dataXml.
    /// </summary>
    public virtual bool GetGridData(string guid, string searchFieldList, out string dataXml, out string errMsg)
    {
      PublicServer public_ent = new PublicServer();
      return public_ent.GetGridData(guid, searchFieldList, out dataXml, out errMsg);
    }

    /// <summary>
    /// The only method without out parameters, so the caller gets just the boolean and no error
    /// text.
    /// </summary>
    public virtual bool UpdateRemindFlag(string code)
    {
      return new PublicServer().UpdateRemindFlag(code);
    }
  }
}
