/*
 * Static helpers for contract draft templates. They read free-variable values and free tables out
 * of a variable-value XML document, build an empty table from clause rows, and turn a number into
 * Chinese numerals or letter counters. Free variables are es/freevar nodes and free tables are
 * es/freeItem nodes, and each is matched by its id attribute.
 */
using System;
using System.Data;
using System.Xml;

namespace MinoLix.Biz.FormatDraft
{
    /// <summary>
    ///起草模版的XML解析工具集
    /// </summary>
    public static class ContractDraftTemplateUtils
    {

        /// <summary>
        /// 获得自由标签空值的表格
        /// </summary>
        /// <param name="drs"></param>
        /// <returns></returns>
        public static DataTable GetFreeNullTable(DataRow[] drs)
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < drs.Length; i++)
            {
                // Adds one column per row, named by its 条款段内容, and the table gets no rows. Two
                // rows with the same 条款段内容 make Add throw.
                dt.Columns.Add(drs[i]["条款段内容"].ToString());
            }
            return dt;
        }

        public static XmlDocument LoadVarValueToXmlDoc( string varValueXml)
        {
            // Null or empty input gives null, not an empty document.
            XmlDocument Result = null;
            if (!string.IsNullOrEmpty(varValueXml))
            {

                Result = MinoLix.Util.Xml.XmlOperator.Load(varValueXml);
            }
            return Result;
        }
        /// <summary>
        /// 获取自由表格值
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="varID"></param>
        /// <returns></returns>
        public static DataTable GetFreeTable(string xml, int varID)
        {   
            DataTable dt = new DataTable();
            
            // Empty input gives a table with no columns and no rows.
            if (string.IsNullOrEmpty(xml))
            {
                return dt;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            XmlNodeList freeItemList = xmlDoc.SelectNodes("es/freeItem");

            if (freeItemList.Count > 0)
            {
                // Walks every freeItem. The one whose integer id equals varID supplies the headers
                // from thead/tr/td and the rows from tbody/tr. A missing or non-numeric id
                // attribute throws.
                for (int i = 0; i < freeItemList.Count; i++)
                {
                    //找到ID 相符合的变量
                    if (Convert.ToInt32(freeItemList[i].Attributes["id"].Value) == varID)
                    {
                        //绑定列头
                        XmlNodeList trnodes = freeItemList[i].SelectNodes("thead/tr/td");

                        if (trnodes.Count > 0)
                        {
                            for (int m = 0; m < trnodes.Count; m++)
                            {
                              dt.Columns.Add(trnodes[m].InnerText);
                            }
                        }

                        //绑定数据
                        XmlNodeList bodyTrNodes = freeItemList[i].SelectNodes("tbody/tr");

                        if (bodyTrNodes.Count > 0)
		                {
		                     for (int ix = 0; ix < bodyTrNodes.Count; ix++)
		                    {
		                          XmlNodeList tdNodes = bodyTrNodes[ix].SelectNodes("td");
		                          DataRow oDataRow = dt.NewRow();
		                          for (int jx = 0; jx < tdNodes.Count; jx++)
		                          {
		                               // Cells fill columns by position, so a body row with more
		                               // td cells than header columns throws; a row with fewer
		                               // cells leaves the remaining columns null.
		                               oDataRow[jx]=tdNodes[jx].InnerText;
		                          }
                                  dt.Rows.Add(oDataRow); 
		                    }
		                 }
                    }
               }
            }
            return dt;
        }

        /// <summary>
        /// 获取自由变量值
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="varID"></param>
        /// <returns></returns>
        public static string GetFreeVarValue(string xml, int varID)
        {
            string strResult = "";
            if (string.IsNullOrEmpty(xml))
            {
                return strResult;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            // Each freevar with a matching id overwrites the result, so the last match wins; no
            // match gives an empty string.
            XmlNodeList freevarList = xmlDoc.SelectNodes("es/freevar");

            if (freevarList.Count > 0)
            {
                foreach (XmlNode node in freevarList)
                {
                    if (node.Attributes["id"].Value == varID.ToString())
                    {
                        strResult = node.InnerText;
                    }
                }
            }
            return strResult;
        }

        //阿拉伯数字转小写汉字
        public static  string IntToChineseSmallChar(int keyVal)
        {
            // Digits are taken from the lowest up and each is prepended with its unit. For
            // example, 105 gives 五, then 零五, then 一百零五.
            string result = "";

            //任意一个低于一万亿的正整数都可以用下列数组的元素表示。
            string[] cn = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            string[] unit = { "", "十", "百", "千", "万", "亿" };
           

            int curval;
            int numUnit=0;       //0-个 1-十 2-百 3-千 4-万 5-亿 （.）
            int counter = 0;
            curval=keyVal;
            int numGrid;
            // The loop runs only while curval is positive, so 0 and negative values return an
            // empty string.
            for (counter = 0; curval / 10 > 0 || (curval) > 0; curval = curval / 10)
            {
                numGrid=curval % 10;
                // At the sixth, ninth and tenth digits, the unit index is reset to 十, 亿 and 十
                // respectively before it is used.
                if (counter == 5)
                {
                    numUnit = 1;
                }
                else if (counter == 8)
                {
                    numUnit = 5;
                }
                else if (counter == 9)
                {
                    numUnit = 1;
                }
                if (numGrid > 0)
                {
                    result=cn[numGrid] + unit[numUnit] + result;
                }
                else
                {
                    // A zero digit adds 零 without a unit.
                    result = cn[numGrid] + result;
                }
                numUnit++;
                counter++;
            }
            // Runs of 零 collapse to one, and a trailing 零 is dropped.
            result=System.Text.RegularExpressions.Regex.Replace(result, @"零零*零*", "零");
            result = result.TrimEnd('零');
            return result;
        }

        //阿拉伯数字转英文字母
        public static string IntToEnglishChar(int keyVal,bool isLower)
        {
            string result = "";
            string [] cn = {"a","b","c","d","e","f","g", 
                                    "h","i","j","k","l","m","n","o","p",
                                    "q","r","s","t","u","v","w","x","y","z"};

            //小于 27有可能按照abc计数
            int tempa;
            // tempa is the letter position from 1 to 26, and tempc counts the full rounds of 26
            // below keyVal; the letter is repeated tempc+1 times. For example, 26 gives z, and 28
            // gives tempa 2 and tempc 1, so bb.
            tempa = (keyVal - 1) % 26 + 1;
            int tempc = (keyVal - tempa) / 26;
            for (int i = 0; i < tempc + 1; i++)
            {
                // A keyVal below 1 makes tempa zero or less, which puts this index out of range.
                result += cn[tempa - 1];
            }
            if (!isLower)
            {
                // Upper case is applied to the whole repeated string.
                result = result.ToUpper();
            }
            return result;
        }

    }
}
