using System;
using System.Xml.Xsl;
using MinoLix.Util;
using MinoLix.Util.Xml;

namespace MinoLix.UpLoadFile
{
    public class UpLoadFileSer : AccessROServer
    {
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="strTempFileGuid"></param>
        /// <param name="strFieldStyle"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveTempFileToDataBase(string strTempFileGuid, string strFieldStyle, out string strErrMsg)
        {
            // Passes the temporary file guid and field style to the remote SaveFtpFile. It returns
            // false with strErrMsg set when the save fails.
            return this.GetUpLoadFileServer().SaveFtpFile(strTempFileGuid, strFieldStyle, out strErrMsg);
        }

        #region 下载文件
        /// <summary>
        /// 下载文件（word等）
        /// </summary>
        /// <param name="strDocGUID"></param>
        /// <param name="strFieldName"></param>
        /// <param name="strFieldVal"></param>
        /// <param name="strImageField"></param>
        /// <param name="FunCode"></param>
        /// <param name="oImageValue"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetImageFieldVal(string strDocGUID, string strFieldName, string strFieldVal, string strImageField, string FunCode, out RemObjects.SDK.Types.Binary oImageValue, out string strErrMsg)
        {
            // FunCode is parsed with Convert.ToInt32. A non-numeric value throws FormatException
            // before any remote call is made, and null becomes 0.
            return this.GetUpLoadFileServer().LoadFtpFile(strDocGUID, strFieldName, strFieldVal, strImageField, Convert.ToInt32(FunCode), out oImageValue, out strErrMsg);
        }
        /// <summary>
        /// 下载流
        /// </summary>
        /// <param name="FileId"></param>
        /// <param name="oImageValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetImageFieldVal(int FileId, out RemObjects.SDK.Types.Binary oImageValue, out string errMsg)
        {
            return this.GetUpLoadFileServer().GetWordContent(FileId, out oImageValue, out errMsg);
        }

        /// <summary>
        /// 根据文件版本ID，联合查询出版本下所有历史文件记录
        /// </summary>
        /// <param name="Fields">字段列表</param>
        /// <param name="SourceId">文件版本ID</param>
        /// <param name="WordFld">操作字段内置名称：如文档附件：WordPath</param>
        /// <param name="GNID">所在功能ID</param>
        /// <param name="XmlVersions">历史文件记录Xml</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool GetFileVersions(string Fields, string SourceId, string WordFld, int GNID, out string XmlVersions, out string errMsg)
        {
            // Forwards the version query unchanged. XmlVersions holds every history record under
            // SourceId for the field WordFld within function GNID.
            return this.GetUpLoadFileServer().GetFileVersions(Fields, SourceId, WordFld, GNID, out XmlVersions, out errMsg);
        }
        #endregion
    }
}
