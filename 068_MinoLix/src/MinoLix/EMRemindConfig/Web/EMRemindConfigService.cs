/*
 * Exposes a WCF service whose operations mostly create a new EMRemindConfigBLL and pass their
 * arguments straight through to it. Data travels as strings, mostly XML, and the write operations
 * return whatever integer the BLL returns. Because every call builds its own BLL object, calls
 * carry no state between them and can come in any order. GetBusinessData is the only operation
 * that picks between two BLL overloads. GetDateTimeFieldListByFuncId skips the BLL: it queries
 * FuncModuleDAO and turns the DataSet into XML itself.
 */
using System;
using System.ServiceModel;
using MinoLix.EMRemindConfig.Web.WebBll;
using System.Data;
using MinoLix.Util.Xml;
using System.ServiceModel.Activation;
using MinoLix.EMRemindConfig.Web.WebDal;
using MinoLix.Util.DS;
using MinoLix.BaseBusiness;

namespace MinoLix.EMRemindConfig.Web
{
    /// <summary>
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode; it
    /// neither requires it nor rejects it.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class EMRemindConfigService : IEMRemindConfigService
    {

        /// <summary>
        /// SourceID and FuncationID reach the BLL in the same order, so swapping them at a call
        /// site still compiles but queries the wrong record.
        /// </summary>
        public string GetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID)
        {
            // The BLL object is local to this call, so nothing is cached or shared between
            // requests through this class.
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetRemindConfigXML(SourceID, FuncationID);
        }

        public string GetRemindConfigByID(string Guid)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetRemindConfigXMLById(Guid);
        }

        /// <summary>
        /// strxml is forwarded unchecked, so a malformed document is rejected or accepted only
        /// inside the BLL.
        /// </summary>
        public int SetRemindConfig(string strxml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.SaveRecordRemindConfig(strxml);
        }


        /// <summary>
        /// The function number is an int here and in GetSysModuleListById, but TALRONEXGetData and
        /// GetDataTableFieldData take it as a string.
        /// </summary>
        public string GetRemindConfigByFuncIDAndPriID(string pricid, int functioid)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return  _remindconfig.GetDataByFuncIDAndPriID(pricid, functioid);
        }

        /// <summary>
        /// 客户自定义SQL设置
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int SetModuleData(string strxml)
        {
            // The customer SQL settings arrive as one XML string, and the BLL's integer result is
            // returned unchanged.
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.SetModuleData(strxml);
        }

        /// <summary>
        /// 取得系统模块列表
        /// </summary>
        /// <returns>系统模块列表</returns>
        public string GetSysModuleList()
        {
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetSysModuleList();
        }

        /// <summary>
        /// 取得岗位信息
        /// </summary>
        /// <param name="PostID">岗位ID</param>
        /// <returns>岗位信息</returns>
        public string GetPost(string PostID)
        {
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetPost(PostID);
        }

        /// <summary>
        /// 取得部门
        /// </summary>
        /// <param name="DepartmentID">部门ID</param>
        /// <returns>部门信息</returns>
        public string GetDepartment(string DepartmentID)
        {
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetDepartment(DepartmentID);
        }

        /// <summary>
        /// 取得系统用户权限
        /// </summary>
        /// <param name="strWhere">默认条件</param>
        /// <returns>系统用户权限信息</returns>
        public string GetAllUserPopeDom(string strWhere)
        {
            // strWhere is passed on as given, so any filter text the caller supplies reaches the
            // BLL unchanged.
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetAllUserPopeDom(strWhere);
        }

        /// <summary>
        /// 获取视图的时间类型的字段
        /// </summary>
        /// <param name="viewname">视图的名称</param>
        /// <returns>返回的信息</returns>
        public string GetViewDateField(string viewname)
        {
            // The view name is passed through as is; the BLL decides which of that view's columns
            // count as date fields.
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetViewDateField(viewname);
        }

        /// <summary>
        /// 获取系统模块列表
        /// </summary>
        public string GetSysModuleListById(int funcid)
        {
            EMRemindConfigBLL _remind = new EMRemindConfigBLL();
            return _remind.GetSysModuleListById(funcid);
        }



        /// <summary>
        /// 新建数据规则取数
        /// </summary>
        /// <param name="Funid"></param>
        /// <returns></returns>
        public string TALRONEXGetData(string Funid)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetRemindConfigXMLByFuncId(Funid);
        }

        /// <summary>
        /// 新建数据规则取数 保存
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int TALRONEXSetData(string strxml)
        {
            // This is the save counterpart of TALRONEXGetData; both go through the same BLL but
            // call different methods.
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.SetPropertyData(strxml);
        }

        /// <summary>
        /// 新建数据规则取数 删除
        /// </summary>
        /// <param name="strxml">数据的GUID</param>
        /// <returns></returns>
        public int TALRONEXDeleteData(string strxml)
        {
            // Although the parameter is named strxml, its documentation says it holds the record's
            // GUID, and the value is passed unchanged to DeleteData.
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.DeleteData(strxml);
        }

        /// <summary>
        /// The xml argument is passed unchanged to ActiviateConfig, and that method's int result is
        /// returned as is.
        /// </summary>
        public int TALRONEXActivate(string xml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.ActiviateConfig(xml);
        }

        /// <summary>
        /// 获取数据表的字段信息
        /// </summary>
        /// <param name="FunId">功能号</param>
        /// <returns></returns>
        public string GetDataTableFieldData(string FunId)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetDataTableFieldData(FunId);
        }

        /// <summary>
        /// Reads detail data by node ID, while GetBusinessDetialDatabyFlowID below reads it by flow
        /// ID; both return the BLL's string.
        /// </summary>
        public string GetBusinessDetialData(string NodeID)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetBusinessDetialData(NodeID);
        }

        public string GetBusinessDetialDatabyFlowID(string FlowID)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetBusinessDetialDatabyFlowID(FlowID);
        }

        public string GetBusinessData(string FlowImageName)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            // IsNullOrWhiteSpace sends null, "" and "   " to the parameterless overload, while a
            // name such as "flow1" goes to the one-argument overload.
            if (string.IsNullOrWhiteSpace(FlowImageName))
            {
                return _remindconfig.GetBusinessData();
            }
            else
            {
                return _remindconfig.GetBusinessData(FlowImageName);
            }
            
        }

        public string GetBusinessDataById(string id)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.GetBusinessDataById(id);
        }

        /// <summary>
        /// SetBusinessDetialData, SetBusinessData and the two deletes below each pass their single
        /// string straight to the BLL method of the same name.
        /// </summary>
        public int SetBusinessDetialData(string strxml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.SetBusinessDetialData(strxml);
        }

        public int SetBusinessData(string strxml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.SetBusinessData(strxml);
        }

        public int DeleteBusinessData(string strxml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.DeleteBusinessData(strxml);
        }

        /// <summary>
        /// The detail delete is keyed by NodeID, while DeleteBusinessData above takes an XML
        /// string.
        /// </summary>
        public int DeleteBusinessDetialData(string NodeID)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.DeleteBusinessDetialData(NodeID);
        }

        /// <summary>
        /// dtNode and xml are both plain strings and go to the BLL in that order; passing them
        /// swapped compiles but sends the wrong data.
        /// </summary>
        public int SetBusinessDetialDataAfterSave(string dtNode, string xml)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.SetBusinessDetialDataAfterSave(dtNode, xml);
        }

        /// <summary>
        /// bFlag is forwarded as is; what true or false means for the flow's status is decided in
        /// the BLL.
        /// </summary>
        public int UpdateStatus(string FlowID, bool bFlag)
        {
            EMRemindConfigBLL _remindconfig = new EMRemindConfigBLL();
            return _remindconfig.UpdateStatus(FlowID,bFlag);
        }



        /// <summary>
        /// 获取功能号对应数据表中的日期型的列
        /// </summary>
        /// <param name="funcId">功能ID</param>
        /// <returns>Xml输出</returns>
        public string GetDateTimeFieldListByFuncId(int funcId)
        {
            // Asks FuncModuleDAO only for the columns of type DataType.DateTime that belong to the
            // given function number.
            var ds = new FuncModuleDAO().GetColumnListByFuncId(funcId, DataType.DateTime);
            // When the DataSet has rows it is converted to XML; otherwise the method falls through
            // to string.Empty.
            if (!DataSetUtil.IsEmptyRows(ds))
                return DSXmlConvertor.GetXmlFromDS(ds);
            // Callers should check for an empty string before parsing, because no matching columns
            // produces no XML at all.
            return string.Empty;
        }
    }
}
