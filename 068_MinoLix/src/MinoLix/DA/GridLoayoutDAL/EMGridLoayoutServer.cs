/*
 * Saves and reads per-user grid layout XML in the EMWebGridLayoutConfig table, with each row keyed
 * either by function ID (GNID) plus user or by layout name plus user. SaveGridLayout first runs a
 * select on the chosen key to decide between update and insert, then writes the XML into the
 * column named by gridType. Every method clears and refills the shared ParamList from DAOBase
 * before its query, so the parameters from one call never reach the next. GetDCiteGridLayout joins
 * the cite layout definitions with the user's saved config.
 */
using System.Data;
using System.Text.RegularExpressions;

using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA.GridLoayoutDAL
{
    public class EMGridLoayoutServer : DAOBase
    {
        /// <summary>
        /// Allows only identifier-shaped names, such as "DEVGridLayout", because gridType is
        /// spliced straight into the SQL text as a column name rather than passed as a parameter.
        /// </summary>
        private static readonly Regex ColumnNamePattern = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// 保存用户Grid面板布局信息
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SaveGridLayout(int funId, string strUserId, string strGridLoayOutXml, string strLayoutName, string gridType)
        {
            // A null or non-matching gridType, e.g. "Grid-Layout", skips all database work and
            // reports 0 affected rows.
            if (gridType == null || !ColumnNamePattern.IsMatch(gridType))
            {
                return 0;
            }
            string exectSql = "";
            // An empty layout name means the row is found by GNID and user; otherwise it is found
            // by GridLayoutName and user, and funId plays no part in the lookup.
            if (string.IsNullOrEmpty(strLayoutName))
            {
                //先查询出用户有没有使用过这个Grid面板了，如果存在则覆盖，不存在则插入
                exectSql = SqlUtil.GetSelSql("*", "EMWebGridLayoutConfig", "GNID=@GNID and UserID=@UserID");
                ParamList.Clear();
                ParamList.Add("@GNID", funId);
                ParamList.Add("@UserID", strUserId);
            }
            else
            {
                exectSql = SqlUtil.GetSelSql("*", "EMWebGridLayoutConfig", "GridLayoutName=@GridLayoutName and UserID=@UserID");
                ParamList.Clear();
                ParamList.Add("@UserID", strUserId);
                ParamList.Add("@GridLayoutName", strLayoutName);
            }
            // Any matching row, even several, counts as existing, so the save turns into an update
            // of every match.
            int rowCount = DataAccess.GetDBDataSet(CommandType.Text, exectSql, ParamList).Tables[0].Rows.Count;
            string strSql = "";
            if (rowCount > 0)
            {
                if (string.IsNullOrEmpty(strLayoutName))
                {
                    //Grid面板布局效果已经存在，则覆盖之
                    strSql = SqlUtil.GetUpdatesql("EMWebGridLayoutConfig", gridType+"=@gridType", "GNID=@GNID and UserID=@UserID");
                    ParamList.Clear();
                    ParamList.Add("@GNID", funId);
                    ParamList.Add("@gridType", strGridLoayOutXml);
                    ParamList.Add("@UserID", strUserId);
                }
                else
                {
                    strSql = SqlUtil.GetUpdatesql("EMWebGridLayoutConfig", gridType + "=@gridType", "GridLayoutName=@GridLayoutName and UserID=@UserID");
                    ParamList.Clear();
                    ParamList.Add("@UserID", strUserId);
                    ParamList.Add("@gridType", strGridLoayOutXml);
                    ParamList.Add("@GridLayoutName", strLayoutName);
                }
            }
            else
            {
                // On insert the XML is bound as @DEVGridLayout but goes into the gridType column;
                // GridLayoutName receives strLayoutName even when it is empty, so a later save
                // with an empty name is matched through GNID instead.
                strSql = SqlUtil.GetInsertsql("EMWebGridLayoutConfig", "GNID,UserID,GridLayoutName," + gridType, "@GNID,@UserID,@GridLayoutName,@DEVGridLayout");
                ParamList.Clear();
                ParamList.Add("@GNID", funId);
                ParamList.Add("@UserID", strUserId);
                ParamList.Add("@GridLayoutName", strLayoutName);
                ParamList.Add("@DEVGridLayout", strGridLoayOutXml);
            }
            // Returns the affected-row count from the update or insert.
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);

        }
        /// <summary>
        /// 根据功能ID和UserID和布局模式获取之前保存的布局
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="strUserId"></param>
        /// <returns></returns>
        public DataSet GetGridLayOutData(int funId, string strUserId,string outfieldNameList)
        {
            // outfieldNameList is used as the select list as given, so the caller picks which
            // layout columns come back.
            string strSql = SqlUtil.GetSelSql(outfieldNameList, "EMWebGridLayoutConfig", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", funId);
            ParamList.Add("@UserID", strUserId);
            return DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据布局名字和UserID、布局模式获取之前保存的布局
        /// </summary>
        /// <param name="strLayoutName"></param>
        /// <param name="strUserId"></param>
        /// <returns></returns>
        public DataSet GetGridLayOutData(string strLayoutName, string strUserId, string outfieldNameList)
        {
            // Unlike the GNID overload, rows here are matched on the layout name with the user.
            string strSql = SqlUtil.GetSelSql(outfieldNameList, "EMWebGridLayoutConfig", "GridLayoutName=@strLayoutName and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@strLayoutName", strLayoutName);
            ParamList.Add("@UserID", strUserId);
            return DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }

        public DataSet GetDCiteGridLayout(string userId, int gnid)
        {
            // The left join keeps every EMCiteGridLayOut row for the GNID; UserID sits in the join
            // condition, so rows saved by other users do not match, and a missing config yields
            // '<root></root>' for CiteLayOut.
            string sql = SqlUtil.GetSelSql("A.*,isnull(B.CiteLayOut,'<root></root>') as CiteLayOut", "EMCiteGridLayOut A left join EMWebGridLayOutConfig B on A.GNID=B.GNID and  B.UserID=@UserID", "A.GNID=@GNID");
            ParamList.Clear();
            ParamList.Add("@UserID", userId);
            ParamList.Add("@GNID", gnid);
            return DataAccess.GetDBDataSet(CommandType.Text, sql, ParamList);
        }
    }
}
