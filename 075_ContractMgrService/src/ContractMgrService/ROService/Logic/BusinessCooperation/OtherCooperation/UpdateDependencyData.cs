/*
 * Sets the approval flag on records of dependent modules when a record of a controlling
 * ("suzerain") module is processed. The module's Signory value decides whether anything runs.
 * EMSuzerainRelationConfig then lists, for each dependent module, which source field's value is
 * matched against which dependent field. The dependent module's table name comes from
 * SysModuleList. The inherited paraList is cleared before every statement so that no parameter
 * from an earlier query reaches the next one.
 */
using System;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.Logic.BusinessCooperation.OtherCooperation
{
    /// <summary>
    /// 执行依赖数据更新
    /// </summary>
    public class UpdateDependencyData : DataAccessBase
    {
        /// <summary>
        /// 执行数据更新
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public bool ExecuteSuzDep(int funCode, string sourceID)
        {
            // Stays true when the module is not a suzerain or has no config rows; only a thrown
            // exception turns it false.
            bool success=true;
            try
            {
                paraList.Clear();
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=" + funCode);
                // Rows[0] throws when no SysModuleList row has this number, and the catch below
                // turns that into a false result.
                string sign = dataAccessIntf.GetDBDataSet(sql, paraList).Tables[0].Rows[0]["Signory"].ToString();
                if (sign.ToLower() == "suzerain")
                {
                    paraList.Clear();
                    string conSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMSuzerainRelationConfig", "SuzerainGNID=" + funCode);

                    DataSet configDs = dataAccessIntf.GetDBDataSet(conSql, paraList);
                    for (int i = 0; i < configDs.Tables[0].Rows.Count; i++)
                    {
                        string suzRelation = configDs.Tables[0].Rows[i]["SuzerainRelationFieldName"].ToString();
                        string depGnid = configDs.Tables[0].Rows[i]["DependencyGNID"].ToString();
                        string depRelation = configDs.Tables[0].Rows[i]["DependencyRelationFieldName"].ToString();

                        paraList.Clear();
                        FunIDQuery funIdQuery = new FunIDQuery();

                        string dataXml = "";
                        string errMsg = "";
                        funIdQuery.GetTableDataXml(funCode, sourceID, out dataXml, out errMsg);

                        DataSet funDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
                        
                        paraList.Clear();
                        string depSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@DepGNID");
                        paraList.Add("@DepGNID", depGnid);
                        DataSet depDs = dataAccessIntf.GetDBDataSet(depSql, paraList);
                        paraList.Clear();
                        paraList.Add("@checkresult", true);
                        // The match value is read from the first row of the source record's data:
                        // with suzRelation "X" holding "A", dependent rows whose depRelation
                        // column equals "A" are updated.
                        paraList.Add("@DependName", funDs.Tables[0].Rows[0][suzRelation].ToString());
                        string updateSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql(
                            depDs.Tables[0].Rows[0]["数据表名称"].ToString(), "审核标志=@checkresult",
                           depRelation + "=@DependName");
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success; 
        }
    }
}
