/*
 * Reads import-template settings and source data, each returned as XML that DSXmlConvertor builds
 * from a DataSet. Every public method follows the same pattern: the out values start empty,
 * ParamList is cleared and refilled for the query, and any exception becomes ErrMsg text with a
 * false result. GetImportConfig and GetImportConfigByFunID query EMTemplateImportConfig.
 * GetTemplateDS first looks up a function's view and key field in SysModuleList, then reads the
 * chosen columns from that view.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
namespace ContractMgrService.ROService.Logic.ImportTemplate
{
    class ImportTemplateDAO : DAOBase
    {
        /// <summary>
        /// 根据目标功能、目标字段和源功能获取导入模板配置
        /// </summary>
        public bool GetImportConfig(int DestFunID, string DestFieldName, int SourceFunID, out string dataXml, out string ErrMsg)
        {
            bool res = false;
            dataXml = "";
            ErrMsg = "";
            try
            {
                string selSql = SqlUtil.GetSelSql("*"
                    , "EMTemplateImportConfig"
                    , "DestFunID=@DestFunID and DestField=@DestField and SourceFunID=@SourceFunID");
                ParamList.Clear();
                ParamList.Add("@DestFunID", DestFunID);
                ParamList.Add("@DestField", DestFieldName);
                ParamList.Add("@SourceFunID", SourceFunID);
                // Zero matching rows still counts as success; the XML then describes an empty
                // table.
                dataXml = DSXmlConvertor.GetXmlFromDS(DataAccess.GetDBDataSet(CommandType.Text, selSql, ParamList));
                res = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 根据功能编号获取导入模板配置
        /// </summary>
        public bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg)
        {
            bool res = false;
            dataXml = "";
            ErrMsg = "";
            try
            {
                string selSql = SqlUtil.GetSelSql("ID,DestField,ButtonName,SourceFunID"
                    , "EMTemplateImportConfig"
                    , "DestFunID=@DestFunID");
                ParamList.Clear();
                ParamList.Add("@DestFunID", DestFunID);
                // Only the columns ID, DestField, ButtonName and SourceFunID are returned, for
                // every configuration of the destination function.
                dataXml = DSXmlConvertor.GetXmlFromDS(DataAccess.GetDBDataSet(CommandType.Text, selSql, ParamList));
                res = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.ToString();
            }
            return res;
        }
        /// <summary>
        /// 导入源
        /// </summary>
        public bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField, out string dataXml, out string ErrMsg)
        {
            bool res = false;
            dataXml = "";
            ErrMsg = "";
            try
            {
                string selSql1 = SqlUtil.GetSelSql("数据视图名称,关键字段名称"
                   , "SysModuleList"
                   , "功能编号=@FunID");
                ParamList.Clear();
                ParamList.Add("@FunID", sourceFunID);
                DataSet ds = DataAccess.GetDBDataSet(CommandType.Text, selSql1, ParamList);
                // Rows[0] throws if the function has no SysModuleList row. The catch below turns
                // that into a false result with the exception text.
                string dataView = ds.Tables[0].Rows[0]["数据视图名称"].ToString();
                string keyField = ds.Tables[0].Rows[0]["关键字段名称"].ToString();
                string param;
                // The key field is inserted as stored, and only the caller-supplied names are
                // bracket-quoted. For example, key ID, field 名称 and no extra field give ID,[名称].
                if (sourceExtraField == "")
                {
                    param = keyField + "," + QuoteIdentifier(sourceFieldName);
                }
                else
                {
                    param = keyField + "," + QuoteIdentifier(sourceFieldName) + "," + QuoteIdentifier(sourceExtraField);
                }
                // No filter is given, so every row of the view is returned. ParamList still holds
                // @FunID from the first query.
                string selSql2 = SqlUtil.GetSelSql(param, dataView);
                ds = DataAccess.GetDBDataSet(CommandType.Text, selSql2, ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                res = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.ToString();
            }
            return res;
        }

        private static string QuoteIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            // Closing brackets are doubled so the name stays one identifier: a]b becomes [a]]b].
            // Null or empty names are returned unchanged.
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
