/*
 * Data access for per-user shortcut settings. Read queries go through DaoService with the base
 * ParamList, while the save replaces a user's rows inside one transaction. SaveShortcutData first
 * deletes every row for the user, then inserts one row per record of the DataSet built from the
 * XML, and commits only if all steps succeed. Any exception rolls the whole set back and is
 * returned as errMsg.
 */
using System;


using System.Data;
using System.Data.SqlClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.DA.ROService.EMShortcutFunAndAddConfig {
    /// <summary>
    /// 类名：EMShortcutFunAndAddConfigDAO
    /// 描述：数据操作类
    /// </summary>
    public class EMShortcutFunAndAddConfigDAO : DAOBase {

        #region 获取功能权限表
        public DataSet GetPopedomList(string userId) {
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号,功能名称,功能类别,增加,删除,修改,浏览,输出,管理,English,FanTi,Chinese",
                                                                  "用户功能权限视图", "userId=@userId");
            // ParamList lives on the base class, so it is cleared first to keep parameters from an
            // earlier query from being sent again.
            base.ParamList.Clear();
            base.ParamList.Add("@userId", userId);
            return DaoService.GetDBDataSet(strSql, base.ParamList);
        }
        #endregion
        /// <summary>
        /// 获取EMShortcutFunAndAddConfig实体
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetShortcutData(string userId) {
            // Selects every column of the rows whose UserID matches the bound parameter.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMShortcutFunAndAddConfig", "UserID=@userId");
            base.ParamList.Clear();
            base.ParamList.Add("@userId", userId);
            return DaoService.GetDBDataSet(strSql, base.ParamList);
        }
        /// <summary>
        /// 保存EMShortcutFunAndAddConfig实体
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="configXml"></param>
        /// <returns></returns>
        public bool SaveShortcutData(string userId, string configXml, out string errMsg) {
            bool blSucc = false;
            errMsg = string.Empty;
            // The delete and every insert share this transaction object, which makes the save
            // all-or-nothing.
            ContractMgrService.ROService.Common.Tran.IEMDbTranOperate tranOper = new ContractMgrService.ROService.Common.Tran.EMDbTranOperateFactory().Instance();
            try {
                //删除
                DeleteShortcutConfig(tranOper, userId);
                //增加
                System.Data.DataSet ds = new System.Data.DataSet();
                // Only Tables[0] is used. If the XML yields no table, the index throws and the
                // delete is rolled back.
                ds = DSXmlConvertor.GetDSFromXml(configXml);
                // An empty table inserts nothing, so the user ends with no rows after the commit.
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    AddShortcutConfig(tranOper, dr, userId);
                }
                tranOper.Trans.Commit();
                blSucc = true;
            } catch (Exception ex) {
                // Rollback also undoes the delete, so a failed parse or insert leaves the user's
                // earlier rows in place.
                tranOper.Trans.Rollback();
                blSucc = false;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.Message;
            }

            return blSucc;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tranOper"></param>
        /// <param name="userId"></param>
        private void DeleteShortcutConfig(ContractMgrService.ROService.Common.Tran.IEMDbTranOperate tranOper, string userId) {
            // Sql is set before the parameter is added and the command is run, and both helpers
            // follow this order.
            tranOper.Sql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMShortcutFunAndAddConfig ", "UserID=@userId");
            tranOper.AddCmdParamList("@userId", userId);
            tranOper.ExcuteDataOperate();
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tranOper"></param>
        /// <param name="dr"></param>
        /// <param name="UserID"></param>
        private void AddShortcutConfig(ContractMgrService.ROService.Common.Tran.IEMDbTranOperate tranOper, DataRow dr, string UserID) {
            tranOper.Sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMShortcutFunAndAddConfig", "UserID,FunCode,FunName,IsShortcutFun,IsShortcutAdd,OrderID",
                                                                "@UserID,@FunCode,@FunName,@IsShortcutFun,@IsShortcutAdd,@OrderID");
            // The casts unbox column values, so FunCode and OrderID must be int and the two flags
            // bool. A value of any other type, or DBNull, throws InvalidCastException and the save
            // rolls back.
            tranOper.AddCmdParamList(new string[]{"@UserID","@FunCode","@FunName","@IsShortcutFun","@IsShortcutAdd","@OrderID"},
                                    new object[]{UserID, (int)dr["FunCode"], dr["FunName"].ToString(), (bool)dr["IsShortcutFun"], (bool)dr["IsShortcutAdd"], (int)dr["OrderID"]});
            tranOper.ExcuteDataOperate();
        }

        #region 获取执行模式为“录入数据”的功能编号列表
        public DataSet GetSysModuleListDS()
        {
            // Rows qualify when 执行模式 equals the bound @Type value and ShowInNav is 1 or NULL, so
            // modules whose ShowInNav was never set still appear.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号", "SysModuleList", "执行模式=@Type and (ShowInNav = 1 OR ShowInNav IS NULL)");
            base.ParamList.Clear();
            base.ParamList.Add("@Type", "录入数据");
            return DaoService.GetDBDataSet(strSql, base.ParamList);
        }
        #endregion
    }
}
