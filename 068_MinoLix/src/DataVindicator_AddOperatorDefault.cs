/*
 * Fills default values into the first row of a new-record data set, chosen by function number.
 */
using System.Data;
using MinoLix.Util.DS;

/// <summary>
///DataVindicator_AddOperatorDefault 的摘要说明
/// </summary>
public class DataVindicator_AddOperatorDefault
{
	public DataVindicator_AddOperatorDefault()
	{
		
	}

    //默认值设置和带出，新增界面值初始化
    public void DefaultToDataSet(int funId, DataSet ds)
    {
        // An empty data set is left untouched, so Rows[0] below is only reached when a row exists.
        if (DataSetUtil.IsEmptyRows(ds))
            return;

        // Function numbers other than 104, 105 and 127 fall through with no change.
        switch (funId)
        {
            case 104://员工工作信息的默认值，在职
                ds.Tables[0].Rows[0]["在职标志"] = true;
                break;
            case 105://在编设为1
                ds.Tables[0].Rows[0]["在编标志"] = true;
                break;
            case 127://审批配置表默认设置
                ds.Tables[0].Rows[0]["启用标志"] = true;
                ds.Tables[0].Rows[0]["审批时限"] = 0;
                break;
        }
    }
}
