/*
 * Fetches a function's master and detail records for a key value as XML schema strings by handing
 * the call to ClientUIControls with the XmlSchema result type; the bool result and all three out
 * strings come back from that call unchanged.
 */
using MinoLix.Util.DS;

namespace MinoLix.DA.FormatDraft
{
    public class GetInforByFunIdAndKeyVal
    {
        /// <summary>
        /// 获取主从数据主函数
        /// </summary>
        /// <param name="EMGNID">功能ID</param>
        /// <param name="keyFieldValue">主键字段值数组</param>
        /// <param name="operState">操作状态(固定码表:add,edit,view)</param>
        /// <param name="userId">用户ID</param>
        /// <param name="masterRecordSetXML">out参数:主表记录XmlSchema</param>
        /// <param name="detailRecordSetXML">out参数:从表记录XmlSchema</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool值</returns>
        public bool GetInfor(int EMGNID, object keyFieldValue, string operState, string userId,
        out string masterRecordSetXML, out string detailRecordSetXML, out string errMsg)
        {
            // A new ClientUIControls is created on each call, so nothing is held between calls.
            ContractMgrService.ROService.ClientUIServer.ClientUIControls clientContrls = new ContractMgrService.ROService.ClientUIServer.ClientUIControls();

            //调用客户端浏览器控件类的方法
            return clientContrls.GetMasterAndDetailRecordSetXML(EMGNID, keyFieldValue, operState, userId, ContractMgrService.ROService.ClientUIServer.ClientUIControls.ResultType.XmlSchema, out masterRecordSetXML, out detailRecordSetXML, out errMsg);
        }
    }
}
