/*
 * Dispatches remote calls for AuditIndividuationConfigService and answers under the library name
 * AuditIndividuationConfigLibrary. Each Invoke_ method reads named parameters from the request and
 * calls the method on IAuditIndividuationConfigService. It then reuses the same message for the
 * reply: a Boolean Result, followed by its out strings, then FinalizeMessage. The activator
 * returns a new AuditIndividuationConfigService on every CreateInstance call.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using MinoLix.Rem.ROService.AuditIndividuationConfig;

namespace MinoLix.Rem.ROService.AuditIndividuationConfig
{
    #region Invokers

    [InvokerAttribute()]
    public class AuditIndividuationConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuditIndividuationConfigService_Invoker()
            : base() {}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetAuditorCongfigDs(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            // This key is read as lower-case "userid", while the other two methods read "userID".
            // Each name must be the one the client sends for that call.
            string p1 = __Message.ReadAnsiString("userid");
			string p2;
			string p3;
			// Besides Result, the reply carries the call's data in "dataXml" and its message in
			// "errMsg".
			Boolean __result = ((IAuditIndividuationConfigService)__Instance).GetAuditorCongfigDs(p1, out p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AuditIndividuationConfigLibrary", "AuditIndividuationConfigService", "GetAuditorCongfigDs");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", p2);
			__Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_AddAuditorCongfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("userID");
			// GNID arrives here as an Int32, read between userID and the two auditor strings in
			// the service method's argument order.
			Int32 p2 = __Message.ReadInt32("GNID");
			string p3 = __Message.ReadAnsiString("auditUserID");
			string p4 = __Message.ReadAnsiString("auditUserName");
			string p5;
			// Only "errMsg" is returned as an out value; the four inputs are not echoed back.
			Boolean __result = ((IAuditIndividuationConfigService)__Instance).AddAuditorCongfig(p1, p2, p3, p4, out p5);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AuditIndividuationConfigLibrary", "AuditIndividuationConfigService", "AddAuditorCongfig");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", p5);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_DeleteAuditConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {   
            
            string p1 = __Message.ReadAnsiString("userID");
			// Here GNID is read with ReadAnsiString, not ReadInt32 as in AddAuditorCongfig, so for
			// this call it is carried as a string.
			string p2 = __Message.ReadAnsiString("GNID");
			string p3;
			Boolean __result = ((IAuditIndividuationConfigService)__Instance).DeleteAuditConfig(p1, p2, out p3);     
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AuditIndividuationConfigLibrary", "AuditIndividuationConfigService", "DeleteAuditConfig");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", p3);
			__Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None; 
        }

    }

    #endregion

    #region Activators

    [ActivatorAttribute()]
	public class AuditIndividuationConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public AuditIndividuationConfigService_Activator()
                : base() {}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
	    public override IROService CreateInstance()
	    {
	        // A new service object is created for each CreateInstance call.
	        return new AuditIndividuationConfigService();
	    }
	}

	#endregion

}
