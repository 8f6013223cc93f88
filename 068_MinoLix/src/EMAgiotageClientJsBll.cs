/*
 * Builds an HTML script block that defines the client function cmd_MasterCountMoney. The function
 * sets an empty rate control to 1 and reads the rate. For each EMAgiotage row configured for the
 * function page, it then sets the standard-currency control to the original-currency value times
 * that rate and formats it. The rows are loaded through EMAgiotageClientJsDAL only when
 * client-side conversion is requested.
 */
using System.Text;
using System.Data;
using MinoLix.Util.DS;

public class EMAgiotageClientJsBll
{

    /// <summary>
    /// 获取客户端兑换率换算脚本
    /// </summary>
    /// <param name="funId">功能页ID</param>
    /// <param name="AllowCalExchangeRate">是否需要使用客户端兑换率换算 true：需要 false:不需要</param>
    /// <returns></returns>
    public string ClientJs(int funId, bool AllowCalExchangeRate)
    {
        // ds stays null when conversion is not requested, so the emitted function only normalizes
        // the rate.
        DataSet ds = null;
        if (AllowCalExchangeRate)
        {
            ds = GetAgiotageData(funId);
        }
        StringBuilder str = new StringBuilder();
        str.Append("<script>");
        str.Append("function cmd_MasterCountMoney(){");
        // An empty rate becomes "1", so each standard amount then equals its original amount; with
        // a rate of 6.5, an original of 100 becomes 650.
        str.Append("if(IsSpace(GetControlID(\"货币汇率\").value))");
        str.Append("{");
        str.Append("GetControlID(\"货币汇率\").value = \"1\";");
        str.Append("}");
        str.Append("var oHV = GetControlID(\"货币汇率\").value; ");
        // With no data or no rows, no conversion statements are emitted, but the function is still
        // defined.
        if (ds != null && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                str.Append("if(!IsSpace(GetControlID('" + dr["standardcurrency"].ToString() + "'))){");
                // The column values are used directly as the control names on both sides of the
                // assignment.
                str.Append("GetControlID('" + dr["standardcurrency"].ToString() + "').value = GetControlID('" + dr["originalcurrency"].ToString() + "').value * oHV;");
                str.Append("formatMoneyBenBi(GetControlID('" + dr["standardcurrency"].ToString() + "'));");
                str.Append("}");
            }
        }
        str.Append("}");
        str.Append("</script>");
        return str.ToString();
    }


    public DataSet GetAgiotageData(int funId)
    {
        return new EMAgiotageClientJsDAL().GetAgiotageData(funId);
    }
}
