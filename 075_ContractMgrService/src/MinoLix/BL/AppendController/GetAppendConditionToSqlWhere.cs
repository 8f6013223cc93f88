/*
 * Turns an XML list of XMLCondition nodes into the text of a SQL condition fragment plus a
 * matching parameter list. GetCondition walks the nodes in order, validating each field name,
 * parenthesis and link word before pasting them into the text. GetLinkLogic maps each operator
 * name to a SQL comparison, and each value is bound as a parameter named after the field and the
 * node's index. The parameters are left in a field exposed by EMParaList, so a caller reads it
 * after GetCondition and before the next call, which replaces it.
 */
#region Using directives

using System;
using System.Xml;
using MinoLix.Util.Xml;
using System.Text;

#endregion

namespace MinoLix.BL.AppendController
{
    /// <summary>
    /// 将附加条件转换成SQL语句类
    /// </summary>
    public class GetAppendConditionToSqlWhere
    {
        /// <summary>
        /// Operator names accepted in XOperator; GetLinkLogic matches them without regard to case.
        /// </summary>
        public enum LinkLogic
        {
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

        /// <summary>
        /// 参数列表
        /// </summary>
        private MinoLix.DataBaseClient.EMParameterList paraList;
        /// <summary>
        /// Filled by GetCondition with one parameter for every node whose operator is neither
        /// EqualNull nor NotEqualNull.
        /// </summary>
        public MinoLix.DataBaseClient.EMParameterList EMParaList
        {
            get { return paraList; }
            set { paraList = value; }
        }

        /// <summary>
        /// 根据 XmlCondition 取附加条件
        /// </summary>
        public string GetCondition(string conditionXml)
        {
            //I2Ce9c64038-c1f6-4fbe-bbf9-8363bf1d4b50<Condition id="I2Ce9c64038-c1f6-4fbe-bbf9-8363bf1d4b50" name="条件名称">
            //    <XMLCondition>
            //    <XFieldName>应剩剩余比例</XFieldName>
            //    <XLeftParenthesis>(</XLeftParenthesis>
            //    <XOperator>greater</XOperator>
            //    <XConditionValue>0</XConditionValue>
            //    <XJudgesType>4</XJudgesType>
            //    <XRightParenthesis>)</XRightParenthesis>
            //    <XLinkLogic>And</XLinkLogic>
            //    <XID>f168c701-1c05-4e0d-9b6f-91b3b2104cf7</XID></XMLCondition>
            //    <XMLCondition>
            //    <XFieldName>合同状态</XFieldName>
            //    <XLeftParenthesis>(</XLeftParenthesis>
            //    <XOperator>notEqual</XOperator>
            //    <XConditionValue>关闭</XConditionValue>
            //    <XJudgesType>4</XJudgesType>
            //    <XRightParenthesis>)</XRightParenthesis>
            //    <XLinkLogic></XLinkLogic>
            //    <XID>a51ca99d-8ab9-4e27-995d-923ce91444e0</XID>
            //    </XMLCondition>
            //    <XMLCondition>
            //    <XFieldName>合同状态</XFieldName>
            //    <XLeftParenthesis>(</XLeftParenthesis>
            //    <XOperator>Like</XOperator>
            //    <XConditionValue>关闭</XConditionValue>
            //    <XJudgesType>4</XJudgesType>
            //    <XRightParenthesis>)</XRightParenthesis>
            //    <XLinkLogic></XLinkLogic>
            //    <XID>a51ca99d-8ab9-4e27-995d-923ce91444e0</XID>
            //    </XMLCondition>
            //    </Condition>
            StringBuilder condition = new StringBuilder();

            // Null or empty input returns an empty string and leaves the earlier parameter list in
            // place.
            if (conditionXml != null && conditionXml != String.Empty)
            {
                XmlDocument doc = XmlOperator.Load(conditionXml);
                XmlNodeList nodeList = XmlOperator.GetNodeList(doc, "XMLCondition");
                int nodeCount = nodeList.Count;
                int index = 0;

                // A new list on each call, so parameters from an earlier condition never carry
                // over.
                paraList = new MinoLix.DataBaseClient.EMParameterList();
                foreach (XmlNode xmlNode in nodeList)
                {
                    // Each node after the first is separated by a space from the text before it.
                    if (index > 0)
                    {
                        condition.Append(" ");
                    }
                    // Validated before anything is appended, because the field name is used both
                    // in the SQL text and in the parameter name.
                    string fieldName = CheckFieldName(xmlNode.SelectSingleNode("XFieldName").InnerText);
                    condition.Append(CheckParenthesis(xmlNode.SelectSingleNode("XLeftParenthesis").InnerText, '('));
                    condition.Append(fieldName);
                    condition.Append(GetLinkLogic(xmlNode.SelectSingleNode("XOperator").InnerText));

                    // For like, the value is wrapped in percent signs before binding.
                    // For example, 关闭 is bound as %关闭%.
                    string op = xmlNode.SelectSingleNode("XOperator").InnerText.ToLower();
                    if (op == "like")
                    {
                        // For example, field 合同状态 at index 2 gives parameter @合同状态2. The index
                        // keeps names unique when the same field appears in more than one node.
                        condition.Append("@" + fieldName + index);
                        paraList.Add("@" + fieldName + index, GetConditionValue(xmlNode.SelectSingleNode("XConditionValue").InnerText, "like"));
                    }
                    else if (op != "equalnull" && op != "notequalnull")
                    {
                        condition.Append("@" + fieldName + index);
                        paraList.Add("@" + fieldName + index, xmlNode.SelectSingleNode("XConditionValue").InnerText);
                    }

                    // The trailing space separates the right parenthesis from the link word that
                    // may follow.
                    condition.Append(CheckParenthesis(xmlNode.SelectSingleNode("XRightParenthesis").InnerText, ')') + " ");

                    // With the sample above, node 0 appends And after "(应剩剩余比例>@应剩剩余比例0) ", while
                    // the third and last node appends nothing.
                    if (index < nodeCount - 1) //最后一个Node不用加这个。
                    {
                        condition.Append(CheckLinkLogic(xmlNode.SelectSingleNode("XLinkLogic").InnerText));
                    }

                    index++;
                }
            }

            return condition.ToString();
        }

        /// <summary>
        /// Letters of any script, digits and underscore only; null or empty throws. Nothing in this
        /// class catches the exception, so it leaves GetCondition.
        /// </summary>
        private static string CheckFieldName(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentException("Invalid field name.");
            }
            foreach (char c in fieldName)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    throw new ArgumentException("Invalid field name: " + fieldName);
                }
            }
            return fieldName;
        }

        /// <summary>
        /// Allows only the given parenthesis character and whitespace, so "((" or "" pass but any
        /// other character throws.
        /// </summary>
        private static string CheckParenthesis(string text, char parenthesis)
        {
            foreach (char c in text)
            {
                if (c != parenthesis && !char.IsWhiteSpace(c))
                {
                    throw new ArgumentException("Invalid parenthesis: " + text);
                }
            }
            return text;
        }

        /// <summary>
        /// After trimming, accepts empty, And or Or in any case, and returns the untrimmed text.
        /// </summary>
        private static string CheckLinkLogic(string text)
        {
            string logic = text.Trim();
            if (logic.Length == 0
                || string.Equals(logic, "and", StringComparison.OrdinalIgnoreCase)
                || string.Equals(logic, "or", StringComparison.OrdinalIgnoreCase))
            {
                return text;
            }
            throw new ArgumentException("Invalid link logic: " + text);
        }

        /// <summary>
        /// 获取连接逻辑
        /// </summary>
        /// <param name="linkLogic"></param>
        /// <returns></returns>
        private string GetLinkLogic(string linkLogic)
        {
            string compare = string.Empty;
            // Normalizes case by adopting the enum name that matches, so "notEqual" becomes
            // "NotEqual" before the switch.
            foreach (string name in Enum.GetNames(typeof(LinkLogic)))
            {
                if (string.Equals(name, linkLogic, StringComparison.OrdinalIgnoreCase))
                {
                    linkLogic = name;
                }
            }
            switch (linkLogic)
            {
                //比较运算符
                case "NotEqual":
                    compare = "!=";
                    break;
                case "Equal":
                    compare = "=";
                    break;
                case "Greater":
                    compare = ">";
                    break;
                case "GreaterEqual":
                    compare = ">=";
                    break;
                case "Less":
                    compare = "<";
                    break;
                case "LessEqual":
                    compare = "<=";
                    break;
                //空值运算符
                case "EqualNull":
                    compare = " is null";
                    break;
                case "NotEqualNull":
                    compare = " is not null";
                    break;
                //范围运算符
                case "Like":
                    compare = " like ";
                    break;
                // An unrecognized operator leaves compare empty, so nothing is inserted between
                // the field and what follows.
                default:
                    break;
            }
            return compare;
        }

        /// <summary>
        /// 获取条件值
        /// </summary>
        /// <returns></returns>
        private string GetConditionValue(string conditionVal, string linkLogic)
        {
            string conditionValue = string.Empty;
            //比较运算符
            if (linkLogic.ToLower() == "like")
            {
                // Only "like" produces a value; any other linkLogic returns an empty string.
                conditionValue = "%" + conditionVal + "%";
            }
            return conditionValue;
        }

    }
}
