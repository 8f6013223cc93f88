/*
 * Hands out a new EMDbTranOperate, typed as IEMDbTranOperate, on every call to Instance.
 */
namespace ContractMgrService.ROService.Common.Tran
{
	/// <summary>
	/// EMDbTranOperateFactory 的摘要说明。
	/// </summary>
	public class EMDbTranOperateFactory
	{
		public IEMDbTranOperate Instance()
		{
			return new EMDbTranOperate();
		}
	}
}
