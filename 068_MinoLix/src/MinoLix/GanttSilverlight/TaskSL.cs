/*
 * Holds one Gantt task for data binding: ID, name, completion, executor, actual dates and baseline
 * dates. Only StartTime and EndTime raise PropertyChanged, and only when the new value differs
 * from the stored one, so bound views refresh for those two properties alone.
 */
using System;
using System.ComponentModel;

namespace MinoLix.GanttSilverlight
{
    /// <summary>
    /// Silverlight Version of the TaskInfo class, which is our entity class for a Task
    /// </summary>
    public class TaskSL: INotifyPropertyChanged
    {
        private DateTime _st;
        private DateTime _et;
        public string TaskID { get; set; }
        public string TaskName { get; set; }
        public double Complete { get; set; }
        public string Executor { get; set; }
        public DateTime StartTime
        {
            get
            {
                return _st;
            }
            set
            {
                if (_st != value)
                {
                    _st = value;
                    this.OnPropertyChanged("StartTime");
                }
            }
        }

        public DateTime EndTime
        {
            get
            {
                return _et;
            }
            set
            {
                if (_et != value)
                {
                    _et = value;
                    this.OnPropertyChanged("EndTime");
                }
            }
        }
        /// <summary>
        /// The baseline dates and the auto-properties above change without notice, so a view bound
        /// to them does not refresh after a later assignment.
        /// </summary>
        public DateTime BaselineStart { get; set; }
        public DateTime BaselineEnd { get; set; }
        protected void OnPropertyChanged(string name)
        {
            // The null check skips raising the event when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
