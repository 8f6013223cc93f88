/*
 * Loads a module's detail configuration rows from EMSysModuleDetailConfig, matching
 * MasterTableGNID to the given function id.
 */
using MinoLix.DataBaseClient ;
using MinoLix.DalraNix;
using System.Data;
using MinoLix.Util.Str;
using Mirono.DEO;
namespace MinoLix.EMFastReportDataLib.DAL
{
	///<summary>
	/// ReportService_DetailDataSet
	///</summary>
	internal class ReportService_DetailDataSet : FRDataAccessBase
	{
		/// <summary>
		/// 初始化ReportService_DetailDataSet
		/// </summary>
		public ReportService_DetailDataSet()
		{
		}

		/// <summary>
		/// 担任功能配置类型
		/// </summary>
		/// <returns></returns>
		public DataSet GetSysModuleDetailConfig(int funId)
		{
			string sql = SqlUtil.GetSelSql(null, "EMSysModuleDetailConfig", "MasterTableGNID=@funId ");
			// The shared list is cleared before the function id is bound as @funId, so only this
			// call's parameter is sent.
			this.ParamList.Clear();
			this.ParamList.Add("@funId", funId);
			return this.dataAccess.GetDBDataSet(sql, this.ParamList);
		}
	}
}
