/*
 * Reads and writes an employee's saved approval comments in 意见模板表 through the ParamList and
 * DaoService inherited from DAOBase, and the reads return the result data set as XML. Each method
 * clears ParamList before adding its own parameters, so values from an earlier call are never sent
 * with the next one. Because of that shared list, calls on one instance must not overlap.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 常用意见模板：每个员工自己的审批意见（编号、类别、审批意见）
    /// </summary>
    public class MindTemplate : DAOBase
    {
        private const string TableName = "意见模板表";

        /// <summary>
        /// 编号 is not part of the insert, so the table supplies it.
        /// </summary>
        public void AddMindTemplateData(string userID, string mindType, string mind)
        {
            ParamList.Clear();
            ParamList.Add("@员工编号", userID);
            ParamList.Add("@类别", mindType);
            ParamList.Add("@审批意见", mind);
            DaoService.ExecuteNonQuery(CommandType.Text, SqlUtil.GetInsertsql(TableName, "员工编号,类别,审批意见", "@员工编号,@类别,@审批意见"), ParamList);
        }

        /// <summary>
        /// 员工的全部意见模板（数据集XML）
        /// </summary>
        public string GetMindTemplateData(string userID)
        {
            ParamList.Clear();
            ParamList.Add("@员工编号", userID);
            // Rows come back ordered by 编号.
            return DSXmlConvertor.GetXmlFromDS(DaoService.GetDBDataSet(SqlUtil.GetSelSql("编号,类别,审批意见", TableName, "员工编号=@员工编号", "编号"), ParamList));
        }

        public void ModifyMindTemplateData(int mindId, string mindType, string mind)
        {
            ParamList.Clear();
            ParamList.Add("@编号", mindId);
            ParamList.Add("@类别", mindType);
            ParamList.Add("@审批意见", mind);
            DaoService.ExecuteNonQuery(CommandType.Text, SqlUtil.GetUpdatesql(TableName, "类别=@类别,审批意见=@审批意见", "编号=@编号"), ParamList);
        }

        public void DeleteMindTemplateData(int mindId)
        {
            ParamList.Clear();
            ParamList.Add("@编号", mindId);
            DaoService.ExecuteNonQuery(CommandType.Text, SqlUtil.GetDelsql(TableName, "编号=@编号"), ParamList);
        }

        /// <summary>
        /// 一条意见模板（数据集XML）
        /// </summary>
        public string GetDataSetByID(string mindID)
        {
            // Takes the id as a string, while ModifyMindTemplateData and DeleteMindTemplateData
            // take an int; the value is passed unchanged as the @编号 parameter.
            ParamList.Clear();
            ParamList.Add("@编号", mindID);
            return DSXmlConvertor.GetXmlFromDS(DaoService.GetDBDataSet(SqlUtil.GetSelSql("编号,类别,审批意见", TableName, "编号=@编号"), ParamList));
        }
    }
}
