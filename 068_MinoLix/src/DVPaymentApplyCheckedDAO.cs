/*
 * Reads the figures used when a payment application is checked: the application's settlement
 * details, the project's balance fields, and the contract's amount and paid amount. Each comes
 * from a database view, filtered by one parameterized key. The class can also mark an application
 * as printed. Every method clears the ParamList inherited from DAOBase before adding its own
 * parameters, so parameters from an earlier call never carry into the next query.
 */
using System.Data;
using MinoLix.DataBaseClient;
using System.Data.SqlClient;
using MinoLix.DA;
using MinoLix.Util.Str;

/// <summary>
/// 付款申请 科技处 审核时调用存储过程 弹出提示框是由采用此类
/// </summary>
public class DVPaymentApplyCheckedDAO : DAOBase
{
    public DVPaymentApplyCheckedDAO()
        : base()
    {
    }


    /// <summary>
    /// 获取这次付款金额
    /// </summary>
    /// <param name="payMoneyApplyCide">付款申请编号</param>
    /// <returns>合同结算细节表的内容</returns>
    public DataSet GetPaymentApplyData(string payMoneyApplyCide)
    {
        string query = SqlUtil.GetSelSql("*", "合同结算细节视图", "付款申请编号=@payMoneyApplyCide");
        this.ParamList.Clear();
        this.ParamList.Add("@payMoneyApplyCide", payMoneyApplyCide);
        return DaoService.GetDBDataSet(query, this.ParamList);
    }
    /// <summary>
    /// 获取项目的,现有余额
    /// </summary>
    /// <param name="projectID">项目编号</param>
    /// <returns>项目的现有余额</returns>
     public DataSet GetProjectData(string projectID)
    {
        // Only three columns come back: closing balance, acceptance-bill allocation amount and the
        // share of the project already allocated.
        string query = SqlUtil.GetSelSql("期末余额,承兑汇票拨款金额,课题已拨款比例", "课题项目中心视图", "项目编号=@projectID");
        this.ParamList.Clear();
        this.ParamList.Add("@projectID", projectID);
        return DaoService.GetDBDataSet(query, this.ParamList);
    }
     /// <summary>
     /// 获取合同金额，和已经付款金额
     /// </summary>
     /// <param name="contractID">合同编号</param>
     /// <returns>合同金额，和已经付款金额</returns>
    public DataSet GetContractData(string contractID)
    {
        string query = SqlUtil.GetSelSql("已经付款金额,合同金额", "外协外购综合信息视图", "合同编号=@contractID");
        this.ParamList.Clear();
        this.ParamList.Add("@contractID", contractID);
        return DaoService.GetDBDataSet(query, this.ParamList);
    }
    /// <summary>
    /// 将"已打印标志"设置为ture
    /// </summary>
    /// <param name="keyFieldVal"></param>
    internal void SetPrintState(string keyFieldVal)
    {
        string sqlUpdate = SqlUtil.GetUpdatesql("合同付款申请表", "已打印标志=@state", "编号=@ID");
        this.ParamList.Clear();
        // The flag is only ever set to true here; nothing in this class clears it.
        this.ParamList.Add("@state", true);
        this.ParamList.Add("@ID", keyFieldVal);
        // The affected-row count is discarded, so the caller cannot tell whether any row matched
        // the given ID.
        DaoService.ExecuteNonQuery(CommandType.Text, sqlUpdate, this.ParamList);
    }
}
