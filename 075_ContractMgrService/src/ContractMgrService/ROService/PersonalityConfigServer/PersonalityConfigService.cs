/*
 * Publishes per-user personality configuration as a remote service with get, update, delete and
 * insert calls. Each call forwards its arguments to one PersonalityConfig logic object created in
 * the constructor and returns its boolean outcome. Data XML and error text come back through out
 * parameters.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.PersonalityConfigServer;

namespace ContractMgrService.ROService.PersonalityConfigServer
{
  [RemObjects.SDK.Server.ServiceAttribute(Name="PersonalityConfigService", InvokerClass=typeof(PersonalityConfigService_Invoker), ActivatorClass=typeof(PersonalityConfigService_Activator))]
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
  public class PersonalityConfigService : RemObjects.SDK.Server.Service, IPersonalityConfigService
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// One logic object per service instance, shared by all four methods. The constructor must
    /// create it before any method is called.
    /// </summary>
    private ContractMgrService.ROService.Logic.PersonalityConfigServer.PersonalityConfig config;
    public PersonalityConfigService()
    {
      InitializeComponent();
      config = new ContractMgrService.ROService.Logic.PersonalityConfigServer.PersonalityConfig();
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

    /// <summary>
    /// fieldsNames is passed through unchanged, so PersonalityConfig alone decides the format it
    /// expects.
    /// </summary>
    public virtual bool GetPersonalityConfig(string userID,string fieldsNames,out string dataXml, out string errMsg)
    {
      return config.GetPersonalityConfig(userID, fieldsNames,out dataXml, out errMsg);    
    }

    /// <summary>
    /// Update and insert have the same signature and differ only in the logic method they call.
    /// Swapping the two calls would still compile.
    /// </summary>
    public virtual bool UpdatePersonalityConfig(string userID, string xml, out string errMsg)
    {
      return config.UpdatePersonalityConfig(userID, xml, out errMsg);
    }

    public virtual bool DeletePersonalityConfig(string userID, out string errMsg)
    {
      return config.DeletePersonalityConfig(userID, out errMsg);
    }

    public virtual bool InsertPersonalityConfig(string userID, string xml, out string errMsg)
    {
      return config.InsertPersonalityConfig(userID, xml, out errMsg);
    }
  }
}
