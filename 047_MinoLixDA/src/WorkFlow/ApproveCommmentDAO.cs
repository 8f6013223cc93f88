/*
 * Keeps each user's stored approval comment phrases in 审批评语表, keyed by 编号. Users can read them by
 * owner or by id, update their category and text, or delete them. GetNullDataSet supplies the
 * table's empty column layout, which can be used to build new rows.
 */
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;

namespace MinoLix.DA.WorkFlow
{
    public class ApproveCommmentDAO : DAOBase
    {
        /// <summary>
        /// 根据用户ID获取审批评语
        /// </summary>
        public DataSet GetDataSetByUserID(string userID)
        {
            // Returns only the phrases owned by this user (责任人), sorted by 编号.
            string strSQL = SqlUtil.GetSelSql("编号,类别,审批意见", 
                                                "审批评语表",
                                                "责任人=@userID",
                                                "编号");
            this.ParamList.Add("@userID", userID);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        public DataSet GetNullDataSet()
        {
            // 1=2 is never true, so only the column layout comes back, with no rows.
            string strSQL = SqlUtil.GetSelSql("*", "审批评语表", "1=2");
            return this.DaoService.GetDBDataSet(strSQL, null);
        }

        /// <summary>
        /// Overwrites the category and text of one phrase by id. No row changes when the id is
        /// absent.
        /// </summary>
        public void UpdateData(int mindId, string mindType, string mind)
        {
            string strSQL = SqlUtil.GetUpdatesql("审批评语表",
                "类别=@mindType,审批意见=@mind",
                "编号=@mindId");
            this.ParamList.Clear();
            this.ParamList.Add("@mindType", mindType);
            this.ParamList.Add("@mind", mind);
            this.ParamList.Add("@mindId", mindId);
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        /// <summary>
        /// Deletes at most the phrase with this id; an unknown id deletes nothing.
        /// </summary>
        public void DeleteData(int mindId)
        {
            string strSQL = SqlUtil.GetDelsql("审批评语表", "编号=@mindId");
            this.ParamList.Clear();
            this.ParamList.Add("@mindId", mindId);
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        /// <summary>
        /// 根据标识获得审批评语的数据集合
        /// </summary>
        public DataSet GetDataSetByID(string mindID)
        {
            // The id is passed as text while UpdateData and DeleteData pass it as int; the
            // database compares it with 编号.
            string strSQL = SqlUtil.GetSelSql("编号,类别,审批意见",
                                                "审批评语表",
                                                "编号=@mindID",
                                                "编号");
            this.ParamList.Clear();
            this.ParamList.Add("@mindID", mindID);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }
    }
}
