/*
 * Turns incoming RemObjects messages into calls on IButtonTileConfigService and writes the results
 * back. Each static Invoke_ method reads its inputs from the request, casts the service instance
 * to the interface and calls it. It then reuses the same message object for the response:
 * initialize it, write Result followed by the out values, and finalize it. The parameter names and
 * the order of reads and writes form the contract with clients.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer;

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer 
{
	[InvokerAttribute()]
	public class ButtonTileConfigService_Invoker	:	Invoker
	{
		public ButtonTileConfigService_Invoker() 
			: base()
		{
		}


		
		  public static void Invoke_Load(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        { 
          Boolean  __Return;
          String  dataXml;
          String  errMsg;
          
                // The service call runs before the response is initialized, so an exception thrown
                // here leaves the method before anything is written back. An instance that does
                // not implement IButtonTileConfigService fails the cast with an
                // InvalidCastException.
                __Return = ((IButtonTileConfigService)__Instance).Load(out dataXml, out errMsg);

          __Message.InitializeResponseMessage(__ServerChannelInfo, "ButtonTileConfigService", "ButtonTileConfigService", "Load");
  
          __Message.WriteBoolean("Result", __Return);
          __Message.WriteAnsiString("dataXml", dataXml);
          __Message.WriteAnsiString("errMsg", errMsg);
                    
          __Message.FinalizeMessage();
          __oResponseOptions = ResponseOptions.None;

        }
  
		  public static void Invoke_Update(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        { 
          String  updateXml;
          Boolean  __Return;
          String  errMsg;
          
          // updateXml is the only input, and it has to be read before InitializeResponseMessage
          // turns this same message object into the response.
          updateXml =  __Message.ReadAnsiString("updateXml");
                    
          
                __Return = ((IButtonTileConfigService)__Instance).Update(updateXml, out errMsg);

          __Message.InitializeResponseMessage(__ServerChannelInfo, "ButtonTileConfigService", "ButtonTileConfigService", "Update");
  
          __Message.WriteBoolean("Result", __Return);
          __Message.WriteAnsiString("errMsg", errMsg);
                    
          __Message.FinalizeMessage();
          __oResponseOptions = ResponseOptions.None;

        }
  
		  public static void Invoke_LoadPagination(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        { 
          Int32  currentPage;
          Boolean  __Return;
          Int32  allPageCount;
          String  dataXml;
          String  errMsg;
          
          currentPage =  __Message.ReadInt32("currentPage");
                    
          
                __Return = ((IButtonTileConfigService)__Instance).LoadPagination(currentPage, out allPageCount, out dataXml, out errMsg);

          __Message.InitializeResponseMessage(__ServerChannelInfo, "ButtonTileConfigService", "ButtonTileConfigService", "LoadPagination");
  
          __Message.WriteBoolean("Result", __Return);
          // allPageCount is written between Result and dataXml, and clients reading the
          // LoadPagination response expect these names in this order.
          __Message.WriteInt32("allPageCount", allPageCount);
          __Message.WriteAnsiString("dataXml", dataXml);
          __Message.WriteAnsiString("errMsg", errMsg);
                    
          __Message.FinalizeMessage();
          __oResponseOptions = ResponseOptions.None;

        }
  
	}
}
