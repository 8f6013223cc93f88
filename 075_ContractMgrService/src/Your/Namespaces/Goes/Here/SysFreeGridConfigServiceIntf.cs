/*
 * Server-side dispatch for the SysFreeGridConfigService remote interface under the RemObjects SDK.
 * For each remote method, the invoker reads the named request values from the message and calls
 * the matching method on the service instance cast to ISysFreeGridConfigService. It then turns the
 * same message into the response and writes Result followed by any out values. The activator
 * creates the SysFreeGridConfigService object that these static methods receive as __Instance.
 */
namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.InvokerAttribute()]
  public class SysFreeGridConfigService_Invoker : RemObjects.SDK.Server.Invoker
  {
    
    /// <summary>
    /// Every request value is read before InitializeResponseMessage, which begins writing the
    /// response into the same message object.
    /// </summary>
    public static void Invoke_DeleteSysFreeGridConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // Values are read by name with fixed types: Int32 for funId and ANSI strings for text. These
      // must match how the client wrote them.
      int funId = __Message.ReadInt32("funId");
      string userId = __Message.ReadAnsiString("userId");
      // Out values start at their defaults and are replaced by the service call. If that call
      // throws, the exception leaves this method before any response is written.
      bool Result = default(bool);
      string errMsg = default(string);
      // The cast throws InvalidCastException if the instance does not implement
      // ISysFreeGridConfigService.
      Result = ((ISysFreeGridConfigService)(__Instance)).DeleteSysFreeGridConfig(funId, userId, out errMsg);
      // The library name SysFreeGridConfigServer, the service name and the method name label the
      // response sent back to the client.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "SysFreeGridConfigServer", "SysFreeGridConfigService", "DeleteSysFreeGridConfig");
      // Result is written before errMsg, and every invoke method in this class keeps that order,
      // with text sent as ANSI strings.
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
    }
    
    public static void Invoke_SaveSysFreeGridConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string ColumnName = __Message.ReadAnsiString("ColumnName");
      string isUse = __Message.ReadAnsiString("isUse");
      int funId = __Message.ReadInt32("funId");
      string userId = __Message.ReadAnsiString("userId");
      bool Result = default(bool);
      string errMsg = default(string);
      Result = ((ISysFreeGridConfigService)(__Instance)).SaveSysFreeGridConfig(ColumnName, isUse, funId, userId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "SysFreeGridConfigServer", "SysFreeGridConfigService", "SaveSysFreeGridConfig");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
    }
    
    /// <summary>
    /// Takes only a table or view name; both dataXml and errMsg go back to the client.
    /// </summary>
    public static void Invoke_GetTableSchema(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string tableOrViewName = __Message.ReadAnsiString("tableOrViewName");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((ISysFreeGridConfigService)(__Instance)).GetTableSchema(tableOrViewName, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "SysFreeGridConfigServer", "SysFreeGridConfigService", "GetTableSchema");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
    }
    
    public static void Invoke_GetSysFreeGridConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      int funId = __Message.ReadInt32("funId");
      string userId = __Message.ReadAnsiString("userId");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((ISysFreeGridConfigService)(__Instance)).GetSysFreeGridConfig(funId, userId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "SysFreeGridConfigServer", "SysFreeGridConfigService", "GetSysFreeGridConfig");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
    }
    
    public static void Invoke_UpdateSysFreeGridConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // Reads are by name, so reading countType and fieldName before funId and userId does not
      // depend on the order the client sent them.
      string countType = __Message.ReadAnsiString("countType");
      string fieldName = __Message.ReadAnsiString("fieldName");
      int funId = __Message.ReadInt32("funId");
      string userId = __Message.ReadAnsiString("userId");
      bool Result = default(bool);
      string errMsg = default(string);
      Result = ((ISysFreeGridConfigService)(__Instance)).UpdateSysFreeGridConfig(countType, fieldName, funId, userId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "SysFreeGridConfigServer", "SysFreeGridConfigService", "UpdateSysFreeGridConfig");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
    }
  }

  [RemObjects.SDK.ActivatorAttribute()]
  public class SysFreeGridConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    
    public override RemObjects.SDK.IROService CreateInstance()
    {
      // Each CreateInstance call returns a new service object; nothing here reuses an earlier
      // instance.
      return new Your.Namespaces.Goes.Here.SysFreeGridConfigService();
    }
  }
}
