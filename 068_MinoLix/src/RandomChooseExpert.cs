/*
 * Builds HTML fragments for a page that picks experts at random, and stores edited detail rows.
 * CreateExpertInfoHtml renders one row per speciality group from the remote GetExpertByGroup call,
 * with disabled cells for the speciality and its count and an editable count field starting at 0.
 * CreateExpertList reads the requested counts from the posted randomXml node and fetches the full
 * expert list. For each speciality it then either lists the candidates in order or draws a random
 * subset with NextIndex, a cryptographic generator using rejection sampling. UpdateExpert points
 * the detail grid operator at the edit store for the posted GUID and hands the ExpertList node to
 * AddRows for saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

public class RandomChooseExpert : AccessROServer {

    /// <summary>
    /// Detail grid operator that UpdateExpert reconfigures before each save; its settings persist
    /// between calls on the same instance.
    /// </summary>
    MinoLix.DetailDataVindication.EMDetailGridOperator detailtempdata;

    RandomChooseExpert_SerWrap rce_Ser;

    /// <summary>
    /// One generator shared by all instances; GetBytes calls are serialized by locking on it.
    /// </summary>
    private static readonly RandomNumberGenerator expertRng = RandomNumberGenerator.Create();

    private static int NextIndex(int maxExclusive) {
        // A range of 0 or 1 leaves only index 0, so no random bytes are drawn; a negative argument
        // also yields 0.
        if (maxExclusive <= 1) {
            return 0;
        }
        byte[] buffer = new byte[4];
        uint range = (uint)maxExclusive;
        // Rejection sampling keeps the result uniform: limit is the largest multiple of range not
        // above uint.MaxValue. For range 10, uint.MaxValue % 10 is 5, so limit is 4294967290 and
        // the six values from 4294967290 to 4294967295 are redrawn, leaving each remainder 0 to 9
        // exactly 429496729 times.
        uint limit = uint.MaxValue - (uint.MaxValue % range);
        uint value;
        do {
            lock (expertRng) {
                expertRng.GetBytes(buffer);
            }
            value = BitConverter.ToUInt32(buffer, 0);
        } while (value >= limit);
        return (int)(value % range);
    }

    public RandomChooseExpert() {
        detailtempdata = new MinoLix.DetailDataVindication.EMDetailGridOperator();
        rce_Ser = new RandomChooseExpert_SerWrap();
    }

    public string CreateExpertInfoHtml() {
        string errMsg = "";
        string dataXml = "";
        DataSet dataTable = null;
        if (rce_Ser.GetExpertByGroup(out dataXml, out errMsg)) {
            dataTable = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<table cellpadding=\"0\" cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse;width:100%;background-color:white;\">");
        // Reads the 专业 and 人数 columns of the first table; the loop index makes each input id
        // unique (speciality0, maychooseNum0, chooseNum0, and so on), and values are
        // attribute-encoded before being placed in value="...".
        for (int i = 0; i < dataTable.Tables[0].Rows.Count; i++) {
            sb.Append("<tr class=\"num\" align=\"center\"><td width=\"180\">");
            sb.Append("<input id=\"speciality" + i + "\" type=\"text\" style=\"width:178px;border:0;\" value=\"" + HttpUtility.HtmlAttributeEncode(dataTable.Tables[0].Rows[i]["专业"].ToString()) + "\" disabled=\"disabled\" style=\"border:0;\"/></td><td width=\"135\">");
            sb.Append("<input id=\"maychooseNum" + i + "\" type=\"text\" style=\"width:133px;border:0;\" value=\"" + HttpUtility.HtmlAttributeEncode(dataTable.Tables[0].Rows[i]["人数"].ToString()) + "\" disabled=\"disabled\" style=\"border:0;\"/></td><td>");
            sb.Append("<input id=\"chooseNum" + i + "\" type=\"text\" style=\"width:128px;border:0;\" value=\"0\" style=\"border:0;\"/></td></tr>");
        }
        sb.Append("</table>");
        return sb.ToString();
    }

    public string CreateExpertList(XmlDocument oDoc) {
        string errMsg="";
        string listXml = "";
        string ExpertXml = "";
        // m_Xml carries the request: for each speciality, the 可选人数 and 随机人数 columns decide below
        // whether a full list or a random draw is produced.
        string m_Xml = MinoLix.Util.Xml.XmlOperator.GetOuterXml(oDoc, "randomXml");
        if (rce_Ser.GetExpertList(out listXml, out errMsg)) {
            ExpertXml = listXml;
        }
        DataSet ExpertDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ExpertXml);
        DataSet m_DataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(m_Xml);
        StringBuilder sb = new StringBuilder();
        sb.Append("<table  cellpadding=\"0\" cellspacing=\"0\" border=\"1\" style=\"width:100%;border-collapse:collapse;font-size:12pt;\">");
        foreach (DataRow dr in m_DataSet.Tables[0].Rows) {
            // Single quotes are doubled so the speciality text stays a valid string literal inside
            // the DataTable.Select filter expression.
            DataRow[] rowsSrc = ExpertDataSet.Tables[0].Select("专业='" + dr["专业"].ToString().Replace("'", "''") + "'");
            string specialityHtml = HttpUtility.HtmlEncode(dr["专业"].ToString());
            int num1 = Convert.ToInt32(dr["可选人数"].ToString());
            int num2 = Convert.ToInt32(dr["随机人数"].ToString());
            // When the requested count equals the available count, no draw is made and the first
            // num1 matching rows are listed in source order.
            if (num1 == num2) {
                for (int irow = 0; irow < num1; irow++) {
                    sb.Append("<tr height=\"20\" align=\"center\"><td width=\"230\">" + HttpUtility.HtmlEncode(rowsSrc[irow]["专家编号"].ToString()) + "</td>");
                    sb.Append("<td width=\"110\">" + HttpUtility.HtmlEncode(rowsSrc[irow]["姓名"].ToString()) + "</td>");
                    sb.Append("<td>" + specialityHtml + "</td></tr>"); 
                }
            } else {
                MinoLix.RandomExpert.MinoLixChooseRandomExpertLogic cf = new MinoLix.RandomExpert.MinoLixChooseRandomExpertLogic();              
                // The returned entity supplies the rows to draw from (ExpertSourceList), how many
                // to draw (RandomCount) and a separate DefaultExpertList appended afterwards.
                MinoLix.RandomExpert.RandomExpertEntity rentity = cf.GetRandomExpertFromXml(num2,rowsSrc);
                if (rentity.ExpertSourceList != null) {
                    int numcount = rentity.ExpertSourceList.Count();//源数组数量
                    // The draw is capped at the number of candidates: RandomCount 5 with 3
                    // candidates draws all 3.
                    if (numcount < rentity.RandomCount) {
                        rentity.RandomCount = numcount;
                    }
                    for (int i = 0; i < rentity.RandomCount; i++) {
                        // Draw without replacement: after i removals the list holds numcount - i
                        // rows, so the index stays in range. With 4 candidates and 2 draws, the
                        // first index falls in 0..3 and the second in 0..2.
                        int s = NextIndex(numcount - i);
                        DataRow drEntity = rentity.ExpertSourceList[s];
                        sb.Append("<tr height=\"20\" align=\"center\"><td width=\"230\">" + HttpUtility.HtmlEncode(drEntity["专家编号"].ToString()) + "</td>");
                        sb.Append("<td width=\"110\">" + HttpUtility.HtmlEncode(drEntity["姓名"].ToString()) + "</td>");
                        sb.Append("<td>" + specialityHtml + "</td></tr>");                   
                        rentity.ExpertSourceList.Remove(drEntity);
                    }
                }
                if (rentity.DefaultExpertList != null) {
                    // These rows are appended after the drawn ones, however many were drawn.
                    foreach (DataRow drd in rentity.DefaultExpertList) {
                        sb.Append("<tr height=\"20\" align=\"center\"><td width=\"230\">" + HttpUtility.HtmlEncode(drd["专家编号"].ToString()) + "</td>");
                        sb.Append("<td width=\"110\">" + HttpUtility.HtmlEncode(drd["姓名"].ToString()) + "</td>");
                        sb.Append("<td>" + specialityHtml + "</td></tr>"); 
                    }
                }
            }
        }
        sb.Append("</table>");
        return sb.ToString();
    }

    public string UpdateExpert(XmlDocument oDoc) {
        string srcdata = MinoLix.Util.Xml.XmlOperator.GetOuterXml(oDoc, "ExpertList");
        // The store settings and the application key read from the GUID node are set before
        // AddRows, which loads and saves through this operator.
        detailtempdata.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
        detailtempdata.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
        detailtempdata.ApplicationKey = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "GUID");
        return AddRows(srcdata);
    }

    private string AddRows(string strXml) {
        try {
            // A null or empty ExpertList, or one with no rows, still returns "1"; any exception
            // inside returns "0" with no message.
            if (!string.IsNullOrEmpty(strXml)) {
                DataSet dt = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dt)) {
                    // The stored grid is loaded once and becomes the operator's working data
                    // before any row is added.
                    DataSet ds = detailtempdata.LoadHistoryDetailGridData();
                    detailtempdata.InitalTempOperatorData(ds);
                    foreach (DataRow OneDr in dt.Tables[0].Rows) {
                        List<string> ColumnList = new List<string>();
                        List<object> ValueList = new List<object>();
                        foreach (DataColumn column in dt.Tables[0].Columns) {
                            ColumnList.Add(column.ColumnName);
                            // Blank cells are passed as DBNull rather than as empty strings.
                            if (string.IsNullOrEmpty(OneDr[column.ColumnName].ToString()))
                                ValueList.Add(DBNull.Value);
                            else
                                ValueList.Add(OneDr[column.ColumnName]);
                        }

                        detailtempdata.Add(ColumnList, ValueList);
                        // Defaults are filled in and the whole data set is saved after each added
                        // row, not once at the end.
                        UpdateExcelDS(ds);
                        detailtempdata.SaveDetailGridData(ds);
                    }
                } 
            }
            return "1";
        }
        catch {
            return "0";
        }
    }

    private void UpdateExcelDS(DataSet ExcelDataSet) {
        for (int i = 0; i < ExcelDataSet.Tables[0].Rows.Count; i++) {
            // Only columns present in the table are touched. Blank 折扣 and 数量 cells become 1, the
            // other listed columns become 0, and non-blank values are kept.
            if (ExcelDataSet.Tables[0].Columns.Contains("税率") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["税率"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["税率"] = 0;
            if (ExcelDataSet.Tables[0].Columns.Contains("调整金额") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["调整金额"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["调整金额"] = 0;
            if (ExcelDataSet.Tables[0].Columns.Contains("单价") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["单价"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["单价"] = 0;
            if (ExcelDataSet.Tables[0].Columns.Contains("原价") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["原价"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["原价"] = 0;
            if (ExcelDataSet.Tables[0].Columns.Contains("折扣") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["折扣"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["折扣"] = 1;
            if (ExcelDataSet.Tables[0].Columns.Contains("金额") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["金额"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["金额"] = 0;
            if (ExcelDataSet.Tables[0].Columns.Contains("数量") && string.IsNullOrEmpty(ExcelDataSet.Tables[0].Rows[i]["数量"].ToString()))
                ExcelDataSet.Tables[0].Rows[i]["数量"] = 1;
        }
    }
}
