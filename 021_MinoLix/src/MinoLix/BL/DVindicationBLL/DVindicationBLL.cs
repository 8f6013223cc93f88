/*
 * Reports a resource as free when the DAL returns no use records for the given type, date and id.
 */
using System.Data;
using MinoLix.DAL.DVindicationDAL;
using MinoLix.Util.DS;

namespace MinoLix.BL.DVindicationBLL
{
    public class DVindicationBLL
    {
        private EMDVindicationDal dvBll = new EMDVindicationDal();

        public bool ResourceUseChecked(string ResourceType, string statedate, string resourceId)
        {
            bool result = false;
            DataSet ResourceDs = dvBll.GetResourceData(ResourceType, statedate, resourceId);
            if (DataSetUtil.IsEmptyRows(ResourceDs))
            {
                // Any returned row gives false.
                result = true;
            }
            return result;
        }
    }
}
