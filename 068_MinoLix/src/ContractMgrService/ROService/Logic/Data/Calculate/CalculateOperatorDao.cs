/*
 * Reads calculation settings from database tables using parameterized selects keyed on a function
 * id, and keeps only the complex-calculation configs whose trigger expression matches rows of a
 * caller's DataSet. Each query clears and refills the ParamList inherited from DAOBase, so
 * parameters from an earlier call never reach the next one. Three private helpers turn an XML list
 * of condition nodes into a WHERE-style text fragment. SnalysisXml walks the nodes,
 * GetOperatorAndValue maps each operator keyword to SQL syntax, and GetOperatorValue decides
 * whether the value is quoted.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;

using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.Data.Calculate
{
    /// <summary>
    /// 计算相关的Dao操作类
    /// </summary>
    public class CalculateOperatorDao : DAOBase
    {
        /// <summary>
        /// 得到计算公式配置表中的项
        /// </summary>
        public DataSet GetExpressionCalculateData(int funId, string moduleMode)
        {
            string sql = SqlUtil.GetSelSql("*", "EMExpressionCalculate", "EMGNID=@funId and ModuleMode=@ModuleMode", "OrderID");
            // Clearing first matters because ParamList is shared by every query in the class, and
            // parameters left from a previous call would otherwise be sent with this one.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@ModuleMode", moduleMode);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 得到计算公式配置表中的项
        /// </summary>
        public DataSet GetExpressionCalculateData(int funId, string moduleMode,string calculateResultField)
        {
            // Same filter as the two-argument overload, narrowed further to a single
            // CalculateFieldName.
            string sql = SqlUtil.GetSelSql("*", "EMExpressionCalculate", "EMGNID=@funId and ModuleMode=@ModuleMode and CalculateFieldName=@CalculateFieldName", "OrderID");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@ModuleMode", moduleMode);
            ParamList.Add("@CalculateFieldName", calculateResultField);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 得到年月计算配置表中的项
        /// </summary>
        public DataSet GetYearMonthCalculateData(int funId)
        {
            string sql = SqlUtil.GetSelSql("*", "EMYearMonthCalculateConfig", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// Loads every complex-calculation config for the function. It keeps a config only when its
        /// TriggerConfig, ANDed with TriggerType=1, matches at least one row of mainDs's first
        /// table. That table must have a TriggerType column and every column the expressions name.
        /// </summary>
        public DataSet GetCalculateFieldConfig(DataSet mainDs, int funId)
        {
            string sql = SqlUtil.GetSelSql("*", "EMModuleRelationTableComplexCalculateConfig", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            DataSet tempSet = DaoService.GetDBDataSet(sql, ParamList);

            // Clone copies the schema without rows, so the result starts empty with the config
            // table's columns, and ItemArray can be assigned straight across.
            DataSet funResultSet = tempSet.Clone();

            foreach (DataRow tempRow in tempSet.Tables[0].Rows)
            {
                // TriggerConfig must be a valid DataTable.Select filter, because it is appended
                // after "and". For example, "Amount > 0" becomes "TriggerType=1 and Amount > 0".
                string expresson = tempRow["TriggerConfig"].ToString();
                DataRow[] funRows = mainDs.Tables[0].Select("TriggerType=1 and " + expresson);
                if (funRows.Length > 0)
                {
                    // Copies the config row whose trigger matched into the config-shaped result
                    // table.
                    DataRow newRow = funResultSet.Tables[0].NewRow();
                    newRow.ItemArray = tempRow.ItemArray;
                    funResultSet.Tables[0].Rows.Add(newRow);
                }
            }
            return funResultSet;
        }

        /// <summary>
        /// Builds the condition text node by node: left parenthesis, field name, operator with
        /// value, right parenthesis. Two nodes (left "(", Amount greater 100 int, link AND) and
        /// (Name like ab, right ")") give "(Amount&gt;100 AND Name LIKE '%ab%')".
        /// </summary>
        private string SnalysisXml(string dataXml)
        {
            // Null or empty input yields an empty string, meaning no condition.
            if (!string.IsNullOrEmpty(dataXml))
            {
                XmlDocument doc = XmlOperator.Load(dataXml);
                XmlNodeList conditionNodeList = XmlOperator.GetNodeList(doc, "XMLCondition");
                StringBuilder sbCondition = new StringBuilder();

                int index = 0;

                foreach (XmlNode node in conditionNodeList)
                {
                    // Each of these child elements must exist, because SelectSingleNode returns
                    // null for a missing one and reading InnerText then throws
                    // NullReferenceException.
                    string XLeftParenthesis = node.SelectSingleNode("XLeftParenthesis").InnerText;
                    string _fieldName = node.SelectSingleNode("XFieldName").InnerText;
                    string _dataType = node.SelectSingleNode("XDataType").InnerText;
                    string _operator = node.SelectSingleNode("XOperator").InnerText;
                    string _contionValue = node.SelectSingleNode("XConditionValue").InnerText;
                    string _conditionType = node.SelectSingleNode("XConditionType").InnerText;
                    string XRightParenthesis = node.SelectSingleNode("XRightParenthesis").InnerText;
                    string _linkLogic = node.SelectSingleNode("XLinkLogic").InnerText;
                    string _linkLogicValue = node.SelectSingleNode("XLinkLogicValue").InnerText;
                    string _conditionTypeCaption = node.SelectSingleNode("XConditionTypeCaption").InnerText;
                    string _compareFieldName = node.SelectSingleNode("XCompareFieldName").InnerText;
                    string _compareFieldCaption = node.SelectSingleNode("XCompareFieldCaption").InnerText;
                    string _fieldValue = node.SelectSingleNode("XFieldValue").InnerText;

                    sbCondition.Append(XLeftParenthesis + _fieldName);
                    sbCondition.Append(GetOperatorAndValue(_operator, _contionValue, _dataType, _conditionType));
                    sbCondition.Append(XRightParenthesis);


                    // The link word goes only between conditions, so the last node's XLinkLogic is
                    // never appended.
                    if (index != conditionNodeList.Count - 1)
                    {
                        sbCondition.Append(" " + _linkLogic + " ");
                    }
                    index++;
                    
                }
                return sbCondition.ToString();
            }
            return "";
        }

        /// <summary>
        /// 获取操作符和值部分的sql
        /// </summary>
        /// <param name="_operator">操作符</param>
        /// <param name="_value">值</param>
        /// <returns>sql部分的字符串</returns>
        private string GetOperatorAndValue(string _operator, string _value, string _type, string _XConditionType)
        {
            StringBuilder sbValue = new StringBuilder();
            // Operators are matched case-insensitively. An unrecognised keyword matches no case
            // and returns an empty string, leaving the field name bare.
            switch (_operator.ToLower())
            {
                case "equal":
                    sbValue.Append("=");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "notequal":
                    sbValue.Append("<>");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "like":
                    // LIKE always wraps the value in % on both sides for a contains match and
                    // doubles single quotes. It ignores the data type and condition type.
                    sbValue.Append(" LIKE '%");
                    sbValue.Append((_value ?? "").Replace("'", "''"));
                    sbValue.Append("%'");
                    break;
                case "greater":
                    sbValue.Append(">");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "greaterequal":
                    sbValue.Append(">=");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "less":
                    sbValue.Append("<");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "lessequal":
                    sbValue.Append("<=");
                    sbValue.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                // The null tests take no value, so the value, type and condition type are not used
                // for them.
                case "equalnull":
                    sbValue.Append(" IS Null");
                    break;
                case "notequalnull":
                    sbValue.Append(" IS Not Null");
                    break;
            }
            return sbValue.ToString();
        }

        private string GetOperatorValue(string _value, string _type, string _XConditionType)
        {
            // Starting from the raw input means a type not listed below, such as "guid", is
            // returned unchanged.
            string value = _value;
            switch (_type.ToLower())
            {
                case "string":
                case "nstringchar":
                case "datetime":
                    {
                        // Text and date values are quoted only when the condition type is
                        // "isvalue": O'Brien becomes 'O''Brien'. Any other condition type inserts
                        // the value as written, unquoted.
                        if (_XConditionType.ToLower() == "isvalue")
                        {
                            value = "'" + (_value ?? "").Replace("'", "''") + "'";
                        }
                        else
                        {
                            value = _value ?? "";
                        }
                        break;
                    }
                case "double":
                case "int32":
                case "int":
                case "decimal":
                case "boolean":
                    {
                        // Numeric and boolean values are inserted unquoted, and a null value
                        // becomes an empty string.
                        value = _value ?? "";
                        break;
                    }
            }
            return value;
        }
    }
}
