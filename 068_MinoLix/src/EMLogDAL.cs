/*
 * Logs page visits: AddLog inserts one row into EMLogPageUrl with the page URL, the user id, the
 * server's local time and a newly generated GUID.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public class EMLogDAL : DAOBase
{
    public EMLogDAL() : base()
    {
    }

    public void AddLog(string PageUrl, string userId)
    {
        //增加EMLogPageUrl 记录
        string selsql = SqlUtil.GetInsertsql("EMLogPageUrl", "PageUrl,LogDate,GUID,userId", "@PageUrl,@LogDate,@GUID,@userId");
        // ParamList is inherited state, so it is emptied before this insert's parameters are
        // added.
        this.ParamList.Clear();
        this.ParamList.Add("@PageUrl", PageUrl);
        this.ParamList.Add("@LogDate", DateTime.Now);
        this.ParamList.Add("@GUID", System.Guid.NewGuid().ToString());
        this.ParamList.Add("@userId", userId);
        DataAccess.ExecuteNonQuery(CommandType.Text, selsql, this.ParamList);
    }
}
