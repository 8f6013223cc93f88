/*
 * Declares a RemObjects SDK service that opens reports of several kinds, returning the report
 * through PORepStr and errors through POerror. It also reads report template data for a function.
 */
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.ReportServer
{
    public interface IReportService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// Every open method takes AZip and reportType. Only the fixed workflow variant also takes
        /// AFixWFID, and only this one takes a guid.
        /// </summary>
        bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip,
            string guid, int reportType, out string PORepStr, out string POerror);

        bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int reportType,
            out string PORepStr, out string POerror);

        bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType,
            out string PORepStr, out string POerror);

        bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType,
            out string PORepStr, out string POerror);

        /// <summary>
        /// Unlike the open methods, this lookup names its outputs dataXml and errorMsg.
        /// </summary>
        bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type,
            out string dataXml, out string errorMsg);
    }
}
