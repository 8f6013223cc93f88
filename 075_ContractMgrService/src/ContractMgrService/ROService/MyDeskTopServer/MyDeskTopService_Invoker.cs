/*
 * Server-side dispatch for MyDeskTopService. RemObjects calls one static Invoke_ method per
 * incoming request. Each method reads its inputs from __Message by key, calls the matching
 * IMyDeskTopService method on __Instance, and then rebuilds the same message as the reply. Every
 * reply begins with InitializeResponseMessage, naming MyDeskTopService as both service and
 * interface, writes "Result" and then the out values, and ends with FinalizeMessage. The keys read
 * here must match what clients write, and the keys written must match what clients read back.
 */
#region Using directives


using RemObjects.SDK;
using RemObjects.SDK.Server;

#endregion

namespace ContractMgrService.ROService.MyDeskTopServer
{
	[RemObjects.SDK.Server.InvokerAttribute()]
	public class MyDeskTopService_Invoker : RemObjects.SDK.Server.Invoker
	{

		/// <summary>
		/// No inputs are read. GetFlowNavData fills dataXml and errMsg, and both are sent back
		/// after Result.
		/// </summary>
		public static void Invoke_GetFlowNavData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			bool __Result;
			string dataXml;
			string errMsg;

			// If __Instance does not implement IMyDeskTopService, this cast throws
			// InvalidCastException before any reply is started.
			__Result = ((IMyDeskTopService)__Instance).GetFlowNavData(out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetFlowNavData");
			// Result is written first, then dataXml, then errMsg. Every handler here that returns
			// dataXml keeps this order.
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Every handler in this class sets roDefault as its response option.
			__oResponseOptions = ResponseOptions.roDefault;
		}

		/// <summary>
		/// Same shape as Invoke_GetFlowNavData, but it calls GetRemindCaption and names that method
		/// in the reply.
		/// </summary>
		public static void Invoke_GetRemindCaption(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetRemindCaption(out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetRemindCaption");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetEMPersonalityConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// The input is read before InitializeResponseMessage, because after that call the same
			// __Message is being built as the reply.
			string userID = __Message.ReadAnsiString("userID");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetEMPersonalityConfig(userID, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetEMPersonalityConfig");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetSynthesisRemind(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// projectName is passed unchanged to GetSynthesisRemind as its only input.
			string projectName = __Message.ReadAnsiString("projectName");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetSynthesisRemind(projectName, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetSynthesisRemind");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetSynthesisRemindBySoftName(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// The input is read under the exact key "applySoftName". The call and reply otherwise
			// mirror Invoke_GetSynthesisRemind.
			string applySoftName = __Message.ReadAnsiString("applySoftName");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetSynthesisRemindBySoftName(applySoftName, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetSynthesisRemindBySoftName");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		/// <summary>
		/// No inputs. GetEMSysRemind's Result, dataXml and errMsg are written back in the usual
		/// order.
		/// </summary>
		public static void Invoke_GetEMSysRemind(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetEMSysRemind(out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetEMSysRemind");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		/// <summary>
		/// No inputs. The reply names GetFlowNavTabSheet so the client can match it to its request.
		/// </summary>
		public static void Invoke_GetFlowNavTabSheet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetFlowNavTabSheet(out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetFlowNavTabSheet");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetFlowControlPos(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// tabID is read as a string, not an integer, and handed straight to GetFlowControlPos.
			string tabID = __Message.ReadAnsiString("tabID");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetFlowControlPos(tabID, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetFlowControlPos");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetRemindInfoByPageIndex(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Three inputs are read in this order: userId as an Ansi string, then iReader and
			// currentPage as 32-bit integers.
			string userId = __Message.ReadAnsiString("userId");
			int iReader = __Message.ReadInt32("iReader");
			int currentPage = __Message.ReadInt32("currentPage");

			bool __Result;
			int pageCount;
			string dataXml;
			string errMsg;

			// Besides the usual two strings, the service method returns pageCount as an out
			// integer.
			__Result = ((IMyDeskTopService)__Instance).GetRemindInfoByPageIndex(userId, iReader, currentPage, out pageCount, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetRemindInfoByPageIndex");
			__Message.WriteBoolean("Result", __Result);
			// pageCount goes between Result and dataXml. This is the only handler here with an
			// integer output.
			__Message.WriteInt32("pageCount", pageCount);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		/// <summary>
		/// No inputs. The container data comes back in dataXml.
		/// </summary>
		public static void Invoke_GetLayOutContainers(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetLayOutContainers(out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetLayOutContainers");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetUserWidgets(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// The key read is "UserID", spelled differently from "userID" in GetUserWidget and
			// "UserId" in SaveLayOutConfig, so a client must use each method's own spelling.
			string userId = __Message.ReadAnsiString("UserID");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetUserWidgets(userId, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetUserWidgets");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetUserWidget(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Two inputs are read before the call and passed to GetUserWidget in the order userID,
			// then widgetID.
			string userID = __Message.ReadAnsiString("userID");
			string widgetID = __Message.ReadAnsiString("widgetID");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetUserWidget(userID, widgetID, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetUserWidget");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_SaveLayOutConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// strXMLConfig carries the layout as one Ansi string and is passed unchanged, with
			// UserId, to SaveLayOutConfig. The reply still includes dataXml.
			string UserId = __Message.ReadAnsiString("UserId");
			string strXMLConfig = __Message.ReadAnsiString("strXMLConfig");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).SaveLayOutConfig(UserId, strXMLConfig, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "SaveLayOutConfig");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_DeleteUserConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// UserId is the only input.
			string UserId = __Message.ReadAnsiString("UserId");

			bool __Result;
			string errMsg;

			// DeleteUserConfig has no dataXml output, so the reply holds only Result and errMsg.
			__Result = ((IMyDeskTopService)__Instance).DeleteUserConfig(UserId, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "DeleteUserConfig");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}

		public static void Invoke_GetWidget(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// The key is "WidgetId". Unlike GetUserWidget, no user id is read, so the lookup
			// depends on the widget id alone.
			string WidgetId = __Message.ReadAnsiString("WidgetId");

			bool __Result;
			string dataXml;
			string errMsg;

			__Result = ((IMyDeskTopService)__Instance).GetWidget(WidgetId, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "MyDeskTopService", "MyDeskTopService", "GetWidget");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			__oResponseOptions = ResponseOptions.roDefault;
		}
	}
}
