/*
 * Moves image bytes between a disk folder named by Settings.Instance.FtpFilePath and the database.
 * Save reads a file named GUID plus extension from that folder, inserts its bytes into EMTempImage
 * under the GUID, then deletes the file. Load returns image bytes as a Binary, either from
 * EMTempImage by GUID or, when GUID is empty, from the table and key column named in the function
 * XML for funId. LoadToFtp calls Load and writes the bytes to a new file in the folder. All SQL
 * runs through the inherited paraList and dataAccessIntf, so each query clears paraList before
 * adding its parameters.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Xml;

using ContractMgrService.ROService.Common;

using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.FileServer
{
    class FTPFileServer : DataAccessBase
    {
        public FTPFileServer()
        {
        }

        /// <summary>
        /// Wraps the name in square brackets and doubles any closing bracket, so "a]b" becomes
        /// "[a]]b]" and stays one SQL Server identifier.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        #region 保存图片字段类型文件到服务器临时表
        public bool Save(string GUID, string tempFieldType, out string errMsg)
        {
            bool flag = false;

            errMsg = "";

            #region 创建FileInfo类实例的代码
            // Path.GetFileName drops any directory part, so the check fails whenever GUID or
            // extension holds a separator; for example "..\x" plus ".jpg" gives "x.jpg", which
            // differs from the input, and the call is refused before the disk is touched.
            if (Path.GetFileName(GUID + tempFieldType) != GUID + tempFieldType)
            {
                errMsg = "Invalid file name";
                return false;
            }
            // The path is plain concatenation, so the folder setting must end with a separator for
            // the file to be found inside it.
            FileInfo fileInfo = new FileInfo(Settings.Instance.FtpFilePath + GUID + tempFieldType);
            // Opening and reading sit outside the try, so a missing or locked file throws out of
            // Save instead of being reported in errMsg.
            FileStream fileStream = fileInfo.OpenRead();
            // The buffer is sized to the whole file, and the file is read in a single Read call.
            byte[] imageData = new byte[fileStream.Length];

            fileStream.Read(imageData, 0, System.Convert.ToInt32(imageData.Length));
            fileStream.Close();
            #endregion
            #region  保存图片数据到临时表
            try
            {
                string strSql = SqlUtil.GetInsertsql("EMTempImage",
                    "GUID,ImageField,CreateTime", "@GUID,@ImageFieldValue,@CreateTime");
                paraList.Clear();
                paraList.Add("@GUID", GUID);
                paraList.Add("@ImageFieldValue", imageData);
                paraList.Add("@CreateTime", DateTime.Now);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                flag = true;
                // The file is deleted only after the insert succeeds; if the insert throws, the
                // file stays on disk and flag is false.
                File.Delete(Settings.Instance.FtpFilePath + GUID + tempFieldType);
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);

                flag = false;
            }
            #endregion
            return flag; ;
        }
        #endregion

        #region 客户端获取保存在服务器临时表中的图片文件
        /// <summary>
        /// Two sources: with a GUID, the image column of EMTempImage for that GUID; without one,
        /// the column strImageFieldName of the table named in funId's XML, matched on its key
        /// fields. When both GUID and keyfieldValue are empty, nothing is read, FieldValue stays
        /// null and true is returned.
        /// </summary>
        public bool Load(string GUID, string keyFieldName, string keyfieldValue, string strImageFieldName, int funId,
            out Binary FieldValue, out string errMsg)
        {
            bool flag = false;
            FieldValue = null;
            errMsg = "";
            try
            {
                FunIDQuery functionQuery = new FunIDQuery();
                if (string.IsNullOrEmpty(GUID))
                {
                    // The function XML supplies the table name and key field name elements used to
                    // build the query below.
                    string sXml = functionQuery.GetFunctionList(funId);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(sXml);
                    string tableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "数据表名称");
                    string keyFields = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "关键字段名称");
                    if (!string.IsNullOrEmpty(keyfieldValue))
                    {
                        try
                        {
                            // Only the image column goes through QuoteIdentifier; the key value is
                            // bound as the @FieldValue parameter.
                            string sql = SqlUtil.GetSelSql(QuoteIdentifier(strImageFieldName), tableName, keyFields + "=@FieldValue");
                            paraList.Clear();
                            paraList.Add("@FieldValue", keyfieldValue);
                            using (SqlDataReader dataReader = (SqlDataReader)dataAccessIntf.GetDBDataReader(CommandType.Text, sql, paraList))
                            {
                                // Read's result is not checked, so with no matching row the column
                                // access throws; this inner catch logs it and swallows it, leaving
                                // FieldValue null while Load still returns true.
                                dataReader.Read();
                                //获得sqlServer 中image字段
                                byte[] imageData = (byte[])dataReader[strImageFieldName];

                                //生成图片文件代码
                                Binary fileContent = new Binary();
                                fileContent.Write(imageData, imageData.Length);
                                FieldValue = fileContent;
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.GetMessageAndLogByException(ex);
                        }
                    }
                }
                else
                {
                    //通过GUID值去临时的表中取出图片字段内容
                    string strSql = SqlUtil.GetSelSql("ImageField", "EMTempImage", "GUID=@FieldValue");
                    paraList.Clear();
                    paraList.Add("@FieldValue", GUID);
                    using (SqlDataReader dataReader = (SqlDataReader)dataAccessIntf.GetDBDataReader(CommandType.Text, strSql, paraList))
                    {
                        // As above, no matching GUID row makes the column access throw, but here
                        // the outer catch sets errMsg and flag stays false.
                        dataReader.Read();
                        //获得sqlServer 中image字段
                        byte[] imageData = (byte[])dataReader["ImageField"];
                        //生成图片文件代码
                        Binary fileContent = new Binary();
                        fileContent.Write(imageData, imageData.Length);
                        FieldValue = fileContent;
                    }
                }
                flag = true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);

            }
            finally
            {
                //关闭数据读取器使用的连接
                dataAccessIntf.GetDbConn().Close();
            }
            return flag;
        }
        #endregion

        #region  从数据库中获取图片字段保存到临时表,然后从临时表中获取图片字段保存到FPT的磁盘文件上

        /// <summary>
        /// The output file name is a newly generated GUID with no extension; gUId only selects the
        /// source image passed to Load.
        /// </summary>
        public bool LoadToFtp(string gUId, string keyFieldName, string keyfieldValue, string strImageFieldName, int funId,
            out string fileName, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            fileName = string.Empty;
            try
            {
                Binary result = null;
                string guid = Guid.NewGuid().ToString();
                // Load's return value is not checked; if it leaves result null, result.Length
                // throws below, and the outer catch replaces errMsg after the empty file has
                // already been created.
                Load(gUId, keyFieldName, keyfieldValue, strImageFieldName, funId, out result, out errMsg);
                //生成文件名
                fileName = guid;
                FileInfo fileInfo = new FileInfo(Settings.Instance.FtpFilePath + fileName);
                FileStream fileStream = fileInfo.Create();//创建文件
                //将文件保存在FTP服务器上
                try
                {
                    byte[] bytes = new byte[result.Length];
                    result.Read(bytes, 0, (int)result.Length);
                    fileStream.Write(bytes, 0, bytes.Length);
                    flag = true;
                }
                finally
                {
                    // Disposing in finally releases the file handle even when copying throws.
                    if (fileStream != null)
                        fileStream.Dispose();
                }

            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return flag;
        }
        #endregion

    }
}
