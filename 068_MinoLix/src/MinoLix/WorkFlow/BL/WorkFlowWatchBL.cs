/*
 * Business layer for workflow monitoring, built on the IWorkFlowWatch service obtained from
 * AccessROServer in the constructor. DoProcess dispatches a request XML on its operatorWay
 * element. Several update operations then rebuild the approval-record grid and return its HTML.
 * The dsXml and err fields are overwritten by each service call and shared between methods.
 */
namespace MinoLix.WorkFlow.BL
{
    using MilaVan;
    using EMPopedomQueryBuilderLib;
    using System;
    using System.Data;
    using System.Security;
    using System.Xml;
    using Your.Namespaces.Goes.Here;
    using MinoLix.Util.DS;
    using MinoLix.Util.Xml;

    public class WorkFlowWatchBL
    {
        private IWorkFlowWatch iwf;
        private string dsXml = "";
        private string err = "";
        private AccessROServer roServer;

        public WorkFlowWatchBL()
        {
            this.roServer = new AccessROServer();
            this.iwf = this.roServer.WorkFlowWatchService();
        }

        /// <summary>
        /// The result type depends on the operation: a bool, grid HTML, a DataSet XML string, or
        /// "OK"/"ERRMSG". An unknown or missing operatorWay returns true without calling the
        /// service.
        /// </summary>
        public object DoProcess(string xml)
        {
            XmlDocument oDoc = XmlOperator.Load(xml);
            string innerText = XmlOperator.GetInnerText(oDoc, "operatorWay");
            object result = true;
            switch (innerText)
            {
                case "updateRunStatus":
                    // The service's error text lands in err but is not returned to the caller.
                    result = this.iwf.UpdateRunStatus(xml, out this.err);
                    break;

                case "updateApproveRecord":
                    result = this.UpdateApproveRecordGrid(oDoc, xml);
                    break;

                // UpdateApproveTime and UpdateEditTime both send the whole XML to UpdateTimeLimit;
                // the grid is rebuilt only when that succeeds.
                case "UpdateApproveTime":
                    if (this.iwf.UpdateTimeLimit(xml, out this.err))
                    {
                        result = this.UpdateApproveRecordGrid(oDoc, xml);
                        break;
                    }
                    result = false;
                    break;

                case "UpdateEditTime":
                    if (this.iwf.UpdateTimeLimit(xml, out this.err))
                    {
                        result = this.UpdateApproveRecordGrid(oDoc, xml);
                        break;
                    }
                    result = false;
                    break;

                case "UpdateUser":
                    if (this.UpdateApproveUser(xml))
                    {
                        result = this.UpdateApproveRecordGrid(oDoc, xml);
                        break;
                    }
                    result = false;
                    break;

                case "GetApplyChangeContent":
                    if (this.iwf.GetAppChangeApplication(xml, out this.dsXml, out this.err))
                    {
                        result = this.dsXml;
                        break;
                    }
                    result = false;
                    break;

                case "RejectAppChange":
                    if (this.RejectAppChange(oDoc))
                    {
                        result = "OK";
                        break;
                    }
                    result = "ERRMSG";
                    break;
            }
            return result;
        }

        public DataSet GetApproveModuleList()
        {
            this.iwf.GetApproveModuleList(out this.dsXml, out this.err);
            return DSXmlConvertor.GetDSFromXml(this.dsXml);
        }

        /// <summary>
        /// The xml is passed unchanged to GetApproveRecords as the query. The grid is read-only and
        /// keyed on 编号, several id and bookkeeping columns are hidden, and Create runs only after
        /// all settings are applied.
        /// </summary>
        public EMGrid GetFlowApproveRecordGrid(int width, int height, string xml)
        {
            this.iwf.GetApproveRecords(xml, out this.dsXml, out this.err);
            DataSet sourceData = DSXmlConvertor.GetDSFromXml(this.dsXml);
            EMGrid grid = new EMGrid {
                ID = "ApproveRecordGrid",
                SourceData = sourceData,
                Width = width,
                ContentHeight = height,
                IsEditGrid = false,
                ClientInstanceName = "ApproveRecordGrid",
                KeyFieldName = "编号",
                ZebraCrossing = false
            };
            // ControlHeadStyleSet is indexed by the column names of the returned records.
            grid.ControlHeadStyleSet["编号"].Visible = false;
            grid.ControlHeadStyleSet["岗位编号"].Visible = false;
            grid.ControlHeadStyleSet["来源编号"].Visible = false;
            grid.ControlHeadStyleSet["功能编号"].Visible = false;
            grid.ControlHeadStyleSet["责任人"].Visible = false;
            grid.ControlHeadStyleSet["审批人编号"].Visible = false;
            grid.ControlHeadStyleSet["提交目的"].Visible = false;
            grid.ControlHeadStyleSet["提交时间"].Visible = false;
            grid.ControlHeadStyleSet["审批人代理标志"].Visible = false;
            // 0x41 is a width of 65.
            grid.ControlHeadStyleSet["步骤编号"].Width = 0x41;
            grid.ControlHeadStyleSet["审批时间"].Width = 120;
            grid.ControlHeadStyleSet["审批时限"].Width = 120;
            grid.ControlHeadStyleSet["修改时限"].Width = 120;
            grid.ControlHeadStyleSet["审批工时"].Width = 60;
            grid.ControlHeadStyleSet["修改工时"].Width = 60;
            grid.ControlHeadStyleSet["审批人姓名"].Width = 70;
            grid.ControlHeadStyleSet["流程步骤状态"].Width = 90;
            grid.ControlHeadStyleSet["流程类型"].Width = 80;
            grid.ControlHeadStyleSet["审批结果"].Width = 0x41;
            grid.IsEditGrid = false;
            grid.IsAppendDbClick = false;
            grid.Create();
            return grid;
        }

        /// <summary>
        /// By default the search matches 流程实例编号 equal to 1. In "remind" mode it instead filters on
        /// function number gnid, source number sourceId and 运行状态 equal to 变更审批. Results come from
        /// 流程实例视图, 20 records per page, ordered by 来源编号 descending. Page 1 is returned, with
        /// Pagecount and strFindGUID set from the search.
        /// </summary>
        public DataSet GetFlowApproveRecordGridDS(int gnid, string sourceId, string strGuid, string strExeMode, out int Pagecount, out string strFindGUID)
        {
            DataSet data = new DataSet();
            Pagecount = 1;
            strFindGUID = "";
            string strXml = "<SearchXml><XFieldName>流程实例编号</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>1</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
            if (strExeMode == "remind")
            {
                strXml = "<SearchXml>";
                strXml = strXml + string.Format("<XFieldName>功能编号</XFieldName><XOperator>Equal</XOperator><XDataType>int</XDataType><XConditionValue>{0}</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis>", gnid);
                // SecurityElement.Escape keeps characters such as < and & in sourceId from
                // breaking the condition XML.
                strXml = strXml + string.Format("<XFieldName>来源编号</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>{0}</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis>", SecurityElement.Escape(sourceId));
                strXml = strXml + "<XFieldName>运行状态</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>变更审批</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis>";
                strXml = strXml + "</SearchXml>";
            }
            EMSessionNotFunId id = new EMSessionNotFunId {
                FindCondition = strXml,
                DataViewName = "流程实例视图",
                LoadRecordNumber = 20,
                OldGUID = strGuid,
                KeyFieldName = "流程实例编号",
                OutSearchFieldList = "流程实例编号,责任人姓名,来源类型,来源编号,当前审批人姓名,运行状态,提交时间,终审时间,最终结论",
                OrderByFieldList = "<root><XFieldName>来源编号</XFieldName><XOrder>desc</XOrder></root>"
            };
            id.OrderByFieldList = "<root><XFieldName>来源编号</XFieldName><XOrder>desc</XOrder></root>";
            // The search GUID is produced from the configured conditions and then used to fetch
            // page 1.
            strFindGUID = id.GetSearchGUID();
            WebControlEMGridOp op = new WebControlEMGridOp();
            string errorString = "";
            return op.GetEMGridData(strFindGUID, 1, out Pagecount, out errorString);
        }

        /// <summary>
        /// Reads the reject id, reason, instance id and approval-record id from the request; the
        /// service's reVal output is discarded.
        /// </summary>
        public bool RejectAppChange(XmlDocument oDoc)
        {
            string reVal = "";
            string innerText = XmlOperator.GetInnerText(oDoc, "rejectID");
            string say = XmlOperator.GetInnerText(oDoc, "rejectSay");
            string sourceID = XmlOperator.GetInnerText(oDoc, "instanceID");
            string approveRecordID = XmlOperator.GetInnerText(oDoc, "approveRecordID");
            return this.iwf.RejectAppChange(innerText, say, sourceID, approveRecordID, out reVal);
        }

        /// <summary>
        /// Convert.ToInt32 yields 0 for a missing (null) width or height and throws on non-numeric
        /// text.
        /// </summary>
        public string UpdateApproveRecordGrid(XmlDocument oDoc, string xml)
        {
            int width = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "width"));
            int height = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "height"));
            EMGrid grid = this.GetFlowApproveRecordGrid(width, height, xml);
            return grid.GetContentTableHtml();
        }

        public bool UpdateApproveUser(string xml)
        {
            return this.iwf.UpdateApproveUser(xml, out this.err);
        }
    }
}
