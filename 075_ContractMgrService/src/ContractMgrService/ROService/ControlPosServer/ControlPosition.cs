/*
 * Keeps the per-function control layout rows in the EMDesignControlPos table, keyed by EMGNID.
 * Deleting runs one parameterised delete, while saving replaces all rows for the function inside
 * one transaction, taking each control's ID, left, top, width and height from an XML string.
 * Saving also updates matching entities in the data cache. Both methods report failure through a
 * false return and errMsg instead of throwing, and both clear and refill the inherited paraList
 * before each command.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using MinoLix.DataCache;
using MinoLix.Common.EmException;
using System.Xml;
using System.Data.Common;

namespace ContractMgrService.ROService.ControlPosServer
{
    internal class ControlPosition : ContractMgrService.ROService.Common.DataAccessBase
    {
        /// <summary>
        /// Created once per instance; SaveControlPos reads its EMDesignControlPos entity set to
        /// refresh in-memory copies of the saved positions.
        /// </summary>
        DataCacheFactory dataCache;
        public ControlPosition()
        {
            dataCache = new DataCacheFactory();
        }
        /// <summary>
        /// 删除控件位置编辑器里的信息
        /// </summary>
        /// <param name="funId">功能对应的ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool DeleteControlPos(int funId, out string errMsg)
        {
            bool walkResult = false;
            errMsg = string.Empty;
            try
            {
                // Removes every row whose EMGNID equals funId; if no rows match, the call still
                // returns true.
                string sql = SqlUtil.GetDelsql("EMDesignControlPos", "EMGNID=@funId");
                paraList.Clear();
                paraList.Add("@funId", funId);
               
                dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
                walkResult = true;
            }
            catch (Exception ex)
            {
                walkResult = false;
                // The handler turns the exception into the returned message and logs it; the
                // caller only sees false plus this text.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return walkResult;
        }
        /// <summary>
        /// 保存控件位置编辑器的信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="controlPosXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveControlPos(int funId, string controlPosXml, out string errMsg)
        {
            bool walkResult = false;
            errMsg = string.Empty;
            DbConnection conn = null;
            DbTransaction trans = null;
            try
            {
                // 删除与插入在同一事务中，失败时回滚，原有位置信息保留
                conn = dataAccessIntf.GetTransDbConn();
                // Opened here and closed in the finally block whatever the outcome.
                conn.Open();
                trans = conn.BeginTransaction();
                paraList.Clear();
                paraList.Add("@funId", funId);
                // Deleting first means controls missing from the new XML lose their rows, so the
                // table ends up holding exactly the submitted set.
                DbCommand delCmd = dataAccessIntf.GetDbCommand(conn, SqlUtil.GetDelsql("EMDesignControlPos", "EMGNID=@funId"), paraList);
                delCmd.Transaction = trans;
                delCmd.ExecuteNonQuery();
                XmlDocument xDocument = new XmlDocument();
                // Malformed XML throws here, after the delete has run but before commit, so the
                // catch rolls the delete back.
                xDocument.LoadXml(controlPosXml);

                // The five lists are collected from the whole document by tag name and paired by
                // index, so the n-th ControlID uses the n-th of each other list; if a list is
                // shorter, its indexer returns null and reading InnerText throws, rolling back the
                // save.
                XmlNodeList controlIDnodeList = xDocument.GetElementsByTagName("ControlID");
                XmlNodeList controlLeftnodeList = xDocument.GetElementsByTagName("ControlLeft");
                XmlNodeList controlTopnodeList = xDocument.GetElementsByTagName("ControlTop");
                XmlNodeList controlWidthnodeList = xDocument.GetElementsByTagName("ControlWidth");
                XmlNodeList controlHeightnodeList = xDocument.GetElementsByTagName("ControlHeight");
                int pos = 0;
                foreach (XmlNode controlIDNode in controlIDnodeList)
                {
                    string insertSql = SqlUtil.GetInsertsql(
                        "EMDesignControlPos",
                        "EMGNID,ControlID,ControlLeft,ControlTop,ControlWidth,ControlHeight",
                        "@funId," + "@ControlID," + "@ControlLeft," + "@ControlTop,"+ "@ControlWidth," + "@ControlHeight");
                    string controlID = controlIDNode.InnerText;
                    // An empty value becomes 0, for example ControlLeft "" gives 0 and "10" gives
                    // 10; non-numeric text makes int.Parse throw and rolls back the whole save.
                    int controlLeft = string.IsNullOrEmpty(controlLeftnodeList[pos].InnerText) ? 0 : int.Parse(controlLeftnodeList[pos].InnerText);
                    int controlTop = string.IsNullOrEmpty(controlTopnodeList[pos].InnerText) ? 0 : int.Parse(controlTopnodeList[pos].InnerText);
                    int controlWidth = string.IsNullOrEmpty(controlWidthnodeList[pos].InnerText) ? 0 : int.Parse(controlWidthnodeList[pos].InnerText);
                    int controlHeight = string.IsNullOrEmpty(controlHeightnodeList[pos].InnerText) ? 0 : int.Parse(controlHeightnodeList[pos].InnerText);

                    // The list is shared with the delete command, so it is cleared and rebuilt for
                    // every row.
                    paraList.Clear();
                    paraList.Add("@funId", funId);
                    paraList.Add("@ControlID", controlID);
                    paraList.Add("@ControlLeft", controlLeft);
                    paraList.Add("@ControlTop", controlTop);
                    paraList.Add("@ControlWidth", controlWidth);
                    paraList.Add("@ControlHeight", controlHeight);

                    EntitySet<EMDesignControlPos> set = dataCache.EMDataCache.EMDesignControlPos;
                    // A cached entry with the same function and control ID gets the new sizes
                    // straight away; this in-memory change is not part of the transaction, so a
                    // later rollback leaves it changed.
                    EMDesignControlPos emDesignControlPos = set.FindFirst(new string[] { "EMGNID", "ControlID" }, new object[] { funId, controlID });
                    if (emDesignControlPos != null)
                    {
                        emDesignControlPos.ControlLeft = controlLeft;
                        emDesignControlPos.ControlTop = controlTop;
                        emDesignControlPos.ControlWidth = controlWidth;

                        emDesignControlPos.ControlHeight = controlHeight;
                    }
                    // The row is inserted whether or not a cached entry was found.
                    DbCommand insertCmd = dataAccessIntf.GetDbCommand(conn, insertSql, paraList);
                    insertCmd.Transaction = trans;
                    insertCmd.ExecuteNonQuery();
                    pos++;
                }
                trans.Commit();
                walkResult = true;
            }
            catch (Exception ex)
            {
                walkResult = false;
                // trans is still null if the failure came before BeginTransaction, for example
                // while opening the connection.
                if (trans != null)
                    trans.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            return walkResult;
        }
    }
}
