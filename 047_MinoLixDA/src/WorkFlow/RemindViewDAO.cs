/*
 * Reads one user's reminders of a given type from 提醒信息视图. The view supplies display columns such
 * as the function name and the provider's name along with the reminder subject, content and date.
 */
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;

namespace MinoLix.DA.WorkFlow
{
    public class RemindViewDAO : DAOBase
    {

        /// <summary>
        /// 根据用户员工编号获得提醒数据集
        /// </summary>
        public DataSet GetDataSet( string userId, string remindType )
        {
            string strSQL = SqlUtil.GetSelSql("编号,提醒主题,功能名称,提醒内容,来源编号,提供人姓名,登记日期",
                                                "提醒信息视图", 
                                                "被提醒人编号=@userId AND 提醒类别=@remindType");
            this.ParamList.Clear();
            this.ParamList.Add("@userId", userId);
            this.ParamList.Add("@remindType", remindType);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }
    }
}
