/*
 * Server-side entry point for the BusinessRemind service's single operation. The invoker reads the
 * five request fields, passes them to IBusinessRemind.SaveBusinessRemindInfo on the instance the
 * activator creates, and returns the success flag and error text in the same message.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Remind.BusinessRemind
{
  [Invoker(TypeName=typeof(BusinessRemind))]
  public class BusinessRemind_Invoker : Invoker
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BusinessRemind_Invoker() : base()
    {
    }
    
    
    // Invoker methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_SaveBusinessRemindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // The wire name is "funId" while the local is FunID. Only the wire name has to match the
      // client.
      int __local_FunID = __Message.ReadInt32("funId");
      string __local_sourceCode = __Message.ReadAnsiString("sourceCode");
      string __local_userId = __Message.ReadAnsiString("userId");
      // ReminEmpCodeList arrives as one string. Any splitting into several employees happens
      // inside the service.
      string __local_ReminEmpCodeList = __Message.ReadAnsiString("ReminEmpCodeList");
      string __local_ReminSay = __Message.ReadAnsiString("ReminSay");
      bool __local_Result;
      string __local_errMsg;
      // All reads come before InitializeResponseMessage, because that call turns the message into
      // the response.
      __local_Result = ((IBusinessRemind)(__Instance)).SaveBusinessRemindInfo(__local_FunID, __local_sourceCode, __local_userId, __local_ReminEmpCodeList, __local_ReminSay,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BusinessRemind", "BusinessRemind", "SaveBusinessRemindInfo");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      // None sends a normal reply with no extra channel behavior.
      __oResponseOptions = ResponseOptions.None;
    }
    
  }
  
  
  [Activator(TypeName=typeof(BusinessRemind))]
  public class BusinessRemind_Activator : ServiceActivator
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BusinessRemind_Activator() : base()
    {
    }


    // Activator methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance()
    {
      // Each activation creates a new BusinessRemind.
      return new BusinessRemind();
    }
  }
}
