/*
 * Reads a user's accessible functions and saved shortcut menu, and replaces that shortcut menu in
 * one transaction. The two read methods run parameterized SELECTs through the inherited DaoService
 * and ParamList. SaveShortcutConfig parses the client XML, deletes all of the user's rows in
 * EMUserShortcutGN, and inserts one row per FunCode/FunName pair through the same transaction
 * object. It commits only after every insert succeeds.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;

using MinoLix.Util;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common.Tran;
using ContractMgrService.ROService.Common;

namespace MinoLix.DA.ROService.Configuration.ShortcutConfig
{
    /// <summary>
    /// 快捷菜单配置数据库访问类
    /// </summary>
    public class ShortcutConfigDAO : DAOBase
    {

        /// <summary>
        /// 获取用户的可访问功能列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>可访问功能列表</returns>
        public DataSet GetPopedomList(string userId)
        {
            // This returns function codes, names in three language columns, category and
            // permission columns from the permission view, filtered to one user.
            string sql = SqlUtil.GetSelSql(
                "功能编号,功能名称,English,Chinese,FanTi,功能类别,增加,删除,修改,浏览,输出,管理",
                "用户功能权限视图",
                "userId=@userId");

            // ParamList is shared by this DAO's methods, so it is cleared before each query to
            // drop parameters from an earlier call.
            ParamList.Clear();
            ParamList.Add("@userId", userId);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取快捷菜单配置信息
        /// </summary>
        /// <returns>配置数据集</returns>
        public DataSet GetShortcutData(string userId)
        {
            // Rows from the shortcut view are filtered by UserID and sorted by OrderID.
            string sql = SqlUtil.GetSelSql(
                "*",
                "EMShortcutFunAdnAddConfigView",
                "UserID=@userId",
                "OrderID");

            ParamList.Clear();
            ParamList.Add("@userId", userId);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 保存快捷菜单
        /// </summary>
        /// <param name="configXml">配置信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool SaveShortcutConfig(string userId, string configXml, out string errMsg)
        {
            //设置返回值
            bool ret = false;
            errMsg = string.Empty;

            //声明事务对象
            IEMDbTranOperate tranOper = new EMDbTranOperateFactory().Instance();

            try
            {
                //从XML中还原功能ID列表
                XmlDocument xmldoc = XmlOperator.Load(configXml);
                // FunCode and FunName nodes are paired by position: the i-th code goes with the
                // i-th name.
                XmlNodeList funCodeList = XmlOperator.GetNodeList(xmldoc, "FunCode");
                XmlNodeList funNameList = XmlOperator.GetNodeList(xmldoc, "FunName");
                //删除原有记录
                this.DeleteShortcutConfig(tranOper, userId);

                //循环添加功能
                for (int i = 0; i < funCodeList.Count; i++)
                {
                    // With fewer FunName nodes than FunCode nodes, funNameList[i] is null and
                    // InnerText throws, which rolls back the delete as well. The loop index
                    // becomes 序号, so two FunCode nodes give rows numbered 0 and 1 in XML order.
                    this.AddShortcutConfig(tranOper, i, funCodeList[i].InnerText, funNameList[i].InnerText, userId);
                }

                //提交事务
                tranOper.Trans.Commit();

                //设置返回值
                ret = true;
            }
            catch (Exception ex)
            {
                //回滚事务
                tranOper.Trans.Rollback();

                //设置返回值
                ret = false;

                //添加错误日志
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            // The delete and inserts share one transaction, so any failure leaves the user's
            // previous shortcuts in place.
            return ret;
        }

        /// <summary>
        /// 删除已保存的快捷菜单
        /// </summary>
        /// <param name="userId">用户代码</param>
        private void DeleteShortcutConfig(IEMDbTranOperate tranOper, string userId)
        {
            //执行删除
            tranOper.Sql = SqlUtil.GetDelsql("EMUserShortcutGN ", "责任人=@userId");
            // Every row whose 责任人 equals userId is removed before the new rows are inserted.
            tranOper.AddCmdParamList("@userId", userId);
            tranOper.ExcuteDataOperate();
        }

        /// <summary>
        /// 保存快捷菜单
        /// </summary>
        /// <param name="index">序号</param>
        /// <param name="funId">功能ID</param>
        /// <param name="userId">责任人</param>
        private void AddShortcutConfig(IEMDbTranOperate tranOper, int index, string funId, string funName, string userId)
        {
            //插入新记录
            tranOper.Sql = SqlUtil.GetInsertsql("EMUserShortcutGN",
                "序号,功能组,功能编号,功能名称,责任人",
                "@index,@funTeam,@funId,@funName,@userId");
            // The function group is always the fixed text "我的功能", and parameter names and values
            // are matched by array position.
            tranOper.AddCmdParamList(new string[] { "@index", "@funTeam", "@funId", "@funName", "@userId" },
                new object[] { index, "我的功能", funId, funName, userId });
            tranOper.ExcuteDataOperate();
        }
    }
}
