/*
 * Wraps RoleBusinessServerDAL so callers work with entity lists instead of raw DataSets. Query
 * methods that get a DataSet back start from an empty list and replace it with DataSetToEntityList
 * output only when the DataSet passes an emptiness check, so those methods hand back an empty
 * list, not null, when nothing matches. All other methods pass their arguments straight to the DAL
 * and return its result unchanged. One DAL instance, built in the constructor, serves every call,
 * and no call order is required.
 */
using System.Collections.Generic;
using System.Data;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.Util.DS;

namespace MinoLix.PermissionsManager.RoleBusinessServer
{
    public class RoleBusinessServerBLL
    {
        /// <summary>
        /// Created once in the constructor and used by every method; it is the only state the class
        /// holds.
        /// </summary>
        private RoleBusinessServerDAL _dal;

        public RoleBusinessServerBLL()
        {
            _dal = new RoleBusinessServerDAL();
        }

        public List<RoleAndPermissions> QueryAllRoleAndPermissions()
        {
            List<RoleAndPermissions> list = new List<RoleAndPermissions>();
            DataSet ds = _dal.QueryAllRoleAndPermissions();
            // Only the first table's row count is consulted; a null DataSet or zero rows leaves
            // the empty list from above as the result.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<RoleAndPermissions>(ds);
            }
            return list;
        }

        /// <summary>
        /// Returns the DAL's list directly, so no empty-list default is applied here; the caller
        /// gets whatever the DAL produces.
        /// </summary>
        public List<Role> QueryRoleByDepartAndRoleN(string piDepartmentName, string piRoleID)
        {
            return _dal.QueryRoleByDepartAndRoleN(piDepartmentName, piRoleID);
        }

        public List<Role> QueryAllRole(string UserID)
        {
            List<Role> list = new List<Role>();
            DataSet ds = _dal.QueryAllRole(UserID);
            // The emptiness test is left to DataSetUtil.IsEmptyRows; when it reports rows, the
            // whole DataSet is mapped to Role entities.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<Role>(ds);
            }
            return list;
        }

        public string DepartmentIDFromUserID(string UserID)
        {
            string departmentID = "";
            DataSet ds = _dal.DepartmentIDFromUserID(UserID);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // Only the first row of the first table is read, so any further matching rows are
                // ignored; with no rows the method returns the empty string set above.
                departmentID = ds.Tables[0].Rows[0]["部门编号"].ToString();
            }
            return departmentID;
        }

        public List<Permissions> QueryRolePermissions(string Roleid)
        {
            return _dal.QueryRolePermissions(Roleid);
        }

        public List<Permissions> QueryAllAndRolePermissions(string Roleid)
        {
            List<Permissions> list = new List<Permissions>();
            DataSet ds = _dal.QueryAllAndRolePermissions(Roleid);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<Permissions>(ds);
            }
            return list;
        }

        /// <summary>
        /// The list and CallType go to the DAL untouched; how CallType changes the insert and what
        /// the returned number counts are decided there.
        /// </summary>
        public int AddRole(List<Role> piRole, int CallType)
        {
            return _dal.AddRole(piRole, CallType);
        }

        public int InsertIntoPermission(string UserID)
        {
            return _dal.InsertIntoPermission(UserID);
        }

        public int DeleteRolePermission(string RoleID)
        {
            return _dal.DeleteRolePermission(RoleID);
        }

        /// <summary>
        /// Unlike DeleteRolePermission, the result here is a string produced by the DAL rather than
        /// a count.
        /// </summary>
        public string DeleteRole(string RoleID)
        {
            return _dal.DeleteRole(RoleID);
        }

        public List<RoleUser> IsUserRole(string RoleID)
        {
            List<RoleUser> list = new List<RoleUser>();
            DataSet ds = _dal.IsUserRole(RoleID);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<RoleUser>(ds);
            }
            return list;
        }

        public int SaveRolePermissions(List<Permissions> piper)
        {
            return _dal.SaveRolePermissions(piper);
        }

        public int CopyRolePermissions(string OldRoleID, string NewRoleID, string NewRoleName)
        {
            return _dal.CopyRolePermissions(OldRoleID, NewRoleID, NewRoleName);
        }

        public List<Department> QueryDepartment(string DepartmentID)
        {
            List<Department> list = new List<Department>();
            DataSet ds = _dal.QueryDepartment(DepartmentID);
            // This and the two user queries below test with DataSetUtil.IsNullOrEmpty rather than
            // IsEmptyRows before mapping.
            if (!DataSetUtil.IsNullOrEmpty(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<Department>(ds);
            }
            return list;
        }

        public List<User> QueryUserForDepartmentT(string DepartmentID)
        {
            List<User> list = new List<User>();
            DataSet ds = _dal.QueryUserForDepartmentT(DepartmentID);
            if (!DataSetUtil.IsNullOrEmpty(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<User>(ds);
            }
            return list;
        }

        public List<User> QueryUserForDepartment(string DepartmentID)
        {
            List<User> list = new List<User>();
            DataSet ds = _dal.QueryUserForDepartment(DepartmentID);
            if (!DataSetUtil.IsNullOrEmpty(ds))
            {
                list = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<User>(ds);
            }
            return list;
        }

        /// <summary>
        /// The whole list is handed to the DAL in one call; the returned int comes straight from
        /// it.
        /// </summary>
        public int AddUserToRole(List<RoleUser> piRoleUser)
        {
            return _dal.AddUserToRole(piRoleUser);
        }

        public int SynchronousUserFromRole(string RoleID)
        {
            return _dal.SynchronousUserFromRole(RoleID);
        }
    }
}
