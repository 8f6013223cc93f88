using RemObjects.SDK.Server;

namespace MinoLix.Biz.FormatDraft
{
    /// <summary>
    /// 说明:试稿排版枚举类型声明区内需要使用到的几种数据类型声明
    /// </summary>

    //声明数据项编排序号规则
    public enum NumberOrderRule
    {
        /// <summary>
        /// Numbering styles for drafted item lists.
        /// </summary>
        EnglishLower,   //英文字母小写顺序如：a、b、c ……
        EnglishUpper, //英文字母大写顺序如：A、B、C ……
        Numer,  //阿拉伯数字顺序如：1、2、3 ……
        ChineseUpper,   //中文大写数字顺序如：一、二、三 ……
        SpecialChar //特殊字符顺序如：● ○ ◆ ◇ √
    }
}
