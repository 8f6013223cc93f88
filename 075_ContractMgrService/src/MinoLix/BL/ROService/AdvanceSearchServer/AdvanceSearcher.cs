/*
 * Business layer for saved advanced-search schemes: each public method forwards its arguments to
 * one call on the instance's single AdvanceSearcherDAL object. Write methods turn the affected-row
 * count into a bool, so zero rows gives false with an empty errMsg, while an exception gives false
 * with the logged message. Read methods convert the returned DataSet to an XML string and return
 * true whenever the query and conversion complete, whether or not rows were found. No state beyond
 * the DAL reference is kept between calls.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;
using System.Data.SqlClient;
using MinoLix.Common.EmException;
using MinoLix.DA.ROService.AdvanceSearchServer;

namespace MinoLix.BL.ROService.AdvanceSearchServer
{
    /// <summary>
    /// 查询方案的业务逻辑层
    /// </summary>
    public class AdvanceSearcher
    {
        /// <summary>
        /// Created once in the constructor and reused by every method; no method replaces it.
        /// </summary>
        private AdvanceSearcherDAL advanceSearcherDal;

        public AdvanceSearcher()
            : base()
        {

            // Each AdvanceSearcher gets its own DAL object, so separate instances share nothing
            // here.
            advanceSearcherDal = new AdvanceSearcherDAL();
        }

        /// <summary>
        /// 添加新的查询方案
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="userID">用户编号</param>
        /// <param name="methodName">查询方案名称</param>
        /// <param name="description">查询方案描述</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="orderSetting">排序条件</param>
        /// <param name="isOpen">是否公用</param>
        /// <param name="tableName">表名</param>
        /// <param name="chkcommonUse">是否设置常用组合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen, string tableName, string chkcommonUse, out string errMsg)
        {
            bool addFlag = false;
            errMsg = string.Empty;

            try
            {
                // Success means at least one row was inserted. A count of 0 returns false but
                // leaves errMsg empty, which lets callers tell it apart from an exception.
                int addRowCount = advanceSearcherDal.Add(code, userId, methodName, description, searchCondition, orderSetting, isOpen, tableName, chkcommonUse);
                if (addRowCount > 0)
                {
                    addFlag = true;
                }

            }
            catch (Exception ex)
            {
                addFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return addFlag;
        }

        /// <summary>
        /// 删除查询方案
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Del(string code, out string errMsg)
        {
            bool delFlag = false;
            errMsg = string.Empty;

            try
            {
                // Only a positive delete count gives true. A count of 0 returns false with errMsg
                // still empty.
                int delRowCount = advanceSearcherDal.Del(code);
                if (delRowCount > 0)
                {
                    delFlag = true;
                }

            }
            catch (Exception ex)
            {
                delFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return delFlag;
        }

        /// <summary>
        /// 更新查询方案
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="methodName">方案名</param>
        /// <param name="description">查询方案描述</param>
        /// <param name="isOpen">是否公用</param>
        /// <param name="chkcommonUse">是否设置常用组合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Update(string code, string methodName, string description, bool isOpen, string chkcommonUse, out string errMsg)
        {
            bool updateFlag = false;
            errMsg = string.Empty;

            try
            {
                // Besides code, only the name, description, open flag and common-use flag are
                // passed to the DAL. The condition, order and table arguments of Add have no
                // counterpart here.
                int updateRowCount = advanceSearcherDal.Update(code, methodName, description, isOpen,chkcommonUse);
                if (updateRowCount > 0)
                {
                    updateFlag = true;
                }

            }
            catch (Exception ex)
            {
                updateFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return updateFlag;
        }

        /// <summary>
        /// 得到本人或者公用查询方案
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="dataXml">查询条件
        /// <example>
        /// <NewDataSet>
        ///  <Table>
        ///    <EMAdvanceSearchID>合同200_0</EMAdvanceSearchID>
        ///    <ConditionXML>一系列的查询条件,用滚动条控制html town</ConditionXML>
        ///  </Table>
        /// </NewDataSet>
        /// </example>
        /// </param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetScheme(string code, out string dataXml, out string errMsg)
        {
            bool getFlag = false;
            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // The whole DataSet is converted, so the caller receives every table and row the
                // DAL returned for this code.
                DataSet queryDs = advanceSearcherDal.GetScheme(code);

                dataXml = DSXmlConvertor.GetXmlFromDS(queryDs);
                getFlag = true;
            }
            catch (Exception ex)
            {
                getFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return getFlag;
        }

        /// <summary>
        /// 根据开放标记得到查询方案
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="methodName">方案名</param>
        /// <param name="isOpen">true为只取公用，false为私有</param>
        /// <param name="dataXml">查询条件<example>
        /// <NewDataSet>
        ///  <Table>
        ///    <EMAdvanceSearchID>合同200_0</EMAdvanceSearchID>
        ///    <ConditionXML>一系列的查询条件,用滚动条控制html town</ConditionXML>
        ///  </Table>
        /// </NewDataSet>
        /// </example></param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetSchemeByOpenFlag(string code, string methodName, bool isOpen, out string dataXml, out string errMsg)
        {
            bool getFlag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // methodName and isOpen go straight to the DAL. Any filtering happens there, not
                // in this layer.
                DataSet queryDs = advanceSearcherDal.GetSchemeByOpenFlag(code, methodName, isOpen);

                dataXml = DSXmlConvertor.GetXmlFromDS(queryDs);

                getFlag = true;
            }
            catch (Exception ex)
            {
                getFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return getFlag;
        }

        /// <summary>
        /// 得到查询方案名
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="dataXml">方案名xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetExistScheme(string userId, string tableName, out string dataXml, out string errMsg)
        {
            bool getFlag = false;
            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // userId and tableName are not checked here, so null or empty values reach the DAL
                // unchanged.
                DataSet existSchemeDs = advanceSearcherDal.GetExistScheme(userId, tableName);
                dataXml = DSXmlConvertor.GetXmlFromDS(existSchemeDs);

                getFlag = true;

            }
            catch (Exception ex)
            {
                getFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return getFlag;
        }

        /// <summary>
        /// 得到查询方案方案名和开发标志
        /// </summary>
        /// <param name="code">系统编码</param>
        /// <param name="dataXml">方案名和开发标志xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetSchemeNameAndFlag(string code, out string dataXml, out string errMsg)
        {
            bool getFlag = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                DataSet schemeNameAndFlagDs = advanceSearcherDal.GetSchemeNameAndFlag(code);
                // Uses DataSet.GetXml, which writes the data without a schema, instead of the
                // DSXmlConvertor used by the other read methods. Its output therefore need not
                // match theirs in format.
                dataXml = schemeNameAndFlagDs.GetXml();


                getFlag = true;

            }
            catch (Exception ex)
            {
                getFlag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return getFlag;
        }



    }
}
