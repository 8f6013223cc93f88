namespace MinoLix.Util.XmlCondition
{
    /// <summary>
    /// 常量定义
    /// </summary>
    class ConstStr
    {
        #region
        //发送到服务器的Xml结构定义
        //最外层标记
        internal const string ROOT = "root";
        //视图名
        internal const string VIEW_NAME = "ViewName";
        //需要输出字段
        internal const string OUTPUT_FIELD_LIST = "OutputFieldList";
        //查询条件组
        internal const string XML_CONDITION_GROUP = "XmlConditionGroup";
        //单个查询条件
        internal const string XML_CONDITION = "XMLCondition"; 
        //左括号
        internal const string XML_LEFT_PARENTHESIS = "XLeftParenthesis"; 
        //字段名
        internal const string XML_FIELD_NAME = "XFieldName"; 
        //操作符
        internal const string XML_POERATOR = "XOperator"; 
        //字段数据类型
        internal const string XML_DATATYPE = "XDataType"; 
        //条件类型
        internal const string XML_CONDITION_TYPE = "XConditionType"; 
        //条件值
        internal const string XML_CONDITION_VALUE = "XConditionValue"; 
        //右括号
        internal const string XML_RIGHT_PARENTHESIS = "XRightParenthesis"; 
        //连接符
        internal const string XML_LINK_LOGIC = "XLinkLogic"; 
        //排序条件组
        internal const string XML_ORDER_CONDITION_GROUP = "XMLOrderConditionGroup"; 
        //排序条件
        internal const string XML_ORDER_CONDITION = "XMLOrderCondition"; 
        //排序标记
        internal const string XML_ORDER = "XOrder"; 
        #endregion
    }
}
