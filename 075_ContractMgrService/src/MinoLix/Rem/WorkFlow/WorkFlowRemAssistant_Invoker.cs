/*
 * Server-side dispatch for the WorkFlowRemAssistant operations under the RemObjects SDK. Each
 * static method handles one request: it reads the request parameters from the message, calls the
 * matching IWorkFlowRemAssistant method on the service instance it is handed, and writes the
 * return value and out values back into the same message as the response. The steps always run in
 * the same order: read inputs, call the service, InitializeResponseMessage with "WorkFlowRem",
 * "WorkFlowRemAssistant" and the operation name, write "Result" and then the out values, and
 * finally FinalizeMessage. Struct-like and Binary values go into an ObjectDisposer inside a using
 * block so they are released when the method leaves. The class keeps no state between calls.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace MinoLix.Rem.WorkFlow
{
    /// <summary>
    /// The attribute lets the RemObjects server find this class as an invoker. The methods are
    /// static and get the target service as __Instance, which each one casts to
    /// IWorkFlowRemAssistant. A service object that does not implement that interface fails with an
    /// InvalidCastException at the cast, before any response is written.
    /// </summary>
    [InvokerAttribute()]
    public class WorkFlowRemAssistant_Invoker : Invoker
    {
        /// <summary>
        /// No setup is done beyond the base Invoker, because every method works only on its
        /// arguments.
        /// </summary>
        public WorkFlowRemAssistant_Invoker() : 
                base()
        {
        }
        
        /// <summary>
        /// Handles GetApproveResult. It takes one RemWorkFlowSign and returns the service's boolean
        /// together with two ANSI strings, appResultXml and errorInfo. The disposer capacity of 1
        /// matches the single object registered, the incoming sign.
        /// </summary>
        public static void Invoke_GetApproveResult(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                // The sign is registered as soon as it is read. The using block disposes the
                // ObjectDisposer on every exit path, so the sign is released even if the service
                // call below throws.
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String appResultXml;
                System.String errorInfo;
                // If the service throws, the exception leaves the method before
                // InitializeResponseMessage, so this method writes no partial response.
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetApproveResult(workFlowSign, out appResultXml, out errorInfo);
                // Every read is already done at this point, and from here on the same IMessage is
                // filled as the response. Moving a read below this line would make it read from
                // the response being built instead of the request.
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetApproveResult");
                // Result is written first, followed by the out values in the order the service
                // declares them. The client reads these fields by these exact names, so renaming a
                // string here changes the wire contract.
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("appResultXml", appResultXml);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                // No special response handling is requested. The out parameter has to be assigned
                // before the method returns normally, which is why every handler ends with this
                // line.
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetWorkFLowImage. It takes a template id as an ANSI string and returns a Binary
        /// image, and the operation name keeps the capital L in "FLow" because the client matches
        /// on that exact spelling.
        /// </summary>
        public static void Invoke_GetWorkFLowImage(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.String workFlowTemplateID = __Message.ReadAnsiString("workFlowTemplateID");
                System.Boolean Result;
                RemObjects.SDK.Types.Binary WFImage;
                System.String errorInfo;
                // WFImage is produced by the service, so it can only be registered after the call
                // returns.
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetWorkFLowImage(workFlowTemplateID, out WFImage, out errorInfo);
                // Registering WFImage hands it to the disposer. It is then released when the using
                // block ends, which happens after FinalizeMessage has written it into the
                // response.
                __ObjectDisposer.Add(WFImage);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWorkFLowImage");
                __Message.WriteBoolean("Result", Result);
                // The Binary travels in RemObjects streaming format as a typed value, not as a
                // string. The client therefore gets raw bytes without any text encoding applied.
                __Message.Write("WFImage", WFImage, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.RemObjects);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetApprovedResultReport. It has the same shape as GetApproveResult, with one
        /// sign in and a boolean plus two strings out, but the XML field is named "resultXml"
        /// instead of "appResultXml".
        /// </summary>
        public static void Invoke_GetApprovedResultReport(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String resultXml;
                System.String errorInfo;
                // The service fills resultXml and errorInfo. Both are written as ANSI strings, so
                // characters outside the server's ANSI code page may not survive the trip.
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetApprovedResultReport(workFlowSign, out resultXml, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetApprovedResultReport");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("resultXml", resultXml);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetApproveLog. It follows the same read-call-write sequence as
        /// GetApprovedResultReport and reuses the field names "resultXml" and "errorInfo" in its
        /// response.
        /// </summary>
        public static void Invoke_GetApproveLog(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                // Only one complex parameter is read, which is why the disposer is created with
                // room for exactly one entry.
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String resultXml;
                System.String errorInfo;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetApproveLog(workFlowSign, out resultXml, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetApproveLog");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("resultXml", resultXml);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles AddMindTemplateData. All of its parameters and results are plain strings or
        /// booleans, so no ObjectDisposer or using block is needed.
        /// </summary>
        public static void Invoke_AddMindTemplateData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String userID = __Message.ReadAnsiString("userID");
            System.String mindType = __Message.ReadAnsiString("mindType");
            // The three ANSI strings are read in the order userID, mindType, mind, and are passed
            // to the service in that same order.
            System.String mind = __Message.ReadAnsiString("mind");
            System.Boolean Result;
            System.String errorInfo;
            // Only a boolean and errorInfo come back. The response carries no id for any record
            // the service may create.
            Result = ((IWorkFlowRemAssistant)(__Instance)).AddMindTemplateData(userID, mindType, mind, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "AddMindTemplateData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetMindTemplateData. It takes one userID and returns mindTemplateData and
        /// errorInfo as ANSI strings after the boolean Result.
        /// </summary>
        public static void Invoke_GetMindTemplateData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String userID = __Message.ReadAnsiString("userID");
            System.Boolean Result;
            System.String mindTemplateData;
            System.String errorInfo;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetMindTemplateData(userID, out mindTemplateData, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetMindTemplateData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("mindTemplateData", mindTemplateData);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles ModifyMindTemplateData. The record is picked by an Int32 mindId read with
        /// ReadInt32, unlike the Add operation, which takes a userID string instead.
        /// </summary>
        public static void Invoke_ModifyMindTemplateData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 mindId = __Message.ReadInt32("mindId");
            System.String mindType = __Message.ReadAnsiString("mindType");
            System.String mind = __Message.ReadAnsiString("mind");
            System.Boolean Result;
            System.String errorInfo;
            // The response carries only the boolean and errorInfo, so the client learns nothing
            // beyond success and message text.
            Result = ((IWorkFlowRemAssistant)(__Instance)).ModifyMindTemplateData(mindId, mindType, mind, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "ModifyMindTemplateData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles DeleteMindTemplateData. It reads the same Int32 mindId as the modify operation
        /// and returns only Result and errorInfo.
        /// </summary>
        public static void Invoke_DeleteMindTemplateData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 mindId = __Message.ReadInt32("mindId");
            System.Boolean Result;
            System.String errorInfo;
            Result = ((IWorkFlowRemAssistant)(__Instance)).DeleteMindTemplateData(mindId, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "DeleteMindTemplateData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// 通过参数获取当前工作流的运行状态
        /// </summary>
        public static void Invoke_GetWorkFlowOperateState(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // The capacity of 3 matches the three objects registered below: the incoming sign and
            // the two structures the service returns.
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(3))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                RemWorkFlowOperateState workFlowOperateStatue;
                RemExecOperation execOperation;
                System.String workFlowType;
                System.String NextNodeEmpInfo;
                System.String wfTempId;
                System.String errorInfo;
                // The service returns six out values besides its boolean: two RemObjects
                // structures and four ANSI strings.
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetWorkFlowOperateState(workFlowSign, out workFlowOperateStatue, out execOperation, out workFlowType, out NextNodeEmpInfo, out wfTempId, out errorInfo);
                // Both returned structures are registered only after the call, because they do not
                // exist before it. If the call throws, only the sign is in the disposer.
                __ObjectDisposer.Add(workFlowOperateStatue);
                __ObjectDisposer.Add(execOperation);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWorkFlowOperateState");
                __Message.WriteBoolean("Result", Result);
                // The wire name "workFlowOperateStatue" is spelled exactly like the variable. The
                // client's proxy must use the same spelling to find the field.
                __Message.Write("workFlowOperateStatue", workFlowOperateStatue, typeof(RemWorkFlowOperateState), StreamingFormat.RemObjects);
                __Message.Write("execOperation", execOperation, typeof(RemExecOperation), StreamingFormat.RemObjects);
                // workFlowType, NextNodeEmpInfo and wfTempId follow the two structures, in the
                // same order as the service signature. errorInfo comes last.
                __Message.WriteAnsiString("workFlowType", workFlowType);
                __Message.WriteAnsiString("NextNodeEmpInfo", NextNodeEmpInfo);
                __Message.WriteAnsiString("wfTempId", wfTempId);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetAllUseAblePostInfo. It reads nothing from the request and goes straight to
        /// the service call. The response holds the boolean, postInfo and errorInfo.
        /// </summary>
        public static void Invoke_GetAllUseAblePostInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {

            System.Boolean Result;
            System.String postInfo;
            System.String errorInfo;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetAllUseAblePostInfo(out postInfo, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetAllUseAblePostInfo");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("postInfo", postInfo);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetSPRecord, the only handler here whose service method returns a string instead
        /// of a boolean. It reads an Int32 GNID and an ANSI SourceID and has no out values and no
        /// error field.
        /// </summary>
        public static void Invoke_GetSPRecord(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 GNID = __Message.ReadInt32("GNID");
            System.String SourceID = __Message.ReadAnsiString("SourceID");
            System.String Result;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetSPRecord(GNID, SourceID);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetSPRecord");
            // Because the service result is a string, "Result" is written with WriteAnsiString
            // here, whereas every other handler writes it with WriteBoolean. The client must read
            // this field as a string.
            __Message.WriteAnsiString("Result", Result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetMindHistory. One sign goes in, and the boolean plus xmlMindHistory and
        /// errorInfo come out as ANSI strings.
        /// </summary>
        public static void Invoke_GetMindHistory(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String xmlMindHistory;
                System.String errorInfo;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetMindHistory(workFlowSign, out xmlMindHistory, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetMindHistory");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("xmlMindHistory", xmlMindHistory);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetRemindInfo. It takes a userId, spelled with a lowercase d on the wire, and
        /// returns remindInfo and errorInfo.
        /// </summary>
        public static void Invoke_GetRemindInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String userId = __Message.ReadAnsiString("userId");
            System.Boolean Result;
            System.String remindInfo;
            System.String errorInfo;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetRemindInfo(userId, out remindInfo, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetRemindInfo");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("remindInfo", remindInfo);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetNotDelExpSPHQ. It has the same sign-in, two-strings-out shape as the approval
        /// queries, but its fields are named "outXml" and "errMsg" instead of "resultXml" and
        /// "errorInfo".
        /// </summary>
        public static void Invoke_GetNotDelExpSPHQ(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String outXml;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetNotDelExpSPHQ(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetNotDelExpSPHQ");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetAllExpSPHQApplay. Its parameters and response fields are the same as
        /// GetNotDelExpSPHQ, and only the operation name passed to the service and to
        /// InitializeResponseMessage differs.
        /// </summary>
        public static void Invoke_GetAllExpSPHQApplay(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String outXml;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetAllExpSPHQApplay(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetAllExpSPHQApplay");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetTimeSpanByPostId. It takes an ANSI postId and returns span as a Double
        /// written with WriteDouble, followed by errMsg.
        /// </summary>
        public static void Invoke_GetTimeSpanByPostId(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String postId = __Message.ReadAnsiString("postId");
            System.Boolean Result;
            System.Double span;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetTimeSpanByPostId(postId, out span, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetTimeSpanByPostId");
            __Message.WriteBoolean("Result", Result);
            // span is sent as a double-precision number, so the client gets the value in whatever
            // unit the service computes, with no conversion done here.
            __Message.WriteDouble("span", span);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles RecordWFUrlSign. It reads one ANSI strGUID, passes it to the service and returns
        /// only Result and errMsg.
        /// </summary>
        public static void Invoke_RecordWFUrlSign(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String strGUID = __Message.ReadAnsiString("strGUID");
            System.Boolean Result;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).RecordWFUrlSign(strGUID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "RecordWFUrlSign");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles ValidateUrlIsUseAble. It reads the same strGUID field as RecordWFUrlSign. The
        /// response carries two separate booleans, Result and isUseable, which the client tells
        /// apart only by name.
        /// </summary>
        public static void Invoke_ValidateUrlIsUseAble(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String strGUID = __Message.ReadAnsiString("strGUID");
            System.Boolean Result;
            System.Boolean isUseable;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).ValidateUrlIsUseAble(strGUID, out isUseable, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "ValidateUrlIsUseAble");
            __Message.WriteBoolean("Result", Result);
            // isUseable is written right after Result and before errMsg, in the same order as the
            // out parameters of the service call.
            __Message.WriteBoolean("isUseable", isUseable);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles AddDeleteFlowStep. It reads the sign, then deleteType, flowStepID and note as
        /// ANSI strings, and returns only Result and errMsg.
        /// </summary>
        public static void Invoke_AddDeleteFlowStep(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                System.String deleteType = __Message.ReadAnsiString("deleteType");
                System.String flowStepID = __Message.ReadAnsiString("flowStepID");
                System.String note = __Message.ReadAnsiString("note");
                // The sign is registered after all four reads, just before the service call, so it
                // is released when the using block ends.
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).AddDeleteFlowStep(workFlowSign, deleteType, flowStepID, note, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "AddDeleteFlowStep");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetSPHQNodeType. Here flowStepID is read with ReadInt32, whereas
        /// AddDeleteFlowStep reads a field of the same name as a string. A client must send each
        /// one in the type its own operation expects.
        /// </summary>
        public static void Invoke_GetSPHQNodeType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.RemObjects);
                System.Int32 flowStepID = __Message.ReadInt32("flowStepID");
                __ObjectDisposer.Add(workFlowSign);
                System.Boolean Result;
                System.Boolean isHQ;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetSPHQNodeType(workFlowSign, flowStepID, out isHQ, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetSPHQNodeType");
                __Message.WriteBoolean("Result", Result);
                // isHQ is the service's second boolean and is written after Result. The client has
                // to read both fields by name.
                __Message.WriteBoolean("isHQ", isHQ);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetAbleEndFlowInFree. It reads an Int32 GNID and returns the boolean Result, a
        /// second boolean IsShowEndBtn, and errMsg.
        /// </summary>
        public static void Invoke_GetAbleEndFlowInFree(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 GNID = __Message.ReadInt32("GNID");
            System.Boolean Result;
            System.Boolean IsShowEndBtn;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetAbleEndFlowInFree(GNID, out IsShowEndBtn, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetAbleEndFlowInFree");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteBoolean("IsShowEndBtn", IsShowEndBtn);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetDataSetByID. It reads an ANSI remindID. Note that the service signature puts
        /// errMsg before dataXml, and the response writes them in that same order.
        /// </summary>
        public static void Invoke_GetDataSetByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.String remindID = __Message.ReadAnsiString("remindID");
                System.Boolean Result;
                System.String errMsg;
                System.String dataXml;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetDataSetByID(remindID, out errMsg, out dataXml);
                // dataXml is the only value added to the disposer here. It comes back from the
                // service, so it is registered only after the call.
                __ObjectDisposer.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetDataSetByID");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("errMsg", errMsg);
                // dataXml is written with WriteUtf8String, while the other strings in this file's
                // responses use ANSI. The client must decode this one field as UTF-8, which
                // carries any Unicode character.
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetExecuteRemindFlag. It reads gnid, sourceID and userID, and the service fills
        /// five out values: two ANSI strings, two booleans, and errMsg.
        /// </summary>
        public static void Invoke_GetExecuteRemindFlag(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.String userID = __Message.ReadAnsiString("userID");
            System.Boolean Result;
            System.String approveDataXml;
            System.String approveStep;
            System.Boolean tempApprove;
            System.Boolean tempRemind;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetExecuteRemindFlag(gnid, sourceID, userID, out approveDataXml, out approveStep, out tempApprove, out tempRemind, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetExecuteRemindFlag");
            // The response order is Result, approveDataXml, approveStep, tempApprove, tempRemind,
            // errMsg. The two booleans are distinguished only by their field names.
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("approveDataXml", approveDataXml);
            __Message.WriteAnsiString("approveStep", approveStep);
            __Message.WriteBoolean("tempApprove", tempApprove);
            __Message.WriteBoolean("tempRemind", tempRemind);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetChangeWF. It reads five inputs, an Int32 gnid followed by four ANSI ids, and
        /// returns dataXml and errMsg after the boolean.
        /// </summary>
        public static void Invoke_GetChangeWF(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.String approverID = __Message.ReadAnsiString("approverID");
            System.String principalID = __Message.ReadAnsiString("principalID");
            System.String wfID = __Message.ReadAnsiString("wfID");
            System.Boolean Result;
            System.String dataXml;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetChangeWF(gnid, sourceID, approverID, principalID, wfID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetChangeWF");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetWFRunImage. Unlike GetWorkFLowImage, it returns only text: WFName, dsAppXml
        /// and dsWFStep as ANSI strings, with no Binary. Nothing needs disposing, so no using block
        /// is used.
        /// </summary>
        public static void Invoke_GetWFRunImage(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.Boolean Result;
            System.String WFName;
            System.String dsAppXml;
            System.String dsWFStep;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetWFRunImage(gnid, sourceID, out WFName, out dsAppXml, out dsWFStep, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWFRunImage");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("WFName", WFName);
            __Message.WriteAnsiString("dsAppXml", dsAppXml);
            __Message.WriteAnsiString("dsWFStep", dsWFStep);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetLastInstanceUser. It reads userID, then an Int32 gnID, then sourceID, in that
        /// order, and returns only Result and errMsg.
        /// </summary>
        public static void Invoke_GetLastInstanceUser(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String userID = __Message.ReadAnsiString("userID");
            System.Int32 gnID = __Message.ReadInt32("gnID");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.Boolean Result;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetLastInstanceUser(userID, gnID, sourceID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetLastInstanceUser");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetIsFirstAppUser. In the service signature the out parameter userid sits
        /// between gnid and sourceid, so only two values are read from the request, while userid is
        /// written to the response after Result.
        /// </summary>
        public static void Invoke_GetIsFirstAppUser(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceid = __Message.ReadAnsiString("sourceid");
            System.Boolean Result;
            System.String userid;
            System.String errMsg;
            // The argument order gnid, out userid, sourceid, out errMsg follows the interface
            // method. The request reads do not need to match that order.
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetIsFirstAppUser(gnid, out userid, sourceid, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetIsFirstAppUser");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("userid", userid);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetWFInstanceInfo. It reads an Int32 Gnid and two ANSI strings, sourceID and
        /// WFID, and returns dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetWFInstanceInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 Gnid = __Message.ReadInt32("Gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.String WFID = __Message.ReadAnsiString("WFID");
            System.Boolean Result;
            System.String dataXml;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetWFInstanceInfo(Gnid, sourceID, WFID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWFInstanceInfo");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles InsertChangeApp. It reads strXml as UTF-8, so the client must send it that way,
        /// and returns only the boolean and an ANSI errMsg.
        /// </summary>
        public static void Invoke_InsertChangeApp(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.String strXml = __Message.ReadUtf8String("strXml");
                // strXml is registered with the disposer as soon as it is read, in the same way
                // the sign parameters are registered in other handlers.
                __ObjectDisposer.Add(strXml);
                System.Boolean Result;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).InsertChangeApp(strXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "InsertChangeApp");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetChangeAppData. The input strXml is read as UTF-8, but the output dataXml is
        /// written as ANSI, so the two directions use different encodings.
        /// </summary>
        public static void Invoke_GetChangeAppData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.String strXml = __Message.ReadUtf8String("strXml");
                __ObjectDisposer.Add(strXml);
                System.Boolean Result;
                System.String dataXml;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).GetChangeAppData(strXml, out dataXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetChangeAppData");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("dataXml", dataXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetFlowRunStatus. It reads a WFInstanceID and returns Result and runStatus. No
        /// error-message field exists in either the service signature or the response.
        /// </summary>
        public static void Invoke_GetFlowRunStatus(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String WFInstanceID = __Message.ReadAnsiString("WFInstanceID");
            System.Boolean Result;
            System.String runStatus;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetFlowRunStatus(WFInstanceID, out runStatus);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetFlowRunStatus");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("runStatus", runStatus);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles CreateWFAppHistoryPdf. It reads an Int32 gnid and an ANSI sourceid and returns
        /// the document bytes as a Binary, followed by ErrMsg, whose wire name starts with a
        /// capital E.
        /// </summary>
        public static void Invoke_CreateWFAppHistoryPdf(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.Int32 gnid = __Message.ReadInt32("gnid");
                System.String sourceid = __Message.ReadAnsiString("sourceid");
                System.Boolean Result;
                RemObjects.SDK.Types.Binary bytes;
                System.String ErrMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).CreateWFAppHistoryPdf(gnid, sourceid, out bytes, out ErrMsg);
                // The Binary is created by the service, so it is registered only after the call.
                // The disposer releases it once the using block ends, after the response has been
                // finalized.
                __ObjectDisposer.Add(bytes);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "CreateWFAppHistoryPdf");
                __Message.WriteBoolean("Result", Result);
                // The bytes are streamed as a typed Binary in RemObjects format, like WFImage in
                // GetWorkFLowImage.
                __Message.Write("bytes", bytes, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.RemObjects);
                __Message.WriteAnsiString("ErrMsg", ErrMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles CanStartApp. It reads gnid, sourceID and currentUserID, and returns only the
        /// boolean and ErrMsg.
        /// </summary>
        public static void Invoke_CanStartApp(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.String currentUserID = __Message.ReadAnsiString("currentUserID");
            System.Boolean Result;
            System.String ErrMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).CanStartApp(gnid, sourceID, currentUserID, out ErrMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "CanStartApp");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles rejectDeleteStep, whose operation name begins with a lowercase r on both the
        /// interface call and the response. The client must match that case exactly.
        /// </summary>
        public static void Invoke_rejectDeleteStep(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.Int32 gnid = __Message.ReadInt32("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.String principalID = __Message.ReadAnsiString("principalID");
            // The wire field is spelled "regectid", and the client must send the parameter under
            // that exact name for it to be found.
            System.String regectid = __Message.ReadAnsiString("regectid");
            System.String rejectRemind = __Message.ReadAnsiString("rejectRemind");
            System.Boolean Result;
            System.String errMsg;
            // All five inputs are passed through in the order they were read, and only errMsg
            // comes back besides the boolean.
            Result = ((IWorkFlowRemAssistant)(__Instance)).rejectDeleteStep(gnid, sourceID, principalID, regectid, rejectRemind, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "rejectDeleteStep");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetWFChartHTMLByWFID. It reads a wfid and returns htmlstr and errmsg, spelled
        /// all lowercase, as ANSI strings.
        /// </summary>
        public static void Invoke_GetWFChartHTMLByWFID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String wfid = __Message.ReadAnsiString("wfid");
            System.Boolean Result;
            System.String htmlstr;
            System.String errmsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetWFChartHTMLByWFID(wfid, out htmlstr, out errmsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWFChartHTMLByWFID");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("htmlstr", htmlstr);
            __Message.WriteAnsiString("errmsg", errmsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles GetWFPostionUser. It reads a wfid and returns dataXml and errMsg after the
        /// boolean.
        /// </summary>
        public static void Invoke_GetWFPostionUser(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String wfid = __Message.ReadAnsiString("wfid");
            System.Boolean Result;
            System.String dataXml;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetWFPostionUser(wfid, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWFPostionUser");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles AddWFStep. It reads an ANSI wfid, a UTF-8 argXml and an Int32 insetPostion, in
        /// that order, and returns only Result and errMsg.
        /// </summary>
        public static void Invoke_AddWFStep(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __ObjectDisposer = new ObjectDisposer(1))
            {
                System.String wfid = __Message.ReadAnsiString("wfid");
                System.String argXml = __Message.ReadUtf8String("argXml");
                System.Int32 insetPostion = __Message.ReadInt32("insetPostion");
                // Only argXml is registered with the disposer, after all three reads, which
                // matches the capacity of 1.
                __ObjectDisposer.Add(argXml);
                System.Boolean Result;
                System.String errMsg;
                Result = ((IWorkFlowRemAssistant)(__Instance)).AddWFStep(wfid, argXml, insetPostion, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "AddWFStep");
                __Message.WriteBoolean("Result", Result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
        }
        
        /// <summary>
        /// Handles GetWFMootNodePosts. It reads an ANSI workFlowID and an Int32 flowStep, and
        /// returns two ANSI strings, WFStepPost and WFUsingPost, before errMsg.
        /// </summary>
        public static void Invoke_GetWFMootNodePosts(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String workFlowID = __Message.ReadAnsiString("workFlowID");
            System.Int32 flowStep = __Message.ReadInt32("flowStep");
            System.Boolean Result;
            System.String WFStepPost;
            System.String WFUsingPost;
            System.String errMsg;
            Result = ((IWorkFlowRemAssistant)(__Instance)).GetWFMootNodePosts(workFlowID, flowStep, out WFStepPost, out WFUsingPost, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "GetWFMootNodePosts");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("WFStepPost", WFStepPost);
            __Message.WriteAnsiString("WFUsingPost", WFUsingPost);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        
        /// <summary>
        /// Handles ModifyMootNodePostion. It reads six inputs, and gnid is read here as an ANSI
        /// string, while the other handlers read gnid with ReadInt32. The client must send this one
        /// as text.
        /// </summary>
        public static void Invoke_ModifyMootNodePostion(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            System.String workFlowID = __Message.ReadAnsiString("workFlowID");
            System.Int32 flowStep = __Message.ReadInt32("flowStep");
            System.String postionList = __Message.ReadAnsiString("postionList");
            System.String postionNameList = __Message.ReadAnsiString("postionNameList");
            System.String gnid = __Message.ReadAnsiString("gnid");
            System.String sourceID = __Message.ReadAnsiString("sourceID");
            System.Boolean Result;
            System.String errMsg;
            // The inputs go to the service in the order they were read, and the response carries
            // only Result and errMsg.
            Result = ((IWorkFlowRemAssistant)(__Instance)).ModifyMootNodePostion(workFlowID, flowStep, postionList, postionNameList, gnid, sourceID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemAssistant", "ModifyMootNodePostion");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
    }
}
