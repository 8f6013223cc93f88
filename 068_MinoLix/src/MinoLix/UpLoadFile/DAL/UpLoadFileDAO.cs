/*
 * Writes binary content to the database through DAOBase's ParamList and DaoService. Uploads become
 * rows in EMTempImage keyed by a GUID, which is either generated here and returned through an out
 * parameter or supplied by the caller; the stream overload first reads the whole stream into a
 * buffer. SaveContractWord4RJ overwrites the WORD草案 column of one 合同草案表 row. SavePdf inserts or
 * updates a 确审文本表 row for a function's record through a DbDataAdapter with a command builder, then
 * raises a reminder. Every method clears the shared ParamList before filling it, so one instance
 * must not run two saves at the same time.
 */
namespace MinoLix.UpLoadFile.DAL
{
    using System;
    using System.Data;
    using MinoLix.DA;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;
    using System.IO;
    using System.Linq;
    using System.Web;
    using ContractMgrService.ROService.Common;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 上传文件DAO
    /// </summary>
    public class UpLoadFileDAO : DAOBase
    {
        /// <summary>
        /// 将序列化的流转换为Byte[]并保存到数据库中
        /// </summary>
        /// <param name="fileId">生成的文件编号</param>
        public void SaveBinaryStreamToDB(Stream sourceStream, int streamLen, out string fileId)
        {
            // Reading always starts at position 0, wherever the caller left the stream, so the
            // stream must support seeking.
            sourceStream.Seek(0, SeekOrigin.Begin);

            int remaining = streamLen;
            int offset = 0;
            // The buffer is sized from streamLen, not from the stream. If the stream ends sooner,
            // the loop stops and the unread tail of the buffer stays zero-filled.
            byte[] buffer = new byte[streamLen];
            //把文件的所有内容读取到数组里
            while (remaining > 0)
            {
                // Read may return fewer bytes than requested, so offset keeps advancing until
                // remaining reaches 0. Example: with streamLen 10, reads of 6 and then 4 end with
                // offset 10.
                int readLength = sourceStream.Read(buffer, offset, remaining);
                if (readLength > 0)
                {
                    remaining -= readLength;
                    offset += readLength;
                }
                else
                {
                    // A read of 0 bytes means the stream has ended before streamLen bytes were
                    // read.
                    break;
                }
            }
            SaveBinaryDataToDB(buffer, out fileId);
        }

        /// <summary>
        /// 保存附件内容并返回附件编号
        /// </summary>
        public void SaveBinaryDataToDB(byte[] binaryData, out string fileId)
        {
            int result = 0;
            // fileId is set to the new GUID only after the insert reports at least one affected
            // row; otherwise it keeps the value assigned here.
            fileId = "";
            string sGuid = System.Guid.NewGuid().ToString();

            // ParamList belongs to the base class and may still hold an earlier call's values, so
            // it is cleared first.
            ParamList.Clear();
            ParamList.Add("@sID", sGuid);
            ParamList.Add("@Img", binaryData);
            ParamList.Add("@sdate", System.DateTime.Now);

            string sqlInsert = SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime",
                                             "@sID,@Img,@sdate");
            result = DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sqlInsert, ParamList);
            if (result > 0)
            {
                fileId = sGuid;
            }
        }

        /// <summary>
        /// 保存word文件到合同草案表里，用于认机修订留痕
        /// </summary>
        public void SaveContractWord4RJ(byte[] binaryData, string strContractID)
        {
            ParamList.Clear();
            ParamList.Add("@sID", strContractID);
            ParamList.Add("@Img", binaryData); 

            string sqlInsert = SqlUtil.GetUpdatesql("合同草案表", "WORD草案=@Img", "合同草案编号=@sID");
            // Zero affected rows means no draft with that number exists, and the method throws
            // instead of returning a status.
            if (DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sqlInsert, ParamList) < 1)
            {
                throw new System.Exception("未能成功更新当前合同的word信息，合同草案编号:" + strContractID); 
            }
        }
        #region 保存pdf
        /// <summary>
        /// 保存pdf
        /// </summary>
        public bool SavePdf(string keyFieldValue,int FunId, string userCode,string ImgType, byte[] binaryData, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {

                // Reading Rows[0] throws when the function number has no configuration row; the
                // catch below turns that into a false result.
                DataSet dsSysModuleList = (new DownLoadFileDal()).GetSysModuleListData(FunId);
                DataRow rowSysModuleList = dsSysModuleList.Tables[0].Rows[0];
                string keyField = rowSysModuleList["关键字段名称"].ToString();
                string tableName = rowSysModuleList["数据表名称"].ToString();
                // The command builder derives its INSERT and UPDATE from this select. Every column
                // assigned on the row later, including keyField, must therefore be in this list,
                // and 确审文本表 needs a primary key for the update command to be built.
                string sql = SqlUtil.GetSelSql("编号,合同草案编号,合同补充协议编号,确审PDF合同文本,确审修订版PDF文件名称,确审修订版PDF,责任人,登记日期,录入人编号,修改日期,文件名称", "确审文本表",
                     keyField + "=@KeyFieldValue");
                ParamList.Clear();
                ParamList.Add("@KeyFieldValue", keyFieldValue);

                //声明一个连接
                System.Data.Common.DbConnection myConn = base.DataAccess.GetDbConn();
                //创建DataAdapter对象
                System.Data.Common.DbDataAdapter dataAdapter = base.DataAccess.GetDBDataAdapter();
                System.Data.Common.DbCommand dbCommand = base.DataAccess.GetDbCommand(myConn, sql, ParamList);

                dataAdapter.SelectCommand = dbCommand;
                //*使用CommandBuilder对象将UPDATE、INSERT和DELETE时候查询数据表中的最新结构*// 
                System.Data.Common.DbCommandBuilder cmdBuilder = base.DataAccess.GetDBCommandBuilder(dataAdapter);
                System.Data.DataSet newsExistsFile = new DataSet();
                dataAdapter.Fill(newsExistsFile);

                //查询合同草案表信息
                string strSQLC = "select * from " + tableName + " where " + keyField + "=@KeyFieldValue";
                EMParameterList modeParams = new EMParameterList();
                modeParams.Add("@KeyFieldValue", keyFieldValue);
             
                // Reads the source record for 合同名称, used in the file name, and for 责任人, used as
                // the reminder's recipient. If no row matches, Rows[0] throws into the catch.
                DataSet dsMode = this.DataAccess.GetDBDataSet(strSQLC, modeParams);
                DataRow rowMode = dsMode.Tables[0].Rows[0];
                // Example: 合同名称 "Lease" with ImgType 清洁版 gives "Lease_清洁版", and the stored file
                // name becomes keyFieldValue followed by "Lease_清洁版.pdf".
                string strContractName = rowMode["合同名称"].ToString() + "_" + ImgType;
                string strGuid = string.Empty;
                // With no 确审文本表 row for this key a new one is inserted; otherwise the first
                // existing row is updated.
                if (newsExistsFile.Tables[0].Rows.Count == 0)
                {
                    DataRow newRow = newsExistsFile.Tables[0].NewRow();
                    IFunIDQueryService newService = (new AccessROServer()).GetFunIDQueryService();
                    // A new 编号 comes from the auto-ID service. On failure errMsg already holds the
                    // service's message and nothing is written.
                    bool flag = newService.CreateAutoID("确审文本表", "编号", out strGuid, out errMsg);
                    if (!flag)
                    {
                         return flag;
                    }
                    newRow["编号"] = strGuid;
                    newRow[keyField] = keyFieldValue;
                    // Any ImgType other than exactly 清洁版 is stored in the revised-version columns.
                    if (ImgType == "清洁版")
                    {
                        newRow["确审PDF合同文本"] = binaryData;
                        newRow["文件名称"] = keyFieldValue + strContractName + ".pdf";
                    }
                    else
                    {
                        newRow["确审修订版PDF文件名称"] = keyFieldValue + strContractName + ".pdf";
                        newRow["确审修订版PDF"] = binaryData;
                    }

                    // On insert, both 责任人 and 录入人编号 are the saving user; the update branch leaves
                    // 责任人 and 登记日期 unchanged.
                    newRow["责任人"] = userCode;
                    newRow["登记日期"] = DateTime.Now;
                    newRow["录入人编号"] = userCode;
                    newRow["修改日期"] = DateTime.Now;
                    newsExistsFile.Tables[0].Rows.Add(newRow);
                }
                else
                {
                    DataRow newRow = newsExistsFile.Tables[0].Rows[0];
                    strGuid = newRow["编号"].ToString();
                    newRow.BeginEdit();

                    if (ImgType == "清洁版")
                    {
                        newRow["确审PDF合同文本"] = binaryData;
                        newRow["文件名称"] = keyFieldValue + strContractName + ".pdf";
                    }
                    else
                    {
                        newRow["确审修订版PDF文件名称"] = keyFieldValue + strContractName + ".pdf";
                        newRow["确审修订版PDF"] = binaryData;
                    }

                    newRow["录入人编号"] = userCode;
                    newRow["修改日期"] = DateTime.Now;
                    newRow.EndEdit();
                }
                //更新
                int rowsaffected = dataAdapter.Update(newsExistsFile);
                if (rowsaffected > 0)
                {
                    MinoLix.EMRemind.EMRemindServer rms = new MinoLix.EMRemind.EMRemindServer();
                    // If the reminder fails, only errMsg is set; result still becomes true because
                    // the save itself succeeded.
                    rms.CreateFreeRemind(2001, strGuid, userCode, rowMode["责任人"].ToString(), "已生成确审文本-" + strContractName, out errMsg);
                    result = true;
                }
                else
                {
                    result = false;
                }


            }
            catch (System.Exception e)
            {
                result = false;
                // Any exception, including a missing configuration or source row, becomes a false
                // result with a message from the handler.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 保存二进制流到服务器数据库里
        /// </summary>
        /// <param name="buffer">数据流</param>
        /// <param name="strFileGuid">保存到数据库的文件编号</param>
        public void SaveBinaryDataToDB(byte[] buffer, string strFileGuid)
        {
            // Unlike the overload with the out parameter, here the caller supplies the GUID and a
            // failed insert throws instead of leaving the id empty.
            int result = 0;
            ParamList.Clear();
            ParamList.Add("@sID", strFileGuid);
            ParamList.Add("@Img", buffer);
            ParamList.Add("@sdate", System.DateTime.Now);

            string sqlInsert = SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime",
                                             "@sID,@Img,@sdate");
            result = DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sqlInsert, ParamList);
            if (result < 1)
            {
                throw new System.Exception("数据保存失败！");
            }
        }
    }
}
