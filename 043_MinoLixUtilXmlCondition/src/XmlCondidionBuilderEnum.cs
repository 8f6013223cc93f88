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
        Bool,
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
        Static,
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
        And,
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
