using System.Text;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// Spelling of Chinese text: each GB2312 level-1 character becomes the first letter of its pinyin
    /// (those characters are ordered by pinyin, so the code range tells the letter); other characters stay.
    /// </summary>
    public static class Spell
    {
        private static readonly int[] areaStarts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481 };
        private const string areaLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        private const int areaEnd = 55289;

        public static string GetAllChar(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            Encoding gb = Encoding.GetEncoding(936);
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
                sb.Append(GetChar(c, gb));
            return sb.ToString();
        }

        private static char GetChar(char c, Encoding gb)
        {
            if (c < 0x80)
                return c;
            byte[] bytes = gb.GetBytes(c.ToString());
            if (bytes.Length != 2)
                return c;
            int code = bytes[0] * 256 + bytes[1];
            if (code < areaStarts[0] || code > areaEnd)
                return c;
            for (int i = areaStarts.Length - 1; i >= 0; i--)
            {
                if (code >= areaStarts[i])
                    return areaLetters[i];
            }
            return c;
        }
    }
}
