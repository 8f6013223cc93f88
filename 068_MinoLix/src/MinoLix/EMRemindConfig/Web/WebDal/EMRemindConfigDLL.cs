/*
 * Reads and writes reminder configuration rows in EMModuleBillRemindConfig, business engine flow
 * rows in 业务引擎配置表, and their detail rows in 业务引擎配置明细表. It builds SQL text through SqlUtil and runs
 * it through DataAccess. Module, post, department and employee lookups are passed to DAO objects
 * that the constructor creates once. Every parameterised query uses the inherited ParamList, and
 * each method clears it before adding its own values, so one instance should not run two of these
 * methods at the same time. Reads return a DataSet, and writes return the number given by
 * ExecuteNonQuery or DataSetUpdate.Update.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.DA;
using MinoLix.BaseBusiness;
using MinoLix.Util.Str;
namespace MinoLix.EMRemindConfig.Web.WebDal
{
    public class EMRemindConfigDLL:DAOBase
    {
        /// <summary>
        /// These helpers live as long as this object, and the lookup methods below only forward to
        /// them.
        /// </summary>
        private DepartmentDAO departdao;
        private FuncModuleDAO sysmoduledao;
        private PostDAO postdao;
        private EmployeeDAO empdao;
        /// <summary>
        /// Most reminder config methods use this table name, but UpdateData writes the same name
        /// into its SQL text, so any change here must be repeated there.
        /// </summary>
        private string tablename;
       
        public EMRemindConfigDLL()
        {
            departdao = new DepartmentDAO();
            sysmoduledao = new FuncModuleDAO();
            postdao = new PostDAO();
            empdao = new EmployeeDAO();
            tablename = "EMModuleBillRemindConfig";
        }        

        /// <summary>
        /// 获取提醒配置数据
        /// </summary>
        /// <param name="SourceID">来源编码</param>
        /// <param name="funcId">功能模块编码</param>
        /// <returns></returns>
        public DataSet GetRemindConfigData(string SourceID, string funcId)
        {
            DataSet ds = new DataSet();
            string strSql = string.Empty;
            // A null SourceID is not equal to string.Empty, so it takes this branch with a null
            // parameter value. Only an exact empty string reaches the else branch.
            if (SourceID != string.Empty)
            {
                strSql = SqlUtil.GetSelSql("*", tablename, "功能编号=@功能编号 and 来源编号=@来源编号", "开始有效日期");
                // Clearing first drops parameters left in the shared list by an earlier call on
                // this instance.
                ParamList.Clear();
                ParamList.Add("@来源编号", SourceID);
                ParamList.Add("@功能编号", funcId);
            }
            else
            { 
                // This branch compares 来源编号 with a literal '' in the SQL. Rows where that column
                // is null are not matched here, unlike the EMRemindConfig methods below that test
                // for null.
                strSql = SqlUtil.GetSelSql("*", tablename, "功能编号=@功能编号 and 来源编号=''", "开始有效日期");
                ParamList.Clear();
                ParamList.Add("@功能编号", funcId);
            }           
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// 获取提醒配置数据
        /// </summary>
        /// <param name="Guid"></param>
        /// <returns></returns>
        public DataSet GetRemindConfigData(string Guid)
        {
            DataSet ds = new DataSet();
            // This looks a row up by ConfigID alone and ignores function and source.
            string strSql = SqlUtil.GetSelSql("*", tablename, "ConfigID=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", Guid);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="funcId">模块编号</param>
        /// <param name="SourceID">来源编号</param>
        /// <param name="principal">责任人</param>
        /// <returns></returns>
        public int DeleteData(string funcId, string SourceID,string principal)
        {
            // All three columns must match. Under standard SQL null comparison, a row whose 来源编号
            // is null is not removed by this equality test.
            string strSql = SqlUtil.GetDelsql(tablename, "功能编号=@功能编号 and 来源编号=@来源编号 and 责任人=@责任人");
            ParamList.Clear();
            ParamList.Add("@来源编号", SourceID);
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@责任人", principal);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">数据guid</param>
        /// <returns></returns>
        public int DeleteData(string id)
        {
            string strSql = SqlUtil.GetDelsql(tablename, "Configid=@id");
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="id">数据guid</param>
        /// <returns></returns>
        public int UpdateData(string id)
        {
            string strSql = string.Empty;
            // Only sets 是否已激活 to 1, and it selects the row by Configid alone.
            strSql = "update EMModuleBillRemindConfig set 是否已激活=1 where Configid=@id";
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 根据功能编号和责任人id获取提醒配置数据
        /// </summary>
        /// <param name="principal">责任人</param>
        /// <param name="funcId">功能模块</param>
        /// <returns></returns>
        public DataSet GetRemindConfigByFuncIDAndPrincipalID(string principal,int funcId)
        {
            DataSet ds = new DataSet();
            string strSql = string.Empty;
            // Queries the EMRemindConfig table rather than tablename, and only rows whose 来源编号 is
            // null. funcId is an int here, while the matching delete takes a string.
            strSql = SqlUtil.GetSelSql("*", "EMRemindConfig", "功能编号=@功能编号 and 责任人=@责任人 and 来源编号 is null", "ConfigID");
            ParamList.Clear();
            ParamList.Add("@责任人", principal);
            ParamList.Add("@功能编号", funcId);            
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// 根据功能编号和责任人id删除数据
        /// </summary>
        /// <param name="funcid">功能模块编号</param>
        /// <param name="pricid">责任人id</param>
        /// <returns></returns>
        public int DeleteDataByFuncIdAndPricId(string funcid, string pricid)
        {
            // Removes the same rows that GetRemindConfigByFuncIDAndPrincipalID reads:
            // EMRemindConfig rows for this function and principal whose 来源编号 is null.
            string strSql = SqlUtil.GetDelsql("EMRemindConfig", "功能编号=@功能编号 and 责任人=@责任人 and 来源编号 is  null");
            ParamList.Clear();
            ParamList.Add("@责任人", pricid);
            ParamList.Add("@功能编号", funcid);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        public DataSet GetSysModuleListById(int funcid)
        {
            return sysmoduledao.GetFuncModuleByFuncId(funcid);
        }

        public DataSet GetViewDateField(string viewname)
        {
            return null;
        }

        /// <summary>
        /// 获取功能模块
        /// </summary>
        /// <returns></returns>
        public DataSet GetSysModuleList()
        {
            // Only modules whose execute mode is FuncModuleExecuteMode.InputData are returned.
            return sysmoduledao.GetFuncModuleListByExecuteMode(FuncModuleExecuteMode.InputData);
        }

        /// <summary>
        /// 根据岗位id获取岗位名称
        /// </summary>
        /// <param name="PostID"></param>
        /// <returns></returns>
        public DataSet GetPost(string PostID)
        {
            return postdao.GetPostByPostId(PostID);  
        }

        /// <summary>
        /// 根据部门Id获取部门名称
        /// </summary>
        /// <param name="DepartmentID"></param>
        /// <returns></returns>
        public DataSet GetDepartment(string DepartmentID)
        {
            return departdao.GetDepartmentById(DepartmentID);  
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllUserPopeDom(string strWhere)
        {
            // strWhere is passed to EmployeeDAO unchanged, so what it must contain is decided by
            // that class.
            return empdao.GetAllUserPopeDom(strWhere);
        }

        public DataSet GetDataByFunctionID(string funcId)
        {
            DataSet ds = new DataSet();

            // A null, empty or all-whitespace funcId returns every row with a non-empty 细分类型
            // across all functions. Both branches add a constant 选择 column set to 'false' to each
            // row.
            if (string.IsNullOrWhiteSpace(funcId))
            {
                string strSqlbus = SqlUtil.GetSelSql(" 'false' as 选择,*", tablename, "细分类型 is not null and 细分类型 <>''","功能名称");
                // This branch has no parameters, so it passes null instead of ParamList.
                ds = DataAccess.GetDBDataSet(strSqlbus, null);
            }
            else
            {
                // The parentheses group the two 细分类型 tests, so the result is the same subset as
                // the blank-funcId branch, limited to one 功能编号.
                string strSql = SqlUtil.GetSelSql(" 'false' as 选择,*", tablename, "功能编号=@功能编号 and (细分类型 is not null and 细分类型 <>'')","功能名称");
                ParamList.Clear();
                ParamList.Add("@功能编号", funcId);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// Writes the changes in the first table of ds back to TableName through DataSetUpdate. ds
        /// must hold at least one table, or ds.Tables[0] throws. The starting value of -1 is
        /// replaced by the result of Update.
        /// </summary>
        public int SetData(DataSet ds, string TableName)
        {
            //设置更新
            int nreturn = -1;
            DataSetUpdate datasetupt = new DataSetUpdate(TableName);
            nreturn = datasetupt.Update(ds.Tables[0]);
            return nreturn;
        }

        /// <summary>
        /// Returns the detail rows of a single node, matched by 节点编号.
        /// </summary>
        public DataSet GetBusinessDetialData(string NodeID)
        {
            DataSet ds = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", "业务引擎配置明细表", "节点编号=@节点编号");
            ParamList.Clear();
            ParamList.Add("@节点编号", NodeID);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// Returns the detail rows of a whole flow, matched by the same key that
        /// DeleteBusinessDetailDataByFlowID uses.
        /// </summary>
        public DataSet GetBusinessDetialDatabyFlowID(string FlowID)
        {
            DataSet ds = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", "业务引擎配置明细表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        public DataSet GetBusinessData(string FlowImageName)
        {
            DataSet ds = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", "业务引擎配置表", "流程名称=@流程名称");
            ParamList.Clear();
            ParamList.Add("@流程名称", FlowImageName);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// Reads the same table as GetBusinessData(string), but matches 流程编号 instead of 流程名称.
        /// </summary>
        public DataSet GetBusinessDataById(string id)
        {
            DataSet ds = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", "业务引擎配置表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", id);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        public DataSet GetBusinessData()
        {
            DataSet ds = new DataSet();          
            // Returns every flow row with no filter and no parameters, plus a constant 选择 column
            // set to 'false'.
            string strSqlbus = SqlUtil.GetSelSql(" 'false' as 选择,*", "业务引擎配置表"); 
            ds = DataAccess.GetDBDataSet(strSqlbus, null);            
            return ds;
        }

        /// <summary>
        /// Deletes only the flow row. Its detail rows in 业务引擎配置明细表 stay until
        /// DeleteBusinessDetailDataByFlowID is called with the same FlowID.
        /// </summary>
        public int DeleteBusinessData(string FlowID)
        {
            int nId = -1;
            string strSql = SqlUtil.GetDelsql("业务引擎配置表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            nId = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return nId;
        }

        public int DeleteBusinessDetailDataByFlowID(string FlowID)
        {
            int nId = -1;
            string strSql = SqlUtil.GetDelsql("业务引擎配置明细表", "流程编号=@流程编号");
            ParamList.Clear();
            ParamList.Add("@流程编号", FlowID);
            nId = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return nId;
        }

        /// <summary>
        /// Deletes the detail rows of a single node rather than those of the whole flow.
        /// </summary>
        public int DeleteBusinessDetialData(string NodeID)
        {
            int nId = -1;
            string strSql = SqlUtil.GetDelsql("业务引擎配置明细表", "节点编号=@节点编号");
            ParamList.Clear();
            ParamList.Add("@节点编号", NodeID);
            nId = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return nId;
        }

        public int UpdateStatus(string FlowID,bool bFlag)
        {
            int nId = -1;
            string strSql = SqlUtil.GetUpdatesql("业务引擎配置表","启用标志=@启用标志",  "流程编号=@流程编号");
            ParamList.Clear();
            // bFlag goes in as a bool parameter, so how it is stored in 启用标志 depends on DataAccess
            // and the column type.
            ParamList.Add("@启用标志", bFlag);
            ParamList.Add("@流程编号", FlowID);
            nId = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            return nId;
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetUserName(string strWhere)
        {
            // Creates a new EmployeeDAO on each call instead of using the empdao field, and passes
            // strWhere to it unchanged.
            return new EmployeeDAO().GetUserName(strWhere);
        }
    }
}
