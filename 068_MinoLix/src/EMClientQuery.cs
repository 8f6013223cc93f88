/*
 * Runs any SQL string through the inherited DaoService, binding each name/value pair from a list
 * of EMSerialPara as a query parameter, and returns the resulting DataSet.
 */
using System.Collections.Generic;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.GroupSummary;

/// <summary>
/// 后台查询类。提供动态查询功能，可以根据传入的SQL和条件进行查询。
/// </summary>
public class EMClientQuery : MinoLix.DA.DAOBase
{
    /// <summary>
    /// 根据传入的SQL和查询条件生成获取DataSet
    /// </summary>
    /// <param name="selSql">查询SQL</param>
    /// <param name="paraDic">参数名值对</param>
    /// <returns>查询结果的DataSet</returns>
    public DataSet GetDataset(string selSql, List<EMSerialPara> paraDic)
    {
        // ParamList is reused on this instance, so parameters from an earlier call are cleared
        // first.
        ParamList.Clear();
        foreach (EMSerialPara kv in paraDic)
        {
            ParamList.Add(kv.ParaName, kv.ParaValue);
        }
        return DaoService.GetDBDataSet(selSql, ParamList);
    }
}
