/*
 * Queries 资源使用申请表 for one resource's usage requests that are still relevant after a given date.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
namespace MinoLix.DAL.DVindicationDAL
{
    public class EMDVindicationDal : MinoLix.DA.DAOBase
    {

        public EMDVindicationDal()
        {
        }



        public DataSet GetResourceData(string ResourceType,string statedate,string resourceId)
        {
            ParamList.Clear();
            ParamList.Add("@statedate", statedate);
            ParamList.Add("@resourceId", resourceId);
            ParamList.Add("@resourceType", ResourceType);
            // A request matches if either its 预计使用时间 or its 预计归还时间 is later than statedate, so a
            // request that started earlier but is still out after that date is included; dates go
            // in as strings and the database compares them.
            string strSql = SqlUtil.GetSelSql("*", "资源使用申请表",
                "(预计使用时间>@statedate or 预计归还时间>@statedate)  and 资源编号=@resourceId and 资源类别=@resourceType");
            return DaoService.GetDBDataSet(strSql, ParamList);
        }
    }
}
