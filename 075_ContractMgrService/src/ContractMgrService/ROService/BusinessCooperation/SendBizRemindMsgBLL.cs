/*
 * Runs the automatic collaboration configured for a function after a save. LaunchCoopAction reads
 * the config rows of one config table for the function and user, and GetAccepters turns each row's
 * receivers into user ids. By the table, it then records a circulation, an assist request or a
 * reminder for the saved record. SourceDataSet must hold the saved data before any call whose
 * configs take receivers from its fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.DAL.SendBizRemindDAL;
using MinoLix.ZalvoTra.AutoCoop;

namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 保存后的自动协同：按自动协同配置表（EMAutoEncyclicConfig 传阅、EMAutoBizAssistCfg 协助、
    /// EMOrdinaryAutoRemindCfg 提醒）给配置的接收人发起业务传阅、业务协助或业务提醒
    /// </summary>
    public class SendBizRemindMsgBLL
    {
        private SendBizRemindDal dal = new SendBizRemindDal();

        /// <summary>
        /// 保存的主数据，接收人种类为表字段时从中取接收人
        /// </summary>
        public DataSet SourceDataSet { get; set; }

        /// <summary>
        /// gnid must parse as an int. cfgTableName must match an AutoCoopCfgTable member name
        /// exactly, or Enum.Parse throws.
        /// </summary>
        public void LaunchCoopAction(string cfgTableName, string userID, string gnid, string keyVal)
        {
            DataSet cfgs = dal.GetAutoCoopConfigData(int.Parse(gnid), userID, cfgTableName);
            // With no config rows for this function and user nothing is sent, and the enum and
            // function name are never looked up.
            if (cfgs.IsEmptyRows())
            {
                return;
            }

            AutoCoopCfgTable cfgTable = (AutoCoopCfgTable)Enum.Parse(typeof(AutoCoopCfgTable), cfgTableName);
            // The function's name is read once from sysModuleList and passed as both the title and
            // the function name of every record.
            string funName = new DBUlity().GetFieldAccordId<string, int>("功能编号", int.Parse(gnid), "sysModuleList", "功能名称");
            foreach (DataRow cfg in cfgs.Tables[0].Rows)
            {
                List<string> accepters = GetAccepters((AccepterKind)cfg.EMGet<int>("kind"), cfg.EMGet<string>("accepter"));
                // A row whose receivers resolve to nobody is skipped, so an empty accepter sends
                // nothing rather than failing.
                if (accepters == null || accepters.Count == 0)
                {
                    continue;
                }
                switch (cfgTable)
                {
                    case AutoCoopCfgTable.EMAutoEncyclicConfig:
                        dal.InsertChuanYueBiao(keyVal, funName, gnid, funName, userID, accepters);
                        break;
                    case AutoCoopCfgTable.EMAutoBizAssistCfg:
                        // ExtendInfo holds the assist type (修改 or 补充)
                        dal.InsertBizAssistRec(keyVal, funName, gnid, funName, userID, cfg.EMGet<string>("ExtendInfo"), accepters);
                        break;
                    case AutoCoopCfgTable.EMOrdinaryAutoRemindCfg:
                        dal.AddRemind(funName, keyVal, gnid, accepters, userID, "业务提醒", null, null, null, null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// accepter lists post ids, user ids or fields of the saved data, comma separated.
        /// </summary>
        private List<string> GetAccepters(AccepterKind kind, string accepter)
        {
            // Empty items are dropped, so "3,,5" gives ["3","5"] and a null accepter gives an
            // empty list.
            List<string> items = (accepter ?? "").Split(',').Where(s => s != "").ToList();
            switch (kind)
            {
                case AccepterKind.Post:
                    return dal.GetUserIdByPostId(items);
                case AccepterKind.User:
                    return items;
                default:
                    // Only the first row of SourceDataSet's first table is read. Each named field
                    // may hold several ids; for fields A="u1,u2" and B="u2" the result is u1,u2
                    // once each.
                    DataRow dr = SourceDataSet.Tables[0].Rows[0];
                    return items.SelectMany(field => (dr.EMGet<string>(field) ?? "").Split(','))
                        .Where(s => s != "").Distinct().ToList();
            }
        }
    }
}
