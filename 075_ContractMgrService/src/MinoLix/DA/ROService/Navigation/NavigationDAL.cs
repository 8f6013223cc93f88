/*
 * Reads and edits flow navigation data: tab sheets in FlowNavTabSheet and positioned function
 * icons in EMFlowControlPos. Some readers call DataServer.GetDataSet. The rest build SQL with
 * SqlUtil and run it through the inherited dataAccessIntf, clearing the shared paraList first, so
 * one instance cannot serve overlapping calls. Writes return the count of affected rows.
 * SaveFlowControlPos and ResumeNavConfig load EMFlowControlPos for update, edit it and write it
 * back; ResumeNavConfig does so inside one transaction that replaces all tabs and controls.
 */
using System;

using ContractMgrService.ROService.Common;

using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common.Tran;
using MinoLix.Util.DS;
using System.Data;
using System.Collections.Generic;

namespace MinoLix.DA.ROService.Navigation
{
    public class NavigationDAL : DataAccessBase
    {
        /// <summary>
        /// Created in the constructor and used by the readers that call GetDataSet.
        /// </summary>
        ContractMgrService.ROService.DataServer dataServer;
        public NavigationDAL()
        {
            dataServer = new ContractMgrService.ROService.DataServer();
        }
        /// <summary>
        /// 获取流程窗口，导航条
        /// </summary>
        public System.Data.DataSet GetFlowNavTabSheet()
        {
            return dataServer.GetDataSet("FlowNavTabSheet", "1", "1");
        }

        /// <summary>
        /// 获取流程窗口，导航条对应控件信息
        /// int TabSheetId标签号
        /// </summary>
        public System.Data.DataSet GetControlInfo(int tabSheetId)
        {
            // The inner JOIN matches each control's EMGNID to 功能编号 in SysModuleList, so only
            // controls tied to a listed function come back.
            string strSql = "SELECT * FROM EMFlowControlPos JOIN SysModuleList ON EMFlowControlPos.EMGNID = SysModuleList.功能编号 WHERE TabID =@TabID";
            paraList.Clear();
            paraList.Add("@TabID", tabSheetId);
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 通过标签号、功能编号（功能编号为0）获取其他功能图标
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetOtherIcon(int tabSheetId)
        {
            // The fixed GNID of 0 selects the controls on the tab that have no function.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMFlowControlPos",
                "EMFlowControlPos.EMGNID =@GNID AND TabID =@TabID");
            paraList.Clear();
            paraList.Add("@GNID", 0);
            paraList.Add("@TabID", tabSheetId);
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 获取所有流程窗口信息
        /// </summary>
        public System.Data.DataSet GetAllFlowControlPos()
        {
            return dataServer.GetDataSet("EMFlowControlPos", "1", "1");
        }

        /// <summary>
        /// 通过ID获取单个启动项
        /// </summary>
        public System.Data.DataSet GetFlowControlById(int id)
        {
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMFlowControlPos", "ID=@id");
            paraList.Clear();
            paraList.Add("@id", id);
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 通过id获取单个标签
        /// </summary>
        public System.Data.DataSet GetFlowControlByTabId(int tabId)
        {
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMFlowControlPos", "TabId=@tabId");
            paraList.Clear();
            paraList.Add("@tabId", tabId);
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }


        public System.Data.DataSet GetEMFlowView()
        {
            return dataServer.GetDataSet("EMFlowView", "1", "1");
        }

        /// <summary>
        /// 增加工作流导航设置
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="picName">图片名称</param>
        /// <param name="tabId">标签编号</param>
        /// <returns>影响行数</returns>
        public int AddFlowFun(int funId, string picName, int tabId)
        {
            //控件高度
            int maxTop = GetMaxCotrolTop(tabId) + 100;
            //ID
            string controlId = (int.Parse(GetFlowControlMaxId()) + 1).ToString();

            // The new control sits 100 below the lowest top on the tab; tops 10 and 210 give 310,
            // and an empty tab gives 100. Its ControlID is the highest ID plus one, so 41 gives
            // "42".
            string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMFlowControlPos",
                "ControlID,ControlLeft,ControlTop,ControlHeight,ControlWidth,EMGNID,ImgUrl,TabId",
                "@ControlID,@ControlLeft,@ControlTop,@ControlHeight,@ControlWidth,@EMGNID,@ImgUrl,@TabId"
                );
            paraList.Clear();
            paraList.Add("@ControlID", controlId);
            // A left of 10 and a 100 by 100 size are fixed for every new control.
            paraList.Add("@ControlLeft", 10);
            paraList.Add("@ControlTop", maxTop);
            paraList.Add("@ControlHeight", 100);
            paraList.Add("@ControlWidth", 100);
            paraList.Add("@EMGNID", funId);
            paraList.Add("@ImgUrl", picName);
            paraList.Add("@TabId", tabId);
            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
        }
        /*
         * 更新流程导航设置
         */
        /// <summary>
        /// 更新流程导航设置
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="picName">图片名称</param>
        /// <param name="tabId">标签编号</param>
        /// <returns>影响行数</returns>
        public int UpdateFlowFunList(int funId, string picName, int tabId, int keyVal)
        {
            // keyVal picks the row by ID, and funId, tabId and picName overwrite its function, tab
            // and image.
            string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql(
                "EMFlowControlPos", "EMGNID=@EMGNID,TabId=@TabId,ImgUrl=@ImgUrl",
                "ID=@id");
            paraList.Clear();

            paraList.Add("@EMGNID", funId);
            paraList.Add("@TabId", tabId);
            paraList.Add("@ImgUrl", picName);
            paraList.Add("@ID", keyVal);

            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
        }

        /*
         * 更新流程窗口名称
         */
        /// <summary>
        /// 更新流程窗口信息
        /// </summary>
        /// <param name="caption">流程窗口名称</param>
        /// <param name="tabId">标签编号</param>
        /// <returns>影响行数</returns>
        public int UpdateFlowTab(string caption, string tabId)
        {
            paraList.Clear();
            // The same caption is written to all three language columns.
            paraList.Add("@caption", caption);
            paraList.Add("@TabID", tabId);
            string sql = "update FlowNavTabSheet set English=@caption,Chinese=@caption,FanTi=@caption where TabSheetID=@TabID";
            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);

        }
        /*
         * 添加流程窗口
         */
        /// <summary>
        /// 添加流程窗口
        /// </summary>
        /// <param name="caption">流程窗口名称</param>
        /// <returns>影响行数</returns>
        public int SaveFlowTab(string caption)
        {
            // The caption goes into all three language columns; the tab ID is not set here.
            string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("FlowNavTabSheet",
                "English,Chinese,FanTi",
                "@English,@Chinese,@FanTi");
            paraList.Clear();
            paraList.Add("@English", caption);
            paraList.Add("@Chinese", caption);
            paraList.Add("@FanTi", caption);

            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
        }

        /// <summary>
        /// 通过标签编号删除流程窗口
        /// </summary>
        /// <param name="tabSheetId">标签编号</param>
        /// <returns>影响行数</returns>
        public int DeleteFlowTab(string tabSheetId)
        {
            // Only the tab row is deleted; EMFlowControlPos rows with this TabId stay in place.
            string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("FlowNavTabSheet",
                "TabSheetID=@TabSheetID");
            paraList.Clear();
            paraList.Add("@TabSheetID", tabSheetId);
            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
        }

        /*
         * 保存流程窗口控件位置
         */
        /// <summary>
        /// 保存流程窗口控件信息
        /// </summary>
        /// <param name="ds">控件DataSet</param>
        /// <returns>影响行数</returns>
        public int SaveFlowControlPos(System.Data.DataSet ds)
        {
            // Loads every EMFlowControlPos row for update, copies position and size onto the row
            // with the same ControlID, and writes the whole set back in one update.
            IEMDSUpdateManager dsUpdate = new EMDSUpdateManagerFactory().Instance();
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMFlowControlPos");
            dsUpdate.Sql = sql;
            System.Data.DataSet rtDataSet = dsUpdate.ExcuteSelectForUpdate();

            System.Data.DataRow[] rt= null;

            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                 // Only the first match is changed. A ControlID with no stored row leaves rt
                 // empty, so rt[0] throws and nothing is written.
                 rt = rtDataSet.Tables[0].Select("ControlID='" + dr["ControlID"].ToString() + "'");
                rt[0]["ControlLeft"] = dr["ControlLeft"];
                rt[0]["ControlTop"] = dr["ControlTop"];
                rt[0]["ControlWidth"] = dr["ControlWidth"];
                rt[0]["ControlHeight"] = dr["ControlHeight"];
            }
            return dsUpdate.UpdateDS(rtDataSet);
        }

        /// <summary>
        /// 通过ID删除流程窗口控件
        /// </summary>
        /// <param name="id">控件ID</param>
        /// <returns>影响行数</returns>
        public int DeleteFlowControlPos(int id)
        {
            // The ID is written straight into the clause as a quoted literal, so no parameters are
            // passed.
            string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMFlowControlPos",
                "ID='" + id + "'");
            return dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, null);
        }

        /// <summary>
        /// 还原导航条在DataSet中的初始化设置
        /// </summary>
        /// <returns>执行状态</returns>
        public bool ResumeNavConfig(System.Data.DataSet ds, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            // An empty dataset leaves the database untouched and returns false with an empty
            // errMsg.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                IEMDbTranOperate dbTranOper = null;
                try
                {
                    dbTranOper = new EMDbTranOperateFactory().Instance();
                    // All steps run on one transactional operator, so the delete, the insert and
                    // the control rewrite commit or roll back together. This delete has no
                    // condition and empties FlowNavTabSheet.
                    dbTranOper.Sql = MinoLix.Util.Str.SqlUtil.GetDelsql("FlowNavTabSheet", null);
                    dbTranOper.ExcuteDataOperate();

                    dbTranOper.Sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("FlowNavTabSheet",
                        "English,Chinese,FanTi",
                        "@english,@chinese,@fanti");
                    dbTranOper.AddCmdParamList(new string[] { "@english", "@chinese", "@fanti" }, new object[] { "合同管理", "合同管理", "合同管理" });
                    dbTranOper.ExcuteDataOperate();

                    // The table was just emptied, so the first TabSheetID read back is the tab
                    // inserted above.
                    dbTranOper.Sql = MinoLix.Util.Str.SqlUtil.GetSelSql("TabSheetID", "FlowNavTabSheet");
                    System.Data.DataSet dsTab = dbTranOper.ExcuteSelect();

                    dbTranOper.Sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMFlowControlPos");
                    System.Data.DataSet resultDs = dbTranOper.ExcuteSelectForUpdate();
                    // Every stored control is marked deleted, and the rows from ds replace them
                    // when UpdateDS runs.
                    foreach (System.Data.DataRow dr in resultDs.Tables[0].Rows)
                    {
                        dr.Delete();
                    }

                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    // Every row in ds gets the new tab's ID in its TabId column before it is
                    // copied.
                    dic.Add("TabId", dsTab.Tables[0].Rows[0][0]);
                    MinoLix.Util.DS.DataSetUtil.ModifyColmns(ds, dic);
                    

                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                    {
                        
                        System.Data.DataRow drn = resultDs.Tables[0].NewRow();
                        // ItemArray copies values by position, so ds must have the same columns in
                        // the same order as EMFlowControlPos.
                        drn.ItemArray = dr.ItemArray;
                        resultDs.Tables[0].Rows.Add(drn);
                    }
                    dbTranOper.UpdateDS(resultDs);
                    dbTranOper.Trans.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    // If the factory itself threw, dbTranOper is still null here and there is
                    // nothing to roll back.
                    if (dbTranOper != null)
                        dbTranOper.Trans.Rollback();
                    result = false;
                    errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// 通过标签编号获取最大控件高度
        /// </summary>
        /// <param name="tabId">标签编号</param>
        /// <returns>最大控件高度</returns>
        private int GetMaxCotrolTop(int tabId)
        {
            int result = 0;
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("max(ControlTop) as 控件高度", "EMFlowControlPos", "TabId=@TabId");
            paraList.Clear();
            paraList.Add("@TabId",tabId);
            System.Data.DataSet ds = dataAccessIntf.GetDBDataSet(sql,paraList);
            // MAX over no rows still returns one row holding NULL, which reads as 0; tops 10 and
            // 210 give 210.
            result = ds.Tables.Count > 0 ? (ds.Tables[0].Rows[0][0] == System.DBNull.Value ? 0 : int.Parse(ds.Tables[0].Rows[0][0].ToString())) : 0;
            return result;
        }

        /// <summary>
        /// 查找CotrolID的最大值
        /// </summary>
        /// <returns>CotronID值</returns>
        private string GetFlowControlMaxId()
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("max(ID)","EMFlowControlPos");
            object result = dataAccessIntf.ExecuteScalar(System.Data.CommandType.Text, sql, null);
            // Returns the highest ID, not ControlID. On an empty table it gives "0".
            return (result == null || result == System.DBNull.Value) ? "0" : result.ToString();
        }
    }
}
