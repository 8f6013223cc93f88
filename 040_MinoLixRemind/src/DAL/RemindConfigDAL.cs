/*
 * Reads reminder configuration rows as DataSets. Periodic configs come from EMRemindConfig: either
 * all of them, or only the active ones whose validity window includes the database server's
 * current date. Per-function bill configs come from EMModuleBillRemindConfig, filtered by function
 * number and subtype.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;


namespace MinoLix.Remind.DAL
{
	/// <summary>
	/// 提醒配置DAL
	/// </summary>
	public  class RemindConfigDAL: DAOBase
	{
		/// <summary>
		/// 取得提醒配置信息
		/// </summary>
		/// <returns>提醒配置数据</returns>
		public DataSet GetAllRemindConfigData()
		{
			string sql = @"select * from EMRemindConfig where 是否周期性提醒=1";

			return this.DataAccess.GetDBDataSet(sql);
		}
		/// <summary>
		/// 取得提醒配置信息
		/// </summary>
		/// <returns>提醒配置数据</returns>
		public DataSet GetRemindConfigData()
		{
			string sql = @"select * from EMRemindConfig where 是否已激活=1 and 是否周期性提醒=1 and GETDATE() between 开始有效日期 and 结束有效日期";

			return this.DataAccess.GetDBDataSet(sql);
		}
		/// <summary>
		/// 取得提醒配置信息
		/// </summary>
		/// <returns>提醒配置数据</returns>
		public DataSet GetNonCircleRemindConfigData(int funcId, string execType)
		{
			string sql = @"select * from EMModuleBillRemindConfig where 功能编号=@功能编号 and 细分类型=@细分类型 ";

			// ParamList is a member reused by every query on this object, so it is cleared before
			// this query's two parameters are added.
			ParamList.Clear();
			ParamList.Add("@功能编号", funcId);
			ParamList.Add("@细分类型", execType);

			return this.DataAccess.GetDBDataSet(sql, ParamList);
		}
	}
}
