/*
 * Numeric codes 1 to 4 classifying a document as Word, Excel, PPT or Other.
 */
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.WordCompare
{
    public enum OfficeTypeEnum
    {
        Word = 1,
        Excel = 2,
        PPT = 3,
        Other = 4,
    }
}
