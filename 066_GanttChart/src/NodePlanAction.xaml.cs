/*
 * Hosts one Gantt page at a time and exports it as a bitmap. Checking a radio button clears the
 * Container panel and adds a new day, week or month page, so the panel holds only the latest page.
 * Loading the control checks the week button, which builds the first page through the same
 * handler. The export button asks for a file, then passes the option chosen in cbExport to the
 * current page's Gantt export.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.IO;

namespace GanttChart
{
    public partial class NodePlanAction : UserControl
    {        
        public NodePlanAction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button's text label picks the page. A label matching none of the three cases leaves
        /// the current page in place.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton RBtn = (RadioButton)sender;            
            switch (RBtn.Content.ToString())
            { 
                case "天":
                    SetDayPage();
                    break;
                case "周":
                    SetWeekPage();
                    break;
                case "月":
                    SetMonthPage();
                    break;
            }
        }

        /// <summary>
        /// Clearing before adding keeps a single child in Container, which the export handler reads
        /// as the active page. Each switch builds a new page rather than reusing the earlier one.
        /// </summary>
        private void SetDayPage()
        {            
            Container.Children.Clear();
            Container.Children.Add(new DayPage());
        }

        private void SetWeekPage()
        {
            Container.Children.Clear();
            Container.Children.Add(new WeekPage());
        }

        private void SetMonthPage()
        {
            Container.Children.Clear();
            Container.Children.Add(new MonthPage());
        }

        /// <summary>
        /// Setting IsChecked raises the radio button's Checked event, so RadioButton_Checked builds
        /// the week page at load.
        /// </summary>
        private void Samples_Loaded(object sender, RoutedEventArgs e)
        {
            rbWeek.IsChecked = true;
        }                
        
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Reads the one page that the Set methods keep in Container and uses it through the
            // IGanttPage interface.
            IGanttPage page = (Container.Children.First()) as IGanttPage;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bmp";
            saveFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog skips the export
            // and no file is opened.
            if (saveFileDialog.ShowDialog() == true)
            {
                var exportType = this.cbExport.SelectedIndex;
                // The using block disposes the stream after any case has written to it.
                using (Stream myStream = saveFileDialog.OpenFile())
                {
                    // The combo box index maps to PrintOptions flags. An index outside 0–5 matches
                    // no case, so the file is opened but nothing is written.
                    switch (exportType)
                    {
                        case 0:
                            {
                                // 输出，可编辑                               
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.toAll);

                                break;
                            }
                        case 1:
                            {
                                //输出，固定图形
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.toAll | RadiantQ.Windows.Controls.Gantt.PrintOptions.hideSplitter);
                                break;
                            }
                        case 2:
                            {
                                //输出，仅 Gantt
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.toAll | RadiantQ.Windows.Controls.Gantt.PrintOptions.toGantt);
                                break;
                            }
                        case 3:
                            {
                                //输出，从时间轴                                
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.fromTimeLine);
                                break;
                            }
                        case 4:
                            {
                                //输出，仅可编辑
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.toEditable);
                                break;
                            }
                        // Uses the single combined flag toGanttFromTimeLine.
                        case 5:
                            {
                                // 仅 gantt,从时间轴导出
                                page.GetCurrentGantt().ExportAsBmpImageToStream(myStream, RadiantQ.Windows.Controls.Gantt.PrintOptions.toGanttFromTimeLine);
                                break;
                            }

                    }
                }
            }
        }      

    }
}
