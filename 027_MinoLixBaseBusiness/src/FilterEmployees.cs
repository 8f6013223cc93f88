/*
 * Narrows a list of user ids to those inside a department scope around a given user. GetFilterEMP
 * gets the in-scope ids through GetUserList, which forwards to UserList, and intersects them with
 * the caller's list using CollectionUtil.InterSectioin. UserList looks up the user's employee row
 * and, depending on ReferenceMode, collects the ids of active employees in the user's department,
 * in the parent department, or in both merged. The DataSets and department id are instance fields
 * that each call overwrites, so an instance keeps only the latest call's results.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DA = MinoLix.DA;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Collection;

namespace MinoLix.BaseBusiness
{
    /// <summary>分给用户
    ///
    /// </summary>
    public class FilterEmployees
    {
        /// <summary>
        /// Working state for UserList; each call replaces these DataSets and departid.
        /// </summary>
        EmployeeDAO employdao = new EmployeeDAO();
        DataSet empdataset = new DataSet();
        DataSet currentempdataset = new DataSet();
        DataSet superiorempdataset = new DataSet();
        string departid = string.Empty;

        /// <summary>过滤
        ///
        /// </summary>
        public List<string> GetFilterEMP(List<string> execUserList, string userId, ReferenceMode mode)
        {
            List<string> filterEMPList = new List<string>();
            filterEMPList = GetUserList(userId, mode);
            List<string> result = new List<string>();
            // The result is cast with as, so it is null if CollectionUtil returns another
            // collection type.
            result = CollectionUtil.InterSectioin(execUserList, filterEMPList) as List<string>;
            return result;
        }


        private List<String> UserList(ReferenceMode ExecUserDepartScope, string uid)
        {
            List<string> listuserid = new List<string>();
            empdataset = employdao.GetEmpInfoById(uid);
            // GetEmpInfoById only returns active employees, so an inactive or unknown uid yields
            // null rather than an empty list.
            if (DataSetUtil.IsEmptyRows(empdataset))
            {
                return null;
            }
            if (ExecUserDepartScope == ReferenceMode.CurrentDep)
            {
                departid = empdataset.Tables[0].Rows[0]["部门编号"].ToString();
                currentempdataset = employdao.GetEmployeeByDepartmentId(departid);
                // If the department has no active employees, the list stays empty.
                if (currentempdataset != null && currentempdataset.Tables != null && currentempdataset.Tables[0].Rows.Count > 0)
                {
                    listuserid = CollectionUtil.GetCollection<string>(currentempdataset.Tables[0], "员工编号", String.Empty).ToList();
                }
            }
            else if (ExecUserDepartScope == ReferenceMode.ParentDept)
            {
                // The parent department comes from the user's own 上级部门编号 column; its active
                // employees are then listed.
                departid = empdataset.Tables[0].Rows[0]["上级部门编号"].ToString();
                superiorempdataset = employdao.GetEmployeeByDepartmentId(departid);
                if (superiorempdataset != null && superiorempdataset.Tables != null && superiorempdataset.Tables[0].Rows.Count > 0)
                {
                    listuserid = CollectionUtil.GetCollection<string>(superiorempdataset.Tables[0], "员工编号", String.Empty).ToList();
                }
            }
            else if (ExecUserDepartScope == ReferenceMode.CurrentOrParentDep)
            {
                List<string> listcurrentuserid = new List<string>();
                List<string> listsuperioruserid = new List<string>();
                departid = empdataset.Tables[0].Rows[0]["部门编号"].ToString();
                currentempdataset = employdao.GetEmployeeByDepartmentId(departid);
                if (currentempdataset != null && currentempdataset.Tables != null && currentempdataset.Tables[0].Rows.Count > 0)
                {
                    listcurrentuserid = CollectionUtil.GetCollection<string>(currentempdataset.Tables[0], "员工编号", String.Empty).ToList();
                }
                departid = empdataset.Tables[0].Rows[0]["上级部门编号"].ToString();
                superiorempdataset = employdao.GetEmployeeByDepartmentId(departid);
                listsuperioruserid = CollectionUtil.GetCollection<string>(superiorempdataset.Tables[0], "员工编号", String.Empty).ToList();
                // Both lists are combined through CollectionUtil.Merge; the as cast gives null for
                // a result that is not a List.
                listuserid = CollectionUtil.Merge(listcurrentuserid, listsuperioruserid) as List<string>;
            }
            else
            {
                // ReferenceMode defines only three values, so this runs only for a cast integer
                // outside 0 to 2, and the scope is the user alone.
                listuserid.Add(uid);
            }
            return listuserid;
        }

        /// <summary>日志的人员范围，在自己的部门和上级部门
        ///
        /// </summary>
        private List<string> GetUserList(string userId, ReferenceMode ExecUserDepartScope)
        {
            List<String> result = new List<string>();
            string uid = userId;
            result = UserList(ExecUserDepartScope, uid);
            return result;
        }
    }
}
