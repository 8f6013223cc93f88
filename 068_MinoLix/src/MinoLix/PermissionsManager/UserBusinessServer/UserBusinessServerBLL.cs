/*
 * Business layer for users, roles, posts and permissions, passing each request to one
 * UserBusinessServerDAL instance. Query methods take a DataSet from the DAL, test it with
 * DataSetUtil.IsNullOrEmpty, and only then map it into entity lists through DataSetToEntityList.
 * When the test finds no data, they return the new empty list they started with. Write, delete and
 * check methods pass their arguments straight to the DAL and return its result unchanged.
 * PopedomInstance and AllPostQuery map rows by hand using fixed column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.ZalvoTra.EntityRoleAndUser;

namespace MinoLix.PermissionsManager.UserBusinessServer
{
    /// <summary>
    /// 权限管理服务器
    /// </summary>
    public class UserBusinessServerBLL : MinoLix.DA.DAOBase
    {
        #region 对象定义
        /// <summary>
        /// Created once per instance in the constructor and shared by every method, so all calls on
        /// one BLL go through the same DAL object.
        /// </summary>
        private UserBusinessServerDAL _dal;

        public UserBusinessServerBLL()
        {
            _dal = new UserBusinessServerDAL();
        }
        #endregion

        #region 权限读取
        /// <summary>
        /// 通过用户ID查询权限
        /// </summary>
        /// <param name="Userid">条件</param>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> UserQueryByUserID(string Userid)
        {
            // The list starts empty, so a null or empty DataSet yields an empty list and not null.
            // The same pattern repeats in the query methods below.
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            DataSet ds = _dal.UserQueryByUserID(Userid);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                // Mapping is generic over the entity type, so the query's column names decide
                // which Popedom properties get filled.
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return RPis;
        }




        /// <summary>
        /// 查询权限列表
        /// </summary>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> UserPermissionsShow(string Userid)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions>();
            DataSet ds = _dal.UserPermissionsShow(Userid);
            // This logging runs before the emptiness check and reads ds.Tables[0] directly. It
            // therefore needs the DAL to return a DataSet with at least one table.
            NLog.LogManager.GetCurrentClassLogger().Debug(ds.Tables[0].Rows.Count);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions>(ds);
            }
            // Logs the mapped count, which is zero when the DataSet was judged empty.
            NLog.LogManager.GetCurrentClassLogger().Debug(RPis.Count);
            return RPis;
        }

        /// <summary>
        /// 查询权限列表
        /// </summary>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> UserPermissionsQuery(string Userid)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions>();
            // Same DAL-to-entity mapping as UserPermissionsShow, without the debug logging.
            DataSet ds = _dal.UserPermissionsQuery(Userid);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions>(ds);
            }
            return RPis;
        }



        /// <summary>
        /// 权限设置界面需要查询全部权限
        /// </summary>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> AllPopedomQuery()
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            // Takes no filter, so the result covers every permission row the DAL returns.
            DataSet ds = _dal.AllPopedomQuery();
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return RPis;
        }



        /// <summary>
        /// 查询部门的角色编号
        /// </summary>
        /// <param name="pistrDepartmentID"></param>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> DepartmentPopedomQuery(string pistrDepartmentID)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            // The department ID is passed to the DAL as given. An empty match yields an empty
            // list.
            DataSet ds = _dal.DepartmentPopedomQuery(pistrDepartmentID);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return RPis;
        }


        /// <summary>
        /// 查询某个角色的权限
        /// </summary>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RolePopedomQuery(string pistrRoleID)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            // Rows for the given role are mapped into Popedom entities. No rows yields an empty
            // list.
            DataSet ds = _dal.RolePopedomQuery(pistrRoleID);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return RPis;
        }


        /// <summary>
        /// 查询岗位的公司编号和角色编号
        /// </summary>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> PostPopedomQuery(string pistrPostID, string departMentID)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            // Both the post ID and the department ID go to the DAL, which decides how they
            // combine.
            DataSet ds = _dal.PostPopedomQuery(pistrPostID, departMentID);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                RPis = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return RPis;
        }


        /// <summary>
        /// 获得常规权限设置对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public MinoLix.ZalvoTra.EntityRoleAndUser.Popedom PopedomInstance(DataRow dr)
        {
            // Columns are read by exact name, mixing English names in different cases with Chinese
            // headers, so the DataRow must come from a query using these aliases. A missing column
            // makes the DataRow indexer throw. A DBNull value becomes an empty string through
            // ToString.
            MinoLix.ZalvoTra.EntityRoleAndUser.Popedom item = new MinoLix.ZalvoTra.EntityRoleAndUser.Popedom
            {
                UserID = dr["USERID"].ToString(),
                UserName = dr["USERNAME"].ToString(),
                RoleID = dr["RoleID"].ToString(),
                RoleName = dr["ROLENAME"].ToString(),
                LoginName = dr["LoginName"].ToString(),
                PostID = dr["岗位编号"].ToString(),
                PostName = dr["岗位名称"].ToString(),
                DepartmentID = dr["部门编号"].ToString(),
                DepartmentName = dr["部门名称"].ToString()
            };
            return item;
        }
        #endregion
        #region 查询所有的岗位编号和名称

        /// <summary>
        /// 查询所有的岗位编号和名称
        /// </summary>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity> AllPostQuery(string DepartmentAll)
        {
            List<MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity> RPis = new List<MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity>();
            DataSet ds = _dal.AllPostQuery(DepartmentAll);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                // Only the first table is read, and only the post ID and post name columns. Each
                // row becomes one PostEntity in the same order.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity item = new MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity();
                    item.PostID = dr["岗位编号"].ToString();
                    item.PostName = dr["岗位名称"].ToString();
                    RPis.Add(item);
                }
            }
            return RPis;
        }
        #endregion
        #region 给用户的方法
        /// <summary>
        /// 100 权限管理通过查询条件查询权限列表
        /// </summary>
        /// <returns></returns>
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> QueryAllUserPopeDom(string DepartmentName)
        {

            List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> Popedoms = new List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>();
            // The department name is handed to the DAL as the filter. The result is mapped like
            // the other Popedom queries.
            DataSet ds = _dal.QueryAllUserPopeDom(DepartmentName);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                Popedoms = MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom>(ds);
            }
            return Popedoms;
        }

        public string InsertOrUpdateUserPopeDom(List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> PopedomList, string Type)
        {
            // Type is passed through unchanged. The DAL decides how it controls insert versus
            // update and what the returned string holds.
            return _dal.InsertOrUpdateUserPopeDom(PopedomList, Type);
        }

        /// <summary>
        /// Overload taking only a user ID. The three-argument overload below also takes a table
        /// name and a feature ID.
        /// </summary>
        public int InsertIntoPermission(string UserID)
        {
            return _dal.InsertIntoPermission(UserID);
        }

        /// <summary>
        /// 105 权限管理通过查询条件删除权限列表
        /// </summary>
        public int deleteUserPopeDom(string UserID)
        {
            // Returns the DAL's integer result as is.
            return _dal.deleteUserPopeDom(UserID);
        }

        /// <summary>
        /// 106权限管理通插入权限列表时验证用户名是否存在
        /// </summary>
        /// <param name="UserID">条件</param>
        /// <returns></returns>
        public bool IsContainUser(string UserID)
        {
            // Returns the DAL's answer directly. This layer does no lookup of its own.
            return _dal.IsContainUser(UserID);
        }

        /// <summary>
        /// 验证用户名是否存在
        /// </summary>
        /// <param name="Popedom">条件</param>
        /// <returns></returns>
        public bool IsContainLoginName(MinoLix.ZalvoTra.EntityRoleAndUser.Popedom Popedom, string Type)
        {
            // Both the Popedom and Type go to the DAL, which decides which fields take part in the
            // check.
            return _dal.IsContainLoginName(Popedom, Type);
        }


        /// <summary>
        /// 106权限管理通插入权限列表
        /// </summary>
        /// <param name="piper">条件</param>
        /// <returns></returns>
        public int UserPermissionsSave(List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> piper)
        {
            // The whole Permissions list goes to the DAL in one call, and its integer result is
            // returned unchanged.
            return _dal.UserPermissionsSave(piper);
        }


        /// <summary>
        /// 更新权限
        /// </summary>
        /// <returns></returns>
        public int UpdatePopedom()
        {
            // Takes no arguments, so what gets updated is decided entirely inside the DAL.
            return _dal.UpdatePopedom();
        }

        /// <summary>
        /// 执行sql，返回单列列表
        /// </summary>
        /// <param name="pistrSql"></param>
        /// <returns></returns>
        public List<string> GetListObject(string pistrSql)
        {
            // The SQL text goes to the DAL exactly as the caller wrote it, and the DAL's list of
            // single-column values is returned.
            return _dal.GetListObject(pistrSql);
        }
        public int InsertIntoPermission(string UserID, string TableName, string FeatureID)
        {
            return _dal.InsertIntoPermission(UserID, TableName, FeatureID);
        }
        public int deletePermission(string UserID, string TableName, string FeatureID)
        {
            // Counterpart of the three-argument InsertIntoPermission, with the same user, table
            // and feature key.
            return _dal.deletePermission(UserID, TableName, FeatureID);
        }

        public int UserAddPL(List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> Popedom)
        {
            // Passes the whole Popedom list to the DAL in one call.
            return _dal.UserAddPL(Popedom);
        }
        #endregion


    }
}
