/*
 * Turns advanced-search date keywords into concrete dates. The string overload returns today or
 * the first day of the current week, month or year as a short date string. The XML overload
 * rewrites one condition node in place. The keywords today and yesterday become a DateDiff
 * expression compared with 0. Period keywords become a start and end date, and the comparison is
 * spread over one to three sibling condition nodes with added parentheses and AND/OR links.
 * getQuarterDt supplies the calendar quarter for both quarter keywords.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Xml;

using MinoLix.Util.Str;
using MinoLix.Util.Xml;

  /// <summary>
  /// 高级搜索获得内置函数值
  /// </summary>
public  class AdvSearchCustomFun
{
    public AdvSearchCustomFun()
    {       
    }

    /// <summary>
    /// 获取函数的返回值
    /// </summary>
    /// <param name="funName">函数名</param>
    public string GetFunResult(string funName,string[] paraName,object[] paraValue)
    {
        // Any funName not matched below returns this empty string.
        string result = "";
        switch (funName)
        { 
            case "today":
                // ToShortDateString uses the current culture's short date pattern, so every
                // returned string follows the server's culture.
                result = DateTime.Now.ToShortDateString();
                break;
            case "week":
                // DayOfWeek numbers Sunday as 0 and Monday as 1, so weeks here run Monday to
                // Sunday.
                int week=(int)DateTime.Now.DayOfWeek;
                if (week == 0)//每周的第一天是周末
                {
                    // On Sunday, step back six days to reach that week's Monday.
                    result = DateTime.Now.AddDays(-6).ToShortDateString();
                }
                else
                {
                    // Otherwise step back week-1 days: on Wednesday (3) this adds -2 days and
                    // lands on Monday.
                    result = DateTime.Now.AddDays(1 - week).ToShortDateString();
                }
                break;
            case "month":
                // Subtracting Day-1 days reaches the 1st: on the 15th this adds -14.
                result = DateTime.Now.AddDays(1 - DateTime.Now.Day).ToShortDateString();
                break;
            case "year":
                // DayOfYear is 1 on 1 January, so adding 1-DayOfYear lands on 1 January: on day 40
                // it adds -39.
                int i = DateTime.Now.DayOfYear;
                result = DateTime.Now.AddDays(1 - i).ToShortDateString();
                break  ;
        }
        return result;     
       
    }
    /// <summary>
    /// 将条件中的日期函数替换为具体的日期条件
    /// </summary>
    /// <param name="parentNode">条件的父节点</param>
    /// <param name="conditionNode">条件节点</param>
    public void GetFunResult(XmlNode parentNode, XmlNode conditionNode)
    {
        // conditionNode must have XConditionValue, XFieldName and XOperator children; if one is
        // missing, SelectSingleNode returns null and the InnerText access throws.
        XmlNode conditionValueNode = conditionNode.SelectSingleNode("XConditionValue");
        string paraValue = conditionValueNode.InnerText;

        XmlNode fieldNameNode = conditionNode.SelectSingleNode("XFieldName");
        string fieldName = fieldNameNode.InnerText;

        XmlNode opNode = conditionNode.SelectSingleNode("XOperator");

        // Day keywords rewrite the field rather than the value, so the existing operator is kept
        // and compared with 0.
        if (paraValue == "yesterday" || paraValue == "today")
        {
            DateTime funPara=new DateTime();
            switch (paraValue)
            { 
                case "yesterday":
                    funPara=DateTime.Now.AddDays(-1);
                    break;
                case "today":
                    funPara = DateTime.Now;
                    break;
            }
            // For a field Created and the value today, the field text becomes
            // DateDiff(day,Created,'<today's short date>') and the value becomes 0, so Equal
            // matches rows dated that day.
            fieldNameNode.InnerText = "DateDiff(day,"+ fieldName+",'"+funPara.ToShortDateString()+"')";
            conditionValueNode.InnerText = "0";
        }
        else
        {
            // A keyword not listed below leaves both dates at default(DateTime), which is 1
            // January of year 1.
            DateTime bgDate = new DateTime();
            DateTime endDate = new DateTime();
            switch (paraValue)
            { 
                case "thisweek":
                    // On Wednesday (3) the range runs from now-2 days (Monday) to now+4 days
                    // (Sunday).
                    int week=(int)DateTime.Now.DayOfWeek;
                    if (week == 0)//每周的第一天是周末
                    {
                        // On Sunday the range is the preceding Monday through today.
                        bgDate = DateTime.Now.AddDays(-6);
                        endDate = DateTime.Now;
                    }
                    else
                    {
                        bgDate = DateTime.Now.AddDays(1 - week);
                        endDate = DateTime.Now.AddDays(7-week);
                    }
                    break;
                case "thismonth":
                    // Starts from the first of the month; adding one month and subtracting one day
                    // gives the last day, so 1 February yields 28 or 29 February.
                    bgDate = DateTime.Now.AddDays(1 - Convert.ToInt16(DateTime.Now.Day));
                    endDate = bgDate.AddMonths(1).AddDays(-1);
                    break;
                case "thisquarter":
                    getQuarterDt(DateTime.Now, out bgDate, out endDate);
                    break;
                case "thisyear":
                    // The year and "-1-1" are joined and parsed as 1 January; adding a year and
                    // subtracting a day gives 31 December.
                    bgDate =Convert.ToDateTime(DateTime.Now.Year+"-1-1");
                    endDate = bgDate.AddYears(1).AddDays(-1);
                    break;
                case "lastweek":
                    // Applies the same Monday-to-Sunday rule to the date seven days ago, which
                    // gives the whole previous week.
                    DateTime lastWeekDate = DateTime.Now.AddDays(-7);
                    int tmpWeek = (int)lastWeekDate.DayOfWeek;
                    if (tmpWeek == 0)//每周的第一天是周末
                    {
                        bgDate = lastWeekDate.AddDays(-6);
                        endDate =lastWeekDate;
                    }
                    else
                    {
                        bgDate = lastWeekDate.AddDays(1 - tmpWeek);
                        endDate = lastWeekDate.AddDays(7 - tmpWeek);
                    }
                    break;
                case "lastmonth":
                    // Moves the first of this month back one month: on 20 March this gives 1
                    // February, and the end becomes the last day of February.
                    bgDate = DateTime.Now.AddDays(1 - Convert.ToInt16(DateTime.Now.Day)).AddMonths(-1);
                    endDate = bgDate.AddMonths(1).AddDays(-1);
                    break;
                case "lastquarter":
                    // The current quarter's start moves back three months and the end is
                    // recomputed from it. In May, 1 April becomes 1 January and the end is 31
                    // March. In February, the start becomes 1 October of the previous year.
                    getQuarterDt(DateTime.Now, out bgDate, out endDate);
                    bgDate = bgDate.AddMonths(-3);
                    endDate = bgDate.AddMonths(3).AddDays(-1);
                    break;
                case "lastyear":
                    bgDate = Convert.ToDateTime((DateTime.Now.Year-1) + "-1-1");
                    endDate = bgDate.AddYears(1).AddDays(-1);
                    break;          
            }
            // The day after the range is the exclusive upper bound, so a value at any time on the
            // last day still falls inside the range.
            string dayAfterEnd = endDate.AddDays(1).ToShortDateString();
            // Each case edits the five fields of the original node and may insert clones after it;
            // any other operator leaves the keyword as the value.
            string opType = opNode.InnerText;
            switch(opType)
            {
                // Equal becomes (field >= start AND field < dayAfterEnd). This node takes the
                // lower bound and the opening parenthesis, and a clone takes the upper bound, the
                // closing parenthesis and the original link logic. For thismonth in March, that is
                // >= 1 March and < 1 April.
                case "Equal"://替换为大于等于 且小于等于

                     opNode.InnerText = "GreaterEqual";
                     conditionValueNode.InnerText =bgDate.ToShortDateString();

                     XmlNode leftPNode = conditionNode.SelectSingleNode("XLeftParenthesis");
                     string xStr_LeftPath = leftPNode.InnerText;
                     leftPNode.InnerText = "(" + xStr_LeftPath;

                     XmlNode rightPNode =  conditionNode.SelectSingleNode("XRightParenthesis");
                     string xStr_RightPath = rightPNode.InnerText;
                     rightPNode.InnerText = "";

                     XmlNode linkLogicNode =  conditionNode.SelectSingleNode("XLinkLogic");
                     string xStr_LinkLogic = linkLogicNode.InnerText;
                     linkLogicNode.InnerText = "AND";

                     // The clone is taken after the edits above so that it copies the field name
                     // and the other children; its five fields are then overwritten.
                     XmlNode  newSelectNode=conditionNode.Clone();
                     newSelectNode.SelectSingleNode("XOperator").InnerText="Less";
                     newSelectNode.SelectSingleNode("XConditionValue").InnerText = dayAfterEnd;
                     newSelectNode.SelectSingleNode("XLeftParenthesis").InnerText = "";
                     newSelectNode.SelectSingleNode("XRightParenthesis").InnerText =")"+xStr_RightPath;
                     newSelectNode.SelectSingleNode("XLinkLogic").InnerText=xStr_LinkLogic;
                
                     // InsertAfter requires parentNode to be conditionNode's parent; the clone
                     // follows the original so the pair reads in order.
                     parentNode.InsertAfter(newSelectNode,conditionNode);
                     break;
                case "Greater":
                     // Greater than a period means on or after the day after the period ends.
                     opNode.InnerText = "GreaterEqual";
                     conditionValueNode.InnerText =dayAfterEnd;
                     break;
                case "GreaterEqual":
                     // GreaterEqual expands over three nodes into ((field >= end) OR (field >=
                     // start AND field <= end)), followed by the original link logic.
                     conditionValueNode.InnerText =endDate.ToShortDateString();

                     XmlNode leftPNode1 = conditionNode.SelectSingleNode("XLeftParenthesis");
                     string xStr_LeftPath1 = leftPNode1.InnerText;
                     leftPNode1.InnerText = "((" + xStr_LeftPath1;

                     XmlNode rightPNode1 = conditionNode.SelectSingleNode("XRightParenthesis");
                     string xStr_RightPath1 = rightPNode1.InnerText;
                     rightPNode1.InnerText = ")";

                     XmlNode linkLogicNode1 = conditionNode.SelectSingleNode("XLinkLogic");
                     string xStr_LinkLogic1 = linkLogicNode1.InnerText;
                     linkLogicNode1.InnerText = "OR";

                     XmlNode  newSelectNode1=conditionNode.Clone();
                     newSelectNode1.SelectSingleNode("XOperator").InnerText="GreaterEqual";
                     newSelectNode1.SelectSingleNode("XConditionValue").InnerText = bgDate.ToShortDateString();
                     newSelectNode1.SelectSingleNode("XLeftParenthesis").InnerText = "(";
                     newSelectNode1.SelectSingleNode("XRightParenthesis").InnerText ="";
                     newSelectNode1.SelectSingleNode("XLinkLogic").InnerText = "AND";

                     parentNode.InsertAfter(newSelectNode1,conditionNode);

                     XmlNode  newSelectNode2 = conditionNode.Clone();
                     newSelectNode2.SelectSingleNode("XOperator").InnerText="LessEqual";
                     newSelectNode2.SelectSingleNode("XConditionValue").InnerText = endDate.ToShortDateString();
                     newSelectNode2.SelectSingleNode("XLeftParenthesis").InnerText = "";
                     newSelectNode2.SelectSingleNode("XRightParenthesis").InnerText ="))"+xStr_RightPath1;
                     newSelectNode2.SelectSingleNode("XLinkLogic").InnerText=xStr_LinkLogic1;

                     // The second clone goes after the first clone, not after conditionNode, so
                     // the order stays original node, start bound, end bound, and the closing
                     // parentheses come last.
                     parentNode.InsertAfter(newSelectNode2,newSelectNode1);

                     break;
                case "Less":
                     // Less than a period means before its first day.
                     conditionValueNode.InnerText = bgDate.ToShortDateString();
                     break;
                case "LessEqual":

                     // LessEqual expands into ((field <= start) OR (field >= start AND field <
                     // dayAfterEnd)), and the original link logic moves to the last of the three
                     // nodes.
                     conditionValueNode.InnerText = bgDate.ToShortDateString();

                     XmlNode leftPNode2 = conditionNode.SelectSingleNode("XLeftParenthesis");
                     string xStr_LeftPath2 = leftPNode2.InnerText;
                     leftPNode2.InnerText = "((" + xStr_LeftPath2;

                     XmlNode rightPNode2 = conditionNode.SelectSingleNode("XRightParenthesis");
                     string xStr_RightPath2 = rightPNode2.InnerText;
                     rightPNode2.InnerText = ")";

                     XmlNode linkLogicNode2 = conditionNode.SelectSingleNode("XLinkLogic");
                     string xStr_LinkLogic2 = linkLogicNode2.InnerText;
                     linkLogicNode2.InnerText = "OR";

                     XmlNode  newSelectNode3=conditionNode.Clone();
                     newSelectNode3.SelectSingleNode("XOperator").InnerText="GreaterEqual";
                     newSelectNode3.SelectSingleNode("XConditionValue").InnerText = bgDate.ToShortDateString();
                     newSelectNode3.SelectSingleNode("XLeftParenthesis").InnerText = "(";
                     newSelectNode3.SelectSingleNode("XRightParenthesis").InnerText ="";
                     newSelectNode3.SelectSingleNode("XLinkLogic").InnerText = "AND";

                     parentNode.InsertAfter(newSelectNode3, conditionNode);

                     XmlNode  newSelectNode4 = conditionNode.Clone();
                     newSelectNode4.SelectSingleNode("XOperator").InnerText="Less";
                     newSelectNode4.SelectSingleNode("XConditionValue").InnerText = dayAfterEnd;
                     newSelectNode4.SelectSingleNode("XLeftParenthesis").InnerText = "";
                     newSelectNode4.SelectSingleNode("XRightParenthesis").InnerText = "))" + xStr_RightPath2;
                     newSelectNode4.SelectSingleNode("XLinkLogic").InnerText = xStr_LinkLogic2;

                     parentNode.InsertAfter(newSelectNode4, newSelectNode3);
                     break;
                case "NotEqual":
                     // NotEqual becomes (field >= dayAfterEnd OR field < start), that is, outside
                     // the range. The clone carries the lower test, the closing parenthesis and
                     // the original link logic.
                     conditionValueNode.InnerText =dayAfterEnd;
                     opNode.InnerText = "GreaterEqual";

                     XmlNode leftPNode3  = conditionNode.SelectSingleNode("XLeftParenthesis");
                     string xStr_LeftPath3 = leftPNode3.InnerText;
                     leftPNode3.InnerText = "(" + xStr_LeftPath3;

                     XmlNode rightPNode3  =conditionNode.SelectSingleNode("XRightParenthesis");
                     string xStr_RightPath3 = rightPNode3.InnerText;
                     rightPNode3.InnerText ="";

                     XmlNode linkLogicNode3  = conditionNode.SelectSingleNode("XLinkLogic");
                     string xStr_LinkLogic3 = linkLogicNode3.InnerText;
                     linkLogicNode3.InnerText = "OR";

                     XmlNode  newSelectNode5=conditionNode.Clone();
                     newSelectNode5.SelectSingleNode("XOperator").InnerText="Less";
                     newSelectNode5.SelectSingleNode("XConditionValue").InnerText = bgDate.ToShortDateString();
                     newSelectNode5.SelectSingleNode("XLeftParenthesis").InnerText ="";
                     newSelectNode5.SelectSingleNode("XRightParenthesis").InnerText =")"+xStr_RightPath3;
                     newSelectNode5.SelectSingleNode("XLinkLogic").InnerText=xStr_LinkLogic3;

                     parentNode.InsertAfter(newSelectNode5,conditionNode);
                    break;
            }                           
        }          
    }

    /// <summary>
    /// 获取季度的开始时间和结束时间
    /// </summary>
    /// <param name="compDate">比较日期</param>
    private void getQuarterDt(DateTime compDate, out DateTime bgDate, out DateTime endDate)
    {
        // The month of compDate picks the quarter and is matched as text; the year comes from
        // DateTime.Now.
        string monStr = compDate.Month.ToString();
        // Out parameters must be assigned before returning; Month is always 1 to 12, so one case
        // below replaces these defaults.
        bgDate = new DateTime();
        endDate = new DateTime();
        switch (monStr)
        {
            case "1":
            case "2":
            case "3":
                // The quarters are fixed: 1 Jan–31 Mar, 1 Apr–30 Jun, 1 Jul–30 Sep and 1 Oct–31
                // Dec.
                bgDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-01-01");
                endDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-03-31");
                break;
            case "4":
            case "5":
            case "6":
                bgDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-04-01");
                endDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-06-30");
                break;
            case "7":
            case "8":
            case "9":
                bgDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-07-01");
                endDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-09-30");
                break;
            case "10":
            case "11":
            case "12":
                bgDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-10-01");
                endDate = DateTime.Parse(DateTime.Now.Year.ToString() + "-12-31");
                break;
        }
    }
}
