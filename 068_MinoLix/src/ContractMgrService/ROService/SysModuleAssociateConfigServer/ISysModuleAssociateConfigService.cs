/*
 * Declares a RemObjects SDK service that maintains links between system modules. It adds, deletes
 * and reorders relationships, and reads them back by main function, mode, operator or id. It also
 * reads menus, table schemas and multi-reference configuration.
 */
using RemObjects.SDK.Server.Internal;
using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    public interface ISysModuleAssociateConfigService : RemObjects.SDK.IROService
    {
      
       bool UpdateRelationSort(string dataXml, out string errMsg);

       bool DeleteRelation(string relationshipId, out string errMsg);

       /// <summary>
       /// AddRelationship receives every value as a string, including the codes and modes that the
       /// lookup methods below take as int, such as mainPageMode.
       /// </summary>
       bool AddRelationship(string mainFunCode, string relationFunCode,
            string relationMode, string mainFieldName, string relationFieldName, 
            string mainPageMode, string relationOperator, out string errMsg);

       bool GetRealtionshipFunName(string operatorMode,out string dataXml, out string errMsg);

       bool GetEMSysModuleDetailConfig(int mainFuncCode,out string dataXml, out string errMsg);

       bool GetTableSchema(string dataViewName, out string dataXml, out string errMsg);

       /// <summary>
       /// Here mainFuncCode is a string, whereas GetEMSysModuleDetailConfig takes it as an int.
       /// </summary>
       bool GetRelationshipContent(string mainFuncCode, out string dataXml, out string errMsg);

       /// <summary>
       /// GetMenu lists errMsg before dataXml, the reverse of every other method here, so callers
       /// must pass the two out arguments in that order.
       /// </summary>
       bool GetMenu(out string errMsg, out string dataXml);
       bool GetRelationByMode(int funId, int mainPageMode, string relateMode,
           out string dataXml, out string errMsg);
        /// <summary>
        /// relateOperator is an int here, while GetRelationByMode takes its relateMode as a string.
        /// </summary>
        bool GetRelationByOperator(int mainFunId, int mainPageMode, int relateOperator, out string dataXml, out string errMsg);

        bool GetRelationAddFunName(out string dataXml, out string errMsg);
       /// <summary>
       /// 单据关联模块多张单据参照配置
       /// </summary>
       /// <param name="masterTableGNID"></param>
       /// <param name="detailTableGNID"></param>
       /// <param name="dataXml"></param>
       /// <param name="errMsg"></param>
       /// <returns></returns>
       bool GetMultiRefConfig(int masterTableGNID, int detailTableGNID, out string dataXml, out string errMsg);

       /// <summary>
       /// 根据id获取一条模块关联配置信息
       /// </summary>
       /// <param name="ID"></param>
       /// <param name="dataXml"></param>
       /// <param name="errMsg"></param>
       /// <returns></returns>
       bool GetRelationByID(string ID, out string dataXml, out string errMsg);
    }

}
