/*
 * Writes workflow and search configuration for report templates. One method stores node lists on
 * an existing EMReportTemplate row. The other inserts a search-connection record into
 * EMReportTemplateAppendDSConfig, keyed by the template id. Both build their SQL through SqlUtil
 * and send values as named parameters through the shared ParamList, which each method clears
 * first.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DalraNix;

namespace FastReportDesign.DAL.ReportSave
{
    public class EMReportTemplate : FRDataAccessBase
    {
        /// <summary>
        /// 报表模板数据访问对象
        /// </summary>
        public EMReportTemplate()
            : base()
        {
        }
        /// <summary>
        /// 根据报表模板编号更新报表模板的节点列表、节点名列表、岗位列表和岗位名列表字段
        /// </summary>
        /// <param name="strTempID">报表模板编号</param>
        /// <param name="nodeIDList">节点列表</param>
        /// <param name="nodeNameList">节点名称列表</param> 
        public void UpdataWFReportNodeConfig(string strTempID, string nodeIDList, string nodeNameList)
        {           
            // The same two parameters fill both the node columns and the workflow post columns.
            // After this call 工作流岗位编号列表 equals 工作流节点编号列表, the two name lists match, and whatever
            // UpdateTempPost stored there is replaced.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "工作流节点编号列表=@nodeIDList,工作流节点名称列表=@nodeNameList,工作流岗位编号列表=@nodeIDList,工作流岗位名称列表=@nodeNameList", "编号=@strTempID");
            ParamList.Clear();
            ParamList.Add("@nodeIDList", nodeIDList);
            ParamList.Add("@nodeNameList", nodeNameList);
            ParamList.Add("@strTempID", strTempID);
            dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 保存报表模板搜索连接配置
        /// </summary>
        /// <param name="templateId">报表模板编号</param>
        /// <param name="searchTableName">报表模板数据集主表名</param>
        /// <param name="searchDataMapXml">报表模板数据集主表的MAP配置XML</param>
        /// <param name="strAppendSearchXml">连接搜索XML语法</param>
        /// <param name="strAppendDSName">连接搜索后的数据集名称</param>
        public void SaveTemplateAppendDSConfig(string templateId, string searchTableName, string searchDataMapXml, string strAppendSearchXml, string strAppendDSName)
        {
            // Each call inserts a new row, and nothing here removes an earlier row for the same
            // template.
            string strSql = SqlUtil.GetInsertsql("EMReportTemplateAppendDSConfig", "TemplateId, SearchTableName,SearchDataMapXml,AppendSearchXml,AppendDSName", "@TemplateId,@SearchTableName,@SearchDataMapXml,@AppendSearchXml,@AppendDSName");
            ParamList.Clear();
            ParamList.Add("@TemplateId", templateId);
            ParamList.Add("@SearchTableName", searchTableName);
            ParamList.Add("@SearchDataMapXml", searchDataMapXml);
            ParamList.Add("@AppendSearchXml", strAppendSearchXml);
            ParamList.Add("@AppendDSName", strAppendDSName);
             
            dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }
    }
}
