/*
 * Manages the EMReportTemplate rows that hold report designs. It creates a row for a function
 * menu, stores the serialized template bytes and reads them back, updates the name, audit flag and
 * post list, deletes rows, and lists templates by function and type. AddReportTemplateData numbers
 * each new row one past the highest 序号 of its function, through GetMaxNum and
 * GetReportTemplateDataByFunID. Most methods reuse the shared ParamList and clear it first. The 序号
 * lookup uses its own list, so it can run while an insert's parameters are still being gathered.
 */
using System; 
using System.Data; 
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DalraNix;
using MinoLix.DataBaseClient;
namespace FastReportDesign.DAL.ReportSave
{
    public class ReportTemplateOperatorData : FRDataAccessBase
    {
        /// <summary>
        /// 报表模板加载数据访问对象
        /// </summary>
        public ReportTemplateOperatorData()
            : base()
        {
        }
        
        
        /// <summary>
        /// 保存报表模板到库文件
        /// </summary>
        /// <param name="reporttempateID"></param>
        /// <param name="reportdata"></param>
        /// <returns></returns>
        public int  UpdateReportTemplateData(string reporttempateID, byte[] reportdata)
        {
            // The whole template is stored as one binary value in 报表模板. ReportDesignPage passes in
            // the bytes of a saved FastReport report, and GetReportTemplateStream reads the same
            // column back.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "报表模板=@template", "编号=@ID");
            ParamList.Clear();        
            ParamList.Add("@ID", reporttempateID);
            ParamList.Add("@template", reportdata);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql,ParamList);
        }

        /// <summary>
        /// 修改报表模板信息
        /// </summary>
        /// <param name="reporttempateID"></param>
        /// <param name="ReportName"></param>
        /// <param name="CommonReport"></param>
        /// <param name="ChangHe"></param>
        /// <returns></returns>
        public int UpdateReportTemplateData(string reporttempateID, string ReportName, bool CommonReport, string ChangHe)
        {
            // Only the name, the common-report flag and 出现场合 change; the template bytes, audit
            // flag and post lists keep their values.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "模板名称=@templateName,属于常用报表=@CommonReport,出现场合=@ChangHe", "编号=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", reporttempateID);
            ParamList.Add("@templateName", ReportName);
            ParamList.Add("@CommonReport", CommonReport);
            ParamList.Add("@ChangHe", ChangHe);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 功能菜单下保存报表模板
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sType"></param>
        /// <param name="ReportTemplate"></param>
        /// <param name="ReportName"></param>
        /// <param name="bChecked"></param>
        /// <param name="PageName"></param>
        /// <param name="CommonReport"></param>
        /// <param name="ChangHe"></param>
        /// <returns></returns>
        public int AddReportTemplateData(int funId, string sType, byte[] ReportTemplate, string ReportName, bool bChecked, string PageName, bool CommonReport, string ChangHe,out string gnid)
        {
            string strSql = SqlUtil.GetInsertsql("EMReportTemplate", "编号,功能编号,类型,模板名称,审核标志,页面名称,属于常用报表,序号,出现场合", "@ID,@FunId,@Type,@ReportName,@Checked,@PageName,@CommonReport,@Num,@ChangHe");
            ParamList.Clear();
            // A fresh GUID string becomes the primary key and is handed back through gnid. The
            // caller needs it to address this row later, for example with
            // UpdateReportTemplateData, since the insert does not write 报表模板.
            gnid = Guid.NewGuid().ToString();
            ParamList.Add("@ID", gnid);
            ParamList.Add("@FunId", funId);
            ParamList.Add("@Type", sType);
            ParamList.Add("@ReportName", ReportName);
            ParamList.Add("@Checked", bChecked);
            ParamList.Add("@PageName", PageName);
            ParamList.Add("@CommonReport", CommonReport);
            // ParamList already holds the insert values at this point, so GetMaxNum must not clear
            // it. Example: if the function's templates have 序号 1, 2 and 5, the new row gets 6.
            int num = GetMaxNum(funId);
            ParamList.Add("@Num", num);
            ParamList.Add("@ChangHe", ChangHe);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 获取某个功能菜单的报表序号
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        private int GetMaxNum(int funId)
        {
            // The first template of a function is numbered 1.
            int sn = 1;
            DataSet dt = GetReportTemplateDataByFunID(funId);
            if (!DataSetUtil.IsEmptyRows(dt))
            {
                // A max over no rows still returns one row holding NULL. A function with no
                // templates therefore skips int.Parse here and keeps 1.
                if (dt.Tables[0].Rows[0]["序号"] != DBNull.Value)
                {
                    sn = int.Parse(dt.Tables[0].Rows[0]["序号"].ToString()) + 1;
                }
            }     
            return sn;
        }

        /// <summary>
        /// 根据功能编号获取报表序号
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetReportTemplateDataByFunID(int funcId)
        {
            string strSql = SqlUtil.GetSelSql("max(序号) as 序号", "EMReportTemplate", "功能编号=@funcId");
            // A local parameter list is used instead of ParamList because AddReportTemplateData
            // calls this while it is still filling ParamList.
            EMParameterList paramList = new EMParameterList();
            paramList.Add("@funcId", funcId);
            return dataAccess.GetDBDataSet(strSql, paramList);
        }
         
        /// <summary>
        /// 删除报表模板
        /// </summary>
        /// <param name="reporttempateID">报表编号</param>
        public int DeleteReportTemplateData(string reporttempateID)
        {
            // Only the row with this 编号 is removed; rows in EMReportTemplateAppendDSConfig that
            // carry this template id are not touched here.
            string strSql = SqlUtil.GetDelsql("EMReportTemplate", "编号=@ID");
            ParamList.Clear(); 
            ParamList.Add("@ID", reporttempateID);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }
        /// <summary>
        /// 根据功能编号，类型名获取报表模板
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetReportTemplateData(int funcId, string sType)
        {
            // A row must match both the function number and the type to be returned.
            string strSql = SqlUtil.GetSelSql(null, "EMReportTemplate", "功能编号=@funcId and 类型=@Type", "序号");
            ParamList.Clear();
            ParamList.Add("@funcId", funcId);
            ParamList.Add("@Type", sType);
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }
         

        /// <summary>
        /// 根据主键获取报表模板流
        /// </summary>
        /// <param name="reportTempateID"></param>
        /// <returns></returns>
        public byte[] GetReportTemplateStream(string reportTempateID)
        {
            string sql = SqlUtil.GetSelSql("报表模板", "EMReportTemplate", "编号=@reportTempateID");
            ParamList.Clear();
            ParamList.Add("@reportTempateID", reportTempateID);
            // Only the first column of the first row is read. With no matching row, or a NULL
            // template, the method returns null, which LoadReportTemplate treats as no saved
            // design.
            DbDataReader reader = dataAccess.GetDBDataReader(CommandType.Text, sql, ParamList);
            byte[] bTemp = null;
            if (reader.Read() && reader[0]!=DBNull.Value)
            {
                bTemp= (byte[])reader[0];
            }
            // The reader is closed once the value has been taken out of it.
            reader.Close();
            return bTemp;
        }

        /// <summary>
        /// 修改报表可使用的岗位
        /// </summary>
        /// <param name="reportTempateID"></param>
        /// <param name="PostList"></param>
        /// <returns></returns>
        public int UpdateReportUsePost(string reportTempateID, string PostList)
        {
            // This writes the same 岗位编号列表 column as ReportUsePostDAL.UpdatePost.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "岗位编号列表=@PostList", "编号=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", reportTempateID);
            ParamList.Add("@PostList", PostList);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text,strSql, ParamList);  
        }

        /// <summary>
        /// 设置报表审核标志
        /// </summary>
        /// <param name="reportTempateID"></param>
        /// <param name="ischeck"></param>
        /// <returns></returns>
        public int UpdateCheckFlag(string reportTempateID, bool ischeck)
        {
            // Only 审核标志 changes; AddReportTemplateData sets the same flag when it creates the row.
            string strSql = SqlUtil.GetUpdatesql("EMReportTemplate", "审核标志=@Checked", "编号=@ID");
            ParamList.Clear(); 
            ParamList.Add("@ID", reportTempateID);
            ParamList.Add("@Checked", ischeck);
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
        }

        /// <summary>
        /// 获取报表模板配置信息
        /// </summary>
        /// <param name="reportTempateID"></param>
        /// <returns>编号,序号,模板名称,审核标志,页面名称,出现场合,类型,岗位编号列表,工作流节点名称列表,工作流节点编号列表,工作流岗位编号列表,工作流岗位名称列表</returns>
        public DataSet GetReportTemplateConfig(string reportTempateID)
        {
            DataSet ds = new DataSet();
            // The columns are listed one by one, so the template bytes in 报表模板 are not read along
            // with the configuration.
            string strSql = SqlUtil.GetSelSql("编号,序号,模板名称,审核标志,页面名称,出现场合,类型,岗位编号列表," +
                  "工作流节点名称列表,工作流节点编号列表,工作流岗位编号列表,工作流岗位名称列表",
                  "EMReportTemplate", "编号=@reportTempateID");
            ParamList.Clear();
            ParamList.Add("@reportTempateID", reportTempateID);
            ds = dataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }
    }
}
