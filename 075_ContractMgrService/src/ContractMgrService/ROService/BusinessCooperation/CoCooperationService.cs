/*
 * Client-side proxy for the remote CooperationService in the BusinessCooperation library. Every
 * method follows the same sequence on the shared message: initialise a request naming the library,
 * the active interface and the method, write the inputs by name, finalise, dispatch over the
 * client channel, read Result and then any out values from the reply, and clear the message.
 * CoCooperationService wraps construction so callers get the ICooperationService interface rather
 * than the proxy type.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.BusinessCooperation {
   public class CooperationService_Proxy : RemObjects.SDK.Proxy, ICooperationService, IROService {
      public CooperationService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base (aMessage, aClientChannel) {
      }
      
		/// <summary>
		/// Overloads taking aOverrideInterfaceName hand it to the base proxy, which lets requests
		/// use a name other than the default returned by __GetInterfaceName.
		/// </summary>
		public CooperationService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName) {
		}
		
      public CooperationService_Proxy(IRemoteService aRemoteService) : base (aRemoteService) {
      }
      
		public CooperationService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName) {
		}
		
		/// <summary>
		/// Default interface name placed in each request through __GetActiveInterfaceName; it must
		/// match the name the server registers.
		/// </summary>
		protected override String __GetInterfaceName() {
			return "CooperationService";
		}
      
      public virtual String GetPrincipal(String receiveXml, String cooperationType) {
         // The library name, interface name and method name together select the server-side
         // method, so the method string must match the server's spelling exactly.
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GetPrincipal");
         // Inputs are written in declaration order, matching the order in which the server-side
         // invoker reads them back.
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("cooperationType", cooperationType);
         __Message.FinalizeMessage();
         // Dispatch sends the request and fills the same message object with the reply, which is
         // why the following reads use __Message again.
         __ClientChannel.Dispatch(__Message);
         // The reply value is read under the name Result, the name the server-side invoker writes
         // it under.
         String Result = __Message.ReadAnsiString("Result");
         // Clearing the message after reading leaves it empty for the next call, since all methods
         // of this proxy reuse the one __Message.
         __Message.Clear();
         return Result;
      }
      
      public virtual Int32 PopedomToClick(String receiveXml, String cooperationType) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "PopedomToClick");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("cooperationType", cooperationType);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         // Unlike the other methods here this one reads its result as a 32-bit integer, so the
         // server must write an Int32.
         Int32 Result = __Message.ReadInt32("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean ResponseCooperation(String receiveXml, String cooperationType) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ResponseCooperation");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("cooperationType", cooperationType);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         __Message.Clear();
         return Result;
      }
      
      /// <summary>
      /// The second parameter is sent under the name type rather than cooperationType; parameter
      /// names in the request have to match the server's.
      /// </summary>
      public virtual String GenerateButton(String receiveXml, String type) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GenerateButton");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("type", type);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         String Result = __Message.ReadAnsiString("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean DeleteCooperationHistory(String receive, String type) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "DeleteCooperationHistory");
         __Message.WriteAnsiString("receive", receive);
         __Message.WriteAnsiString("type", type);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual String ObtainCooperationHistory(String receiveXml, String type) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ObtainCooperationHistory");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("type", type);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         String Result = __Message.ReadAnsiString("Result");
         __Message.Clear();
         return Result;
      }
      
      /// <summary>
      /// ResponeseCooperation is a separate remote method from ResponseCooperation; the spelling in
      /// the request string is what the server matches on.
      /// </summary>
      public virtual Boolean ResponeseCooperation(String receiveXml, String type) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ResponeseCooperation");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("type", type);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean ApplyForCooperation(String receiveXml, String type) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ApplyForCooperation");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.WriteAnsiString("type", type);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean GetShareFeedBackType(out String dataXml, out String errMsg) {
         // No inputs are written, so the request holds only the header set by
         // InitializeRequestMessage before it is finalised.
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GetShareFeedBackType");
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         // The reply values are read in the order Result, dataXml, errMsg, the same order a
         // server-side invoker writes them.
         Boolean Result = __Message.ReadBoolean("Result");
         dataXml = __Message.ReadAnsiString("dataXml");
         errMsg = __Message.ReadAnsiString("errMsg");
         __Message.Clear();
         return Result;
      }
      
      /// <summary>
      /// Only receiveXml is sent and only the Boolean Result is read back; no error text is
      /// returned.
      /// </summary>
      public virtual Boolean ValidateHastenQualifiaction(String receiveXml) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ValidateHastenQualifiaction");
         __Message.WriteAnsiString("receiveXml", receiveXml);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean GetHastenType(out String dataXml, out String errMsg) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GetHastenType");
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         dataXml = __Message.ReadAnsiString("dataXml");
         errMsg = __Message.ReadAnsiString("errMsg");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean HasChecked(String num, out Boolean isChecked, out String errMsg) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "HasChecked");
         __Message.WriteAnsiString("num", num);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         // Result and isChecked are two separate booleans in the reply, read under their own names
         // and in this order before errMsg.
         Boolean Result = __Message.ReadBoolean("Result");
         isChecked = __Message.ReadBoolean("isChecked");
         errMsg = __Message.ReadAnsiString("errMsg");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean HasReaded(String num, out Boolean isReaded, out String errMsg) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "HasReaded");
         __Message.WriteAnsiString("num", num);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         isReaded = __Message.ReadBoolean("isReaded");
         errMsg = __Message.ReadAnsiString("errMsg");
         __Message.Clear();
         return Result;
      }
      
      public virtual Boolean IsExecCheckedShowBtn(String sourceCode, Int32 funId, String userId, out String errMsg) {
         __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "IsExecCheckedShowBtn");
         __Message.WriteAnsiString("sourceCode", sourceCode);
         // funId goes on the wire as a 32-bit integer between the two ANSI strings, so the write
         // order sourceCode, funId, userId has to match the server.
         __Message.WriteInt32("funId", funId);
         __Message.WriteAnsiString("userId", userId);
         __Message.FinalizeMessage();
         __ClientChannel.Dispatch(__Message);
         Boolean Result = __Message.ReadBoolean("Result");
         errMsg = __Message.ReadAnsiString("errMsg");
         __Message.Clear();
         return Result;
      }
   }

   /// <summary>
   /// Factory for the proxy: both overloads return a new CooperationService_Proxy typed as
   /// ICooperationService, one bound to a message and channel pair, the other to an IRemoteService.
   /// </summary>
   public class CoCooperationService {
      public static ICooperationService Create(IMessage aMessage, IClientChannel aClientChannel) {
         return new CooperationService_Proxy(aMessage, aClientChannel);
      }
      
      public static ICooperationService Create(IRemoteService aRemoteService) {
         return new CooperationService_Proxy(aRemoteService);
      }
   }
}
