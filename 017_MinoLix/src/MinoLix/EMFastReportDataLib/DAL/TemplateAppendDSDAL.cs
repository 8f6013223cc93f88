/*
 * Reads appended-dataset settings for report templates and fetches the extra data they describe.
 * Each method builds a SELECT through SqlUtil.GetSelSql and runs it through the inherited
 * dataAccess.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
	 

namespace MinoLix.EMFastReportDataLib.DAL
{
	/// <summary>
	/// 报表附加数据集设计器数据层
	/// </summary>
	 public class TemplateAppendDSDAL: FRDataAccessBase
	{
		  public TemplateAppendDSDAL()
        {
        }
		
		 /// <summary>
        /// 取报表附加数据集设计信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetTemplateAppendDSConfig(string strTemplateID)
        {
            // Rows for one template come back ordered by ID.
            string strSelSql = SqlUtil.GetSelSql("*","EMReportTemplateAppendDSConfig","TemplateId=@TemplateId","ID");
            ParamList.Clear();
            ParamList.Add("@TemplateId", strTemplateID);

            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }
		
        /// <summary>
        /// 取附加数据，需要传入表名和条件，WHere不要加Where关键字
        /// </summary>
        /// <param name="strSearchTableName">表名</param>
        /// <param name="strWhere">条件,Where不要加Where关键字</param>
        /// <returns>返回数据集</returns>
        public DataSet GetAppendDS(string strSearchTableName, string strWhere)
        {
            string strSelSql = SqlUtil.GetSelSql("*", strSearchTableName, strWhere);
            // No parameters are bound after clearing, so the condition text in strWhere must be
            // complete by itself.
            ParamList.Clear();
          
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        } 

	}
}
