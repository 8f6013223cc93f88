/*
 * Exposes attachment operations (save, modify, category and info lookup, delete, listing), grid
 * caption lookup and a data-modification check. Each method forwards its call to a service object
 * obtained from the base class. Save, Modify, Delete, ObtainFileCategory and ObtainFileAccordID
 * collect the service's error text and discard it, returning only the bool or the XML string.
 * ObtainAllAppendFile, GetGridFieldCaption and IsCheckDataModification pass the error message back
 * to the caller.
 */
using System;

namespace MinoLix.EMAppendFile
{
    public class EMAppenFileServer : AccessROServer
    {

        #region
        /// <summary>
        /// 保存附件信息
        /// </summary>
        /// <param name="sourceID">相关ID</param>
        /// <param name="GUID">附件在文件夹中的唯一性编号</param>
        /// <param name="fileName">附件名</param>
        /// <param name="fileCategory">附件类别</param>
        /// <param name="fileSubject">附件主题</param>
        /// <param name="author">上传者</param>
        /// <param name="comment">备注</param>
        /// <param name="tempGUID">物理地址</param>
        /// <returns>成功或失败</returns>
        public bool Save(string sourceID, string GUID, string fileName, string fileCategory,
            string fileSubject, string author, string comment, string tempGUID)
        {
            string strErrMsg = null;
            // The service's error text is discarded, so the caller sees only whether the save
            // succeeded.
            bool ret = AppendFileServer().Save(sourceID, GUID, fileName, fileCategory, fileSubject,
                author, comment, tempGUID, out strErrMsg);
            return ret;
        }

        /// <summary>
        /// 修改附件信息
        /// </summary>
        /// <param name="code">附件编号</param>
        /// <param name="fileName">附件名</param>
        /// <param name="fileCategory">附件类别</param>
        /// <param name="fileSubject">附件主题</param>
        /// <param name="author">上传人</param>
        /// <param name="comment">备注</param>
        /// <param name="tempGUID">物理地址</param>
        /// <returns>成功或失败</returns>
        public bool Modify(string code, string fileName, string fileCategory, string fileSubject,
            string author, string comment, string tempGUID)
        {
            bool ret = false;
            string strErrMsg = null;
            ret = AppendFileServer().Modify(code, fileName, fileCategory,
                fileSubject, author, comment, tempGUID, out strErrMsg);
            return ret;
        }

        /// <summary>
        /// 获取附件类型
        /// </summary>
        /// <returns>String</returns>
        public string ObtainFileCategory()
        {
            string resultDataXml = null;
            string strErrMsg = null;
            // The service's success result and error message are both ignored; only the XML
            // written to the out parameter is returned.
            AppendFileServer().GetFileType(out resultDataXml, out strErrMsg);
            return resultDataXml;
        }

        /// <summary>
        /// 获取附件信息根据附件的编号
        /// </summary>
        /// <param name="code">附件编号</param>
        /// <returns>string</returns>
        public string ObtainFileAccordID(string code)
        {
            string resultDataXml = null;
            string strErrMsg = null;
            // Follows the same pattern for one attachment: the XML for that code is returned and
            // the status is dropped.
            AppendFileServer().GetFileInfo(code, out resultDataXml, out strErrMsg);
            return resultDataXml;
        }

        /// <summary>
        /// 删除附件信息
        /// </summary>
        /// <param name="ID">附件编号</param>
        /// <returns>成功或失败</returns>
        public bool Delete(string ID)
        {
            string strErrMsg = null;
            return AppendFileServer().Delete(ID, out strErrMsg);
        }
        #endregion
        /// <summary>
        /// 获取所有的附件信息
        /// </summary>
        /// <returns>成功或失败</returns>
        public bool ObtainAllAppendFile(string GUID, string sourceID, out string strDataXml, out string strErrMsg)
        {
            // Unlike the wrappers above, this passes both the data XML and the service's error
            // message through to the caller.
            return AppendFileServer().GetFiles(GUID, sourceID, out strDataXml, out strErrMsg);
        }

        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            return gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
        }

        /// <summary>
        /// 获取该功能数据表是否被允许继续编辑，
        /// 按配置的流程模式区分是否走流程，
        /// 若被允许返回true,
        /// 若被拒绝返回false,strErrMsg传出失败提示信息。
        /// </summary>
        public bool IsCheckDataModification(int iFunCode, string strUserCode, string language, string strKeyFieldValue, string strMode, out string strErrMsg)
        {
            // The WorkFlowMode setting is read on every call and passed to the check service as a
            // string, alongside the caller's arguments.
            return GetCheckDataServer().IsCheckDataModification(iFunCode, strUserCode, language, strKeyFieldValue, strMode, EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode").ToString(), out strErrMsg);
        }
      
    }
}
