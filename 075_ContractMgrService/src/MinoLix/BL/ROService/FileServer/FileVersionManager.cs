/*
 * Business-layer front for attachment versions held by FileVersionServer. SaveVersion runs inside
 * the caller's connection and transaction and lets exceptions through, so the caller decides
 * whether to commit or roll back. The read methods catch exceptions, log them through
 * ExceptionHandler and return false with the handler's message, leaving an empty XML string or a
 * null binary.
 */
using System;
using System.Data;
using RemObjects.SDK.Types;
using System.Data.Common;
using MinoLix.DA.ROService.FileServer;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using MinoLix.Common;
namespace MinoLix.BL.ROService.FileServer
{
    /// <summary>
    /// 附件版本管理
    /// </summary>
    public class FileVersionManager
    {
        /// <summary>
        /// One server object per manager, created in the constructor.
        /// </summary>
        private FileVersionServer fileVersionServer;
        public FileVersionManager()
        {
            fileVersionServer = new FileVersionServer();
        }

        public bool SaveVersion(int iFunCode, DbConnection conn, DbTransaction tran, string ImgFiledName, string TableName, string KeyFiledName, string KeyFiledVal, string UserID)
        {
            // There is no exception handling here, so a failure propagates to the caller that
            // supplied conn and tran.
            return fileVersionServer.SaveVersion(iFunCode, conn, tran, ImgFiledName, TableName, KeyFiledName, KeyFiledVal, UserID);
        }

        /// <summary>
        /// 通过来源ID获取可用的版本
        /// </summary>
        /// <param name="Fields"></param>
        /// <param name="SourceID"></param>
        /// <param name="ImgFiledName"></param>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetFileVersions(string Fields, string SourceID, string ImgFiledName, int GNID, out string dataXml, out string errMsg)
        {
            bool bResult = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                // A null Fields picks the overload without a field list. Any other value, even an
                // empty one, is passed on as the field selection.
                if (Fields == null)
                    ds = fileVersionServer.GetFileVersions(SourceID, ImgFiledName, GNID);
                else
                    ds = fileVersionServer.GetFileVersions(SourceID, ImgFiledName, GNID, Fields);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bResult = true;
            }
            catch (Exception ex)
            {
                bResult = false;
                // Unlike the shortcut BL, errMsg takes the text returned by the handler.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return bResult;
        }

        /// <summary>
        /// 获取Word内容
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="fieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetWordContent(int Id, out Binary fieldValue, out string errMsg)
        {
            bool bResult = false;
            errMsg = string.Empty;
            try
            {
                fieldValue = fileVersionServer.GetWordContent(Id);
                bResult = true;
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path, so a failure returns null
                // content.
                fieldValue = null;
                bResult = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return bResult;
        }
    }
}
