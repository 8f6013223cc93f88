/*
 * Parses a condition XML string into Condition objects. For each Condition element it reads
 * Expression, a Result converted according to ResultType, and NextActivityId, a comma list of node
 * numbers resolved through BusinessEngineHelper. Only next nodes that exist and have automatic
 * sending on are kept. Resolving a next node parses that node's own condition XML in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;

using MinoLix.Util.Collection;

namespace MinoLix.Remind
{
    public class ConditionHelper
    {
        /// <summary>
        /// 获取条件对象集合
        /// </summary>
        /// <param name="conditionExpressionXML"></param>
        /// <returns></returns>
        public List<Condition> GetConditionList(string conditionExpressionXML)
        {
            List<Condition> conditionList = new List<Condition> { };

            try
            {
                // A null string makes StringReader throw, and the catch below then returns an
                // empty list. Descendants finds Condition elements at any depth.
                XmlReader xmlReader = XmlReader.Create(new StringReader(conditionExpressionXML));
                XDocument xDoc = XDocument.Load(xmlReader);

                IEnumerable<XElement> descendants =  xDoc.Descendants("Condition");

                if (descendants != null)
                {
                    Condition condition;
                    foreach (XElement ele in descendants)
                    {
                        condition = new Condition();
                        // Element returns null for a missing child, so reading Value throws. The
                        // catch then returns only the conditions added before that element.
                        condition.Expression = ele.Element("Expression").Value;
                        condition.Result = GetValue(ele.Element("ResultType").Value, ele.Element("Result").Value);
                        condition.NextActivityList = GetNextActivityList(ele.Element("NextActivityId").Value);

                        conditionList.Add(condition);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return conditionList;
        }

        /// <summary>
        /// 根据类型返回结果值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object GetValue(string type, string value)
        {
            // The type match ignores case through ToUpper, so "Int" and "system.int" both give an
            // int. Any other name, such as "System.Int32", falls through and the value is returned
            // as a string.
            if (type.ToUpper() == "BOOL" ||
                type.ToUpper() == "SYSTEM.BOOL")
            {
                return value.EMTo(false);
            }
            else if (type.ToUpper() == "INT" ||
                type.ToUpper() == "SYSTEM.INT")
            {
                return value.EMTo(0);
            }
            else if (type.ToUpper() == "DOUBLE" ||
                type.ToUpper() == "SYSTEM.DOUBLE")
            {
                return value.EMTo(0D);
            }
            else if (type.ToUpper() == "DATETIME" ||
                    type.ToUpper() == "SYSTEM.DATETIME")
            {
                return value.EMTo(DateTime.Now);
            }

            return value.ToString();
        }

        /// <summary>
        /// 以逗号分隔的节点字符串获得节点列表
        /// </summary>
        /// <param name="nextActivityId"></param>
        /// <returns></returns>
        private List<BusinessActivity> GetNextActivityList(string nextActivityId)
        {
            List<BusinessActivity> nextActivityList = new List<BusinessActivity> { };

            // A null or empty id string gives null rather than an empty list.
            if (string.IsNullOrEmpty(nextActivityId))
            {
                return null;
            }

            // The parts are not trimmed, so "A, B" looks up "A" and " B".
            string[] splitIdList = nextActivityId.Split(',');
            if (splitIdList != null && splitIdList.Length > 0)
            {
                BusinessEngineHelper helper = new BusinessEngineHelper();
                BusinessActivity activity;
                foreach (string configId in splitIdList)
                {
                    // Each id costs one query, plus the lookups for that node's own next nodes.
                    activity = helper.GetBusinessActivityById(configId);
                    //只有需要发送消息时才能进行下一步计算
                    if (activity != null && activity.IsAutoSendMessage)
                    {
                        nextActivityList.Add(activity); 
                    }
                }
            }
            else
            {
                return null;
            }

            // Repeated nodes are dropped through CollectionUtil before the list is returned.
            return CollectionUtil.GetDistinceItemList(nextActivityList).ToList();
        }
    }
}
