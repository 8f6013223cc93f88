/*
 * Turns a search-condition XML string into SQL WHERE text. GetSearchStr finds every XMLCondition
 * element, hands each one's children to GetNodeConditionSql, and concatenates the fragments in
 * document order, adding each node's XLinkLogic except after the last. GetNodeConditionSql maps
 * the operator through TranslateStrOpertorToSQLOpertor, expands date macros in the value, and
 * renders the value as written, as a parameter name, a number, a 0/1 flag or a quoted string,
 * according to XConditionType, the operator and XDataType.
 */
using System;

namespace MinoLix.EMFastReportDataLib
{
  public class EMXmlConditionHelp
  {
    public static string GetSearchStr(string SearchXmlStr)
    {
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      // Null or empty input returns null, while XML with no XMLCondition elements returns an empty
      // string; callers must handle both.
      if (string.IsNullOrEmpty(SearchXmlStr))
        return null;
      System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
      xmlDocument.InnerXml = SearchXmlStr;
      System.Xml.XmlElement documentElement = xmlDocument.DocumentElement;
      // Searches all descendants, so conditions are found whether they sit directly under the root
      // or inside another element.
      System.Xml.XmlNodeList conditionNodes = documentElement.GetElementsByTagName("XMLCondition");
      int conditionCount = conditionNodes.Count;
      int conditionIndex = 0;
      foreach (System.Xml.XmlNode node in conditionNodes)
      {
        System.Xml.XmlNodeList childNodes = node.ChildNodes;
        ++conditionIndex;
        // Only the last condition is told to omit its XLinkLogic, so the final node's link text
        // never reaches the output.
        if (conditionCount == conditionIndex)
          stringBuilder.Append(EMXmlConditionHelp.GetNodeConditionSql(childNodes, true));
        else
          stringBuilder.Append(EMXmlConditionHelp.GetNodeConditionSql(childNodes, false));
      }
      if (stringBuilder != null && stringBuilder.Length > 0)
        stringBuilder = new System.Text.StringBuilder("(").Append(stringBuilder).Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Builds one condition fragment from a node's children, read by element name in any order; if
    /// a name repeats, the later value wins. Field names and parentheses are padded with two spaces
    /// on each side.
    /// </summary>
    private static string GetNodeConditionSql(System.Xml.XmlNodeList XCNL, bool boolEndCond)
    {
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      string leftParenthesis = null;
      string fieldName = null;
      string sqlOperator = null;
      string dataType = null;
      string conditionValue = null;
      string conditionType = null;
      string rightParenthesis = null;
      string linkLogic = null;
      string paramName = null;
      string valueSql = null;
      int paramIndex = 0;
      foreach (System.Xml.XmlNode xmlNode in XCNL)
      {
        switch (xmlNode.Name)
        {
          case "XLeftParenthesis":
            leftParenthesis = "  " + xmlNode.InnerText + "  ";
            break;
          case "XFieldName":
            fieldName = "  " + xmlNode.InnerText + "  ";
            break;
          case "XOperator":
            sqlOperator = EMXmlConditionHelp.TranslateStrOpertorToSQLOpertor(xmlNode.InnerText);
            break;
          case "XDataType":
            dataType = xmlNode.InnerText;
            break;
          case "XConditionType":
            conditionType = xmlNode.InnerText;
            // isfield and userdefinedvalue are compared case-insensitively; any other type
            // advances paramIndex, which is local to this call and starts at 0.
            if (xmlNode.InnerText.ToLower() == "isfield")
            {
              paramName = null;
            }
            else if (xmlNode.InnerText.ToLower() == "userdefinedvalue")
            {
              paramName = "userfieldValue";
            }
            else
            {
              paramName = "@emParaAuto" + paramIndex;
              ++paramIndex;
            }
            break;
          case "XConditionValue":
            string input = xmlNode.InnerText;
            // Starts from the value with &amp; and &lt; restored and ☆ turned back into >; the
            // date macros below overwrite it.
            conditionValue = EMXmlConditionHelp.UnRepXml(input);
            if (input.Contains("@Date,"))
            {
              string[] strArray = input.Split(',');
              // Three parts, e.g. "@Date,day,-7@": the @ is stripped from the last part, giving
              // -7, and the value becomes today minus seven days as yyyy-MM-dd; a unit other than
              // day or month leaves the value unchanged.
              if (strArray.Length == 3)
              {
                int offset = int.Parse(strArray[2].Replace("@", ""));
                string unit = strArray[1].ToLower();
                if (unit == "day")
                  conditionValue = DateTime.Now.AddDays(offset).ToString("yyyy-MM-dd");
                if (unit == "month")
                  conditionValue = DateTime.Now.AddMonths(offset).ToString("yyyy-MM-dd");
              }
              // Four parts, e.g. "@Date,date,0,6@": a yyyyMMdd string is cut with Substring(0, 6),
              // giving year and month; date means today, anything else is parsed with
              // DateTime.Parse. A start plus length beyond eight characters throws.
              if (strArray.Length == 4)
              {
                string dateText = strArray[1].ToLower();
                int startIndex = int.Parse(strArray[2]);
                int length = int.Parse(strArray[3].Replace("@", ""));
                if (dateText == "date")
                {
                  conditionValue = DateTime.Now.ToString("yyyyMMdd").Substring(startIndex, length);
                }
                else
                {
                  DateTime dateTime = DateTime.Parse(dateText);
                  string format = "yyyyMMdd";
                  conditionValue = dateTime.ToString(format).Substring(startIndex, length);
                }
              }
            }
            // Checked after the comma forms, so a value containing @Date@ always ends up as
            // today's date in yyyy-MM-dd.
            if (input.Contains("@Date@"))
            {
              conditionValue = DateTime.Now.ToString("yyyy-MM-dd");
            }
            break;
          case "XRightParenthesis":
            rightParenthesis = "  " + xmlNode.InnerText + "  ";
            break;
          case "XLinkLogic":
            linkLogic = xmlNode.InnerText;
            break;
        }
      }
      stringBuilder.Append(leftParenthesis);
      stringBuilder.Append(fieldName);
      stringBuilder.Append(" " + sqlOperator + " ");
      // An XConditionType child must be present, since it is lowercased here; for isfield the
      // value is appended as is, without quotes.
      if (conditionType.ToLower() == "isfield")
      {
        stringBuilder.Append(conditionValue);
      }
      else if (paramName == "userfieldValue")
      {
        // paramIndex is only advanced by other types, so with one XConditionType child this names
        // @userfieldValue0.
        valueSql = "@userfieldValue" + paramIndex;
      }
      else if (sqlOperator != "IS NULL" && sqlOperator != "IS NOT NULL")
      {
        if (sqlOperator == "LIKE" || sqlOperator == "NOT LIKE")
        {
          // LIKE and NOT LIKE wrap the value in % on both sides after doubling quotes: O'Neil
          // becomes '%O''Neil%'.
          valueSql = "'%" + EMXmlConditionHelp.EscapeSqlString(conditionValue) + "%'";
        }
        else
        {
          switch (dataType.ToLower())
          {
            case "int":
            case "float":
            case "double":
            case "decimal":
              double number;
              // Numbers are checked with the invariant culture and must be finite, otherwise a
              // FormatException stops the whole search string. The trimmed original text, not the
              // parsed double, is inserted, so " 12.5 " becomes 12.5.
              if (!double.TryParse(conditionValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) || double.IsNaN(number) || double.IsInfinity(number))
                throw new FormatException("Invalid numeric condition value.");
              valueSql = conditionValue.Trim();
              break;
            case "boolean":
              if (bool.Parse(conditionValue))
                valueSql = "1";
              else
              {
                // False must also match nulls: a ( is inserted right after any left parenthesis,
                // so field Active with = false renders as (  Active   = 0 or   Active   is null).
                // bool.Parse throws on text other than true or false.
                stringBuilder.Insert((leftParenthesis ?? "").Length, "(");
                valueSql = "0 or " + fieldName + " is null)";
              }
              break;
            default:
              valueSql = "'" + EMXmlConditionHelp.EscapeSqlString(conditionValue) + "'";
              break;
          }
        }
      }
      // valueSql stays null for isfield and for IS NULL and IS NOT NULL, and appending null adds
      // nothing.
      stringBuilder.Append(valueSql);
      stringBuilder.Append(rightParenthesis);
      if (!boolEndCond)
        stringBuilder.Append(linkLogic);
      return stringBuilder.ToString();
    }

    private static string EscapeSqlString(string value)
    {
      if (value == null)
        return null;
      return value.Replace("'", "''");
    }

    private static string UnRepXml(string strRet)
    {
      strRet = strRet.Replace("&amp;", "&");
      strRet = strRet.Replace("&lt;", "<");
      strRet = strRet.Replace("☆", ">");
      return strRet;
    }

    private static string TranslateStrOpertorToSQLOpertor(string AstrOpertor)
    {
      string empty = null;
      // Operator names are matched case-insensitively; a name not listed here yields null.
      switch (AstrOpertor.ToLower())
      {
        case "equal":
          empty = "=";
          break;
        case "notequal":
          empty = "<>";
          break;
        case "less":
          empty = "<";
          break;
        case "lessequal":
          empty = "<=";
          break;
        case "greater":
          empty = ">";
          break;
        case "greaterequal":
          empty = ">=";
          break;
        case "like":
          empty = "LIKE";
          break;
        case "notlike":
          empty = "NOT LIKE";
          break;
        case "equalnull":
          empty = "IS NULL";
          break;
        case "notequalnull":
          empty = "IS NOT NULL";
          break;
      }
      return empty;
    }
  }
}
