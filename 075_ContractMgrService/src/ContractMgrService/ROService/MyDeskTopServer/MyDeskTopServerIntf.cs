/*
 * Client side of the MyDeskTopService remote interface: each method packs its input arguments into
 * a request message, sends it through the client channel and unpacks the reply into its return
 * value and out parameters. Every call follows the same order: InitializeRequestMessage with the
 * service and method name, one Write for each input, FinalizeMessage, then Dispatch. After that
 * come one Read for each output and finally Clear. All calls reuse the proxy's single __Message,
 * which Clear empties so the next call starts from nothing. CoMyDeskTopService builds proxies
 * either from a message and channel or from a remote service, and returns them typed as
 * IMyDeskTopService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.MyDeskTopServer
{
  /// <summary>
  ///  MyDeskTopService 客户端代理
  /// </summary>
  public class MyDeskTopService_Proxy : RemObjects.SDK.Proxy, IMyDeskTopService
  {
    /// <summary>
    /// Uses the given message and channel for every call made through this proxy.
    /// </summary>
    public MyDeskTopService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// The extra name is passed to the base Proxy as an override for the interface name used in
    /// requests.
    /// </summary>
    public MyDeskTopService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Takes its message and channel from an existing remote service component.
    /// </summary>
    public MyDeskTopService_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {
    }

    public MyDeskTopService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// The default interface name; it is the same string written as the service name in every
    /// request.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "MyDeskTopService";
    }

    /// <summary>
    ///  获取菜单导航数据
    /// </summary>
    public virtual bool GetFlowNavData(out string dataXml, out string errMsg)
    {
      // The names in the Write and Read calls must match the server method's parameter names, and
      // the return value is always read under the name "Result".
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetFlowNavData");
      __Message.FinalizeMessage();
      // Sends the request. Once the call returns, __Message holds the reply, which the following
      // Reads take apart.
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clears the shared message so that no data from this call is carried into the next one.
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取系统提示
    /// </summary>
    public virtual bool GetRemindCaption(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetRemindCaption");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取桌面个性化项目数据
    /// </summary>
    public virtual bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetEMPersonalityConfig");
      // userID is the only input and is written under the name the server reads it by.
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取桌面综合提醒设置
    /// </summary>
    public virtual bool GetSynthesisRemind(string projectName, out string dataXml, out string errMsg)
    {
      // projectName is the only argument sent; the reply brings back the result, dataXml and
      // errMsg like the other calls.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetSynthesisRemind");
      __Message.WriteAnsiString("projectName", projectName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取桌面综合提醒设置（按APPLYSOFT取数据）
    /// </summary>
    public virtual bool GetSynthesisRemindBySoftName(string applySoftName, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetSynthesisRemindBySoftName");
      // The single input goes under the name applySoftName, which must match the server's
      // parameter name.
      __Message.WriteAnsiString("applySoftName", applySoftName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取EM系统设置
    /// </summary>
    public virtual bool GetEMSysRemind(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetEMSysRemind");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取菜单导航TabSheet
    /// </summary>
    public virtual bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetFlowNavTabSheet");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取“我的流程导航菜单”位置设置
    /// </summary>
    public virtual bool GetFlowControlPos(string tabID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetFlowControlPos");
      // tabID is the only argument sent with this request.
      __Message.WriteAnsiString("tabID", tabID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取提醒信息
    /// </summary>
    public virtual bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg)
    {
      // The inputs are written in parameter order: userId as a string, then iReader and
      // currentPage as 32-bit integers. pageCount comes back as a 32-bit integer and is read
      // before the two strings.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetRemindInfoByPageIndex");
      __Message.WriteAnsiString("userId", userId);
      __Message.WriteInt32("iReader", iReader);
      __Message.WriteInt32("currentPage", currentPage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      pageCount = __Message.ReadInt32("pageCount");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取页面容器
    /// </summary>
    public virtual bool GetLayOutContainers(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetLayOutContainers");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取部件数据
    /// </summary>
    public virtual bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
    {
      // This parameter is named UserID, spelled differently from userID in GetUserWidget; each
      // method keeps the exact name its server side declares.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetUserWidgets");
      __Message.WriteAnsiString("UserID", UserID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取部件配置
    /// </summary>
    public virtual bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg)
    {
      // Two string inputs are written, userID first and then widgetID.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetUserWidget");
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("widgetID", widgetID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  保存布局
    /// </summary>
    public virtual bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
    {
      // The whole layout travels as a single XML string, strXMLConfig, alongside the user id.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "SaveLayOutConfig");
      __Message.WriteAnsiString("UserId", UserId);
      __Message.WriteAnsiString("strXMLConfig", strXMLConfig);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  删除布局
    /// </summary>
    public virtual bool DeleteUserConfig(string UserId, out string errMsg)
    {
      // This is the only call whose reply has no dataXml: it reads just the result and errMsg.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "DeleteUserConfig");
      __Message.WriteAnsiString("UserId", UserId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    ///  获取部件
    /// </summary>
    public virtual bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
    {
      // Asks for one widget's definition by its id.
      __Message.InitializeRequestMessage(__ClientChannel, "MyDeskTopService", __GetActiveInterfaceName(), "GetWidget");
      __Message.WriteAnsiString("WidgetId", WidgetId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }
  }

  /// <summary>
  /// Factory that hides the proxy class behind the IMyDeskTopService interface.
  /// </summary>
  public class CoMyDeskTopService
  {
    /// <summary>
    /// Builds a proxy over an existing message and channel pair.
    /// </summary>
    public static IMyDeskTopService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new MyDeskTopService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Builds a proxy from a remote service component, which supplies the message and channel.
    /// </summary>
    public static IMyDeskTopService Create(IRemoteService aRemoteService)
    {
      return new MyDeskTopService_Proxy(aRemoteService);
    }
  }
}
