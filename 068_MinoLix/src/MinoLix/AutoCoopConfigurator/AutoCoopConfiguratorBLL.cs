/*
 * Serves auto-coop configuration screens: insert, update and delete calls are passed straight to a
 * DAL created in the constructor, while reads are reshaped for display. GetAutoCoopConfigList
 * loads raw rows, fetches the module, post and user lists once per call, and rewrites each row's
 * accepter IDs and module ID into names. It then copies the row into a new AutoCoopConfig by
 * matching property names to column names. The ID-to-name helpers are public and also usable on
 * their own. GetTableFieldList reports the string-typed columns of a function's table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.ZalvoTra.AutoCoop;
using MinoLix.DynamicEntity;
using System.Reflection;
using MinoLix.PermissionsManager.Web;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.ZalvoTra;

namespace MinoLix.AutoCoopConfigurator
{
    public class AutoCoopConfiguratorBLL
    {
        /// <summary>
        /// Set only by the constructor; every data call in this class goes through it.
        /// </summary>
        private AutoCoopConfiguratorDAL _dal;
      
       public bool InsertConfigTable(AutoCoopCfgTable cfgTbl, AutoCoopConfig cfgInstance)
       {
           return _dal.InsertConfigTable(cfgTbl, cfgInstance);
       }


       /// <summary>
       /// Reads only the first table's column schema and keeps the names of columns whose DataType
       /// is string, so the first table must exist.
       /// </summary>
       public List<string> GetTableFieldList(int funId)
       {
           DataSet ds = _dal.GetTableFieldList(funId);
           List<string> propStrList = new List<string>();
           foreach (DataColumn dc in ds.Tables[0].Columns)
           {
               if (dc.DataType == typeof(string))
               {
                   propStrList.Add(dc.ColumnName);
               }

           }
           return propStrList;
       }



       public int DelConfigData(AutoCoopCfgTable cfgTbl, string id)
       {
           return _dal.DelConfigData(cfgTbl, id);
       }


       public int UpdateConfig(AutoCoopCfgTable cfgTbl, AutoCoopConfig cfgInstance)
       {
           return _dal.UpdateConfig(cfgTbl, cfgInstance);
       }

       public List<AutoCoopConfig> GetAutoCoopConfigList(AutoCoopCfgTable piCfgTblEnum, string userID)
       {
           EMUserRoleManagerServer roleIns = new EMUserRoleManagerServer();
           
           List<AutoCoopConfig> list = new List<AutoCoopConfig>();
           DataSet ds = _dal.GetDSAutoCoopConfigList(piCfgTblEnum, userID);
           // The module, post and user lookups are loaded once before the row loop, so each row is
           // resolved from memory instead of querying again.
           List<EMSysModuleSummary> sysModuleList = (new EMBaseService()).FindSysModList(null, null);
           List<PostEntity> postList = roleIns.AllPostQuery(null, null);
           List<Popedom> userList = roleIns.AllPopedomQuery(null);
           if (ds != null && ds.Tables[0] != null)
           {
               foreach (DataRow dr in ds.Tables[0].Rows)
               {
                   string id = dr["acceptername"].EMToString();
                   AccepterKind accepterKindEnum;
                   // The TryParse result is ignored: a kind that does not parse leaves the enum's
                   // zero value, and that value then goes through the switch like any parsed kind.
                   Enum.TryParse<AccepterKind>(dr["kind"].EMToString(), true, out accepterKindEnum);
                   // Only Post and User accepters have their comma-separated IDs turned into
                   // names; TabField only gets a label, and any other kind keeps its raw accepter
                   // value and leaves kindName untouched.
                   switch (accepterKindEnum)
                   {
                       case AccepterKind.Post:
                           dr["kindName"] = "岗位";
                           id = PostChangeIDToName(id, postList);
                           break;
                       case AccepterKind.User:

                           dr["kindName"] = "人员";
                           id = UserChangeIDToName(id, userList);
                           break;
                       case AccepterKind.TabField:
                           dr["kindName"] = "表字段";
                           break;
                       default:
                           break;
                   }

                  

                   // Falls back to the raw gnid text when no module matches, so gnName is never
                   // left empty for a non-empty gnid.
                   dr["gnName"] = moduleChangeIDToName(dr["gnid"].ToString(), sysModuleList);




                   // Written back before the property copy below, so the config object receives
                   // names rather than IDs.
                   dr["acceptername"] = id;



                   AutoCoopConfig config = new AutoCoopConfig();

                   System.Reflection.PropertyInfo[]  piArr=config.GetType().GetProperties();

                   // Each public property of AutoCoopConfig is filled from the row column with the
                   // same name.
                   foreach (System.Reflection.PropertyInfo pi in piArr)
                   {
                       config.SetPropertyValue(pi.Name, dr.EMGet(pi.Name));
                   }

                   list.Add(config);

               }
               // Marks the edits made to the rows above as accepted in the table.
               ds.Tables[0].AcceptChanges();
           }
           return list;
       }

       /// <summary>
       /// 岗位ID转换成名称
       /// </summary>
       /// <param name="piid"></param>
       /// <param name="piPostList"></param>
       /// <returns></returns>
       public string PostChangeIDToName(string piid, List<PostEntity> piPostList)
       {
           string strResult = "";

           // Example: "p1,p2" where only p1 is known gives "NameOfP1,": a comma is added after
           // every ID except the last even when no post matches, so name positions follow ID
           // positions. If two posts share an ID, their names are joined with no separator.
           string[] id = piid.Split(',');
           for (int i = 0; i < id.Length; i++)
           {
               string strID = id[i];
               var postListResult = from t in piPostList
                                    where t.PostID == strID
                                    select t;

               foreach (PostEntity postEntity in postListResult)
               {
                   strResult += postEntity.PostName;
               }

               if (i != id.Length - 1)
               {
                   strResult += ",";
               }

           }


           return strResult;
       }


       /// <summary>
       /// 用户ID转换成名称
       /// </summary>
       /// <param name="piid"></param>
       /// <param name="piUserList"></param>
       public string UserChangeIDToName(string piid, List<Popedom> piUserList)
       {
           string strResult = "";

           // Same rule as for posts: unknown user IDs give empty slots between commas, and
           // duplicate matches are concatenated.
           string[] id = piid.Split(',');
           for (int i = 0; i < id.Length; i++)
           {
               string strID = id[i];
               var userListResult = from t in piUserList
                                    where t.UserID == strID
                                    select t;
               foreach (Popedom userEntity in userListResult)
               {
                   strResult += userEntity.UserName;
               }

               if (i != id.Length - 1)
               {
                   strResult += ",";
               }

           }
           return strResult;
       }

        /// <summary>
       /// 模块ID转换成名称
       /// </summary>
       /// <param name="piid"></param>
       /// <param name="moduleList"></param>
       /// <returns></returns>
       public string moduleChangeIDToName(string piid, List<EMSysModuleSummary> moduleList)
       {
           int iid = piid.EMTo<int>();
           string strResult = "";

           var moduleListResult = from t in moduleList
                                  where  t.FunctionID== iid
                                  select t;
           // If several modules share the function ID, the name of the last match is the one kept.
           foreach (EMSysModuleSummary piSysModuleSummary in moduleListResult)
           {
               strResult = piSysModuleSummary.FunctionName;

           }

           // An empty result, whether from no match or a blank FunctionName, is replaced by the
           // original ID text.
           if (strResult == "")
           {
               strResult = piid;
           }


           return strResult;
       }


       public AutoCoopConfiguratorBLL()
       {
          
           _dal = new AutoCoopConfiguratorDAL();
       }
    }

}
