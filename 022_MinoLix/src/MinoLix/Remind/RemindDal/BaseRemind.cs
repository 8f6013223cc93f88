/*
 * Reads and writes rows of the reminder table 提醒信息表 through a DataSet kept in remindDataSet and a
 * SqlDataAdapter. A SqlCommandBuilder supplies that adapter's write commands. Constructors load
 * the rows for one source and function number, or an empty result that still has the schema. The
 * add and remove methods then stage new or deleted rows in that DataSet and send them with Update,
 * returning true when the reported count is not zero. The parameterless AddRemind and RemoveRemind
 * use the fields set by the four- or seven-argument constructors. GetRemindInfo builds reminder
 * text from a module's sysmoduleList row and its data view, either through an InfoSequenceBuilder
 * template or by listing field values.
 */
using System;
using System.Data;

using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;

namespace MinoLix.Remind.RemindDal
{
    /// <summary>
    /// 提醒类的基类,用来实现基本的添加提醒修改提醒删除提醒功能
    /// </summary>
    public class BaseRemind:DAOBase
    {
        protected string code;//编号
        protected string remindSubject;//提醒主题
        protected string sourceID;//源ID
        protected int funCode;//功能编号
        /// <summary>
        /// Every add method writes one row per element, and every remove method matches them one by
        /// one; the parameterless constructor leaves this null, so those loops need a value here.
        /// </summary>
        protected string[] remindeeID;//被提醒人数组
        protected string principal;//责任人
        protected string content;//提醒内容
        protected string remindType;//提醒类别
        /// <summary>
        /// Tables[0] is the working table. Update applies every pending insert and delete in it
        /// and, by the adapter's default, accepts the changes, so a later Update does not send them
        /// again.
        /// </summary>
        protected System.Data.DataSet remindDataSet;
        /// <summary>
        /// Set to DaoService in every constructor; all later reads and writes, except GetData,
        /// GetRemindInfoByKey and the ParamList-based calls, go through it.
        /// </summary>
        private MinoLix.DataBaseClient.IEMDataAccess dataAccessIntf;
        

        public BaseRemind(string sourceID, int funCode, string[] remindeeID, string principal)
        {
            // Constructing the object already queries the database, loading the existing reminders
            // for this source and function so RemoveRemind() can find them.
            this.dataAccessIntf = this.DaoService;
            EMParameterList paramList = new EMParameterList();
            paramList.Add("@功能编号", funCode);
            paramList.Add("@来源编号", sourceID);
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            this.remindDataSet = dataAccessIntf.GetDBDataSet(strSelSql, paramList);

            this.sourceID = sourceID;
            this.funCode = funCode;
            // remindSubject, content and remindType stay null here, so AddRemind() writes nulls
            // and RemoveRemind() matches 提醒类别 IS NULL.
            this.remindeeID = remindeeID;
            this.principal = principal;
        }

        public BaseRemind(string sourceID, int funCode, string[] remindeeID, string principal,string remindSubject, string content, string remindType)
        {
            this.dataAccessIntf = this.DaoService;
            EMParameterList paramList = new EMParameterList();
            paramList.Add("@功能编号", funCode);
            paramList.Add("@来源编号", sourceID);
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            this.remindDataSet = dataAccessIntf.GetDBDataSet(strSelSql, paramList);

            this.sourceID = sourceID;
            this.funCode = funCode;
            this.remindeeID = remindeeID;
            this.principal = principal;
            this.remindSubject = remindSubject;
            this.content = content;
            this.remindType = remindType;
        }

        //取得提醒信息
        private void GetRemindDs(string sourceId, int funId)
        {
            EMParameterList paramList = new EMParameterList();
            paramList.Add("@功能编号", funId);
            paramList.Add("@来源编号", sourceId);
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            // Replaces remindDataSet with a fresh load, which discards any rows staged but not yet
            // updated.
            this.remindDataSet = dataAccessIntf.GetDBDataSet(strSelSql, paramList);
        }

        //筛选表达式中的字符串字面量
        private static string FilterLiteral(string value)
        {
            // Doubles single quotes so a value can sit inside a DataTable.Select string literal;
            // for example, O'Neil becomes 'O''Neil'. A null becomes '', which does not match
            // DBNull cells.
            return value == null ? "" : value.Replace("'", "''");
        }

        public BaseRemind()
        {
            this.dataAccessIntf = this.DaoService;
            // "1<>1" returns no rows but keeps the table's columns, so NewRow can build rows with
            // the right schema.
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            this.remindDataSet = dataAccessIntf.GetDBDataSet(strSelSql, null);
        }
        /// <summary>
        /// 万能的添加提醒信息函数
        /// </summary>
        /// <param name="remindSubject">提醒主题</param>
        /// <param name="sourceID">来源ID</param>
        /// <param name="funCode">功能编号</param>
        /// <param name="remindeeID">被提醒人ID数组</param>
        /// <param name="principal">责任人</param>
        /// <param name="remindType">提醒类别</param>
        /// <param name="deleteManually">可以手动删除</param>
        /// <param name="mail">是否发邮件提醒</param>
        /// <param name="message">是否发短信提醒</param>
        /// <param name="mailSended">是否已发邮件</param>
        /// <param name="messageSended">是否已发短信</param>
        /// <returns>布尔值：提交成功返回真</returns>
        public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal,       string remindType, object deleteManually,object mail, object message, object mailSended, object messageSended) 
        {
            // The "BizaAssist" type makes GetRemindInfo use the EMBizaAssistInfoSequenceBuilderID
            // template column when it is present.
            string content = this.GetRemindInfo(funCode, sourceID, "BizaAssist");

            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
            // The select returns no rows and serves only the command builder, which derives the
            // insert, update and delete commands from this select when Update runs.
            System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
            daRefresh.SelectCommand = cmd;
            // Each remindee gets its own row, with a new GUID as 编号 and the same subject, source,
            // content and type.
            foreach (string id in remindeeID)
            {
                System.Data.DataRow dr = this.remindDataSet.Tables[0].NewRow();
                dr["编号"] = System.Guid.NewGuid().ToString();
                dr["提醒主题"] = remindSubject;
                dr["来源编号"] = sourceID;
                dr["功能编号"] = funCode;
                dr["被提醒人编号"] = id;
                dr["责任人"] = principal;
                dr["登记日期"] = DateTime.Now;
                dr["提醒内容"] = content;
                dr["提醒类别"] = remindType;
                // A null optional argument leaves that column at the new row's default value
                // instead of writing it.
                if (deleteManually != null)
                {
                    dr["可以手动删除"] = deleteManually;
                }
                if (mail != null)
                {
                    dr["发邮件提醒"] = mail;
                }
                if (message != null)
                {
                    dr["发短信提醒"] = message;
                }
                if (mailSended != null)
                {
                    dr["是否已发邮件"] = mailSended;
                }
                if (messageSended != null)
                {
                    dr["是否已发短信"] = messageSended;
                }
                this.remindDataSet.Tables[0].Rows.Add(dr);
            }
            // Update sends every pending change in remindDataSet, including rows staged earlier
            // and not yet sent; an empty remindeeID sends nothing, returns 0 and so returns false.
            int i = daRefresh.Update(this.remindDataSet);
            if (i != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 万能的添加提醒信息函数
        /// </summary>
        /// <param name="remindSubject">提醒主题</param>
        /// <param name="sourceID">来源ID</param>
        /// <param name="funCode">功能编号</param>
        /// <param name="remindeeID">被提醒人ID数组</param>
        /// <param name="principal">责任人</param>
        /// <param name="content">提醒内容</param>
        /// <param name="remindType">提醒类别</param>
        /// <param name="deleteManually">可以手动删除</param>
        /// <param name="mail">是否发邮件提醒</param>
        /// <param name="message">是否发短信提醒</param>
        /// <param name="mailSended">是否已发邮件</param>
        /// <param name="messageSended">是否已发短信</param>
        /// <returns>布尔值：提交成功返回真</returns>
        public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal, string content, string remindType, object deleteManually, object mail, object message, object mailSended, object messageSended)
        {
            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
            System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
            // Same flow as the other overload, except the content is passed in instead of built by
            // GetRemindInfo.
            daRefresh.SelectCommand = cmd;
            foreach (string id in remindeeID)
            {
                System.Data.DataRow dr = this.remindDataSet.Tables[0].NewRow();
                dr["编号"] = System.Guid.NewGuid().ToString();
                dr["提醒主题"] = remindSubject;
                dr["来源编号"] = sourceID;
                dr["功能编号"] = funCode;
                dr["被提醒人编号"] = id;
                dr["责任人"] = principal;
                dr["登记日期"] = DateTime.Now;
                dr["提醒内容"] = content;
                dr["提醒类别"] = remindType;
                if (deleteManually != null)
                {
                    dr["可以手动删除"] = deleteManually;
                }
                if (mail != null)
                {
                    dr["发邮件提醒"] = mail;
                }
                if (message != null)
                {
                    dr["发短信提醒"] = message;
                }
                if (mailSended != null)
                {
                    dr["是否已发邮件"] = mailSended;
                }
                if (messageSended != null)
                {
                    dr["是否已发短信"] = messageSended;
                }
                this.remindDataSet.Tables[0].Rows.Add(dr);
            }
            int i = daRefresh.Update(this.remindDataSet);
            if (i != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据功能编号+相关条件 删除提醒
        /// </summary>
        /// <param name="sourceId">来源编号</param>
        /// <param name="funId">功能编号</param>
        /// <param name="remindeeID">提醒人ID数组</param>
        /// <param name="principal">责任人</param>
        /// <param name="remindType">提醒类别</param>
        /// <returns></returns>
        public bool RemoveRemind(string sourceId, int funId, string[] remindeeID, string principal, string remindType)
        {
            bool status = false;

            try
            {
                // Reloads the rows for this source and function, so the deletes apply to what is
                // currently stored and any unsent rows are dropped.
                GetRemindDs(sourceId, funId);

                int i = 0;

                MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
                paramList.Add("@来源编号", sourceId);
                paramList.Add("@功能编号", funId);
                String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
                System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
                System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
                System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
                daRefresh.SelectCommand = cmd;

                foreach (string id in remindeeID)
                {
                    // A row must match all five values. A null principal or remindType is compared
                    // as '', so rows holding DBNull there are not matched.
                    DataRow[] drs = remindDataSet.Tables[0].Select("来源编号='" + FilterLiteral(sourceId) + "' AND 功能编号=" + funId + " AND 被提醒人编号='" + FilterLiteral(id) + "' AND 责任人='" + FilterLiteral(principal) + "' AND 提醒类别='" + FilterLiteral(remindType) + "'");

                    foreach (DataRow dr in drs)
                    {
                        dr.Delete();
                    }
                }

                i = daRefresh.Update(this.remindDataSet);

                status = i == 0 ? false : true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and status stays false.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return status;
        }

        /// <summary>
        /// 一般的:提交提醒信息
        /// 多个的实例化多次之后,再调用
        /// </summary>
        /// <returns></returns>
        public bool AddRemind()
        {
            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            paramList.Add("@来源编号", sourceID);
            paramList.Add("@功能编号", funCode);
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
            System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
            daRefresh.SelectCommand = cmd;
            // Needs remindeeID and the other fields set by a parameterised constructor.
            foreach (string id in remindeeID)
            {
                System.Data.DataRow dr = this.remindDataSet.Tables[0].NewRow();
                dr["编号"] = System.Guid.NewGuid().ToString();
                dr["提醒主题"] = this.remindSubject;
                dr["来源编号"] = this.sourceID;
                dr["功能编号"] = this.funCode;
                dr["被提醒人编号"] = id;
                dr["责任人"] = this.principal;
                // 登记日期 is assigned as DateTime.Now converted to a string, unlike the other add
                // methods, which assign the DateTime itself.
                dr["登记日期"] = System.DateTime.Now.ToString();
                dr["提醒内容"] = this.content;
                dr["提醒类别"] = this.remindType;
                this.remindDataSet.Tables[0].Rows.Add(dr);
            }
            int i = daRefresh.Update(this.remindDataSet);
            if (i != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 一般的:关闭提醒信息
        /// </summary>
        /// <returns></returns>
        public bool RemoveRemind()
        {
            int result = 0;
            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            // This "1=1" select only feeds the command builder; the rows deleted come from
            // remindDataSet as loaded when the object was built.
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
            System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
            System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
            daRefresh.SelectCommand = cmd;

            foreach (string id in remindeeID)
            {
                // remindType is matched with IS NULL when it is null, but a null principal is
                // still compared as ''.
                foreach (System.Data.DataRow dr in this.remindDataSet.Tables[0].Select("来源编号='" + FilterLiteral(this.sourceID) + "' AND 功能编号=" + this.funCode + " AND 被提醒人编号='" + FilterLiteral(id) + "' AND 责任人='" + FilterLiteral(this.principal) + "' AND " + (this.remindType == null ? "提醒类别 IS NULL" : "提醒类别='" + FilterLiteral(this.remindType) + "'")))
                {
                    dr.Delete();
                }
            }
            try
            {
                // Only the Update is guarded: a failure is logged, result stays 0, and the method
                // returns false.
                result = daRefresh.Update(this.remindDataSet);
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            if (result != 0)
            {
                return true;
            }

            return false;
        }
        public bool RemoveRemind(string id)
        {
            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            String strSelSql = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
            System.Data.SqlClient.SqlDataAdapter daRefresh = (System.Data.SqlClient.SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            System.Data.SqlClient.SqlCommandBuilder daRefreshBuilder = new System.Data.SqlClient.SqlCommandBuilder(daRefresh);
            System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)dataAccessIntf.GetDbCommand(strSelSql, paramList);
            daRefresh.SelectCommand = cmd;
            // Looks up the rows loaded by a constructor. If the id is not among them, the row is
            // read from the database, and the method returns false if it is not found there.
            System.Data.DataRow[] drs = this.remindDataSet.Tables[0].Select("编号='" + FilterLiteral(id) + "'");
            if (drs.Length == 0)
            {
                MinoLix.DataBaseClient.EMParameterList idList = new MinoLix.DataBaseClient.EMParameterList();
                idList.Add("@编号", id);
                foreach (System.Data.DataRow idRow in dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "提醒信息表", "编号=@编号"), idList).Tables[0].Rows)
                {
                    // ImportRow keeps the row's Unchanged state, so Delete marks it Deleted and
                    // Update then issues a DELETE for it.
                    this.remindDataSet.Tables[0].ImportRow(idRow);
                }
                drs = this.remindDataSet.Tables[0].Select("编号='" + FilterLiteral(id) + "'");
                if (drs.Length == 0)
                {
                    return false;
                }
            }
            // Only the first match is deleted.
            drs[0].Delete();
            if (daRefresh.Update(this.remindDataSet) != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes straight in the database by function, source and remindee, without touching
        /// remindDataSet; returns the affected row count. (068's copy of this class has it; its
        /// BusinessRevertBll calls it once a reply is saved.)
        /// </summary>
        public int DeleteRemind(int funId, string sourceId, string remindMan)
        {
            string delete = SqlUtil.GetDelsql("提醒信息表", "功能编号=@funId and 来源编号=@sourceId and 被提醒人编号=@remindMan");
            // Shares ParamList with the other ParamList-based methods and clears it first.
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            this.ParamList.Add("@remindMan", remindMan);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, delete, this.ParamList);
        }

        /// <summary>
        /// 获取 业务主体数据表数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <returns></returns>
        public System.Data.DataSet GetMainBodyFieldValue(int funCode)
        {
            MinoLix.DataBaseClient.EMParameterList paramList = new MinoLix.DataBaseClient.EMParameterList();
            paramList.Clear();
            paramList.Add("@功能编号", funCode);
            string strGetSql = SqlUtil.GetSelSql("*", "sysmoduleList", "功能编号=@功能编号");
            // Returns the module configuration rows for the function number; GetRemindInfo reads
            // only the first.
            System.Data.DataSet FieldDsCurrent = this.dataAccessIntf.GetDBDataSet(strGetSql, paramList);

            return FieldDsCurrent;
        }

        /// <summary>
        /// 获取 数据视图记录
        /// </summary>
        /// <param name="strViewName">数据视图名称</param>
        /// <param name="strKeyFieldName">关键字段名称</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <returns></returns>
        public System.Data.DataSet GetData(string strViewName, string strKeyFieldName, string strKeyFieldVal)
        {
            // The view and key field names are placed in the SQL text, and only the key value is a
            // parameter; this query runs through DataAccess, not dataAccessIntf.
            string strGetSql = SqlUtil.GetSelSql("*", strViewName, strKeyFieldName + "=@Val");
            this.ParamList.Clear();
            this.ParamList.Add("@Val", strKeyFieldVal);

            return this.DataAccess.GetDBDataSet(System.Data.CommandType.Text, strGetSql, this.ParamList);
        }

        /// <summary>
        /// 生成提醒内容
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <param name="strKeyFieldVal">关键码值</param>
        /// <param name="infoType">提醒内容类别</param>
        public string GetRemindInfo(int funID, string strKeyFieldVal, string infoType = "")
        {
            /**
             * 首先 判断 获取的 提醒内容字段是 具体字段 还是 信息连接 ID
             * IF 为 ID
             *  GET 连接
             * ELSE 具体字段
             *  GET VALUE
             * **/

            string strInfo = "";
            System.Data.DataSet dsFieldInfo = GetMainBodyFieldValue(funID);
            // With no module configuration, or no matching record in the view, the result is "".
            if (MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsFieldInfo) || MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsFieldInfo))
                return "";

            System.Data.DataRow drMainBody = dsFieldInfo.Tables[0].Rows[0];
            string viewName = drMainBody["数据视图名称"].ToString();
            // When 提醒内容字段 is DBNull, the key field name is used as the list of fields to show.
            string strRemindInfo = drMainBody["提醒内容字段"] == DBNull.Value ? drMainBody["关键字段名称"].ToString() : drMainBody["提醒内容字段"].ToString();
            string strKeyFieldName = drMainBody["关键字段名称"].ToString();

            System.Data.DataSet dsViewValue = GetData(viewName, strKeyFieldName, strKeyFieldVal);
            if (MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsViewValue) || MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsViewValue))
                return "";

            System.Data.DataRow drView = dsViewValue.Tables[0].Rows[0];

            bool boIsExist = false;
            string EMInfoSequenceBuilder = "EMInfoSequenceBuilderID";

            switch (infoType)
            {
                case "BizaAssist":
                    EMInfoSequenceBuilder = "EMBizaAssistInfoSequenceBuilderID";
                    break;
                default:
                    EMInfoSequenceBuilder = "EMInfoSequenceBuilderID";
                    break;
            }

            // The template column is read only when the configuration table has it; otherwise the
            // field listing below is used.
            if (dsFieldInfo.Tables[0].Columns.Contains(EMInfoSequenceBuilder))
            {
                string strInfoSequenceBuilderID = drMainBody[EMInfoSequenceBuilder] == DBNull.Value ? "" : drMainBody[EMInfoSequenceBuilder].ToString();
                if (!string.IsNullOrEmpty(strInfoSequenceBuilderID))
                {
                    boIsExist = true;
                    // If an id is set but its template cannot be found, the builder returns
                    // "未定义模版！", and boIsExist keeps the field listing from running.
                    InfoSequenceBuilder builder = new InfoSequenceBuilder(strInfoSequenceBuilderID);
                    strInfo = builder.BuildStringInfoDataRow(drView);
                }
            }

            if (!boIsExist)
            {
                // 提醒内容字段 is split on commas. With "单号,金额" holding A01 and 100, strInfo grows to "
                // 单号值为：A01 金额值为：100", and the leading space is trimmed at the end. A name padded
                // with spaces does not match a column and is skipped.
                string[] strArrRemindFieldName = strRemindInfo.Split(',');

                foreach (string strFieldName in strArrRemindFieldName)
                {
                    // TrimEnd before each append also removes trailing spaces of the previous
                    // value; DBNull values are shown as "".
                    if (dsViewValue.Tables[0].Columns.Contains(strFieldName))
                        strInfo = strInfo.TrimEnd() + " " + strFieldName + "值为：" + (drView[strFieldName] == DBNull.Value ? "" : drView[strFieldName].ToString()) + "";
                }
                strInfo = strInfo.TrimStart();
            }

            return strInfo;
        }

        /// <summary>
        /// 根据提醒信息编号取一条提醒（from the 068 copy of this class）
        /// </summary>
        public DataSet GetRemindInfoByKey(string keyVal)
        {
            // Reads from the view 提醒信息视图, not from 提醒信息表, so the returned columns are those of the
            // view.
            string query = "select * from 提醒信息视图 where 编号=@编号";
            this.ParamList.Clear();
            this.ParamList.Add("@编号", keyVal);
            return this.DataAccess.GetDBDataSet(CommandType.Text, query, this.ParamList);
        }
    }
}
