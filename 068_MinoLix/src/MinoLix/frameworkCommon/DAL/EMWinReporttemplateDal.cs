/*
 * Finds print preview templates for a function and a position. It reads SysReportTemplate, or
 * EMReportTemplate for DotNet reports. RetrieveRptTemplatelistDS picks one of four private queries
 * by page type. Each query filters on function code and type, matches the position id as a
 * substring of 岗位编号列表 or takes rows where that column is null, and sorts by 序号. All queries share
 * the inherited ParamList and clear it before adding parameters, so calls on one instance must not
 * overlap.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.frameworkCommon.DAL
{
    /// <summary>
    /// 打印预览模板配置
    /// 暂时先保留原Delpi系统的模板Load方式
    /// </summary>
    public class EMWinReporttemplateDal : DAOBase
    {
        //定义常量
        private const string stroutfield = "编号,序号,模板名称,审核标志,页面名称,出现场合,类型";
        /// <summary>
        /// This is an instance field, not a constant. Once a DotNet request switches it, later
        /// calls on the same instance also read EMReportTemplate, even for Delphi.
        /// </summary>
        private string strTable = "SysReportTemplate";

        public EMWinReporttemplateDal()
        {
        }
        /// <summary>
        /// 获取相应模块打印预览模板信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="positionID">岗位编号</param>
        /// <param name="reporttype">页面类型</param>
        /// <param name="reptempds">模板信息</param>
        /// <param name="reportType">报表类型（Delphi/DotNet）</param>
        /// <returns></returns>
        public bool RetrieveRptTemplatelistDS(int funId, string positionID, string reporttype, out DataSet reptempds, string reportType = "Delphi")
        {
            reptempds = null;
            bool flag = false;
            // The comparison ignores case, so both dotnet and DotNet switch the table.
            if (reportType.ToUpper() == "DOTNET")
            {
                strTable = "EMReportTemplate";
            }
            try
            {
                switch (reporttype)
                {
                    case "FreeWorkFlowRecord":
                        reptempds = RetrieveFreewfTemplate(funId, positionID, reporttype);
                        break;
                    case "MainControl":
                        reptempds = RetrieveGridTemplate(funId, positionID, reporttype);
                        break;
                    case "SingleRecord":
                        reptempds = RetrieveBillTemplate(funId, positionID, reporttype);
                        break;
                    case "FixedWorkFlow":
                    case "BranchWorkFlow":
                        reptempds = RetrieveFixedwfTemplate(funId, positionID, reporttype);
                        break;
                    // An unknown page type returns true with a null data set.
                    default:
                        reptempds = null;
                        break;
                }
                flag = true;
            }
            catch (System.Exception ex)
            {
                flag = false;
                throw new System.Exception(ex.Message);
            }
            return flag;
        }
        /// <summary>
        /// 获取自由流程打印预览模板信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="positionID">岗位编号</param>
        /// <param name="type">类型</param>
        private DataSet RetrieveFreewfTemplate(int funId, string positionID, string type)
        {
            // Rows with a null position list apply to every position. For position 12 the pattern
            // is %12%.
            string whereStr = "功能编号=@funid and 类型=@type and (岗位编号列表 like @postid or 岗位编号列表 is null)";
            string strSql = SqlUtil.GetSelSql(stroutfield, strTable, whereStr, "序号");
            ParamList.Clear();
            ParamList.Add("@funid", funId);
            ParamList.Add("@type", type);
            ParamList.Add("@postid", "%" + positionID + "%");

            return this.DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 获取固定、分支流程打印预览模板信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="positionID">岗位编号</param>
        /// <param name="type">类型</param>
        private DataSet RetrieveFixedwfTemplate(int funId, string positionID, string type)
        {
            // Fixed and branch workflow pages also list the free-workflow templates.
            string whereStr = "功能编号=@funid and (类型=@type or 类型=@fwftype ) and (岗位编号列表 like @postid or 岗位编号列表 is null)";
            string strSql = SqlUtil.GetSelSql(stroutfield, strTable, whereStr, "序号");
            ParamList.Clear();
            ParamList.Add("@funid", funId);
            ParamList.Add("@type", type);
            ParamList.Add("@fwftype", "FreeWorkFlowRecord");
            ParamList.Add("@postid", "%" + positionID + "%");

            return this.DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 获取Bill型页面打印预览模板信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="positionID">岗位编号</param>
        /// <param name="type">类型</param>
        private DataSet RetrieveBillTemplate(int funId, string positionID, string type)
        {
            // Bill pages also list grid templates, but only those whose 出现场合 is 单据页面.
            string whereStr = "功能编号=@funid and (类型=@type or (类型=@fwftype and 出现场合=@place) ) and (岗位编号列表 like @postid or 岗位编号列表 is null)";
            string strSql = SqlUtil.GetSelSql(stroutfield, strTable, whereStr, "序号");
            ParamList.Clear();
            ParamList.Add("@funid", funId);
            ParamList.Add("@type", type);
            ParamList.Add("@fwftype", "MainControl");
            ParamList.Add("@place", "单据页面");
            ParamList.Add("@postid", "%" + positionID + "%");

            return DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 获取Grid页面打印预览模板信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="positionID">岗位编号</param>
        /// <param name="type">类型</param>
        private DataSet RetrieveGridTemplate(int funId, string positionID, string type)
        {
            // Grid pages take only templates of their own type.
            string whereStr = "功能编号=@funid and 类型=@type  and (岗位编号列表 like @postid or 岗位编号列表 is null)";
            string strSql = SqlUtil.GetSelSql(stroutfield, strTable, whereStr, "序号");

            ParamList.Clear();
            ParamList.Add("@funid", funId);
            ParamList.Add("@type", type);
            ParamList.Add("@postid", "%" + positionID + "%");

            return DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
        }
    }
}
