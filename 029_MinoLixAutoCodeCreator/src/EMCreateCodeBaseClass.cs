/*
 * Declares the override point that the function-code factory creates by name and the facade calls
 * to write a new code.
 */
#region 

using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.AutoCodeRule;
using System.Data;
#endregion

namespace MinoLix.AutoCodeCreator
{
    public abstract class EMCreateCodeBaseClass
    {
        /// <summary>
        /// Implementations receive funId again and the full DataSet, and are free to choose the
        /// target row.
        /// </summary>
        public abstract void CreatAutoCode(DataSet ds, string keyFieldName, int funId, string strXml, IEMDataAccess dataAccess);

    }
}
