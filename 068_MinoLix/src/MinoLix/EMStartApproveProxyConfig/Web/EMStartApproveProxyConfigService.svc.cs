/*
 * Exposes approval proxy and reminder configuration operations as a WCF service. Almost every
 * operation creates a new EMWFApproveProxyConfigBLL and returns its result for the same arguments,
 * so the class holds no state between calls. GetBusinessData chooses between two business layer
 * overloads depending on whether a flow image name is given. GetDateTimeFieldListByFuncId instead
 * queries the DateTime columns of a module through FuncModuleDAO and returns them as XML, or an
 * empty string when there are none.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace MinoLix.EMStartApproveProxyConfig.Web
{
     /// <summary>
     /// Allowed means the service can run either with or without ASP.NET compatibility mode,
     /// depending on how the host is configured.
     /// </summary>
     [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class EMStartApproveProxyConfigService : IEMStartApproveProxyConfigService
    {
        /// <summary>
        /// A new business object is created for each call, so nothing is cached or shared between
        /// requests.
        /// </summary>
        public string GetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetRemindConfigXML(SourceID, FuncationID);
        }
        public string GetRemindConfigByID(string Guid)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetRemindConfigXMLById(Guid);
        }
        /// <summary>
        /// Returns the business layer's integer result unchanged; its meaning is defined by
        /// SaveRecordRemindConfig.
        /// </summary>
        public int SetRemindConfig(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SaveRecordRemindConfig(strxml);
        }
        /// <summary>
        /// The arguments are forwarded in their declared order, with the priority ID first and the
        /// function ID second.
        /// </summary>
        public string GetRemindConfigByFuncIDAndPriID(string pricid, int functioid)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetDataByFuncIDAndPriID(pricid, functioid);
        }
        public int SetModuleData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetModuleData(strxml);
        }
        public string GetSysModuleList()
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetSysModuleList();
        }
        public string GetPost(string PostID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetPost(PostID);
        }
        public string GetDepartment(string DepartmentID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetDepartment(DepartmentID);
        }
        public string GetAllUserPopeDom(string strWhere)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetAllUserPopeDom(strWhere);
        }
        public string GetViewDateField(string viewname)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetViewDateField(viewname); ;
        }
        public string GetSysModuleListById(int funcid)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetSysModuleListById(funcid);
        }
        /// <summary>
        /// Reads the reminder configuration XML by function ID, so it takes the ID as a string
        /// rather than as an int.
        /// </summary>
        public string TALRONEXGetData(string Funid)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetRemindConfigXMLByFuncId(Funid);
        }
        public int TALRONEXSetData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetPropertyData(strxml);
        }
        public int TALRONEXDeleteData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().DeleteData(strxml);
        }
        /// <summary>
        /// Delegates to ActiviateConfig with the XML unchanged.
        /// </summary>
        public int TALRONEXActivate(string xml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().ActiviateConfig(xml);
        }
        public string GetDataTableFieldData(string FunId)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetDataTableFieldData(FunId);
        }
        public string GetBusinessDetialData(string NodeID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBusinessDetialData(NodeID);
        }
        public string GetBusinessDetialDatabyFlowID(string FlowID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBusinessDetialDatabyFlowID(FlowID);
        }
        public string GetBusinessData(string FlowImageName)
        {
            // A null, empty or whitespace-only name selects the parameterless overload; any other
            // name is passed on as given.
            if (string.IsNullOrWhiteSpace(FlowImageName))
            {
                return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBusinessData();
            }
            else
            {
                return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBusinessData(FlowImageName);
            }
        }
        public string GetBusinessDataById(string id)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBusinessDataById(id);
        }
        public int SetBusinessDetialData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetBusinessDetialData(strxml);
        }
        public int SetBusinessData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetBusinessData(strxml);
        }
        public int DeleteBusinessData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().DeleteBusinessData(strxml);
        }
        public int DeleteBusinessDetialData(string NodeID)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().DeleteBusinessDetialData(NodeID);
        }
        /// <summary>
        /// Both the node text and the XML are passed through to the business layer as given.
        /// </summary>
        public int SetBusinessDetialDataAfterSave(string dtNode, string xml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetBusinessDetialDataAfterSave(dtNode, xml);
        }
        /// <summary>
        /// The flag is forwarded with the flow ID; what true or false sets is decided by the
        /// business layer's UpdateStatus.
        /// </summary>
        public int UpdateStatus(string FlowID,bool bFlag)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().UpdateStatus(FlowID,bFlag);
        }
        /// <summary>
        /// 根据FancId获取字段是时间类型的
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns>返回当前模块的时间类型字段列表XML</returns>
        public string GetDateTimeFieldListByFuncId(int funcId)
        {
            // Asks the module DAO only for columns of the DateTime data type belonging to this
            // function.
            System.Data.DataSet ds = new MinoLix.BaseBusiness.FuncModuleDAO().GetColumnListByFuncId(funcId, MinoLix.BaseBusiness.DataType.DateTime);
            // With no rows the result is an empty string rather than an empty XML document, so
            // callers must handle both forms.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Saves the approval proxy data from the XML and returns the business layer's integer
        /// result.
        /// </summary>
        public int SetApproveProxyData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().SetApproveProxyData(strxml);
        }
        public string GetBeginApproveConfigData(string StrWhere)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().GetBeginApproveConfigData(StrWhere);
        }
        public int DeleteBeginApproveConfigData(string strxml)
        {
            return new MinoLix.EMWFApproveProxyConfig.Web.WebBll.EMWFApproveProxyConfigBLL().DeleteBeginApproveConfigData(strxml);
        }
    }
}
