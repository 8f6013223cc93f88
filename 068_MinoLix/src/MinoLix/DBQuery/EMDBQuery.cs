/*
 * Extends AccessROServer with two query methods that forward their arguments to the
 * multi-condition query and report services it exposes, returning those services' results
 * unchanged.
 */
using MinoLix.Util.Xml;

namespace MinoLix.DBQuery
{
    public class EMDBQuery : AccessROServer
    {
        public bool CreateControl(int EMgnid, string language, string userid, int currentpage, int colCount, out string controlXml, out int rowCount, out string ErrMsg)
        {
            // controlXml and rowCount come straight from the service.
            return this.MulConditionQuery().CreateControl(EMgnid, language, userid, currentpage, colCount, out controlXml, out rowCount, out  ErrMsg);
        }

        //获取辅助分析模板明细数据信息
        public bool GetAssRptTemplateData(int ifuncode, bool comuserrpt, string positionID, string stype, out string dataxml, out string errorMsg)
        {
            return GetReportServer().GetAssRptTemplateData(ifuncode, comuserrpt, positionID, stype, out dataxml, out errorMsg);
        }
    }
}
