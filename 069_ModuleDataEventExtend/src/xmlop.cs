/*
 * Turns a condition XML document into a filter expression string. Generator reads each
 * XMLCondition element and joins its left parenthesis, field name, operator and value, and right
 * parenthesis, then follows them with the element's link word. After the loop it strips the final
 * link word. GetOperatorAndValue maps the operator keyword to its symbol, and GetOperatorValue
 * decides whether the value is quoted. EscapeLiteral doubles single quotes in quoted text. The
 * factory uses the result as a DataView RowFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MinoLix.Util.Str;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace ModuleDataEventExtend
{
    /// <summary>
    /// xml解析处理操作类
    /// </summary>
    public class XMLOp
	{
		public string Generator(string conditionXML)
		{
            // Null or empty input returns an empty string, which as a filter matches all rows.
            if (!string.IsNullOrEmpty(conditionXML))
            {
                string sql = string.Empty;
                XmlReader read = XmlReader.Create(new StringReader(conditionXML));

                XDocument doc = XDocument.Load(read);
                // Descendants finds XMLCondition elements at any depth, in document order.
                IEnumerable<XElement> xElements = doc.Descendants("XMLCondition");
                StringBuilder condition = new StringBuilder();
                if (null != xElements)
                {
                    string linkword = string.Empty;
                    foreach (XElement ele in xElements)
                    {
                        // Every one of these child elements must exist. A missing one makes
                        // Element return null, so .Value throws NullReferenceException, which
                        // JudgeConditionXml catches and turns into false.
                        string l_paren = ele.Element("XLeftParenthesis").Value;//左括号
                        string l_value = ele.Element("XFieldName").Value;//字段名

                        string type = ele.Element("XDataType").Value;//字段类型

                        string _operator = ele.Element("XOperator").Value;//操作符

                        string value = ele.Element("XConditionValue").Value;//字段值

                        string valueType = ele.Element("XConditionType").Value; //字段是值还是字段

                        string r_parent = ele.Element("XRightParenthesis").Value;//右括号

                        // linkword ends up holding the last element's value, and that is the word
                        // removed after the loop.
                        linkword = ele.Element("XLinkLogic").Value;

                        condition.Append(l_paren + l_value);
                        condition.Append(GetOperatorAndValue(_operator, value, type, valueType));
                        condition.Append(r_parent);
                        condition.Append(" " + linkword + " ");
                    }
                    sql = condition.ToString();
                    // Example: two conditions linked by AND and then OR give "(A='x') AND B>5 OR
                    // ", and cutting at the last "OR" leaves "(A='x') AND B>5 ". A position of 0
                    // leaves the string unchanged.
                    int lastlink = sql.LastIndexOf(linkword);//去除的linkword
                    if (lastlink > 0)
                    {
                        sql = sql.Substring(0, lastlink);
                    }
                    
                }
                return sql;
            }
            else
            {
                return "";
            }
		}

        /// <summary>
        /// 将操作符，值转换成sql
        /// </summary>
        private string GetOperatorAndValue(string _operator, string _value,string _type,string _XConditionType)
        {
            StringBuilder sql = new StringBuilder();
            // Matching ignores case; an operator keyword not listed here adds nothing to the
            // output.
            switch (_operator.ToLower())
            { 
            	case "equal":
                    sql.Append("=");
                    sql.Append(GetOperatorValue(_value, _type,_XConditionType));
                    break;
                case "notequal":
                    sql.Append("<>");
                    sql.Append(GetOperatorValue(_value, _type, _XConditionType)); 
                    break;
                case "like":
                    // like ignores the data type and the condition type and always produces a
                    // contains match, so a value of ab gives LIKE '%ab%'.
                    sql.Append(" LIKE '%");//Like '%xx%'
                    sql.Append(EscapeLiteral(_value)); sql.Append("%'");
                    break;
                case "greater":
                    sql.Append(">");
                     sql.Append(GetOperatorValue(_value, _type, _XConditionType)); 
                    break;
                case "greaterequal":
                    sql.Append(">=");
                    sql.Append(GetOperatorValue(_value, _type, _XConditionType)); 
                    break;
                case "less":
                    sql.Append("<");
                    sql.Append(GetOperatorValue(_value, _type, _XConditionType)); 
                    break;
                case "lessequal":
                    sql.Append("<=");
                    sql.Append(GetOperatorValue(_value, _type, _XConditionType)); 
                    break;
                case "equalnull":
                    // The null tests take no value, so the condition value is ignored.
                    sql.Append(" IS Null");
                    break;
                case "notequalnull":
                    sql.Append(" IS Not Null"); 
                    break;
            }
            return sql.ToString();
        }

        private string GetOperatorValue(string _value, string _type, string _XConditionType)
        {
            string rtn = _value;
            // Text and date types are quoted only when the condition type is isvalue; otherwise
            // the value is written as it is, for example a column name. Numeric, boolean and
            // unknown types are never quoted. Example: the string it's with isvalue gives 'it''s'.
            switch (_type.ToLower())
            {
                case "string":
                case "nstringchar":
                case "datetime":
                    if (_XConditionType.ToLower() == "isvalue")
                    {
                        rtn = "'" + EscapeLiteral(_value) + "'";
                    }
                    else
                    {
                        rtn = _value ?? "";
                    }
                    break;
                case "double":
                case "int32":
                case "int": 
                case "decimal": 
                case "boolean":
                    rtn = _value ?? "";
                    break;
                default:
                    break;
            }
            return rtn;
        }

        private static string EscapeLiteral(string _value)
        {
            // Null becomes empty, and each single quote is doubled so that it stays inside a
            // quoted literal.
            return (_value ?? "").Replace("'", "''");
        }
	}
}
