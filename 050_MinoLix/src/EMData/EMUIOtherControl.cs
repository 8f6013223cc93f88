/*
 * Maps each row of EMUIOtherControl, keyed by sID, to a group box. The row holds the function the
 * box belongs to (GNID), the tab page it sits on and its caption in three language columns.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// A group box drawn on a tab page of a function's form.
    /// </summary>
    [Table(Name = "EMUIOtherControl")]
    public class EMUIOtherControl : Entity<EMUIOtherControl>
    {
        static EMUIOtherControl()
        {
            // The static constructor runs once before any other use of EMUIOtherControl, so
            // RegisterType is called first.
            Entity<EMUIOtherControl>.RegisterType();
        }

        private int _sID;
        [Field(Name = "sID"), PrimaryKey]
        public int sID
        {
            get { return _sID; }
            set { _sID = value; }
        }

        private int gNID;
        [Field(Name = "GNID")]
        public int GNID
        {
            get { return gNID; }
            set { gNID = value; }
        }

        private int tabPage;
        /// <summary>
        /// Tab page number stored as an int; it is 0 when not set.
        /// </summary>
        [Field(Name = "TabPage")]
        public int TabPage
        {
            get { return tabPage; }
            set { tabPage = value; }
        }

        private string chinese;
        /// <summary>
        /// Chinese, English and FanTi hold the same caption for each display language, each in its
        /// own column.
        /// </summary>
        [Field(Name = "Chinese")]
        public string Chinese
        {
            get { return chinese; }
            set { chinese = value; }
        }

        private string english;
        [Field(Name = "English")]
        public string English
        {
            get { return english; }
            set { english = value; }
        }

        private string fanTi;
        [Field(Name = "FanTi")]
        public string FanTi
        {
            get { return fanTi; }
            set { fanTi = value; }
        }
    }
}
