using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.SysFreeGridConfigServer;

namespace Your.Namespaces.Goes.Here
{
  /// <summary>
  /// Name is the service name clients call; the Invoker and Activator types named here must exist
  /// under exactly these names.
  /// </summary>
  [StandardClassFactoryAttribute()]
  [ServiceAttribute(Name = "SysFreeGridConfigService", InvokerClass = typeof(SysFreeGridConfigService_Invoker), ActivatorClass = typeof(SysFreeGridConfigService_Activator))]
  public class SysFreeGridConfigService : Service, ISysFreeGridConfigService, IROService
  {
    private System.ComponentModel.Container components;
    private ContractMgrService.ROService.Logic.SysFreeGridConfigServer.GridCalculateConfig SFGCS;
    /// <summary>
    /// 类的 Constructor
    /// </summary>
    public SysFreeGridConfigService()
      : base()
    {
      InitializeComponent();
      // One GridCalculateConfig per service object; every method below forwards to it.
      SFGCS = new ContractMgrService.ROService.Logic.SysFreeGridConfigServer.GridCalculateConfig();
    }

    #region Component Designer generated code
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// </summary>
    /// <remarks>不要使用代码编辑器修改此方法。
    /// 此方法的内容必须始终与代码方法的内容同步。</remarks>
    private void InitializeComponent()
    {
    }
    #endregion
    /// <summary>
    /// Called when the service is destroyed
    /// </summary>
    /// <remarks>Code inside this method is not thread safe by default!</remarks>
    /// <param name="aDisposing">Indicates whether Dispose() was called or the Finalizer is called.</param>
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing && (components != null))
        components.Dispose();

      base.Dispose(aDisposing);
    }
    /// <summary>
    /// 根据条件删除自由列表配置信息;
    /// </summary>
    /// <param name="funId"></param>
    /// <param name="userID"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool DeleteSysFreeGridConfig(int funId, string userID, out string errMsg)
    {
      // Pass-throughs: the return value and the errMsg text come entirely from
      // GridCalculateConfig.
      return SFGCS.DeleteSysFreeGridConfig(funId, userID, out errMsg);
    }
    /// <summary>
    /// 自由列表统计配置保存接口
    /// </summary>
    /// <param name="columnName">自由列表统计信息</param>
    /// <param name="isUse">是否启用统计功能</param>
    /// <param name="funId">功能编号</param>
    /// <param name="userId">登录的用户</param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool SaveSysFreeGridConfig(string columnName, string isUse, int funId, string userId, out string errMsg)
    {
      // isUse is a string here and is forwarded unchanged; any parsing happens in
      // GridCalculateConfig.
      return SFGCS.SaveSysFreeGridConfig(columnName, isUse, funId, userId, out errMsg);
    }
    public virtual bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
    {
      return SFGCS.GetTableSchema(tableOrViewName, out dataXml, out errMsg);
    }
    public virtual bool GetSysFreeGridConfig(int funId, string userId, out string dataXml, out string errMsg)
    {
      return SFGCS.GetSysFreeGridConfig(funId, userId, out dataXml, out errMsg);
    }
    /// <summary>
    /// 修改和添加统计模块
    /// </summary>
    /// <param name="countType">统计方式</param>
    /// <param name="fieldName">统计字段</param>
    /// <param name="funId">功能编号</param>
    /// <param name="userId">登录的用户</param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public virtual bool UpdateSysFreeGridConfig(string countType, string fieldName, int funId, string userId, out string errMsg)
    {
      // Both adding and changing a statistic go through this one call; GridCalculateConfig decides
      // which applies.
      return SFGCS.UpdateSysFreeGridConfig(countType, fieldName, funId, userId, out errMsg);
    }
  }
}
