/*
 * Data access for 数据操作权限配置表, whose reads are joined to SysModuleList to add 功能名称. Saving goes row
 * by row: IsExists checks each Id, then Update or Insert runs, and the affected counts are summed.
 * Deleting takes a comma-separated Id string and builds one parameterised IN clause. Every
 * statement clears and refills the inherited ParamList, so statements on one instance must run one
 * at a time.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.Util.DS;

namespace  MinoLix.DataShareConfig.Web.WebDal
{
    public class SharingDataDLL:DAOBase
    {
        public DataSet GetDataSharing() 
        {
            DataSet ds = new DataSet();
            // The inner join on 功能编号 drops config rows whose 功能编号 has no match in SysModuleList.
            string strSql = @"select a.*,b.功能名称 from 数据操作权限配置表 as a,SysModuleList as b where a.功能编号=b.功能编号";
            ds = DataAccess.GetDBDataSet(strSql, null);
            return ds;
        }
        public DataSet GetDataSharingById(string id)
        {
            DataSet ds = new DataSet();
            string strSql = @"select a.*,b.功能名称 from 数据操作权限配置表 as a,SysModuleList as b where a.功能编号=b.功能编号 and a.Id=@ID";
            // Clearing first removes parameters left in the shared list by an earlier statement.
            ParamList.Clear();
            ParamList.Add("@ID", id);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        public int SaveDataSharing(DataSet ds) 
        {
            int iRowsAffected = 0;
            // A null or empty DataSet skips all work and returns 0.
            if (!DataSetUtil.IsNullOrEmpty(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows) 
                {
                    // Each row costs one SELECT plus one write. Example: 3 rows with 2 existing
                    // Ids give 2 updates and 1 insert, and the result is the sum of the three
                    // counts.
                    if (IsExists(row["Id"].ToString()))
                    {
                        iRowsAffected += Update(row);
                    }
                    else 
                    {
                        iRowsAffected += Insert(row);
                    }
                }
            }
            return iRowsAffected;
        }
        private int Update(DataRow row) 
        {
            // Every column except Id is overwritten from the row, and the match is on Id.
            string StrSql = "update 数据操作权限配置表 set " +
                "功能编号=@功能编号,共享岗位编号列表=@共享岗位编号列表,共享岗位名称列表=@共享岗位名称列表,拒绝共享用户编号列表=@拒绝共享用户编号列表,拒绝共享用户名称列表=@拒绝共享用户名称列表," +
                "允许修改用户编号列表=@允许修改用户编号列表,允许修改用户名称列表=@允许修改用户名称列表,说明=@说明 where Id = @Id";
            ParamList.Clear();
            ParamList.Add("@Id", row["Id"]);
            ParamList.Add("@功能编号", row["功能编号"]);
            ParamList.Add("@共享岗位编号列表", row["共享岗位编号列表"]);
            ParamList.Add("@共享岗位名称列表", row["共享岗位名称列表"]);
            ParamList.Add("@拒绝共享用户编号列表", row["拒绝共享用户编号列表"]);
            ParamList.Add("@拒绝共享用户名称列表", row["拒绝共享用户名称列表"]);
            ParamList.Add("@允许修改用户编号列表", row["允许修改用户编号列表"]);
            ParamList.Add("@允许修改用户名称列表", row["允许修改用户名称列表"]);
            ParamList.Add("@说明", row["说明"]);
          
            return DataAccess.ExecuteNonQuery(CommandType.Text, StrSql, ParamList);
        }
        private bool IsExists(string id) 
        {
            string strSql = "select Id from 数据操作权限配置表 where Id=@Id";
            ParamList.Clear();
            ParamList.Add("@Id", id);
            
            // Any returned row means the Id already exists.
            return !DataSetUtil.IsEmptyRows(DataAccess.GetDBDataSet(strSql, ParamList));
        }
        private int Insert(DataRow row) 
        {
            // Columns and parameters pair up by position, so @FuncId fills 功能编号, @SharingPostId
            // fills 共享岗位编号列表, and so on in order.
            string strInsertSql = SqlUtil.GetInsertsql(@"数据操作权限配置表", @"Id,功能编号,共享岗位编号列表,共享岗位名称列表,拒绝共享用户编号列表,拒绝共享用户名称列表,允许修改用户编号列表,允许修改用户名称列表,说明", 
                    "@Id,@FuncId,@SharingPostId,@SharingPostName,@RefuingUserId,@RefuingUserName,@AllowingUserId,@AllowingUserName,@Remark");
            ParamList.Clear();
            ParamList.Add("@Id", row["Id"]);
            ParamList.Add("@FuncId", row["功能编号"]);
            ParamList.Add("@SharingPostId", row["共享岗位编号列表"]);
            ParamList.Add("@SharingPostName", row["共享岗位名称列表"]);
            ParamList.Add("@RefuingUserId", row["拒绝共享用户编号列表"]);
            ParamList.Add("@RefuingUserName", row["拒绝共享用户名称列表"]);
            ParamList.Add("@AllowingUserId", row["允许修改用户编号列表"]);
            ParamList.Add("@AllowingUserName", row["允许修改用户名称列表"]);
            ParamList.Add("@Remark", row["说明"]);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strInsertSql, ParamList);
            
        }

        public int DeleteDataSharing(string Id) 
        {
            // -1 signals a null or empty Id, where nothing ran. Otherwise the database's affected
            // row count is returned.
            int iRowsAffected = -1;
            string strSql = "";
            if (!string.IsNullOrEmpty(Id))
            {
                string[] idArray = Id.Split(',');
                strSql = "delete from 数据操作权限配置表 where id in (";
                ParamList.Clear();
                int index = 0;
                foreach (string idItem in idArray)
                {
                    // Example: "a,b" builds "delete ... in (@id0,@id1," with @id0=a and @id1=b.
                    strSql += "@id" + index + ",";
                    ParamList.Add("@id" + index, idItem);
                    index++;
                }
                // Drops the comma after the last parameter. Split on a non-empty string always
                // yields at least one item, so one comma is always present.
                strSql = strSql.Substring(0, strSql.Length - 1);
                strSql += ")";

                iRowsAffected = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            return iRowsAffected;
        }

    }
}
