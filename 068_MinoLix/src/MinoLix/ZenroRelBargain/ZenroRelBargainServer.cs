/*
 * Data access for the ZenroRelBargain pages: grid paging is delegated to the grid server inherited
 * from AccessROServer, while SaveContractContent calls no service at all.
 */
using MinoLix.Util.Xml;
using MinoLix.Util;
using System.Web;

namespace MinoLix.ZenroRelBargain
{
    public class ZenroRelBargainServer : AccessROServer
    {
        #region 构造函数
        public ZenroRelBargainServer()
        { 
        }
        #endregion

        #region 获取表格函数
        /// <summary>
        /// 获取列表信息,所有信息均保存于session中
        /// </summary>
        /// <param name="sGUID">此列表保存于session中的guid</param>
        /// <param name="currentPage">当前页面号</param>
        /// <param name="PageCount">总页面号</param>
        /// <param name="keyFieldName">获取的gridData的主键字段</param>
        /// <param name="gridData">返回gridviewControl表格的数据集DataSet转换而成的xml字符串</param>
        /// <param name="strErrMsg">报错信息</param>
        /// <returns></returns>
        public bool getGridData(string sGUID, int currentPage,out int PageCount, out string keyFieldName, out string gridData, out string strErrMsg)
        {
            // The grid service's result is returned unchanged, and PageCount, keyFieldName,
            // gridData and strErrMsg come straight from that call.
            return gridServer().GetGridData(sGUID, currentPage, out PageCount, out keyFieldName, out gridData, out strErrMsg);
        }
        #endregion
        
        #region 保存合同附件
        public bool SaveContractContent(string contractID,out string sDataXml,out string errMsg)
        {
            // Both outputs are set to empty strings and the method always returns false, whatever
            // contractID is passed.
            sDataXml="";
            errMsg = "";
            return false;
        }
        #endregion
    }
}
