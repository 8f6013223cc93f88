/*
 * Converts a Gantt activity into per-task bar colors for binding. Only activities whose bound
 * TaskInfo is flagged critical get a TaskSpecificColors with a gradient bar fill, matching strokes
 * and a black progress fill. Every other value yields null, and conversion back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using RadiantQ.Windows.Controls.Gantt.Model;
using RadiantQ.Windows.Controls.Gantt.Primitives;
using RadiantQ.Windows.Controls.Gantt.View;
using System.Windows;

namespace GanttChart
{
    public class CustomColorProvider : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DataBoundActivity dba = value as DataBoundActivity;
            // The as-casts tolerate any input: a non-activity, or an activity whose DataSource is
            // not a TaskInfo, leaves tif null and falls through to null.
            ProjectNPService.TaskInfo tif = dba != null ? dba.DataSource as ProjectNPService.TaskInfo : null;

            if (tif != null && tif.IsCritical)
            {
                // StartPoint (0,0) to EndPoint (0,1) runs the gradient top to bottom, so the bar
                // fades in from transparent at its top edge.
                LinearGradientBrush brush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
                brush.GradientStops.Add(new GradientStop { Color = Colors.Transparent, Offset = 0 });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 160, 122), Offset = 0.25 });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 99, 71), Offset = 1 });

                TaskSpecificColors currentSpecificLook = new TaskSpecificColors
                {
                    TaskItemBarFill = brush,
                    TaskItemBarStroke = new SolidColorBrush(Color.FromArgb(255, 255, 99, 71)),
                    TaskItemProgressFill = new SolidColorBrush(Colors.Black),
                    SummaryItemBarStroke = new SolidColorBrush(Color.FromArgb(255, 255, 99, 71))
                };
                return currentSpecificLook;
            }
            // Null here means the task gets no task-specific colors from this converter.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
