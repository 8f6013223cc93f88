/*
 * Shows the tasks returned by the project node data service in an hour-scaled FlexyGantt and draws
 * each task bar's progress and baseline parts itself. The constructor sets the zoom range,
 * replaces the time headers and starts the asynchronous data request. The completion handler binds
 * the results and moves the view to a week before the earliest task date. TaskBar_SizeChanged lays
 * out each bar from the task's times and percent complete. The mouse handlers add or remove a drop
 * shadow, and GetCurrentGantt hands the control to IGanttPage callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Browser;
using RadiantQ.Windows.Controls.Gantt;
using RadiantQ.Windows.Controls.Gantt.Utils;
using System.Windows.Browser;
using GanttChart.ProjectNPService;
using RadiantQ.Windows.Controls.Gantt.Behaviours;
using System.Windows.Navigation;
using RadiantQ.Windows.Controls.FlexyGantt;
using System.Windows.Media.Effects;

namespace GanttChart
{
    public partial class DayPage : Page, IGanttPage
    {
        /// <summary>
        /// Service proxy kept for the page's lifetime so the completion handler stays attached to
        /// it.
        /// </summary>
        private ProjectNodePlanServiceClient client;
        public DayPage()
        {
            InitializeComponent();
            client = ServiceUtil.GetServiceClient();
            using (new DelayUpdates())
            {
                // These limits bound the unit width; SetEndTime clamps its computed width to the
                // same range.
                fxgantt.BaseTimeUnitWidthMinimum = 2;
                fxgantt.BaseTimeUnitWidthMaximum = 40;
                fxgantt.BaseTimeUnitWidth = 10;

                // Leaves a single hour header row in place of the control's existing headers.
                TimeScaleHeaderDefinitions thds = fxgantt.TimeScaleHeaders;
                thds.Clear();
                thds.Add(new TimeScaleHeaderDefinition() { Type = TimeScaleType.Hour });

                // int.Parse throws if the FunCode resource is not an integer string.
                int funCode = int.Parse(Application.Current.Resources["FunCode"].ToString());
                string keyValue = Application.Current.Resources["KeyValue"].ToString();
                client.GetProjectNodeDataAsync(funCode, keyValue);
                client.GetProjectNodeDataCompleted += new EventHandler<GetProjectNodeDataCompletedEventArgs>(client_GetProjectNodeDataCompleted);
            }
        }

        void client_GetProjectNodeDataCompleted(object sender, GetProjectNodeDataCompletedEventArgs e)
        {
            // When ServiceUtil.ShowError returns true the handler stops and binds nothing.
            if (ServiceUtil.ShowError(e)) return;
            // With no rows, a message box is shown and then the page's JavaScript CloseWin
            // function is invoked.
            if (e.Result.Count == 0)
            {
                MessageBox.Show("没有获取到相关数据！");
                ScriptObject jsfunc = HtmlPage.Window.GetProperty("CloseWin") as ScriptObject;
                jsfunc.InvokeSelf();
            }
            else
            {
                fxgantt.ItemsSource = e.Result;
                // Gathers all four dates of every task so the earliest of any kind drives the
                // view.
                List<DateTime> arr = new List<DateTime>();
                foreach (TaskSL task in e.Result)
                {
                    arr.Add(task.BaselineEnd);
                    arr.Add(task.BaselineStart);
                    arr.Add(task.StartTime);
                    arr.Add(task.EndTime);
                }
                // Example: if the earliest date is 10 March, the anchor is 10 March and the view
                // starts on 3 March.
                fxgantt.GanttChart.AnchorTime = arr.Min();
                fxgantt.GanttChart.SetStartTime(arr.Min().AddDays(-7));
            }
        }

        /// <summary>
        /// Zooms so the visible range ends near selEnd while keeping the current start; an
        /// unchanged end or one not after the start does nothing.
        /// </summary>
        private void SetEndTime(DateTime selEnd)
        {
            DateTime selStart = fxgantt.GanttChart.ComputedStartTime;
            DateTime selEndOld = fxgantt.GanttChart.ComputedEndTime;

            if (selEnd == fxgantt.GanttChart.ComputedEndTime) return;
            if (selEnd > selStart)
            {
                var type = fxgantt.GanttChart.BaseTimeScaleType;

                double oldWidth = TimeComputingUtils.ConvertTimeSpanToTimeUnits(type, selEndOld - selStart);
                double newWidth = TimeComputingUtils.ConvertTimeSpanToTimeUnits(type, selEnd - selStart);
                double currentWidth = fxgantt.GanttChart.BaseTimeUnitWidth;
                // The unit width scales by old span over new span: a 100-unit span at width 10
                // stretched to 200 units gives 5, then clamped to 2..40.
                double newUnitCellSize = oldWidth * currentWidth / newWidth;

                if (newUnitCellSize < fxgantt.BaseTimeUnitWidthMinimum)
                    newUnitCellSize = fxgantt.BaseTimeUnitWidthMinimum;
                if (newUnitCellSize > fxgantt.BaseTimeUnitWidthMaximum)
                    newUnitCellSize = fxgantt.BaseTimeUnitWidthMaximum;

                fxgantt.BaseTimeUnitWidth = newUnitCellSize;

                // Changing the width shifts the range, so the old start is set again.
                fxgantt.GanttChart.SetStartTime(selStart); //get to the start of the range
            }
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
         }

        #region 任务条效果
        private void Task_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid grid = sender as Grid;
            grid.Effect = new DropShadowEffect()
            {
                Color = Colors.Black,
                Direction = 320,
                ShadowDepth = 2,
                BlurRadius = 5.0,
                Opacity = 0.5
            };
        }
        private void Task_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid grid = sender as Grid;
            grid.Effect = null;
        }
        /// <summary>
        /// Relies on the canvas children order (two rectangles, a text block, a rectangle) and on a
        /// TaskSL DataContext.
        /// </summary>
        private void TaskBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas canvas = sender as Canvas;
            Rectangle rectLeft = canvas.Children[0] as Rectangle;
            Rectangle rectRight = canvas.Children[1] as Rectangle;
            TextBlock tb = canvas.Children[2] as TextBlock;
            Rectangle actual = canvas.Children[3] as Rectangle;
            TaskSL task = canvas.DataContext as TaskSL;
            //get time in coordinate
            double x1 = fxgantt.GanttChart.ConvertTimeToX(task.StartTime);
            double xb1 = fxgantt.GanttChart.ConvertTimeToX(task.BaselineStart);
            double x2 = fxgantt.GanttChart.ConvertTimeToX(task.EndTime);
            double xb2 = fxgantt.GanttChart.ConvertTimeToX(task.BaselineEnd);
            // Pixel width of the planned span; done is the Complete percentage of it.
            double width = x2 - x1;
            double done = task.Complete * (width / 100);
            // Only a duration of exactly 23 minutes hides both progress rectangles.
            if (task.EndTime - task.StartTime == TimeSpan.FromMinutes(23))
            {
                rectLeft.Width = 0;
                rectRight.Width = 0;
            }
            else
            {
                // Example: width 200 and Complete 30 give done 60, so rectLeft is 140 wide at
                // offset 56 and rectRight is 64 wide.
                rectLeft.Width = width - done;
                rectLeft.Margin = new Thickness(done - 4, 0, 0, 0);

                rectRight.Width = done + 4;
                rectRight.Margin = new Thickness(0, 0, 0, 0);
            }
            // The text starts 14 pixels left of the bar's midpoint.
            tb.Margin = new Thickness(width / 2 - 14, 0, 0, 0);
            // The fourth rectangle spans the baseline dates, placed relative to the task start and
            // 17 pixels down.
            actual.Width = xb2 - xb1;
            actual.Margin = new Thickness(xb1 - x1, 17, 0, 0);
        }
        #endregion
        public GanttBase GetCurrentGantt()
        {
            return this.fxgantt;
        }
    }
}
