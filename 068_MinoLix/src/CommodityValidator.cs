/*
 * Checks every row of an imported sheet against a reference product list and throws one exception
 * naming all the rows whose product name has no exact match. The reference list comes from a
 * schema fetched by a fixed id and converted from XML.
 */
using System;
using System.Data;
using MinoLix.CommonService;
using MinoLix.Util.Xml;

public class CommodityValidator : IValidator
{
    #region IValidator 成员

    public void Validator(System.Data.DataSet excelds)
    {
        string str_Error = "";
        CalnoTro service = new CalnoTro();
        string outXml, errMsg;
        // A failed schema lookup throws with the service's message before any row is checked.
        if (!service.GetSchemaXml(702, out outXml, out errMsg)) { throw new Exception(errMsg); }
        DataSet ds = DSXmlConvertor.GetDSFromXml(outXml);
        bool flag = false;
        string noCompare = "";
        for (int i = 0; i < excelds.Tables[0].Rows.Count; i++)
        {
            flag = false;
            string excelvalue = excelds.Tables[0].Rows[i]["商品名称"].ToString();
            for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
            {
                string value = ds.Tables[0].Rows[k]["商品名称"].ToString();
                if (value == excelvalue)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                // Row numbers are 1-based and joined with a full-width comma. If rows 0 and 3
                // fail, this gives "1，4，", and the trailing comma is cut below.
                noCompare = noCompare + (i + 1).ToString() + "，";
            }
        }

        if (noCompare != "")
        {
            noCompare = noCompare.Substring(0, noCompare.Length - 1);
        }
        if (noCompare != "")
        {
            str_Error = "第" + noCompare + "行有错，导入商品不存在，请查看输入是否有误。";
            throw new Exception(str_Error);
        }

    }

    #endregion
}
