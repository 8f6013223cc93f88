/*
 * Data-access queries for citation settings: map configurations between modules, extended-field
 * definitions, and rows of a table chosen by name. Table and column names that vary are validated
 * before being placed in the SQL. Every value is bound through the inherited paraList, which each
 * method clears first, and the SQL text is built in the inherited strSql field.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MinoLix.Util.Str;
using ContractMgrService.ROService.Common;
using System.Runtime.CompilerServices;

namespace MinoLix.DA.ROService.CiteDataServer
{
    public class CiteDataDAL : DataAccessBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetCiteConfig(int targetFunId, int sourceFunId, string initiateField, string destTableName)
        {
            DataSet configDs;
            // Without a destination table name, the filter drops DestTableName, so configurations
            // for every destination table of the module pair match.
            if (string.IsNullOrEmpty(destTableName))
            {
                strSql = SqlUtil.GetSelSql(
                     "*",
                     "EMModuleCiteFieldMapConfig",
                     "DestGNID=@DestGNID and SourceGNID=@SourceGNID and SponsorFieldName=@SponsorFieldName");
                paraList.Clear();
                paraList.Add("@DestGNID", targetFunId);
                paraList.Add("@SourceGNID", sourceFunId);
                paraList.Add("@SponsorFieldName", initiateField);
                configDs = this.dataAccessIntf.GetDBDataSet(strSql, paraList);  
            }
            else
            {
                strSql = SqlUtil.GetSelSql(
                     "*",
                     "EMModuleCiteFieldMapConfig",
                     "DestGNID=@DestGNID and SourceGNID=@SourceGNID and SponsorFieldName=@SponsorFieldName and DestTableName=@DestTableName");
                paraList.Clear();
                paraList.Add("@DestGNID", targetFunId);
                paraList.Add("@SourceGNID", sourceFunId);
                paraList.Add("@SponsorFieldName", initiateField);
                paraList.Add("@DestTableName", destTableName);
                configDs = this.dataAccessIntf.GetDBDataSet(strSql, paraList);   
            }
            return configDs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetExtendFields(int funId, string tableName, string linkKeyField)
        {
            strSql = SqlUtil.GetSelSql(
                "*",
                "FormDispUIControl",
                "EMGNID=@EMGNID and EMTableName=@EMTableName and EMLinkKeyField=@EMLinkKeyField");
            paraList.Clear();
            paraList.Add("@EMGNID", funId);
            paraList.Add("@EMTableName", tableName);
            paraList.Add("@EMLinkKeyField", linkKeyField);

            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet getSpecifyTableData( string tableName, string conditionName, bool conditionVal)
        {
            if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(conditionName))
            {
                throw new ArgumentException("Invalid table or field name");
            }
            strSql = SqlUtil.GetSelSql(
                "*", tableName,  conditionName + "=@conditionName");
            paraList.Clear();
            paraList.Add("@conditionName",conditionVal);
           return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// Accepts names made of word characters and dots, so a schema-qualified name such as
        /// dbo.Orders passes. A name containing a space, quote or semicolon fails.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return string.IsNullOrEmpty(name) || Regex.IsMatch(name, @"^[\w\.]+$");
        }
    }
}
