/*
 * Keeps a version history of document and image columns in EMWordVersionTable. SaveVersion copies
 * the current binary value of one column of a source row into a new history row, using the
 * caller's connection and transaction. It also copies a linked file-name column when the
 * FormInputUIControl configuration names one. GetFileVersions lists the saved versions of a
 * document field, and GetWordContent returns the bytes of one version.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using ContractMgrService.ROService.Common;
using MinoLix.DataBaseClient;
using RemObjects.SDK.Types;

namespace MinoLix.DA.ROService.FileServer
{
    /// <summary>
    /// 文档管理
    /// </summary>
    public class FileVersionServer : DataAccessBase
    {
        public bool SaveVersion(int iFunCode, DbConnection conn, DbTransaction tran, string ImgFiledName, string TableName, string KeyFiledName, string KeyFiledVal, string UserID)
        {
            int result = 0;
            // A null or empty result means no linked name column is configured, so the insert
            // omits WordName.
            string fileName = GetLinkBinaryField(conn, tran, iFunCode, ImgFiledName);
            DbCommand cmd = conn.CreateCommand();
            if (string.IsNullOrEmpty(fileName) || fileName == "")
            {
                // INSERT ... SELECT copies the content straight from the source row; identifiers
                // are bracket-quoted and values bound as parameters, while the integer function
                // code is concatenated as a literal.
                cmd.CommandText = "insert into EMWordVersionTable(GNID,SourceID,UserID,WordFld,wordContent,CreateDate) \r\n                  select " + iFunCode + ",@KeyFiledVal,@UserID,@WordFld," + QuoteIdentifier(ImgFiledName) + ",@CreateDate from " + QuoteIdentifier(TableName) + " WHERE " + QuoteIdentifier(KeyFiledName) + "=@KeyFiledVal";
            }
            else
            {
                cmd.CommandText = "insert into EMWordVersionTable(GNID,SourceID,UserID,WordFld,WordName,wordContent,CreateDate) \r\n                  select " + iFunCode + ",@KeyFiledVal,@UserID,@WordFld," + QuoteIdentifier(fileName) + "," + QuoteIdentifier(ImgFiledName) + ",@CreateDate from " + QuoteIdentifier(TableName) + " WHERE " + QuoteIdentifier(KeyFiledName) + "=@KeyFiledVal";
            }
            AddCommandParameter(cmd, "@KeyFiledVal", KeyFiledVal);
            AddCommandParameter(cmd, "@UserID", UserID);
            AddCommandParameter(cmd, "@WordFld", ImgFiledName);
            AddCommandParameter(cmd, "@CreateDate", DateTime.Now);
            cmd.Transaction = tran;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            catch
            {
                cmd.Dispose();
                throw;
            }
            // True when at least one row was copied; a key matching no source row inserts nothing
            // and returns false.
            return result > 0;
        }

        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is trimmed, stripped of one existing pair of brackets with
            // ]] unescaped, then re-escaped and bracketed: "dbo.[My]]Tab]" becomes
            // "[dbo].[My]]Tab]", and null becomes "[]".
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        private static void AddCommandParameter(DbCommand cmd, string name, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            // A null value is bound as an empty string rather than DBNull.
            parameter.Value = value ?? "";
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// 获取FileField(页面中文件或图片字段名)绑定的文件字段名
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tran"></param>
        /// <param name="iFunCode"></param>
        /// <param name="ImgFiledName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetLinkBinaryField(DbConnection conn, DbTransaction tran, int iFunCode, string ImgFiledName)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("LinkBinaryField", "FormInputUIControl", "EMGNID=@EMGNID and EMFieldName=@EMFieldName");
            paraList.Clear();
            paraList.Add("@EMGNID",iFunCode);
            paraList.Add("@EMFieldName",ImgFiledName);
            // Looks up the column configured as LinkBinaryField for this function code and field
            // through dataAccessIntf and the shared paraList.
            return ObjectExtension.EMTo<string>(dataAccessIntf.ExecuteScalar(System.Data.CommandType.Text, sql, paraList));
        }


        /// <summary>
        /// 取文档的历史版本
        /// </summary>
        /// <param name="SourceID">档档编号</param>
        /// <param name="WordFld">文档字段名</param>
        /// <param name="GNID">模块编号</param>
        /// <returns>返回数据集,其中需要显示的字段是：编号、SourceId、WordFld、CreateDate、UserId</returns>
        public DataSet GetFileVersions(string SourceID, string WordFld, Int32 GNID)
        {
            DataSet ds = new DataSet();
            // Columns are renamed to display captions for the grid that shows the version list.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("ID as 编号,SourceId as 文档编号,WordFld as 字段名称,CreateDate as 创建时间,UserId as 创建人", "EMWordVersionTable", "SourceId=@SourceId and WordFld=@WordFld and GNID=@GNID");
            paraList.Clear();
            paraList.Add("@SourceId", SourceID);
            paraList.Add("@WordFld", WordFld);
            paraList.Add("@GNID", GNID);
            ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            return ds;
        }

        public DataSet GetFileVersions(string SourceID, string WordFld, Int32 GNID,string Fields)
        {
            DataSet ds = new DataSet();
            // The inner join drops versions whose UserId has no matching row in the employee
            // table.
            string sql="select E.ID,E.CreateDate,Y.姓名,E.UserId from EMWordVersionTable E inner join 员工表 Y on E.UserId=Y.员工编号 where E.SourceId=@SourceId and E.WordFld=@WordFld and E.GNID=@GNID";
            paraList.Clear();
            paraList.Add("@SourceId", SourceID);
            paraList.Add("@WordFld", WordFld);
            paraList.Add("@GNID", GNID);
            ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            return ds;
        }

        /// <summary>
        /// 获取某个版本的文件内容
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Binary GetWordContent(int Id)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("wordContent", "EMWordVersionTable", "ID=@ID");
            paraList.Clear();
            paraList.Add("@ID", Id);
            Binary bin = new Binary();
            var dr = dataAccessIntf.GetDBDataReader(CommandType.Text, sql, paraList);
            if (dr.Read())
            {
                // The cast to byte[] throws InvalidCastException if the stored content is NULL.
                byte[] bytes = (byte[])dr[0];
                Binary binary = new Binary();
                binary.Write(bytes, bytes.Length);
                bin = binary;
            }
            else
            {
                // An ID with no matching row yields null instead of an empty Binary.
                bin = null;
            }
            dr.Close();
            return bin;
        }

    }//End FileVersionServer
}//End Namespcace
