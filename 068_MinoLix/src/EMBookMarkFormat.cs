/*
 * Turns a bookmark value into display text from a data type name and a numeric format code.
 * GetFormatString picks a branch from the lower-cased type name and replaces DBNull with a default
 * for that branch. Date types go to GetDateTimeFormatString, the four numeric type names go to
 * GetFloatString, and every other type is converted with ToString. In both helpers an unrecognised
 * format code falls back to the value's own ToString.
 */
using System;
using MinoLix.Util.Str;

/// <summary>
/// 单元格格式转换类
/// </summary>
public class EMBookMarkFormat
{
    public EMBookMarkFormat()
    {
    }

    /// <summary>
    /// 格式化书签值
    /// </summary>
    /// <param name="markValue"></param>
    /// <param name="dataType"></param>
    /// <param name="formatType"></param>
    /// <returns></returns>
    public string GetFormatString(object markValue, string dataType, int formatType)
    {
        string markString = "";
        // The type name is lower-cased first, so "DateTime" and "DATETIME" both reach the datetime
        // branch; a null dataType throws before any branch runs.
        switch (dataType.ToLower())
        {
            case "datetime":
                // A DBNull date becomes the string "1900-1-1", which parses, so format 3 prints
                // "1900-1-1" rather than an empty string.
                if (markValue == DBNull.Value)
                    markValue ="1900-1-1";                   
                markString = GetDateTimeFormatString(markValue, formatType);
                break;
            case "money":
            case "int32":
            case "double":
            case "decimal":
                // DBNull numbers become 0, so format 0 prints "0.00".
                if (markValue == DBNull.Value)
                   markValue = 0;
                markString = GetFloatString(markValue, formatType);
                break;
            default:
                // For every other type name, DBNull becomes an empty string before ToString is
                // called.
                if (markValue == DBNull.Value)
                    markValue = "";
                markString = markValue.ToString();
                break;
        }

        return markString;
    }

    /// <summary>
    /// 获取日期类型的格式化
    /// </summary>
    /// <param name="markValue"></param>
    /// <param name="formatType"></param>
    /// <returns></returns>
    string GetDateTimeFormatString(object markValue, int formatType)
    {
        DateTime dtTemp;
        // Text that does not parse as a date gives an empty string whatever formatType is; the
        // parsed dtTemp is used only by formats 2 and 3.
        if (DateTime.TryParse(markValue.ToString(), out dtTemp))
        {
            switch (formatType)
            {
                case 0: //长日期
                    // Formats 0 and 1 convert markValue again with Convert.ToDateTime and use the
                    // current culture's long or short date pattern.
                    return Convert.ToDateTime(markValue).ToLongDateString();
                case 1://短日期
                    return Convert.ToDateTime(markValue).ToShortDateString();
                case 2://XXXX年XX月XX日
                    return string.Format("{0}年{1}月{2}日", dtTemp.Year.ToString(), dtTemp.Month, dtTemp.Day);
                case 3://XXXX-XX-XX
                    // Month and day are not zero-padded, so month 3 and day 5 print as "3" and
                    // "5", not "03" and "05".
                    return string.Format("{0}-{1}-{2}", dtTemp.Year.ToString(), dtTemp.Month, dtTemp.Day);
                default:
                    return markValue.ToString();
            }
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Code 0 gives fixed two decimals, code 1 gives upper-case Chinese money text through
    /// StrOperator.ToChinaMoneyNum, and any other code gives the raw ToString.
    /// </summary>
    string GetFloatString(object markValue, int formatType)
    {
        switch (formatType)
        {
            case 0: //保留两位小数
                // "F2" fixes two decimals, so a value of 3.456 prints as "3.46".
                return markValue.EMTo<decimal>(0m).ToString("F2");
            case 1: //小写金额转大写金额
                double dTemp = 0;
                if (double.TryParse(markValue.ToString(), out dTemp))
                {
                    return StrOperator.ToChinaMoneyNum(dTemp);
                }
                else
                {
                    // Text that does not parse as a double gives the fixed character 零 without
                    // calling the converter.
                    return "零";
                }
            default:
                return markValue.ToString();
        }
    }

}
