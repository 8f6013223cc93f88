/*
 * Implements IEMGetDataServer on top of AccessROServer by forwarding calls to remote services
 * obtained through the base helpers CreateGUID() and gridServer(). Most methods return only the
 * data string and discard the service's success flag and error output, so a failed call shows up
 * only as whatever data the service sets. GetMoreSearchXml instead returns the flag and both
 * outputs unchanged. GetTableDataXml does no work. The list of search fields comes from a local
 * DevGridOperator rather than a remote call.
 */
using System;
using RemObjects.SDK;
using MilaVan;
using MinoLix.EMGeneral;

namespace MinoLix.EMGeneral
{
    /// <summary>
    /// 类名：GetDataServer 
    /// 功能描述：获取数据
    /// </summary>
    public class EMGetDataServer : AccessROServer, IEMGetDataServer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EMGetDataServer()
        {
        }

        /// <summary>
        /// 根据高级查询的GUID来返回高级查询的条件格式的查询条件
        /// </summary>
        /// <param name="strGUID">高级查询的GUID编码方案</param>
        /// <returns>条件格式的查询条件</returns>
        public string GetSearchConditionXml(string strGUID)
        {
            string strOutCondition;
            //获取高级查询参数
            string temp;
            // The second output value is discarded, and only the condition string is returned.
            CreateGUID().GetSearchCondition(strGUID, out strOutCondition,out temp);
            return strOutCondition;
        }
            
        /// <summary>
         /// 根据查询条件生成获取指定数据表格的数据XML
        /// </summary>
        /// <param name="sSearchFieldList">查询字段列表</param>
        /// <param name="sTabName">指定的数据表名称</param>
        /// <param name="sConditionName">数据库操作条件字段名</param>
        /// <param name="sConditionValue">条件字段的条件值</param>
        /// <param name="sDataXml">指定数据表格的数据XML</param>
        /// <param name="strErrMsg">包含任何存在的错误信息</param>
        /// <returns>始终为false</returns>
        public bool GetTableDataXml(string sSearchFieldList, string sTabName, string sConditionName, string sConditionValue, out string sDataXml, out string strErrMsg)
        {
            sDataXml = "";
            strErrMsg = "";
            // Always returns false with empty outputs, so callers always see this call fail.
            return false;
        }

        /// <summary>
        /// 高级查询xml获取
        /// </summary>
        /// <param name="funcode">功能编号</param>
        /// <param name="userid">user编号</param>
        /// <param name="dataxml">返回的dataxml</param>
        /// <param name="strerrmsg">返回的异常信息</param>
        public bool GetMoreSearchXml(int funcode, string userid, out string dataxml, out string strerrmsg)
        {
            // Unlike the other methods, this one returns the service's flag and error message to
            // the caller.
            return this.CreateGUID().GetMoreSearchXml(funcode, userid, out dataxml, out strerrmsg);
        }

        /// <summary>
        /// 获取关联功能
        /// </summary>
        public string GetRelationFunctionList(int iFunCode, int iPage, string strUserCode, string slanguage, string relationmode, string relationOperate)
        {
            String strXml, strError;
            // The last argument is always "taskMenu1". The error output and the success result are
            // ignored.
            this.gridServer().GetRelatingFunctionList(iFunCode, iPage, strUserCode, slanguage, relationmode, relationOperate, "taskMenu1", out strXml, out strError);
            return strXml;
        }

        /// <summary>
        /// 获取搜索条件字段列表
        /// </summary>
        public string GetSearchOutFieldList(int FunCode, string userID)
        {
            DevGridOperator devGridHelper = new DevGridOperator();
            // The arguments are passed as user ID first, then function code, which is the reverse
            // of this method's parameter order.
            return devGridHelper.GetSearchFieldList(userID, FunCode);
        }

        /// <summary>
        /// 取当前功能的数据Xml
        /// </summary>
        public string GetCurrentFunctionDataXml(int funcode)
        {
            String dataXml, strError;
            // Failure is not checked, so only the data XML output is returned.
            gridServer().GetCurrentFuntionXml(funcode, out dataXml, out strError);
            return dataXml;
        }
    }
}
