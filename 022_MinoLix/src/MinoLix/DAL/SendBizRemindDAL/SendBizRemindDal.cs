/*
 * Writes business assist and circulation records, one per recipient id, and finds employee ids for
 * post ids. The two insert methods first load the whole employee table into a shared field, then
 * look up each recipient's name there while inserting. One parameter list is shared by all
 * statements, so it is cleared before each one is filled. Any failure in these methods is logged
 * and turned into a false or null result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using System.Data.Common;
using MinoLix.Util.Str;

namespace MinoLix.DAL.SendBizRemindDAL
{
    public class SendBizRemindDal:DAOBase
    {
        /// <summary>
        /// Holds a copy of the whole employee table, refreshed by LoadEmpData; getUserName reads
        /// its first table.
        /// </summary>
        private DataSet EmpDataSet;
         public DataSet GetAutoCoopConfigData(int gnid, string zrrid, string cfgTableName)
        {
            // The table name comes from the caller; rows are kept when they belong to this
            // function and either belong to this person or are flagged global.
            string selSql = SqlUtil.GetSelSql(null, cfgTableName, "gnid=@gnid and (zrrid=@zrrid or isgloble=1)");
             this.ParamList.Clear();
            this.ParamList.Add("@gnid", gnid);
            this.ParamList.Add("@zrrid", zrrid);
         
             return DataAccess.GetDBDataSet(selSql, ParamList);
        }
        /// <summary>
        /// 插入协助表
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="sourceType"></param>
        /// <param name="funCode"></param>
        /// <param name="subject"></param>
        /// <param name="currentUserID"></param>
        /// <returns></returns>
         public bool InsertBizAssistRec(string sourceID, string sourceType, string funCode, string subject, string currentUserID, string assType, List<string> idlist)
         {
             bool ret = true;             
             string cmdText = string.Empty;
             try
             {
                 // Must run before getUserName, which reads the employee copy this fills.
                 LoadEmpData();
                 
                 foreach (var item in idlist)
                 {
                     string cbrName = string.Empty;
                     cbrName = getUserName(item);
                     
                          cmdText = SqlUtil.GetInsertsql("业务协助表", "编号,来源编号,来源类型,功能编号,承办人编号,承办人姓名,协助主题,责任人,登记日期,是否已协助,协助类别", "@ID,@SourceID,@SourceType,@FunCode,@CBRID,@CBRName,@Subject,@UserID,@DateNow,@IsRead,@AssType");
                      
              // The shared list still holds the previous statement's parameters, so it is cleared
              // before each insert.
              this.ParamList.Clear();
              this.ParamList.Add("@ID", Guid.NewGuid().ToString());
              this.ParamList.Add("@SourceID", sourceID);
              this.ParamList.Add("@SourceType", sourceType); 
              this.ParamList.Add("@FunCode", funCode);
              this.ParamList.Add("@CBRID", item);
              this.ParamList.Add("@CBRName", cbrName);
              this.ParamList.Add("@Subject", subject);
              this.ParamList.Add("@UserID", currentUserID);
              this.ParamList.Add("@DateNow", DateTime.Now);
              this.ParamList.Add("@IsRead", false);
              // EMTo with an empty-string fallback converts the assist type for the first table's
              // value.
              this.ParamList.Add("@AssType", assType.EMTo<string>(string.Empty));
              DataAccess.ExecuteNonQuery(CommandType.Text, cmdText, ParamList);
                     //增加业务协助权限表内容

              string sqltext = SqlUtil.GetInsertsql("业务协助权限表", "来源编号,来源类型,功能编号,修改,补充,共享人编号,共享人姓名,责任人",
                                                                       "@来源编号,@来源类型,@功能编号,@修改,@补充,@共享人编号,@共享人姓名,@责任人");
              this.ParamList.Clear();
              this.ParamList.Add("@来源编号", sourceID);
              this.ParamList.Add("@来源类型", sourceType);
              this.ParamList.Add("@功能编号", funCode);
              // The type picks which right the recipient gets: 修改 sets the modify flag to 1 and
              // supplement to 0, and 补充 does the opposite.
              if (assType == "修改")
              {
                  this.ParamList.Add("@修改", 1);
                  this.ParamList.Add("@补充", 0);
              }
              else if (assType == "补充")
              {
                  this.ParamList.Add("@修改", 0);
                  this.ParamList.Add("@补充", 1);
              }

              this.ParamList.Add("@共享人编号", item);
              this.ParamList.Add("@共享人姓名", cbrName);
              this.ParamList.Add("@责任人", currentUserID); //按理来说责任人就是发送协助的人
              DataAccess.ExecuteNonQuery(CommandType.Text, sqltext, ParamList);
                 
                 }
             }
             catch (Exception ex)
             {
                 // The error is logged, not rethrown; inserts done for earlier ids in the loop
                 // stay in place.
                 ErrLogger.Error(ex);
                 ret = false;
             } 
             return ret;
         }

         string getUserName(string id)
         {
             // Single quotes are doubled so the id can sit inside the quoted filter literal; for
             // example O'Neil becomes O''Neil.
             string filterId = id == null ? id : id.Replace("'", "''");
             DataRow[] dr=EmpDataSet.Tables[0].Select("员工编号='"+filterId+"'");
             // When no employee matches, the id itself is used as the name.
             if (dr.Length > 0)
             { return dr[0]["姓名"].ToString(); }
             else return id;
         }

        /// <summary>
        /// 传阅表表数据修改
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="sourceType"></param>
        /// <param name="funCode"></param>
        /// <param name="subject"></param>
        /// <param name="currentUserID"></param>
        /// <param name="idlist"></param>
        /// <returns></returns>
         public bool InsertChuanYueBiao(string sourceID, string sourceType, string funCode, string subject, string currentUserID,List<string> idlist)
         {
             bool ret = true;             
             string cmdText = string.Empty;
             try
             {
                 // Reloads the employee copy on every call, so names reflect the table at the time
                 // of this call.
                 LoadEmpData();
                 
                 foreach (var item in idlist)
                 {
                     string cbrName = string.Empty;
                     cbrName = getUserName(item);
                         // Same row shape as the assist insert but without an assist type, and the
                         // read flag starts false.
                         cmdText = SqlUtil.GetInsertsql("业务传阅表", "编号,来源编号,来源类型,功能编号,承办人编号,承办人姓名,传阅主题,责任人,登记日期,是否已阅", "@ID,@SourceID,@SourceType,@FunCode,@CBRID,@CBRName,@Subject,@UserID,@DateNow,@IsRead");
                      
              this.ParamList.Clear();
              this.ParamList.Add("@ID", Guid.NewGuid().ToString());
              this.ParamList.Add("@SourceID", sourceID);
              this.ParamList.Add("@SourceType", sourceType); 
              this.ParamList.Add("@FunCode", funCode);
              this.ParamList.Add("@CBRID", item);
              this.ParamList.Add("@CBRName", cbrName);
              this.ParamList.Add("@Subject", subject);
              this.ParamList.Add("@UserID", currentUserID);
              this.ParamList.Add("@DateNow", DateTime.Now);
              this.ParamList.Add("@IsRead", false);
              DataAccess.ExecuteNonQuery(CommandType.Text, cmdText, ParamList);
                 }
             }
             catch (Exception ex)
             {
                 // Returns false after logging; rows written for earlier ids are kept.
                 ErrLogger.Error(ex);
                 ret = false;
             } 
             return ret;
         }

        public bool AddRemind(string remindSubject, string sourceID, string funCode, List<string> idlist, string principal,string remindType, object deleteManually, object mail, object message, object mailSended, object messageSended)
        {
            bool ret = true;
            string cmdText = string.Empty;
            MinoLix.Remind.RemindDal.BaseRemind brm = new MinoLix.Remind.RemindDal.BaseRemind();
            // Forwards everything to BaseRemind; int.Parse throws here, outside any catch, when
            // funCode is not a whole number.
            string[] idary = idlist.ToArray();
            ret = brm.AddRemind(remindSubject, sourceID, int.Parse(funCode), idary, principal, remindType, deleteManually, mail, message, mailSended, messageSended);
            
            return ret;
        }

        private void LoadEmpData()
        {
            // No filter, so every employee row is loaded.
            string sqlSel = SqlUtil.GetSelSql("*", "员工表");
            EmpDataSet=this.DataAccess.GetDBDataSet(sqlSel, null);
        }
        /// <summary>
        /// 根据岗位编号取自动及时提醒人员
        /// </summary>
        /// <param name="postIDS"></param>
        /// <returns></returns>
        public List<string> GetUserIdByPostId(List<string> postIDS)
        {
            List<string> relList = new List<string>();
            try
            {
                string cmd = "";
                DataSet ds;
                foreach (var item in postIDS)
                {
                    ds = new DataSet();
                    // An id of -1 is skipped and adds nobody.
                    if (item =="-1")
                        continue;
                    // The post field can hold several comma-separated ids, which is why the query
                    // uses like.
                    cmd = SqlUtil.GetSelSql(null, "员工表", "岗位编号 like @PostID");
                    this.ParamList.Clear();
                    // The query matches by substring; rows are then kept only when the post field
                    // holds this exact id, and each person is added once.
                    this.ParamList.Add("@PostID", "%" + item + "%");
                     ds = this.DataAccess.GetDBDataSet(cmd, ParamList);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // The employee id is read from the first column of the row.
                            string empId = ds.Tables[0].Rows[i][0].ToString();
                            string[] posts = ds.Tables[0].Rows[i]["岗位编号"].ToString().Split(',');
                            // For example, with item 1 and a post field of 11,21, like matches but
                            // the split gives 11 and 21, so the row is dropped; with 3,1 it is
                            // kept.
                            if (posts.Contains(item) && !relList.Contains(empId))
                                relList.Add(empId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                // On any error the caller gets null rather than a partial list.
                relList = null;
            }
            return relList;
        }
    

    }
}
