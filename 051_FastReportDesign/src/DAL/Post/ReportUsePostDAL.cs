/*
 * Reads and writes the post lists stored on report templates, and lists the posts they can draw
 * from. GetPostAllData returns the number and name of each post whose 启用标志 is 1. GetReportUsePost
 * and UpdatePost read and write the 岗位编号列表 column of an EMReportTemplate row. GetReportTempPost
 * and UpdateTempPost do the same for the workflow post columns. Every method clears the shared
 * ParamList before adding its own parameters, so calls on one instance must not overlap.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using System.Data;
namespace FastReportDesign.DAL.Post
{
    public class ReportUsePostDAL:FRDataAccessBase
    {
        /// <summary>
        /// 岗位数据访问对象
        /// </summary>
        public ReportUsePostDAL()
            : base()
        {
        }
        /// <summary>
        /// 获取岗位列表，表名：岗位表
        /// </summary>
        /// <returns></returns>
        public DataSet GetPostAllData()
        {
            string strSql = SqlUtil.GetSelSql("岗位编号,岗位名称", "岗位表", "启用标志=1");
            // This query takes no parameters, but the list is still cleared so that values left by
            // an earlier call on this instance are not sent with it.
            ParamList.Clear();         
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }
        /// <summary>
        /// 获取报表可使用岗位
        /// </summary>
        /// <param name="reportTemplateId">报表模板编号</param>
        /// <returns></returns>
        public string GetReportUsePost(string reportTemplateId)
        {
            string PostIdList = "";
            string strSql1 = SqlUtil.GetSelSql("*", "EMReportTemplate", "编号=@code");
            ParamList.Clear();
            ParamList.Add("@code", reportTemplateId);
            DataSet ds1 = dataAccess.GetDBDataSet(strSql1, ParamList);                   
            // When no template has this 编号, or its list column is NULL, the caller gets an empty
            // string rather than null.
            if (!DataSetUtil.IsEmptyRows(ds1))
            {
                object obj = ds1.Tables[0].Rows[0]["岗位编号列表"];
                PostIdList = obj == DBNull.Value ? "" : obj.ToString();
            }
            else
            {
                PostIdList = "";
            }
            return PostIdList;
        }

        /// <summary>
        /// 修改报表模板的可使用岗位列表
        /// </summary>
        /// <param name="ReportTemplateId">报表模板编号</param>
        /// <param name="PostIdList">报表模板可使用岗位编号列表</param>
        public int UpdatePost(string ReportTemplateId, string PostIdList)
        {
            // The list is written as one string without checking its contents, and if no row
            // matches 编号 nothing changes.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "岗位编号列表=@postList", "编号=@code");
            ParamList.Clear();
            ParamList.Add("@postList", PostIdList);
            ParamList.Add("@code", ReportTemplateId);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 修改报表模板的可使用岗位列表
        /// </summary>
        /// <param name="ReportTemplateId"></param>
        /// <param name="PostIdList"></param>
        /// <param name="PostNameList"></param>
        /// <returns></returns>
        public int UpdateTempPost(string ReportTemplateId, string PostIdList, string PostNameList)
        {
            // The id list and the name list are written in one statement, so the two columns stay
            // in step, but GetReportTempPost reads back only the id list.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "工作流岗位编号列表=@postList,工作流岗位名称列表=@PostNameList", "编号=@code");
            ParamList.Clear();
            ParamList.Add("@postList", PostIdList);
            ParamList.Add("@PostNameList", PostNameList);
            ParamList.Add("@code", ReportTemplateId);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 获取报表可使用岗位
        /// </summary>
        /// <param name="reportTemplateId">报表模板编号</param>
        /// <returns></returns>
        public string GetReportTempPost(string ReportTemplateId)
        {
            string PostIdList = "";
            string strSql1 = SqlUtil.GetSelSql("工作流岗位编号列表", "EMReportTemplate", "编号=@code");
            ParamList.Clear();
            ParamList.Add("@code", ReportTemplateId);
            object obj = dataAccess.ExecuteScalar(System.Data.CommandType.Text, strSql1, ParamList);
            // Both null and DBNull become an empty string, which covers a missing row as well as
            // an empty column.
            PostIdList = obj == null || obj == DBNull.Value ? "" : obj.ToString();
            return PostIdList;
        }
    }
}
