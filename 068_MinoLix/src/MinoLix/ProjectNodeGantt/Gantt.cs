/*
 * Builds an HTML Gantt chart as one string from a Project's task list and an optional,
 * index-matched list of progress actions. The chart has a fixed 200px left column for task names
 * and a right time grid scaled by day, week or month. GenarateGantt drives everything: it sets the
 * shared fields rContentWidth and IsContrast, then GetHeadDiv sizes the grid (cellNums, and
 * CellWidth in Week and Month modes) and emits the header. SetBarData then converts each task and
 * action into pixel geometry, and the content and bottom parts reuse those stored values, so the
 * call order inside GenarateGantt must be kept. Row i always pairs TaskList[i] with ActionList[i].
 */
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace MinoLix.ProjectNodeGantt
{
    /// <summary>
    /// Layout settings are public properties the caller sets before GenarateGantt; the private
    /// fields hold per-render state that each call overwrites.
    /// </summary>
    public class Gantt
    {
        /// <summary>
        /// 甘特图相关业务类
        /// </summary>

        #region 属性

        /// <summary>
        /// 表格单元格数目
        /// </summary>
        private int cellNums;

        /// <summary>
        /// 当前项目信息
        /// </summary>
        public Project CurrentProject { get; set; }

        /// <summary>
        /// 表格宽度
        /// </summary>
        public int CellWidth { get; set; }

        /// <summary>
        /// 表格高度
        /// </summary>
        public int CellHeight { get; set; }

        /// <summary>
        /// 表格样式
        /// </summary>
        private string tdStyle;

        /// <summary>
        /// 任务颜色
        /// </summary>
        public string TaskColor { get; set; }

        /// <summary>
        /// 节点颜色
        /// </summary>
        public string ActionColor { get; set; }

        /// <summary>
        /// 实际进展颜色
        /// </summary>
        public string ProgressColor { get; set; }

        /// <summary>
        /// 任务条的高度
        /// </summary>
        public int BarHeight { get; set; }

        /// <summary>
        /// 甘特图的宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 甘特图的高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 时间单位
        /// </summary>
        public ViewStyle ViewMode { get; set; }

        /// <summary>
        /// 计算任务条信息
        /// </summary>
        private BarData[] taskBarDatas;

        /// <summary>
        /// 计算节点条信息
        /// </summary>
        private BarData[] actionBardatas;

        /// <summary>
        /// 表格右边宽度
        /// </summary>
        private int rContentWidth;

        /// <summary>
        /// 是否对比模式
        /// </summary>
        private bool IsContrast;

        #endregion

        /// <summary>
        /// 构造方法初始化对象
        /// </summary>
        public Gantt()
        {
            // Shared by every body cell through GetGanttRow. Each cell draws only its top and left
            // border, so every day column adds one border pixel to its CellWidth, which the
            // Day-mode bar arithmetic in SetBarData adds back.
            tdStyle = "border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE;";
        }

        /// <summary>
        /// 生成甘特图
        /// </summary>
        /// <returns></returns>
        public string GenarateGantt()
        {
            // The left task column is fixed at 200px and the time grid gets the rest. The header,
            // the body rows and the filler cells all size against this value; for example, Width
            // 1000 leaves 800.
            rContentWidth = Width - 200;
            // Contrast mode, which draws a second progress bar under each task, is on when at
            // least one action is non-null. An empty ActionList also makes All return true, so it
            // turns contrast off.
            if (CurrentProject.ActionList.All(a => a == null))
            {
                IsContrast = false;
            }
            else
            {
                IsContrast = true;
            }
            // GetHeadDiv must run before SetBarData and GetContentDiv. It sets cellNums and, in
            // Week and Month modes, CellWidth, which the bar geometry, the body cells and the
            // bottom scroll strip all read.
            var resultdiv = new StringBuilder();
            // 拼接甘特图头部信息
            resultdiv.Append(GetHeadDiv());
            // 计算相应表格、节点、任务条信息
            SetBarData();
            // 拼接甘特图内容区域数据
            resultdiv.Append(GetContentDiv());
            // 拼接甘特图地部样式
            resultdiv.Append(GetBottomDiv());

            // The result is the header table, then the scrolling content with the task list and
            // bars, then the bottom scroll strip.
            return resultdiv.ToString();
        }

        /// <summary>
        /// 拼接甘特图头部信息
        /// </summary>
        /// <returns></returns>
        private string GetHeadDiv()
        {
            var resultdiv = new StringBuilder();
            var sTime = CurrentProject.StartTime;
            var eTime = CurrentProject.EndTime;
            // 节点结束时间晚于项目结束时间时，以最晚的节点结束时间为准
            if (CurrentProject.ActionList.Any(action => action != null && action.EndTime.Date > eTime.Date))
            {
                // Null actions map to 0, so they never win the maximum. Only whole dates are
                // compared, and the First match then restores the full EndTime of the
                // latest-ending action. First cannot come up empty because the Any check above
                // guarantees a match.
                long maxTime = CurrentProject.ActionList.Max(action => action != null ? action.EndTime.Date.ToFileTime() : 0L);
                eTime = CurrentProject.ActionList.Where(action => action != null && action.EndTime.Date.ToFileTime() == maxTime).First().EndTime;
            }
            int tableRow = 0;
            int tableColumn = 0;
            // DayOfWeek formatted with "d" gives its numeric value, Sunday 0 through Saturday 6.
            // This is how many days the grid starts before StartTime so that it begins on a
            // Sunday.
            int currWeekOfDay = int.Parse(sTime.DayOfWeek.ToString("d"));
            // Days appended after eTime so the grid ends on a Saturday. The value ranges from 1 to
            // 7, so a Sunday end adds that whole week.
            int AfterWeekOfDay = 7 - int.Parse(eTime.DayOfWeek.ToString("d"));
            switch (ViewMode)
            {
                case ViewStyle.Day:
                    TimeSpan olddayts = eTime - sTime;
                    // Example: a Wednesday start (3) and an end on the next Tuesday, 6 days later
                    // (2, so 5 days appended), give 6+3+5 = 14 day columns, two Sunday-to-Saturday
                    // weeks.
                    tableColumn = (olddayts.Days + currWeekOfDay + AfterWeekOfDay);
                    // One header cell per 7 day columns; 14 columns give 2 weeks.
                    tableRow = (int.Parse(Math.Ceiling(tableColumn / 7.0).ToString()));
                    // Body rows get three cells more than the header's day columns. CellWidth
                    // keeps the caller's value in Day mode.
                    cellNums = tableColumn + 3;
                    break;
                case ViewStyle.Week: //周
                    TimeSpan weekts = eTime - sTime;
                    // Week mode counts whole weeks of the span, rounded up, plus one. For example,
                    // 20 days give 3+1 = 4 columns, with one cell per column in both header rows.
                    tableColumn = (int.Parse(Math.Ceiling(weekts.Days / 7.0).ToString()) + 1);
                    tableRow = tableColumn;
                    cellNums = tableColumn;
                    // Integer division spreads the grid width over the columns. For example, 800/6
                    // = 133, and the 2px left over go to the filler cell.
                    CellWidth = (rContentWidth) / cellNums;
                    break;
                case ViewStyle.Month: //月
                    TimeSpan monthts = eTime - sTime;
                    // Months are approximated as 30 days. Max(1, …) keeps at least one column, so
                    // the division below never divides by zero; for example, 45 days give 2
                    // columns.
                    tableColumn = Math.Max(1, int.Parse(Math.Ceiling((monthts.Days) / 30.0).ToString()));
                    tableRow = tableColumn;
                    cellNums = tableColumn;
                    CellWidth = (rContentWidth) / cellNums;
                    break;
            }
            // The left header cell shows the HTML-encoded project name and spans the height of
            // both header rows.
            resultdiv.Append("<div><table id=\"HeadTable\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:" + Width + "px;height:" + CellHeight * 2 + "px;\"><tr><td style=\"font-size:20px;width:200px;height:" + CellHeight * 2 + "px;\">");
            resultdiv.Append(WebUtility.HtmlEncode(CurrentProject.ProjectName) + "</td>");
            // HeadRightDiv clips the header to the grid width with overflow hidden.
            resultdiv.Append("<td><div id=\"HeadRightDiv\" style=\"width:" + (Width - 200) + "px;height:" + CellHeight * 2 + "px; overflow: hidden;\"><table cellspacing=\"0\" cellpadding=\"0\">");
            resultdiv.Append("<tr style=\"font-size:20px;height:" + CellHeight + "px\">");
            // In the first header row, Day mode gives one 7-column cell per week labelled with its
            // Sunday–Saturday dates. Week mode gives the month of StartTime plus 7i days, and
            // Month mode the year of StartTime plus i months.
            for (int i = 0; i < tableRow; i++)
            {
                resultdiv.Append("<td style=\"border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px; width:" + CellWidth + "px;\" align=\"center\"");
                switch (ViewMode)
                {
                    case ViewStyle.Day:
                        resultdiv.Append("colspan=\"7\">");
                        // Dates count from the grid's Sunday. ToString("d") uses the current
                        // culture's short date pattern, and any '-' in it becomes '.'.
                        resultdiv.Append(CurrentProject.StartTime.AddDays(i * 7 - currWeekOfDay).ToString("d").Replace("-", ".") + "-" + CurrentProject.StartTime.AddDays(i * 7 - currWeekOfDay + 6).ToString("d").Replace("-", "."));
                        break;
                    case ViewStyle.Week:
                        resultdiv.Append(">");
                        resultdiv.Append(CurrentProject.StartTime.AddDays((i + i * 6)).Month.ToString() + "月");
                        break;
                    case ViewStyle.Month:
                        resultdiv.Append(">");
                        resultdiv.Append(CurrentProject.StartTime.AddMonths(i).Year);
                        break;
                }
                resultdiv.Append("</td>");
            }
            // When integer division, or a caller-set CellWidth in Day mode, leaves the cells
            // narrower than rContentWidth, a filler cell takes the remainder. The same check
            // appears in the second header row and in every body row.
            if (cellNums * CellWidth < rContentWidth)
            {
                resultdiv.Append("<td style=\"width:" + (rContentWidth - cellNums * CellWidth) + "px;border-top:1px solid #AEAEAE;border-right:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px;\"></td>");
            }
            resultdiv.Append("<tr style=\"height:" + CellHeight + "px\">");
            // The second header row has one cell per column: day of month for Day, month.day of
            // each week's start for Week, and the month for Month.
            for (int i = 0; i < tableColumn; i++)
            {
                resultdiv.Append("<td style=\"border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE;font-size:12px;width:" + CellWidth);
                resultdiv.Append("px;\" align=\"center\"><div style=\"width:" + CellWidth + "px\">");
                switch (ViewMode)
                {
                    case ViewStyle.Day:
                        resultdiv.Append(CurrentProject.StartTime.AddDays(i - currWeekOfDay).Day);
                        break;
                    case ViewStyle.Week:
                        // Week i starts 7i days after the grid's Sunday, since i + i*6 = 7i.
                        resultdiv.Append(CurrentProject.StartTime.AddDays((i + i * 6 - currWeekOfDay)).Month.ToString() + "." + CurrentProject.StartTime.AddDays((i + i * 6 - currWeekOfDay)).Day);
                        break;
                    case ViewStyle.Month:
                        resultdiv.Append(CurrentProject.StartTime.AddMonths(i).Month.ToString() + "月");
                        break;
                }
                resultdiv.Append("</div></td>");
            }
            if (cellNums * CellWidth < rContentWidth)
            {
                resultdiv.Append("<td style=\"width:" + (rContentWidth - cellNums * CellWidth) + "px;border-right:1px solid #AEAEAE;border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px;\"></td>");
            }
            resultdiv.Append("</tr></table></div></td></tbody></table></div>");
            return resultdiv.ToString();
        }

        /// <summary>
        /// 拼接甘特图内容区域数据
        /// </summary>
        /// <returns></returns>
        private string GetContentDiv()
        {
            var resultdiv = new StringBuilder();
            // The content wrapper is Height tall and scrolls vertically. It is 15px wider than the
            // Width-wide table inside it.
            resultdiv.Append("<div style=\"width:" + (Width + 15) + "px;height:" + Height + "px;position:relative;overflow-y: Auto;overflow-x: hidden;\"><table cellpadding=\"0\" cellspacing=\"0\" style=\"width:" + Width + "px;\"><tr><td style=\"width:200px;\">");
            resultdiv.Append(GetTaskList());
            // ContentRightDiv has the same width as HeadRightDiv and hides horizontal overflow, so
            // bars beyond the grid edge are clipped.
            resultdiv.Append("</td><td><div id=\"ContentRightDiv\" style=\"width: " + (Width - 200) + "px;position:relative; overflow: hidden;\">");
            resultdiv.Append(GetGanttBody());
            resultdiv.Append("</div></td></tr></table></div>");
            return resultdiv.ToString();
        }

        /// <summary>
        /// 拼接甘特图地部样式
        /// </summary>
        /// <returns></returns>
        private string GetBottomDiv()
        {
            var resultdiv = new StringBuilder();
            resultdiv.Append("<div style=\"width:" + Width + "px;height:17px;position:relative;overflow: hidden;\"><table cellpadding=\"0\" cellspacing=\"0\" style=\"width:" + Width + "px;\"><tr><td style=\"width:200px;\">");
            resultdiv.Append("&nbsp;");
            // BottomRightDiv is the only part that scrolls horizontally.
            resultdiv.Append("</td><td><div id=\"BottomRightDiv\" style=\"width:" + (Width - 200) + "px;height:17px;position:relative;overflow-y: hidden;  overflow-x: Auto;\">");
            // The scroll range equals the full grid width; for example, 30 cells at 20px give
            // 600px.
            int downDivWidth = cellNums * CellWidth;
            resultdiv.Append("<div style=\"width:" + downDivWidth + "px; height: 1px;\"> &nbsp;</div>");
            resultdiv.Append("</div></td></tr></table></div>");
            return resultdiv.ToString();
        }

        /// <summary>
        /// 计算相应表格、节点、任务条信息
        /// </summary>
        private void SetBarData()
        {
            // Both arrays are indexed like their source lists, and GetGanttBody reads
            // actionBardatas[i] for each task index i.
            taskBarDatas = new BarData[CurrentProject.TaskList.Count];
            actionBardatas = new BarData[CurrentProject.ActionList.Count];
            #region 任务条
            for (int i = 0; i < CurrentProject.TaskList.Count; i++)
            {
                var task = CurrentProject.TaskList[i];
                // A task without a start time aborts the whole render.
                if (task.StartTime == DateTime.MinValue)
                {
                    throw new Exception("关键数据为给定！");
                }
                BarData taskbardata = new BarData();
                taskbardata.color = TaskColor;
                taskbardata.height = BarHeight;
                // In contrast mode two bars are stacked. The spare height is split into three gaps
                // and the task bar sits below the first; with CellHeight 30 and BarHeight 8 the
                // spare height is 14 and top is 4. Otherwise the single bar is centred: (30-8)/2 =
                // 11.
                if (IsContrast)
                {
                    taskbardata.top = (CellHeight - 2 * BarHeight) / 3;
                }
                else
                {
                    taskbardata.top = (CellHeight - BarHeight) / 2;
                }
                taskbardata.tooltip = task.TaskName;
                // Trim needs ChargePeople to be non-null for tasks; actions get a null check
                // below.
                taskbardata.chargePeople = task.ChargePeople.Trim();
                // Task bars carry progress 0, and the task DrawBar never prints it.
                taskbardata.progress = 0;
                switch (ViewMode)
                {
                    case ViewStyle.Day:
                        // The offset counts from the grid's first Sunday (StartTime minus its
                        // day-of-week index), the same origin the header uses.
                        TimeSpan workDayts = task.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")));
                        // Each day adds CellWidth plus one border pixel. For example, with
                        // CellWidth 20, a start 10 days after the grid's Sunday gives 200 + 10 =
                        // 210.
                        taskbardata.left = workDayts.Days * CellWidth + (task.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")))).Days;

                        // The end date is inclusive. Days 10 to 12 span 2 days, so the width is
                        // 3*20 + 2 = 62.
                        taskbardata.width = ((task.EndTime - task.StartTime).Days + 1) * CellWidth + (task.EndTime - task.StartTime).Days;
                        break;
                    case ViewStyle.Week:
                        TimeSpan workWeekts = task.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")));

                        // Week mode uses CellWidth/7 pixels per day, multiplying before dividing
                        // so truncation happens once; with CellWidth 70, 10 days give 100.
                        taskbardata.left = workWeekts.Days * CellWidth / 7;
                        taskbardata.width = ((task.EndTime - task.StartTime).Days + 1) * CellWidth / 7;
                        break;

                    case ViewStyle.Month:
                        // In Month mode the offset is measured from the first day of the month
                        // that contains the grid's starting Sunday, at CellWidth/30 pixels per
                        // day.
                        TimeSpan daysagoDate = task.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d"))).AddDays(-CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d"))).Day + 1);
                        // With CellWidth 90 each day is 3px, so a start 15 days after the month
                        // start gives left 45. The width uses the span without the +1 the other
                        // modes add.
                        taskbardata.left = daysagoDate.Days * CellWidth / 30;
                        taskbardata.width = (task.EndTime - task.StartTime).Days * CellWidth / 30;
                        break;
                }
                taskBarDatas[i] = taskbardata;
            }
            #endregion
            #region 节点条
            // ActionList[i] is read as the progress record for TaskList[i].
            for (int i = 0; i < CurrentProject.ActionList.Count; i++)
            {
                var action = CurrentProject.ActionList[i];
                if (action != null)
                {
                    // A non-null action needs a start time and a nonzero progress, or the render
                    // aborts.
                    if (action.StartTime == DateTime.MinValue || action.Progress == 0)
                    {
                        throw new Exception("关键数据为给定！");
                    }
                    BarData actionbardata = new BarData();
                    actionbardata.height = BarHeight;
                    // The action bar sits below the task bar. With CellHeight 30 and BarHeight 8:
                    // 14*2/3 = 9, plus 8 gives 17.
                    actionbardata.top = (CellHeight - 2 * BarHeight) * 2 / 3 + BarHeight;                    
                    actionbardata.tooltip = action.ActionName;
                    // A missing person is shown as a single space in the tooltip.
                    if (action.ChargePeople != null)
                    {
                        actionbardata.chargePeople = action.ChargePeople.Trim();
                    }
                    else
                    {
                        actionbardata.chargePeople = " ";
                    }
                    actionbardata.progress = action.Progress;

                    switch (ViewMode)
                    {
                        case ViewStyle.Day:
                            TimeSpan workDayts = action.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")));
                            actionbardata.left = workDayts.Days * CellWidth + (action.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")))).Days;
                            // Below 100 percent, the bar in ProgressColor covers that fraction of
                            // the matching task's inclusive planned span, starting at the action's
                            // own start. For example, 50 percent of a 4-day task at CellWidth 20
                            // is 50*4*20/100 = 40px, with no border pixels added.
                            if (action.Progress != 100)
                            {
                                actionbardata.color = ProgressColor;
                                actionbardata.width = action.Progress * ((CurrentProject.TaskList[i].EndTime - CurrentProject.TaskList[i].StartTime).Days + 1) * CellWidth / 100;
                            }
                            else
                            {
                                // Only completed actions in Day mode have their EndTime checked.
                                // The bar then spans the action's own dates in ActionColor.
                                if (action.EndTime == DateTime.MinValue || action.EndTime < action.StartTime)
                                {
                                    throw new Exception("节点执行结束时间不合理或未给定！");
                                }
                                actionbardata.color = ActionColor;
                                // Same formula as for task bars, so a completed action lines up
                                // with day cells including borders.
                                actionbardata.width = ((action.EndTime - action.StartTime).Days + 1) * CellWidth + (action.EndTime - action.StartTime).Days;
                            }
                            break;
                        case ViewStyle.Week:
                            TimeSpan workWeekts = action.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d")));
                            actionbardata.left = workWeekts.Days * CellWidth / 7;
                            if (action.Progress != 100)
                            {
                                actionbardata.color = ProgressColor;
                                // The divisor 700 is 100 percent times 7 days per cell.
                                actionbardata.width = action.Progress * ((CurrentProject.TaskList[i].EndTime - CurrentProject.TaskList[i].StartTime).Days + 1) * CellWidth / 700;
                            }
                            else
                            {
                                actionbardata.color = ActionColor;
                                // The completed width comes from the action's own dates; EndTime
                                // is not checked in this mode.
                                actionbardata.width = ((action.EndTime - action.StartTime).Days + 1) * CellWidth / 7;
                            }
                            break;
                        case ViewStyle.Month:
                            // This origin subtracts the full Day value, reaching the day before
                            // the first of the month, one day earlier than the task origin in
                            // Month mode.
                            TimeSpan daysagoDate = action.StartTime - CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d"))).AddDays(-CurrentProject.StartTime.AddDays(-int.Parse(CurrentProject.StartTime.DayOfWeek.ToString("d"))).Day);
                            // The result is then moved left by one cell plus 3px.
                            actionbardata.left = daysagoDate.Days * CellWidth / 30 - CellWidth - 3;
                            if (action.Progress != 100)
                            {
                                actionbardata.color = ProgressColor;
                                // The divisor 3000 is 100 percent times 30 days per cell.
                                actionbardata.width = action.Progress * ((CurrentProject.TaskList[i].EndTime - CurrentProject.TaskList[i].StartTime).Days + 1) * CellWidth / 3000;
                            }
                            else
                            {
                                actionbardata.color = ActionColor;
                                actionbardata.width = ((action.EndTime - action.StartTime).Days + 1) * CellWidth / 30;
                            }
                            break;
                    }
                    actionBardatas[i] = actionbardata;
                }
                else
                {
                    // A null action gets a default BarData with zero size and null strings.
                    // DrawBar then emits a zero-width div for that row.
                    var defaultValue = default(BarData);
                    actionBardatas[i] = defaultValue;
                }
            }
            #endregion
        }

        #region 拼接左边任务列表

        /// <summary>
        /// 拼接左边任务列表
        /// </summary>
        /// <returns>返回任务列表HTML代码</returns>
        private string GetTaskList()
        {
            // One row per task, each CellHeight tall like the body rows, so names line up with
            // their bars.
            var result = new StringBuilder();
            result.Append("<table valign=\"top\" cellpadding=\"0\" cellspacing=\"0\"><tbody>");
            for (int i = 0; i < CurrentProject.TaskList.Count; i++)
            {
                Task task = CurrentProject.TaskList[i];
                // Indents by Level*5 px; for example, level 2 gives 10px.
                result.Append("<tr style=\"height:" + CellHeight + "px;\"><td style=\"font-size:12px;padding-left:" + task.Level * 5 + "px;\">");
                // The name is HTML-encoded, followed by its date range in the culture's short date
                // format with '-' replaced by '.'.
                result.Append(WebUtility.HtmlEncode(task.TaskName) + "(" + task.StartTime.Date.ToShortDateString().Replace("-", ".") + "-" + task.EndTime.Date.ToShortDateString().Replace("-", ".") + ")" + "<td></tr>");
            }
            result.Append("</table>");
            return result.ToString();
        }

        #endregion

        #region 拼接甘特图表格头

        /// <summary>
        /// 拼接甘特图表格头
        /// </summary>
        /// <returns>返回表格头HTML代码</returns>
        private string GetGanttHead()
        {
            // Builds the same two header rows as GetHeadDiv from the project's own dates only. It
            // has no action-based end extension and no filler cells, and it leaves CellWidth
            // unchanged.
            var sTime = CurrentProject.StartTime;
            var eTime = CurrentProject.EndTime;
            var result = new StringBuilder();

            int tableRow = 0;
            int tableColumn = 0;
            //当前日期位于一星期的第几天
            int currWeekOfDay = int.Parse(sTime.DayOfWeek.ToString("d"));
            //结束日期所在周需补齐的天数
            int AfterWeekOfDay = 7 - int.Parse(eTime.DayOfWeek.ToString("d"));
            switch (ViewMode)
            {
                case ViewStyle.Day:
                    TimeSpan olddayts = eTime - sTime;
                    // This uses the same week-padded day count as GetHeadDiv, but cellNums here
                    // has no extra three cells.
                    tableRow = (int.Parse(Math.Ceiling(((olddayts.Days + currWeekOfDay + AfterWeekOfDay) / 7.0)).ToString()));
                    //单元格数目
                    cellNums = olddayts.Days + currWeekOfDay + AfterWeekOfDay;
                    tableColumn = olddayts.Days + currWeekOfDay + AfterWeekOfDay;
                    break;
                case ViewStyle.Week: //周
                    TimeSpan weekts = eTime - sTime;
                    // Week columns here are the rounded-up week count without the +1 used in
                    // GetHeadDiv.
                    tableRow = (int.Parse(Math.Ceiling(weekts.Days / 7.0).ToString()));
                    tableColumn = (int.Parse(Math.Ceiling(weekts.Days / 7.0).ToString()));
                    cellNums = tableColumn;
                    break;
                case ViewStyle.Month: //月
                    TimeSpan monthts = eTime - sTime;
                    tableRow = (int.Parse(Math.Ceiling((monthts.Days) / 30.0).ToString()));
                    tableColumn = (int.Parse(Math.Ceiling((monthts.Days) / 30.0).ToString()));
                    cellNums = tableColumn;
                    break;
            }
            // Each week header cell spans 7 day columns in Day mode.
            int cwidth = 7;

            result.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"><tbody>");
            //添加表格的第一行
            result.Append("<tr style=\"font-size:20px;height:" + CellHeight + "px\">");
            // First header row, with the same labels as in GetHeadDiv.
            for (int i = 0; i < tableRow; i++)
            {
                result.Append("<td style=\"border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px; width:" + CellWidth + "px;\" align=\"center\"");
                switch (ViewMode)
                {
                    case ViewStyle.Day:
                        result.Append("colspan=\"" + cwidth + "\">");
                        result.Append(CurrentProject.StartTime.AddDays(i * 7 - currWeekOfDay).ToString("d").Replace("-", ".") + "-" + CurrentProject.StartTime.AddDays(i * 7 - currWeekOfDay + 6).ToString("d").Replace("-", "."));
                        break;
                    case ViewStyle.Week:
                        result.Append(">");
                        result.Append(CurrentProject.StartTime.AddDays((i + i * 6)).Month.ToString() + "月");
                        break;
                    case ViewStyle.Month:
                        result.Append(">");
                        result.Append(CurrentProject.StartTime.AddMonths(i).Year);
                        break;
                }
                result.Append("</td>");
            }
            //添加表格第二行
            result.Append("<tr style=\"height:" + CellHeight + "px\">");
            // Second header row, with one cell per column as in GetHeadDiv.
            for (int i = 0; i < tableColumn; i++)
            {
                result.Append("<td style=\"border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE;font-size:12px;width:" + CellWidth);
                result.Append("px;\" align=\"center\"><div style=\"width:" + CellWidth + "px\">");
                switch (ViewMode)
                {
                    case ViewStyle.Day:
                        result.Append(CurrentProject.StartTime.AddDays(i - currWeekOfDay).Day);
                        break;
                    case ViewStyle.Week:
                        result.Append(CurrentProject.StartTime.AddDays((i + i * 6 - currWeekOfDay)).Month.ToString() + "." + CurrentProject.StartTime.AddDays((i + i * 6 - currWeekOfDay)).Day);
                        break;
                    case ViewStyle.Month:
                        result.Append(CurrentProject.StartTime.AddMonths(i).Month.ToString() + "月");
                        break;
                }
                result.Append("</div></td>");
            }
            result.Append("</tr></tbody></table>");
            return result.ToString();
        }

        #endregion

        #region 拼接甘特图主体

        /// <summary>
        /// 拼接甘特图主体
        /// </summary>
        /// <returns>返回甘特图主体的HTML代码</returns>
        private string GetGanttBody()
        {
            // In contrast mode, actionBardatas[i] is read for every task index, so ActionList
            // needs at least as many entries as TaskList. Without contrast, actions are ignored.
            var result = new StringBuilder();
            if (IsContrast)
            {
                for (int i = 0; i < CurrentProject.TaskList.Count; i++)
                {
                    result.Append(GetGanttRow(taskBarDatas[i], actionBardatas[i]));
                }
            }
            else
            {
                for (int i = 0; i < CurrentProject.TaskList.Count; i++)
                {
                    result.Append(GetGanttRow(taskBarDatas[i]));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 拼接甘特图主体对比一行
        /// </summary>
        /// <param name="taskBarData">任务条数据</param>
        /// <param name="actionBarData">节点条数据</param>
        /// <returns>返回甘特图主体一行的HTML代码</returns>
        private string GetGanttRow(BarData taskBarData, BarData actionBarData)
        {
            var result = new StringBuilder();
            // position:relative makes the absolute bars from DrawBar sit relative to this row's
            // background table.
            result.Append("<div style=\"position:relative;\">");
            result.Append(GetTableRow(tdStyle, ""));
            result.Append(DrawBar(taskBarData, actionBarData));
            result.Append("</div>");
            return result.ToString();
        }

        /// <summary>
        /// 拼接甘特图主体不对比一行
        /// </summary>
        /// <param name="taskBarData">任务条数据</param>
        /// <returns>返回甘特图主体一行的HTML代码</returns>
        private string GetGanttRow(BarData taskBarData)
        {
            var result = new StringBuilder();
            result.Append("<div style=\"position:relative;\">");
            // Same layout as the contrast row, with only the task bar drawn over the background
            // cells.
            result.Append(GetTableRow(tdStyle, ""));
            result.Append(DrawBar(taskBarData));
            result.Append("</div>");
            return result.ToString();
        }

        /// <summary>
        /// 拼接有样式的行
        /// </summary>
        /// <param name="style">单元格样式</param>
        /// <param name="innerDiv">单元格内容</param>
        /// <returns>返回甘特图正文一行的HTML代码</returns>
        private string GetTableRow(string style, string innerDiv)
        {
            var result = new StringBuilder();
            // One row of cellNums background cells, CellHeight tall; innerDiv fills each cell's
            // content.
            result.Append("<table style=\"position:relative;top:0px;\" cellpadding=\"0\" cellspacing=\"0\"><tbody>");
            result.Append("<tr style=\"height:" + CellHeight + "px\">");
            if (ViewMode == ViewStyle.Day)
            {
                for (int i = 0; i < cellNums; i++)
                {
                    // The Day grid starts on a Sunday, so i%7==0 marks Sundays and (i+1)%7==0
                    // marks Saturdays, which are shaded; for example, i = 6 and i = 7. The extra
                    // cells follow the same pattern.
                    if (i % 7 == 0 || (i + 1) % 7 == 0)
                    {
                        result.Append("<td style=\"" + style + "background-color:#CFCFCF;\" align=\"center\">");
                        result.Append("<div style=\"width:" + CellWidth + "px\">" + innerDiv + "</div></td>");
                    }
                    else
                    {
                        result.Append("<td style=\"" + style + "\" align=\"center\">");
                        result.Append("<div style=\"width:" + CellWidth + "px\">" + innerDiv + "</div></td>");
                    }
                }
                // This filler matches the one in the header so the rows keep the full grid width.
                if (cellNums * CellWidth < rContentWidth)
                {
                    result.Append("<td style=\"width:" + (rContentWidth - cellNums * CellWidth) + "px;border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px;\"></td>");
                }
            }
            else
            {
                // Week and Month rows have no weekend shading.
                for (int i = 0; i < cellNums; i++)
                {
                    result.Append("<td style=\"" + style + "\" align=\"center\">");
                    result.Append("<div style=\"width:" + CellWidth + "px\">" + innerDiv + "</div></td>");
                }
                if (cellNums * CellWidth < rContentWidth)
                {
                    result.Append("<td style=\"width:" + (rContentWidth - cellNums * CellWidth) + "px;border-top:1px solid #AEAEAE; border-left:1px solid #AEAEAE; font-size:12px;\"></td>");
                }
            }
            result.Append("</tr></tbody></table>");
            return result.ToString();
        }
        #endregion

        #region 绘制任务条和节点条
        /// <summary>
        /// 绘制任务条和节点条
        /// </summary>
        /// <param name="taskBarData">任务条需要的数据</param>
        /// <param name="actionBarData">节点条需要的数据</param>
        /// <returns>返回条形图的HTML代码</returns>
        private string DrawBar(BarData taskBarData, BarData actionBarData)
        {
            var result = new StringBuilder();
            // The task bar's pixel geometry comes from SetBarData. Its font size equals the bar
            // height, and its tooltip is the encoded name with the person in parentheses.
            result.Append("<div style=\"position:absolute;");
            result.Append("height:" + taskBarData.height + "px;");
            result.Append("width:" + taskBarData.width + "px;");
            result.Append("top:" + taskBarData.top + "px;");
            result.Append("left:" + taskBarData.left + "px;");
            result.Append("background-color:" + taskBarData.color + ";");
            result.Append("font-size:" + taskBarData.height + "px;\"");
            result.Append("title=\"" + WebUtility.HtmlEncode(taskBarData.tooltip) + "(" + WebUtility.HtmlEncode(taskBarData.chargePeople) + ")\"></div>");

            // The action bar is built the same way. Its tooltip adds the progress, as in
            // name(person/60%).
            result.Append("<div style=\"position:absolute;");
            result.Append("height:" + actionBarData.height + "px;");
            result.Append("width:" + actionBarData.width + "px;");
            result.Append("top:" + actionBarData.top + "px;");
            result.Append("left:" + actionBarData.left + "px;");
            result.Append("background-color:" + actionBarData.color + ";");
            result.Append("font-size:" + actionBarData.height + "px;\"");
            result.Append("title=\"" + WebUtility.HtmlEncode(actionBarData.tooltip) + "(" + WebUtility.HtmlEncode(actionBarData.chargePeople) + "/" + actionBarData.progress + "%)\"></div>");
            return result.ToString();
        }

        /// <summary>
        /// 绘制任务条
        /// </summary>
        /// <param name="taskBarData">任务条需要的数据</param>
        /// <returns>返回条形图的HTML代码</returns>
        private string DrawBar(BarData taskBarData)
        {
            // The single task bar for rows drawn without contrast.
            var result = new StringBuilder();
            result.Append("<div style=\"position:absolute;");
            result.Append("height:" + taskBarData.height + "px;");
            result.Append("width:" + taskBarData.width + "px;");
            result.Append("top:" + taskBarData.top + "px;");
            result.Append("left:" + taskBarData.left + "px;");
            result.Append("background-color:" + taskBarData.color + ";");
            result.Append("font-size:" + taskBarData.height + "px;\"");
            result.Append("title=\"" + WebUtility.HtmlEncode(taskBarData.tooltip) + "(" + WebUtility.HtmlEncode(taskBarData.chargePeople) + ")\"></div>");
            return result.ToString();
        }
        #endregion

        #region 定义视图模式

        /// <summary>
        /// 视图模式enum
        /// </summary>
        public enum ViewStyle
        {
            /// <summary>
            /// 日
            /// </summary>
            Day = 0,

            /// <summary>
            /// 周
            /// </summary>
            Week = 1,

            /// <summary>
            /// 月
            /// </summary>
            Month = 2
        }
        #endregion

        #region 定义任务条和节点条struct

        /// <summary>
        /// 任务条和节点条需要的数据
        /// </summary>
        public struct BarData
        {
            /// <summary>
            /// 任务条和节点条的高度
            /// </summary>
            public int height;

            /// <summary>
            /// 任务条和节点条的宽度
            /// </summary>
            public int width;

            /// <summary>
            /// 任务条和节点条距上边界的间距
            /// </summary>
            public int top;

            /// <summary>
            /// 任务条和节点条距左边界的间距
            /// </summary>
            public int left;

            /// <summary>
            /// 任务条和节点条的颜色
            /// </summary>
            public string color;

            /// <summary>
            /// 任务条和节点条的字符串提示
            /// </summary>
            public string tooltip;

            /// <summary>
            /// 任务条和节点条的责任人提示
            /// </summary>
            public string chargePeople;

            /// <summary>
            /// 节点条的进度
            /// </summary>
            public int progress;
        }
        #endregion
    }
}
