/*
 * Builds the XML text of a query request from selection conditions and sort conditions. Both kinds
 * are kept in two lists that last across calls, filled either from typed arguments, whose enum
 * values become their names and whose parenthesis counts become runs of '(' or ')', or by copying
 * the text of existing XMLCondition and XMLOrderCondition nodes. GetXmlCondition then writes a new
 * document under the root element in a fixed order: view name, output fields, condition group,
 * order group. The private node helpers work on the document that GetXmlCondition has just
 * created, so they only work when called from it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MinoLix.Util.XmlCondition
{
    #region

    /// <summary>
    /// Holds one condition already in the text form written to XML, so conditions built from
    /// arguments and conditions copied from nodes are stored and written the same way.
    /// </summary>
    internal struct SelCondition
    {
        public string LeftParenthesis;
        public string FieldName;
        public string Operator;
        public string FieldDataType;
        public string ConditionType;
        public string ConditionValue;
        public string RightParenthesis;
        public string LinkLogic;
    }
    /// <summary>
    /// One sort entry; OrderType is the text that goes into the XOrder element.
    /// </summary>
    internal struct OrderCondition
    {
        public string FieldName;
        public string OrderType;
    }

    #endregion

    /// <summary>
    /// Xml查询条件构造
    /// </summary>
    public class XmlConditionBuilder
    {
        #region 成员变量
        /// <summary>
        /// Replaced by a new document on every GetXmlCondition call, so calling it again rebuilds
        /// the output from the current lists.
        /// </summary>
        private XmlDocument xmlDoc;

        /// <summary>
        /// 查询字段
        /// </summary>
        private List<SelCondition> SelCondidionList;

        /// <summary>
        /// 排序字段
        /// </summary>
        private List<OrderCondition> OrderCondidionList;


        /// <summary>
        /// 视图名
        /// </summary>
        public String ViewName;

        /// <summary>
        /// 查询后需要输出的字段
        /// </summary>
        public String OutputFieldList;
        #endregion 成员变量


        #region 公开方法

        //默认构造函数
        public XmlConditionBuilder()
        {
            this.SelCondidionList = new List<SelCondition>();
            this.OrderCondidionList = new List<OrderCondition>();
            this.ViewName = string.Empty;
            this.OutputFieldList = string.Empty;
        }

        //带参数构造函数
        public XmlConditionBuilder(String ViewName, String OutputFieldList)
        {
            this.SelCondidionList = new List<SelCondition>();
            this.OrderCondidionList = new List<OrderCondition>();
            this.ViewName = string.Empty;
            this.OutputFieldList = string.Empty;
            // These assignments overwrite the empty strings set just above, so the final values
            // are the caller's arguments.
            this.ViewName = ViewName;
            this.OutputFieldList = OutputFieldList;
        }

        //批量前置请求条件组
        //参数conditionNodeXml为"<XMLCondition><XLeftParenthesis></XLeftParenthesis>……<XLinkLogic></XLinkLogic></XMLCondition>
        public void PrependSelCondition(String conditionNodeXml)
        {
            XmlDocument selconditionXmlDoc = new XmlDocument();
            selconditionXmlDoc.LoadXml(conditionNodeXml);
            // LoadXml accepts only one top-level element, so several conditions must sit under a
            // common parent; the path "//XMLCondition" matches them at any depth, including a
            // top-level XMLCondition itself.
            XmlNodeList selconditionList = selconditionXmlDoc.SelectNodes("//XMLCondition");
            // Walking backwards while each node is inserted at index 0 keeps the batch in its
            // original order; for A then B, B goes in first and A in front of it, giving A, B,
            // followed by the earlier list.
            for (int ii = selconditionList.Count - 1; ii >= 0; ii--)
            {
                this.PrependSelCondition(selconditionList.Item(ii));
            }
        }     

        //前置请求条件条件
        //由XMLCondition组成
        public void PrependSelCondition(XmlNode conditionNode)
        {
            SelCondition tempSC = this.GetSelCondition(conditionNode);
            this.SelCondidionList.Insert(0, tempSC);
        }

        /// <summary>
        /// 追加 一个请求条件
        /// leftPHCount：左括号个数
        /// fieldName：请求的字段名
        /// enumOperator：操作符，EnumOperator.Equal是("="),EqualNull(is NULL),NotEqual(<>),NotEqualNull(IS NOT NULL),Like(LIKE),Greater(>),GreaterEqual(>=),Less(<),LessEqual(<=)
        /// fieldDataType：字段的类型,EnumFieldDataType包括Int,String,Float,Double,Decimal,Boolean,DateTime,并非所有数据类型都可提交，请参考Xml查询条件的参考补充文档
        /// conditionType：EnumConditionType 包括Value，Field  Value表示以FieldDataType指定的类型与fieldName指定的字段进行操作，Field表示让conditionValue与另一个字段fieldName进行操作
        /// conditionValue：比较的值，或是字段名
        /// rightPHCount：右括号
        /// linkLogic：连接符
        public void AppendSelCondition(int leftPHCount, string fieldName, EnumOperator enumOperator, EnumFieldDataType fieldDataType, EnumConditionType conditionType, string conditionValue, int rightPHCount, EnumLinkLogic linkLogic)
        {
            // Throws before anything is stored, so a rejected value never reaches the list.
            ValidateInput(fieldDataType, conditionType, conditionValue);
            SelCondition item = new SelCondition();
            // A count of 2 gives "((" and 0 gives an empty string; a negative count makes the
            // string constructor throw.
            item.LeftParenthesis = new string('(', leftPHCount);
            item.FieldName = fieldName;
            // The enum name is written, not its number: GreaterEqual becomes "GreaterEqual", and
            // EnumLinkLogic.None becomes "None".
            item.Operator = enumOperator.ToString();
            item.FieldDataType = fieldDataType.ToString();
            item.ConditionType = conditionType.ToString();
            item.ConditionValue = conditionValue;
            item.RightParenthesis = new string(')', rightPHCount);
            item.LinkLogic = linkLogic.ToString();
            this.SelCondidionList.Add(item);  
        }

        //追加查询条件
        //conditionNode的结构为"XMLCondition"由XLeftParenthesis,XFieldName,XOperator,XDataType,XConditionType,XConditionValue,XRightParenthesis,XLinkLogic子节点组成
        public void AppendSelCondition(XmlNode conditionNode)
        {
            // Values taken from a node are copied as text; ValidateInput is not applied to them.
            SelCondition tempSC = this.GetSelCondition(conditionNode);
            this.SelCondidionList.Add(tempSC);
        }

        //批量追加请求条件组
        //参数conditionNodeXml为"<XMLCondition><XLeftParenthesis></XLeftParenthesis>……<XLinkLogic></XLinkLogic></XMLCondition>
        public void AppendSelCondition(String conditionNodeXml)
        {
            XmlDocument selconditionXmlDoc = new XmlDocument();
            selconditionXmlDoc.LoadXml(conditionNodeXml);
            XmlNodeList selconditionList = selconditionXmlDoc.SelectNodes("//XMLCondition");
            // Matches are appended in document order, after any conditions already in the list.
            foreach (XmlNode item in selconditionList)
            {
                this.AppendSelCondition(item);
            }
        }     
        
        //添加排序条件
        public void AppendOrderCondition(string fieldName, EnumOrderType orderType)
        {
            OrderCondition tempOC = new OrderCondition();
            tempOC.FieldName = fieldName;
            tempOC.OrderType = orderType.ToString();
            this.OrderCondidionList.Add(tempOC);
        }

        //添加排序条件
        public void AppendOrderCondition(XmlNode orderconditionNode)
        {
            OrderCondition tempOC = new OrderCondition();
            // Both child elements must be present; SelectSingleNode returns null for a missing
            // one, and reading InnerText from it throws. The XOrder text is not checked against
            // EnumOrderType.
            tempOC.FieldName = orderconditionNode.SelectSingleNode("XFieldName").InnerText;
            tempOC.OrderType = orderconditionNode.SelectSingleNode("XOrder").InnerText;
            this.OrderCondidionList.Add(tempOC);
        }

        //批量追加排序条件组
        //参数conditionNodeXml为"<XMLOrderCondition><XFieldName></XFieldName><XOrder></XOrder></XMLOrderCondition>
        public void AppendOrderCondition(String orderConditionNodeXml)
        {
            XmlDocument selconditionXmlDoc = new XmlDocument();
            selconditionXmlDoc.LoadXml(orderConditionNodeXml);
            // As with conditions, several XMLOrderCondition elements need a common parent element
            // to load as one document.
            XmlNodeList selconditionList = selconditionXmlDoc.SelectNodes("//XMLOrderCondition");
            foreach (XmlNode item in selconditionList)
            {
                this.AppendOrderCondition(item);
            }
        }  
        
        //返回Xml格式的字符串
        public String GetXmlCondition()
        {
            this.xmlDoc = new XmlDocument();
            // An empty standalone argument leaves the standalone attribute out of the declaration;
            // OuterXml includes the declaration at the start of the output.
            XmlDeclaration xdl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            this.xmlDoc.PrependChild(xdl);
            XmlElement rootElement = xmlDoc.CreateElement(ConstStr.ROOT);
            xmlDoc.AppendChild(rootElement);

            // The call order fixes the order of the root's children; each helper finds the root
            // through "//root" in the document built above.
            AddViewNameNode();
            AddOutputFieldListNode();
            // The condition and order groups are written even when their lists are empty, as
            // elements with no children.
            AddConditionGroupNode();
            AddOrderConditionGroupNode();                            
            return xmlDoc.OuterXml;
        }

        //返回查询条件的个数
        public int GetSelConditionCount()
        {
            // Counts stored conditions; conditions loaded from nodes or text are counted the same
            // as ones built from arguments.
            return this.SelCondidionList.Count;
        }

        //返回排序条件的个数
        public int GetOrderConditionCount()
        {
            return this.OrderCondidionList.Count;
        }
        #endregion 公开方法

        #region 私有方法
        //生成Xml中的视图名节点
        private void AddViewNameNode()
        {
            XmlElement viewNameElement = xmlDoc.CreateElement(ConstStr.VIEW_NAME);
            viewNameElement.InnerText = this.ViewName;
            // Depends on xmlDoc already holding a root element, which only GetXmlCondition sets
            // up.
            xmlDoc.SelectSingleNode("//" + ConstStr.ROOT).AppendChild(viewNameElement);
        }

        //生成Xml中的输出字段节点
        private void AddOutputFieldListNode()
        {
            XmlElement viewNameElement = xmlDoc.CreateElement(ConstStr.OUTPUT_FIELD_LIST);
            viewNameElement.InnerText = this.OutputFieldList;
            xmlDoc.SelectSingleNode("//" + ConstStr.ROOT).AppendChild(viewNameElement);
        }

        //生成Xml中的查询条件组节点
        private void AddConditionGroupNode()
        {
            XmlElement groupNode = xmlDoc.CreateElement(ConstStr.XML_CONDITION_GROUP);
            xmlDoc.SelectSingleNode("//" + ConstStr.ROOT).AppendChild(groupNode);

            XmlElement item;
            // Each stored condition gets all eight child elements, even empty ones, for example an
            // empty XLeftParenthesis when there is no '('.
            foreach (SelCondition selItem in this.SelCondidionList)
            {
                item = xmlDoc.CreateElement(ConstStr.XML_CONDITION);
                this.AddChildNode(item, ConstStr.XML_LEFT_PARENTHESIS, selItem.LeftParenthesis);
                this.AddChildNode(item, ConstStr.XML_FIELD_NAME, selItem.FieldName);
                this.AddChildNode(item, ConstStr.XML_POERATOR, selItem.Operator);
                this.AddChildNode(item, ConstStr.XML_DATATYPE, selItem.FieldDataType);
                this.AddChildNode(item, ConstStr.XML_CONDITION_TYPE, selItem.ConditionType);
                this.AddChildNode(item, ConstStr.XML_CONDITION_VALUE, selItem.ConditionValue);
                this.AddChildNode(item, ConstStr.XML_RIGHT_PARENTHESIS, selItem.RightParenthesis);
                this.AddChildNode(item, ConstStr.XML_LINK_LOGIC, selItem.LinkLogic);
                groupNode.AppendChild(item);
            }
        }     

        //生成Xml中条件组的子节点
        private void AddChildNode(XmlNode parentNode, String childNodeName, String childNodeVal)
        {

            XmlElement item = xmlDoc.CreateElement(childNodeName);
            // Setting InnerText escapes markup characters, so a value such as "a<b" is stored as
            // text, not parsed as XML.
            item.InnerText = childNodeVal;
            parentNode.AppendChild(item);
        }

        //生成Xml中的排序条件组节点
        private void AddOrderConditionGroupNode()
        {
            XmlElement groupNode = xmlDoc.CreateElement(ConstStr.XML_ORDER_CONDITION_GROUP);
            xmlDoc.SelectSingleNode("//" + ConstStr.ROOT).AppendChild(groupNode);

            XmlElement item;
            foreach (OrderCondition selItem in this.OrderCondidionList)
            {
                item = xmlDoc.CreateElement(ConstStr.XML_ORDER_CONDITION);
                this.AddChildNode(item, ConstStr.XML_FIELD_NAME, selItem.FieldName);
                this.AddChildNode(item, ConstStr.XML_ORDER, selItem.OrderType);
                groupNode.AppendChild(item);
            }
        }     

        //检验左右括号是否匹配
        private void ValidateParenthesis()
        {
            int lpCount = 0;//左括号总数
            int rpCount = 0;//右括号总数
            foreach (SelCondition item in this.SelCondidionList)
            {
                lpCount = lpCount + item.LeftParenthesis.Length;
                rpCount = rpCount + item.RightParenthesis.Length;
            }
            if (lpCount != rpCount)
            {
                throw new System.Exception("查询条件中的左右括号数量不匹配,请修改查询条件");
            }
        }

        //遇到意料之外的数据就抛出异常
        private void ValidateInput(EnumFieldDataType fieldDataType, EnumConditionType conditionType, string conditionValue)
        {
            //conditionType为Value时，检查数据类型是否正确
            // A data type that is no TypeCode (UniversalEditBox, EMNotSchemaTable, UniqueIdentifier) has no type to test.
            if (conditionType == EnumConditionType.Value && Enum.IsDefined(typeof(TypeCode), (int)fieldDataType))
            {
                try
                {
                    // The converted result is discarded; the call only tests whether the text
                    // parses. For example, "abc" with Int (TypeCode.Int32) fails here, while "12"
                    // passes.
                    Convert.ChangeType(conditionValue, (TypeCode)fieldDataType);
                }
                catch (Exception ex)
                {
                    // The original message is kept in the new exception's text, but the original
                    // exception is not attached as an inner exception.
                    throw new Exception("conditionValue参数异常:" + ex.Message);
                }
            }
        }

        //添加请求条件
        private void AddSelCondidionListItem(int leftPHCount, string fieldName, EnumOperator enumOperator, EnumFieldDataType fieldDataType, EnumConditionType conditionType, string conditionValue, int rightPHCount, EnumLinkLogic linkLogic, bool bolAppend)
        {
            ValidateInput(fieldDataType, conditionType, conditionValue);
            SelCondition item = new SelCondition();
            item.LeftParenthesis = new string('(', leftPHCount);
            item.FieldName = fieldName;
            item.Operator = enumOperator.ToString();
            item.FieldDataType = fieldDataType.ToString();
            item.ConditionType = conditionType.ToString();
            item.ConditionValue = conditionValue;
            item.RightParenthesis = new string(')', rightPHCount);
            item.LinkLogic = linkLogic.ToString();
            if (bolAppend)
            {
                this.SelCondidionList.Add(item);
            }
            else
            {
                this.SelCondidionList.Insert(0,item);
            }
        }

        //生成请求条件
        private SelCondition GetSelCondition(XmlNode conditionNode)
        {
            // Every one of the eight child elements must exist directly under conditionNode; a
            // missing one makes SelectSingleNode return null, and the InnerText access then throws
            // before anything is stored.
            SelCondition tempSC = new SelCondition();
            tempSC.LeftParenthesis = conditionNode.SelectSingleNode(ConstStr.XML_LEFT_PARENTHESIS).InnerText;
            tempSC.FieldName = conditionNode.SelectSingleNode(ConstStr.XML_FIELD_NAME).InnerText; ;
            tempSC.Operator = conditionNode.SelectSingleNode(ConstStr.XML_POERATOR).InnerText;
            tempSC.FieldDataType = conditionNode.SelectSingleNode(ConstStr.XML_DATATYPE).InnerText;
            tempSC.ConditionType = conditionNode.SelectSingleNode(ConstStr.XML_CONDITION_TYPE).InnerText;
            tempSC.ConditionValue = conditionNode.SelectSingleNode(ConstStr.XML_CONDITION_VALUE).InnerText;
            tempSC.RightParenthesis =conditionNode.SelectSingleNode(ConstStr.XML_RIGHT_PARENTHESIS).InnerText;
            tempSC.LinkLogic = conditionNode.SelectSingleNode(ConstStr.XML_LINK_LOGIC).InnerText;
            return tempSC;
        }

        #endregion 私有方法
    }
}
