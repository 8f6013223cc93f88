/*
 * Turns incoming remote calls into calls on an IworkFlowConService and turns their results into
 * replies. Each static method reads its named request fields from the message and casts the given
 * service instance to IworkFlowConService. It then calls the matching member and reuses the same
 * message object as the response. The reply carries a Boolean "Result" plus the out values, and
 * the method then finalizes the message and sets default response options. The class has no
 * fields, so calls share no state. Some methods collect the read struct and strings in an
 * ObjectDisposer that is disposed in a finally block; the rest have no cleanup step.
 */
namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  
  /// <summary>
  /// The attribute marks this class as an invoker for the server side of the SDK. With no fields,
  /// each Invoke_ method works only on the instance, message and channel info handed to it.
  /// </summary>
  [InvokerAttribute()]
  public class workFlowConService_Invoker : Invoker
  {
    
    /// <summary>
    /// The constructor is empty because there is nothing to set up; all dispatch goes through the
    /// static methods. NoInlining, here and on every method below, stops the JIT from inlining the
    /// body into a caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public workFlowConService_Invoker()
    {
    }
    
    /// <summary>
    /// AddWorkFlow reads one WFRecordStruct named WFRNode, passes it to the service, and answers
    /// with the Boolean return and errMsg written as UTF-8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Capacity 2 matches the two objects registered below, WFRNode and errMsg. The finally hands
      // both to Dispose whether the call returns or throws.
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        // The struct is read with the default streaming format. The field name "WFRNode" and the
        // type must match what the client writes for this parameter.
        WFRecordStruct WFRNode = ((WFRecordStruct)(__Message.Read("WFRNode", typeof(WFRecordStruct), StreamingFormat.Default)));
        // The struct is registered straight after reading, so that if the service call below
        // throws, the finally still passes it to the disposer.
        __objectDisposer.Add(WFRNode);
        bool __result;
        string errMsg;
        
        // The cast throws InvalidCastException if the instance does not implement
        // IworkFlowConService. Because errMsg is an out parameter, the service must assign it
        // before returning.
        __result = ((IworkFlowConService)(__Instance)).AddWorkFlow(WFRNode, out errMsg);
        __objectDisposer.Add(errMsg);
        // This turns the request message into the response, so every request field has to be read
        // above this line. The library, service and method names label the reply for the client.
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "AddWorkFlow");
        // Result is the service method's own Boolean return. errMsg follows as UTF-8, and the
        // client must read each field with the same type it is written with here.
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        // The reply is completed before the options are set. If any earlier step throws,
        // __oResponseOptions is never assigned and the exception leaves the method once the
        // finally has run.
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        // This runs on both paths: after FinalizeMessage when the call succeeds, or while an
        // exception is leaving the method.
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// RetrieveWorkFlow takes zeRenRenID as an ANSI string and sends back dataXml and errMsg, both
    /// as UTF-8. The input and output encodings differ, and each must match the client's declared
    /// field type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RetrieveWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Capacity 2 covers the two out strings registered after the call. The input id is read but
      // never registered.
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        string zeRenRenID = __Message.ReadAnsiString("zeRenRenID");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).RetrieveWorkFlow(zeRenRenID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "RetrieveWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// RetrieveFlowStep reads workFlowID as ANSI and returns dataXml and errMsg as UTF-8, both
    /// registered with the disposer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RetrieveFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        string workFlowID = __Message.ReadAnsiString("workFlowID");
        bool __result;
        string dataXml;
        string errMsg;
        
        // The service member takes the id as its last argument, after both out parameters, so the
        // call order differs from the order in which the field is read.
        __result = ((IworkFlowConService)(__Instance)).RetrieveFlowStep(out dataXml, out errMsg, workFlowID);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "RetrieveFlowStep");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// RetrieveFIDAndFN reads no request fields. It only calls the service and returns its two out
    /// strings, so nothing has to be read before the response is initialized.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RetrieveFIDAndFN(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).RetrieveFIDAndFN(out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "RetrieveFIDAndFN");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }

    /// <summary>
    /// RetrieveDepartmentInfo has the same shape as RetrieveFIDAndFN: no inputs, two UTF-8 outputs,
    /// and both outputs registered with a disposer sized 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RetrieveDepartmentInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).RetrieveDepartmentInfo(out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "RetrieveDepartmentInfo");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// ViewWorkFlow reads its id under the capitalized name "WorkFlowID", while DeleteWorkFlow and
    /// RetrieveFlowStep use "workFlowID". Each name must match what the client sends for that
    /// method exactly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ViewWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).ViewWorkFlow(WorkFlowID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "ViewWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// UpDateWorkFlow follows Invoke_AddWorkFlow: the same WFRecordStruct input and UTF-8 errMsg
    /// output, dispatched to UpDateWorkFlow and answered under that method name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpDateWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        WFRecordStruct WFRNode = ((WFRecordStruct)(__Message.Read("WFRNode", typeof(WFRecordStruct), StreamingFormat.Default)));
        __objectDisposer.Add(WFRNode);
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).UpDateWorkFlow(WFRNode, out errMsg);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "UpDateWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// The capacity is 1 because only errMsg is registered. The ANSI workFlowID is read and passed
    /// through without being registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string workFlowID = __Message.ReadAnsiString("workFlowID");
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).DeleteWorkFlow(workFlowID, out errMsg);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "DeleteWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    

    /// <summary>
    /// JudgeCheck follows the DeleteWorkFlow pattern: one ANSI id in, and the Boolean result and
    /// UTF-8 errMsg out, with only errMsg registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_JudgeCheck(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).JudgeCheck(WorkFlowID, out errMsg);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "JudgeCheck");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// DeleteFlowStep takes the workflow id as ANSI text and the step id as a 32-bit integer, and
    /// passes both straight to the service in that order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
        // FlowStepID is an Int32 here, in ViewFlowStep and in GetSynFlowStepID, but an ANSI string
        // in RetrieveUsePost. Clients must send the type each method reads.
        int FlowStepID = __Message.ReadInt32("FlowStepID");
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).DeleteFlowStep(WorkFlowID, FlowStepID, out errMsg);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "DeleteFlowStep");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// GetSynFlowStepID returns dataXml as UTF-8 but errMsg as ANSI. Only dataXml is registered,
    /// which is why the disposer is sized 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetSynFlowStepID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string workFlowID = __Message.ReadAnsiString("workFlowID");
        int flowStepID = __Message.ReadInt32("flowStepID");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).GetSynFlowStepID(workFlowID, flowStepID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "GetSynFlowStepID");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        // errMsg goes out as ANSI in this reply. Switching it to UTF-8 would change the field's
        // type as seen by the client.
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// RetrieveUsePost reads four ANSI strings, including FlowStepID as text. It returns two XML
    /// strings with different encodings: PositionIDXml as ANSI and PositionNameXml as UTF-8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RetrieveUsePost(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        string tableName = __Message.ReadAnsiString("tableName");
        string Column = __Message.ReadAnsiString("Column");
        string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
        string FlowStepID = __Message.ReadAnsiString("FlowStepID");
        bool __result;
        string PositionIDXml;
        string PositionNameXml;
        string errMsg;
        
        // The four inputs are passed in the order they were read. The three outs follow in the
        // same order in which they are written below.
        __result = ((IworkFlowConService)(__Instance)).RetrieveUsePost(tableName, Column, WorkFlowID, FlowStepID, out PositionIDXml, out PositionNameXml, out errMsg);
        // Only PositionNameXml and errMsg are registered, which fills capacity 2. PositionIDXml is
        // written to the reply but never registered.
        __objectDisposer.Add(PositionNameXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "RetrieveUsePost");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("PositionIDXml", PositionIDXml);
        __Message.WriteUtf8String("PositionNameXml", PositionNameXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// AddFlowStep reads an FSRecordStruct named FSRNode and registers only that struct. Unlike
    /// AddWorkFlow, errMsg goes back as ANSI and is not registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        FSRecordStruct FSRNode = ((FSRecordStruct)(__Message.Read("FSRNode", typeof(FSRecordStruct), StreamingFormat.Default)));
        __objectDisposer.Add(FSRNode);
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).AddFlowStep(FSRNode, out errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "AddFlowStep");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// ViewFlowStep reads a text workflow id and an Int32 step id. It returns dataXml and errMsg as
    /// UTF-8, and both are registered, which fills capacity 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ViewFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(2);
      try
      {
        string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
        int FlowStepID = __Message.ReadInt32("FlowStepID");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).ViewFlowStep(WorkFlowID, FlowStepID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "ViewFlowStep");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// UpdateFlowStep follows Invoke_AddFlowStep: the same FSRecordStruct input, registered alone,
    /// and an ANSI errMsg in the reply.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        FSRecordStruct FSRNode = ((FSRecordStruct)(__Message.Read("FSRNode", typeof(FSRecordStruct), StreamingFormat.Default)));
        __objectDisposer.Add(FSRNode);
        bool __result;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).UpdateFlowStep(FSRNode, out errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "UpdateFlowStep");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// ModifyStartAndStop has no try/finally and no disposer. An exception from reading, casting or
    /// the service call goes straight to the caller with no cleanup step.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ModifyStartAndStop(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
      // StartAndStop is a single Boolean from the request and is passed to the service unchanged.
      bool StartAndStop = __Message.ReadBoolean("StartAndStop");
      bool __result;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).ModifyStartAndStop(WorkFlowID, StartAndStop, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "ModifyStartAndStop");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// ModifyPermitUsePost has the same shape as ModifyStartAndStop, except that PermitUsePost is
    /// read as an ANSI string instead of a Boolean.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ModifyPermitUsePost(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
      string PermitUsePost = __Message.ReadAnsiString("PermitUsePost");
      bool __result;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).ModifyPermitUsePost(WorkFlowID, PermitUsePost, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "ModifyPermitUsePost");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// In isBeingUsed the answer is carried only by the Boolean return. The wire method name keeps
    /// the lowercase "isBeingUsed" spelling of the interface member.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_isBeingUsed(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
      bool __result;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).isBeingUsed(WorkFlowID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "isBeingUsed");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// GetRestric is the only method that reads its input as UTF-8. FunctionID is registered along
    /// with both outputs, which is why the disposer is sized 3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetRestric(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(3);
      try
      {
        string FunctionID = __Message.ReadUtf8String("FunctionID");
        // The input string is registered before the call, so it reaches the disposer even if the
        // service throws.
        __objectDisposer.Add(FunctionID);
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).GetRestric(FunctionID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __objectDisposer.Add(errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "GetRestric");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteUtf8String("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// judgeSyn uses the same no-disposer pattern: one ANSI id in, and the Boolean result and ANSI
    /// errMsg out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_judgeSyn(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string WorkFlowID = __Message.ReadAnsiString("WorkFlowID");
      bool __result;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).judgeSyn(WorkFlowID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "judgeSyn");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// SearchWorkFlow reads userName, searchKey and searchValue as ANSI strings and passes them in
    /// that order. dataXml returns as UTF-8 and errMsg as ANSI, and only dataXml is registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SearchWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string userName = __Message.ReadAnsiString("userName");
        string searchKey = __Message.ReadAnsiString("searchKey");
        string searchValue = __Message.ReadAnsiString("searchValue");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).SearchWorkFlow(userName, searchKey, searchValue, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "SearchWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// GetUserName reads the ANSI UserID and returns errMsg and dataXml. Only dataXml is
    /// registered, matching capacity 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetUserName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string UserID = __Message.ReadAnsiString("UserID");
        bool __result;
        string errMsg;
        string dataXml;
        
        // The interface lists errMsg before dataXml, and the reply writes them in that same order,
        // whereas the other methods send dataXml first.
        __result = ((IworkFlowConService)(__Instance)).GetUserName(UserID, out errMsg, out dataXml);
        __objectDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "GetUserName");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }

    /// <summary>
    /// IsUsedWorkFlowId writes two Booleans. Result is the service method's return and isUsed is
    /// its out parameter, so a client reads them as separate fields.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_IsUsedWorkFlowId(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string workFlowId = __Message.ReadAnsiString("workFlowId");
      bool __result;
      bool isUsed;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).IsUsedWorkFlowId(workFlowId, out isUsed, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "IsUsedWorkFlowId");
      __Message.WriteBoolean("Result", __result);
      // isUsed is written after Result and before errMsg, following the declared order of the
      // member's outputs.
      __Message.WriteBoolean("isUsed", isUsed);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// CopyWorkFlow reads the workflow id and the current user as ANSI strings. The reply carries
    /// dataXml as UTF-8 and errMsg as ANSI, and only dataXml is registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CopyWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        string workFlowID = __Message.ReadAnsiString("workFlowID");
        string currentUser = __Message.ReadAnsiString("currentUser");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).CopyWorkFlow(workFlowID, currentUser, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "CopyWorkFlow");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// funID is read as a 32-bit integer, so the values it can carry run from -2147483648 to
    /// 2147483647. dataXml returns as UTF-8 and errMsg as ANSI.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetDataSchemaFunID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      ObjectDisposer __objectDisposer = new ObjectDisposer(1);
      try
      {
        int funID = __Message.ReadInt32("funID");
        bool __result;
        string dataXml;
        string errMsg;
        
        __result = ((IworkFlowConService)(__Instance)).GetDataSchemaFunID(funID, out dataXml, out errMsg);
        __objectDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "GetDataSchemaFunID");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
      }
      finally
      {
        __objectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// CanSetFirstAppUser answers with the Boolean return and an ANSI errMsg. It uses no disposer,
    /// so nothing is registered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CanSetFirstAppUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string workFlowId = __Message.ReadAnsiString("workFlowId");
      bool __result;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).CanSetFirstAppUser(workFlowId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "CanSetFirstAppUser");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// SearchStation uses no disposer, and dataXml goes out as ANSI, where every other method that
    /// returns dataXml sends it as UTF-8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SearchStation(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string searchValue = __Message.ReadAnsiString("searchValue");
      bool __result;
      string dataXml;
      string errMsg;
      
      __result = ((IworkFlowConService)(__Instance)).SearchStation(searchValue, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowConLib", "workFlowConService", "SearchStation");
      __Message.WriteBoolean("Result", __result);
      // The client must read this dataXml as an ANSI string to match the type written here.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }
}
