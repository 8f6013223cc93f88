/*
 * Plain data holder for one scheduler appointment: selection state, a grouping object, header and
 * description text, a background colour as bytes, begin and end times, and a read-only flag. No
 * property validates its value, so End may be set earlier than Begin.
 */
using System;

namespace Normeza.Controls.Scheduler
{
    public class Appointment
    {
        private bool selected = false;

        public bool IsSelected
        {
            get { return selected; }
            set { selected = value; }
        }
        /// <summary>
        /// Accepts any object and defaults to null.
        /// </summary>
        private object grouping = null;

        public object GroupingMember
        {
            get { return grouping; }
            set { grouping = value; }
        }
        private string header;

        public string Header
        {
            get { return header; }
            set { header = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Stored as a raw byte array, null by default; nothing here defines how many bytes it
        /// holds.
        /// </summary>
        private Byte[] backgroundColor = null;

        public Byte[] BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
        private DateTime begin;

        public DateTime Begin
        {
            get { return begin; }
            set { begin = value; }
        }
        private DateTime end;

        public DateTime End
        {
            get { return end; }
            set { end = value; }
        }
        private bool readOnly;

        public bool IsReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }
    }
}
