/*
 * Decides whether a logged-in user may start an approval flow for a record whose responsible
 * person may be someone else. IsBeginApproveProxy copies its arguments into fields and loads the
 * EMStartApproveProxyConfig rows for the function number into ApproveProxyConfigDS. It then tries
 * four checks in order: the user is the responsible person; a config row for the responsible
 * person's user ID names the user; a config row matched by the responsible person's post IDs names
 * the user; a proxy field on the record itself holds the user's ID. The first check that passes
 * returns true. The private checks read ApproveProxyConfigDS and the DutyUserID field, so they
 * depend on IsBeginApproveProxy having set both first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.Util.Str;
using MinoLix.BaseBusiness;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.DA;
using EmployeeDAO = MinoLix.BaseBusiness.EmployeeDAO;

namespace MinoLix.BeginApproveProxy
{
    /// <summary>
    /// Inherits ParamList and DataAccess from DAOBase, which the configuration query uses.
    /// </summary>
    public  class CanBeginApproveProxy : DAOBase
    {
        /// <summary>
        /// 登录用户ID
        /// </summary>
        string LoginUserID;
        /// <summary>
        /// 责任人ID
        /// </summary>
        string DutyUserID;
        /// <summary>
        /// 功能编号
        /// </summary>
        int FunCode;
        /// <summary>
        /// 关键字段值
        /// </summary>
        string KeyFieldVal;
        /// <summary>
        /// 表名
        /// </summary>
        string TableName;
        /// <summary>
        /// 启动流程代理配置集合
        /// </summary>
        DataSet ApproveProxyConfigDS;

        public CanBeginApproveProxy()
        {
            LoginUserID = string.Empty;
            DutyUserID = string.Empty;
            KeyFieldVal = string.Empty;
            // TableName is fixed to the proxy configuration table, and GetApproveProxyConfigDS
            // selects from it.
            TableName = "EMStartApproveProxyConfig";
            // This DataSet stays empty until the first IsBeginApproveProxy call replaces it. The
            // filter helpers index Tables[0], which this placeholder does not have.
            ApproveProxyConfigDS = new DataSet();
        }
        /// <summary>
        /// 是否可以启动流程代理
        /// </summary>
        /// <param name="_LoginUserID">登录用户ID</param>
        /// <param name="_DutyUserID">责任人ID</param>
        ///<param name="_FunCode">功能编号</param>
        ///<param name="_KeyFieldVal">关键字段值</param>
        /// <returns></returns>
        public bool IsBeginApproveProxy(string _LoginUserID, string _DutyUserID, int _FunCode,string _KeyFieldVal)
        {
            LoginUserID = _LoginUserID;
            DutyUserID = _DutyUserID;
            FunCode = _FunCode;
            KeyFieldVal = _KeyFieldVal;
       
            bool IsbeginApproveProxy = false;
            // The configuration is loaded before the same-user shortcut, so the query runs on
            // every call, even when the method returns true at once.
            ApproveProxyConfigDS = GetApproveProxyConfigDS(FunCode);
            // This is an exact, case-sensitive string comparison, and a null _LoginUserID throws
            // here.
            if (LoginUserID.Equals(DutyUserID))
            {
                //如果登录用户ID就是责任人ID,则可以启动流程
                return true;
            }

            //====开始判断责任人是否是登陆用户的-------------
            if (CheckApproveProxyByUserID(LoginUserID, DutyUserID, FunCode))
            {
                return true;
            }

            if (CheckApproveProxyByPostID(LoginUserID, DutyUserID, FunCode))
            {
                return true;
            }

            // Only this check reads the record itself, through KeyFieldVal. The earlier checks
            // read only configuration and employee data.
            if (CheckApproveProxyByReferenceField(LoginUserID, FunCode, KeyFieldVal))
            {
                return true;
            }
           
            return IsbeginApproveProxy;
        }

        /// <summary>
        /// 通过用户编号参照列检查当前用户是否请客启动流程
        /// </summary>
        /// <param name="LoginUserID"></param>
        /// <param name="FunCode"></param>
        /// <param name="KeyFieldVal"></param>
        /// <returns></returns>
        private bool CheckApproveProxyByReferenceField(string LoginUserID, int FunCode, string KeyFieldVal)
        {
            bool ApproveProxy = false;

            // Loads the record's view data for the function. Proxy fields are read from its first
            // row only.
            DataSet pods = new EMCommonDAL().GetViewDataXml(FunCode, KeyFieldVal);

            if (DataSetUtil.IsNullOrEmpty(pods) || DataSetUtil.IsEmptyRows(pods))
            {

                return ApproveProxy;
            }
            // Every config row with a non-null proxy-field list takes part, whatever user or post
            // it names.
            DataRow[] rows = GetProxyDataForReferenceField(FunCode);
            if (rows != null)
            {
               
                foreach (DataRow dr in rows)
                {
                    string strFields = dr["充当代理人字段列表"].ToString();
                    // For example, "A,,B," gives the two field names "A" and "B", because empty
                    // entries are dropped.
                    string[] aFields = strFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (aFields != null)
                    {
                        foreach (string field in aFields)
                        {
                            // Names that are not columns of the record's view are skipped rather
                            // than causing a failure.
                            if (!pods.Tables[0].Columns.Contains(field))
                            {
                                continue;
                            }

                            // DBNull becomes "", which can only match an empty LoginUserID.
                            string strEmplId = pods.Tables[0].Rows[0][field] == System.DBNull.Value ? "" : pods.Tables[0].Rows[0][field].ToString();
                            if (strEmplId == LoginUserID)
                            {
                                ApproveProxy = true;
                                // This break leaves only the inner field loop. The outer loop
                                // keeps running, but the result stays true.
                                break;
                            }
                        }
                    }
                }
            }

            return ApproveProxy;
        }
        /// <summary>
        /// 通过用户检查是否可开启流程
        /// </summary>
        /// <param name="LoginUserID"></param>
        /// <param name="DutyUserID"></param>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private bool CheckApproveProxyByUserID(string LoginUserID, string DutyUserID, int FunCode)
        {

            bool ApproveProxy = false;
            // Selects rows whose 用户编号 equals the responsible person's ID, not the login user's ID.
            DataRow[] rows = GetProxyDataByUserId(DutyUserID, FunCode);

            if (rows != null)
            {
                // Each row is judged by one rule. A non-empty user list is checked through
                // IsUserIDPeoxyUserIDList. Only when that list is null or empty is the row's post
                // list checked. The first row that passes ends the loop.
                foreach (DataRow dr in rows)
                {
                    //如果源单的代理用户编号列表不为空存在
                    if (dr["代理用户编号列表"] != DBNull.Value && !string.IsNullOrEmpty(dr["代理用户编号列表"].ToString()))
                    {

                        //根据代理参照范围进行相应的判断是否存在
                        //如：代理参照范围为本部门.则代理编号为本部门的有效；在根据返回的代理用户ID集合判断当前登录用户是否在其中
                        if (!IsUserIDPeoxyUserIDList(LoginUserID, DutyUserID, dr))//判断当前登录用户是否在其中
                        {
                            // A row whose user list does not admit the login user moves on to the
                            // next row; it does not fall back to its post list.
                            continue;
                        }

                        //如果存在
                        ApproveProxy = true;
                        break;


                    }
                    //如果源单的代理用户编号列表为空，则需比对该源单代理用户的岗位代理列表

                    else if (IsUserIDPeoxyPostID(LoginUserID, dr))//比对代理岗位列表是否允许
                    {
                        //如果存在

                        ApproveProxy = true;
                        break;
                    }

                }
            }
            return ApproveProxy;
        }
        /// <summary>
        /// 通过岗位检查是否存在该用户加载流程代理
        /// </summary>
        /// <param name="LoginUserID"></param>
        /// <param name="DutyUserID"></param>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private bool  CheckApproveProxyByPostID(string LoginUserID, string DutyUserID, int FunCode)
        {

            bool ApproveProxy = false;
            // The responsible person's post field may hold several comma-separated IDs. An unknown
            // user gives an empty string and therefore no rows.
            string postId = GetPostIDByUserID(DutyUserID);
            // No function filter is needed here, because ApproveProxyConfigDS already holds only
            // this function's rows.
            DataRow[] rows = GetProxyDataBymorePostId(postId);

            if (rows != null)
            {
                // Applies the same per-row rules as CheckApproveProxyByUserID, but to rows matched
                // by post instead of by user.
                foreach (DataRow dr in rows)
                {
                    //如果源单的代理用户编号列表不为空存在
                    if (dr["代理用户编号列表"] != DBNull.Value && !string.IsNullOrEmpty(dr["代理用户编号列表"].ToString()))
                    {
                        //根据代理参照范围进行相应的判断是否存在
                        //如：代理参照范围为本部门.则代理编号为本部门的有效；在根据返回的代理用户ID集合判断当前登录用户是否在其中
                        if (!IsUserIDPeoxyUserIDList(LoginUserID, DutyUserID, dr))//判断当前登录用户是否在其中
                        {
                            continue;
                        }
                        //如果存在
                        ApproveProxy = true;
                        break;
                    }
                
                    //如果源单的代理用户编号列表为空，则需比对该源单代理用户的岗位代理列表
                    else if (IsUserIDPeoxyPostID(LoginUserID, dr))//比对代理岗位列表是否允许
                    {
                        //如果存在
                        ApproveProxy = true;
                        break;
                    }

                }
            }
            return ApproveProxy;

        }

        /// <summary>
        /// 是否是用户ID代理用户编号列表
        /// </summary>
        /// <param name="LoginUserID">登录用户ID</param>
        /// <param name="DutyUserID">源单责任人ID</param>
        /// <param name="dr">当前代理配置行</param>
        /// <returns></returns>
        private bool IsUserIDPeoxyUserIDList(string LoginUserID, string DutyUserID, DataRow dr)
        {
            bool isTrue = false;

            // DBNull.ToString() gives "", so a null scope also takes the else branch.
            if(!string.IsNullOrEmpty(dr["用户参照部门范围"].ToString()))
            {
               MinoLix.BaseBusiness.ReferenceMode eMbasicdataReferenceMode=getReferenceMode(dr["用户参照部门范围"].ToString());
               List<string> lstListUserId = new List<string>();
               if (dr["代理用户编号列表"] != DBNull.Value)
               {
                   // The split keeps empty entries, so a trailing comma adds an empty ID to the
                   // list.
                   lstListUserId = dr["代理用户编号列表"].ToString().Split(',').ToList();
               }

               FilterEmployees filterEmployees = new FilterEmployees();
               // GetFilterEMP narrows the listed IDs under the chosen scope relative to
               // DutyUserID. The login user must be among the IDs it returns.
               List<string> lstEmpId = filterEmployees.GetFilterEMP(lstListUserId, DutyUserID, eMbasicdataReferenceMode);

               if(lstEmpId.Contains(LoginUserID))
                        {
                            isTrue=true;
                        }
            }
            else
            {
            // Without a scope, the raw list text is searched for LoginUserID as a substring
            // instead of being split into IDs.
            if (dr["代理用户编号列表"].ToString().LastIndexOf(LoginUserID) >= 0)
            {

                isTrue = true;
            
            }

            }


            return isTrue;
        }

        /// <summary>
        /// 是否是用户ID代理用户编号列表
        /// </summary>
        /// <param name="LoginUserID">登录用户ID</param>

        /// <returns></returns>
        private bool IsUserIDPeoxyPostID(string LoginUserID, DataRow dr)
        {
            bool isTrue = false;
            // Unlike the user-list check, this check tests for DBNull explicitly before reading
            // the scope text.
            if(dr["岗位参照部门范围"]!=DBNull.Value && !string.IsNullOrEmpty(dr["岗位参照部门范围"].ToString()))
            {
                MinoLix.BaseBusiness.ReferenceMode eMbasicdataReferenceMode = getReferenceMode(dr["岗位参照部门范围"].ToString());

                // 代理岗位编号列表 is passed whole to GetEmpInfoByPostId, and each returned 员工编号 becomes a
                // candidate.
                DataSet ods = new EmployeeDAO().GetEmpInfoByPostId(dr["代理岗位编号列表"].ToString());
                if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                {
                    List<string> lstEmp = new List<string>();
                    foreach (DataRow eDr in ods.Tables[0].Rows)
                    {
                        lstEmp.Add(eDr["员工编号"].ToString());
                    }
                   
                        FilterEmployees filterEmployees = new FilterEmployees();
                        // DutyUserID here is the field set by IsBeginApproveProxy, not a parameter
                        // of this method.
                        List<string> lstEmpId = filterEmployees.GetFilterEMP(lstEmp, DutyUserID, eMbasicdataReferenceMode);

                        if (lstEmpId.Contains(LoginUserID))
                        {
                            isTrue = true;
                        }
                    
                }
            }
            else
            {
                // Without a scope, each of the login user's own post IDs is looked for as a
                // substring of the row's post list, and the first hit returns true.
                string strPostId = GetPostIDByUserID(LoginUserID);
                string LoginUserPostIDs = dr["代理岗位编号列表"].ToString();
                foreach(string postId in strPostId.Split(','))
                {
                    if (LoginUserPostIDs.LastIndexOf(postId)>=0)
                    {
                        return true;
                    }
                }
               
            }
           
            return isTrue;
        }


        /// <summary>
        /// Any text not listed below falls back to CurrentDep, and so does an unknown scope.
        /// </summary>
        private ReferenceMode getReferenceMode(string strReferenceMode)
        {
            ReferenceMode toReferenceMode=ReferenceMode.CurrentDep;
       
            switch(strReferenceMode)
            {
                case "本部门":
                    // This case only restates the default set above.
                    toReferenceMode=ReferenceMode.CurrentDep;
                    break;
                case "上级部门":
                    toReferenceMode=ReferenceMode.ParentDept;
                    break;
                case "本部门及上级部门":
                    toReferenceMode=ReferenceMode.CurrentOrParentDep;
                    break;
            }
            return toReferenceMode;
        }
        private string GetPostIDByUserID(string UserID)
        {
            string strPostID = string.Empty;

            //获取登录用户所对应的岗位编号

            DataSet dsUser = new EmployeeDAO().GetEmpInfoById(UserID);
            if (!DataSetUtil.IsNullOrEmpty(dsUser) && !DataSetUtil.IsEmptyRows(dsUser))
            {
                // Reads only the first matching employee row. Callers split the value on commas,
                // because it may list several posts.
                strPostID = dsUser.Tables[0].Rows[0]["岗位编号"].ToString();
            }
            return strPostID;
        }
        /// <summary>
        /// 根据功能编号获取流程代理配置数据
        /// </summary>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private DataSet GetApproveProxyConfigDS(int FunCode)
        {

            string sql = SqlUtil.GetSelSql("*", TableName, "功能编号=@功能编号");
            // ParamList belongs to the DAOBase instance and is shared between queries, so it is
            // cleared before new values are bound.
            ParamList.Clear();
            ParamList.Add("@功能编号", FunCode);
            // Returns every column of every config row for the function. All later filtering
            // happens in memory on Tables[0].
            return this.DataAccess.GetDBDataSet(sql, this.ParamList);

        }
        /// <summary>
        /// 通过功能编码过滤流程配置表获取适合的源单代理行数据集合
        /// </summary>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private DataRow[] GetProxyDataByUserId(string UserID, int FunCode)
        {

            //开始判断当前登录用户是否是源单责任人的启动流程代理人
            //获取源单流程启动代理配置集合
            //再判断登录用户是否在这个集合内
            //如果存在，则当前登录用户可启动流程；

          return  ApproveProxyConfigDS.Tables[0].Select("用户编号='" + EscapeFilterValue(UserID) + "'");

        }
        /// <summary>
        /// 通过功能编码过滤流程配置表获取适合的源单代理行数据集合
        /// </summary>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private DataRow[] GetProxyDataForReferenceField(int FunCode)
        {

            //开始判断当前登录用户是否是源单责任人的启动流程代理人
            //获取源单流程启动代理配置集合
            //再判断登录用户是否在这个集合内
            //如果存在，则当前登录用户可启动流程；

            return ApproveProxyConfigDS.Tables[0].Select("充当代理人字段列表 is not null");

        }

        /// <summary>
        /// 通过功能编码过滤流程配置表获取适合的源单代理行数据集合
        /// </summary>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private DataRow[] GetProxyDataByPostId(string PostId, int FunCode)
        {
            // Single quotes in the post ID are doubled so the value stays inside the filter's
            // string literal.
            return ApproveProxyConfigDS.Tables[0].Select("岗位编号='" + EscapeFilterValue(PostId) + "'");
        }

        /// <summary>
        /// 根据多个岗位编号获取源单代理行数据集合
        /// </summary>
        /// <param name="PostId">逗号分隔的岗位编号</param>
        /// <returns></returns>
        private DataRow[] GetProxyDataBymorePostId(string PostId)
        {
            // An empty post string returns this empty array, which callers loop over without any
            // special handling.
            DataRow[] rows = new DataRow[0];
            if (!string.IsNullOrEmpty(PostId))
            {
                string filter = string.Empty;
                List<string> lstPostId = PostId.Split(',').ToList();
                foreach (string postId in lstPostId)
                {
                    // Each ID adds one LIKE clause with % on both sides, so a row matches when its
                    // 岗位编号 contains the ID anywhere.
                    filter = filter + "  岗位编号 like '%" + EscapeFilterValue(postId) + "%' or";
                }
                // Drops the last two characters, which are the "or" of the final clause. For
                // example, "P1,P2" gives "  岗位编号 like '%P1%' or  岗位编号 like '%P2%' ".
                filter = filter.Substring(0, filter.Length - 2);
                rows = ApproveProxyConfigDS.Tables[0].Select(filter);
            }
            return rows;
        }

        private static string EscapeFilterValue(string value)
        {
            // A doubled quote is how a single quote is written inside a DataTable filter string
            // literal. A null value passes through, and string concatenation then treats it as
            // empty.
            return value == null ? null : value.Replace("'", "''");
        }

    }

 
}
