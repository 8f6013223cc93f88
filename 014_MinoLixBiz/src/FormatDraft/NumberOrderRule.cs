
/*
 * Numbering styles with fixed integer values from zero through four.
 */
namespace MinoLix.Biz.FormatDraft
{
    public enum NumberOrderRule
    {
        EnglishLower = 0, //小写的数字
        EnglishUpper = 1, //大写的数字
        Numer = 2, //数字
        ChineseUpper = 3,
        SpecialChar = 4, //特殊字符
    }
}
