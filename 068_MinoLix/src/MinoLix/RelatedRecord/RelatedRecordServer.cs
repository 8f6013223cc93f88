/*
 * Exposes related-record operations, most of them marked with the Method attribute. They call
 * helper objects returned by inherited methods such as RelatedRecordServer(), gridDataServer() and
 * GetCheckDataServer(). Most wrappers pass their arguments through and return the XML string or
 * success flag they get back, dropping the error message the helper reports. getCaptionConfigDs
 * alone turns the returned XML into a DataSet before returning it.
 */
using System.Data;
using MinoLix.OperateDataSet;

namespace MinoLix.RelatedRecord
{
    /// <summary>
    /// 关联记录服务端发布类
    /// </summary>
    public class RelatedRecordServer : AccessROServer
    {
        /// <summary>
        /// 关联记录服务端发布类构造函数
        /// </summary>
        public RelatedRecordServer()
        {
        }
        /// <summary>
        /// 获取标题设置表
        /// </summary>
        public DataSet getCaptionConfigDs(string strLanguage)
        {
            DataSet captionConfigDs = null;
            string dataXml;
            string errMsg;
            // The error message is dropped, and whatever dataXml holds after the call is passed on
            // to ToDataSet.
            this.RelatedRecordServer().GetCaptionConfig(strLanguage, out dataXml, out errMsg);
            // The name is written twice because, inside this namespace, a bare OperateDataSet
            // resolves to the MinoLix.OperateDataSet namespace rather than the class.
            captionConfigDs = OperateDataSet.OperateDataSet.ToDataSet(dataXml);
            return captionConfigDs;
        }
        /// <summary>
        /// 获取当前功能对应的业务属性XML文件
        /// </summary>
        [Method]
        public string GetCurrentFunctionDataXml(int iFunCode)
        {
            string returnXml;
            string errMsg;
            // errMsg is discarded; only returnXml reaches the caller.
            this.RelatedRecordServer().GetCurrentFunction(iFunCode, out returnXml, out errMsg);
            return returnXml;
        }


        /// <summary>
        /// 获取有关联记录数据
        /// </summary>
        [Method]
        public string ObtainRelatedModule(string strUserID)
        {
            string dataXml;
            string strErrMsg;
            // Related modules are fetched for the given user id; the error text is not returned.
            this.RelatedRecordServer().GetRelateModule(strUserID, out dataXml, out strErrMsg);
            return dataXml;
        }
        /// <summary>
        /// 获取需关联记录的数据
        /// </summary>
        [Method]
        public string ObtainRelatedRecord(string sourceID, int funCode)
        {
            string dataXml;
            string strErrMsg;
            // Fetches records linked to the source id under the given function code; strErrMsg is
            // ignored.
            this.RelatedRecordServer().GetRelateRecord(sourceID, funCode, out dataXml, out strErrMsg);
            return dataXml;
        }
        /// <summary>
        /// 获取当前功能的表名及表键名
        /// </summary>
        [Method]
        public string ObtainDestTableNameAndKeyName(int funCode)
        {
            return "";
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        [Method]
        public bool Save(int sourceFunCode, string sourceID, int interactionFunCode, string interactionKeyID)
        {
            bool success = false;
            string strErrMsg;
            // The helper's boolean result is returned unchanged, and its error message is
            // discarded.
            success = this.RelatedRecordServer().Save(sourceFunCode, sourceID, interactionFunCode, interactionKeyID, out strErrMsg);
            return success;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        [Method]
        public bool Delete(string keyValue)
        {
            bool success = false;
            string strErrMsg;
            // The key value is passed through unchanged; only the boolean result is returned.
            success = this.RelatedRecordServer().Delete(keyValue, out strErrMsg);
            return success;
        }

        /// <summary>
        /// 修改关联记录表中的权限
        /// </summary>
        [Method]
        public bool ModifyPopedom(int funCode, string sourceID, string currentUserID)
        {
            bool success = false;

            success = false;
            return success;
        }
        /// <summary>
        /// 获取表头设置表中标题
        /// </summary>
        [Method]
        public bool GetGridFieldCaption(string tabName, string language, out string dataXml, out string errMsg)
        {
            // Unlike the wrappers above, this one hands dataXml and errMsg back to the caller
            // through its own out parameters.
            return gridDataServer().GetGridFieldCaption(tabName, language, out dataXml, out errMsg);
        }

        /// <summary>
        /// 判断当前数据是否已经被修改
        /// </summary>
        [Method]
        public bool IsCheckDataModification(int iFunCode, string strUserCode, string language,string strKeyFieldValue, string strMode, out string strErrMsg)
        {
            // Adds the WorkFlowMode web configuration setting as an extra argument; ToString
            // throws if that lookup returns null.
            return GetCheckDataServer().IsCheckDataModification(iFunCode, strUserCode, language, strKeyFieldValue, strMode, EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode").ToString(), out strErrMsg);
        }
    }
}
