/*
 * Exposes record-version queries for a function ID as XML strings with a success flag and an error
 * message, using the same catch, log and return-false pattern for failures. The list query
 * serializes a DataSet from RecEdtionDAO directly. The detail query receives an XML string of Diff
 * entries and reshapes it through GetXmlWithDSSchema into a three-column DataSet before
 * serializing it.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.RecEdition
{
    public class RecEditionBL
    {
        private RecEdtionDAO RecEdtionDBAcc;

        public RecEditionBL()
        {
            RecEdtionDBAcc = new RecEdtionDAO();
        }

        /// <summary>
        /// 根据源记录ID取得记录版本修改信息
        /// </summary>
        /// <param name="GNID"> </param>
        /// <param name="SourceID">源记录ID</param>
        /// <param name="outStr">结果XML数据集字符串</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetEditionInfo(int GNID, string SourceID, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                outStr = DSXmlConvertor.GetXmlFromDS(RecEdtionDBAcc.GetEditionInfo(GNID, SourceID));
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 根据编辑后记录ID取得记录版本修改信息
        /// </summary>
        /// <param name="GNID"> </param>
        /// <param name="ID">编辑后记录ID</param>
        /// <param name="outStr">结果XML数据集字符串</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetDetailEditionInfoByID(int GNID, string ID, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {                
                // The DAO result is parsed in the next step, so malformed XML or a badly shaped
                // Diff entry is caught below and reported through ErrMsg with a false return.
                outStr = RecEdtionDBAcc.GetDetailEditionInfoByID(GNID, ID);
                outStr = GetXmlWithDSSchema(outStr);
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 是整个字符串指定的Xml文档包含DataSet的Schema
        /// </summary>
        /// <param name="StrXml"></param>
        /// <returns></returns>
        private string GetXmlWithDSSchema(string StrXml)
        {
            // Each Diff element anywhere in the document (the // axis) becomes one row, so an
            // input with no Diff elements yields a three-column table with no rows.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dc1 = new DataColumn("字段名称", typeof(string));
            DataColumn dc2 = new DataColumn("修改前值", typeof(string));
            DataColumn dc3 = new DataColumn("修改后值", typeof(string));
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Clearing the resolver stops LoadXml from fetching external DTDs or entities that the
            // input refers to.
            doc.XmlResolver = null;
            doc.LoadXml(StrXml);
            System.Xml.XmlNodeList nodeList = doc.SelectNodes("//Diff");
            DataRow dr;
            foreach (System.Xml.XmlNode item in nodeList)
            {
                dr = dt.NewRow();
                // Children are taken by position, not by name: the first three child nodes fill
                // the three columns, so a comment or extra node ahead of them shifts the values,
                // and a Diff with fewer than three children fails.
                dr[0] = item.ChildNodes[0].InnerText;
                dr[1] = item.ChildNodes[1].InnerText;
                dr[2] = item.ChildNodes[2].InnerText;
                dt.Rows.Add(dr);
            }
            ds.Tables.Add(dt);
            StrXml = DSXmlConvertor.GetXmlFromDS(ds);
            return StrXml;
        }
    }
}
