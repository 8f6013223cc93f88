/*
 * Serves main page data over the remote service layer by forwarding each call to one MainPage
 * object built in the constructor. Every method returns the helper's boolean result and passes its
 * XML data and error message straight back through out parameters. Nothing is filtered or
 * converted here.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using RemObjects.SDK.Server.ClassFactories;
using System.Data.SqlClient;
using MinoLix.DA;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.MainPageServer
{
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
  [RemObjects.SDK.Server.ServiceAttribute(Name="MainPageService", InvokerClass=typeof(MainPageService_Invoker), ActivatorClass=typeof(MainPageService_Activator))]
  public class MainPageService : RemObjects.SDK.Server.Service, IMainPageService
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Built in the constructor right after InitializeComponent, then shared by all five service
    /// methods of this instance.
    /// </summary>
    private MainPage mainPage;
    public MainPageService()
    {
      InitializeComponent();
      mainPage = new MainPage();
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
      // Skips disposal when no container was ever created, which holds while InitializeComponent
      // assigns nothing; base disposal always follows.
      if (aDisposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose( aDisposing );
    }

    public virtual bool GetMenuList(out string dataXml, out string errMsg)
    {
      return mainPage.GetMenuList(out dataXml, out errMsg);
    }

    public virtual bool GetAdminModuleList(out string dataXml, out string errMsg)
    {
      return mainPage.GetAdminModuleList(out dataXml, out errMsg);
    }

    /// <summary>
    /// The user code is passed on untouched, so lookup and XML building depend entirely on
    /// MainPage.
    /// </summary>
    public virtual bool GetCurrentLoginUserInfo(string userCode, out string dataXml, out string errMsg)
    {
      return mainPage.GetCurrentLoginUserInfo(userCode,out dataXml,out errMsg);
    }

    public virtual bool GetAllLoginUsers(out string dataXml, out string errMsg)
    {
      return mainPage.GetAllLoginUsers(out dataXml, out errMsg);
    }

    public virtual bool GetPostInfo(string userID,out string dataXml, out string errMsg)
    {
      return mainPage.GetPostInfo(userID, out dataXml, out errMsg);
    }
  }
}
