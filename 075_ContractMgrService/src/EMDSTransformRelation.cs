using System;

/// <summary>
/// Describes one dynamic result column. Status records which constructor built it, from 1 to 4, and
/// tells which of the other fields are filled.
/// </summary>
public class EMDSTransformRelation
{
    #region 所有成员

    /// <summary>
    /// 动态列的对应的GNID
    /// </summary>
    private int _RelativeGNID;

    /// <summary>
    /// 过滤条件
    /// </summary>
    private string _RelativeSelector;

    /// <summary>
    /// 动态列的计算运算符
    /// </summary>
    private string _Operation;

    /// <summary>
    /// 结果集动态列的字段名
    /// </summary>
    private string _ResultColName;

    /// <summary>
    /// 结果集动态列的字段类型
    /// </summary>
    private string _ResultColType;

    /// <summary>
    /// 关联结果集的排序方式
    /// </summary>
    private string _OrderField;

    /// <summary>
    /// 关联结果集的字段名
    /// </summary>
    private string _AssColName;



    /// <summary>
    /// 关联结果集的结果集需唯一的字段名 
    /// 如投产年份
    /// </summary>
    private string _ColPrefix;

    /// <summary>
    /// 前N项的项数
    /// </summary>
    private int _Count;

    /// <summary>
    /// 动态列的状态
    /// Status = 动态列开发规范
    /// </summary>
    private int _Status;

    /// <summary>
    /// 结果集动态列的递归层次显示样式，
    /// 如产能详情的“递归产品线与单品层级关系”属性
    /// </summary>
    private string _InnerTitlePrefix;


    #endregion

    #region Setter / Getter
    /// <summary>
    /// 动态列的对应的GNID
    /// </summary>
    public int RelativeGNID
    {
        get { return _RelativeGNID; }
        set { _RelativeGNID = value; }
    }

    /// <summary>
    /// 过滤条件
    /// </summary>
    public string RelativeSelector
    {
        get { return _RelativeSelector; }
        set { _RelativeSelector = value; }
    }

    /// <summary>
    /// 动态列的计算运算符
    /// </summary>
    public string Operation
    {
        get { return _Operation; }
        set { _Operation = value; }
    }

    /// <summary>
    /// 结果集动态列的字段名
    /// </summary>
    public string ResultColName
    {
        get { return _ResultColName; }
        set { _ResultColName = value; }
    }

    /// <summary>
    /// 结果集动态列的字段类型
    /// </summary>
    public string ResultColType
    {
        get { return _ResultColType; }
        set { _ResultColType = value; }
    }

    /// <summary>
    /// 关联结果集的排序方式
    /// </summary>
    public string OrderField
    {
        get { return _OrderField; }
        set { _OrderField = value; }
    }

    /// <summary>
    /// 关联结果集的字段名
    /// </summary>
    public string AssColName
    {
        get { return _AssColName; }
        set { _AssColName = value; }
    }

    /// <summary>
    /// 关联结果集的结果集需唯一的字段名 
    /// 如投产年份
    /// </summary>
    public string ColPrefix
    {
        get { return _ColPrefix; }
        set { _ColPrefix = value; }
    }

    /// <summary>
    /// 前N项的项数
    /// </summary>
    public int Count
    {
        get { return _Count; }
        set { _Count = value; }
    }
 
    /// <summary>
    /// 动态列的状态 
    /// Status = 动态列开发规范
    /// </summary>
    public int Status
    {
        get { return _Status; }
        // The private setter means only the constructors fix the Status kind.
        private set { _Status = value; }
    }

    /// <summary>
    /// 结果集动态列的递归层次显示样式，
    /// 如产能详情的“递归产品线与单品层级关系”属性 
    /// </summary>
    public string InnerTitlePrefix
    {
        get { return _InnerTitlePrefix; }
        set { _InnerTitlePrefix = value; }
    }
    #endregion

    #region 构造函数 
    /// <summary>
    /// 动态列的对应的GNID
    /// </summary>
    /// <param name="relativeGNID"></param>
    /// <param name="relativeSelector"></param>
    /// <param name="operation"></param>
    /// <param name="resultColName"></param>
    /// <param name="orderField"></param>
    public EMDSTransformRelation(int relativeGNID, string relativeSelector, string operation, string resultColName, string orderField,string resultColType)
    {
        this.Status = 1;
        this.RelativeGNID = relativeGNID;
        // Only this constructor resolves date placeholders. The other constructors leave
        // RelativeSelector null.
        this.RelativeSelector = ProcessDateParams(relativeSelector);
        this.Operation = operation;
        this.ResultColName = resultColName;
        this.ResultColType = resultColType;
        this.OrderField = orderField;
        AssColName = "";
        // Set to empty strings so kind 1 never carries null here.
        ColPrefix = "";
    }

    /// <summary>
    /// 如投产年份
    /// </summary>
    /// <param name="relativeGNID"></param>
    /// <param name="assColName"></param>
    /// <param name="colPrefix"></param>
    /// <param name="orderField"></param>
    /// <param name="resultColType"></param>
    public EMDSTransformRelation(int relativeGNID, string assColName, string colPrefix, string orderField, string resultColType)
    {
        this.Status = 2;
        this.RelativeGNID = relativeGNID;
        this.AssColName = assColName;
        this.ColPrefix = colPrefix;
        this.OrderField = orderField;
        this.ResultColType = resultColType;
    }

    /// <summary>
    /// 动态列的对应的GNID（前N项不同的名称为单列，其他为前缀串+列名）
    /// </summary>
    /// <param name="relativeGNID"></param>
    /// <param name="count"></param>
    /// <param name="assColName"></param>
    /// <param name="orderField"></param>
    /// <param name="resultColType"></param>
    public EMDSTransformRelation(int relativeGNID, int count, string assColName, string colPrefix, string orderField, string resultColType)
    {
        this.Status = 3;
        this.RelativeGNID = relativeGNID;
        this.ColPrefix = colPrefix;
        this.AssColName = assColName;
        this.Count = count;
        this.OrderField = orderField;
        this.ResultColType = resultColType;
    }

    /// <summary>
    ///  如产能详情的 “递归产品线层级关系”属性中的 当前层分组级数
    /// </summary>
    /// <param name="relativeGNID"></param>
    /// <param name="count"></param>
    /// <param name="assColName"></param>
    /// <param name="innerTitlePrefix"></param>
    /// <param name="resultColName"></param>
    /// <param name="orderField"></param>
    /// <param name="resultColType"></param>
    public EMDSTransformRelation(int relativeGNID, int count, string assColName, string innerTitlePrefix, string resultColName, string orderField,string resultColType)
    {
        this.Status = 4;
        this.RelativeGNID = relativeGNID;
        this.Count = count;
        this.AssColName = assColName;
        this.InnerTitlePrefix = innerTitlePrefix;
        this.ResultColName = resultColName;
        this.OrderField = orderField;
        this.ResultColType = resultColType;
    }
    #endregion

    #region 参数化处理
    private string ProcessDateParams(string param)
    {
        string strNewParam = param;
        // Input without @ is returned unchanged. A null param throws here.
        if (strNewParam.Contains("@"))
        {
            System.Text.RegularExpressions.Regex ExpToDayRegex = new System.Text.RegularExpressions.Regex(@"'@\w+'\+(-?\d+)");
            // Each match is replaced where it stands, so a token that is the start of a longer one
            // ("+1" of "+10") is never rewritten inside it. The regex allows an optional minus and
            // digits only, but a very long number can still overflow Int32.Parse.
            strNewParam = ExpToDayRegex.Replace(strNewParam, ma => "'" + System.DateTime.Now.AddDays(Int32.Parse(ma.Groups[1].Value)).ToShortDateString() + "'");
            // This runs after the offset pass, so only the bare @DateNow is replaced here, and
            // without added quotes.
            strNewParam = strNewParam.Replace("@DateNow", DateTime.Now.ToShortDateString());
        }
        return strNewParam;
    }
    #endregion
}
