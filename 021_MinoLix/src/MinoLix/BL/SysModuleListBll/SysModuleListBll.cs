/*
 * Looks up a module's auto-code mode in a configuration DataSet that is cached in AppDomain data
 * under a fixed key, loaded on first use and reused afterwards. Module data is passed through from
 * the DAL.
 */
using System;
using MinoLix.DAL.SysMoudleList;
using MinoLix.Util.DS;
using System.Data;

namespace MinoLix.BL.SysModuleListBll
{
    public class SysModuleListBll
    {
        /// <summary>
        /// 获取功自动编号配置规则
        /// </summary>
        /// <returns></returns>
        public int GetAutoCodeRuleConfig(int funId)
        {
            int result = 0;
            DataSet dataSet = null;
            // Once cached, the configuration is not reloaded, so later database changes are not
            // seen by this domain.
            if (AppDomain.CurrentDomain.GetData("EMSysModuleListExt") == null)
            {
                dataSet = new SysMouldeListDAL().GetAutoCodeRuleConfig();
                AppDomain.CurrentDomain.SetData("EMSysModuleListExt", dataSet);
            }
            else
            {
                dataSet = (DataSet)AppDomain.CurrentDomain.GetData("EMSysModuleListExt");
            }
              
            #region 从缓冲中提取数据
            if (!DataSetUtil.IsEmptyRows(dataSet))
            {
                DataRow[] drs = dataSet.Tables[0].Select("EMGNID='" + funId + "'");
                if (drs.Length > 0)
                {
                    DataRow dr = drs[0];
                    // For example, "2" gives 2. The result stays 0 when the cache has no rows, no
                    // row matches the id, or the value does not parse.
                    int.TryParse(dr["AutoCodeMode"].ToString(), out result);
                }
            }
            #endregion
            return result;
        }

        public DataSet GetSysModuleData(int funId)
        {
            return new SysMouldeListDAL().GetSysModuleData(funId);
        }
    }
}
