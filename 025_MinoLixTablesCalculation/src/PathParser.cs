/*
 * Follows a chain of lookups described in XML: each Node gives a module GNID and a SearchField,
 * and a non-leaf Node also gives a ConditionField whose value in the found row becomes the next
 * Node's search value. FetchData loads the XML and starts ParseOneNode with the initial value.
 * Each step queries through TablesCalculationDAO, narrows several matches with
 * TableCalcUtils.ProcessAP, removes its node and recurses until a leaf returns its rows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;

namespace MinoLix.TablesCalculation
{
    internal class PathParser
    {
        private string PathString;
        private string SearchValue;
        private string AmbiguityPolicy;
        private TablesCalculationDAO dao;
        public PathParser(string strPath, string searchValue, string ambiguityPolicy)
        {
            this.PathString = strPath;
            this.SearchValue = searchValue;
            this.AmbiguityPolicy = ambiguityPolicy;
            this.dao = new TablesCalculationDAO();
        }

        public DataTable FetchData()
        {
            //第一步，解析YSDPath
            //如果性别是叶子节点，那么直接返回value即可
            //否则，需要进行条件地进一步搜索
            XmlDocument doc = new XmlDocument();
            // A fresh document is built on each call, so the node removals made while parsing
            // never change PathString, and FetchData can be called again.
            doc.LoadXml(this.PathString);
            return ParseOneNode(SearchValue, doc);
        }

        private DataTable ParseOneNode(string subSearchValue, XmlDocument pathDoc)
        {
            DataTable dtReturn = new DataTable();
            if (pathDoc.HasChildNodes)
            {
                //第一个node例如性别节点
                var rootNode = pathDoc.SelectSingleNode(".//Node[1]");
                int gnid = int.Parse(rootNode.SelectSingleNode("GNID").InnerText);
                string searchField = rootNode.SelectSingleNode("SearchField").InnerText;
                string[] apArry = AmbiguityPolicy.Split(new char[] { '|' });
                DataTable dt = new DataTable();
                // A leaf query is returned as it is, without the ambiguity policy, so it may hold
                // any number of rows.
                if (rootNode.Attributes["isLeaf"].Value.ToLower() == "true")
                {
                    dt = dao.GetModuleData(gnid, new List<string>() { searchField }, new List<string>() { subSearchValue });
                    return dt;
                }
                else
                {
                    string conditionField = rootNode.SelectSingleNode("ConditionField").InnerText;
                    dt = dao.GetModuleData(gnid, new List<string>() { searchField }, new List<string>() { subSearchValue });
                    if (dt.Rows.Count > 0)  //如果找不到记录，查询后就返回，而不比(0|0|0|0|0|0)得到最后一个可能成功匹配的结果，因为这样无法判断正确追溯的路径是哪一条
                    {
                        var processedDT = TableCalcUtils.ProcessAP(dt, this.AmbiguityPolicy);
                        DataRow rec = processedDT.Rows[0];
                        string nextLevelSearchValue = rec.EMGet<string>(conditionField);
                        // Removing the used node makes the next Node element the first one that
                        // .//Node[1] finds in the recursive call.
                        rootNode.ParentNode.RemoveChild(rootNode);
                        return ParseOneNode(nextLevelSearchValue, pathDoc);
                    }
                }
            }
            return dtReturn;
        }
    }
}
