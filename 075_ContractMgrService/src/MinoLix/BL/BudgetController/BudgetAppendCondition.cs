/*
 * Turns an XML list of XMLCondition nodes into a parameterized SQL condition fragment.
 * GetCondition walks the nodes in order and joins for each the parentheses, the field name, an
 * operator from GetLinkLogic and a parameter named @ plus the condition value. It records each
 * value in ParaList in the same order.
 */
using System;
using System.Text;
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.BL.BudgetController
{
    internal class BudgetAppendCondition
    {
        private System.Collections.ArrayList paraList;
        /// <summary>
        /// Null until GetCondition runs on non-empty XML; each such call replaces it with a new
        /// list.
        /// </summary>
        public System.Collections.ArrayList ParaList
        {
            get { return paraList; }
        }

        public string GetCondition(string conditionXml)
        {
            StringBuilder resultStr = new StringBuilder();
            // Null or empty input returns an empty string and leaves paraList as it was.
            if (!string.IsNullOrEmpty(conditionXml))
            {
                XmlDocument xmlDoc = XmlOperator.Load(conditionXml);
                XmlNodeList nodeList = XmlOperator.GetNodeList(xmlDoc, "XMLCondition");
                Int32 count = nodeList.Count;
                Int32 i = 0;
                paraList = new System.Collections.ArrayList();
                foreach (XmlNode node in nodeList)
                {
                    // Every node must contain all of these child elements; SelectSingleNode
                    // returns null for a missing one, and reading InnerText then throws.
                    resultStr.Append(node.SelectSingleNode("XLeftParenthesis").InnerText);
                    resultStr.Append(node.SelectSingleNode("XFieldName").InnerText);
                    resultStr.Append(GetLinkLogic(node.SelectSingleNode("XOperator").InnerText));

                    // The parameter name is @ followed by the value text itself. For example, (,
                    // Amount, Greater, Max and ) yield (Amount>@Max).
                    resultStr.Append(GetConditionValue("@" + node.SelectSingleNode("XConditionValue").InnerText, node.SelectSingleNode("XOperator").InnerText));
                    paraList.Add(node.SelectSingleNode("XConditionValue").InnerText);

                    resultStr.Append(node.SelectSingleNode("XRightParenthesis").InnerText);
                    // The link word is read from every node except the last, so it joins each
                    // condition to the next one.
                    if (i < count - 1)
                    {
                        resultStr.Append(node.SelectSingleNode("XLinkLogic").InnerText);
                    }
                    i++;
                }
            }
            return resultStr.ToString();
        }

        //报销规则表达式规则
        public enum LinkLogic
        {
            /// <summary>
            /// The members mirror the operator names that GetLinkLogic matches.
            /// </summary>
            Equal,
            NotEqual,
            Greater,
            GreaterEqual,
            Less,
            LessEqual,
            EqualNull,
            NotEqualNull,
            Like
        }

        private string GetLinkLogic(string linkLogic)
        {
            string result = string.Empty;
            // Matching is case-sensitive, and an unknown name yields an empty operator.
            switch (linkLogic)
            {
                case "NotEqual":
                    result = "!=";
                    break;
                case "Equal":
                    result = "=";
                    break;
                case "Greater":
                    result = ">";
                    break;
                case "GreaterEqual":
                    result = ">=";
                    break;
                case "Less":
                    result = "<";
                    break;
                case "LessEqual":
                    result = "<=";
                    break;
                case "EqualNull":
                    result = " is null";
                    break;
                case "NotEqualNull":
                    result = " is not null";
                    break;
                case "Like":
                    result = "like ";
                    break;
            }
            return result;
        }

        private string GetConditionValue(string conditionVal, string linkLogic)
        {
            string result = conditionVal;
            // like is matched case-insensitively here, and the value is wrapped so that @Max
            // becomes '%'+@Max+'%', which matches the value anywhere in the field.
            if (linkLogic.ToLower() == "like")
            {
                result = "'%'+" + conditionVal + "+'%'";
            }
            return result;
        }
    }
}
