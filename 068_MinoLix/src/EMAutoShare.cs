/*
 * Reads and saves, for one user and one function (GNID), a comma-separated list of user IDs that
 * the user shares with, stored in EMAutoShareTo. Reading fills two public fields: the raw ID list,
 * and the matching names looked up in 员工表. Saving checks whether a row exists and then inserts or
 * updates. ParamList is shared state from the base class and is cleared before each query. Any
 * exception is logged and swallowed, so callers get no error signal.
 */
using System;
using System.Data;
using RemObjects.SDK;
using System.Xml.Serialization;


using MinoLix.DA;

public class EMAutoShare : DAOBase
{
    //用户控件的 当前userid gnid
    private String _userid;
    /// <summary>
    /// Function ID. Together with _userid it picks the one EMAutoShareTo row used by both methods.
    /// </summary>
    private int _gnid;

    //共享共案件的列表
    public String ShareUserList;
    //用户名称列表
    public String ShareUserNameList;

    //初始化
    public EMAutoShare(String userid, int gnid)
    {
        _userid = userid;
        _gnid = gnid;
    }

    //取共享管案件的列表
    public void GetShareUserList()
    {
        try
        {
            // Both fields are reset first. If an exception occurs, they may hold empty or partly
            // built values.
            ShareUserNameList = "";
            ShareUserList = "";
            string sqlSel = MinoLix.Util.Str.SqlUtil.GetSelSql("AutoShareUser", "EMAutoShareTo", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", _gnid);
            ParamList.Add("@UserID", _userid);
            System.Data.Common.DbDataReader dr = DaoService.GetDBDataReader(CommandType.Text, sqlSel, ParamList);
            // Only the first column of the first row is read. A missing row or a NULL value leaves
            // the list empty.
            if (dr.Read() && dr[0] != DBNull.Value)
            {
                ShareUserList = dr[0].ToString();
            }
            dr.Close();


            //分拆出各自的XXX=‘AA’，然后拼接为 XXX=‘AA’ or XXX=‘BB’ ...
            string strWhere = "";
            int tableLength = 0;
            // For "A,B" the loop builds "员工编号=@ShareUser0  or 员工编号=@ShareUser1" with parameters A
            // and B. An empty list splits into one empty item, which gives a single condition on
            // an empty value.
            string[] ShareUserArr = ShareUserList.Split(',');
            ParamList.Clear();
            foreach (string item in ShareUserArr)
            {
                string paramName = "@ShareUser" + tableLength;
                strWhere = strWhere + "员工编号=" + paramName;
                ParamList.Add(paramName, item);
                // " or " is added between conditions but not after the last one.
                if (tableLength < ShareUserArr.Length - 1) { strWhere += "  or "; }
                tableLength++;
            }
            sqlSel = MinoLix.Util.Str.SqlUtil.GetSelSql("员工编号,姓名", "员工表", strWhere);

            foreach (DataRow dr1 in DaoService.GetDBDataSet(CommandType.Text, sqlSel, ParamList).Tables[0].Rows)
            {
                // Names are appended in the order the query returns them, each followed by a
                // comma.
                ShareUserNameList += dr1[1].ToString() + ",";
            }

            if (ShareUserNameList.Length > 0)
            {
                // Removes the trailing comma. When no names were found, the list is left empty.
                ShareUserNameList = ShareUserNameList.Substring(0, ShareUserNameList.Length - 1);
            }
        }
        catch (Exception e)
        {
            NLog.LogManager.GetCurrentClassLogger().Error(e);
        }
    }

    //保存共享共案件的列表
    public void SetShareUserList(String shareUserList)
    {
        try
        {
            string sqlSel = MinoLix.Util.Str.SqlUtil.GetSelSql("AutoShareUser", "EMAutoShareTo", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", _gnid);
            ParamList.Add("@UserID", _userid);

            // The existence check decides between an insert and an update, so each user and GNID
            // pair keeps one stored list.
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(DaoService.GetDBDataSet(sqlSel, ParamList)))
            {
                sqlSel = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMAutoShareTo", "AutoShareUser,GNID,UserID", "@ShareUserList,@GNID,@UserID");
                ParamList.Clear();
                ParamList.Add("@GNID", _gnid);
                ParamList.Add("@UserID", _userid);
                ParamList.Add("@ShareUserList", shareUserList);
                DaoService.ExecuteNonQuery(CommandType.Text, sqlSel, ParamList);
            }
            else
            {
                sqlSel = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMAutoShareTo", "AutoShareUser=@ShareUserList", "GNID=@GNID and UserID=@UserID");
                ParamList.Clear();
                ParamList.Add("@GNID", _gnid);
                ParamList.Add("@UserID", _userid);
                ParamList.Add("@ShareUserList", shareUserList);
                DaoService.ExecuteNonQuery(CommandType.Text, sqlSel, ParamList);
            }


        }
        catch (Exception e)
        {
            // Errors are only logged, so a failed save is not visible to the caller.
            NLog.LogManager.GetCurrentClassLogger().Error(e);
        }
    }
}
