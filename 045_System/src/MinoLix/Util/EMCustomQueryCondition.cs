/*
 * Builds SQL WHERE fragments with named parameters, either from XML field maps matched against a
 * DataRow or from an XML list of condition nodes. The result is the WhereCondition text plus the
 * ConditionParams dictionary, whose keys include the leading @. Every parameter name is "param"
 * followed by a GUID without hyphens, so names from separately built conditions differ and Merge
 * can combine them. Callers then read EMParaList to pass the parameters to the database client, or
 * WhereConditionWithValues to get the text with the values inlined as quoted literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MinoLix.DataBaseClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.Util
{
    public class EMCustomQueryCondition
    {
        /// <summary>
        /// where条件
        /// </summary>
        public string WhereCondition;

        /// <summary>
        /// 根据表字段与条件表中列对应的关系来创建查询条件
        /// </summary>
        /// <param name="dr_ConditionValues">条件值列</param>
        /// <param name="fieldMapXmlStr">字段映射xml</param>
        /// <param name="conditionNodeName">条件字段节点名</param>
        /// <param name="ConditionValueNodeName">条件值节点名</param>
        /// <param name="nodeMatcher">自定义匹配条件</param>
        /// <returns></returns>
        public static EMCustomQueryCondition GetQueryConditionByFieldMap(DataRow dr_ConditionValues, string fieldMapXmlStr, string conditionNodeName, string ConditionValueNodeName,Func<XElement,bool> nodeMatcher)
        {
          
            // Parse throws XmlException on malformed map text. Every FieldMap element at any depth
            // is considered, in document order.
            var xDoc = XDocument.Parse(fieldMapXmlStr);
            var nodeElement = xDoc.Descendants("FieldMap");
            var cq = new EMCustomQueryCondition();
            // Parameters go straight into the instance's own dictionary through this alias.
            var queryParams = cq.ConditionParams;
            foreach (var mapItem in nodeElement)
            {             
                // A null matcher accepts every FieldMap element.
                if (nodeMatcher == null || nodeMatcher(mapItem))
                {                   
 
                    // conditionNodeName names the child element that holds the SQL column, and
                    // ConditionValueNodeName names the child that holds the DataRow column. If
                    // either child is absent, Element returns null and reading Value throws
                    // NullReferenceException.
                    string field_Name = mapItem.Element(conditionNodeName).Value;
                    string field_Value_Name = mapItem.Element(ConditionValueNodeName).Value;
                    // The format string below writes the @ itself, while the dictionary key
                    // carries the @, so the key and the placeholder text match.
                    string paramName = "param" + Guid.NewGuid().ToString().Replace("-", "");
                    string condition = " {0}=@{1} ";
                    // EMGet returns null for DBNull, for a column missing from the row's table and
                    // for a row with no table, so each of these gives an is null test and no
                    // parameter. Example: with the map Name/UserName and UserName "Tom", this
                    // gives " Name=@paramXXXX " and the key "@paramXXXX" -> "Tom". With UserName
                    // DBNull it gives " Name is null ".
                    if (dr_ConditionValues.EMGet(field_Value_Name) == null)
                    {
                        condition = " {0} is null ";
                    }
                    else
                    {
                        queryParams.Add("@" + paramName, dr_ConditionValues[field_Value_Name]);
                    }
                    condition = condition.EMFormat(field_Name, paramName);
                    // Each accepted element appends its condition followed by " and", and the last
                    // one is removed below.
                    cq.WhereCondition += condition + " and";
                }
            }
            if (!cq.WhereCondition.EMIsNullOrEmpty())
            {
                // TrimEnd removes trailing 'a', 'n' and 'd' characters, not the word. Every
                // condition ends with a space, so trimming stops there after dropping the final
                // "and".
                cq.WhereCondition = cq.WhereCondition.TrimEnd("and".ToCharArray());
            }
            return cq;
        }

        /// <summary>
        /// Level filter: 0 accepts every element, and an element without a Level attribute is
        /// always accepted. Otherwise the Level text must equal the number. Example with 2:
        /// Level="2" and no Level are kept, and Level="1" is skipped.
        /// </summary>
        public static EMCustomQueryCondition GetQueryConditionByFieldMap(DataRow dr_ConditionValues, string fieldMapXmlStr, string conditionNodeName, string ConditionValueNodeName,int fielMapLv)
        {
            var cq = GetQueryConditionByFieldMap(dr_ConditionValues, fieldMapXmlStr, conditionNodeName, ConditionValueNodeName, xelement => 
            {
                if (fielMapLv == 0 || 
                    xelement.Attributes("Level").Count() <= 0 ||
                    xelement.Attribute("Level").Value == fielMapLv.ToString())
                {
                    return true;
                }
                return false;
            });
            return cq;
        }

        /// <summary>
        /// Member names match the operator strings that GetLinkLogic maps to SQL.
        /// </summary>
        public enum LinkLogic
        {
            /// <summary>
            /// 等于
            /// </summary>
            Equal,
            /// <summary>
            /// 不等于
            /// </summary>
            NotEqual,
            /// <summary>
            /// 大于
            /// </summary>
            Greater,
            /// <summary>
            /// 大于等于
            /// </summary>
            GreaterEqual,
            /// <summary>
            /// 小于
            /// </summary>
            Less,
            /// <summary>
            /// 小于等于
            /// </summary>
            LessEqual,
            /// <summary>
            /// 为空
            /// </summary>
            EqualNull,
            /// <summary>
            /// 不为空
            /// </summary>
            NotEqualNull,
            /// <summary>
            /// 相似
            /// </summary>
            Like
        }

        /// <summary>
        /// 条件参数
        /// </summary>
        public Dictionary<string, object> ConditionParams = new Dictionary<string, object>();

        /// <summary>
        /// One list instance is reused. Every read of EMParaList clears and refills it, so a list
        /// taken earlier changes on the next read.
        /// </summary>
        private EMParameterList paraList = new EMParameterList();

        /// <summary>
        /// where条件赋值后结果
        /// </summary>
        public string WhereConditionWithValues
        {
            get
            {
                // Values are inlined one parameter at a time. A key is replaced only where it is
                // followed by ')', whitespace, ',' or the end of the text, which are the forms in
                // which the builders write placeholders.
                string condRes = WhereCondition;
                foreach (var item in ConditionParams)
                {
                    string value = EscapeLiteral(item.Value);
                    // Example: the key "@p1" with the value O'Brien turns "Name=@p1 " into
                    // "Name='O''Brien' ".
                    condRes = Regex.Replace(condRes, "{0}\\)".EMFormat(item.Key), "'{0}')".EMFormat(value));
                    condRes = Regex.Replace(condRes, "{0}\\s".EMFormat(item.Key), "'{0}' ".EMFormat(value));
                    condRes = Regex.Replace(condRes, "{0}$".EMFormat(item.Key), "'{0}'".EMFormat(value));
                    condRes = Regex.Replace(condRes, "{0}\\,".EMFormat(item.Key), "'{0}',".EMFormat(value));
                }

                return condRes;
            }
        }

        /// <summary>
        /// 转义写入条件字符串的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(object value)
        {
            string text = value.EMToString();
            if (text == null)
            {
                return null;
            }
            // Quotes are doubled for SQL literals. $ is doubled because Regex.Replace reads $ in a
            // replacement as a group reference. Null and DBNull give null.
            return text.Replace("'", "''").Replace("$", "$$");
        }

        /// <summary>
        /// Param接口字符串
        /// </summary>
        public EMParameterList EMParaList
        {
            get
            {
                paraList.Clear();
                foreach (var item in ConditionParams)
                {
                    paraList.Add(item.Key, item.Value);
                }
                return paraList;
            }
        }

        /// <summary>
        /// 条件合并
        /// </summary>
        /// <param name="otherCondition"></param>
        public void Merge(EMCustomQueryCondition otherCondition)
        {
            // If this condition is blank, the other one is taken as is, even if it is blank too.
            // If only the other is blank, this text is kept. Otherwise both are wrapped in
            // parentheses and joined with and.
            if (string.IsNullOrWhiteSpace(this.WhereCondition))
            {
                WhereCondition = otherCondition.WhereCondition;
            }
            else if (!string.IsNullOrWhiteSpace(otherCondition.WhereCondition))
            {
                WhereCondition = "({0}) and ({1})".EMFormat(this.WhereCondition, otherCondition.WhereCondition);
            }
            // Parameters are copied after the text, and a key that is already present keeps this
            // instance's value.
            foreach (var item in otherCondition.ConditionParams)
            {
                if (!this.ConditionParams.ContainsKey(item.Key))
                {
                    this.ConditionParams.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// 根据Xml生成查询Where条件
        /// </summary>
        /// <param name="conditionXml"></param>
        public static EMCustomQueryCondition GetConditionByEMConditionXml(string conditionXml)
        {
            EMCustomQueryCondition result = new EMCustomQueryCondition();
            Dictionary<string, object> parms = result.ConditionParams;
            var sb = new StringBuilder();
            // Null or empty XML gives an empty WhereCondition and no parameters.
            if (!string.IsNullOrEmpty(conditionXml))
            {
                XmlDocument conditionDoc = MinoLix.Util.Xml.XmlOperator.Load(conditionXml);
                var nodeList = MinoLix.Util.Xml.XmlOperator.GetNodeList(conditionDoc, "XMLCondition");

                int totalCount = nodeList.Count;
                int index = 0;
                foreach (XmlNode item in nodeList)
                {
                    // Each item after the first is separated by a space from the link word before
                    // it.
                    if (index > 0)
                    {
                        sb.Append(" ");
                    }
                    // Field names may contain only word characters, dots and square brackets. Any
                    // fragment that fails its pattern aborts the whole build with
                    // ArgumentException.
                    string fieldName = CheckSqlPart(item.SelectSingleNode("XFieldName").InnerText, "^[\\w\\.\\[\\]]+$");
                    string paramName = "@param" + Guid.NewGuid().ToString().Replace("-", "");
                    // Parenthesis nodes may hold only whitespace and '(' here (or ')' for the
                    // right one), so they can be empty.
                    sb.Append(CheckSqlPart(item.SelectSingleNode("XLeftParenthesis").InnerText, "^[\\s\\(]*$"));
                    sb.Append(fieldName);
                    // An unknown operator name maps to an empty string, so the field is followed
                    // directly by the parameter.
                    string linkLogic = GetLinkLogic(item.SelectSingleNode("XOperator").InnerText);
                    sb.Append(linkLogic);
                    // The like branch wraps the value via GetConditionValue. Operators whose name
                    // contains EqualNull (EqualNull, NotEqualNull) add no placeholder, and every
                    // other operator binds the raw XConditionValue text.
                    if (linkLogic.ToLower() == "like")
                    {
                        sb.Append(paramName);
                        parms[paramName] = GetConditionValue(item.SelectSingleNode("XConditionValue").InnerText, "like");
                    }
                    else if (!item.SelectSingleNode("XOperator").InnerText.Contains("EqualNull"))
                    {

                        sb.Append(paramName);
                        parms[paramName] = item.SelectSingleNode("XConditionValue").InnerText;

                    }
                    sb.Append(CheckSqlPart(item.SelectSingleNode("XRightParenthesis").InnerText, "^[\\s\\)]*$") + " ");
                    // The link word is read for every item but the last, so the last item's
                    // XLinkLogic is never read. It may be and or or in any case, or blank.
                    if (index < totalCount - 1)
                    {
                        sb.Append(CheckSqlPart(item.SelectSingleNode("XLinkLogic").InnerText, "^\\s*(?i:and|or)?\\s*$"));
                    }
                    index++;
                }
            }

            // Example: the items ("(", Age, Greater, 18, ")", or) and ("", Name, EqualNull, -, "",
            // -) give "(Age>@paramXXXX) or Name is null " with the single parameter "@paramXXXX"
            // -> "18".
            result.WhereCondition = sb.ToString();

            return result;
        }
        /// <summary>
        /// 校验写入条件字符串的片段
        /// </summary>
        private static string CheckSqlPart(string text, string pattern)
        {
            // A missing child node fails before this point, because InnerText is read on null.
            if (!Regex.IsMatch(text, pattern))
            {
                throw new ArgumentException("Invalid condition xml: " + text);
            }
            return text;
        }

        /// <summary>
        /// 转换符号
        /// </summary>
        /// <param name="linkLogic"></param>
        /// <returns></returns>
        private static string GetLinkLogic(string linkLogic)
        {
            string strResult = string.Empty;
            // Matching is exact and case-sensitive, and any other name falls through with the
            // empty string.
            switch (linkLogic)
            {
                case "NotEqual":
                    strResult = "<>";
                    break;
                case "Equal":
                    strResult = "=";
                    break;
                case "Greater":
                    strResult = ">";
                    break;
                case "GreaterEqual":
                    strResult = ">=";
                    break;
                case "Less":
                    strResult = "<";
                    break;
                case "LessEqual":
                    strResult = "<=";
                    break;
                case "EqualNull":
                    strResult = " is null";
                    break;
                case "NotEqualNull":
                    strResult = " is not null";
                    break;
                case "Like":
                    strResult = " like ";
                    break;

            }
            return strResult;
        }
        /// <summary>
        /// 获取条件值
        /// </summary>
        /// <param name="conditionVal"></param>
        /// <param name="linkLogic"></param>
        /// <returns></returns>
        private static string GetConditionValue(string conditionVal, string linkLogic)
        {
            string result = string.Empty;
            // Only like produces a value, '%text%' with the quotes included. Any other operator
            // gets an empty string.
            if (linkLogic.ToLower() == "like")
            {
                result = "'%" + conditionVal + "%'";
            }
            return result;
        }

    }
}
