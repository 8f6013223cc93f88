/*
 * Defines a business action whose Execute does nothing when it runs.
 */
namespace ContractMgrService.ROService.Rules
{
	/// <summary>
	/// 执行计算分类条码：实体动作
	/// </summary>
	class PerformCalculateClassificationFullName : BusinessAction
	{
		public override void Execute()
		{
		}
	}
}
