/*
 * RemObjects SDK service that exposes workflow and flow step administration to remote clients by
 * forwarding each call to the workFlowLogic instance created in its constructor. Calls that
 * receive whole workflow or flow step records first copy the remote structs, field by field, into
 * the logic layer's record types. Every other call passes its arguments and out parameters
 * straight through, so the success flag, XML payload and error text come from workFlowLogic. The
 * Service attribute names the invoker and activator classes the SDK uses to unpack requests and
 * create instances.
 */
namespace workFlowConNameSpace {
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

using MinoLix.Biz.WorkFlow;
using MinoLix.DataModel.WorkFlow;
using System.Runtime.CompilerServices;

/// <summary>
/// The Name here is the service name registered with the SDK. StandardClassFactory selects the
/// SDK's standard class factory for creating instances.
/// </summary>
[Service(Name = "workFlowConService", InvokerClass = typeof(Your.Namespaces.Goes.Here.workFlowConService_Invoker), ActivatorClass = typeof(Your.Namespaces.Goes.Here.workFlowConService_Activator))]
[StandardClassFactory]
public class workFlowConService : Service, Your.Namespaces.Goes.Here.IworkFlowConService {
  /// <summary>
  /// Logic object used by every operation on this service instance; it is set after
  /// InitializeComponent in the constructor.
  /// </summary>
  private workFlowLogic WFC;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public workFlowConService() {
    InitializeComponent();
    WFC = new workFlowLogic();
  }

  /// <summary>
  /// Stays null because InitializeComponent adds nothing, so Dispose has no components of its own
  /// to release.
  /// </summary>
  private System.ComponentModel.Container components = null;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void InitializeComponent() {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void Dispose(bool aDisposing) {
    // Components are disposed only on explicit disposal; base.Dispose runs in both cases.
    if ((aDisposing) && (components != null)) {
      components.Dispose();
    }
    base.Dispose(aDisposing);
  } 
  [MethodImpl(MethodImplOptions.NoInlining)]
  private WFORecordStruct ConvertRemWFORSToWFRST(Your.Namespaces.Goes.Here.WFRecordStruct WFRNode) 
    {
    // Copies the remote workflow struct into WFORecordStruct. A field added to either type must be
    // mapped here, or it keeps its default on the logic side. Source names such as workFLowName
    // and funcationID are spelled as the remote struct declares them.
    return new WFORecordStruct{
      WorkFlowID = WFRNode.workFlowID,
      WorkFlowName = WFRNode.workFLowName,
      StartAndStopFlag = WFRNode.startAndStopFlag,
      FuncationID = WFRNode.funcationID,
      NumRestriction = WFRNode.numRestriction,
      StrRestriction = WFRNode.strRestriction,
      MaxValue = WFRNode.maxValue,
      MinValue = WFRNode.minValue,
      RestrictText = WFRNode.restrictText,
      ChargeMan = WFRNode.chargeMan,
      PermitUsePost = WFRNode.permitUsePost,
      FlowInvolvePost = WFRNode.flowInvolvePost,
      RecordDate = WFRNode.recordDate,
      DetailsExp = WFRNode.detailsExp,
      Explanation = WFRNode.explanation,
      ComplexRestrictionName = WFRNode.complexRestrictionName,
      ComplexRestrictionText = WFRNode.complexRestrictionText,
      UseComplexRestriction = WFRNode.useComplexRestriction,
      WorkFlowType = WFRNode.workFlowType
      };
    }
  [MethodImpl(MethodImplOptions.NoInlining)]
  private FSORecordStruct ConvertRemFSORSToFSRST(Your.Namespaces.Goes.Here.FSRecordStruct FSRNode) {
    // Copies the remote flow step struct into FSORecordStruct. The source member names mix
    // camelCase and PascalCase, for example NotifyPostID and IsFirstApp, and must follow the
    // remote struct exactly. Any unmapped field reaches the logic layer with its default value.
    return new FSORecordStruct{
      FlowStepID = FSRNode.flowStepID,
      WorkFlowID = FSRNode.workFlowID,
      ExaminationType = FSRNode.examinationType,
      FlowStepName = FSRNode.flowStepName,
      FlowStepType = FSRNode.flowStepType,
      ExaminationPostID = FSRNode.examinationPostID,
      ExaminationPostName = FSRNode.examinationPostName,
      SubmitByEMail = FSRNode.submitByEMail,
      SubmitByMsg = FSRNode.submitByMsg,
      ReplyByEMail = FSRNode.replyByEMail,
      ReplyByMsg = FSRNode.replyByMsg,
      InsertBefore = FSRNode.insertBefore,
      InsertAfter = FSRNode.insertAfter,
      ExecuteCondition = FSRNode.executeCondition,
      InnerFlowStep = FSRNode.innerFlowStep,
      SynFlowStep = FSRNode.synFlowStep,
      ParaExamination =  FSRNode.paraExamination,
      NotifyPostID = FSRNode.NotifyPostID,
      SeekOpnionFlag = FSRNode.seekOpnionFlag,
      AppMootLimit = FSRNode.appMootLimit,
      IsModifyRecode = FSRNode.isModifyRecode,
      IsFirstApp = FSRNode.IsFirstApp,
      AppState = FSRNode.AppState,
      IsPositionApp = FSRNode.IsPositionApp,
      IsCanAgainst = FSRNode.IsCanAgainst,
      IsCanChangeFlow = FSRNode.IsCanChangeFlow,
      IsMoveAppPerson = FSRNode.isMoveAppPerson,
      IsInsertAppNode = FSRNode.isInsertAppNode,
      IsModifyMootNodePost = FSRNode.IsModifyMootNodePost,
      IsChangeFreeWF = FSRNode.isChangeFreeWF,
      AppDepArea = FSRNode.AppDepArea,
      AppDepType = FSRNode.AppDepType,
      RefSourceMode = FSRNode.RefSourceMode,
      RefSourceField = FSRNode.RefSourceField
    };
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool AddWorkFlow(Your.Namespaces.Goes.Here.WFRecordStruct WFRNode, out System.String errMsg) {
    // The logic layer sees only the converted copy, never the remote struct itself.
    WFORecordStruct tempWFRST = ConvertRemWFORSToWFRST(WFRNode);
    return WFC.addWorkFlow(tempWFRST, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool RetrieveWorkFlow(System.String zeRenRenID, out System.String dataXml, out System.String errMsg) {
    // Pass-through; dataXml and errMsg are whatever retrieveWorkFlow assigns.
    return WFC.retrieveWorkFlow(zeRenRenID, out dataXml, out errMsg);
  }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool RetrieveFlowStep(out System.String dataXml, out System.String errMsg, System.String workFlowID) {
        return WFC.retrieveFlowStep(out dataXml, out errMsg, workFlowID);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool RetrieveFIDAndFN(out System.String dataXml, out System.String errMsg) {
    return WFC.retrieveFIDAndFN(out dataXml,out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool RetrieveDepartmentInfo(out System.String dataXml, out System.String errMsg) {
    // The public name differs from the logic method, retrieveDepartment, which is where department
    // data is actually fetched.
    return WFC.retrieveDepartment(out dataXml, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool ViewWorkFlow(System.String WorkFlowID, out System.String dataXml, out System.String errMsg) {
    return WFC.viewWorkFlow(WorkFlowID, out dataXml, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool UpDateWorkFlow(Your.Namespaces.Goes.Here.WFRecordStruct WFRNode, out System.String errMsg) {
    WFORecordStruct tempWFRST = ConvertRemWFORSToWFRST(WFRNode);
    return WFC.updateWorkFlow(tempWFRST, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool DeleteWorkFlow(System.String workFlowID, out System.String errMsg) {
    // Deletion and any dependency checks happen entirely in the logic layer.
    return WFC.deleteWorkFlow(workFlowID, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool JudgeCheck(System.String WorkFlowID, out System.String errMsg) {
    // JudgeCheck forwards to lastNodeIsChk, so the behaviour lives under that name in
    // workFlowLogic.
    return WFC.lastNodeIsChk(WorkFlowID, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool DeleteFlowStep(System.String WorkFlowID, System.Int32 FlowStepID, out System.String errMsg) {
    // The flow step is identified by both workflow ID and integer step ID.
    return WFC.deleteFlowStep(WorkFlowID, FlowStepID, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool GetSynFlowStepID(System.String workFlowID, System.Int32 flowStepID, out System.String dataXml, out System.String errMsg) {
    return WFC.getSynFlowStepID(workFlowID, flowStepID, out dataXml, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool RetrieveUsePost(System.String tableName, System.String Colnum, System.String WorkFlowID, System.String FlowStepID, out System.String PositionIDXml, out System.String PositionNameXml, out System.String errMsg) {
    // tableName and Colnum pass through unchanged, and both position XML outputs come from the
    // logic call.
    return WFC.retrieveUsePost(tableName, Colnum, WorkFlowID, FlowStepID, out PositionIDXml, out PositionNameXml, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool AddFlowStep(Your.Namespaces.Goes.Here.FSRecordStruct FSRNode, out System.String errMsg) {
    // The same struct conversion as UpdateFlowStep, so both calls see identical field mapping.
    FSORecordStruct tempFSRST = ConvertRemFSORSToFSRST(FSRNode);
    return WFC.addFlowStep(tempFSRST, out errMsg);  
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool ViewFlowStep(System.String WorkFlowID, System.Int32 FlowStepID, out System.String dataXml, out System.String errMsg) {
    return WFC.viewFlowStep(WorkFlowID, FlowStepID, out dataXml, out errMsg);  
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool UpdateFlowStep(Your.Namespaces.Goes.Here.FSRecordStruct FSRNode, out System.String errMsg) {
    FSORecordStruct tempFSRST = ConvertRemFSORSToFSRST(FSRNode);
    // Update uses the converted copy; the remote struct is not read after conversion.
    return WFC.updateFlowStep(tempFSRST, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool ModifyStartAndStop(System.String WorkFlowID, System.Boolean StartAndStop, out System.String errMsg) {
    // The start and stop flag is set through its own call, apart from the full UpDateWorkFlow
    // record update.
    return WFC.modifyStartAndStop(WorkFlowID, StartAndStop, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool ModifyPermitUsePost(System.String WorkFlowID, System.String PermitUsePost, out System.String errMsg) {
    return WFC.modifyPermitUsePost(WorkFlowID, PermitUsePost, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool isBeingUsed(System.String WorkFlowID, out System.String errMsg) {
    // The lowercase public name matches the logic method name.
    return WFC.isBeingUsed(WorkFlowID, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool judgeSyn(System.String WorkFlowID, out System.String errMsg) {
    // judgeSyn forwards to SynPositionIsSame in the logic layer.
    return WFC.SynPositionIsSame(WorkFlowID, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool SearchWorkFlow(System.String userName, System.String searchKey, System.String searchValue, out System.String dataXml, out System.String errMsg) {
    return WFC.SearchWorkFlow(userName, searchKey, searchValue, out dataXml, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool GetUserName(System.String UserID, out System.String errMsg, out System.String dataXml) {
    // errMsg comes before dataXml here, unlike most other methods in this class.
    return WFC.GetUserName(UserID, out errMsg, out dataXml); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool IsUsedWorkFlowId(System.String workFlowId, out System.Boolean isUsed, out System.String errMsg) {
    // The return value and isUsed are separate outputs, both set by the logic layer.
    return WFC.IsUsedWorkFlowId(workFlowId, out isUsed, out errMsg); 
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool GetRestric(string FunctionID, out string dataXml, out string errMsg)
  {
    // The public GetRestric forwards to the lowercase getRestric.
    return WFC.getRestric(FunctionID, out dataXml, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool CopyWorkFlow(string workFlowID, string currentUser, out string dataXml, out string errMsg) {
    // currentUser passes through unchanged to CopyWorkFlow, and the copy's data comes back in
    // dataXml.
    return WFC.CopyWorkFlow(workFlowID, currentUser, out dataXml, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool GetDataSchemaFunID(int funID, out string dataXml, out string errMsg) {
    // The function ID is an integer here, while GetRestric takes its function ID as a string.
    return WFC.GetDataSchemaFunID(funID, out dataXml, out errMsg);
  }
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CanSetFirstAppUser(string workFlowId, out string errMsg) {
            // Only errMsg is returned beyond the flag, so the outcome of the check is the boolean
            // result.
            return WFC.CanSetFirstAppUser(workFlowId, out errMsg);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual bool SearchStation(string searchValue, out string dataXml, out string errMsg) {
    // The search value passes through unchanged, and results come back as XML in dataXml.
    return WFC.SearchStation(searchValue, out dataXml, out errMsg);
  }
}

} // workFlowConNameSpace
