/*
 * Passes navigation-flow queries to one EMFlowNavDal created in the constructor and returns its
 * DataSets.
 */
using System.Data;

/// <summary>
///EMFlowNavBll 的摘要说明
/// </summary>
public class EMFlowNavBll
{

	EMFlowNavDal _dal=null;
	public EMFlowNavBll()
	{
		_dal = new EMFlowNavDal();
	}
    public System.Data.DataSet GetFlowNavByTabId(int tabIndex)
    {
        return _dal.GetFlowNavByTabId(tabIndex);
    }

    public System.Data.DataSet GetFlowNavData()
    {
        return _dal.GetFlowNavData();
    }
}
