/*
 * Declares the BusinessCooperation service contract and a RemObjects SDK client proxy that turns
 * each interface call into one remote request. Every proxy method runs the same sequence on the
 * __Message and __ClientChannel it inherits from RemObjects.SDK.Proxy. It calls
 * InitializeRequestMessage with the service "BusinessCooperation", the active interface name and
 * the operation name, writes each input as a named field, then calls FinalizeMessage and Dispatch.
 * It then reads "Result" and any out fields, and finally calls Clear. Because one message object
 * is reused across calls, every write must come before FinalizeMessage and every read after
 * Dispatch. CoCooperationService hands out these proxies typed as ICooperationService.
 */
using System;
using System.Web;

using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;


namespace ContractMgrService.ROService.BusinessCooperation
{
    // This interface is implemented by both the Server and (optionally) by the Client
    // It is highly recommended that you actually write all your Service in this interface
    // you can create additional interface, as required, but ideally there should
    // only be one

    [RemObjects.SDK.ServiceContract(Name="BusinessCooperation/CooperationService", Version="2.0.0.0")]
    [
      EMServerType(ConstValue.SERVERTYPEDAL)
    ]
    public interface ICooperationService {
      
      string GetPrincipal(string receiveXml,string cooperationType)   ;
      
      int PopedomToClick(string receiveXml,string cooperationType)    ;

      bool ResponseCooperation(string receiveXml,string cooperationType)  ;

      string GenerateButton(string receiveXml,string type)        ;

      bool DeleteCooperationHistory(string receive, string type)    ;

      string ObtainCooperationHistory(string receiveXml, string type) ;

      /// <summary>
      /// ResponeseCooperation is a separate operation from ResponseCooperation; the proxy sends
      /// each spelling as its own operation name, so the two cannot stand in for each other.
      /// </summary>
      bool ResponeseCooperation(string receiveXml, string type)     ;

      bool ApplyForCooperation(string receiveXml, string type)      ;

      /// <summary>
      /// Operations with out parameters return a flag, while the payload and any error text come
      /// back in the out strings.
      /// </summary>
      bool GetShareFeedBackType(out string dataXml, out string errMsg);

      bool ValidateHastenQualifiaction(string receiveXml)          ;

      bool GetHastenType(out string dataXml, out string errMsg)    ;

      bool HasChecked(string num, out bool isChecked, out string errMsg)  ;

      bool HasReaded(string num, out bool isReaded, out string errMsg)   ;

      /// <summary>
      /// Unlike the other out-parameter operations, this one has no out value besides errMsg, so
      /// its bool result is the only answer it gives.
      /// </summary>
      bool IsExecCheckedShowBtn(string sourceCode, int funId, string userId, out string errMsg);
    } // interface ICooperationService


    
    /// <summary>
    /// Each method is a synchronous round trip: it reads the response from the same message right
    /// after Dispatch returns.
    /// </summary>
    public class CooperationService_Proxy : RemObjects.SDK.Proxy, ICooperationService {
      #region explicit constructors

      /// <summary>
      /// Binds the proxy to an explicit message format and channel; requests use the interface name
      /// from __GetInterfaceName.
      /// </summary>
      public CooperationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        : base(aMessage, aClientChannel) { 
      }
      
      /// <summary>
      /// Same as above, but aOverrideInterfaceName is handed to the base Proxy so requests can name
      /// a different interface.
      /// </summary>
      public CooperationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) 
        : base(aMessage, aClientChannel, aOverrideInterfaceName) { 
      }
      
      /// <summary>
      /// Takes the message and channel from an IRemoteService instead of receiving them separately.
      /// </summary>
      public CooperationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
        : base(aRemoteService) { 
      }
      
      public CooperationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) 
        : base(aRemoteService , aOverrideInterfaceName) { 
      }
      #endregion

      /// <summary>
      /// Default interface name for requests; every method below sends the value of
      /// __GetActiveInterfaceName.
      /// </summary>
      protected override string __GetInterfaceName() {
        return "CooperationService";
      }
      
      #region methods
      
      public virtual string GetPrincipal(string receiveXml,string cooperationType )  {
        // Request setup comes first: it stamps the message with the service, interface and
        // operation names, and all Write calls must follow it.
        __Message.InitializeRequestMessage(__ClientChannel,"BusinessCooperation", __GetActiveInterfaceName(), "GetPrincipal");
        // The string literals, not the C# parameter names, are the field names the server reads,
        // so they must match the server's declaration of the operation.
        __Message.WriteAnsiString("receiveXml",receiveXml);
        __Message.WriteAnsiString("cooperationType",cooperationType);
        __Message.FinalizeMessage();
        // Dispatch sends the request and fills the same message with the response; if it throws,
        // the exception reaches the caller and Clear is not run.
        __ClientChannel.Dispatch(__Message);
        string vResult = __Message.ReadAnsiString("Result");
        // Clear empties the shared message so the next call on this proxy starts from a blank
        // message.
        __Message.Clear();
        return vResult;
      }
      

      public virtual int PopedomToClick(string receiveXml,string cooperationType ) 	{
        __Message.InitializeRequestMessage(__ClientChannel,"BusinessCooperation", __GetActiveInterfaceName(), "PopedomToClick");
        __Message.WriteAnsiString("receiveXml",receiveXml);
        __Message.WriteAnsiString("cooperationType",cooperationType);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        // PopedomToClick is the one operation here whose Result is an Int32, so it is read with
        // ReadInt32 rather than ReadBoolean or ReadAnsiString.
        int vResult = __Message.ReadInt32("Result");
        __Message.Clear();
        return vResult;
      }

      #region bestpractice 2010.7.23

      public virtual bool ResponseCooperation(string receiveXml,string cooperationType)  
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ResponseCooperation");
          __Message.WriteAnsiString("receiveXml", receiveXml);
          __Message.WriteAnsiString("cooperationType", cooperationType);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          __Message.Clear();
          return vResult;
      }  
      
      #endregion

      #region bestpractice 2010.07.21
      public virtual string GenerateButton(string receiveXml,string type) 	{
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GenerateButton");
          __Message.WriteAnsiString("receiveXml", receiveXml);
          __Message.WriteAnsiString("type", type);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          string vResult = __Message.ReadAnsiString("Result");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region bestpractice 2010.07.22
      public virtual bool DeleteCooperationHistory(string receive, string type) 
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "DeleteCooperationHistory");
          // This operation's input field is named "receive", not "receiveXml", and the literal
          // must keep that name for the server to find it.
          __Message.WriteAnsiString("receive", receive);
          __Message.WriteAnsiString("type", type);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region bestpractice 2010.07.22
      public virtual string ObtainCooperationHistory(string receiveXml, string type) {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ObtainCooperationHistory");
          __Message.WriteAnsiString("receiveXml", receiveXml);
          __Message.WriteAnsiString("type", type);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          string vResult = __Message.ReadAnsiString("Result");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region bestpractice 2010.07.24
      public virtual bool ResponeseCooperation(string receiveXml, string type) {
          // The operation name sent is the spelling "ResponeseCooperation", which the server must
          // expose apart from the "ResponseCooperation" used above.
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ResponeseCooperation");
          __Message.WriteAnsiString("receiveXml", receiveXml);
          __Message.WriteAnsiString("type", type);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region bestpractice 2010.07.24
      public virtual bool ApplyForCooperation(string receiveXml, string type) {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "ApplyForCooperation");
          __Message.WriteAnsiString("receiveXml", receiveXml);
          __Message.WriteAnsiString("type", type);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region frameworkPractice 2012-08-06	获取反馈类型集合
      public virtual bool GetShareFeedBackType(out string dataXml, out string errMsg)
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GetShareFeedBackType");
          // There are no inputs, so FinalizeMessage follows InitializeRequestMessage directly.
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          // Result is read before dataXml and errMsg; keep the reads in the order of the response
          // fields.
          bool vResult = __Message.ReadBoolean("Result");
          dataXml = __Message.ReadAnsiString("dataXml");
          errMsg = __Message.ReadAnsiString("errMsg");
          __Message.Clear();
          return vResult;
      }
      #endregion

      public virtual bool ValidateHastenQualifiaction( string receiveXml ) 	{
        __Message.InitializeRequestMessage(__ClientChannel,"BusinessCooperation", __GetActiveInterfaceName(), "ValidateHastenQualifiaction");
        __Message.WriteAnsiString("receiveXml",receiveXml);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool vResult = __Message.ReadBoolean("Result");
        __Message.Clear();
        return vResult;
      }

      #region framework code 2012-08-09 获取目前系统能够激活的催办反馈类型
      /// <summary>
      /// 获取目前系统能够激活的催办反馈类型
      /// </summary>
      /// <param name="dataXml">催办反馈数据xml</param>
      /// <param name="errMsg">抛出的错误信息</param>
      /// <returns>bool</returns>
      public virtual bool GetHastenType(out string dataXml, out string errMsg)   
      {
          // Same shape as GetShareFeedBackType: no inputs, then Result, dataXml and errMsg read
          // back in that order.
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "GetHastenType");
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          dataXml = __Message.ReadAnsiString("dataXml");
          errMsg = __Message.ReadAnsiString("errMsg");
          __Message.Clear();
          return vResult;
      } 
      #endregion




      #region 2012-08-04 是否已阅
      /// <summary>
      /// 是否已查看
      /// </summary>
      /// <param name="num">协作单编号</param>
      /// <param name="isChecked">是否已查看</param>
      /// <param name="errMsg">错误信息</param>
      /// <returns>执行成功或失败</returns>
      public virtual bool HasChecked(string num,out bool isChecked,out string errMsg)  
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "HasChecked");
          __Message.WriteAnsiString("num", num);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          // isChecked and errMsg are read even when Result is false, so callers should check the
          // return value before trusting isChecked.
          isChecked = __Message.ReadBoolean("isChecked");
          errMsg = __Message.ReadAnsiString("errMsg");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region 2012-08-05 是否已查阅
      /// <summary>
      /// 是否已查阅
      /// </summary>
      /// <param name="num">协作单编号</param>
      /// <param name="isReaded">是否已查阅</param>
      /// <param name="errMsg">错误信息</param>
      /// <returns>执行成功或失败</returns>
      public virtual bool HasReaded(string num,out bool isReaded,out string errMsg)   
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "HasReaded");
          __Message.WriteAnsiString("num", num);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          // As in HasChecked, isReaded is filled whatever Result says, so the return value must be
          // checked first.
          isReaded = __Message.ReadBoolean("isReaded");
          errMsg = __Message.ReadAnsiString("errMsg");
          __Message.Clear();
          return vResult;
      }
      #endregion

      #region 2012-08-09 功能是否需要启用已查阅已办理复选框
      public virtual bool IsExecCheckedShowBtn(string sourceCode, int funId, string userId, out string errMsg)
      {
          __Message.InitializeRequestMessage(__ClientChannel, "BusinessCooperation", __GetActiveInterfaceName(), "IsExecCheckedShowBtn");
          __Message.WriteAnsiString("sourceCode", sourceCode);
          // funId is the only Int32 input in this contract; every other input is written as an
          // ANSI string.
          __Message.WriteInt32("funId", funId);
          __Message.WriteAnsiString("userId", userId);
          __Message.FinalizeMessage();
          __ClientChannel.Dispatch(__Message);
          bool vResult = __Message.ReadBoolean("Result");
          errMsg = __Message.ReadAnsiString("errMsg");
          __Message.Clear();
          return vResult;
      }
      #endregion
      #endregion
      

    }
    
    #region Client wrapper class
	  /// <summary>
	  /// Factory returning proxies typed as the interface, so callers depend only on
	  /// ICooperationService; each call builds a new proxy.
	  /// </summary>
	  public class CoCooperationService {
        public static ICooperationService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
          return new CooperationService_Proxy(aMessage, aClientChannel);
        }
        /// <summary>
        /// This overload lets the proxy take its message and channel from the given IRemoteService.
        /// </summary>
        public static ICooperationService Create(RemObjects.SDK.IRemoteService aRemoteService) {
          return new CooperationService_Proxy(aRemoteService);
        }
    }
    #endregion
} // namespace ContractMgrService.ROService.BusinessCooperation
