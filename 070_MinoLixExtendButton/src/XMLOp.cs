/*
 * Turns a condition XML document into the text of an SQL WHERE fragment. Generator reads each
 * XMLCondition element in document order and writes its parentheses, field name and link word. It
 * asks GetOperatorAndValue for the operator text, and that method asks GetOperatorValue how to
 * render the value for the field's data type. A value is quoted only when its data type is textual
 * or a date and its condition type marks it as a literal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 通过XMl解析构造SQL查询字符串
    /// </summary>
    public class XMLOp
    {
        /// <summary>
        /// XML生成器
        /// </summary>
        /// <param name="conditionXML">条件XML</param>
        /// <returns>SQL字符串</returns>
        public string Generator(string conditionXML)
        {
            // Null or empty input returns an empty string before any parsing.
            if (String.IsNullOrEmpty(conditionXML))
            {
                return "";
            }
            else
            {
                string sqlwhere = string.Empty;

                XmlReader reader = XmlReader.Create(new System.IO.StringReader(conditionXML));
                // Malformed XML throws here. Descendants matches XMLCondition at any depth, and
                // when none is found the loop adds nothing and the result is empty.
                XDocument xdoc = XDocument.Load(reader);
                IEnumerable<XElement> cs = xdoc.Descendants("XMLCondition");
                StringBuilder sb = new StringBuilder();
                if (null != cs)
                {
                    string XLinkLogic = string.Empty;//获得连接类型
                    //根据所有条件查询并组合成查询语句
                    foreach (XElement item in cs)
                    {
                        // Each condition needs all eight child elements, because a missing one
                        // makes Element return null and reading Value then throws
                        // NullReferenceException.
                        string XLeftParenthesis = item.Element("XLeftParenthesis").Value;//左括号
                        string XFieldName = item.Element("XFieldName").Value;//字段名称
                        string XDataType = item.Element("XDataType").Value;//数据类型
                        string XOperator = item.Element("XOperator").Value;//表达式
                        string XConditionValue = item.Element("XConditionValue").Value;//值
                        string XConditionType = item.Element("XConditionType").Value;//值类型（常量值还是SQL值）
                        string XRightParenthesis = item.Element("XRightParenthesis").Value;//右括号
                        XLinkLogic = item.Element("XLinkLogic").Value;//链接逻辑

                        sb.Append(XLeftParenthesis + XFieldName);
                        sb.Append(this.GetOperatorAndValue(XOperator, XConditionValue, XDataType, XConditionType));
                        sb.Append(XRightParenthesis);
                        // Every condition, including the last, is followed by its link word, so
                        // the built text ends with a link word that the step below removes.
                        sb.Append(" " + XLinkLogic + " ");
                    }
                    sqlwhere = sb.ToString();

                    // LastIndexOf finds the link word appended after the last condition and cuts
                    // the text there. For example, "(" A equal 1 int "" "and" followed by "" B
                    // equal x string isvalue ")" "and" builds "(A=1 and B='x') and ", which
                    // becomes "(A=1 and B='x') ".
                    int lastLink = sqlwhere.LastIndexOf(XLinkLogic);
                    if (lastLink > 0)
                    {
                        sqlwhere = sqlwhere.Substring(0, lastLink);
                    }
                }
                return sqlwhere;
            }                
        }
        /// <summary>
        /// 根据字段类型获得运算符及常量的拼接（“=”、“=’abc’”/“>=|123”/“<=|123”/“like|*abc*”/“is null|is not null”；
        /// </summary>
        /// <param name="_operator">运算符类型：> < = >= <= != like</param>
        /// <param name="_value">值</param>
        /// <param name="_type">类型</param>
        /// <param name="_XConditionType">条件的类型，区分常量值和SQL值</param>
        /// <returns>运算符及常量的拼接</returns>
        private string GetOperatorAndValue(string _operator, string _value, string _type, string _XConditionType)
        {
            StringBuilder sb = new StringBuilder();
            // The operator name is matched case-insensitively; an unknown name adds nothing,
            // leaving only the field name in the fragment.
            switch (_operator.ToLower())
            {
                case "equal"://等于
                    {
                        sb.Append("=");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "notequal"://不等于
                    {
                        sb.Append("<>");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "like":
                    {
                        // LIKE ignores the data type and the condition type: the value is always
                        // quoted with single quotes doubled and % on both sides, so O'Neil gives
                        // LIKE '%O''Neil%'.
                        sb.Append(" LIKE '%");
                        sb.Append((_value ?? "").Replace("'", "''"));
                        sb.Append("%'");
                        break;
                    }
                case "greater"://大于
                    {
                        sb.Append(">");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "greaterequal"://大于等于
                    {
                        sb.Append(">=");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "less"://小于
                    {
                        sb.Append("<");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "lessequal"://小于等于
                    {
                        sb.Append("<=");
                        sb.Append(this.GetOperatorValue(_value, _type, _XConditionType));
                        break;
                    }
                case "equalnull":
                    {
                        // Both null tests ignore the value completely.
                        sb.Append(" IS Null");
                        break;
                    }
                case "notequalnull":
                    {
                        sb.Append(" IS Not Null");
                        break;
                    }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 根据类型获得对应的值
        /// </summary>
        /// <param name="_value">字面值</param>
        /// <param name="_type">类型</param>
        /// <param name="_XConditionType">条件的类型，区分常量值和SQL值</param>
        /// <returns>类型值</returns>
        private string GetOperatorValue(string _value, string _type, string _XConditionType)
        {
            string rs = _value;
            // A null data type throws NullReferenceException here, while an unrecognized one
            // returns the value unchanged, which may be null.
            switch (_type.ToLower())
            {
                case "string":
                case "nstringchar":
                case "datetime":
                    // Only the condition type isvalue, in any letter case, makes the value a
                    // quoted literal, so abc becomes 'abc'.
                    if (_XConditionType.ToLower() == "isvalue")
                    {
                        rs = "'" + (_value ?? "").Replace("'", "''") + "'";
                    }     
                    else
                    {
                        // Any other condition type inserts the value as raw SQL text, which lets
                        // it be an expression or a subquery; a null value becomes empty.
                        rs = _value??"";
                    }
                    break;
                case "double":
                case "int32":
                case "int":
                case "decimal":
                case "boolean":
                    // Numeric and boolean values are inserted unquoted, exactly as written.
                    rs = _value??"";
                    break;
                default:
                    break;
            }
            return rs;
        }
    }
}
