using System;

namespace MinoLix.Util.XmlCondition
{
    /// <summary>
    /// 字段运算符
    /// </summary>
    public enum EnumOperator
    {
        /// <summary>
        /// 等于(=)
        /// </summary>
        Equal,
        /// <summary>
        /// 为空(IS NULL)
        /// </summary>
        EqualNull,
        /// <summary>
        /// 不等于(<>)
        /// </summary>
        NotEqual,
        /// <summary>
        /// "<>NULL"
        /// </summary>
        NotEqualNull,
        /// <summary>
        /// LIKE
        /// </summary>
        Like,
        /// <summary>
        /// 大于(>)
        /// </summary>
        Greater ,
        /// <summary>
        /// 大于等于(>=)
        /// </summary>
        GreaterEqual,
        /// <summary>
        /// 小于(<)
        /// </summary>
        Less  ,
        /// <summary>
        /// 小于等于(<=)
        /// </summary>
        LessEqual,
        /// <summary>
        /// IN：条件值为逗号分隔的值列表
        /// </summary>
        In,
        /// <summary>
        /// NOT IN：条件值为逗号分隔的值列表
        /// </summary>
        NotIn,
    }

    /// <summary>
    /// 字段数据类型
    /// </summary>
    public enum EnumFieldDataType
    {
        /// <summary>
        /// These numbers must stay equal to System.TypeCode values, because ValidateInput casts
        /// them directly. Changing one makes validation convert to a different type.
        /// </summary>
        Int = 9,//System.TypeCode.Int32 = 9,
        String = 18,//System.TypeCode.String = 18,
        Float = 13,//System.TypeCode.Single = 13,
        Double = 14,//System.TypeCode.Double = 14,
        Decimal = 15,//System.TypeCode.Decimal = 15,
        Boolean = 3,//System.TypeCode.Boolean = 3,
        DateTime = 16,//System.TypeCode.DateTime = 16,
        /// <summary>
        /// No TypeCode: the value of a general edit box, whose type the server's field decides; not checked here.
        /// </summary>
        UniversalEditBox = 19,
        /// <summary>
        /// No TypeCode: the field is no column of the view (such as the constant "1"); not checked here.
        /// </summary>
        EMNotSchemaTable = 20,
        /// <summary>
        /// No TypeCode: a key of uniqueidentifier type, handed on as text; not checked here.
        /// </summary>
        UniqueIdentifier = 21,
    }
    /// <summary>
    /// conditionType：EnumConditionType 包括Value，Field  Value表示以FieldDataType指定的数据类型与fieldName指定的字段进行操作，Field表示让conditionValue与另一个字段fieldName进行操作
    /// </summary>
    public enum EnumConditionType
    {
        /// <summary>
        /// 查询值（默认值）
        /// </summary>
        Value,
        /// <summary>
        /// 查询字段值
        /// </summary>
        Field,
    }

    /// <summary>
    /// 连接符
    /// </summary>
    public enum EnumLinkLogic
    {
        /// <summary>
        /// The names are sent as text through ToString, so renaming a member changes the XML the
        /// server receives.
        /// </summary>
        AND,
        OR,
        /// <summary>
        /// No link given: between two conditions the server joins them by AND.
        /// </summary>
        None,
    }

    /// <summary>
    /// 排序类型
    /// </summary>
    public enum EnumOrderType
    {
        /// <summary>
        /// Sent by name as "ASC" or "DESC", so renaming changes the XML.
        /// </summary>
        ASC,
        DESC,
    }
}
