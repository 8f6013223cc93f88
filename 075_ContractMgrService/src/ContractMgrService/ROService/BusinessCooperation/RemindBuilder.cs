/*
 * Builds a one-line reminder text for a single business record. It reads the function's module
 * configuration row to get the data view, key field, reminder field list and optional builder id.
 * It then fetches the record by its key value. When the configuration names a builder id,
 * InfoSequenceBuilder formats the row. Otherwise the listed fields are joined with single spaces.
 * The two overloads differ only in where the configuration comes from and which data-access class
 * fetches the record.
 */
namespace ContractMgrService.ROService.BusinessCooperation
{
    using System;
    using System.Linq;
    using MinoLix.Util.Xml;
    using MinoLix.Common;
    using MinoLix.DataBaseClient;
    using MinoLix.Common.EmException;
    using MinoLix.DA;
    using MinoLix.Util.DS;
    using MinoLix.EMData;
    using MinoLix.Util.Str;
    using System.Data;

    /// <summary>
    /// 流程提醒信息构造器
    /// </summary>
    public class RemindBuilder
    {
        /// <summary>
        /// 按照功能编号和关键值获取提醒信息 
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <param name="strKeyFieldVal">记录值</param>
        /// <returns></returns>
        public string GetRemindInfo(int funID, string strKeyFieldVal,string infoType="")
        {
            string strRemindInfo = "";
            // Loads the workflow configuration for funID. A null or row-less result ends the
            // method with an empty string instead of an exception.
            DataSet moduleDS = new CommonModelDAO().GetSysConfigForWF(funID);
            if (DataSetUtil.IsNullOrEmpty(moduleDS) || DataSetUtil.IsEmptyRows(moduleDS))
            {
                return "";
            }
            // Only the first configuration row is used, even if several match.
            DataRow moduleDR = moduleDS.Tables[0].Rows[0];
            string dataViewName = moduleDR["数据视图名称"].ToString();
            // When 提醒内容字段 is DBNull, the key field name becomes the field list. The reminder then
            // shows at least the record's key value.
            string propValList = moduleDR["提醒内容字段"] ==DBNull.Value ? moduleDR["关键字段名称"].ToString():moduleDR["提醒内容字段"].ToString();
            string keyField = moduleDR["关键字段名称"].ToString();
            // Looks the record up in the configured view by key value. A missing record also
            // yields an empty string.
            DataSet infoDataDS = new InfoSequenceBuilderDAL().GetData(dataViewName, keyField, strKeyFieldVal);
            if (DataSetUtil.IsNullOrEmpty(infoDataDS) || DataSetUtil.IsEmptyRows(infoDataDS))
            {
                return "";
            }
            DataRow infoDataDR = infoDataDS.Tables[0].Rows[0];
            bool bBuilderIDAvailable = false;
            string builderIDFiledName = "EMInfoSequenceBuilderID";
            // Only infoType "BizaAssist" selects the alternate builder column. Any other value,
            // including the default "", uses EMInfoSequenceBuilderID.
            switch (infoType)
            {
                case "BizaAssist":
                    builderIDFiledName = "EMBizaAssistInfoSequenceBuilderID";
                    break;
                default:
                    builderIDFiledName = "EMInfoSequenceBuilderID";
                    break;
            }
            // Checks the column first because older configuration tables may lack it. A DBNull or
            // empty builder id falls through to the field-list path below.
            if (moduleDS.Tables[0].Columns.Contains(builderIDFiledName))
            {
                string InfoSequenceBuilderID = moduleDR[builderIDFiledName]==DBNull.Value?"":moduleDR[builderIDFiledName].ToString();
                if (!string.IsNullOrEmpty(InfoSequenceBuilderID))
                {
                    bBuilderIDAvailable = true;
                    strRemindInfo = new InfoSequenceBuilder(InfoSequenceBuilderID).BuildStringInfoDataRow(infoDataDR);
                }
            }
            if (!bBuilderIDAvailable)
            {
                // Example: the list "Code,Name" with values "C01" and "Pump" gives " C01", then "
                // C01 Pump", then "C01 Pump" after TrimStart. Names not found as columns are
                // skipped silently. Names are not trimmed, so "Code, Name" would look for " Name".
                string[] propValList2 = propValList.Split(',');
                foreach (string field in propValList2)
                {
                    if (infoDataDS.Tables[0].Columns.Contains(field))
                    {
                        // TrimEnd before each append keeps a DBNull (empty) value from leaving a
                        // double space.
                        strRemindInfo = strRemindInfo.TrimEnd() + " " + (infoDataDR[field] == DBNull.Value ? "" : infoDataDR[field].ToString());
                    }
                }
                strRemindInfo = strRemindInfo.TrimStart();
            }
            return strRemindInfo;
        }

        /// <summary>
        /// 通过指定数据行获取指定%单据的            查看%信息
        /// </summary>
        /// <param name="moduleDS"></param>
        /// <param name="strKeyFieldVal"></param>
        /// <returns></returns>
        public string GetRemindInfo(DataSet moduleDS, string strKeyFieldVal,string infoType="")
        {
            // Same steps as the first overload, but the caller supplies the configuration DataSet.
            // The record is fetched through CommonModelDAO.GetData instead of
            // InfoSequenceBuilderDAL.
            string strRemindInfo = "";
            
            if (DataSetUtil.IsNullOrEmpty(moduleDS) || DataSetUtil.IsEmptyRows(moduleDS))
            {
                return "";
            }
            DataRow moduleDR = moduleDS.Tables[0].Rows[0];
            string dataViewName = moduleDR["数据视图名称"].ToString();
            // Falls back to the key field name when no reminder fields are configured, as in the
            // first overload.
            string propValList =moduleDR["提醒内容字段"] == DBNull.Value? moduleDR["关键字段名称"].ToString(): moduleDR["提醒内容字段"].ToString();
            string keyField = moduleDR["关键字段名称"].ToString();
            DataSet infoDataDS = new CommonModelDAO().GetData(dataViewName, keyField, strKeyFieldVal);
            if (DataSetUtil.IsNullOrEmpty(infoDataDS) || DataSetUtil.IsEmptyRows(infoDataDS))
            {
                return "";
            }
            DataRow infoDataDR = infoDataDS.Tables[0].Rows[0];
            bool bBuilderIDAvailable = false;
            string builderIDFiledName = "EMInfoSequenceBuilderID";
            switch (infoType)
            {
                case "BizaAssist":
                    builderIDFiledName = "EMBizaAssistInfoSequenceBuilderID";
                    break;
                default:
                    builderIDFiledName = "EMInfoSequenceBuilderID";
                    break;
            }
            if (moduleDS.Tables[0].Columns.Contains(builderIDFiledName))
            {
                string InfoSequenceBuilderID = moduleDR[builderIDFiledName]==DBNull.Value?"":moduleDR[builderIDFiledName].ToString();
                if (!string.IsNullOrEmpty(InfoSequenceBuilderID))
                {
                    bBuilderIDAvailable = true;
                    strRemindInfo = new InfoSequenceBuilder(InfoSequenceBuilderID).BuildStringInfoDataRow(infoDataDR);
                }
            }
            if(!bBuilderIDAvailable)
            {
                string[] propValList2 = propValList.Split(',');
                foreach (string field in propValList2)
                {
                    // Only fields that exist in the record's table contribute. An empty list or
                    // wholly unknown names return "".
                    if (infoDataDS.Tables[0].Columns.Contains(field))
                    {
                        strRemindInfo = strRemindInfo.TrimEnd() +" "+(infoDataDR[field] == DBNull.Value ? "" : infoDataDR[field].ToString());
                    }
                }
                strRemindInfo = strRemindInfo.TrimStart();
            }
            return strRemindInfo;
        }
    }
}
