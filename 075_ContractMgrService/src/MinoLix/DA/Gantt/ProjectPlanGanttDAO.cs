/*
 * Loads the three data sets behind a project node-plan Gantt view for one node plan ID. They are
 * the plan rows, its detail rows and its task assignment rows, each from its own table filtered on
 * 节点计划编号. Each query gets its own adapter and command, fills a new DataSet and converts it to XML
 * in its own out string. An error at any step sets ErrMsg and returns false, and out strings
 * filled before the failure keep their XML.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;

namespace MinoLix.DA.Gantt
{
    class ProjectPlanGanttDAO : DAOBase
    {
        public bool GetGanttDS(string NodePlanID,out string pDataXml, out string pdDataXml,out string paDataXml, out string ErrMsg)
        {
            bool t_ret = false;
            pDataXml = "";
            pdDataXml = "";
            paDataXml = "";
            ErrMsg = "";
            try
            {
                string SelProjectPlanSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "项目节点计划表", "节点计划编号=@NodePlanID");

                DbDataAdapter da = DataAccess.GetDBDataAdapter();
                ParamList.Clear();
                // The single @NodePlanID list is built once and reused by all three commands, so
                // it must not be cleared between them.
                ParamList.Add("@NodePlanID", NodePlanID);

                DataSet projectPlanDS = new DataSet();

                DbCommand sqlCmd = DataAccess.GetDbCommand(SelProjectPlanSql,ParamList);
                da.SelectCommand = sqlCmd;
                da.Fill(projectPlanDS);

                pDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(projectPlanDS);


                DataSet projectPlanDetailDS = new DataSet();
                string SelProjectPlanDetailSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "项目节点计划细节表", "节点计划编号=@NodePlanID");
                DbDataAdapter pda = DataAccess.GetDBDataAdapter();
                // Same table filter and same parameter list as the first query, now against the
                // detail table.
                DbCommand sqlCmd2 = DataAccess.GetDbCommand(SelProjectPlanDetailSql, ParamList);
                pda.SelectCommand = sqlCmd2;
                pda.Fill(projectPlanDetailDS);

                pdDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(projectPlanDetailDS);

                DataSet projectAssignedDS = new DataSet();
                string strSelAssigneds = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "项目任务执行表", "节点计划编号=@NodePlanID");
                DbDataAdapter da3 = DataAccess.GetDBDataAdapter();
                DbCommand dataCmd3 = DataAccess.GetDbCommand(strSelAssigneds, ParamList);
                da3.SelectCommand = dataCmd3;
                da3.Fill(projectAssignedDS);
                paDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(projectAssignedDS);

                t_ret = true;

            }
            catch (Exception ex)
            {
                // Only the exception message is returned; nothing is logged here.
                ErrMsg = ex.Message;
                t_ret = false;
            }
            return t_ret;
        }
    }
}
