/*
 * Holds the client-side script text for two planner events, a drop onto the WaitList and an event
 * selection, as plain strings. Both start empty, and designers edit them through the attached
 * converter and string editor. The class writes its own serialized form, and the serialization
 * constructor reads the same two keys back.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Drawing.Design;
using System.ComponentModel;


namespace BRIRENEX.WebPlanner
{
    #region WLClientEvents
    /// <summary>
    /// Defines client-side events for a WebPlanner control.
    /// </summary>
    [Serializable, TypeConverter(typeof(BRIRENEX.WebPlanner.Design.ClientEventsConverter))]
    public class WLClientEvents : ISerializable
    {
        /// <summary>
        /// Starting at empty rather than null matches the DefaultValue("") attributes, so an
        /// unchanged property counts as default.
        /// </summary>
        private String _plannerEventDropped = String.Empty;
        private String _eventSelected = String.Empty;


        public WLClientEvents()
        {
            
        }

        /// <summary>
        /// The formatter calls this during deserialization, and it reads exactly the keys that
        /// GetObjectData writes.
        /// </summary>
        protected WLClientEvents(SerializationInfo info, StreamingContext context)
        {
            _plannerEventDropped = info.GetString("PlannerEventDropped");
            _eventSelected = info.GetString("EventSelected");
        }

        /// <summary>
        /// Script executed when a Planner event is dropped on the WaitList.
        /// </summary>
        [DescriptionAttribute("Script executed when a Planner event is dropped on the WaitList."), DefaultValue(""), Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)), NotifyParentProperty(true)]
        public String PlannerEventDropped
        {
            get { return _plannerEventDropped; }
            set
            {
                // The value is stored with no check, so null or an empty script is accepted.
                _plannerEventDropped = value;

            }
        }

        /// <summary>
        /// Script executed when an event is selected.
        /// </summary>
        [DescriptionAttribute("Script executed when an event is selected."), DefaultValue(""), Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)), NotifyParentProperty(true)]
        public String EventSelected
        {
            get { return _eventSelected; }
            set
            {
                _eventSelected = value;
            }
        }

        #region ISerializable Members
        /// <summary>
        /// Renaming either key here breaks reading data serialized with the earlier name unless the
        /// constructor changes too.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PlannerEventDropped", _plannerEventDropped);
            info.AddValue("EventSelected", _eventSelected);
        }
        #endregion
    }
    #endregion
}
