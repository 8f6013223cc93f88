using System.ComponentModel;
using System;
using System.Collections.Generic;


namespace MinoLix.GanttSilverlight
{
    /// <summary>
    /// Represents a generic task which can be placed on a Gantt chart.
    /// </summary>
    public class TaskInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields. Each public property raises PropertyChanged only when the new value
        /// differs from the stored one.
        /// </summary>
        string name;
        int indentLevel;
        bool isCritical;
        DateTime startTime;
        DateTime preferredStartTime;
        TimeSpan effort;
        double progressPercent;
        string resources;
        int id;
        string predecessorIndices;
        int sortOrder;

        string description;
        object tag;
        int priority;

        /// <summary>
        /// extraInfo starts null and nothing here creates the dictionary, so readers must handle
        /// null.
        /// </summary>
        Dictionary<string, string> extraInfo;
        public event PropertyChangedEventHandler PropertyChanged;
        #region TaskInfo
        public TaskInfo()
        {
            // DateTime.MinValue is also the field's default, so this leaves the value unchanged
            // and raises no event. MinValue is the value to test for when no preferred start was
            // set.
            this.PreferredStartTime = DateTime.MinValue;
        }
        #endregion

        #region Props
        //
        // Summary:
        //     Gets or sets the tag
        //Gets or sets the tag object on the task. This need not be a string - it can be any object. This allows you to add any additional information to your task objects.
        //
        // Returns:
        //     The tag.
        public object Tag
        {
            get { return tag; }
            set
            {
                // For an object, != compares references, so assigning an equal but distinct object
                // still raises the event.
                if (tag != value)
                {
                    tag = value;
                    OnPropertyChanged("Tag");
                }
            }
        }
        

        public Dictionary<string, string> ExtraInfo
        {
            get
            {
                return this.extraInfo;
            }
            set
            {
                // References are compared. Swapping in a new dictionary raises the event, but
                // adding or changing entries in the current one does not.
                if (this.extraInfo != value)
                {
                    this.extraInfo = value;
                    OnPropertyChanged("ExtraInfo");
                }
            }
        }
        
        #region Description
        //
        // Summary:
        //     Gets or sets the description.
        //         A place holder for the additional description of the task.
        //
        // Returns:
        //     The description.
        //         A place holder for the additional description of the task.
        public string Description
        {
            get { return description; }
            set
            {
                // String != compares content, so setting the same text again raises nothing. The
                // same holds for Name, Resources and PredecessorIndices.
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        #endregion

        #region Effort
        public TimeSpan Effort
        {
            get { return effort; }
            set
            {
                // No sign check is made, so a negative TimeSpan is stored as given.
                if (effort != value)
                {
                    effort = value;
                    OnPropertyChanged("Effort");
                }
            }
        }
        #endregion

        #region ID
        /// <summary>
        /// ID and SortOrder are independent. Nothing here keeps either unique or in step with the
        /// other.
        /// </summary>
        public int ID
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region IndentLevel
        /// <summary>
        /// There is no lower bound, so negative indent levels are stored as given.
        /// </summary>
        public int IndentLevel
        {
            get { return indentLevel; }
            set 
            {
                if (indentLevel != value)
                {
                    indentLevel = value;
                    OnPropertyChanged("IndentLevel");
                }
            }
        }
        #endregion

        #region IsCritical
        public bool IsCritical
        {
            get { return isCritical; }
            set
            {
                if (isCritical != value)
                {
                    isCritical = value;
                    OnPropertyChanged("IsCritical");
                }
            }
        }
        #endregion

        #region Name
        public string Name
        {
            get { return name; }
            set 
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        #endregion

        #region PredecessorIndices
        //
        // Summary:
        //     Gets or sets the predecessor indices.
        //This is a string representing tasks which must be completed before this one can be started.
        //
        // Returns:
        //     The predecessor indices.
        public string PredecessorIndices
        {
            get { return predecessorIndices; }
            set 
            {
                // The string is stored as given, with no parsing or check of the tasks it refers
                // to.
                if (predecessorIndices != value)
                {
                    predecessorIndices = value;
                    OnPropertyChanged("PredecessorIndices");
                }
            }
        }
        #endregion

        #region PreferredStartTime
        //
        // Summary:
        //     Gets or sets the preferred start time of task.
        //
        // Returns:
        //     The preferred start time.
        public DateTime PreferredStartTime
        {
            get { return preferredStartTime; }
            set
            {
                if (preferredStartTime != value)
                {
                    preferredStartTime = value;
                    OnPropertyChanged("PreferredStartTime");
                }
            }
        }
        #endregion

        #region Priority
        //
        // Summary:
        //     Gets or sets the priority.
        //
        // Returns:
        //     The priority.
        public int Priority
        {
            get { return priority; }
            set
            {
                if (priority != value)
                {
                    priority = value;
                    OnPropertyChanged("Priority");
                }
            }
        }
        #endregion

        #region ProgressPercent
        //
        // Summary:
        //     Gets or sets the progress percent.
        //
        // Returns:
        //     The progress percent.
        public double ProgressPercent
        {
            get { return progressPercent; }
            set
            {
                // No range is enforced, so values below 0 or above 100 are kept. NaN never equals
                // itself, so setting NaN again raises the event every time.
                if (progressPercent != value)
                {
                    progressPercent = value;
                    OnPropertyChanged("ProgressPercent");
                }
            }
        }
        #endregion

        #region Resources
        public string Resources
        {
            get { return resources; }
            set 
            {
                if (resources != value)
                {
                    resources = value;
                    OnPropertyChanged("Resources");
                }
            }
        }
        #endregion

        #region SortOrder
        //
        // Summary:
        //     Gets or sets the sort order.
        //
        // Returns:
        //     The sort order.
        public int SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder != value)
                {
                    sortOrder = value;
                    OnPropertyChanged("SortOrder");
                }
            }
        }
        #endregion

        #region StartTime
        public DateTime StartTime
        {
            get { return startTime; }
            set 
            {
                // DateTime equality compares ticks only. A change in Kind alone at the same ticks
                // raises no event.
                if (startTime != value)
                {
                    startTime = value;
                    OnPropertyChanged("StartTime");
                }
            }
        }
        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Fires the PropertyChanged event
        /// </summary>
        /// <param name="name">A string representing the name of the property</param>
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }

}
