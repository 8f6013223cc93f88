/*
 * Dispatches incoming RandomChooseExpert calls for the RemObjects server. Each static method casts
 * the service instance to IRandomChooseExpert and calls the matching method, which takes no
 * inputs. It then turns the same message into the reply under library RandomChooseExpertService
 * and interface RandomChooseExpert, writing Result and the two out strings as ANSI strings before
 * finalizing.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace RandomChoosePersons
{
	[Invoker]
	public class RandomChooseExpert_Invoker : RemObjects.SDK.Server.Invoker
	{

		public RandomChooseExpert_Invoker() : 
				base()
		{
		}

		public static void Invoke_GetExpertByGroup(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			
			bool __Result;
			String dataXml;
			String errMsg;
			__Result = ((IRandomChooseExpert) (__Instance)).GetExpertByGroup(out dataXml, out errMsg);
			// The reply is started only after the call returns, so an exception from the service
			// leaves this method before any response content is written.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RandomChooseExpertService", "RandomChooseExpert", "GetExpertByGroup");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = (RemObjects.SDK.Server.ResponseOptions) (0);
		}

		public static void Invoke_GetExpertList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			
			bool __Result;
			String dataXml;
			String errMsg;
			__Result = ((IRandomChooseExpert) (__Instance)).GetExpertList(out dataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RandomChooseExpertService", "RandomChooseExpert", "GetExpertList");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = (RemObjects.SDK.Server.ResponseOptions) (0);
		}
	}
}
