using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Windows.Threading;
using RadiantQ.Windows.Controls.Gantt;
using RadiantQ.Windows.Controls.Gantt.Utils;
using System.Windows.Browser;
using GanttChart.ProjectNPService;
using System.Collections.ObjectModel;
using RadiantQ.Windows.Controls.Gantt.Behaviours;

namespace GanttChart
{
    public partial class NodePlan : UserControl
    {
        /// <summary>
        /// Builds the task grid chart with month, day and hour headers, a weekday work schedule,
        /// and loads the node plan from the service once at construction.
        /// </summary>
        public NodePlan()
        {
            InitializeComponent();

            //timescale
            GanttChartTimeScaleHeaderSettings gchsSettings;
            //Override default template. So that when autohide mode is using, the empty headers don't look odd
            TimeScaleHeaderDefinitions hds = new TimeScaleHeaderDefinitions();
            hds.Add(new TimeScaleHeaderDefinition() { Type = TimeScaleType.Month, TextFormat = "MMM" });
            hds.Add(new TimeScaleHeaderDefinition() { Type = TimeScaleType.Day});
            hds.Add(new TimeScaleHeaderDefinition() { Type = TimeScaleType.Hour});
            gchsSettings = new GanttChartTimeScaleHeaderSettings(hds);

            // The header will select a header width to suit this maximum
            gchsSettings.AutoHidingTimeScaleHeaders = true;
            // With auto-hiding on, at most two of the three header rows are shown at once, chosen
            // to suit the current zoom.
            gchsSettings.MaximumTimeScaleHeadersCount = 2;

            // Tell the gantt chart what the header templates are.
            gchsSettings.TimeScaleHeaders = hds;

            // Top header is expanded so that it can hold days
            gchsSettings.TopHeaderMinWidth = 40;

            // Bottom header is collapsed so that it can hide time.
            gchsSettings.BottomHeaderMaxWidth = 35;

            // What to default to when we are in a header target region 
            gchsSettings.DefaultBottomHeaderWidth = 0.01; //This gives resolution down to 1%
            ganttControl.MinTimeUnitWidthForHeaderVisibility = 20;
            // Pass in gantt
            gchsSettings.BoundGantt = ganttControl;
            // The schedule must be set before tasks arrive so bars and durations are computed
            // against the custom working hours.
            ganttControl.WorkTimeSchedule = CreateCustomSchedule();
            int funCode = int.Parse(Application.Current.Resources["FunCode"].ToString());
            string keyValue = Application.Current.Resources["KeyValue"].ToString();
            ProjectNodePlanServiceClient client = ServiceUtil.GetServiceClient();
            // The handler is attached after the call starts; this relies on the completion being
            // raised later on the UI thread, not during the call.
            client.GetProjectNodePlanAsync(funCode, keyValue);
            client.GetProjectNodePlanCompleted += new EventHandler<GetProjectNodePlanCompletedEventArgs>(client_GetProjectNodePlanCompleted);
        }

        void client_GetProjectNodePlanCompleted(object sender, GetProjectNodePlanCompletedEventArgs e)
        {
            if (ServiceUtil.ShowError(e)) return;
            // Replaces the whole source.
            ganttControl.ItemsSource = e.Result;
        }

        /// <summary>
        /// Working time is Monday to Friday, 08:30 to 12:00 and 13:00 to 17:30, so one working day
        /// is 7 hours.
        /// </summary>
        private RadiantQ.Windows.Controls.Gantt.WorkTimeSchedule CreateCustomSchedule()
        {
            return new RadiantQ.Windows.Controls.Gantt.WorkTimeSchedule("MyCustomSchedule",
                 new RadiantQ.Windows.Controls.Gantt.WorkTimeScheduleProvider(date =>
                 {
                     if (date.DayOfWeek >= DayOfWeek.Monday && date.DayOfWeek <= DayOfWeek.Friday)
                     {
                         TimePeriodCollection dates = new TimePeriodCollection();
                         //Add time peroid of today

                         dates.Add(new TimePeriod(DateTime.Parse(date.ToShortDateString() + " 08:30:00"),
                                                 DateTime.Parse(date.ToShortDateString() + " 12:00:00")));
                         // The hour from 12:00 to 13:00 is left out as a break, so work does not
                         // flow across it.
                         dates.Add(new TimePeriod(DateTime.Parse(date.ToShortDateString() + " 13:00:00"),
                                                 DateTime.Parse(date.ToShortDateString() + " 17:30:00")));
                         //return
                         return dates;
                     }
                     else //no work days
                     {
                         // Null marks the whole day as non-working.
                         return null;
                     }
                 }));
        }

        private void ganttControl_TemplateApplied(object sender, EventArgs e)
        {
            // Headers are set by index, so this assumes the grid has at least eight columns in
            // this order.
            ObservableCollection<DataGridColumn> cols= ganttControl.GanttTable.Columns;
            cols[0].Header = "编号";
            cols[1].Header = "任务名称";
            cols[2].Header = "开始时间";
            cols[3].Header = "结束时间";
            cols[4].Header = "预计工时";
            cols[5].Header = "进度 %";
            cols[6].Header = "资源";
            cols[7].Header = "前置任务";
        }

        /// <summary>
        /// Cancelling here means no context menu is ever shown.
        /// </summary>
        private void ganttControl_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            //禁用右键菜单
            e.Cancel = true;
        }
    }
}
