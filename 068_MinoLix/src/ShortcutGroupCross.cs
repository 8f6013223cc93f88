/*
 * Reads grouping and pivot configuration rows through the DAOBase data service. Each method clears
 * the shared ParamList, adds its named parameters, runs a select built by SqlUtil.GetSelSql, and
 * returns the resulting DataSet. On any exception it logs through ExceptionHandler and returns an
 * empty DataSet, so callers cannot tell a failure apart from having no matching rows.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using System.Data.SqlClient;

public class ShortcutGroupCross : DAOBase
{
    /// <summary>
    /// 根据code编号取得相应配置数据集
    /// </summary>
    /// <param name="Code"></param> 编号
    /// <returns></returns>
    public DataSet GetGroupMethodForCode(string Code)
    {
        DataSet dataSet = new DataSet();
        // Selects every column of the config row whose 编号 equals Code.
        string sqlText = SqlUtil.GetSelSql("*", "EMCommonGroupConfig", "编号=@Code");
        //清理
        this.ParamList.Clear();
        // ParamList belongs to the instance, so it is cleared first to drop parameters left over
        // from an earlier call.
        this.ParamList.Add("@Code", Code);
        try
        {
            //执行SQL
            dataSet = DaoService.GetDBDataSetWithSchema(sqlText
                , this.ParamList, SchemaType.Mapped);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
        }
        return dataSet;
    }
    /// <summary>
    /// 根据userId和viewName获取配置对应记录
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="viewName"></param>
    /// <returns></returns>
    public DataSet GetGroupMethodForUserId(string userId, string viewName)
    {
        // Returns rows owned by userId or marked public for the given table or view, ordered by
        // EMSort.
        string sqlText = SqlUtil.GetSelSql("编号,方案名称,公开标志,说明,责任人编号,常用标志", "EMCommonGroupConfig", "(责任人编号=@userId  or 公开标志=@PubSign) and 执行表或视图名称=@viewName", "EMSort");
        //清理
        this.ParamList.Clear();
        this.ParamList.Add("@userId", userId);
        // A 公开标志 value of 1 marks a shared configuration that every user can see.
        this.ParamList.Add("@PubSign", 1);
        this.ParamList.Add("@viewName", viewName);
        DataSet dataSet = new DataSet();
        try
        {
            //执行SQL
            dataSet = DaoService.GetDBDataSetWithSchema(sqlText
                , this.ParamList, SchemaType.Mapped);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
        }
        return dataSet;
    }
     /// <summary>
    /// 用于跨表统计中项目配置列表的获取
    /// </summary>
    /// <param name="funCode">节点编号,功能编号</param>
    /// <param name="userID">责任人编号</param>
    /// <returns></returns>
    /// <remarks>该方法获取相应权限下的某个节点的配置；只有当选择有公开配置后才有权利访问公开配置</remarks>
    public DataSet GetAcrossCollectProjectList(string funCode, string userID)
    {
        DataSet dataSet = new DataSet();
        try
        {
            //SQL
            string sqlText = SqlUtil.GetSelSql("编号,方案名称,公开标志,X轴数据字段,Y轴数据字段,计算字段,说明,责任人编号,常用标志"
              , "EMCommonPivotConfig", "(功能编号=@funId and 责任人编号=@userId) or (功能编号=@funId and 公开标志=@Sign)", "EMSort");
            //清理
            this.ParamList.Clear();
            //添加参数
            this.ParamList.Add("@funId", funCode);
            // Both halves of the where clause require 功能编号 to match funCode; a row then qualifies
            // if the user owns it or its 公开标志 is 1.
            this.ParamList.Add("@userId", userID);
            this.ParamList.Add("@Sign", 1);
            //获取结果集
            dataSet = this.DaoService.GetDBDataSetWithSchema(sqlText, ParamList, SchemaType.Mapped);
        }
        catch (Exception ex)
        {
            //记录日志
            ExceptionHandler.GetMessageAndLogByException(ex);
            // 此处不需要再引发异常了，因为EMTable组件并没有使用ExceptionHander
        }
        // Stays an empty DataSet when the query threw, because the exception is logged and not
        // rethrown.
        return dataSet;
    }
}
