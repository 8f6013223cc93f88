/*
 * A business layer for report templates that hands each call to a newly created EMFastReportDAL
 * and returns its result and out values unchanged.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.EMData;


public class EMFastReportBLL
{
    public EMFastReportBLL()
    {
    }

    public bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type, out string dataXml, out string errorMsg)
    {
        return new EMFastReportDAL().GetAssRptTemplateData(funId, comUseRpt, positionID, type, out dataXml, out errorMsg);
    }

    public byte[] GetReportTemplateStream(string reportTempateID)
    {
        return new EMFastReportDAL().GetReportTemplateStream(reportTempateID);
    }

    public DataSet GetReportTemplateConfig(string reportTempateID)
    {
        return new EMFastReportDAL().GetReportTemplateConfig(reportTempateID);
    }
}
