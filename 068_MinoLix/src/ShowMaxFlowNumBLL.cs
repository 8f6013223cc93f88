/*
 * Passes the six flow-number criteria unchanged to a new ShowMaxFlowNumDAL and returns its result;
 * no state is kept between calls.
 */
using MinoLix.DataBaseClient;
using System.Data.SqlClient;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Common;
using MinoLix.Common.EmException;

/// <summary>
/// 显示可用的最高的流水号
/// </summary>
public class ShowMaxFlowNumBLL
{
    public ShowMaxFlowNumBLL()
    {

    }
    public string GetMaxFlowNum(string accountType, string execDept, string bizCatalog, string retYear, string programCharacter, string flowNum)
    {
        return new ShowMaxFlowNumDAL().GetMaxFlowNum(accountType, execDept, bizCatalog, retYear, programCharacter, flowNum);
    }

}
