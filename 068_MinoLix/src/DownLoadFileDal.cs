/*
 * Fetches stored binary content, such as images or Word files, as a byte array for download. With
 * a GUID, the first overload reads the temporary image table. Without one, it looks up the
 * module's table and key column by function id and reads the named binary column of that record;
 * in bookmark mode it instead fills a Word template while the source is not yet signed. The second
 * overload returns the newest saved Word version for a source, and the third returns a contract
 * draft by its number. The first two log any exception and return null, while the third lets
 * exceptions reach the caller.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DA;
using MinoLix.DataBaseClient;


using MinoLix.Util.Str;
using NLog;
/// <summary>
/// 前端灰页面图片下载公用逻辑处理类
/// </summary>
public class DownLoadFileDal : DAOBase
{
    #region 根据功能编号，获取模块信息
    /// <summary>
    /// 根据功能编号，获取模块信息
    /// </summary>
    /// <param name="funId">功能编号</param>
    public DataSet GetSysModuleListData(int funId)
    {
        // ParamList is shared with the other methods, so it is cleared here; a caller that needs
        // its own parameters must bind them after this call returns.
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        string strSql = SqlUtil.GetSelSql("数据表名称,关键字段名称", "sysmoduleList", "功能编号=@funId");
        return DaoService.GetDBDataSet(strSql, ParamList);
    }
    #endregion

    #region  新增方法，根据字段名和GUID或者是功能编号+关键字段值调用产生byte[]，方便前端调用
    /// <param name="importWordType">Word是文档插入文件还是书签</param>
    public byte[] DownFileOutSream(string GUID, string keyFieldName, string keyfieldValue, string strImageFieldName, int funId, string importWordType,HttpApplicationState Application)
    {
        byte[] buffer = null;
        try
        {
            //如果是word单据
            if (String.IsNullOrEmpty(GUID))
            {
                // Only the first module row is used. An unknown funId leaves Rows empty, and the
                // outer handler catches the resulting exception, so null is returned.
                DataRow dr = this.GetSysModuleListData(funId).Tables[0].Rows[0];
                string tableName = dr["数据表名称"].ToString();
                string keyField = dr["关键字段名称"].ToString();
                // With an empty key value nothing is queried, and buffer stays null.
                if (!string.IsNullOrEmpty(keyfieldValue))
                {
                    try
                    {
                        if (importWordType != "BookMark")
                        {
                            // The image column name is bracket-quoted by QuoteColumnName, while
                            // the table name and key column come from the module list row.
                            string strSQL = SqlUtil.GetSelSql(QuoteColumnName(strImageFieldName), tableName, keyField + "=@FieldValue");
                            ParamList.Clear();
                            ParamList.Add("@FieldValue", keyfieldValue);
                            using (SqlDataReader dr1 = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList))
                            {
                                dr1.Read();
                                // A NULL column leaves buffer null. If Read finds no row, the
                                // indexer throws and the inner catch logs it, so null is still
                                // returned.
                                if (dr1[strImageFieldName] != DBNull.Value)
                                {
                                    buffer = (byte[])dr1[strImageFieldName];
                                }
                            }
                        }
                        else
                        {
                            // The function id and source record id are set on the business object
                            // before GetFilledFile is called.
                            EmBookMarkBiz biz = new EmBookMarkBiz();
                            biz.MainGNID = funId;
                            biz.SourceID = keyfieldValue;

                            string strSQL = SqlUtil.GetSelSql("*", "EMBMTemplateChosen", "SourceID=@SourceID and GNID=@GNID");
                            ParamList.Clear();
                            ParamList.Add("@SourceID", keyfieldValue);
                            ParamList.Add("@GNID", biz.MainGNID);
                            // This reader is not in a using block. The finally below closes it,
                            // including the second reader that the signed branch assigns to the
                            // same variable.
                            SqlDataReader dr1 = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList);
                            try
                            {
                            dr1.Read();

                            //如果源是未签收的，则需从模板重新生成，反之，则直接从记录中取值
                            if (dr1["IsSigned"] == DBNull.Value || !bool.Parse(dr1["IsSigned"].ToString()))
                            {
                                // The template id from the chosen-template row is set before
                                // filling. When GetFilledFile returns false, its error message is
                                // dropped and buffer stays null.
                                biz.BmTemplateID = dr1["TemplateID"].ToString();
                                string errMsg;
                                byte[] wordFile;
                                if (biz.GetFilledFile(true, Application, out errMsg, out wordFile))
                                {
                                    buffer = wordFile;
                                }
                            }
                            else
                            {
                                strSQL = SqlUtil.GetSelSql(QuoteColumnName(strImageFieldName), tableName, keyField + "=@FieldValue");
                                ParamList.Clear();
                                ParamList.Add("@FieldValue", keyfieldValue);
                                // The first reader is closed before the second query reuses the
                                // variable; the finally then closes the new reader.
                                dr1.Close();
                                dr1 = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList);
                                dr1.Read();
                                if (dr1[strImageFieldName] != DBNull.Value)
                                {
                                    buffer = (byte[])dr1[strImageFieldName];
                                }

                            }
                            }
                            finally
                            {
                                dr1.Close();
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        LogManager.GetCurrentClassLogger().Error(ex);
                    }
                }
            }
            else
            {
                // The GUID branch casts ImageField without a NULL check. A NULL value or a missing
                // row throws, and the outer catch returns null.
                string strSQL = SqlUtil.GetSelSql("ImageField", "EMTempImage", "GUID=@FieldValue");
                ParamList.Clear();
                ParamList.Add("@FieldValue", GUID);
                SqlDataReader dr = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList);
                dr.Read();
                buffer = (byte[])dr["ImageField"];
                dr.Close();
            }
        }
        catch(Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex);
        }

        return buffer;
    }
    #endregion

    #region  新增方法，根据SourceID，功能编码+关键字段名调用产生byte[]，方便前端调用
    public byte[] DownFileOutSream(string SourceId, int funId,  string ImgFieldName)
    {
        //此函数暂时只支持word的下载
        byte[] buffer = null;
        try
        {
            //这是合同的签呈审批时的word版本
            //EMWordVersionTable 字段：SourceId   GNID  WordFld
            string strSQL = SqlUtil.GetSelSql("top 1 wordContent", "EMWordVersionTable", "SourceId=@SourceId and GNID=@GNID and WordFld=@ImgFieldName", "CreateDate desc");
            ParamList.Clear();
            ParamList.Add("@SourceId", SourceId);
            ParamList.Add("@GNID", funId);
            ParamList.Add("@ImgFieldName", ImgFieldName);
            using (SqlDataReader dr1 = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList))
            {
                // A missing row or a NULL wordContent throws; the catch logs it and the method
                // returns null.
                dr1.Read();
                buffer = (byte[])dr1["wordContent"];
            }
        }
        catch (Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex);
        }

        return buffer;
    }
    #endregion

    #region  新增方法，根据单号，功能编码查询出合同审批流中的Word草案文档并产生byte[]，方便前端调用
    public byte[] DownFileOutSream(string ContractorID)
    {
        //此函数暂时只支持word的下载
        byte[] buffer = null;
        #region 合同会签时直接获取电子合同草案文档
        //保存的word文件的合同号
        string ContractId = ContractorID;
        // The contract number is bound as @SourceId and matched against the draft number column.
        string strSQL = SqlUtil.GetSelSql("WORD草案", "合同草案表", "合同草案编号=@SourceId");
        ParamList.Clear();
        ParamList.Add("@SourceId", ContractId);
        using (SqlDataReader dr1 = (SqlDataReader)DaoService.GetDBDataReader(CommandType.Text, strSQL, ParamList))
        {
            // There is no try/catch in this overload, so a missing draft or a NULL WORD草案 value
            // throws to the caller after using disposes the reader.
            dr1.Read();
            buffer = (byte[])dr1["WORD草案"];
        }
        #endregion
        return buffer;
    }
    #endregion
    public DownLoadFileDal() { }

    private static string QuoteColumnName(string columnName)
    {
        // Wraps the name in square brackets and doubles any closing bracket, e.g. Photo]1 becomes
        // [Photo]]1]. A null name throws NullReferenceException.
        return "[" + columnName.Replace("]", "]]") + "]";
    }
}
