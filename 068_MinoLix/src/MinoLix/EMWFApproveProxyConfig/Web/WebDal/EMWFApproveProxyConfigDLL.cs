/*
 * Reads and writes configuration rows with parameterized SQL. The tables are the reminder table
 * named in tablename, EMRemindConfig, 业务引擎配置表 with its detail table 业务引擎配置明细表, and
 * EMStartApproveProxyConfig. Department, post, employee and function-module lookups are passed on
 * to the DAO objects built in the constructor. Each SQL method builds its statement with SqlUtil,
 * clears ParamList, adds named parameters, then runs it through DataAccess, returning a DataSet
 * for reads or the ExecuteNonQuery result for writes. ParamList is state reused by every call, so
 * two queries on one instance must not overlap.
 */
using System;
using System.Web;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.Util.Str;
using MinoLix.BaseBusiness;
using MinoLix.DataBaseClient;
using DepartmentDAO = MinoLix.BaseBusiness.DepartmentDAO;
using PostDAO = MinoLix.BaseBusiness.PostDAO;
using EmployeeDAO = MinoLix.BaseBusiness.EmployeeDAO;

namespace MinoLix.EMWFApproveProxyConfig.Web.WebDal
{
    /// <summary>
    /// ParamList and DataAccess are used here without being declared in this class; every query
    /// method depends on them.
    /// </summary>
    public class EMWFApproveProxyConfigDLL : DAOBase
    {

        private DepartmentDAO departdao;
        private MinoLix.BaseBusiness.FuncModuleDAO sysmoduledao;
        private PostDAO postdao;
        private EmployeeDAO empdao;
        /// <summary>
        /// Set once in the constructor and read by the reminder-config select, delete and
        /// assignment queries; UpdateData writes the same table name as a literal instead of
        /// reading this field.
        /// </summary>
        private string tablename;

        /// <summary>
        /// All four helper DAOs are created eagerly, so each instance holds them even if only the
        /// SQL methods are used.
        /// </summary>
        public EMWFApproveProxyConfigDLL()
        {
            departdao = new DepartmentDAO();
            sysmoduledao = new MinoLix.BaseBusiness.FuncModuleDAO();
            postdao = new PostDAO();
            empdao = new EmployeeDAO();
            tablename = "EMModuleBillRemindConfig";
        }
        /// <summary>
        /// 获取提醒配置数据
        /// </summary>
        /// <param name="SourceID"></param>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetRemindConfigData(string SourceID, string funcId)
        {
            DataSet DS = new DataSet();
            string strsql = string.Empty;
            // The test is != string.Empty rather than IsNullOrEmpty, so only an exactly empty
            // SourceID takes the else branch; null or whitespace still goes here and is bound as
            // the @来源编号 value.
            if (SourceID != string.Empty)
            {
                strsql = SqlUtil.GetSelSql("*", tablename, "功能编号=@功能编号 and 来源编号=@来源编号", "开始有效日期");
                // Cleared first so parameters left by an earlier call on this instance are not
                // sent with this statement.
                ParamList.Clear();
                ParamList.Add("@来源编号", SourceID);
                ParamList.Add("@功能编号", funcId);
            }
            else
            {
                // An empty source matches only rows whose 来源编号 is the empty string; by SQL rules
                // rows with NULL in that column are not returned. Example: SourceID "" and funcId
                // "12" give rows with 功能编号 12 and 来源编号 ''.
                strsql = SqlUtil.GetSelSql("*", tablename, "功能编号=@功能编号 and 来源编号=''", "开始有效日期");
                ParamList.Clear();
                ParamList.Add("@功能编号", funcId);
            }

            DS = DataAccess.GetDBDataSet(strsql, ParamList);
            return DS;
        }
        /// <summary>
        /// 根据主键，获取数据
        /// </summary>
        /// <param name="Guid"></param>
        /// <returns></returns>
        public DataSet GetRemindConfigData(string Guid)
        {
            DataSet DS = new DataSet();
            // Looks up a single configuration by its ConfigID key and returns it inside a DataSet,
            // which is empty if no row matches.
            string strsql = SqlUtil.GetSelSql("*", tablename, "ConfigID=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", Guid);
            DS = DataAccess.GetDBDataSet(strsql, ParamList);
            return DS;
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="SourceID"></param>
        /// <param name="principal"></param>
        /// <returns></returns>
        public int DeleteData(string funcId, string SourceID, string principal)
        {
            // All three conditions must match, so a row is removed only when function, source and
            // responsible person all agree.
            string strSql = SqlUtil.GetDelsql(tablename, "功能编号=@功能编号 and 来源编号=@来源编号 and 责任人=@责任人");
            ParamList.Clear();
            ParamList.Add("@来源编号", SourceID);
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@责任人", principal);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteData(string id)
        {
            string strSql = SqlUtil.GetDelsql(tablename, "Configid=@id");
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据ID修改激活状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int UpdateData(string id)
        {
            string strSql = string.Empty;
            // Only ever sets 是否已激活 to 1; this class has no statement that turns it back to 0.
            strSql = "update EMModuleBillRemindConfig set 是否已激活=1 where Configid=@id";
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据功能ID和责任人编号获取预警配置
        /// </summary>
        /// <param name="principal"></param>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetRemindConfigByFuncIDAndPrincipalID(string principal, int funcId)
        {
            DataSet DS = new DataSet();
            string strsql = string.Empty;
            // Unlike GetRemindConfigData, this reads EMRemindConfig and requires 来源编号 IS NULL, so
            // rows with an empty-string source are not included.
            strsql = SqlUtil.GetSelSql("*", "EMRemindConfig", "功能编号=@功能编号 and 责任人=@责任人 and 来源编号 is null", "ConfigID");
            ParamList.Clear();
            ParamList.Add("@责任人", principal);
            ParamList.Add("@功能编号", funcId);
            DS = DataAccess.GetDBDataSet(strsql, ParamList);
            return DS;
        }
        /// <summary>
        /// 根据功能ID和责任人编号删除预警配置
        /// </summary>
        /// <param name="funcid"></param>
        /// <param name="pricid"></param>
        /// <returns></returns>
        public int DeleteDataByFuncIdAndPricId(string funcid, string pricid)
        {
            // Removes exactly the row set that GetRemindConfigByFuncIDAndPrincipalID selects, but
            // takes the function id as a string instead of an int.
            string strSql = SqlUtil.GetDelsql("EMRemindConfig", "功能编号=@功能编号 and 责任人=@责任人 and 来源编号 is  null");
            ParamList.Clear();
            ParamList.Add("@责任人", pricid);
            ParamList.Add("@功能编号", funcid);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据功能编号获取功能信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetSysModuleListById(int funcid)
        {
            return sysmoduledao.GetFuncModuleByFuncId(funcid);
        }
        public DataSet GetViewDateField(string viewname)
        {
            return null;
        }
        /// <summary>
        /// 获取所有功能信息列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetSysModuleList()
        {
            // Returns only modules whose execute mode is FuncModuleExecuteMode.FGFunction, not
            // every module.
            return sysmoduledao.GetFuncModuleListByExecuteMode(FuncModuleExecuteMode.FGFunction);
        }
        /// <summary>
        /// 获取岗位信息列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetPost(string PostID)
        {
            DataSet ds = new DataSet();
            // Null or "" returns the full post list; any other value, including whitespace, is
            // treated as a post id.
            if (string.IsNullOrEmpty(PostID))
            {
                ds = postdao.GetPostList();
            }
            else
            {
                ds = postdao.GetPostByPostId(PostID);
            }
            return ds;
        }
        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetDepartment(string DepartmentID)
        {
            // DepartmentID is passed through unchecked; empty or null handling is left to
            // DepartmentDAO.
            return departdao.GetDepartmentById(DepartmentID);
        }
        /// <summary>
        /// 获取所有用户
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetAllUserPopeDom(string strWhere)
        {
            // strWhere reaches EmployeeDAO unchanged, without parameters.
            return empdao.GetAllUserPopeDom(strWhere);

        }
        /// <summary>
        /// 根据功能ID查询指派配置信息
        /// </summary>
        /// <param name="funcId">功能ID</param>
        /// <returns></returns>
        public DataSet GetDataByFunctionID(string funcId)
        {
            DataSet DS = new DataSet();
            // Null, empty or whitespace funcId means no function filter. Both branches drop rows
            // whose 细分类型 is NULL or '', and both prepend a constant text column 选择 holding 'false'
            // to every row.
            if (string.IsNullOrWhiteSpace(funcId))
            {
                string sql = SqlUtil.GetSelSql(" 'false' as 选择,*", tablename,
                    "细分类型 is not null and 细分类型 <>''", "功能名称");
                // No parameters are needed here, so null is passed instead of ParamList.
                DS = DataAccess.GetDBDataSet(sql, null);
            }
            else
            {
                string strSql = SqlUtil.GetSelSql(" 'false' as 选择,*", tablename,
                    "功能编号=@功能编号 and (细分类型 is not null and 细分类型 <>'')", "功能名称");
                ParamList.Clear();
                ParamList.Add("@功能编号", funcId);
                DS = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return DS;
        }
        /// <summary>
        /// 提交指派修改的数据
        /// </summary>
        /// <param name="ds">要修改的数据</param>
        /// <param name="TableName">表名</param>
        /// <returns></returns>
        public int SetData(DataSet ds, string TableName)
        {
            // The -1 is always replaced by the value Update returns.
            int nRows = -1;
            MinoLix.EMRemindConfig.Web.WebDal.DataSetUpdate update = new MinoLix.EMRemindConfig.Web.WebDal.DataSetUpdate(TableName);
            // Only the first table is written, under the TableName argument rather than the
            // tablename field. A null ds, or a DataSet with no tables, throws here.
            nRows = update.Update(ds.Tables[0]);
            return nRows;
        }
        /// <summary>
        /// 获取业务规则明细表数据
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public DataSet GetBusinessDetialData(string NodeID)
        {
            DataSet DS = new DataSet();
            // Returns every detail row for one node.
            string strSql = SqlUtil.GetSelSql("*",
                "业务引擎配置明细表",
                "节点编号=@节点编号");
            ParamList.Clear();
            ParamList.Add("@节点编号", NodeID);
            DS = DataAccess.GetDBDataSet(strSql, ParamList);
            return DS;
        }
        /// <summary>
        /// 获取业务规则明细表数据
        /// </summary>
        /// <param name="FlowID"></param>
        /// <returns></returns>
        public DataSet GetBusinessDetialDatabyFlowID(string FlowID)
        {
            DataSet DS = new DataSet();
            // Same detail table as GetBusinessDetialData, filtered by flow instead of node, so one
            // flow can return rows for several nodes.
            string strSql = SqlUtil.GetSelSql("*",
                "业务引擎配置明细表",
                "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            DS = DataAccess.GetDBDataSet(strSql, ParamList);
            return DS;
        }
        /// <summary>
        /// 根据流程图名称获取业务规则主表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetBusinessData(string FlowImageName)
        {
            DataSet DS = new DataSet();
            // Matches on the flow name, so several master rows can come back if names repeat.
            string strSql = SqlUtil.GetSelSql("*",
                "业务引擎配置表",
                "流程名称=@流程名称");
            ParamList.Clear();
            ParamList.Add("@流程名称", FlowImageName);
            DS = DataAccess.GetDBDataSet(strSql, ParamList);
            return DS;
        }
        /// <summary>
        /// 根据ID获取业务规则主表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetBusinessDataById(string id)
        {
            DataSet DS = new DataSet();
            // Despite the parameter name, id is matched against 流程编号.
            string strSql = SqlUtil.GetSelSql("*",
                "业务引擎配置表",
                "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", id);
            DS = DataAccess.GetDBDataSet(strSql, ParamList);
            return DS;
        }
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetBusinessData()
        {
            DataSet DS = new DataSet();
            // Returns every master row unfiltered, with the same constant 选择 column as
            // GetDataByFunctionID.
            string strSql = SqlUtil.GetSelSql(" 'false' as 选择,*",
                "业务引擎配置表");
            DS = DataAccess.GetDBDataSet(strSql, null);
            return DS;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="FlowID"></param>
        /// <returns></returns>
        public int DeleteBusinessData(string FlowID)
        {
            int af = -1;
            // Deletes master rows only; detail rows with the same 流程编号 stay until
            // DeleteBusinessDetailDataByFlowID is also called.
            string strSql = SqlUtil.GetDelsql("业务引擎配置表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            af = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return af;
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="FlowID"></param>
        /// <returns></returns>
        public int DeleteBusinessDetailDataByFlowID(string FlowID)
        {
            int af = -1;
            string strSql = SqlUtil.GetDelsql("业务引擎配置明细表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            af = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return af;
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public int DeleteBusinessDetialData(string NodeID)
        {
            int af = -1;
            // Removes detail rows for one node only, leaving the master row and other nodes'
            // details in place.
            string strSql = SqlUtil.GetDelsql("业务引擎配置明细表", "节点编号=@节点编号");
            ParamList.Clear();
            ParamList.Add("@节点编号", NodeID);
            af = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return af;
        }
        /// <summary>
        /// 更新流程状态
        /// </summary>
        /// <param name="FlowID"></param>
        /// <param name="bFlag"></param>
        /// <returns></returns>
        public int UpdateStatus(string FlowID, bool bFlag)
        {
            int af = -1;
            // The bool is bound directly as @启用标志, so the database column receives the provider's
            // mapping of true or false.
            string strSql = SqlUtil.GetUpdatesql("业务引擎配置表",
                "启用标志=@启用标志",
               "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@启用标志", bFlag);
            ParamList.Add("@流程编号", FlowID);
            af = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return af;
        }
        /// <summary>
        /// 获取发起会审确认人设置
        /// </summary>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataSet GetBeginApproveConfigData(string StrWhere)
        {
            DataSet DS = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", "EMStartApproveProxyConfig");
            // A non-empty StrWhere is inserted verbatim inside parentheses. For example, "a=1 or
            // b=2" produces "... where (a=1 or b=2)".
            if (!string.IsNullOrEmpty(StrWhere))
            {
                strSql += " where (" + StrWhere + ")";
            }

            // ParamList is not cleared here, so any @names inside StrWhere must already have been
            // added by the caller before this call.
            DS = DataAccess.GetDBDataSet(strSql, ParamList);
            return DS;
        }
        /// <summary>
        /// 删除发起会审确认人
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteBeginApproveConfigData(string id)
        {
            // Deletes by the id column of EMStartApproveProxyConfig and returns the
            // ExecuteNonQuery result.
            string strSql = SqlUtil.GetDelsql("EMStartApproveProxyConfig", "id=@id");
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
    }
}
