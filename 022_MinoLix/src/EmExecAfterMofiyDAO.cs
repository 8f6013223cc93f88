/*
 * Reads every column of the associate-modify field view for rows whose MainFunction equals the
 * given function code, passing the code as a bound parameter.
 */
using System.Data;
using System.Data.Common;

using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

public class EmExecAfterMofiyDAO : DAOBase
{
    
    public DataSet GetAfterModifyConfig(int funcode)
    {
        string Sel = SqlUtil.GetSelSql("*", "EMAssociateModifyFieldValueView","MainFunction=@funcode");

        this.ParamList.Clear();
        this.ParamList.Add("@funcode", funcode);

        return this.DaoService.GetDBDataSet(Sel, this.ParamList);

    }
}
