/*
 * Data access for SysFreeGridConfig rows, each recording a 运算类型 for one grid field under a
 * function id (GNID) and a user (责任人), plus a schema lookup for a named table or view. Every
 * method builds its SQL through SqlUtil and fills the inherited paraList after clearing it, since
 * the list is shared by all calls on the instance. The write methods return true only when at
 * least one row is affected. Exceptions are logged and turned into errMsg with a false result.
 * GetTableSchema cannot bind an object name as a parameter, so it checks the name's characters
 * before placing it in the SQL text.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.SysFreeGridConfigServer
{
    public class GridCalculateConfig : DataAccessBase
    {
        /// <summary>
        /// <功能描述:删除>
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteSysFreeGridConfig(int funId, string userID, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            try
            {
                // Removes every row for this function and user at once; if none exist the result
                // is false with an empty errMsg.
                string sSQL = SqlUtil.GetDelsql("SysFreeGridConfig", "GNID=@GNID AND 责任人=@责任人");
                paraList.Clear();
                paraList.Add("@GNID", funId);
                paraList.Add("@责任人", userID);
                int iResult = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sSQL, this.paraList);
                if (iResult > 0)
                {
                    success = true;
                }
            }
            catch (Exception em_err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// <功能描述:保存>
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="isUse"></param>
        /// <param name="funId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveSysFreeGridConfig(string columnName, string isUse, int funId, string userId, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            try
            {
                // Inserts one field's setting. viewName and PageName are built from funId, so
                // funId 12 stores "DataControllerForm12" and "Dataset12".
                string sSQL = SqlUtil.GetInsertsql("SysFreeGridConfig", "字段名称,运算类型,GNID,责任人,视图名称,页面名称", "@FieldName,@countType,@GNID,@principalID,@viewName,@PageName");
                paraList.Clear();
                paraList.Add("@FieldName", columnName);
                // The isUse argument is what ends up in the 运算类型 column.
                paraList.Add("@countType", isUse);
                paraList.Add("@GNID", funId);
                paraList.Add("@principalID", userId);
                paraList.Add("@viewName", "DataControllerForm" + funId);
                paraList.Add("@PageName", "Dataset" + funId);
                int iResult = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sSQL, this.paraList);
                if (iResult > 0)
                {
                    success = true;
                }
            }
            catch (Exception em_err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// <功能描述:获取构架>
        /// </summary>
        /// <param name="tableOrViewName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";
            // The name is concatenated into the SQL text below, so it is checked before any query
            // runs.
            if (!IsValidObjectName(tableOrViewName))
            {
                errMsg = "Invalid table or view name.";
                return false;
            }
            try
            {
                // The condition 1<>1 matches no row, so only the column definitions come back.
                // SchemaType.Mapped keeps that schema in the DataSet so it appears in the XML.
                string sSQL = SqlUtil.GetSelSql("*", tableOrViewName, "1<>1");
                DataSet dbDS = this.dataAccessIntf.GetDBDataSetWithSchema(sSQL, null, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(dbDS);
                success = true;
            }
            catch (Exception em_err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Accepts only letters, digits, '_', '.', '[' and ']'. "dbo.[View_1]" passes while "a b"
        /// or "t;x" fail, and char.IsLetterOrDigit also lets through non-Latin letters such as
        /// Chinese column names.
        /// </summary>
        private static bool IsValidObjectName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            foreach (char ch in name)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != '[' && ch != ']')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// <功能描述:获取配置数据>
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysFreeGridConfig(int funId, string userId, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Rows come back ordered by 编号, so the client sees fields in the order they were
                // inserted under that key.
                string sSQL = SqlUtil.GetSelSql("*", "SysFreeGridConfig", "GNID=@GNID and 责任人=@userId", "编号");
                paraList.Clear();
                paraList.Add("@GNID", funId);
                paraList.Add("@userId", userId);
                DataSet dbDS = this.dataAccessIntf.GetDBDataSetWithSchema(sSQL, paraList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(dbDS);
                success = true;
            }
            catch (Exception em_err)
            {
                // success is still false here, so only errMsg needs setting.
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
            }
            return success;
        }

        /// <summary>
        /// <功能描述:更新>
        /// </summary>
        /// <param name="countType"></param>
        /// <param name="fieldName"></param>
        /// <param name="funId"></param>
        /// <param name="errMsg"></param>
        /// <param name="userId"></param>
        public bool UpdateSysFreeGridConfig(string countType, string fieldName, int funId, string userId, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            try
            {
                // Changes only the 运算类型 of the row matching field, function and user; no matching
                // row gives false without an error message.
                string sSQL = SqlUtil.GetUpdatesql("SysFreeGridConfig", "运算类型=@strCountType", "字段名称=@sFieldName and GNID=@iFunCode and 责任人=@sUserID");
                paraList.Clear();
                paraList.Add("@strCountType", countType);
                paraList.Add("@sFieldName", fieldName);
                paraList.Add("@iFunCode", funId);
                paraList.Add("@sUserID", userId);
                int iResult = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sSQL, this.paraList);
                if (iResult > 0)
                {
                    success = true;
                }
            }
            catch (Exception em_err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }

            return success;
        }
    }
}
