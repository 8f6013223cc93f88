/*
 * Runs batch operations over the records a user's saved search selects: sharing and unsharing
 * records, clearing the audit flag, and handing records to a new responsible person, plus reading
 * handover logs. GetChildSelSql turns a session GUID into a subquery of primary keys and, as a
 * side effect, sets primaryKey and refills the inherited paraList, so each batch method calls it
 * first and builds its statements from that subquery and those parameters. UpdateShareData and
 * BatchChangeSingleCol skip keys listed in EMLockCurrentEditRecord and return them,
 * comma-terminated, in errMsg. The two share methods write through one transaction that is rolled
 * back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Common.Tran;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// userID is set from the session's CurrentUser alongside primaryKey; strSql, paraList and
    /// dataAccessIntf are inherited from DataAccessBase.
    /// </summary>
    class BatchOperateServer : DataAccessBase
    {
        /// <summary>
        /// Builds search SQL and parameters from the session XML and serves the employee lookup.
        /// </summary>
        private DataServer dataServer;
        private string userID;
        private string primaryKey;
        public BatchOperateServer()
        {
            dataServer = new DataServer();
        }
        /// <summary>
        /// 删除共享数据(取消共享)
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteShareData(string GUID, int funId, string tableName,string sharePeopleID, out string errMsg)
        {
            bool blnRet = false;
            errMsg =string.Empty;
            // One transaction object serves both the share table and the main table, so both
            // commit or roll back together.
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                int FunCode; //功能编号
                // childSql is a parameterised subquery; @funCode is added after it so both live in
                // the same paraList.
                string childSql = GetChildSelSql(GUID, out FunCode);
                // Share rows are filtered by the funId argument, not by the FunCode read from the
                // session.
                strSql = SqlUtil.GetSelSql("*", "共享数据表", "功能编号=@funCode and 来源编号 in (" + childSql + ")");
                tran.Sql = strSql;
                paraList.Add("@funCode", funId);
                tran.ParamList = paraList;
                DataSet ds = tran.ExcuteSelectForUpdate();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Removes the person from a comma list. Example: removing B from "A,B,C"
                        // drops "B," giving "A,C"; removing C from "A,C" drops ",C" giving "A". A
                        // lone "B" matches neither pattern and stays equal to sharePeopleID.
                        var strPeople = dr["共享人编号"].ToString();//有共享的不是当前用户ID
                        //共享人编号中间可能要去掉多余逗点的
                        strPeople = strPeople.Replace(sharePeopleID + ",","");
                        strPeople = strPeople.Replace("," + sharePeopleID, "");
                        // A share row whose only sharer was this person is deleted instead of
                        // being left with an empty list.
                        if (strPeople == sharePeopleID)//如果刚好只有一个人为删除的共享人，修改时去掉
                            dr.Delete();
                        else
                            dr["共享人编号"] = strPeople;
                    }
                    // UpdateDS writes the deletions and edits; AcceptChanges then marks the rows
                    // unchanged, and RefreshSchema rebuilds the command builder's commands before
                    // the same tran is pointed at another table.
                    tran.UpdateDS(ds);//修改
                    ds.Tables[0].AcceptChanges();//原来的dr都java认为是不变的
                    tran.CmdBuilder.RefreshSchema();//重新生成commandbuilder命令
                }
                // The main table is selected by the key column named in the session, through the
                // same subquery and parameters.
                strSql = SqlUtil.GetSelSql("*", tableName, primaryKey + " in (" + childSql + ")");
                tran.Sql = strSql;
                tran.ParamList = paraList;
                DataSet dsMain = tran.ExcuteSelectForUpdate();
                foreach (DataRow dr in dsMain.Tables[0].Rows)
                {
                    var strPeople = dr["共享人编号"].ToString();//有共享的不是当前用户ID
                    //共享人编号中间可能要去掉多余逗点的
                    strPeople = strPeople.Replace(sharePeopleID + ",", "");
                    strPeople = strPeople.Replace("," + sharePeopleID, "");
                    // The third replace handles the lone-entry case, so here such a row keeps an
                    // empty string instead of being deleted.
                    strPeople = strPeople.Replace(sharePeopleID, "");
                    dr["共享人编号"] = strPeople;
                }
                tran.UpdateDS(dsMain);//修改
                dsMain.Tables[0].AcceptChanges();//原来的dr都java认为是不变的
                // Commit only after both tables are written; any exception above reaches the
                // catch, which rolls back both.
                tran.Trans.Commit();
                blnRet = true;
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                // Failures carry an ERROR: prefix; success leaves errMsg empty.
                errMsg = "ERROR:" + ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blnRet;
        }
        /// <summary>
        /// 获取员工信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEmployees(out string dataXml, out string errMsg)
        {
            // Returns employee number and name from 员工表 for rows whose 在职标志 is 1.
            return dataServer.GetKeyDataXml("员工编号,姓名", "员工表", "在职标志", "1", out dataXml, out errMsg);
        }
        /// <summary>
        /// 添加共享数据(添加共享)
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateShareData(string GUID, int funId,string sourceType, string sharePeopleID,string principalID, string tableName, string primaryValueList, out string errMsg)
        {
            bool blnRet = false;
            errMsg = string.Empty;
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                // All three inputs are comma lists; principalID must hold one entry per key in
                // primaryValueList, matched by index, or indexing principalArray throws and the
                // transaction rolls back.
                string[] strArray = sharePeopleID.Split(',');
                string[] primaryValueArrary = primaryValueList.Split(',');
                string[] principalArray = principalID.Split(',');
                
                int FunCode; //功能编号
                string childSql = GetChildSelSql(GUID, out FunCode);
                strSql = SqlUtil.GetSelSql("*", "共享数据表", "来源编号 in (" + childSql + ")");
                string lockSql = SqlUtil.GetSelSql("*", "EMLockCurrentEditRecord", "EMSourceID in (" + childSql + ")");
                // Lock rows are read outside the transaction, with the same search parameters.
                DataSet dsLock = this.dataAccessIntf.GetDBDataSet(lockSql, paraList);
                StringBuilder strRefuse = new StringBuilder();
                tran.Sql = strSql;
                tran.ParamList = paraList;
                DataSet ds = tran.ExcuteSelectForUpdate();
                // Each key is handled once: locked keys are noted and skipped, keys with an
                // existing share row merge the new sharers, and new keys get a fresh share row.
                for (int i = 0; i < primaryValueArrary.Length;i++ )
                {
                    if (dsLock.Tables[0].Select("EMSourceID='" + primaryValueArrary[i] + "'").Length>0)
                    {
                        strRefuse.Append(primaryValueArrary[i] + ",");
                        continue;
                    }
                    // A share row counts as existing only when both the source key and the
                    // function number match.
                    var dtR = ds.Tables[0].Select("来源编号='" + primaryValueArrary[i] + "' and 功能编号=" + funId);
                    if(dtR.Length>0)//判断是否该条记录已经存在，如果存在说明已共享过，只需修改共享表和主表共享状态
                    {
                        var row = dtR[0];
                        row.BeginEdit();
                        // When the row already has a sharer list, new people are merged without
                        // duplicates; a null list is replaced by the whole sharePeopleID string.
                        if (row["共享人编号"] != DBNull.Value || row["共享人编号"] == "")//判断共享人状态是否为空
                        {
                            UpdateShareRow(row, "共享人编号", strArray);
                        }
                        else
                        {
                            row["共享人编号"] = sharePeopleID;
                        }
                        row.EndEdit();
                    }
                    else
                    {
                        var row = ds.Tables[0].NewRow();
                        row["共享人编号"] = sharePeopleID;
                        row["来源编号"] = primaryValueArrary[i];
                        row["来源类型"] = sourceType;
                        row["功能编号"] = funId;
                        // The new row records the time of sharing and the principal at the same
                        // index as the key.
                        row["共享时间"] = DateTime.Now;
                        row["责任人"] = principalArray[i];
                        ds.Tables[0].Rows.Add(row);
                    }
                }
                tran.UpdateDS(ds);//批量修改共享表
                tran.CmdBuilder.RefreshSchema();//重新生成commandbuilder命令,避免下一次DataRow.EndEdit()时有变化，导致更新失败
                // The main table pass covers every row the search selects, not only the keys
                // passed in, except locked ones; only the key and sharer columns are selected, so
                // the command builder updates just those.
                strSql = SqlUtil.GetSelSql(primaryKey + ",共享人编号", tableName, primaryKey + " in (" + childSql + ")");
                tran.Sql = strSql;
                DataSet dsMain = tran.ExcuteSelectForUpdate();
                foreach (DataRow dr in dsMain.Tables[0].Rows)
                {
                    if (dsLock.Tables[0].Select("EMSourceID='" + dr[primaryKey].ToString() + "'").Length > 0)
                        continue;
                    dr.BeginEdit();
                    if (dr["共享人编号"] != DBNull.Value || dr["共享人编号"] == "")//判断共享人状态是否为空
                    {
                        UpdateShareRow(dr, "共享人编号", strArray);
                    }
                    else
                    {
                        dr["共享人编号"] = sharePeopleID;
                    }
                    dr.EndEdit();
                }
                tran.UpdateDS(dsMain);//批量修改关联表
                tran.Trans.Commit();
                blnRet = true;
                // Success still returns the locked keys, comma-terminated, in errMsg, so an empty
                // errMsg means no record was refused.
                errMsg = strRefuse.ToString();
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                errMsg = "ERROR:" + ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blnRet;
        }
        /// <summary>
        /// 用StrArray去更新filedName字段,避免多次共享时重复添加
        /// </summary>
        /// <param name="row"></param>
        /// <param name="filedName"></param>
        /// <param name="StrArray"></param>
        private void UpdateShareRow(DataRow row, string filedName, string[] strArray)
        {
            // Appends each person missing from the current list. Example: list "A,B" with strArray
            // ["B","C"] skips B and gives "A,B,C". The field is reread on every pass, so a name
            // repeated in strArray is added once.
            for (int i = 0; i < strArray.Length; i++)
            {
                string people = row[filedName].ToString();
                if (!people.Split(',').Contains(strArray[i]))
                {
                    row[filedName] = people + "," + strArray[i];
                }
            }
        }
        /// <summary>
        /// 获取批量操作的语句
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        private string GetChildSelSql(string GUID, out int FunCode)
        {

            // @strGUID is added to whatever paraList already holds; the list is cleared once the
            // session row has been read.
            paraList.Add("@strGUID", GUID);
            DataSet ds = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), paraList);
            XmlDocument doc = new XmlDocument();
            // The session GUID must exist; with no row, Rows[0] throws and the caller's catch
            // reports it.
            doc.LoadXml(ds.Tables[0].Rows[0]["EMSessionXML"].ToString());
            primaryKey = XmlOperator.GetInnerText(doc, "KeyField");
            this.userID = XmlOperator.GetInnerText(doc, "CurrentUser");
            // FunCode in the session XML must parse as an integer, or int.Parse throws.
            FunCode = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
            //查询XML选fieldID，这样关联时不会重复，在外面添加对应列来看是哪个列，用于改变记录
            doc.SelectSingleNode("//SearchFieldItem").InnerText = primaryKey;
            EMPopedomQueryBuilder builder = new EMPopedomQueryBuilder();
            // Cleared so paraList ends up holding only the builder's search parameters, which each
            // later statement using childSql needs.
            paraList.Clear();
            dataServer.GetCreateSearchSql(doc, builder);
            string childSql = builder.StrOutSQLNoOrder;
            dataServer.GetParaList(paraList, builder);
            return childSql;
        }
        /// <summary>
        /// 批量反审核
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="tableName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UnAuditing(string GUID, string tableName, out string errMsg)
        {
            // Un-auditing is the shared single-column update with 审核标志 set to 0.
            return this.BatchChangeSingleCol(GUID, tableName, "审核标志", 0, out errMsg);
        }
        /// <summary>
        /// 批量修改某一列
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="tableName"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool BatchChangeSingleCol(string GUID, string tableName, string colName, object colValue, out string errMsg)
        {
            bool blnRet = false;
            errMsg = string.Empty;
            try
            {
                int funCode;
                string childSql = GetChildSelSql(GUID, out funCode);
                string lockSql = SqlUtil.GetSelSql("*", "EMLockCurrentEditRecord", "EMSourceID in (" + childSql + ")");
                DataSet dsLock = this.dataAccessIntf.GetDBDataSet(lockSql, paraList);
                StringBuilder strLock = new StringBuilder();

                string colNameStr;
                // Avoids listing the key column twice when the key itself is the column being
                // changed.
                if (primaryKey == colName)
                    colNameStr = primaryKey;
                else
                    colNameStr = primaryKey + "," + colName;
                strSql = SqlUtil.GetSelSql(colNameStr, tableName, primaryKey + " in (" + childSql + ")");
                DataSet dsMain = this.dataAccessIntf.GetDBDataSet(strSql, paraList);
                // An empty search result returns false with a message and runs no update.
                if (dsMain.Tables[0].Rows.Count == 0)
                {
                    blnRet = false;
                    errMsg = "没有要处理的数据";
                }
                else if (dsMain.Tables[0].Columns.Contains(colName))
                {
                    // dt records, for each unlocked row, its key and the old value of colName
                    // under the heading 责任人; it later becomes the handover log XML.
                    DataTable dt = new DataTable();
                    dt.Columns.Add(primaryKey);
                    dt.Columns.Add("责任人");
                    foreach (DataRow dr in dsMain.Tables[0].Rows)
                    {
                        string dPrimaryKey = dr[primaryKey].ToString(); //合同编号
                        if (dsLock.Tables[0].Select("EMSourceID='" + dPrimaryKey + "'").Length > 0)
                        {
                            strLock.Append(dPrimaryKey + ",");
                            continue;
                        }
                        DataRow dn = dt.NewRow();
                        dn[primaryKey] = dPrimaryKey; 
                        dn["责任人"] = dr[colName];
                        dt.Rows.Add(dn);
                    }
                    string lockedIdSql = SqlUtil.GetSelSql("EMSourceID", "EMLockCurrentEditRecord", "EMSourceID in (" + childSql + ")");
                    // The update reuses the search subquery and excludes locked keys with a second
                    // subquery on the lock table.
                    string updateSql = SqlUtil.GetUpdatesql(tableName, colName + "=@newparavalue", primaryKey + " in (" + childSql + ") and " + primaryKey + " not in (" + lockedIdSql + ")");
                    // The new value joins the search parameters already in paraList, which both
                    // subqueries still reference.
                    paraList.Add("@newparavalue", colValue);
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);

                    // A change of responsible person also moves approval records, workflow
                    // instances and assistance rows for the same records and function number.
                    if (colName == "责任人")
                    {
                        //修改责任人对应的转授权
                        updateSql = SqlUtil.GetUpdatesql("审批记录表", "责任人=@newparavalue", "来源编号 in (" + childSql + ") and 来源编号 not in (" + lockedIdSql + ") and 功能编号=@GNID");
                        paraList.Add("@GNID", funCode);
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);
                        updateSql = SqlUtil.GetUpdatesql("流程实例表", "责任人=@newparavalue", "来源编号 in (" + childSql + ") and 来源编号 not in (" + lockedIdSql + ") and 功能编号=@GNID");
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);
                        updateSql = SqlUtil.GetUpdatesql("业务协助表", "责任人=@newparavalue", "来源编号 in (" + childSql + ") and 来源编号 not in (" + lockedIdSql + ") and 功能编号=@GNID");
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);
                        List<string> strList = new List<string>();
                        foreach (DataRow drKey in dt.Rows)
                        {
                            strList.Add(drKey[primaryKey].ToString());
                        }

                        // The after-handover step is created by type name through EMRunFactory and
                        // receives the function number, the handed-over keys and the new
                        // principal.
                        MinoLix.Customer.IAfterHandOver.IAfterHandOver afterHandover = (MinoLix.Customer.IAfterHandOver.IAfterHandOver)TestForm.EMRunFactory.CreatInstance("MinoLix.Customer.AfterHandOver", "MinoLix.Customer.AfterHandOver.MinoLixAfterHandOver");
                        afterHandover.DoAfterHandOver(funCode, strList, colValue.ToString());
                    }
                    blnRet = true;
                    errMsg = strLock.ToString();
                    // The handover log is written last, after the updates and the after-handover
                    // step.
                    if (colName == "责任人")
                    {
                        DataSet ids = new DataSet();
                        ids.Tables.Add(dt);
                        string xmlTo = DSXmlConvertor.GetXmlFromDS(ids);
                        string insertSql = SqlUtil.GetInsertsql("EMLogBizHandover", "GNID,Embracer,HandoverTime,HandoverRecXML", "@GNID,@Embracer,@HandoverTime,@HandoverRecXML");
                        // paraList is cleared because the insert binds only its own four
                        // parameters.
                        paraList.Clear();
                        paraList.Add("@GNID", funCode);
                        paraList.Add("@Embracer", colValue);
                        paraList.Add("@HandoverTime", DateTime.Now);
                        paraList.Add("@HandoverRecXML", xmlTo);
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, insertSql, paraList);
                    }
                }
                else
                {
                    errMsg = ExceptionHandler.GetMessageAndLogByException(new Exception("该功能模块没有《" + colName + "》字段"));
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                blnRet = false;
            }
            return blnRet;
        }
        /// <summary>
        /// 交接
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="tableName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool HandOver(string GUID, string tableName, string principalID, out string errMsg)
        {
            // Handover is the single-column update with 责任人 set to principalID; locked records are
            // skipped and listed in errMsg.
            return this.BatchChangeSingleCol(GUID, tableName, "责任人", principalID, out errMsg);
        }

        /// <summary>
        /// 根据时间获取交接记录列表
        /// </summary>
        /// <param name="FunCode"></param>
        /// <param name="RYBH"></param>
        /// <param name="bgTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetHandOverLogDS(int FunCode, string JSR, DateTime bgTime, DateTime endTime,
            out string dataXml, out string errMsg)
        {
            bool blnRet = false;
            errMsg = "";
            dataXml = "";
            StringBuilder strbLogSql = new StringBuilder();
            // An empty JSR means no filter on the receiver.
            if (JSR != "")
            {
                paraList.Add("@JSR", JSR);
                strbLogSql.Append("Embracer=@JSR and");
            }
            paraList.Add("@BgTime", bgTime);
            paraList.Add("@OverTime", endTime);
            strbLogSql.Append("(HandoverTime between @BgTime and @OverTime) and");
            // Each clause ends with "and", so the last one is cut. Example: with JSR set,
            // "Embracer=@JSR and(HandoverTime between @BgTime and @OverTime) and" loses its final
            // "and", leaving both conditions joined; between includes both end times.
            int end = strbLogSql.ToString().LastIndexOf("and");
            string strSql = strbLogSql.ToString().Remove(end, 3);//去除最后的and    
            string strLogSql = SqlUtil.GetSelSql("GNID,Embracer,HandoverTime", "EMLogBizHandover", strSql);
           
            try
            {
                // The matching log rows come back as XML built from the DataSet.
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strLogSql, paraList));
                blnRet = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                blnRet = false;
            }
            return blnRet;
        }
        /// <summary>
        /// 通过交接记录ID获取共享交接记录
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetHandOverXml(int Id, out string dataXml, out string errMsg)
        {
            bool blnRet = false;
            errMsg = "";
            dataXml = "";
            //获取交接记录表中对应交接记录XML字符串
            string strLogSql = SqlUtil.GetSelSql("HandoverRecXML", "EMLogBizHandover", "ID=@ID");
            try
            {
                // Cleared so only @ID is bound to this query.
                paraList.Clear();
                paraList.Add("@ID", Id);
                // Returns the stored HandoverRecXML text, the XML of keys and previous principals
                // that BatchChangeSingleCol writes.
                dataXml = dataAccessIntf.ExecuteScalar(CommandType.Text, strLogSql, paraList).ToString();
                blnRet = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                blnRet = false;
            }
            return blnRet;
        }
    }
}
