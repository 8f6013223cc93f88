/*
 * Data access for comments (批注) stored in the 批注信息表 table. It builds SQL with SqlUtil and runs it
 * through DaoService using the ParamList inherited from DAOBase. Inserts and updates can attach a
 * file: the bytes are fetched with DownLoadFileBLL by strFileGuid and stored in 上传文件. The matching
 * EMTempImage row is deleted only after the write has changed at least one row. The list queries
 * leave out the 上传文件 column, so attachment bytes are read one comment at a time through SelFile.
 * Every method clears the shared ParamList before adding its own parameters, so a DAL instance
 * must not be used by two calls at once.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.DataBaseClient;


/// <summary>
/// GuidancePostilDAL类
/// 操作：实现批注的实体行为
/// </summary>
public class GuidancePostilDal:MinoLix.DA.DAOBase
{
    /// <summary>
    /// Holds no state of its own; the connection, ParamList and DaoService all come from DAOBase.
    /// </summary>
    public GuidancePostilDal()
    {

    }

    #region  插入数据
    /// <summary>
    /// 批注内容插入
    /// </summary>
    /// <param name="strSourceID">来源编号</param>
    /// <param name="strSourceType">来源类型</param>
    /// <param name="iCode">功能号</param>
    /// <param name="strPostil">批注说明</param>
    /// <param name="strUserID">批注人ID</param>
    /// <param name="isOpen">是否公开</param>
    /// <param name="Application">应用程序对象</param>
    /// <param name="strFileGuid">上传文件的GUID</param>
    /// <param name="strFileName">文件名</param>
    /// <returns>成功返回真，失败返回假</returns>
    public bool InsertPostil(string strSourceID, string strSourceType, int iCode, string strPostil, string strUserID, int isOpen, string strFileGuid, string strFileName, HttpApplicationState Application)
    {
        // Holds the affected-row count; success is decided as count greater than zero.
        int i = 0;
        // Each call creates a new Guid as the comment's 编号 key, so calling twice with the same
        // arguments inserts two rows.
        Guid PostilID = Guid.NewGuid();
        String StrPostilID = PostilID.ToString();
        // Uses the server's local time, not UTC, for 批注日期.
        DateTime Date = System.DateTime.Now;

        string Sql;
        // Only an exact empty string takes this path without an attachment. A null strFileName is
        // not equal to "" and falls through to the attachment insert.
        if (strFileName == "")
        {
            Sql = SqlUtil.GetInsertsql("批注信息表", "编号,来源编号,来源类型,功能编号,批注内容,批注人,批注日期,公开标志", "@PostilID,@SourceID,@SourceType,@Code,@Postil,@UserID,@Date,@Open");
            // Cleared first because ParamList is shared state on the DAL and may still hold
            // parameters from an earlier call.
            ParamList.Clear();
            ParamList.Add("@PostilID", StrPostilID);
            ParamList.Add("@SourceID", strSourceID);
            ParamList.Add("@SourceType", strSourceType);
            ParamList.Add("@Code", iCode);
            ParamList.Add("@Postil", strPostil);
            ParamList.Add("@UserID", strUserID);
            ParamList.Add("@Date", Date);
            ParamList.Add("@Open", isOpen);

            // Without an attachment there is no temporary row to remove, so the result depends
            // only on this insert.
            i = DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // The file bytes are fetched by strFileGuid before the insert and stored in the row as
        // @Stream.
        byte[] stream = new DownLoadFileBLL().DownFileOutSream(strFileGuid, "", "", "", 0, "", Application);
        // Same columns as the insert above plus 上传文件 and 文件名.
        Sql = SqlUtil.GetInsertsql("批注信息表", "编号,来源编号,来源类型,功能编号,批注内容,批注人,批注日期,公开标志,上传文件,文件名", "@PostilID,@SourceID,@SourceType,@Code,@Postil,@UserID,@Date,@Open,@Stream,@FileName");
        ParamList.Clear();
        ParamList.Add("@PostilID", StrPostilID);
        ParamList.Add("@SourceID", strSourceID);
        ParamList.Add("@SourceType", strSourceType);
        ParamList.Add("@Code", iCode);
        ParamList.Add("@Postil", strPostil);
        ParamList.Add("@UserID", strUserID);
        ParamList.Add("@Date", Date);
        ParamList.Add("@Open", isOpen);
        ParamList.Add("@Stream", stream);
        ParamList.Add("@FileName", strFileName);
        i = DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList);
        // The temporary EMTempImage row is removed only after the insert has succeeded, so a
        // failed insert leaves it in place for another attempt.
        if (i > 0)
        {
            Sql = SqlUtil.GetDelsql("EMTempImage", "GUID=@FileGuid");
            ParamList.Clear();
            ParamList.Add("@FileGuid", strFileGuid);
            // The delete's row count is ignored; the method reports true once the insert has
            // succeeded, whether or not a temporary row was found.
            DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList);
            return true;
        }
        else
        {
            // On failure nothing is deleted.
            return false;
        }
    }
    #endregion

    #region 选择查询数据
    /// <summary>
    /// 查询批注信息
    /// </summary>
    /// <param name="strSourceID">来源编号</param>
    /// <param name="iCode">功能号</param>
    /// <param name="strUserID">用户ID</param>
    /// <returns>数据集</returns>
    public DataSet SelPostilInfoByUserID(string strSourceID, int iCode, string strUserID)
    {
        DataSet Dst = new DataSet();

        // Returns only the comments that strUserID wrote for this source and function, whatever
        // their 公开标志 value.
        string strSqlA = @SqlUtil.GetSelSql("编号,来源编号,来源类型,功能编号,批注内容,批注人,批注日期,公开标志,文件名", "批注信息表", "来源编号=@SourceID and 功能编号=@Code and 批注人=@UserID");
        ParamList.Clear();

        ParamList.Add("@SourceID",strSourceID);
        ParamList.Add("@Code",iCode);
        ParamList.Add("@UserID",strUserID);
        Dst = DaoService.GetDBDataSet(strSqlA, ParamList);
        return Dst;
    }

    /// <summary>
    /// 查询批注信息
    /// </summary>
    /// <param name="strSourceID">来源编号</param>
    /// <param name="iCode">功能号</param>
    /// <param name="strUserID">用户ID</param>
    /// <returns>数据集</returns>
    public DataSet SelPostilInfo(string strSourceID, int iCode, string strUserID)
    {
        DataSet Dst = new DataSet();

        // Returns the user's own comments plus every comment with 公开标志 = 1 by any author.
        string strSqlA = @SqlUtil.GetSelSql("编号,来源编号,来源类型,功能编号,批注内容,批注人,批注日期,公开标志,文件名", "批注信息表", "来源编号=@SourceID and 功能编号=@Code and (批注人=@UserID or 公开标志=1)");
        ParamList.Clear();

        ParamList.Add("@SourceID", strSourceID);
        ParamList.Add("@Code", iCode);
        ParamList.Add("@UserID", strUserID);
        Dst = DaoService.GetDBDataSet(strSqlA, ParamList);
        return Dst;
    }

    /// <summary>
    /// 根据来源编号查询批注信息
    /// </summary>
    /// <param name="strSourceID">来源编号</param>
    /// <param name="iCode">功能号</param>
    /// <returns>数据集</returns>
    public DataSet SelPostilInfoBySourceID(string strSourceID, int iCode)
    {
        DataSet Dst = new DataSet();

        // No author or 公开标志 filter is applied: every comment on the source for this function code
        // is returned.
        string strSqlA = @SqlUtil.GetSelSql("编号,来源编号,来源类型,功能编号,批注内容,批注人,批注日期,公开标志,文件名", "批注信息表", "来源编号=@SourceID and 功能编号=@Code");
        ParamList.Clear();

        ParamList.Add("@SourceID", strSourceID);
        ParamList.Add("@Code", iCode);
        Dst = DaoService.GetDBDataSet(strSqlA, ParamList);
        return Dst;
    }

    /// <summary>
    /// 查询用户名称
    /// </summary>
    /// <param name="strUserID">用户编号</param>
    /// <returns>用户名称</returns>
    public string SelUserName(string strUserID)
    {
        DataSet dst = new DataSet();

        // Looks up the display name for an employee number in 员工表.
        string Sql = SqlUtil.GetSelSql("姓名", "员工表", "员工编号=@UserID");
        ParamList.Clear();
        ParamList.Add("@UserID", strUserID);
        dst = DaoService.GetDBDataSet(Sql,ParamList);
        // Returns "" when the query yields no table or no row, so callers cannot tell an unknown
        // user from one whose name is empty. If several rows match, only the first is used.
        if (dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
        {
            return dst.Tables[0].Rows[0]["姓名"].ToString();
        }
        else
        {
            return "";
        }
    }
    #endregion

    #region  更新数据

    /// <summary>
    /// 更新批注
    /// </summary>
    /// <param name="strPostilID">批注编号</param>
    /// <param name="strPostil">批注内容</param>
    /// <param name="isOpen">是否公开</param>
    /// <param name="Application">应用程序对象</param>
    /// <param name="strFileGuid">附件在文件存储中的Guid</param>
    /// <param name="strFileName">文件名</param>
    /// <returns>成功返回真，失败返回假</returns>
    public bool UpdatePostil(string strPostilID, string strPostil, int isOpen, string strFileGuid, string strFileName, HttpApplicationState Application)
    {
        DateTime Date = System.DateTime.Now;
        // The attachment is always refetched and written, so this overload replaces both 上传文件 and
        // 文件名 on every call. To change only the text, use the three-argument overload.
        byte[] stream = new DownLoadFileBLL().DownFileOutSream(strFileGuid, "", "", "", 0, "", Application);

        // Sets 批注日期 to now on every update, so the date shows the last edit rather than creation.
        string Sql = SqlUtil.GetUpdatesql("批注信息表", "批注内容=@Postil,批注日期=@Date,公开标志=@Open,上传文件=@Stream,文件名=@FileName", "编号=@PostilID");
        ParamList.Clear();
        ParamList.Add("@PostilID", strPostilID);
        ParamList.Add("@Postil",strPostil);
        ParamList.Add("@Date", Date);
        ParamList.Add("@Open",isOpen);
        ParamList.Add("@Stream", stream);
        ParamList.Add("@FileName", strFileName);
        if (DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList) > 0) 
        {
            // As in InsertPostil, the temporary row is deleted only after the update has changed a
            // row, and the delete's own count is ignored.
            Sql = SqlUtil.GetDelsql("EMTempImage", "GUID=@FileGuid");
            ParamList.Clear();
            ParamList.Add("@FileGuid", strFileGuid);
            DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 更新批注（不含附件）
    /// </summary>
    /// <param name="strPostilID">批注编号</param>
    /// <param name="strPostil">批注内容</param>
    /// <param name="isOpen">是否公开</param>
    /// <returns>成功返回真，失败返回假</returns>
    public bool UpdatePostil(string strPostilID, string strPostil, int isOpen)
    {
        DateTime Date = System.DateTime.Now;

        // Leaves 上传文件 and 文件名 untouched, so an existing attachment survives this update.
        string Sql = SqlUtil.GetUpdatesql("批注信息表", "批注内容=@Postil,批注日期=@Date,公开标志=@Open", "编号=@PostilID");
        ParamList.Clear();
        ParamList.Add("@PostilID", strPostilID);
        ParamList.Add("@Postil", strPostil);
        ParamList.Add("@Date", Date);
        ParamList.Add("@Open", isOpen);
        if (DaoService.ExecuteNonQuery(System.Data.CommandType.Text, Sql, ParamList) > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    /// <summary>
    /// 根据功能号得出模块名称
    /// </summary>
    /// <param name="iCode">功能号</param>
    /// <returns>模块名称</returns>
    public string SelSourceType(int iCode)
    {
        DataSet dst = new DataSet();

        // Maps a function code to its 功能名称 in SysModuleList; like SelUserName, it returns "" when
        // nothing matches.
        string Sql = SqlUtil.GetSelSql("功能名称", "SysModuleList", "功能编号=@Code");
        ParamList.Clear();
        ParamList.Add("@Code", iCode);
        dst = DaoService.GetDBDataSet(Sql,ParamList);
        if (dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
        {
            return dst.Tables[0].Rows[0]["功能名称"].ToString();
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// 查询上传文件
    /// </summary>
    public byte[] SelFile(string strPostilID)
    {
        byte[] stream = null;

        // Reads the attachment bytes for one comment by its 编号.
        string Sql = SqlUtil.GetSelSql("上传文件", "批注信息表", "编号=@Postil");
        ParamList.Clear();
        ParamList.Add("@Postil", strPostilID);
        using (SqlDataReader returnDataReader = (SqlDataReader)DaoService.GetDBDataReader(System.Data.CommandType.Text,Sql, ParamList))
        {
            // The result of Read is not checked, so a comment ID with no matching row fails when the
            // column is accessed. The reader is closed when this block ends, and its connection after it.
            returnDataReader.Read();
            // A stored NULL leaves stream as null, so callers get null both when there is no
            // attachment and when the column holds NULL.
            if (returnDataReader["上传文件"] != DBNull.Value)
            {
                stream = (byte[])returnDataReader["上传文件"];
            }
        }
        // DbConn comes from the base class and is closed here, after the reader's using block.
        DbConn.Close();
        return stream;
    }
}
