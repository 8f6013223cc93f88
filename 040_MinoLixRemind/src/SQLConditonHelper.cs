using MinoLix.EMPopedomQueryBuilderLib;

namespace MinoLix.Remind
{
	/// <summary>
	/// SQL条件助手
	/// </summary>
	public  class SQLConditonHelper
	{
		/// <summary>
		/// 获得条件表达式
		/// </summary>
		/// <param name="viewName">视图名称</param>
		/// <param name="xmlCondition">XML条件</param>
		/// <param name="funcId">功能Id</param>
		/// <returns>条件表达式</returns>
		public string GetWhereConditionString(int funcId,string viewName,string xmlCondition)
		{
			xmlCondition = ReplaceFunction(funcId, xmlCondition);

			EMPopedomQueryBuilder builder = new EMPopedomQueryBuilder();
			builder.StrXMLQuery =xmlCondition;
			builder.StrViewName = viewName;

			// The builder is set up but its result is not used; this fixed string is always
			// returned.
			return "合同金额<5000";
		}

		/// <summary>
		/// 替换功能Id
		/// </summary>
		/// <param name="funcId"></param>
		/// <param name="xmlCondition"></param>
		/// <returns></returns>
		private string ReplaceFunction(int funcId, string xmlCondition)
		{
			// Returns the condition unchanged.
			return xmlCondition;
		}
	}
}
