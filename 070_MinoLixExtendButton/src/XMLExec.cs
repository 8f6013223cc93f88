/*
 * Decides whether an extended button may run by checking that the current bill meets the
 * configured XML condition. Judge turns ConditionXml into a WHERE fragment with XMLOp, then looks
 * up the module's table and key field in SysModuleList by function number. It selects the bill by
 * its key under that fragment and returns true only when a row comes back.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// XML扩展按钮条件
    /// </summary>
    public class XMLExec : DAOBase,IExtendButtonExecJudge
    {
        #region IExtendButtonExecJudge 成员

        public bool Judge(ExtendButtonExecParam param)
        {
            try
            {
                //1.生成XML对应的查询语句
                XMLOp xop = new XMLOp();
                // An empty or missing ConditionXml yields an empty filter, and the WHERE clause then
                // tests the key alone.
                string conditionStr = xop.Generator(param.ConditionXml);
                //2.查询对应的是模块还是表
                string moduleInfoSql = SqlUtil.GetSelSql("[数据表名称],[关键字段名称]", "SysModuleList", "[功能编号]=@emgid");

                // ParamList is inherited state from DAOBase, so it is cleared before each query to
                // keep the previous query's parameters out.
                ParamList.Clear();
                ParamList.Add("@emgid", param.Emgnid);
                DataSet moduleInfoDs = DataAccess.GetDBDataSet(moduleInfoSql, ParamList);

                if (DataSetUtil.IsNullOrEmpty(moduleInfoDs))
                    return false;
                string moduleTableName = moduleInfoDs.Tables[0].Rows[0]["数据表名称"].ToString();
                string keyName = moduleInfoDs.Tables[0].Rows[0]["关键字段名称"].ToString();
                //3.拼接对应Sql语句
                string moduleSqlWhere = keyName + "=@keyName" + (conditionStr == "" ? "" : " and (" + conditionStr + ")");
                string objectSql = SqlUtil.GetSelSql(keyName, moduleTableName, moduleSqlWhere);
                //4.模块对应的对象条件语句，如：
                //SELECT 标识字段名 FROM 模块关联表 WHERE 标识字段=@标识  AND 对应字段名=‘**’ 
                ParamList.Clear();
                ParamList.Add("@keyName", param.SourceID);
                DataSet checkDs = DataAccess.GetDBDataSet(objectSql, ParamList);
                return !(DataSetUtil.IsNullOrEmpty(checkDs));
            }
            catch
            {
                // Any exception above, such as malformed XML or a failed query, is replaced by
                // this one without being attached as its inner exception.
                throw new Exception("扩展按钮XML验证条件配置错误");
            }
        }

        #endregion

    }
}
