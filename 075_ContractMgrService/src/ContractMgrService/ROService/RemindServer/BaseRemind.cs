/*
 * Keeps reminder rows in 提醒信息表 in step with business records, each reminder identified by a source
 * ID, a function code, a remindee, a principal and a category. A constructor loads the matching
 * rows into remindDataSet. The add and remove methods change that set in memory and write it back
 * through a SqlDataAdapter, whose INSERT and DELETE commands a SqlCommandBuilder generates from a
 * select. Adding creates one row per remindee ID with a fresh GUID, and removing filters the
 * cached rows with DataTable.Select and deletes them. UpdateRemind instead rewrites the content
 * column with a direct UPDATE and leaves the cached rows alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ContractMgrService.ROService.BusinessCooperation;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
namespace ContractMgrService.ROService.RemindServer
{
     /// <summary>
     /// remindDataSet is the shared working copy. Each add and remove method edits its first table
     /// and then calls Update on the whole set, so rows loaded by a constructor and rows added
     /// earlier on the same instance stay in it, marked unchanged after each successful Update.
     /// </summary>
     public class BaseRemind 
     {
         /// <summary>
         /// 编号
         /// </summary>
         protected string code;
         /// <summary>
         /// 提醒主题
         /// </summary>
         protected string remindSubject;
         /// <summary>
         /// 来源编号
         /// </summary>
         protected string sourceID;
         /// <summary>
         /// 功能编号
         /// </summary>
         protected int funCode;

         /// <summary>
         /// 被提醒人编号
         /// </summary>
         protected string[] remindeeID;
         /// <summary>
         /// 责任人
         /// </summary>
         protected string principal;

         /// <summary>
         /// 提醒内容
         /// </summary>
         protected string content;

         /// <summary>
         /// 提醒类别
         /// </summary>
         protected string remindType;


         /// <summary>
         /// 数据
         /// </summary>
         protected DataSet remindDataSet;

         /// <summary>
         /// 数据库访问对象
         /// </summary>
         private IEMDataAccess dataAccessIntf;
         
         /// <summary>
         /// 构造函数
         /// </summary>
         public BaseRemind(string sourceID, int funCode, string[] remindeeID, string principal)
         {
             // The rows for this source and function are loaded up front so that the parameterless
             // RemoveRemind can find and delete them without another query.
             dataAccessIntf = DataAccessCreator.Create();
			 //获取提醒数据集
             EMParameterList sqlParameters = new EMParameterList();
             sqlParameters.Add("@功能编号", funCode);
             sqlParameters.Add("@来源编号", sourceID);
			 string commandText = SqlUtil.GetSelSql( "*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号" );
             remindDataSet = dataAccessIntf.GetDBDataSet(commandText, sqlParameters);

             // These fields are what the parameterless AddRemind and RemoveRemind use. This
             // overload leaves remindSubject, content and remindType null, so a later
             // parameterless RemoveRemind matches only rows whose category is NULL.
             this.sourceID = sourceID;
             this.funCode = funCode;
             this.remindeeID = remindeeID;
             this.principal = principal;

         }
         /// <summary>
         /// 构造函数
         /// </summary>
         public BaseRemind(string sourceID, int funCode, string[] remindeeID, string principal, string remindSubject, string content, string remindType)
         {
             dataAccessIntf = DataAccessCreator.Create();
             //获取提醒数据集
             EMParameterList sqlParameters = new EMParameterList();
             sqlParameters.Add("@功能编号", funCode);
             sqlParameters.Add("@来源编号", sourceID);
             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
             remindDataSet = dataAccessIntf.GetDBDataSet(commandText, sqlParameters);

             this.sourceID = sourceID;
             this.funCode = funCode;
             this.remindeeID = remindeeID;
             this.principal = principal;
             // Setting subject, content and category here lets AddRemind() build complete rows and
             // RemoveRemind() match on the category without any arguments.
             this.remindSubject = remindSubject;
             this.content = content;
             this.remindType = remindType;
         }

         //根据来源编号与功能编号获取提醒数据集
         private void GetRemindDs(string sourceId, int funId)
         {
             // Replaces remindDataSet with a fresh query, so any added or deleted rows not yet
             // written by Update are dropped from memory.
             EMParameterList sqlParameters = new EMParameterList();
             sqlParameters.Add("@功能编号", funId);
             sqlParameters.Add("@来源编号", sourceId);
			 string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
             remindDataSet = dataAccessIntf.GetDBDataSet(commandText, sqlParameters);
         }

         //转义DataTable筛选表达式中的字符串值
         private static string EscapeFilterValue(string value)
         {
             // Doubles single quotes so a value can sit inside '...' in a DataTable.Select filter;
             // for example O'Neil becomes O''Neil. A null result is concatenated as an empty
             // string, so the filter then compares with '' and does not match DBNull values.
             return value == null ? null : value.Replace("'", "''");
         }
         /// <summary>
         /// 用于提前删除提醒信息的构造函数
         /// </summary>
         public BaseRemind()
         {
             dataAccessIntf = DataAccessCreator.Create();
			 // The 1<>1 condition returns no rows but still gives the table's columns, so NewRow
			 // and ImportRow have a schema to work with.
			 string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
             remindDataSet = dataAccessIntf.GetDBDataSet(commandText, null);
         }

         /// <summary>
         /// 添加提醒；邮件、短信及其发送标志不设，保持提醒信息表的默认值
         /// </summary>
         public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal, string remindType, object deleteManually)
         {
             // Passes the mail, message and both sent flags as null, which leaves those columns
             // unassigned in each new row.
             return AddRemind(remindSubject, sourceID, funCode, remindeeID, principal, remindType, deleteManually, null, null, null, null);
         }

         /// <summary>
         /// 添加带提醒内容的提醒；可否手动删除、邮件、短信及其发送标志不设，保持提醒信息表的默认值
         /// </summary>
         public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal, string content, string remindType)
         {
             // C# overload resolution prefers this overload over the one ending in object
             // deleteManually whenever the seventh argument is a string, so a string passed there
             // is taken as the category and the sixth string as the content.
             return AddRemind(remindSubject, sourceID, funCode, remindeeID, principal, content, remindType, null, null, null, null, null);
         }

         /// <summary>
         /// 增加提醒信息
         /// </summary>
         /// <param name="remindSubject">提醒主题</param>
         /// <param name="sourceID">来源编号</param>
         /// <param name="funCode">功能编号</param>
         /// <param name="remindeeID">被提醒人编号</param>
         /// <param name="principal">责任人</param>
         /// <param name="remindType">提醒类别</param>
         /// <param name="deleteManually">是否可以手动删除</param>
         /// <param name="mail">发邮件提醒</param>
         /// <param name="message">发短信提醒</param>
         /// <param name="mailSended">是否已发邮件</param>
         /// <param name="messageSended">是否已发短信</param>
         /// <returns></returns>
         public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal, string remindType, object deleteManually, object mail, object message, object mailSended, object messageSended)
         {
             // The content is not passed in but read through DBUlity from funCode and sourceID, so
             // each new row carries that record's current text.
             DBUlity db = new DBUlity();
             //获取提醒内容
             string content = db.GetMainBodyFieldValue(funCode, sourceID);

             //构造提醒对象
             EMParameterList sqlParameters = new EMParameterList();
             // 1<>1 keeps the select empty; the command builder needs only its columns to generate
             // the INSERT, and Update does not run it to fetch rows.
             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
             SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
             // The builder attaches itself to the adapter and generates the commands from
             // SelectCommand when Update runs, so SelectCommand must be assigned before the Update
             // call; the local is not used again.
             SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);

             SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
             dap.SelectCommand = selectcmd;
             // One row is added per remindee; for two IDs Update inserts two rows and returns 2. A
             // null array throws here before any write, and an empty array adds nothing, so with
             // no other pending changes Update returns 0 and the method false.
             foreach (string id in remindeeID)
             {
                 DataRow remindRow = remindDataSet.Tables[0].NewRow();
                 // Each row gets its own GUID as 编号, the key that RemoveRemind(string id) later
                 // looks up.
                 remindRow["编号"] = Guid.NewGuid().ToString();
                 remindRow["提醒主题"] = remindSubject;
                 remindRow["来源编号"] = sourceID;
                 remindRow["功能编号"] = funCode;
                 remindRow["被提醒人编号"] = id;
                 remindRow["责任人"] = principal;
                 remindRow["登记日期"] = DateTime.Now;
                 remindRow["提醒内容"] = content;
                 remindRow["提醒类别"] = remindType;
                 // A null argument leaves the column as NewRow created it, so only the flags the
                 // caller supplies are set.
                 if (deleteManually != null)
                 {
                     remindRow["可以手动删除"] = deleteManually;
                 }
                 if (mail != null)
                 {
                     remindRow["发邮件提醒"] = mail;
                 }
                 if (message != null)
                 {
                     remindRow["发短信提醒"] = message;
                 }
                 if (mailSended != null)
                 {
                     remindRow["是否已发邮件"] = mailSended;
                 }
                 if (messageSended != null)
                 {
                     remindRow["是否已发短信"] = messageSended;
                 }
                 remindDataSet.Tables[0].Rows.Add(remindRow);
             }

             // Update writes every pending change in remindDataSet, not only the rows added in
             // this call, and returns the number of rows affected.
             int updatedRow = dap.Update(remindDataSet);

             if (updatedRow != 0)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// 增加提醒信息
         /// </summary>
         /// <param name="remindSubject">提醒主题</param>
         /// <param name="sourceID">来源编号</param>
         /// <param name="funCode">功能编号</param>
         /// <param name="remindeeID">被提醒人编号</param>
         /// <param name="principal">责任人</param>
         /// <param name="content">提醒内容</param>
         /// <param name="remindType">提醒类别</param>
         /// <param name="deleteManually">是否可以手动删除</param>
         /// <param name="mail">发邮件提醒</param>
         /// <param name="message">发短信提醒</param>
         /// <param name="mailSended">是否已发邮件</param>
         /// <param name="messageSended">是否已发短信</param>
         /// <returns></returns>
         public bool AddRemind(string remindSubject, string sourceID, int funCode, string[] remindeeID, string principal, string content, string remindType, object deleteManually, object mail, object message, object mailSended, object messageSended)
         {
             //构造提醒对象
             EMParameterList sqlParameters = new EMParameterList();
             // Same steps as the overload above, except that the content comes from the caller
             // instead of DBUlity.
             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
             SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
             SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);

             SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
             dap.SelectCommand = selectcmd;
             foreach (string id in remindeeID)
             {
                 DataRow remindRow = remindDataSet.Tables[0].NewRow();
                 remindRow["编号"] = Guid.NewGuid().ToString();
                 remindRow["提醒主题"] = remindSubject;
                 remindRow["来源编号"] = sourceID;
                 remindRow["功能编号"] = funCode;
                 remindRow["被提醒人编号"] = id;
                 remindRow["责任人"] = principal;
                 remindRow["登记日期"] = DateTime.Now;
                 remindRow["提醒内容"] = content;
                 remindRow["提醒类别"] = remindType;
                 if (deleteManually != null)
                 {
                     remindRow["可以手动删除"] = deleteManually;
                 }
                 if (mail != null)
                 {
                     remindRow["发邮件提醒"] = mail;
                 }
                 if (message != null)
                 {
                     remindRow["发短信提醒"] = message;
                 }
                 if (mailSended != null)
                 {
                     remindRow["是否已发邮件"] = mailSended;
                 }
                 if (messageSended != null)
                 {
                     remindRow["是否已发短信"] = messageSended;
                 }
                 remindDataSet.Tables[0].Rows.Add(remindRow);
             }

             int updatedRow = dap.Update(remindDataSet);

             if (updatedRow != 0)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// 删除提醒信息
         /// </summary>
         /// <param name="sourceId">提醒来源编号</param>
         /// <param name="funId">功能编号</param>
         /// <param name="remindeeID">被提醒人编号</param>
         /// <param name="principal">责任人</param>
         /// <param name="remindType">提醒类别</param>
         /// <returns></returns>
         public bool RemoveRemind(string sourceId,int funId,string[] remindeeID,string principal,string remindType)
         {
             // Returns false both when nothing matched and when any step throws. The exception is
             // logged through ExceptionHandler rather than rethrown, so a null remindeeID also
             // ends here as false.
             bool isRemoveSuccessful = false;
             try
             {
                 //根据来源编号和功能编号获取提醒信息
                 GetRemindDs(sourceId,funId);
                 int suc = 0;
                 //构造提醒对象
                 EMParameterList sqlParameters = new EMParameterList();

                 // The SelectCommand repeats the load query and serves only to let the builder
                 // derive the DELETE command.
                 sqlParameters.Add("@来源编号", sourceId);
                 sqlParameters.Add("@功能编号", funId);
                 string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
                 SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
                 SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);
                 SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
                 dap.SelectCommand = selectcmd;
                 DataRow[] rows;
                 foreach (string id in remindeeID)
                 {
                     // Unlike the parameterless RemoveRemind, a null remindType is not turned into
                     // IS NULL here, so it becomes '' in the filter and matches only empty
                     // categories. funId is an int and needs no quoting.
                     rows = remindDataSet.Tables[0].Select("来源编号='" + EscapeFilterValue(sourceId) + "' AND 功能编号=" + funId + " AND 被提醒人编号='" + EscapeFilterValue(id)+"' AND 责任人='"+EscapeFilterValue(principal)+"' AND 提醒类别='"+EscapeFilterValue(remindType)+"'");
                     foreach (DataRow row in rows)
                     {
                         // Delete only marks the row; the DELETE statements are issued together by
                         // the Update below.
                         row.Delete();
                     }
                 }
                 suc = dap.Update(remindDataSet);
                 // Success means at least one row was deleted; for a one-element array whose
                 // remindee has no matching rows the count is 0 and the result false.
                 isRemoveSuccessful = (suc == 0 ? false : true);

             }
             catch (Exception ex)
             {
                 ExceptionHandler.GetMessageAndLogByException(ex);
             }
             return isRemoveSuccessful;
         }

         /// <summary>
         /// 新建提醒信息
         /// </summary>
         /// <returns></returns>
         public bool AddRemind()
         {
             //构造提醒对象
             EMParameterList sqlParameters = new EMParameterList();
             // Relies on the fields set by a constructor; with the first constructor, subject,
             // content and category are still null when these rows are built.
             sqlParameters.Add("@来源编号", sourceID);
             sqlParameters.Add("@功能编号", funCode);
             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
             SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
             SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);

             SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
             dap.SelectCommand = selectcmd;
             foreach (string id in remindeeID)
             {
                 DataRow remindRow = remindDataSet.Tables[0].NewRow();
                 remindRow["编号"] = Guid.NewGuid().ToString();
                 remindRow["提醒主题"] = remindSubject;
                 remindRow["来源编号"] = sourceID;
                 remindRow["功能编号"] = funCode;
                 remindRow["被提醒人编号"] = id;
                 remindRow["责任人"] = principal;
                 // Unlike the other add methods, the date is assigned as text, so the DataColumn
                 // must convert it to its own type.
                 remindRow["登记日期"] = DateTime.Now.ToString();
                 remindRow["提醒内容"] = content;
                 remindRow["提醒类别"] = remindType;

                 remindDataSet.Tables[0].Rows.Add(remindRow);
             }

             // The rows loaded by the constructor are unchanged, so Update inserts only the new
             // rows here.
             int updatedRow = dap.Update(remindDataSet);

             if (updatedRow != 0)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// 删除提醒信息
         /// </summary>
         /// <returns></returns>
         public bool RemoveRemind()
         {
             // Deletes by the fields set in the constructor, against the rows it loaded. Rows
             // stored afterwards by another instance are not in remindDataSet and stay untouched.
             int result=0;
             //构造提醒对象
             EMParameterList sqlParameters = new EMParameterList();

             // The 1=1 select spans the whole table but is not run to fetch rows; the builder
             // takes only its columns to build the DELETE.
             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
             SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
             SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);

             SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
             dap.SelectCommand = selectcmd;

             DataRow[] rows;
             foreach (string id in remindeeID)
             {
                 // The category test uses IS NULL when remindType is null, because an = comparison
                 // in a DataTable filter would not match DBNull.
                 rows = remindDataSet.Tables[0].Select("来源编号='" + EscapeFilterValue(sourceID) + "' AND 功能编号=" + funCode + " AND 被提醒人编号='" + EscapeFilterValue(id) + "' AND 责任人='" + EscapeFilterValue(principal) + "' AND " + (remindType == null ? "提醒类别 IS NULL" : "提醒类别='" + EscapeFilterValue(remindType) + "'"));
                 foreach (DataRow row in rows)
                 {
                     row.Delete();
                 }
             }
             try
             {
                 // Only the Update is guarded: a failing DELETE is logged and result stays 0, so
                 // the method returns false, while a null remindeeID throws out of the loop above
                 // uncaught.
                 result = dap.Update(remindDataSet);
             }
             catch (Exception ex)
             {
                 ExceptionHandler.GetMessageAndLogByException(ex);
             }

             if (result != 0)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// 根据编号删除（用于提醒信息中心）
         /// </summary>
         /// <param name="id">提醒信息编号</param>
         /// <returns></returns>
         public bool RemoveRemind(string id)
         {
             //构造提醒对象
             EMParameterList sqlParameters = new EMParameterList();

             string commandText = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
             SqlDataAdapter dap = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
             SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dap);

             SqlCommand selectcmd = (SqlCommand)dataAccessIntf.GetDbCommand(commandText, sqlParameters);
             dap.SelectCommand = selectcmd;

             // The filter is built only from the id, so it can match zero rows. The row is then
             // read from the database into remindDataSet, and false is returned if it is not found.
             DataRow[] rows = remindDataSet.Tables[0].Select("编号='" + EscapeFilterValue(id) + "'");
             if (rows.Length == 0)
             {
                 // Here the id travels as a SQL parameter, so unlike the in-memory filter it needs
                 // no quote escaping.
                 EMParameterList idParameters = new EMParameterList();
                 idParameters.Add("@编号", id);
                 DataSet idDataSet = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "提醒信息表", "编号=@编号"), idParameters);
                 foreach (DataRow idRow in idDataSet.Tables[0].Rows)
                 {
                     // ImportRow copies the row with its unchanged state, which lets Delete below
                     // turn it into a DELETE instead of merely dropping an added row.
                     remindDataSet.Tables[0].ImportRow(idRow);
                 }
                 rows = remindDataSet.Tables[0].Select("编号='" + EscapeFilterValue(id) + "'");
                 if (rows.Length == 0)
                 {
                     return false;
                 }
             }
             // Only the first match is deleted; since 编号 is filled from a new GUID on insert, one
             // match is expected.
             rows[0].Delete();

             // True when the database reports the row deleted.
             if (dap.Update(remindDataSet) != 0)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// 更新该提醒信息
         /// </summary>
         /// <param name="funId"></param>
         /// <param name="sourceId"></param>
         public bool UpdateRemind(int funId, string sourceId, string remindType)
         {
             //获取内容
             DBUlity db = new DBUlity();
             // The new content is read the same way AddRemind reads it, so calling this after the
             // source record changes brings the text of existing reminders up to date.
             string content = db.GetMainBodyFieldValue(funId, sourceId);

             MinoLix.DataBaseClient.EMParameterList param = new MinoLix.DataBaseClient.EMParameterList();
             param.Clear();
             param.Add("@来源编号", sourceId);
             param.Add("@功能编号", funId);
             param.Add("@提醒类别", remindType);
             param.Add("@提醒内容", content);

             // One UPDATE covers every remindee and principal for the source, function and
             // category. remindDataSet is not touched, so rows cached in this instance keep the
             // old content.
             string sql = SqlUtil.GetUpdatesql("提醒信息表", "提醒内容=@提醒内容", "来源编号=@来源编号 AND 功能编号=@功能编号 AND 提醒类别=@提醒类别");
             // True when at least one row was updated; 0 rows, for example when no reminder of
             // that category exists yet, gives false.
             bool isSuccessful = (dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, param) == 0 ? false : true);

             return isSuccessful;
         }

     }
}
