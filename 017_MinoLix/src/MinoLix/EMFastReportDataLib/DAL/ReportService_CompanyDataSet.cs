/*
 * Reads the whole company information table as a data set, with no field list and no filter,
 * through the inherited data access.
 */
using MinoLix.DataBaseClient ;
using MinoLix.DalraNix;
using System.Data;
using MinoLix.Util.Str;
using Mirono.DEO;
namespace MinoLix.EMFastReportDataLib.DAL
{
	///<summary>
	/// ReportService_CompanyDataSet
	///</summary>
	internal class ReportService_CompanyDataSet : FRDataAccessBase
	{
		/// <summary>
		/// 初始化ReportService_CompanyDataSet
		/// </summary>
		public ReportService_CompanyDataSet()
		{
		}

        public DataSet GetCompanyData() 
        {
            string sql = SqlUtil.GetSelSql(null, "公司信息表");
            // Cleared so that parameters left from an earlier query on this object are not sent.
            ParamList.Clear();

            return this.dataAccess.GetDBDataSet(sql, ParamList);
        }
    }
}
