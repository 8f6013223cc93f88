/*
 * Serves workflow-configuration requests that arrive as an XML body. ProcessRequest reads the
 * whole request stream into an XmlDocument, takes the text of its funName element and dispatches
 * to one handler method per operation name. Each handler reads its own elements from that document
 * and calls the workflow-configuration service, or the employee service, through the RoServer
 * field. It then writes a short plain-text result to the current response: usually "true" or a
 * failure word, sometimes an HTML fragment or text passed on from the service. The add and update
 * handlers first copy the document into the shared WFRNode or FSRNode field through the matching
 * convert method, then pass that field to the service, so conversion must come before the service
 * call within the same request.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Xml;
using MilaVan;
using MinoLix.OperateGUID;
using MinoLix.Util.Xml;

/// <summary>
/// Implements IRequiresSessionState, so ASP.NET makes session state available while the handler
/// runs. The methods shown never read context.Session; SearchWorkFlow and CopyWorkFlow find the
/// current user through a GUID element in the request instead.
/// </summary>
public class WorkFlowConHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Backs IsReusable. It starts false, which tells ASP.NET not to pool this instance, so the
    /// record fields below are filled and used within a single request unless the setter changes
    /// the flag.
    /// </summary>
    private bool _IsReusable = false;

    /// <summary>
    /// Gateway to the remote services: every service call below goes through WorkFlowConService()
    /// or GetEmpService() on this object.
    /// </summary>
    private WFAccessROServer RoServer = null;

    /// <summary>
    /// Workflow record that convertXmlToWFCNode fills and that AddWFC or UpDateWFC then hands to
    /// the service.
    /// </summary>
    private Your.Namespaces.Goes.Here.WFRecordStruct WFRNode = null;
    /// <summary>
    /// Flow-step record that convertXmlToFSRNode fills and that AddFSR or UpDateFSR then hands to
    /// the service.
    /// </summary>
    private Your.Namespaces.Goes.Here.FSRecordStruct FSRNode = null;

    /// <summary>
    /// Fixed first and last steps that AddWFC stamps with step numbers 1 and 2 for each new
    /// workflow; steps added later go through FSRNode instead.
    /// </summary>
    private Your.Namespaces.Goes.Here.FSRecordStruct startFSRNode = null;
    private Your.Namespaces.Goes.Here.FSRecordStruct endFSRNode = null;

    public bool IsReusable
    {
        get { return _IsReusable; }
        set { _IsReusable = value; }
    }

    /// <summary>
    /// Creates all four records up front, so the convert methods and AddWFC can set fields on them
    /// without null checks.
    /// </summary>
    public WorkFlowConHandler()
    {
        RoServer = new WFAccessROServer();
        WFRNode = new Your.Namespaces.Goes.Here.WFRecordStruct();
        FSRNode = new Your.Namespaces.Goes.Here.FSRecordStruct();
        this.startFSRNode = new Your.Namespaces.Goes.Here.FSRecordStruct();
        this.endFSRNode = new Your.Namespaces.Goes.Here.FSRecordStruct();
    }

    /// <summary>
    /// Reads the request body as text, parses it with XmlOperator.Load, and picks a handler from
    /// the funName element's text.
    /// </summary>
    public void ProcessRequest(HttpContext context)
    {
        System.Web.HttpRequest request = context.Request;
        System.Web.HttpResponse response = context.Response;
        System.Web.HttpApplicationState application = context.Application;
        System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream);
        XmlDocument dom = XmlOperator.Load(sr.ReadToEnd());
        string funname = XmlOperator.GetInnerText(dom, "funName");
        // Names are matched exactly and case-sensitively. For example, "AddWorkFlow" goes to
        // AddWFC, while "addworkflow" or a missing funName falls to the default branch, which
        // writes nothing and leaves the response empty.
        switch (funname)
        {
            case "AddWorkFlow":
                this.AddWFC(dom);
                break;
            case "UpDateWorkFlow":
                this.UpDateWFC(dom);
                break;
            case "DeleteWorkFlow":
                this.DeleteWFC(dom);
                break;
            case "ShowFlowStep":
                this.RetrieveFlowStep(dom);
                break;
            case "DeleteFlowStep":
                this.DeleteFSRNode(dom);
                break;
            case "AddFlowStep":
                this.AddFSR(dom);
                break;
            case "EditFlowStep":
                this.UpDateFSR(dom);
                break;
            case "EditStart":
                this.EditStart(dom);
                break;
            case "EditPost":
                this.EditPost(dom);
                break;
            case "getRestric":
                this.GetRestric(dom);
                break;
            case "positionDataToHtmlTable":
                this.PostDataToHtmlTable(dom);
                break;
            case "GetEmployByPostion":
                this.GetEmployByPostion(dom);
                break;
            case "SearchWorkFlow":
                this.SearchWorkFlow(dom);
                break;
            // This is the only handler that receives the HttpContext directly; the others write
            // through HttpContext.Current.
            case "GetIsUsedWorkFlow":
                this.GetIsUsedWorkFlow(dom, context);
                break;
            case "CopyWorkFlow":
                this.CopyWorkFlow(dom);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 获取工作流程是否使用过
    /// </summary>
    private void GetIsUsedWorkFlow(XmlDocument Document, HttpContext context)
    {
        string workFlowID = XmlOperator.GetInnerText(Document, "WorkFlowID");
        bool isUsed;
        string errMsg;
        // When the service call itself fails, its error text is written in place of a flag. The
        // client therefore sees "1" for a used workflow, "0" for an unused one, and any other text
        // for an error.
        if (RoServer.WorkFlowConService().IsUsedWorkFlowId(workFlowID, out isUsed, out errMsg))
        {
            if (isUsed)
            {
                context.Response.Write("1");
            }
            else
            {
                context.Response.Write("0");
            }
        }
        else
        {
            context.Response.Write(errMsg);
        }
    }

    /// <summary>
    /// Copies the workflow form onto the given record with a fixed element-to-field mapping and
    /// returns true only if every conversion succeeds. Text that Convert rejects throws, and the
    /// catch turns that into a false return; fields assigned before the failing element stay set on
    /// the record.
    /// </summary>
    private bool convertXmlToWFCNode(XmlDocument Document, Your.Namespaces.Goes.Here.WFRecordStruct WFONode, string errMsg)
    {
        try
        {
            string funname = XmlOperator.GetInnerText(Document, "funName");
            string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");
            WFONode.workFlowID = workFlowID;

            string workFlowName = XmlOperator.GetInnerText(Document, "workFlowNameInfo");

            WFONode.workFLowName = workFlowName;

            string SignFLowFlag = XmlOperator.GetInnerText(Document, "startFlag");

            // Convert.ToBoolean accepts only "True" or "False" in any letter case. For example,
            // "1" throws FormatException here, and the whole conversion returns false.
            WFONode.startAndStopFlag = Convert.ToBoolean(SignFLowFlag);

            string funcid = XmlOperator.GetInnerText(Document, "funIDinfo");

            WFONode.funcationID = funcid;

            string numRestriction = XmlOperator.GetInnerText(Document, "numRestriction");

            WFONode.numRestriction = numRestriction;

            string restriction = XmlOperator.GetInnerText(Document, "strRestriction");

            WFONode.strRestriction = restriction;

            double minvalue = Convert.ToDouble(XmlOperator.GetInnerText(Document, "minValue"));

            WFONode.minValue = minvalue;

            double maxvalue = Convert.ToDouble(XmlOperator.GetInnerText(Document, "maxValue"));

            WFONode.maxValue = maxvalue;

            string restrictContent = XmlOperator.GetInnerText(Document, "strResContent");

            WFONode.restrictText = restrictContent;

            string chargeMan = XmlOperator.GetInnerText(Document, "chargeMan");

            WFONode.chargeMan = chargeMan;

            string recoderDate = XmlOperator.GetInnerText(Document, "recordDate");

            // recordDate is also parsed with the current culture's date rules, so the client's
            // date format must match the server's culture.
            WFONode.recordDate = Convert.ToDateTime(recoderDate);

            string permitUsePost = XmlOperator.GetInnerText(Document, "permitUsePost");

            WFONode.permitUsePost = permitUsePost;

            string postName = XmlOperator.GetInnerText(Document, "InvolvePost");

            WFONode.flowInvolvePost = postName;

            string explantion = XmlOperator.GetInnerText(Document, "explanation");

            WFONode.explanation = explantion;

            // compResFlag follows the same rule as startFlag: only "true" or "false" text
            // converts.
            bool useComplexRestriction = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "compResFlag"));

            WFONode.useComplexRestriction = useComplexRestriction;

            string workType = XmlOperator.GetInnerText(Document, "workType");

            WFONode.workFlowType = workType;

            string complexRestrictionName = XmlOperator.GetInnerText(Document, "compResName");

            WFONode.complexRestrictionName = complexRestrictionName;

            string complexRestrictionContent = XmlOperator.GetInnerText(Document, "compResContent");

            WFONode.complexRestrictionText = complexRestrictionContent;

            return true;
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            return false;

        }

    }


    /// <summary>
    /// Fills the flow-step record from the document one element at a time, in the same style as
    /// convertXmlToWFCNode. Any conversion failure ends in the catch with a false return, and the
    /// record keeps whatever was assigned before the failing element.
    /// </summary>
    private bool convertXmlToFSRNode(XmlDocument Document, Your.Namespaces.Goes.Here.FSRecordStruct FSRNode, string errMsg)
    {
        try
        {

            string funname = XmlOperator.GetInnerText(Document, "funName");

            // The step number must be integer text. For example, "3" gives 3, while non-numeric
            // text throws before any field of the record is set.
            int flowStepID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "FlowStepIDInfo"));

            FSRNode.flowStepID = flowStepID;
            string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");

            FSRNode.workFlowID = workFlowID;
            string examinationType = XmlOperator.GetInnerText(Document, "CheckInfo");

            FSRNode.examinationType = examinationType;
            string flowStepName = XmlOperator.GetInnerText(Document, "NodeNameinfo");
            // Only the ordinary space character is stripped, so "Dept Check" is stored as
            // "DeptCheck", while tabs or full-width spaces stay in the name.
            FSRNode.flowStepName = flowStepName.Replace(" ", "");//流程节点名称;
            string flowStepType = XmlOperator.GetInnerText(Document, "NodeClassInfo");

            FSRNode.flowStepType = flowStepType;

            string examinationPostID = XmlOperator.GetInnerText(Document, "CheckPostID");

            FSRNode.examinationPostID = examinationPostID;

            string examinationPostName = XmlOperator.GetInnerText(Document, "CheckPostName");

            FSRNode.examinationPostName = examinationPostName;

            // The four notification flags below each need "true" or "false" text. One bad flag
            // fails the whole conversion.
            bool submitByEMail = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "subByEmail"));

            FSRNode.submitByEMail = submitByEMail;

            bool submitByMsg = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "subByMsg"));

            FSRNode.submitByMsg = submitByMsg;

            bool replayByEmail = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "repByEmail"));

            FSRNode.replyByEMail = replayByEmail;

            bool replayByMsg = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "repByMsg"));

            FSRNode.replyByMsg = replayByMsg;

            int exeCondition = Convert.ToInt32(XmlOperator.GetInnerText(Document, "exeCondition"));

            FSRNode.executeCondition = exeCondition;

            int synNodeID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "SynNodeID"));

            FSRNode.synFlowStep = synNodeID;

            bool paraCheck = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "paraCheck"));

            FSRNode.paraExamination = paraCheck;

            string notifyPost = XmlOperator.GetInnerText(Document, "NotifyPost");

            FSRNode.NotifyPostID = notifyPost;

            bool seekOpionFlag = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "SeekOpion"));

            FSRNode.seekOpnionFlag = seekOpionFlag;

            int appMootLimit = Convert.ToInt32(XmlOperator.GetInnerText(Document, "appMootLimit"));

            FSRNode.appMootLimit = appMootLimit;

            bool isModifyRecode = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isModifyRecord"));

            FSRNode.isModifyRecode = isModifyRecode;

            // isFirstApp is read only when the configured workflow translation mode equals that
            // one enum value. In every other mode the element is ignored and IsFirstApp keeps
            // whatever value the record already held.
            if (MinoLix.Translate.WorkFlowTranslateVer.GetTranslateWorkFlow() == MinoLix.Translate.WorkFlowTranslateVer.EMTransferPageControlls.LanneTixWorkFlow)
            {
                bool isFirstApp = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isFirstApp"));
                FSRNode.IsFirstApp = isFirstApp;
            }

            string appState = XmlOperator.GetInnerText(Document, "appState");
            FSRNode.AppState = appState;

            bool isPositionApp = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isPositionApp"));
            FSRNode.IsPositionApp = isPositionApp;

            bool IsCanChangeFlow = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isCanChangeFlow"));
            FSRNode.IsCanChangeFlow = IsCanChangeFlow;

            bool IsCanAgainst = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isCanAgainst"));
            FSRNode.IsCanAgainst = IsCanAgainst;

            // isMoveAppPerson is read before isInsertAppNode but assigned after it. The order does
            // not matter, because each field is set from its own local variable.
            bool isMoveAppPerson = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isMoveAppPerson"));

            bool moveInsertAppNode = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isInsertAppNode"));

            FSRNode.isInsertAppNode = moveInsertAppNode;

            FSRNode.isMoveAppPerson = isMoveAppPerson;

            bool isModifyMootNodePost = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isModifyMootNode"));

            FSRNode.IsModifyMootNodePost = isModifyMootNodePost;

            bool isChangeFreeWF = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isChangeFreeWF"));
            FSRNode.isChangeFreeWF = isChangeFreeWF;

            // These three use int.Parse rather than Convert.ToInt32, so a null text throws
            // ArgumentNullException instead of becoming 0. Either way, the catch returns false.
            FSRNode.AppDepArea = int.Parse(XmlOperator.GetInnerText(Document, "AppDepArea"));
            FSRNode.AppDepType = int.Parse(XmlOperator.GetInnerText(Document, "AppDepType"));
            FSRNode.RefSourceField = XmlOperator.GetInnerText(Document, "AppRefField");
            FSRNode.RefSourceMode = int.Parse(XmlOperator.GetInnerText(Document, "AppRefMode"));

            return true;
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            return false;

        }
    }

    /// <summary>
    /// Creates a workflow together with its start and end steps. The form is converted first, and
    /// the two fixed steps take the converted workFlowID. The workflow is added next, and the steps
    /// are added only when that call leaves errMsg empty.
    /// </summary>
    protected void AddWFC(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";

        if (this.convertXmlToWFCNode(Document, WFRNode, errMsg))
        {
            // The step numbers are fixed. For workFlowID "WF01", the service receives step (WF01,
            // 1) as the start node and (WF01, 2) as the end node.
            this.startFSRNode.flowStepID = 1;
            this.startFSRNode.flowStepName = "开始";
            this.startFSRNode.flowStepType = "开始节点";
            this.startFSRNode.workFlowID = this.WFRNode.workFlowID;
            this.endFSRNode.flowStepID = 2;
            this.endFSRNode.flowStepName = "结束";
            this.endFSRNode.flowStepType = "结束节点";
            this.endFSRNode.workFlowID = this.WFRNode.workFlowID;

            try
            {
                this.RoServer.WorkFlowConService().AddWorkFlow(this.WFRNode, out  errMsg);

                // An empty errMsg after AddWorkFlow is the success signal here. With a non-empty
                // one, no steps are added and nothing is written.
                if (errMsg == "")
                {
                    // The start step is added before the end step, and "true" is written after
                    // both calls return.
                    this.RoServer.WorkFlowConService().AddFlowStep(this.startFSRNode, out  errMsg);
                    this.RoServer.WorkFlowConService().AddFlowStep(this.endFSRNode, out  errMsg);
                    result = "true";
                    HttpContext.Current.Response.Write(result);

                }

            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }

    }

    /// <summary>
    /// Updates an existing workflow from the same form fields AddWFC reads, without touching its
    /// steps. WFRNode carries the workFlowIDinfo value to the service along with the new field
    /// values.
    /// </summary>
    protected void UpDateWFC(XmlDocument Document)
    {
        string result = "";

        string errMsg = "";
        if (this.convertXmlToWFCNode(Document, WFRNode, errMsg))
        {


            try
            {
                this.RoServer.WorkFlowConService().UpDateWorkFlow(this.WFRNode, out  errMsg);

                if (errMsg == "")
                {
                    result = "true";
                    HttpContext.Current.Response.Write(result);
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "false";
            HttpContext.Current.Response.Write(result);
        }

    }

    /// <summary>
    /// Deletes a workflow identified only by its workFlowIDinfo element, so no form conversion is
    /// needed.
    /// </summary>
    protected void DeleteWFC(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string workFlowIDInfo = XmlOperator.GetInnerText(Document, "workFlowIDinfo");


        // When the ID text is null, no service call is made and a failure word is written.
        if (workFlowIDInfo != null)
        {
            try
            {
                this.RoServer.WorkFlowConService().DeleteWorkFlow(workFlowIDInfo, out errMsg);


                if (errMsg == "")
                {
                    result = "true";
                    HttpContext.Current.Response.Write(result);
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }

    }

    /// <summary>
    /// Renders a workflow's steps as an HTML table. The service returns the steps as dataset XML,
    /// DSXmlConvertor turns that into a DataSet, and WorkFlowEMGridCreator lays it out at the width
    /// and height the client sent.
    /// </summary>
    protected void RetrieveFlowStep(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string WFContent = "";
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");
        // width and height must be integer text. They are converted before the try block, so a
        // conversion error here is not caught by this method.
        var fixwidth = Convert.ToInt32(XmlOperator.GetInnerText(Document, "width"));
        var fixheight = Convert.ToInt32(XmlOperator.GetInnerText(Document, "height"));

        if (workFlowID != null)
        {
            try
            {
                bool RetrieveFlag = this.RoServer.WorkFlowConService().RetrieveFlowStep(out WFContent, out errMsg, workFlowID);

                // On success the response is HTML rather than "true", so the client tells the two
                // outcomes apart by the literal "false".
                if (RetrieveFlag)
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(WFContent);
                    WorkFlowEMGridCreator workFlowEMGrid = new WorkFlowEMGridCreator();
                    var emgrid = workFlowEMGrid.FixedWFStepEMGrid(ds, fixwidth, fixheight);
                    result = emgrid.GetContentTableHtml();
                    HttpContext.Current.Response.Write(result);
                }
                else
                {
                    result = "false";
                    HttpContext.Current.Response.Write(result);
                }



            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }




    }

    /// <summary>
    /// Removes one step, identified by the pair of workflow ID and step number. This handler relies
    /// on the service's boolean result rather than errMsg, and it logs exceptions at debug level
    /// through NLog.
    /// </summary>
    protected void DeleteFSRNode(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");
        // The element name here is flowStepIDinfo with a lower-case first letter, unlike
        // FlowStepIDInfo read by the step conversion. XML names are case-sensitive, so the two are
        // different elements.
        int FLowStepID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "flowStepIDinfo"));

        try
        {

            if (this.RoServer.WorkFlowConService().DeleteFlowStep(workFlowID, FLowStepID, out errMsg))
            {
                result = "true";
            }
            else
            {
                result = "fasle";
            }

            HttpContext.Current.Response.Write(result);

        }
        catch (Exception ex)
        {
            NLog.LogManager.GetCurrentClassLogger().Debug((ex));
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }



    }

    /// <summary>
    /// Adds one step built from the form by convertXmlToFSRNode; the fixed start and end steps come
    /// from AddWFC instead.
    /// </summary>
    protected void AddFSR(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";

        if (this.convertXmlToFSRNode(Document, FSRNode, errMsg))
        {

            string ExaminationPostID = XmlOperator.GetInnerText(Document, "CheckInfo");

            string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");

            int flowStepID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "FlowStepIDInfo"));

            try
            {
                // Success is judged by an empty errMsg, as in AddWFC.
                this.RoServer.WorkFlowConService().AddFlowStep(this.FSRNode, out  errMsg);

                if (errMsg == "")
                {
                    result = "true";
                    HttpContext.Current.Response.Write(result);

                }

            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }



    }

    /// <summary>
    /// Updates a step from the same fields AddFSR reads. The record sent to the service carries
    /// FlowStepIDInfo and workFlowIDinfo along with the new values.
    /// </summary>
    protected void UpDateFSR(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";

        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");

        string ExaminationPostID = XmlOperator.GetInnerText(Document, "CheckInfo");

        int flowStepID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "FlowStepIDInfo"));

        if (this.convertXmlToFSRNode(Document, FSRNode, errMsg))
        {
            try
            {
                this.RoServer.WorkFlowConService().UpdateFlowStep(this.FSRNode, out  errMsg);

                if (errMsg == "")
                {
                    result = "true";
                    HttpContext.Current.Response.Write(result);
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                result = "false";
                HttpContext.Current.Response.Write(result);
            }

        }
        else
        {
            result = "fasle";
            HttpContext.Current.Response.Write(result);
        }

    }

    /// <summary>
    /// Switches a workflow on or off. isBeingUsed is asked first, and ModifyStartAndStop runs only
    /// when it returns true; otherwise "false" is written and nothing changes.
    /// </summary>
    protected void EditStart(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");
        // StartAndStopInfo must be "true" or "false" text. Because this conversion runs before the
        // try block, other text throws out of this method.
        bool isStart = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "StartAndStopInfo"));

        try
        {
            if (this.RoServer.WorkFlowConService().isBeingUsed(workFlowID, out errMsg))
            {
                this.RoServer.WorkFlowConService().ModifyStartAndStop(workFlowID, isStart, out errMsg);

                if (errMsg == "")
                {
                    result = "true";
                    HttpContext.Current.Response.Write(result);
                }
                else
                {
                    // Unlike most handlers here, a service error is passed to the client word for
                    // word instead of a fixed failure word.
                    result = errMsg;
                    HttpContext.Current.Response.Write(result);
                }

            }
            else
            {
                result = "false";
                HttpContext.Current.Response.Write(result);
            }


        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            result = "false";
            HttpContext.Current.Response.Write(result);
        }


    }

    /// <summary>
    /// Replaces a workflow's permitted posts with the pValueInfo text through ModifyPermitUsePost.
    /// The value is passed on as sent, without being parsed here.
    /// </summary>
    protected void EditPost(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");
        string pValue = XmlOperator.GetInnerText(Document, "pValueInfo");

        try
        {
            this.RoServer.WorkFlowConService().ModifyPermitUsePost(workFlowID, pValue, out errMsg);

            if (errMsg == "")
            {
                result = "true";
                HttpContext.Current.Response.Write(result);
            }
            else
            {

                result = "fasle";
            }
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            result = "false";
            HttpContext.Current.Response.Write(result);
        }

    }

    /// <summary>
    /// Returns the restriction text the service holds for a function ID. A service failure or an
    /// exception both yield an empty body, which the client cannot tell apart from an empty
    /// restriction.
    /// </summary>
    protected void GetRestric(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string WFContent = "";
        string funID = XmlOperator.GetInnerText(Document, "funID");

        try
        {

            // WFContent is filled by the service only on this path. The "" it starts with is not
            // written when the call fails, because result is reset instead.
            if (this.RoServer.WorkFlowConService().GetRestric(funID, out WFContent, out errMsg))
            {
                result = WFContent.ToString();
            }
            else
            {
                result = "";
            }
        }
        catch (Exception ex)
        {
            ex.ToString();

            result = "";
        }

        HttpContext.Current.Response.Write(result);
    }

    /// <summary>
    /// Asks the service for a workflow's involved posts, passing the workflow table name and its
    /// involved-post-number column name as literals along with this workflow ID.
    /// </summary>
    protected void PostDataToHtmlTable(XmlDocument Document)
    {
        string result = "";
        string errMsg = "";
        string WFContent = "";
        string columns = "";
        string pValue = "";
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowIDinfo");

        try
        {
            bool flag = this.RoServer.WorkFlowConService().RetrieveUsePost("工作流程表", "流程涉及岗位编号",
                                                                           workFlowID, null, out columns, out pValue,
                                                                           out errMsg);

            if (flag)
            {
                // The two outputs are joined with a pipe. For example, columns "A,B" and pValue
                // "P1" give "A,B|P1".
                result = columns.ToString() + "|" + pValue.ToString();
            }
            else
            {
                result = "";
            }
        }
        catch (Exception)
        {

            result = "";
        }

        HttpContext.Current.Response.Write(result);
    }

    /// <summary>
    /// Lists the employees of one position as HTML rows. A header row holds post name, department
    /// name, employee number and name, followed by one row per DataRow of the first table. The
    /// output contains only tr elements, with no table element around them.
    /// </summary>
    public void GetEmployByPostion(XmlDocument Document)
    {
        string msg, errMsg;

        string postionID = XmlOperator.GetInnerText(Document, "postionID");

        bool falg = this.RoServer.GetEmpService().GetEmpByPostionID(postionID, out msg, out errMsg);

        StringBuilder sb = new StringBuilder();

        if (falg)
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(msg);
            sb.Append(
                "<tr style=\"text-align: center; font-size: 12px; background-color: #6A93D5; border-collapse: collapse;color: White; height: 20px;\"><td>岗位名称</td>");
            sb.Append("<td>部门名称</td><td>员工编号</td><td>姓名</td></tr>");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sb.Append("<tr>");
                // Each cell is HtmlEncoded, so a value such as "<b>" shows as literal text rather
                // than markup. Convert.ToString turns DBNull into an empty string.
                sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["岗位名称"])) + "</td>");
                sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["部门名称"])) + "</td>");
                sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["员工编号"])) + "</td>");
                sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["姓名"])) + "</td>");
                sb.Append("</tr>");
            }

           
           
        }
        // When the service fails, the StringBuilder is still empty, so the body is empty.
        HttpContext.Current.Response.Write(sb.ToString());
    }

    /// <summary>
    /// Shows the workflows the service returns for the current user. The GUID element is resolved
    /// through EMLoaderGUID to the session's user ID. Then type "search" filters by searchKey and
    /// searchValue, while any other type, including a missing one, lists them through
    /// RetrieveWorkFlow.
    /// </summary>
    public void SearchWorkFlow(XmlDocument Document)
    {
        string msg, errMsg;
        string result = "";
        string type = XmlOperator.GetInnerText(Document, "type");
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = XmlOperator.GetInnerText(Document, "GUID");
        loader.LoadGUID();
        string userName = loader.EMSessionBaseInfo.CurrentUserID; //当前登录用户，取自页面GUID对应的会话
        // This empty DataSet is the fallback, so a failed service call still passes a DataSet, one
        // with no tables, to the grid builder.
        DataSet ds = new DataSet();
        if (type == "search")
        {
            string searchKey = XmlOperator.GetInnerText(Document, "searchKey");
            string searchValue = XmlOperator.GetInnerText(Document, "searchValue");
            var isSucess = RoServer.WorkFlowConService().SearchWorkFlow(userName, searchKey, searchValue, out msg, out errMsg);
            if (isSucess)
            {
                ds = DSXmlConvertor.GetDSFromXml(msg);
            }
        }
        else
        {
            if (this.RoServer.WorkFlowConService().RetrieveWorkFlow(userName, out msg, out errMsg))
            {
                ds = DSXmlConvertor.GetDSFromXml(msg);
            }
        }
        EMGridDisplyWorkFlow newApp = new EMGridDisplyWorkFlow();
        // The grid size is fixed at 1600 by 300 here, unlike RetrieveFlowStep, which takes its
        // size from the request.
        EMGrid emGrid = newApp.GetMainEMGrid(ds, 1600, 300);
        result = emGrid.GetContentTableHtml();
        HttpContext.Current.Response.Write(result);

    }

    /// <summary>
    /// Copies a workflow on behalf of the user found through the GUID, the same way SearchWorkFlow
    /// finds it. The value CopyWorkFlow returns is written through Response.Write, while msg and
    /// errMsg are not sent.
    /// </summary>
    private void CopyWorkFlow(XmlDocument Document)
    {
        string workFlowID = XmlOperator.GetInnerText(Document, "workFlowID");
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = XmlOperator.GetInnerText(Document, "GUID");
        loader.LoadGUID();
        string userID = loader.EMSessionBaseInfo.CurrentUserID; //当前登录用户，取自页面GUID对应的会话
        string msg, errMsg;
        var copyResult = RoServer.WorkFlowConService().CopyWorkFlow(workFlowID, userID, out msg, out errMsg);
        HttpContext.Current.Response.Write(copyResult);
    }
}
