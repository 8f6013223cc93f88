/*
 * Static helpers that read budget-control configuration rows and locate the records a check
 * depends on. FindMCMasterRecord maps an input row to exactly one master-control record.
 * FindMCTargetRecord turns that master record into its target rows. FindControlledRecord gathers,
 * per controlled configuration, the records already charged against one target row. The XML
 * helpers flatten FieldMap elements into comma-separated field lists for messages and reports.
 * Record queries create a new BudgetControllerDAO per call, so nothing is cached between calls.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.Util;
using MinoLix.EMData;
using System.Xml.Linq;

namespace MinoLix.BudgetControl
{
    public static class BudgetControlHelper
    {
        #region StaticOperator

        /// <summary>
        /// 检查当前功能是否有预算提醒
        /// </summary>
        /// <param name="gnid"></param>
        /// <returns></returns>
        public static bool ExistPromptControl(int gnid)
        {
            // Returns true as soon as any controlled configuration for this gnid uses Prompt mode;
            // an empty configuration table gives false.
            BudgetControllerDAO myDao = new BudgetControllerDAO();
            DataTable dt_DetailCfgs = myDao.GetControlledCfgByControlledgnid(gnid);
            foreach (DataRow dr in dt_DetailCfgs.Rows)
            {
                if (dr.EMGet<int>("controlmode") == (int)EnumControlMode.Prompt)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the ControlledModuleField text of every FieldMap element in document order and
        /// joins them with ","; for example, two FieldMap entries naming code and year give
        /// "code,year". Null or empty input returns an empty string without parsing.
        /// </summary>
        public static string ExtractControlledModuleFields(string fieldMapXmlStr)
        {
            if (fieldMapXmlStr.EMIsNullOrEmpty())
            { return string.Empty; }
            var xdoc = XDocument.Parse(fieldMapXmlStr);
            string fieldsInStr = xdoc.Descendants("FieldMap").Select(element => element.Element("ControlledModuleField").Value).ToList().EMJoin(",");
            return fieldsInStr;
        }

        public static string ExtractElementValues(string fieldMapXmlStr, string elementName)
        {
            if (fieldMapXmlStr.EMIsNullOrEmpty())
            { return string.Empty; }
            var xdoc = XDocument.Parse(fieldMapXmlStr);
            // Returns empty when the named element occurs nowhere in the document; otherwise the
            // value is read from each FieldMap, so every FieldMap is expected to carry that
            // element.
            if (xdoc.Descendants(elementName).Count() <= 0)
            {
                return string.Empty;
            }
            string fieldsInStr = xdoc.Descendants("FieldMap").Select(element => element.Element(elementName).Value).ToList().EMJoin(",");
            return fieldsInStr;
        }

        //根据主控记录和主控配置表，在受控表中搜索受控记录
        //举例说明：一份人员离职申请单可能对应多份后续业务表单，这里将这些后续业务表单集合即schema取出
        public static DataSet FindControlledRecord(DataRow mcMasterRecord, DataRow dr_SpecTargetRecord,
            DataTable controlledCfgs)
        {

            // Builds one DataSet table per controlled configuration row; an empty configuration
            // table is rejected up front because there would be nothing to sum.
            if (controlledCfgs.Rows.Count <= 0)
            {
                throw new BudgetControlException("无效的受控配置！");
            }
            //在一些特殊应用下可能不要将所有的受控单据都处理，所以这里将处理集合定义为一个DataSet集合，而不是一个DataTable，
            //这样在后续的业务中根据具体业务情况确实是否虚机某些单据
            DataSet controlledRecordSet = new DataSet();
            foreach (DataRow dr_ControlledCfg in controlledCfgs.Rows)
            {
                string viewName = dr_ControlledCfg.EMGet<string>("controlledviewname");
                int mcMode = dr_ControlledCfg.EMGet<int>("mcmode");
                string mapModuleFields = dr_ControlledCfg.EMGet<string>("modulelocatemap");
                string targetfieldmap = dr_ControlledCfg.EMGet<string>("targetfieldmap");
                string conditionInConfig = dr_ControlledCfg.EMGet<string>("filtercondition");

                //判断其中控配置中的过滤条件是否满足受控记录
                string filter = EMCustomQueryCondition.GetConditionByEMConditionXml(conditionInConfig).WhereConditionWithValues;

                //将主控记录产生的查询条件与指标记录产生的条件合并作为查询受控记录的条件
                EMCustomQueryCondition qcondition = EMCustomQueryCondition.GetQueryConditionByFieldMap(
                    mcMasterRecord, mapModuleFields,
                    "ControlledModuleField", "MCMasterModuleField",
                    0);

                EMCustomQueryCondition targetfieldCondition
                    = EMCustomQueryCondition.GetQueryConditionByFieldMap(
                        dr_SpecTargetRecord, targetfieldmap,
                        "ControlledModuleField", "MCTargetModuleField",
                        0);

                // The master record fills ControlledModuleField values from its
                // MCMasterModuleField columns, and the target row does the same from
                // MCTargetModuleField. Merging both conditions fetches only controlled records
                // tied to this master and to this particular target row.
                qcondition.Merge(targetfieldCondition);

                //过滤受控数据
                DataTable dt_Records = null;
                try
                {
                    dt_Records = new BudgetControllerDAO().GetRecord(viewName, qcondition);
                }
                catch (DataException e)
                {
                    throw new BudgetControlException(
                        StringExtension.EMFormat("无法查找{0}中的受控数据！请检查配置或者数据。", viewName), e);
                }

                // The configured filtercondition is applied in memory after the query, and only
                // when one is configured, so an empty condition keeps every fetched row.
                if (!conditionInConfig.EMIsNullOrEmpty())
                {
                    dt_Records.RemoveRecordsNotInFilter(filter);
                }

                // The table name is set to the controlled gnid because CalcPartOfBudgetSpent finds
                // the matching configuration by TableName. Two configurations with the same
                // controlledgnid would make Tables.Add throw a DuplicateNameException.
                dt_Records.TableName = dr_ControlledCfg.EMGet<string>("controlledgnid");
                controlledRecordSet.Tables.Add(dt_Records.Copy());
            }
            return controlledRecordSet;

        }

        //根据主控模式获取目标数据表的查询数据
        public static DataTable FindMCTargetRecord(DataRow dr_MasterControlCfg, DataRow mcMasterRecord)
        {
            // Chooses the target rows by the configured mcmode. In single-table mode the master
            // record's own table is the target set. In master-detail mode the detail view is
            // queried for rows whose detail key equals the master key value; for example, master
            // key id=42 and detail key parentid give "parentid=@parentid" with @parentid bound to
            // 42. Any other mode throws NotImplementedException.
            string masterKeyField;
            string detailKeyField;
            string viewName;

            //主控配置中的主控模式
            BCMasterControlMode mcMode = (BCMasterControlMode)dr_MasterControlCfg.EMGet<int>("mcmode");
            //目标字段地图在此不需要查询
            string mapTargetfields = dr_MasterControlCfg.EMGet<string>("targetfieldmap");
            int masterGNID = dr_MasterControlCfg.EMGet<int>("mcmastergnid");
            int detailGNID = dr_MasterControlCfg.EMGet<int>("mctargetgnid");

            //如果性能功能为单表模式则直接返回主控记录对应的视图
            if (mcMode == BCMasterControlMode.SingleTable)
            {
                // Returns the table the master row belongs to; when the row comes from
                // FindMCMasterRecord, that table has already been narrowed to that single row.
                return mcMasterRecord.Table;
            }

            //如果功能为主从模式
            if (mcMode == BCMasterControlMode.MasterDetail)
            {
                EMSysModuleDetailConfig dtlCfg = new SysMetaConfigManager().GetSysModuleDetailConfig(detailGNID);
                // The detail module's metadata must name the configured master gnid as its master
                // table; otherwise the two are not master and detail, and the call throws.
                if (masterGNID != dtlCfg.MasterTableGNID)
                {
                    throw new BudgetControlException(
                        StringExtension.EMFormat("{0}与{1}不是主从关系！", masterGNID, detailGNID));
                }

                masterKeyField = dtlCfg.MasterTableKeyFieldName;
                detailKeyField = dtlCfg.DetailTableKeyFieldName;

                viewName = dr_MasterControlCfg.EMGet<string>("mctargetviewname");

                EMCustomQueryCondition condition = new EMCustomQueryCondition();
                condition.WhereCondition = StringExtension.EMFormat("{0}=@{0}", detailKeyField);
                condition.ConditionParams.Add("@" + detailKeyField, mcMasterRecord.EMGet(masterKeyField));


                DataTable dt_DetailData = null;
                try
                {
                    // A DataException from the query is wrapped in a BudgetControlException
                    // carrying the view name and the original message.
                    dt_DetailData = new BudgetControllerDAO().GetRecord(viewName, condition);
                }
                catch (DataException e)
                {
                    throw new BudgetControlException(
                        StringExtension.EMFormat("查询视图{0}出错.详细:\n{1}", viewName.EMToString(), e.Message), e);
                }
                return dt_DetailData;
            }

            throw new NotImplementedException("不支持单表模式和主从模式以外的模式");
        }

        //查询主控记录
        public static DataRow FindMCMasterRecord(DataRow dr_ContolledCfg, DataRow inputControlledData)
        {
            //字段地图，关联输入数据和主控记录
            string mapModuleFields = dr_ContolledCfg["modulelocatemap"].EMTo<string>();
            //查询名
            string viewName = dr_ContolledCfg["mcmasterviewname"].EMTo<string>();
            //判断其中主控配置中的记录过滤条件
            string filter = EMCustomQueryCondition.GetConditionByEMConditionXml(dr_ContolledCfg["mcmasterfilter"].EMTo<string>()).WhereConditionWithValues;

            //主控查询条件
            EMCustomQueryCondition qcondition = EMCustomQueryCondition.GetQueryConditionByFieldMap(
                inputControlledData, mapModuleFields,
                "MCMasterModuleField", "ControlledModuleField",
                1);


            //查询主记录集
            DataTable dt_Masters = new BudgetControllerDAO().GetRecord(viewName, qcondition);
            // The master query maps input fields to master fields, then drops rows that fail the
            // configured mcmasterfilter; if no row survives, the input is treated as outside
            // budget control.
            dt_Masters.RemoveRecordsNotInFilter(filter);

            //找不到记录时
            if (dt_Masters.Rows.Count == 0)
            {
                //主记录找不到表示 此记录不属于预算控制 将由外部执行日志
                string drfield = "";
                // The message lists every input column value except byte[] columns, comma
                // separated, so the log shows which input could not be matched.
                foreach (DataColumn item in inputControlledData.Table.Columns)
                {
                    if (item.DataType == typeof(byte[]))
                    {
                        continue;
                    }
                    drfield = drfield + inputControlledData[item.ColumnName].ToString() + ",";
                }
                // BCNotInControlException marks "not under control" rather than a failure:
                // BudgetController catches it and skips this configuration.
                throw new BCNotInControlException("未找到主控记录！输入数据将被认为不受预算控制！" + drfield + "\n");
            }


            //主控数据查询条件的过滤条件可能不够严谨，导致查询出来的数据为多条，从而难以定位到具体的某条数据行，此情形
            //应该设置一个多余的字段对，这样就多提供直接的定位信息
            EMCustomQueryCondition qcondition2 = EMCustomQueryCondition.GetQueryConditionByFieldMap(
                    inputControlledData, mapModuleFields,
                    "MCMasterModuleField", "ControlledModuleField",
                    2);

            // A second condition, built from the same field map with mode argument 2, is applied
            // in memory to narrow several candidates down to one.
            dt_Masters.RemoveRecordsNotInFilter(qcondition2.WhereConditionWithValues);
            // Anything other than exactly one remaining row fails, and the message names the
            // ControlledModuleField fields the user should check.
            if (dt_Masters.Rows.Count != 1)
            {
                string fieldsInStr = ExtractControlledModuleFields(mapModuleFields);
                throw new BudgetControlException(
                    StringExtension.EMFormat("无法定位主控记录！请确认下列字段：{0} 填写正确。\n", fieldsInStr));
            }
            return dt_Masters.Rows[0];
        }
        #endregion
    }
}
