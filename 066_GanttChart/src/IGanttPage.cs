/*
 * Contract for pages hosting a Gantt control, letting other code fetch whichever GanttBase the
 * page currently shows.
 */
using System.Windows;
using System.Windows.Controls;
using GanttChart.ProjectNPService;
using RadiantQ.Windows.Controls.Gantt.Model;
using RadiantQ.Windows.Controls.Gantt.Primitives;
using RadiantQ.Windows.Controls.Gantt.View;
using RadiantQ.Windows.Controls.Gantt;

namespace GanttChart
{
    public interface IGanttPage
    {
         GanttBase GetCurrentGantt();
    }
}
