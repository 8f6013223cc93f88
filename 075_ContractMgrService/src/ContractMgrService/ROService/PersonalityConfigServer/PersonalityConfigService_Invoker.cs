/*
 * Connects RemObjects SDK messages to the personality configuration service. The activator returns
 * a new PersonalityConfigService from each CreateInstance call. Each static Invoke method reads
 * its named parameters from the incoming message and calls the matching IPersonalityConfigService
 * method, then reuses the same message object for the reply. The order is the same for every call:
 * read the request fields, call the service, InitializeResponseMessage, write Result and the out
 * values, FinalizeMessage, and set no response options.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.DataBaseClient;
using System.Data.Common;

namespace ContractMgrService.ROService.PersonalityConfigServer {
  // single service instancing activator
  [RemObjects.SDK.Activator]
  public class PersonalityConfigService_Activator : RemObjects.SDK.Server.ServiceActivator {
  
    /// <summary>
    /// The SDK calls this whenever it needs a service instance, and each call builds a new object.
    /// </summary>
    public override RemObjects.SDK.IROService CreateInstance() {
      return new PersonalityConfigService();
    }
  
  }


  // message invoker
  [RemObjects.SDK.Server.Invoker]
  public class PersonalityConfigService_Invoker : RemObjects.SDK.Server.Invoker {
  
    /// <summary>
    /// Parameters are read by their declared names, so these names must stay in step with the
    /// interface definition that clients use.
    /// </summary>
    public static void Invoke_GetPersonalityConfig(RemObjects.SDK.IROService __Instance, 
                                                  RemObjects.SDK.IMessage __Message, 
                                                  RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, 
                                                  out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {                                                                                                    
      String userID = __Message.ReadAnsiString("userID");
      String fieldsNames = __Message.ReadAnsiString("fieldsNames");
      string dataXml;
      string errMsg;
      bool __ret;               
      // The instance is cast to the interface, so the activated service must implement
      // IPersonalityConfigService or the cast throws InvalidCastException.
      __ret = ((IPersonalityConfigService) (__Instance)).GetPersonalityConfig(userID, fieldsNames, out dataXml, out errMsg);
      // Turns the request message into the response for the same service and method, so every
      // request field has to be read before this point.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalityConfigService", "PersonalityConfigService", "GetPersonalityConfig");
      // Result is written first, then each out value in the order it is declared.
      __Message.WriteBoolean("Result", __ret);            
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      // No special response options are requested for this reply.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;      
    }
    
    /// <summary>
    /// Same flow as GetPersonalityConfig, except that XML is sent in and only errMsg comes back
    /// beside the result.
    /// </summary>
    public static void Invoke_UpdatePersonalityConfig(RemObjects.SDK.IROService __Instance, 
                                                      RemObjects.SDK.IMessage __Message, 
                                                      RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, 
                                                      out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {                                                                                                    
      String userID = __Message.ReadAnsiString("userID");
      String xml = __Message.ReadAnsiString("xml");
      string errMsg;
      bool __ret;               
      // The XML string goes to the service exactly as it was read from the message.
      __ret = ((IPersonalityConfigService) (__Instance)).UpdatePersonalityConfig(userID, xml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalityConfigService", "PersonalityConfigService", "UpdatePersonalityConfig");
      __Message.WriteBoolean("Result", __ret);            
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;      
    }
    
    /// <summary>
    /// Only userID is read, and the reply carries the result and errMsg.
    /// </summary>
    public static void Invoke_DeletePersonalityConfig(RemObjects.SDK.IROService __Instance, 
                                                      RemObjects.SDK.IMessage __Message, 
                                                      RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, 
                                                      out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {                                                                                                    
      String userID = __Message.ReadAnsiString("userID");
      string errMsg;
      bool __ret;               
      __ret = ((IPersonalityConfigService) (__Instance)).DeletePersonalityConfig(userID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalityConfigService", "PersonalityConfigService", "DeletePersonalityConfig");
      __Message.WriteBoolean("Result", __ret);            
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;      
    }
    
    /// <summary>
    /// Takes the same parameters as UpdatePersonalityConfig but calls the insert method.
    /// </summary>
    public static void Invoke_InsertPersonalityConfig(RemObjects.SDK.IROService __Instance, 
                                                      RemObjects.SDK.IMessage __Message, 
                                                      RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, 
                                                      out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {                                                                                                    
      String userID = __Message.ReadAnsiString("userID");
      String xml = __Message.ReadAnsiString("xml");
      string errMsg;
      bool __ret;               
      __ret = ((IPersonalityConfigService) (__Instance)).InsertPersonalityConfig(userID, xml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalityConfigService", "PersonalityConfigService", "InsertPersonalityConfig");
      __Message.WriteBoolean("Result", __ret);            
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;      
    }
  }
}
