/*
 * Provides static helpers for building contract drafts. They read stored variable-value XML into a
 * DataTable or a string for a given variable id, make an empty table with columns only from clause
 * paragraph rows, and render positive integers as Chinese numerals or repeated Latin letters. No
 * method keeps state, so each result depends only on its arguments. The XML readers expect a root
 * element named es whose freeItem or freevar children carry an id attribute.
 */
using System;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;
using MinoLix.DA.FormatDraft;
using MinoLix.Util.Xml;
using MinoLix.DA;

namespace MinoLix.Biz.FormatDraft
{
    public static class ContractDraftTemplateUtils
    {
        public static DataTable GetFreeNullTable(DataRow[] drs)
        {
            DataTable resultTable = new DataTable();
            DataColumn dc;
            for (int i = 0; i < drs.Length; i++)
            {
                // Each row contributes one column named after its 条款段内容 value, and no rows are
                // added. An empty array yields a table with no columns, and two rows with the same
                // text throw DuplicateNameException.
                dc = resultTable.Columns.Add(drs[i]["条款段内容"].ToString());
            }
            return resultTable;
        }

        public static XmlDocument LoadVarValueToXmlDoc(string varValueXml)
        {
            XmlDocument result = null;
            // Null or empty input returns null rather than an empty document, so callers must
            // check the result before using it.
            if (!String.IsNullOrEmpty(varValueXml))
            {
                result = XmlOperator.Load(varValueXml);
            }
            return result;
        }

        /// <summary>
        /// 自由表格的处理方法
        /// </summary>
        /// <param name="xml">传入的格式化XML字段串</param>
        /// <param name="varID">传入要获取的变量值ID号</param>
        public static DataTable GetFreeTable(string xml, int varID)
        {
            DataTable resultDt = new DataTable();
            // Empty input gives an empty table with no columns.
            if (String.IsNullOrEmpty(xml)) return resultDt;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList freeItemNodes = doc.SelectNodes("es/freeItem");
            if (freeItemNodes.Count > 0)
            {
                for (int i = 0; i < freeItemNodes.Count; i++)
                {
                    // The id attribute is parsed as an integer, so "05" matches varID 5; a missing
                    // or non-numeric id throws. Every matching freeItem is processed, so a second
                    // match with the same headers throws DuplicateNameException when its columns
                    // are added.
                    if (Convert.ToInt32(freeItemNodes[i].Attributes["id"].Value) == varID)
                    {
                        XmlNodeList theadTds = freeItemNodes[i].SelectNodes("thead/tr/td");
                        DataColumn dc = null;
                        if (theadTds.Count > 0)
                        {
                            for (int j = 0; j < theadTds.Count; j++)
                            {
                                // Header cells become columns in document order, and body cells
                                // fill them by position. A body row with more td elements than
                                // header cells throws, and a shorter row leaves its trailing cells
                                // as DBNull.
                                dc = resultDt.Columns.Add(theadTds[j].InnerText);
                            }
                        }
                        XmlNodeList tbodyTrs = freeItemNodes[i].SelectNodes("tbody/tr");
                        if (tbodyTrs.Count > 0)
                        {
                            for (int k = 0; k < tbodyTrs.Count; k++)
                            {
                                XmlNodeList tbodyTds = tbodyTrs[k].SelectNodes("td");
                                DataRow dr = resultDt.NewRow();
                                for (int n = 0; n < tbodyTds.Count; n++)
                                {
                                    dr[n] = tbodyTds[n].InnerText;
                                }
                                resultDt.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            return resultDt;
        }
        /// <summary>
        /// 自由变量的处理方法
        /// </summary>
        /// <param name="xml">传入的格式化XML字段串</param>
        /// <param name="varID">传入要获取的变量值ID号</param>
        public static string GetFreeVarValue(string xml, int varID)
        {
            string resultStr = "";
            if (String.IsNullOrEmpty(xml)) return resultStr;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList freeVarNodes = doc.SelectNodes("es/freevar");
            if (freeVarNodes.Count > 0)
            {
                foreach (XmlNode varNode in freeVarNodes)
                {
                    // Compared as strings, so unlike GetFreeTable an id of "05" does not match 5.
                    // The loop has no break, so the last matching freevar wins.
                    if (varNode.Attributes["id"].Value == varID.ToString())
                    {
                        resultStr = varNode.InnerText;
                    }
                }
            }
            return resultStr;
        }

        /// <summary>
        /// 转为中文小写数字
        /// </summary>
        public static string IntToChineseSmallChar(int keyVal)
        {
            string resultStr = "";
            int keyValTemp,
               quanValTemp;
            int unit = 0;
            int ratePointer = 0;
            string[] chineseChar = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            string[] chineseCharRate = { "", "十", "百", "千", "万", "亿" };
            keyValTemp = keyVal;
            // Digits are read from the ones place upward, and each one is prepended. A non-zero
            // digit gets its unit from chineseCharRate; a zero gets 零 with no unit. Trace 15: 五,
            // then 一 with 十, gives 一十五. Zero or a negative number skips the loop and returns an
            // empty string.
            for (int i = 0; keyValTemp / 10 > 0 || keyValTemp > 0; i++)
            {
                quanValTemp = keyValTemp % 10;
                // unit counts digit positions from 0 while ratePointer picks the unit text. At
                // position 5 the pointer restarts at 十, at 8 it jumps to 亿, and at 9 it restarts
                // at 十, so positions 5 to 7 reuse 十, 百 and 千.
                if (unit == 5)
                    ratePointer = 1;
                else if (unit == 8)
                    ratePointer = 5;
                else if (unit == 9)
                    ratePointer = 1;
                if (quanValTemp > 0)
                    resultStr = chineseChar[quanValTemp] + chineseCharRate[ratePointer] + resultStr;
                else
                    resultStr = chineseChar[quanValTemp] + resultStr;
                ratePointer = ratePointer + 1;
                unit = unit + 1;
                keyValTemp = keyValTemp / 10;
            }
            //使用正则表达式进行字符批量替换
            resultStr = Regex.Replace(resultStr, @"零零*零*", "零");
            resultStr = resultStr.TrimEnd('零');
            return resultStr;
        }
        /// <summary>
        /// 转为英文序号
        /// </summary>
        public static string IntToEnglishChar(int keyVal, bool isLower)
        {
            string resultStr = "";
            int mod;
            int divValue;
            string[] chineseChar = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", 
            "l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"};
            // keyVal selects letter (keyVal - 1) % 26 and repeats it once more for each further
            // 26. For 28, mod is 2 and divValue 1, giving bb. For 26, mod becomes 26 and divValue
            // 0, giving z. An input of 0 yields an empty string, and a negative value indexes
            // before the array and throws.
            mod = keyVal % 26;
            divValue = (keyVal - mod) / 26;
            if (mod == 0)
            {
                mod = 26;
                divValue = divValue - 1;
            }
            for (int i = 0; i < (divValue + 1); i++)
            {
                resultStr += chineseChar[mod - 1];
            }
            if (!isLower)
                resultStr = resultStr.ToUpper();
            return resultStr;
        }

    }
}
