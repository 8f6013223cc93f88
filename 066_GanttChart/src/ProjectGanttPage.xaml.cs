/*
 * Loads a plan's tasks from the project node plan service, shows them in a Gantt control with a
 * fixed weekday work calendar, and sends edited tasks back. The constructor picks one of two
 * service calls by the FunCode resource, and both completion handlers pass their result to
 * AfterGetTaskInfo. That method binds the items, keeps copies of the task with ID 1 (originalTask)
 * and of every task (originalSource), chooses time scale headers from the plan's span and sets
 * task colours. Saving compares each item with its copy at the same index, records original values
 * in ExtraInfo and submits the changed set. On success it closes the window through a host page
 * script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GanttChart.ProjectNPService;
using RadiantQ.Windows.Controls.Gantt;
using RadiantQ.Windows.Controls.Gantt.Models;
using RadiantQ.Windows.Controls.Gantt.Utils;
using RadiantQ.Windows.Controls.Gantt.Providers;
using System.Windows.Data;
using RadiantQ.Windows.Controls.Gantt.Commands;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Browser;


namespace GanttChart
{
    public partial class ProjectGanttPage : UserControl
    {
        #region Members
        /// <summary>
        /// Copies of the loaded items in ItemsSource order, built by Init; btnSave_Click compares
        /// them with the live items by index.
        /// </summary>
        List<TaskInfo> originalSource;
        /// <summary>
        /// Built lazily by ReorderTask and filled depth-first by ReorderTask and QueryChildren.
        /// </summary>
        List<TaskInfo> orderedTask;
        /// <summary>
        /// Copy of the task with ID 1 as it was loaded; its start, effort and predecessors are
        /// recorded as original values when that task is saved.
        /// </summary>
        TaskInfo originalTask;
        /// <summary>
        /// Parsed from the FunCode resource; it selects the load call and is sent with every save.
        /// </summary>
        int GNID;
        #endregion

        #region Initialize
        public ProjectGanttPage()
        {
            InitializeComponent();
            // The work calendar is set before any data arrives, so start and effort are laid out
            // on it from the first binding.
            this.ganttControl.WorkTimeSchedule = CreateCustomSchedule();

            // int.Parse throws if FunCode does not hold an integer, and the page is not built.
            GNID = int.Parse(Application.Current.Resources["FunCode"].ToString());

            ProjectNodePlanServiceClient client = ServiceUtil.GetServiceClient();
            // With GNID 2923, KeyValue is used as a contract key; otherwise it is passed as a node
            // ID along with GNID.
            if (GNID == 2923)
            {
                var keyValue = Application.Current.Resources["KeyValue"].ToString();
                client.GetSubjectsByContractIDCompleted += new EventHandler<GetSubjectsByContractIDCompletedEventArgs>(client_GetSubjectsByContractIDCompleted);
                client.GetSubjectsByContractIDAsync(keyValue);
            }
            else
            {
                var nodeID = Application.Current.Resources["KeyValue"].ToString();
                client.GetGeneralPlanTaskCompleted += new EventHandler<GetGeneralPlanTaskCompletedEventArgs>(client_GetGeneralPlanTaskCompleted);
                client.GetGeneralPlanTaskAsync(GNID, nodeID);
            }


        }

        private void client_GetSubjectsByContractIDCompleted(object sender, GetSubjectsByContractIDCompletedEventArgs e)
        {
            // If ShowError reports an error, nothing is bound and the page stays empty.
            if (ServiceUtil.ShowError(e)) return;
            AfterGetTaskInfo(e.Result);
        }


        /// <summary>
        /// Builds one header definition per true flag, from year down to day. At most two headers
        /// are shown, and auto-hiding is on only when year or month is included.
        /// </summary>
        private void SetHeader(bool year, bool month, bool week, bool day)
        {
            TimeScaleHeaderDefinitions headerDefinitions = new TimeScaleHeaderDefinitions();

            if (year)
            {
                headerDefinitions.Add(new TimeScaleHeaderDefinition()
                {
                    Type = TimeScaleType.Year,
                });
            }
            if (month)
            {
                headerDefinitions.Add(new TimeScaleHeaderDefinition()
                {
                    Type = TimeScaleType.Month,
                    TextFormat = "MMM",

                });
            }
            if (week)
            {
                headerDefinitions.Add(new TimeScaleHeaderDefinition()
                {
                    Type = TimeScaleType.Week,    //按周判断
                });
            }
            if (day)
            {
                headerDefinitions.Add(new TimeScaleHeaderDefinition()
                {
                    Type = TimeScaleType.Day,
                });
            }

            GanttChartTimeScaleHeaderSettings settings = new GanttChartTimeScaleHeaderSettings(headerDefinitions)
            {
                AutoHidingTimeScaleHeaders = year || month,
                MaximumTimeScaleHeadersCount = 2,
                TimeScaleHeaders = headerDefinitions,
                TopHeaderMinWidth = 40,
                BottomHeaderMaxWidth = 35,
                DefaultBottomHeaderWidth = 0.01,
            };

            this.ganttControl.MinTimeUnitWidthForHeaderVisibility = 20;

            // Assigning BoundGantt is what applies these settings to the control, so it comes
            // after all properties are set.
            settings.BoundGantt = this.ganttControl;
        }

        private void client_GetGeneralPlanTaskCompleted(object sender, GetGeneralPlanTaskCompletedEventArgs e)
        {
            if (ServiceUtil.ShowError(e)) return;
            AfterGetTaskInfo(e.Result);
        }

        private void AfterGetTaskInfo(IEnumerable<TaskInfo> dataSource)
        {
            // An empty result is still bound, but nothing else below runs, so originalSource and
            // originalTask stay unset.
            this.ganttControl.ItemsSource = dataSource;
            if (dataSource.Count() > 0)
            {
                // Field-by-field copy of the task with ID 1, so later edits to the bound item do
                // not change these values.
                originalTask = new TaskInfo()
                {
                    Description = dataSource.Where(t => t.ID == 1).FirstOrDefault().Description,
                    Effort = dataSource.Where(t => t.ID == 1).FirstOrDefault().Effort,
                    ID = dataSource.Where(t => t.ID == 1).FirstOrDefault().ID,
                    ExtraInfo = dataSource.Where(t => t.ID == 1).FirstOrDefault().ExtraInfo,
                    IndentLevel = dataSource.Where(t => t.ID == 1).FirstOrDefault().IndentLevel,
                    IsCritical = dataSource.Where(t => t.ID == 1).FirstOrDefault().IsCritical,
                    Name = dataSource.Where(t => t.ID == 1).FirstOrDefault().Name,
                    PredecessorIndices = dataSource.Where(t => t.ID == 1).FirstOrDefault().PredecessorIndices,
                    PreferredStartTime = dataSource.Where(t => t.ID == 1).FirstOrDefault().PreferredStartTime,
                    Priority = dataSource.Where(t => t.ID == 1).FirstOrDefault().Priority,
                    ProgressPercent = dataSource.Where(t => t.ID == 1).FirstOrDefault().ProgressPercent,
                    Resources = dataSource.Where(t => t.ID == 1).FirstOrDefault().Resources,
                    SortOrder = dataSource.Where(t => t.ID == 1).FirstOrDefault().SortOrder,
                    StartTime = dataSource.Where(t => t.ID == 1).FirstOrDefault().StartTime,
                    Tag = dataSource.Where(t => t.ID == 1).FirstOrDefault().Tag,
                };
                // The end is the latest ExtraInfo["EndTime"] among tasks other than ID 1, or among
                // all tasks if only ID 1 exists. A null EndTime counts as now. For example, a
                // start of Jan 1 and an end of Aug 1 give a span of 212 days.
                var minStartTime = dataSource.Select(t => t.StartTime).Min();
                var maxEndTime = dataSource.Where(t => t.ID != 1).Count() > 0 ?
                    dataSource.Where(t => t.ID != 1).Select(t => DateTime.Parse(t.ExtraInfo["EndTime"] == null ? DateTime.Now.ToString() : t.ExtraInfo["EndTime"])).Max()
                    : dataSource.Select(t => DateTime.Parse(t.ExtraInfo["EndTime"] == null ? DateTime.Now.ToString() : t.ExtraInfo["EndTime"])).Max();
                // The chart anchor is never earlier than 1990-01-01, even when a task starts
                // earlier.
                DateTime anchorTime = minStartTime < DateTime.Parse("1990-01-01") ? DateTime.Parse("1990-01-01") : minStartTime;
                this.ganttControl.GanttChart.AnchorTime = anchorTime;
                InterpretHeaders(maxEndTime - minStartTime);

                // Init reads ItemsSource, so it must run after the binding above.
                Init();
                UpdateColorBinding();
            }
        }

        /// <summary>
        /// A span over 183 days shows year, month, week and day. Over 60 days drops year, and 60
        /// days or less keeps only week and day. For example, 90 days gives month, week and day.
        /// </summary>
        private void InterpretHeaders(TimeSpan ts)
        {
            if (ts > TimeSpan.FromDays(183))
            {
                SetHeader(true, true, true, true);
            }
            else if (ts > TimeSpan.FromDays(60))
            {
                SetHeader(false, true, true, true);
            }
            else
            {
                SetHeader(false, false, true, true);
            }
        }

        /// <summary>
        /// Headers are set by position, so this relies on the table's column order. When OpenType
        /// is "1", the save button is hidden.
        /// </summary>
        private void ganttControl_TemplateApplied(object sender, EventArgs e)
        {
            var gridCollumns = this.ganttControl.GanttTable.Columns;
            gridCollumns[0].Header = "编号";
            gridCollumns[1].Header = "任务名称";
            gridCollumns[2].Header = "开始时间";
            gridCollumns[3].Header = "结束时间";
            gridCollumns[4].Header = "预计工时";
            gridCollumns[5].Header = "进度 %";
            gridCollumns[6].Header = "资源";
            gridCollumns[7].Header = "前置任务";
            if (Application.Current.Resources["OpenType"].ToString() == "1")//检查
            {
                btnSave.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Rebuilds originalSource as field-by-field copies of the currently bound items, in the
        /// same order.
        /// </summary>
        private void Init()
        {
            originalSource = new List<TaskInfo>();
            TaskInfo taskInfo;
            foreach (var item in this.ganttControl.ItemsSource)
            {
                taskInfo = item as TaskInfo;
                originalSource.Add(new TaskInfo()
                {
                    Description = taskInfo.Description,
                    Effort = taskInfo.Effort,
                    ID = taskInfo.ID,
                    IndentLevel = taskInfo.IndentLevel,
                    IsCritical = taskInfo.IsCritical,
                    Name = taskInfo.Name,
                    PredecessorIndices = taskInfo.PredecessorIndices,
                    PreferredStartTime = taskInfo.PreferredStartTime,
                    Priority = taskInfo.Priority,
                    ProgressPercent = taskInfo.ProgressPercent,
                    Resources = taskInfo.Resources,
                    SortOrder = taskInfo.SortOrder,
                    StartTime = taskInfo.StartTime,
                    Tag = taskInfo.Tag,
                    ExtraInfo = taskInfo.ExtraInfo,
                });
            }
        }

        #endregion

        #region Save
        /// <summary>
        /// Items are matched with originalSource by index, so this needs the same count and order
        /// as when Init ran.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var list = this.ganttControl.ItemsSource as ObservableCollection<TaskInfo>;
            ObservableCollection<TaskInfo> allItems = new ObservableCollection<TaskInfo>();

            for (int i = 0; i < list.Count; i++)
            {
                // Only items that CustomEqual finds different from their copies are sent.
                if (!CustomHelper.CustomEqual(originalSource[i], list[i]))//找到改变的项
                {
                    allItems.Add(list[i]);
                    var dic = list[i].ExtraInfo;
                    // Original values are written only the first time, so an item that already has
                    // oStartTime keeps its first recorded values.
                    if (!dic.Keys.Contains("oStartTime"))
                    {
                        // For ID 1 the values come from originalTask, otherwise from the snapshot
                        // at the same index.
                        if (list[i].ID == 1)
                        {
                            dic.Add("oStartTime", originalTask.StartTime.ToString());
                            // Effort is stored as total hours, for example 7.5 hours becomes
                            // "7.5".
                            dic.Add("oEffort", originalTask.Effort.TotalHours.ToString());
                            dic.Add("oIndices", originalTask.PredecessorIndices);
                        }
                        else
                        {
                            dic.Add("oStartTime", originalSource[i].StartTime.ToString());
                            dic.Add("oEffort", originalSource[i].Effort.TotalHours.ToString());
                            dic.Add("oIndices", originalSource[i].PredecessorIndices);
                        }
                    }
                }
            }
            // With no changes, no service call is made.
            if (allItems.Count == 0) return;

            // The task with ID 1 is always part of a save; when unchanged, its snapshot copy is
            // added.
            if (allItems.Where(t => t.ID == 1).Count() == 0)
            {
                allItems.Add(originalSource.Where(t => t.ID == 1).FirstOrDefault());
            }

            var client = ServiceUtil.GetServiceClient();
            client.SaveDirtyTasksCompleted += new EventHandler<SaveDirtyTasksCompletedEventArgs>(client_SaveDirtyTasksCompleted);
            // The changed tasks are sent with GNID and the current user code from the UserCode
            // resource.
            client.SaveDirtyTasksAsync(allItems, GNID, Application.Current.Resources["UserCode"].ToString());


        }
        private void client_SaveDirtyTasksCompleted(object sender, SaveDirtyTasksCompletedEventArgs e)
        {
            // An error, or an empty or null result, means the save failed. Otherwise the result is
            // passed to the host page in a cookie that expires after five minutes, and then the
            // window is closed.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {

                // The "R" format writes the expiry as an RFC 1123 date in GMT, the form a cookie's
                // expires attribute uses.
                HtmlPage.Document.SetProperty("cookie", string.Format("{0}={1};expires={2}", "PlanAlterationNewID", e.Result, DateTime.UtcNow.AddMinutes(5).ToString("R")));

                MessageBox.Show("保存成功！");
                Close();

            }
            else
            {
                MessageBox.Show("保存失败！");
            }
        }
        /// <summary>
        /// Invokes the host page's closeWinAndRefresh script function with no arguments.
        /// </summary>
        private void Close()
        {
            ScriptObject Method_CallByButton_CloseWin = HtmlPage.Window.GetProperty("closeWinAndRefresh") as ScriptObject;
            Method_CallByButton_CloseWin.InvokeSelf();
        }

        #endregion

        #region calendar
        /// <summary>
        /// Wraps DayWorkTimeProvider in a named schedule for the Gantt control.
        /// </summary>
        private WorkTimeSchedule CreateCustomSchedule()
        {
            return new WorkTimeSchedule("MyCustomSchedule", DayWorkTimeProvider);
        }

        /// <summary>
        /// Monday to Friday give 08:30–12:00 and 13:00–17:30, which is 3.5 + 4.5 = 8 working hours.
        /// Weekends return null. Each time is built from the short date string and parsed again, so
        /// both steps use the same culture.
        /// </summary>
        WorkTimeScheduleProvider DayWorkTimeProvider = date =>
          {
              if (date.DayOfWeek >= DayOfWeek.Monday && date.DayOfWeek <= DayOfWeek.Friday)
              {
                  TimePeriodCollection timePeriods = new TimePeriodCollection();
                  timePeriods.Add(new TimePeriod(DateTime.Parse(date.ToShortDateString() + " 08:30:00"), DateTime.Parse(date.ToShortDateString() + " 12:00:00")));
                  timePeriods.Add(new TimePeriod(DateTime.Parse(date.ToShortDateString() + " 13:00:00"), DateTime.Parse(date.ToShortDateString() + " 17:30:00")));
                  return timePeriods;
              }
              return null;
          };

        #endregion
        /// <summary>
        /// The current header collection is cleared, then one level is shown, matched by the
        /// button's text. Unknown text falls back to week.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            ((ObservableCollection<TimeScaleHeaderDefinition>)this.ganttControl.TimeScaleHeaders).Clear();
            switch (rb.Content.ToString())
            {
                case "天":
                    SetHeader(false, false, false, true);
                    break;
                case "周":
                    SetHeader(false, false, true, false);
                    break;
                case "月":
                    SetHeader(false, true, false, false);
                    break;
                case "年":
                    SetHeader(true, false, false, false);
                    break;
                default:
                    SetHeader(false, false, true, false);
                    break;
            }
        }

        /// <summary>
        /// Orders tasks depth-first: ID 1 first, then each task with IndentLevel 1 by SortOrder,
        /// each followed by its descendants. Repeated calls append to orderedTask rather than
        /// replace it.
        /// </summary>
        private void ReorderTask(IEnumerable<TaskInfo> otasks)
        {
            if (orderedTask == null)
            {
                orderedTask = new List<TaskInfo>();
            }
            orderedTask.Add(otasks.Where(t => t.ID == 1).FirstOrDefault());

            var children = otasks.Where(t=>t.IndentLevel == 1).OrderBy(t=>t.SortOrder);

            foreach (var item in children)
            {
                orderedTask.Add(item);
                QueryChildren(item, otasks);

            }

        }
        /// <summary>
        /// Children are tasks whose ExtraInfo["Superior"] equals this task's
        /// ExtraInfo["OriginalID"], taken in SortOrder and recursed into. For example, if A has
        /// OriginalID "10" and B and C have Superior "10" with SortOrder 2 and 1, the order is A,
        /// C, C's children, B, B's children.
        /// </summary>
        public void QueryChildren(TaskInfo taskInfo, IEnumerable<TaskInfo> otasks)
        {

            // Tasks without a Superior key are never matched, and the parent must have an
            // OriginalID key.
            var list = otasks.Where(t => t.ExtraInfo.ContainsKey("Superior") ? t.ExtraInfo["Superior"] == taskInfo.ExtraInfo["OriginalID"] : false).OrderBy(t => t.SortOrder);
            if (list !=null && list.Count() > 0)
            {
                foreach (var item in list)
                {
                    orderedTask.Add(item);
                    QueryChildren(item, otasks);
                }
            }
        }

        /// <summary>
        /// Task colours come from CustomColorProvider through a binding, set once data is loaded.
        /// </summary>
        private void UpdateColorBinding()
        {
            ganttControl.TaskColorsBinding = new Binding()
            {
                Converter = new CustomColorProvider(),
            };
        }
    }
}
