using System.Collections.Generic;

namespace MilaVan
{
    /// <summary>
    /// EMGrid控件创建规则对象集合 键为DataTable中的列名
    /// </summary>
    /// <remarks>说明：规则集合的键之间不能重复</remarks>
    public class ControlCreateRuleSet : Dictionary<string , ControlCreateRule>
    { }

}
