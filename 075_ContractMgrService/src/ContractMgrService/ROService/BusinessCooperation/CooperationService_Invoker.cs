/*
 * Dispatches remote calls for CooperationService in the BusinessCooperation library. Each static
 * Invoke_ method reads its named parameters from the incoming message, casts the service instance
 * to ICooperationService and calls the matching method. It then writes the reply into the same
 * message object: InitializeResponseMessage with library, service and method name, then Result,
 * then any out values, then FinalizeMessage, and finally ResponseOptions.None. The activator
 * supplies the service object, building a new CooperationService on each CreateInstance call. If a
 * service method throws, nothing is written and the exception leaves the invoker.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using ContractMgrService.ROService;

namespace ContractMgrService.ROService.BusinessCooperation
{
    #region Invokers

    [InvokerAttribute()]
    public class CooperationService_Invoker : RemObjects.SDK.Server.Invoker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CooperationService_Invoker()
            : base() {}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetPrincipal(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // Parameters are read by name, so these names must be the ones the client writes. Both
            // are read before InitializeResponseMessage reuses the message for the reply.
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("cooperationType");
			String __result = ((ICooperationService)__Instance).GetPrincipal(p1, p2);     
            // Library, service and method names identify the reply; the method name here is the
            // same string as the service method that was called.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "GetPrincipal");
            __Message.WriteAnsiString("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_PopedomToClick(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("cooperationType");
			// PopedomToClick returns an Int32, so its reply uses WriteInt32 where GetPrincipal
			// uses WriteAnsiString.
			Int32 __result = ((ICooperationService)__Instance).PopedomToClick(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "PopedomToClick");
            __Message.WriteInt32("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ResponseCooperation(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("cooperationType");
			// A Boolean result is written with WriteBoolean, under the same "Result" name every
			// method in this invoker uses.
			Boolean __result = ((ICooperationService)__Instance).ResponseCooperation(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "ResponseCooperation");
            __Message.WriteBoolean("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GenerateButton(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			// From this method on, the second string is read as "type", not "cooperationType" as
			// in the first three methods.
			string p2 = __Message.ReadAnsiString("type");
			String __result = ((ICooperationService)__Instance).GenerateButton(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "GenerateButton");
            __Message.WriteAnsiString("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_DeleteCooperationHistory(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // DeleteCooperationHistory reads its first string as "receive", while the other
            // methods taking this first string read it as "receiveXml".
            string p1 = __Message.ReadAnsiString("receive");
			string p2 = __Message.ReadAnsiString("type");
			Boolean __result = ((ICooperationService)__Instance).DeleteCooperationHistory(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "DeleteCooperationHistory");
            __Message.WriteBoolean("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ObtainCooperationHistory(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("type");
			// The history comes back as one string in "Result"; this method has no out parameters.
			String __result = ((ICooperationService)__Instance).ObtainCooperationHistory(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "ObtainCooperationHistory");
            __Message.WriteAnsiString("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ResponeseCooperation(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("type");
			// ResponeseCooperation is a separate service method from ResponseCooperation above,
			// and it reads "type" instead of "cooperationType". Its exact spelling is repeated in
			// the response header.
			Boolean __result = ((ICooperationService)__Instance).ResponeseCooperation(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "ResponeseCooperation");
            __Message.WriteBoolean("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ApplyForCooperation(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			string p2 = __Message.ReadAnsiString("type");
			Boolean __result = ((ICooperationService)__Instance).ApplyForCooperation(p1, p2);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "ApplyForCooperation");
            __Message.WriteBoolean("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetShareFeedBackType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // GetShareFeedBackType reads nothing from the request. p2 and p3 exist only as out
            // values: the service call fills them, and they are written after Result as "dataXml"
            // and "errMsg".
            string p2;
			string p3;
			Boolean __result = ((ICooperationService)__Instance).GetShareFeedBackType(out p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "GetShareFeedBackType");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", p2);
			__Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ValidateHastenQualifiaction(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("receiveXml");
			// This is the only single-argument call here: just "receiveXml" is read, and a Boolean
			// comes back.
			Boolean __result = ((ICooperationService)__Instance).ValidateHastenQualifiaction(p1);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "ValidateHastenQualifiaction");
            __Message.WriteBoolean("Result", __result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetHastenType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p2;
			string p3;
			// Same shape as GetShareFeedBackType: no inputs, and a Boolean result followed by
			// "dataXml" and "errMsg".
			Boolean __result = ((ICooperationService)__Instance).GetHastenType(out p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "GetHastenType");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", p2);
			__Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_HasChecked(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // The key is read as the string "num". The reply carries two Booleans: Result from the
            // call's return value and isChecked from its out parameter.
            string p1 = __Message.ReadAnsiString("num");
			Boolean p2;
			string p3;
			Boolean __result = ((ICooperationService)__Instance).HasChecked(p1, out p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "HasChecked");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteBoolean("isChecked", p2);
			__Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_HasReaded(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // Same shape as HasChecked, but the out flag is written as "isReaded".
            string p1 = __Message.ReadAnsiString("num");
			Boolean p2;
			string p3;
			Boolean __result = ((ICooperationService)__Instance).HasReaded(p1, out p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "HasReaded");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteBoolean("isReaded", p2);
			__Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_IsExecCheckedShowBtn(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{   
					
			string p1 = __Message.ReadAnsiString("sourceCode");
			// funId is the one integer input in this invoker. It is read with ReadInt32 between
			// the two strings, in the argument order the service method takes.
			Int32 p2 = __Message.ReadInt32("funId");
			string p3 = __Message.ReadAnsiString("userId");
			string p4;
			Boolean __result = ((ICooperationService)__Instance).IsExecCheckedShowBtn(p1, p2, p3, out p4);     
		    __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessCooperation", "CooperationService", "IsExecCheckedShowBtn");
		    __Message.WriteBoolean("Result", __result);
		    // errMsg is the only out value; p4 has no counterpart in the request.
		    __Message.WriteAnsiString("errMsg", p4);
			__Message.FinalizeMessage();
		    __oResponseOptions = ResponseOptions.None; 
		}

    }

    #endregion

    #region Activators

    [ActivatorAttribute()]
	public class CooperationService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public CooperationService_Activator()
                : base() {}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
	    public override IROService CreateInstance()
	    {
	        // Every CreateInstance call returns a new CooperationService, so no service object is
	        // reused through this activator.
	        return new CooperationService();
	    }
	}

	#endregion

}
