/*
 * Server-side dispatch for the cite-data service. Each invoker method reads its named request
 * fields from the message and casts the instance to ICiteDataService. It calls the matching
 * method, then reuses the same message as the response by initializing it, writing Result,
 * "dataXml" and "errMsg", and finalizing. Inputs must be read before InitializeResponseMessage for
 * that reason. The activator creates the CiteDataService instance handed in as __Instance.
 */
namespace MinoLix.BL.ROService.CiteDataServer {
  /// <summary>
  /// CiteDataService 接口的类实现
  /// 引用数据服务 
  /// </summary>
  
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.Invoker]
  public class CiteDataService_Invoker : RemObjects.SDK.Server.Invoker
  {

    /// <summary>
    /// Reads five fields in signature order: two integer function ids and three strings. A
    /// single-record lookup carries "extFieldList" along with the XML of key values.
    /// </summary>
    public static void Invoke_GetSingleCiteData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      int citeSourceFunId = __Message.ReadInt32("citeSourceFunId");
      string initiateField = __Message.ReadAnsiString("initiateField");
      int initiateFunId = __Message.ReadInt32("initiateFunId");
      string keyValueXml = __Message.ReadAnsiString("keyValueXml");
      string extFieldList = __Message.ReadAnsiString("extFieldList");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      // The arguments reach GetSingleCiteData in the order read. Each is found by its field name,
      // not its position.
      Result = ((ICiteDataService) __Instance).GetSingleCiteData(citeSourceFunId, initiateField, initiateFunId, keyValueXml, extFieldList, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteDataService", "CiteDataService", "GetSingleCiteData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Same inputs as the single lookup except "extFieldList", which this multi-record call does
    /// not take.
    /// </summary>
    public static void Invoke_GetMoreCiteData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      int citeSourceFunId = __Message.ReadInt32("citeSourceFunId");
      string initiateField = __Message.ReadAnsiString("initiateField");
      int initiateFunId = __Message.ReadInt32("initiateFunId");
      string keyValueXml = __Message.ReadAnsiString("keyValueXml");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((ICiteDataService) __Instance).GetMoreCiteData(citeSourceFunId, initiateField, initiateFunId, keyValueXml, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteDataService", "CiteDataService", "GetMoreCiteData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    
    /// <summary>获取部门数据,每次都需获取,因为会修改数据</summary>
    public static void Invoke_GetDeptData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Only the boolean "isOpen" is read. The department XML comes back in "dataXml".
      bool isOpen = __Message.ReadBoolean("isOpen");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((ICiteDataService) __Instance).GetDeptData(isOpen, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteDataService", "CiteDataService", "GetDeptData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>获取职务数据,每次都需获取,因为会修改数据</summary>
    public static void Invoke_GetPositionData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Mirrors the department call, with the same single boolean input.
      bool isOpen = __Message.ReadBoolean("isOpen");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((ICiteDataService) __Instance).GetPositionData(isOpen, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteDataService", "CiteDataService", "GetPositionData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }


    public CiteDataService_Invoker() 
    {
    }
  } 

  [RemObjects.SDK.Activator]
  public class CiteDataService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    /// <summary>
    /// Returns a new CiteDataService on every activation.
    /// </summary>
    public override RemObjects.SDK.IROService CreateInstance()
    {
      return new CiteDataService();
    }

    public CiteDataService_Activator() 
    {
    }
  } 
}
