/*
 * Fetches the column schema of a view or table without any of its rows.
 */
using System.Data;

using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Common;

using MinoLix.Common.EmException;

namespace MinoLix.frameworkCommon.DAL
{
    public class EMModuleBasicDAL : DAOBase
    {
        public EMModuleBasicDAL()
        {
        }

        public void RetrieveViewOrTableSchema(string viewname, out DataSet ds)
        {
            // The where clause 1=2 matches no row, so only the schema comes back.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", viewname,"1=2");

            ParamList.Clear();
            ds = DataAccess.GetDBDataSetWithSchema(strSql, ParamList, SchemaType.Source);
        }
    }
}
