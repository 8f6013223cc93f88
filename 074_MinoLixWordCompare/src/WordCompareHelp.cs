/*
 * Loads Word documents stored as binary data, from business records and from the
 * EMWordVersionTableView version table, writes them to a temporary directory, and has
 * OfficeWordCompare produce a revision comparison whose bytes are returned. Each compare method
 * follows the same path: fetch the first document, build a temp path and save it, then fetch or
 * locate the second, save it, and call wdCompareTargetNew. Afterwards it reads back the second
 * path, which the comparison has overwritten. Queries use DataAccess and the shared ParamList from
 * DAOBase. Failures return null and set msg; ref string arguments come back as the temp paths
 * used.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DA;

namespace MinoLix.WordCompare
{
    public class WordCompareHelp:DAOBase
    {
        /// <summary>
        /// 文件操作
        /// </summary>
         FileDealCompare FileDeal;
         /// <summary>
         /// FileDeal handles every temp-file read, write and delete; OfficeWordCompareDeal runs
         /// Word. Both are created in each constructor and reused across calls.
         /// </summary>
         OfficeWordCompare OfficeWordCompareDeal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public WordCompareHelp()
        {
            FileDeal = new FileDealCompare();
            OfficeWordCompareDeal = new OfficeWordCompare();

        }
        /// <summary>
        /// 构造函数 清除临时文件
        /// </summary>
        public WordCompareHelp(string sPath)
        {
            FileDeal = new FileDealCompare();
            OfficeWordCompareDeal = new OfficeWordCompare();
            // Deletes the given directory on construction, so pass the temp directory only when
            // its earlier files are no longer needed.
            FileDeal.DeleteDirectory(sPath);
        }

        /// <summary>
        /// 删除服务器文件
        /// </summary>
        /// <param name="WordFilePath"></param>
        /// <returns></returns>
        public bool DeleteServicePathFile(string WordFilePath)
        {
            return this.FileDeal.DeleteServicePathFile(WordFilePath);
        }

        /// <summary>
        /// 修订模式的对比返回对比的文件
        /// </summary>
        /// <param name="DBType">数据库连接标识</param>
        /// <param name="GNID">GNID 主GN流水号</param>
        /// <param name="sourceID">单据ID</param>
        /// <param name="GNWordFld">为单据内Word类型的字段名称，返回为文档名</param>
        /// <param name="LSFileId">返回另外对比的文档</param>
        /// <param name="TempdirPath">临时目录</param>
        /// <param name="msg">返回的说明</param>
        /// <returns>对比后的文档，失败时为null</returns>
        public byte[] wdCompareTargetNew(int DBType, int GNID, string sourceID, ref string GNWordFld, ref string LSFileId, string TempdirPath, out string msg)
        {
            msg = "";
            try
            {

                //对比文件
                //对比的对象为GNID字段的服务器目录中的文件与临时目录中的文件比较。
                byte[] Target = null;
                // GetCurrentWord takes GNWordFld as the Word field name and hands back the file
                // name stored in its linked name column, or "" when there is none.
                Target = GetCurrentWord(GNID, sourceID, ref GNWordFld);
                // The 32-hex-digit GUID prefix keeps files from different requests apart: a stored
                // name "plan.docx" with TempdirPath "D:\tmp" becomes "D:\tmp\<guid>plan.docx",
                // while no name gives "<guid>C.docx".
                if (GNWordFld == "") GNWordFld = System.Guid.NewGuid().ToString("n") + "C.docx"; else GNWordFld = System.Guid.NewGuid().ToString("n") + GNWordFld;
                GNWordFld = TempdirPath + "\\" + GNWordFld;
                if (Target == null)
                {
                    msg = "你所需要的Word文件不存在。";
                    return null;
                }
                //当前文档至临时文件夹
                this.FileDeal.SaveToServicePathFile(GNWordFld, Target);
                Target = null;
                //EMWordVersion
                Target = GetHistoryWord(GNID, sourceID, ref LSFileId);
                if (LSFileId == "") LSFileId = System.Guid.NewGuid().ToString("n") + "L.docx"; else LSFileId = System.Guid.NewGuid().ToString("n") + LSFileId;
                LSFileId = TempdirPath + "\\" + LSFileId;
                if (Target == null)
                {
                    msg = "没有与之对比的历史文档。";
                    this.FileDeal.DeleteServicePathFile(LSFileId);
                    return null;
                }
                //历史文档置临时文件
                FileDeal.SaveToServicePathFile(LSFileId, Target);
                Target = null;
                // Compare writes its result over the history copy at LSFileId, so that file is
                // read back below; a non-empty msg means Word failed and nothing is returned.
                this.OfficeWordCompareDeal.wdCompareTargetNew(GNWordFld, LSFileId, out msg);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return null;
                }
                Target = FileDeal.ReadServicePathFile(LSFileId);
                return Target;
            }
            catch (Exception)
            {
                // Any exception, including ones from file writes or reads, replaces msg with a
                // general text and removes both temp files.
                msg = "文件对比相应失败，请确认所操作的为Word文件!";
                this.FileDeal.DeleteServicePathFile(GNWordFld);
                this.FileDeal.DeleteServicePathFile(LSFileId);
                return null;
            }
        }
        /// <summary>
        /// 对比服务器文档与上传文档
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <param name="GNWordFld"></param>
        /// <param name="UpFileName"></param>
        /// <param name="TempdirPath"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public byte[] wdCompareToUpFileTargetNew(int DBType, int GNID, string sourceID, ref string GNWordFld, ref string UpFileName, string TempdirPath, out string msg)
        {
            msg = "";
            // The uploaded file must already be in TempdirPath, because only its file name is used
            // below.
            if (string.IsNullOrEmpty(UpFileName))
            {
                msg = "请上传需要对比的文件.";
                return null;
            }
            try
            {

                //对比文件
                //对比的对象为GNID字段的服务器目录中的文件与上传文件比较。
                byte[] Target = null;
                Target = GetCurrentWord(GNID, sourceID, ref GNWordFld);
                if (GNWordFld == "") GNWordFld = System.Guid.NewGuid().ToString("n") + "C.docx"; else GNWordFld = System.Guid.NewGuid().ToString("n") + GNWordFld;
                GNWordFld = TempdirPath + "\\" + GNWordFld;
                if (Target == null)
                {
                    msg = "你所需要的Word文件不存在。";
                    return null;
                }
                //当前文档至临时文件夹
                this.FileDeal.SaveToServicePathFile(GNWordFld, Target);
                Target = null;
                // Path.GetFileName drops any directory part: "C:\docs\v2.docx" becomes TempdirPath
                // + "\v2.docx".
                UpFileName = TempdirPath + "\\" + System.IO.Path.GetFileName(UpFileName);
                // The comparison output replaces the uploaded file at UpFileName, which is then
                // read back as the result.
                this.OfficeWordCompareDeal.wdCompareTargetNew(GNWordFld, UpFileName, out msg);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return null;
                }
                Target = FileDeal.ReadServicePathFile(UpFileName);
                return Target;
            }
            catch (Exception)
            {
                msg = "文件对比相应失败，请确认所操作的文档版本是否正确!";
                this.FileDeal.DeleteServicePathFile(GNWordFld);
                this.FileDeal.DeleteServicePathFile(UpFileName);
                return null;
            }
        }
        /// <summary>
        /// 比较当前业务数据中两个不同版本
        /// </summary>
        /// <param name="DBType"></param>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <param name="GNWordFld"></param>
        /// <param name="CompareSourceID"></param>
        /// <param name="TempdirPath"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public byte[] wdCompareTargetNewBill(int DBType, int GNID, string sourceID, ref string GNWordFld, ref string CompareSourceID, string TempdirPath, out string msg)
        {
            msg = "";
            // GetCurrentWord overwrites GNWordFld with a file name, so the original field name is
            // kept here to load the same field from the second record.
            string WordFieldNameL = GNWordFld;
            try
            {
                //对比的对象为GNID字段的服务器目录中的文件与临时目录中的文件比较。
                byte[] CompareByte = null;
                CompareByte = GetCurrentWord(GNID, sourceID, ref GNWordFld);
                if (GNWordFld == "") GNWordFld = System.Guid.NewGuid().ToString("n") + "C.docx"; else GNWordFld = System.Guid.NewGuid().ToString("n") + GNWordFld;
                GNWordFld = TempdirPath + "\\" + GNWordFld;
                if (CompareByte == null)
                {
                    msg = "你所需要的Word文件不存在。";
                    return null;
                }
                //当前文档至临时文件夹
                this.FileDeal.SaveToServicePathFile(GNWordFld, CompareByte);
                CompareByte = null;
                // Loads the same Word field from the record identified by CompareSourceID, which
                // is the other version of this business data.
                CompareByte = GetCurrentWord(GNID, CompareSourceID, ref WordFieldNameL);
                CompareSourceID = WordFieldNameL;
                // Unlike the other paths, a stored name is used without a GUID prefix, and the
                // fallback GUID keeps its hyphens: "v1.docx" becomes TempdirPath + "\v1.docx".
                if (CompareSourceID == "") CompareSourceID = TempdirPath + "\\" + System.Guid.NewGuid().ToString() + "L.docx"; else CompareSourceID = TempdirPath + "\\" + System.IO.Path.GetFileName(CompareSourceID);
                if (CompareByte == null)
                {
                    this.FileDeal.DeleteServicePathFile(CompareSourceID);
                    msg = "所对比单据的文档不存在。";
                    return null;
                }
                //对比单据文档置临时文件
                FileDeal.SaveToServicePathFile(CompareSourceID, CompareByte);
                CompareByte = null;
                this.OfficeWordCompareDeal.wdCompareTargetNew(GNWordFld, CompareSourceID, out msg);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return null;
                }
                // The comparison result has replaced the second record's copy, so that path is
                // read back.
                CompareByte = FileDeal.ReadServicePathFile(CompareSourceID);
                return CompareByte;
            }
            catch (Exception)
            {
                msg = "文件对比相应失败，请确认所操作的为Word文件!";
                this.FileDeal.DeleteServicePathFile(GNWordFld);
                this.FileDeal.DeleteServicePathFile(CompareSourceID);
                return null;
            }
        }
        /// <summary>
        /// 此方法是全局对比，是那些不属于任何业务字段的历史数据与临时磁盘的数据比较。
        /// </summary>
        /// <param name="History01"></param>
        /// <param name="History02"></param>
        /// <param name="TempdirPath"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public byte[] wdCompareHistoryTargetNew(int DBType, ref string History01, ref string History02, string TempdirPath, out string msg)
        {
            msg = "";
            try
            {
                //对比文件
                //对比的对象为EMWordVersion内的文件
                byte[] Target = null;
                // GNID 0 and an empty sourceID mean a record is picked by the version ID in
                // History01 or History02; an empty ID falls back to a query on GNID 0 and an empty
                // sourceID.
                Target = GetHistoryWord(0, "", ref History01);
                if (History01 == "") History01 = System.Guid.NewGuid().ToString("n") + "C.docx"; else History01 = System.Guid.NewGuid().ToString("n") + History01;
                History01 = TempdirPath + "\\" + History01;
                if (Target == null)
                {
                    msg = "你所需要的历史文件不存在。";
                    return null;
                }
                //当前文档至临时文件夹
                this.FileDeal.SaveToServicePathFile(History01, Target);
                Target = null;
                //EMWordVersion
                Target = GetHistoryWord(0, "", ref History02);
                if (History02 == "") History02 = System.Guid.NewGuid().ToString("n") + "L.docx"; else History02 = System.Guid.NewGuid().ToString("n") + History02;
                History02 = TempdirPath + "\\" + History02;
                if (Target == null)
                {
                    msg = "你所需要的历史文件不存在";
                    this.FileDeal.DeleteServicePathFile(History01);
                    return null;
                }
                //历史文档置临时文件
                FileDeal.SaveToServicePathFile(History02, Target);
                Target = null;
                // Both inputs come from the version table; the result overwrites the History02
                // copy, which is returned.
                this.OfficeWordCompareDeal.wdCompareTargetNew(History01, History02, out msg);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return null;
                }
                Target = FileDeal.ReadServicePathFile(History02);
                return Target;
            }
            catch (Exception)
            {
                msg = "文件对比相应失败，请确认所操作的为Word文件!";
                this.FileDeal.DeleteServicePathFile(History01);
                this.FileDeal.DeleteServicePathFile(History02);
                return null;
            }
        }
        /// <summary>
        /// 对比上传文档与历史文档
        /// 对比的对象为EMWordVersion内的文件
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <param name="UpFileName"></param>
        /// <param name="TempdirPath"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public byte[] wdCompareHistoryToUpFileTargetNew(int DBType, int GNID, ref string sourceID, ref string UpFileName, string TempdirPath, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(UpFileName))
            {
                msg = "请上传需要对比的文件.";
                return null;
            }
            try
            {
                byte[] Target = null;
                // Here sourceID carries a version record ID, not a business record ID. Empty falls
                // back to GNID with an empty sourceID. On return it is replaced first by the
                // stored WordName and then by the temp path.
                Target = GetHistoryWord(GNID, "", ref sourceID);
                if (sourceID == "") sourceID = System.Guid.NewGuid().ToString("n") + "H.docx"; else sourceID = System.Guid.NewGuid().ToString("n") + sourceID;
                sourceID = TempdirPath + "\\" + sourceID;
                if (Target == null)
                {
                    msg = "你所需要的Word文件不存在。";
                    return null;
                }
                //历史文档至临时文件夹
                this.FileDeal.SaveToServicePathFile(sourceID, Target);
                Target = null;
                UpFileName = TempdirPath + "\\" + System.IO.Path.GetFileName(UpFileName);
                this.OfficeWordCompareDeal.wdCompareTargetNew(sourceID, UpFileName, out msg);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return null;
                }
                // The uploaded file now holds the comparison output and is returned as bytes.
                Target = FileDeal.ReadServicePathFile(UpFileName);
                return Target;
            }
            catch (Exception)
            {
                msg = "文档对比相应失败，请确认所操作的文档版本是否正确!";
                this.FileDeal.DeleteServicePathFile(sourceID);
                this.FileDeal.DeleteServicePathFile(UpFileName);
                return null;
            }
        }

        /// <summary>
        /// 信息转存Word文件流
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="TempFilePath"></param>
        /// <returns></returns>
        public byte[] MessageWordDeal(string Msg, string TempFilePath)
        {
            // Word runs outside the try, so a failure creating the file reaches the caller, while
            // read or delete failures yield null.
            this.OfficeWordCompareDeal.CreateWord(Msg, TempFilePath);
            try
            {
                byte[] ReturnByte = FileDeal.ReadServicePathFile(TempFilePath);
                // The temp file is removed only after its bytes are in memory; if the read throws,
                // the file stays.
                FileDeal.DeleteServicePathFile(TempFilePath);
                return ReturnByte;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取单据业务数据
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <param name="primayFieldName"></param>
        /// <returns></returns>
        public DataTable GetBillWord(int GNID, string sourceID, out string primayFieldName)
        {
            primayFieldName = "";
            WordCompareData helpData = new WordCompareData();
            // Only the first table of the business data set is returned, and primayFieldName takes
            // whatever value the data layer sets.
            return helpData.GetBusinessDataNoViewTable(GNID, sourceID, out primayFieldName).Tables[0];
        }
        public DataTable GetBillWord(int GNID, string sourceID, string findTxt, out string primayFieldName)
        {
            primayFieldName = "";
            WordCompareData helpData = new WordCompareData();
            return helpData.GetBusinessDataNoViewTableWhere(GNID, sourceID, findTxt, out primayFieldName).Tables[0];
        }
        /// <summary>
        /// 获取历史比较文件
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public DataTable GetHistoryWord(int GNID, string sourceID)
        {
            string strSql = "";
            // Returns every version row for the GNID and sourceID pair, ordered by CreateDate,
            // whereas the private GetHistoryWord uses only the first row.
            strSql = SqlUtil.GetSelSql("*", "EMWordVersionTableView", "GNID=@GNID and sourceID=@sourceID", "CreateDate");
            // ParamList is shared through DAOBase, so it is cleared before this query's parameters
            // are added.
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@sourceID", sourceID);
            return this.DataAccess.GetDBDataSet(strSql, this.ParamList).Tables[0];
        }
        /// <summary>
        /// 获取业务的Word文件字段内容
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceID"></param>
        /// <param name="WordFld"></param>
        /// <returns></returns>
        private byte[] GetCurrentWord(int GNID, string sourceID, ref string WordFld)
        {
            string primayFieldName = "";
            WordCompareData helpData = new WordCompareData();
            // Looks up which column holds the file name for this Word field; "" when none is
            // configured.
            string wordField = GetWordFiledNameField(GNID, WordFld);

            DataSet ds = helpData.GetBusinessDataNoViewTable(GNID, sourceID, out primayFieldName);
            // An empty result clears WordFld, so callers fall back to a GUID-based temp name.
            if (ds.IsEmptyRows())
            {
                WordFld = "";
                return null;
            }
            else
            {
                // Only the first row is used; a missing column or a non-binary value such as
                // DBNull counts as no document.
                if (!ds.Tables[0].Columns.Contains(WordFld) || ds.Tables[0].Rows[0][WordFld].GetType() != typeof(byte[]))
                {
                    WordFld = "";
                    return null; //单据的业务数据中的Word流文件Word文档
                }
                else
                {
                    // The name is read only when the linked column exists in this row set; for
                    // example, a linked column holding "plan.docx" returns WordFld = "plan.docx",
                    // otherwise WordFld comes back as "".
                    if (wordField != "" && ds.Tables[0].Columns.Contains(wordField))
                        wordField = ds.Tables[0].Rows[0][wordField].EMTo<string>("");//单据的业务数据中的文件数据名称
                    else
                        wordField = "";
                    byte[] ReturnWord = (byte[])ds.Tables[0].Rows[0][WordFld];
                    WordFld = wordField;
                    ds.Dispose();
                    return ReturnWord;
                }
            }
        }
        /// <summary>
        /// 获取Word字段对应的文件名称字段
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="EMFieldName"></param>
        /// <returns></returns>
        private string GetWordFiledNameField(int GNID, string EMFieldName)
        {
            // Reads LinkBinaryField from FormInputUIControl, matched by GNID and Word field name.
            string strSql = SqlUtil.GetSelSql("LinkBinaryField", "FormInputUIControl", "EMGNID=@EMGNID and EMFieldName=@EMFieldName");
            // A local parameter list is used, so the shared ParamList is left untouched.
            EMParameterList ParamList = new EMParameterList();
            ParamList.Clear();
            ParamList.Add("@EMGNID", GNID);
            ParamList.Add("@EMFieldName", EMFieldName);
            object Obj = this.DataAccess.ExecuteScalar(CommandType.Text, strSql, ParamList);
            // No matching row gives "", which GetCurrentWord treats as having no linked name
            // column.
            if (Obj == null) return ""; else return Obj.ToString();
        }
        /// <summary>
        /// 获取历史文件数据
        /// </summary>
        /// <param name="GNID">主GNID</param>
        /// <param name="sourceID"></param>
        /// <param name="LSFileID">历史文档ID，返回为文档名</param>
        /// <returns></returns>
        private byte[] GetHistoryWord(int GNID, string sourceID, ref string LSFileID)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            // An empty LSFileID selects by GNID and sourceID; any other value is taken as the
            // version row ID.
            if (LSFileID == "")
            {
                strSql = SqlUtil.GetSelSql("*", "EMWordVersionTableView", "GNID=@GNID and sourceID=@sourceID", "CreateDate");
                this.ParamList.Clear();
                this.ParamList.Add("@GNID", GNID);
                this.ParamList.Add("@sourceID", sourceID);
            }
            else
            {
                strSql = SqlUtil.GetSelSql("*", "EMWordVersionTableView", "ID=@ID", "CreateDate");
                this.ParamList.Clear();
                this.ParamList.Add("@ID", LSFileID);
            }
            ds = this.DataAccess.GetDBDataSet(strSql, this.ParamList);
            // Either query uses only the first returned row; an empty result clears LSFileID.
            if (ds.IsEmptyRows())
            {
                LSFileID = "";
                return null;
            }
            else
            {
                //wordContent  binary  文件数据
                if (ds.Tables[0].Rows[0]["wordContent"].GetType() != typeof(byte[]))
                {
                    LSFileID = "";
                    return null;
                }
                else
                {
                    byte[] ReturnWord = (byte[])ds.Tables[0].Rows[0]["wordContent"];
                    // Without a WordName column, LSFileID keeps the ID it came in with, so callers
                    // build the temp name from it: ID "42" gives "<guid>42".
                    if (ds.Tables[0].Columns.Contains("WordName")) LSFileID = ds.Tables[0].Rows[0]["WordName"].EMTo<string>("");
                    ds.Dispose();
                    return ReturnWord;
                }
            }
        }




    }
}
