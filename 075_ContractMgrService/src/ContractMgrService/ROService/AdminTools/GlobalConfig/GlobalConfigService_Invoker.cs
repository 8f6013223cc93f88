/*
 * Dispatches RemObjects requests for GlobalConfigService to IGlobalConfigService. Each Invoke_
 * method reads its named inputs from the request and calls the service through the interface. It
 * then rebuilds the same message as the response, with Result first and the out values after it,
 * and finalizes it.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AdminTools.GlobalConfig;

namespace ContractMgrService.ROService.AdminTools.GlobalConfig 
{
	[InvokerAttribute()]
	public class GlobalConfigService_Invoker	:	Invoker
	{
		public GlobalConfigService_Invoker() 
			: base()
		{
		}


		
		  public static void Invoke_GetConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        { 
          Boolean  __Return;
          String  dataXml;
          String  errMsg;
          
                // GetConfig takes no inputs, so the call happens straight away, and dataXml and
                // errMsg are written back exactly as the service left them.
                __Return = ((IGlobalConfigService)__Instance).GetConfig(out dataXml, out errMsg);

          __Message.InitializeResponseMessage(__ServerChannelInfo, "GlobalConfigService", "GlobalConfigService", "GetConfig");
  
          __Message.WriteBoolean("Result", __Return);
          __Message.WriteAnsiString("dataXml", dataXml);
          __Message.WriteAnsiString("errMsg", errMsg);
                    
          __Message.FinalizeMessage();
          __oResponseOptions = ResponseOptions.None;

        }
  
		  public static void Invoke_UpdateConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        { 
          String  autoEditDutyPerson;
          String  PageAccLog;
          String  forceEdition;
          Int32  forceRemindPeriod;
          Int32  decimalDigit;
          String  printPost;
          Boolean  __Return;
          String  errMsg;
          
          // The six settings are read in the same order as UpdateConfig's parameters. Clients must
          // send forceRemindPeriod and decimalDigit as 32-bit integers, because they are read with
          // ReadInt32, and the other four as Ansi strings.
          autoEditDutyPerson =  __Message.ReadAnsiString("autoEditDutyPerson");
          PageAccLog =  __Message.ReadAnsiString("PageAccLog");
          forceEdition =  __Message.ReadAnsiString("forceEdition");
          forceRemindPeriod =  __Message.ReadInt32("forceRemindPeriod");
          decimalDigit =  __Message.ReadInt32("decimalDigit");
          printPost =  __Message.ReadAnsiString("printPost");
                    
          
                __Return = ((IGlobalConfigService)__Instance).UpdateConfig(autoEditDutyPerson, PageAccLog, forceEdition, forceRemindPeriod, decimalDigit, printPost, out errMsg);

          __Message.InitializeResponseMessage(__ServerChannelInfo, "GlobalConfigService", "GlobalConfigService", "UpdateConfig");
  
          // Only Result and errMsg go back; the new settings are not echoed to the client.
          __Message.WriteBoolean("Result", __Return);
          __Message.WriteAnsiString("errMsg", errMsg);
                    
          __Message.FinalizeMessage();
          __oResponseOptions = ResponseOptions.None;

        }
  
	}
}
