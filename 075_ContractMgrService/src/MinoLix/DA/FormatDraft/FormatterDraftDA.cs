/*
 * Reads contract-template and contract-draft data used in draft formatting, each method returning
 * one DataSet from a single SELECT. Every method builds its SQL through SqlUtil.GetSelSql, resets
 * the ParamList it inherits, binds its key values, then runs the query through DaoService or
 * DataAccess. Because all methods of an instance share ParamList, each call clears it before
 * adding its own parameters. The filter values travel as bound parameters rather than being
 * spliced into the SQL text.
 */
using System.Data;
using System.Runtime.CompilerServices;

using MinoLix.Util.Str;

namespace MinoLix.DA.FormatDraft
{
  /// <summary>
  /// Declares no fields of its own; the parameter list and data services it uses come from DAOBase.
  /// </summary>
  public class FormatterDraftDA : DAOBase
  {
    #region 构造函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FormatterDraftDA()
    {
    }
    #endregion

    #region 带参方法

    /// <summary>
    /// 获取款式视图
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetModelStyleDs(string contractModelId)
    {
      string sql = SqlUtil.GetSelSql("*","格式化合同草案模板样式视图","合同模板编号=@contractModelId");
      // Clearing first drops parameters left by the previous call on this instance, so only
      // @contractModelId is bound to this query.
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 取得合同草案视图中合同草案编号=@contractDraftID的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetFillVariableDS(string contractDraftID)
    {
      string sql = SqlUtil.GetSelSql("*","合同草案视图","合同草案编号=@contractDraftID");
      ParamList.Clear();
      ParamList.Add("@contractDraftID",contractDraftID);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 取得合同草稿模板条款表中合同模板编号为@contractModelId的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetItemDS(string contractModelId)
    {
      // Unlike GetModelStyleDs and GetVariableDS, this passes 序号 as a fourth argument to
      // GetSelSql, so the clause rows can follow that column.
      string sql = SqlUtil.GetSelSql("*","格式化合同模板条款表", "合同模板编号=@contractModelId","序号");
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 取得格式化模板条款段表中合同模板编号等于@contractModelId的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetItemPartDS(string contractModelId)
    {
      string sql = SqlUtil.GetSelSql("*","格式化合同模板条款段表", "合同模板编号=@contractModelId","排序编号");
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 获取格式化模板条款变量表中合同模板编号等于@contractModelId的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetVariableDS(string contractModelId)
    {
      string sql = SqlUtil.GetSelSql("*","格式化模板条款变量表", "合同模板编号=@contractModelId");
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 取得合同草案商品细节表中合同草案编号等于@contractDraftID的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetContractDraftWareDS(string contractDraftID)
    {      
      string sql = SqlUtil.GetSelSql("*","合同草案商品细节表", "合同草案编号=@contractDraftID");
      ParamList.Clear();
      ParamList.Add("@contractDraftID",contractDraftID);
      return DaoService.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 取得格式化合同草案编号规则视图中合同模板编号等于@contractModelId的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetContractDraftNumberRuleDS(string contractModelId)
    {
      string sql = SqlUtil.GetSelSql("*","格式化合同草案编号规则视图", "合同模板编号=@contractModelId");
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      return DaoService.GetDBDataSet(sql,ParamList);
    }


    /// <summary>
    /// 取得格式化合同模板表中合同模板编号等于@contractModelId的记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetTemplateDSById(string contractModelId)
    {
      DataSet ds = new DataSet();
      // Lists the columns instead of using *, so the result carries the template's identity,
      // flags, dates and page layout (orientation, margins, header and footer distance, paper
      // size) and nothing else.
      string sql = SqlUtil.GetSelSql(" 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,纸张类型, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance,PaperWidth,PaperHeight","格式化合同模板表", "合同模板编号=@contractModelId");
      ParamList.Clear();
      ParamList.Add("@contractModelId",contractModelId);
      ds = DaoService.GetDBDataSet(CommandType.Text,sql,ParamList);

      return ds;
    }

    /// <summary>
    /// 根据SourceGNID和SourceKeyVal取得模板变量表中一条记录
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetEMFromatTemplateVariablePacket(int SourceGNID,object SourceKeyVal)
    {
      DataSet ds = new DataSet();
      string sql = SqlUtil.GetSelSql("*","EMFromatTemplateVariablePacket", "SourceGNID=@SourceGNID and SourceKeyVal=@SourceKeyVal");
      ParamList.Clear();
      ParamList.Add("@SourceGNID",SourceGNID);
      // SourceKeyVal is typed object, so the bound value is whatever key the caller passes, such
      // as an int or a string.
      ParamList.Add("@SourceKeyVal",SourceKeyVal);
      // SchemaType.Mapped is the System.Data option that applies existing table and column
      // mappings when the schema is loaded with the rows.
      ds = DaoService.GetDBDataSetWithSchema(sql,ParamList,SchemaType.Mapped);
      
      return ds;
    }
    
    /// <summary>
    /// 根据GNID取得模块列表中的一条记录
    /// </summary>
    /// <param name="GNID">功能编号</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetSysModuleListByGNID(int GNID)
    {
      DataSet ds = new DataSet();
      // Returns the function's names in English, Chinese and FanTi along with the view, table and
      // key-field names recorded for it.
      string sql = SqlUtil.GetSelSql("功能编号,功能名称,English,Chinese,FanTi,菜单名称,执行模式,数据视图名称,数据表名称,关键字段名称","SysModuleList", "功能编号=@GNID");
      ParamList.Clear();
      ParamList.Add("@GNID",GNID);
      ds = DaoService.GetDBDataSet(CommandType.Text,sql,ParamList);
      return ds;
    }
   
    
    /// <summary>
    /// 获取公司信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetCompanyInfor()
    {
      // No filter is passed, so the query is not narrowed to any key.
      string selectSQL = SqlUtil.GetSelSql("*", "公司信息表");
      // Cleared even though this query binds nothing, so values from an earlier call on this
      // instance are not sent along.
      ParamList.Clear();
      DataSet ds = new DataSet();
      // Goes through DataAccess rather than DaoService, loading the schema in SchemaType.Mapped
      // mode as GetEMFromatTemplateVariablePacket does.
      ds = DataAccess.GetDBDataSetWithSchema(selectSQL, ParamList,SchemaType.Mapped);
      return ds;
    }
    #endregion
  }
}
