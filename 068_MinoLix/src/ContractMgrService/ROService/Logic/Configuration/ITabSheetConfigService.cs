using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.Logic.Configuration
{
   /// <summary>
   /// Tab sheet configuration for each function code. Tabs are identified both by a string ID and
   /// by a tabSheetID mark.
   /// </summary>
   public interface ITabSheetConfigService : RemObjects.SDK.IROService
    {
       /// <summary>
       /// 获取标签标题
       /// </summary>
       /// <param name="funID">功能代号</param>
       /// <param name="language"> 语言</param>
       /// <param name="dataXml">返回结果数据集</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
        bool GetTabCaption(int funID, string language, out string dataXml, out string errMsg);
       /// <summary>
       /// 时候存在某一标签，如果存在给出标签的ID值
       /// </summary>
       /// <param name="funID">功能代号</param>
       /// <param name="tabSheetType">标签所在区域</param>
       /// <param name="tabSheetID">标签标识</param>
       /// <param name="ID">标签的ID值</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool GetTabSheetID(int funID, string tabSheetType, string tabSheetID, out string ID, out string errMsg);
       /// <summary>
       /// 插入标签
       /// </summary>
       /// <param name="dataXml">插入的标签信息</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool InsertTablSheet(string dataXml, out string errMsg);
       /// <summary>
       /// 更新标签
       /// </summary>
       /// <param name="ID">标签ID</param>
       /// <param name="dataXml">更新的标签信息</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool UpdateTabSheet(string ID, string dataXml, out string errMsg);

       /// <summary>
       /// 根据标签ID获取当前标签标识和所用表名称，主要用于查找当前标签下对应的UIID
       /// </summary>
       /// <param name="ID">标签ID</param>
       /// <param name="dataXml">返回数据集，包含FunID和所用表名称</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool GetTabSheetIDAndGNID(string ID, out string dataXml, out string errMsg);

       /// <summary>
       /// 根据标签的标识获取布局对应的UIID
       /// </summary>
       /// <param name="funID">功能代号</param>
       /// <param name="tabSheetID">标签标识</param>
       /// <param name="dataXml">LayOUIID值</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool GetInputUIID(int funID, string tabSheetID, out string dataXml, out string errMsg);
       /// <summary>
       /// 删除某一标签时需要同将标签下配置的信息一并删除
       /// </summary>
       /// <param name="ID">标签ID</param>
       /// <param name="errMsg">错误信息</param>
       /// <returns>bool</returns>
       bool DeleteTabSheet(string ID, out string errMsg);

       /// <summary>
       /// 获取特殊标识信息
       /// </summary>
       /// <param name="ID"></param>
       /// <param name="outXml"></param>
       /// <param name="errMsg"></param>
       /// <returns></returns>
       bool GetSpecialInfoByID(string ID, out string outXml, out string errMsg);
    }
}
