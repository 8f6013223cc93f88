/*
 * Loads rows of EMModuleRelationTableComplexCalculateConfig, either by function id or by GUID. It
 * also runs calculation SQL supplied by the caller, as a scalar query or as an update. Each method
 * clears the inherited ParamList before filling it, so the list holds only this call's parameters
 * when DaoService runs the statement.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DAL.CalculateField
{
    public class EMCalculateFieldDal : DAOBase
    {
        public DataSet GetCalculateConfigData(int funId)
        {
            // Only rows with TriggerType 0 are returned for the function id; the GUID overload
            // below applies no TriggerType filter.
            string sql = SqlUtil.GetSelSql("*", "EMModuleRelationTableComplexCalculateConfig", "EMGNID=@funID and TriggerType=0");
            this.ParamList.Clear();
            this.ParamList.Add("@funID", funId);
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }

        public DataSet GetCalculateConfigData(string GUID)
        {
            string sql = SqlUtil.GetSelSql("*", "EMModuleRelationTableComplexCalculateConfig", "GUID=@GUID");
            this.ParamList.Clear();
            this.ParamList.Add("@GUID", GUID);
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 根据计算语句，返回计算结果
        /// </summary>
        /// <param name="sql">计算语句</param>
        /// <param name="paraName">参数名称</param>
        /// <param name="paraValue">参数值列</param>
        /// <returns></returns>
        public object GetCalculateResult(string sql, string[] paraName, object[] paraValue)
        {
            this.ParamList.Clear();
            // paraName and paraValue are paired by index and the loop runs over paraName.Length,
            // so paraValue needs at least as many elements or an IndexOutOfRangeException is
            // thrown; extra values are ignored.
            for (int i = 0; i < paraName.Length; i++)
                this.ParamList.Add(paraName[i], paraValue[i]);
            try
            {
                return DaoService.ExecuteScalar(CommandType.Text, sql, this.ParamList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Pairs paraName and paraValue the same way as GetCalculateResult, but runs the statement
        /// through ExecuteNonQuery and returns its integer result unchanged.
        /// </summary>
        public int UpdateDestVal(string sql, string[] paraName, object[] paraValue)
        {
            this.ParamList.Clear();
            for (int i = 0; i < paraName.Length; i++)
                this.ParamList.Add(paraName[i], paraValue[i]);
            try
            {
                return DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
