using System;
using RemObjects.SDK;


namespace ContractMgrService.ROService.ClientUIServer
{
    /// <summary>
    /// The enum crosses the remote boundary, so clients and server must agree on its members.
    /// </summary>
    [RemotableAttribute]
    public enum ResultType
    {
        /// <summary>
        /// Asks GetMasterAndDetailRecordSetSchemaXML for data XML.
        /// </summary>
        Xml,
        /// <summary>
        /// Asks for the XML schema instead of the data.
        /// </summary>
        XmlSchema
    }


    /// <summary>
    /// Form control methods return their serialized result through out strings.
    /// CreateFormControlXml takes openType in addition to the parameters of CreateFormControls.
    /// </summary>
    public interface IClientUIControlsService : IROService
    {

        /// <summary>
        /// controlState is the only non-string option. The remaining options are passed as strings.
        /// </summary>
        bool CreateFormControls(Int32 emgnid, String postId, String language, string ieVersion, string createType, String dataVindicateXml,
            Boolean controlState, out String serializedFormControls, out string errMsg);

        /// <summary>
        /// 根据GNID和岗位ID获取控件位置
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="postId"></param>
        /// <param name="controlPos"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetControlsPos(Int32 EMGNID,
                            out String controlPosXml, out string errMsg);


        /// <summary>
        /// 不使用XMLData combine，因此效率较好，可获取逻辑树
        /// 在使用XMLDtata combine时使用
        /// </summary>
        /// <param name="isGetLogicTree"></param>
        /// <param name="emgnid"></param>
        /// <param name="primaryKeyValue"></param>
        /// <param name="operState"></param>
        /// <param name="userId"></param>
        /// <param name="logicTreeXml"></param>
        /// <param name="mainRecordSetXml"></param>
        /// <param name="charactersXml"></param>
        /// <param name="detailRecordSetXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetMasterAndDetailRecordSetXML(Int32 EMGNID, Object keyFieldValue, String operState,
            string userId, out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg);


        /// <summary>
        /// keyFieldValue is an Object so that the key can be of any column type. ResultDataType
        /// chooses between data and schema output.
        /// </summary>
        bool GetMasterAndDetailRecordSetSchemaXML(Int32 EMGNID, Object keyFieldValue, String operState,
                         string userId, ResultType ResultDataType,
                         out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg);
        /// <summary>
        /// 增加一个创建XMl的接口
        /// </summary>
        /// <param name="emgnid"></param>
        /// <param name="postId"></param>
        /// <param name="openType"></param>
        /// <param name="language"></param>
        /// <param name="ieVersion"></param>
        /// <param name="createType"></param>
        /// <param name="dataVindicateXml"></param>
        /// <param name="controlState"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CreateFormControlXml(Int32 emgnid, String postId, String openType, String language, string ieVersion, string createType, String dataVindicateXml,
            Boolean controlState, out string serializedFormControls, out string errMsg);
    }
}
