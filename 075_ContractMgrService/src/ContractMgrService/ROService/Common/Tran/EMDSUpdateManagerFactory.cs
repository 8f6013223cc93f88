/*
 * Returns a new EMDSUpdateManager from every Instance call, so callers never share one.
 */
namespace ContractMgrService.ROService.Common.Tran
{
    public class EMDSUpdateManagerFactory
    {
        public IEMDSUpdateManager Instance()
        {
            return new EMDSUpdateManager();
        }
    }
}
