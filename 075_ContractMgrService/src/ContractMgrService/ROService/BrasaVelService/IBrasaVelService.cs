/*
 * Remote service contract that turns a function ID, a schema ID and a search GUID into paged data,
 * a Binary report, template names or schema records; paired calls differ only by the ByAuthority
 * suffix.
 */
using System;
using RemObjects.SDK;
using MinoLix.DataBaseClient;
using RemObjects.SDK.Types;


namespace ContractMgrService.ROService.BrasaVelService
{
    public interface IBrasaVelService : IROService
    {
        /// <summary>
        /// currentPage is the requested page; pageCount is returned alongside dataXml and
        /// detailXml.
        /// </summary>
        bool DSTransformByAuthority(Int32 funId, Int32 schemaId, String searchGUID, Int32 currentPage, out string dataXml, out string detailXml,
            out Int32 pageCount, out string errMsg);


        bool DSTransform(Int32 funId, Int32 schemaId, String searchGUID,Int32 currentPage, out string dataXml, out string detailXml, 
            out Int32 pageCount, out string errMsg);

        /// <summary>
        /// The report comes back as a RemObjects Binary, chosen by templateName.
        /// </summary>
        bool GetTransformReport(Int32 funId, Int32 schemaId, String searchGUID,  String templateName,out Binary xlsData, out string errMsg);

        bool GetTransformReportByAuthority(Int32 funId, Int32 schemaId, String searchGUID, String templateName, out Binary xlsData, out string errMsg);

        /// <summary>
        /// Returns the names as its result instead of a bool, so errMsg is the only error channel
        /// in its signature.
        /// </summary>
        String GetTemplateNames(int funId,out String errMsg);

        /// <summary>
        /// 根据功能ID及UsePurpose获取模版记录
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="usePurpose"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSchemas(Int32 funID, string usePurpose, out string dataXml, out string errMsg);

    }

}
