/*
 * Stores and reads per-user grid layouts in the EMWebGridLayoutConfig table, and joins cite-bill
 * layouts from EMCiteGridLayOut with them. Each method builds its SQL through SqlUtil, clears and
 * refills the inherited paraList with named parameters, and runs the statement through
 * dataAccessIntf. Saving works as select-then-write: the row is looked up by function id or by
 * layout name, then updated if found and inserted if not. A column name from the caller enters SQL
 * only after gridType has been checked against two allowed names.
 */
using System;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
namespace MinoLix.DA.ROService.GridLoayout
{
    public class EMGridLoayoutServer : DataAccessBase
    {
        /// <summary>
        /// 保存布局,成功返回0,失败返回其它值
        /// </summary>
        /// <param name="strGridLoayOutXml">布局</param>
        /// <param name="strLayoutName">布局名称</param>
        /// <param name="gridType">1:表单视图,用DEVGridLayout字段,2:引用单据视图,用CiteLayOut字段</param>
        public int SaveGridLayout(int funId, string strUserId, string strGridLoayOutXml,string strLayoutName,string gridType)
        {
            // gridType is concatenated into the SQL as a column name, so it must equal
            // DEVGridLayout or CiteLayOut, ignoring case. For example, "citelayout" passes and
            // yields "citelayout=@gridType", while "1" returns -1 before any query runs.
            if (!string.Equals(gridType, "DEVGridLayout", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(gridType, "CiteLayOut", StringComparison.OrdinalIgnoreCase))
            {
                return -1;
            }
            string strSQL = "";
            // A null or empty layout name keys the row by function id and user. A non-empty name
            // keys it by layout name and user instead, and funId plays no part in that lookup.
            if (string.IsNullOrEmpty(strLayoutName))
            {
                strSQL = SqlUtil.GetSelSql("*", "EMWebGridLayoutConfig", "GNID=@GNID and UserID=@UserID");
                // paraList is shared across the class, so it is cleared before each statement;
                // this keeps parameters from an earlier query out of this one.
                paraList.Clear();
                paraList.Add("@GNID", funId);
                paraList.Add("@UserID", strUserId);
            }
            else
            {
                strSQL = SqlUtil.GetSelSql("*", "EMWebGridLayoutConfig", "GridLayoutName=@GridLayoutName and UserID=@UserID");
                paraList.Clear();
                paraList.Add("@UserID", strUserId);
                paraList.Add("@GridLayoutName", strLayoutName);
            }
            
            // Only the row count matters here: any match, even several, leads to an update that
            // touches every matching row rather than an insert.
            int num =dataAccessIntf.GetDBDataSet(CommandType.Text, strSQL, paraList).Tables[0].Rows.Count;
            string insertSql = "";
            if (num > 0)
            {
                if (string.IsNullOrEmpty(strLayoutName))
                {
                    insertSql = SqlUtil.GetUpdatesql("EMWebGridLayoutConfig", gridType + "=@gridType", "GNID=@GNID and UserID=@UserID");
                    paraList.Clear();
                    paraList.Add("@GNID", funId);
                    paraList.Add("@gridType", strGridLoayOutXml);
                    paraList.Add("@UserID", strUserId);
                }
                else
                {
                    insertSql = SqlUtil.GetUpdatesql("EMWebGridLayoutConfig", gridType + "=@gridType", "GridLayoutName=@GridLayoutName and UserID=@UserID");
                    paraList.Clear();
                    paraList.Add("@UserID", strUserId);
                    paraList.Add("@gridType", strGridLoayOutXml);
                    paraList.Add("@GridLayoutName", strLayoutName);
                }
            }
            else
            {
                // When nothing matched, a new row is inserted with funId, user, layout name and
                // the XML in the column gridType names. The XML is bound to @DEVGridLayout
                // whichever column that is.
                insertSql = SqlUtil.GetInsertsql("EMWebGridLayoutConfig", "GNID,UserID,GridLayoutName," + gridType + "", "@GNID,@UserID,@GridLayoutName,@DEVGridLayout");
                paraList.Clear();
                paraList.Add("@GNID", funId);
                paraList.Add("@UserID", strUserId);
                paraList.Add("@GridLayoutName", strLayoutName);
                paraList.Add("@DEVGridLayout", strGridLoayOutXml);
            }
            // Apart from the -1 for a bad gridType, the return value is whatever ExecuteNonQuery
            // reports for the update or insert.
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, insertSql, paraList);
        }
        /// <summary>
        /// 根据功能Id,userId获取GridLayout的数据集
        /// </summary>
        public DataSet GetGridLayOutData(int funId, string strUserId, string outfieldNameList)
        {
            // outfieldNameList is placed in the select as the column list, so the caller decides
            // which columns come back.
            string strSQL = SqlUtil.GetSelSql(outfieldNameList, "EMWebGridLayoutConfig", "GNID=@GNID and UserID=@UserID");
            paraList.Clear();
            paraList.Add("@GNID", funId);
            paraList.Add("@UserID", strUserId);
            return dataAccessIntf.GetDBDataSet(CommandType.Text, strSQL, paraList);
        }
        /// <summary>
        /// 根据布局名称和userId获取GridLayout的XML
        /// </summary>
        public DataSet GetGridLayOutData(string strLayoutName, string strUserId, string outfieldNameList)
        {
            // Same lookup as above but by layout name and user; the parameter here is
            // @strLayoutName, not the @GridLayoutName used when saving.
            string strSQL = SqlUtil.GetSelSql(outfieldNameList, "EMWebGridLayoutConfig", "GridLayoutName=@strLayoutName and UserID=@UserID");
            paraList.Clear();
            paraList.Add("@strLayoutName", strLayoutName);
            paraList.Add("@UserID", strUserId);
            return dataAccessIntf.GetDBDataSet(CommandType.Text, strSQL, paraList);
        }
        /// <summary>
        /// 取出所有引用单据和引用单据的布局
        /// </summary>
        public DataSet GetDCiteGridLayout(string userId, int gnid)
        {
            // The left join keeps every EMCiteGridLayOut row for the function even when the user
            // has no saved layout row. isnull then supplies '<root></root>', so CiteLayOut is
            // never null in the result.
            string strSQL = SqlUtil.GetSelSql(@"A.*,isnull(B.CiteLayOut,'<root></root>') as CiteLayOut", @"EMCiteGridLayOut A left join EMWebGridLayOutConfig B on A.GNID=B.GNID and  B.UserID=@UserID", @"A.GNID=@GNID");
            paraList.Clear();
            paraList.Add("@UserID", userId);
            paraList.Add("@GNID", gnid);
            return dataAccessIntf.GetDBDataSet(CommandType.Text, strSQL, paraList);
        }
    }
}
