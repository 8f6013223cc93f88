using System;
using System.Collections.Generic;

namespace MinoLix.Language
{
    /// <summary>
    /// 多语言打包基础
    /// </summary>
    [Serializable]
    public class LanguageBase : Dictionary<Int32, string>
    {
    }
}
