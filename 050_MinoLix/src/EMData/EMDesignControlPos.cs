/*
 * Maps one row of the EMDesignControlPos table, holding a control's integer left, top, height and
 * width with an EMGNID. ControlID, not ID, is the field marked as the indexed primary key.
 * CompareTo sorts instances by that key.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMDesignControlPos")]
    public class EMDesignControlPos : Entity<EMDesignControlPos>
    {
        /// <summary>
        /// Registers the type once, before its first use.
        /// </summary>
        static EMDesignControlPos()
        {
            Entity<EMDesignControlPos>.RegisterType();
        }

        /// <summary>
        /// ID is a plain field here, with no key or index attribute.
        /// </summary>
        private int id;

        [Field(Name = "ID")]
        public int ID
		{
			get { return id; }
			set { id = value; }
		}

        private string controlID;

        [Indexed]
        [PrimaryKey]
        [Field(Name = "ControlID")]
        public string ControlID
		{
			get { return controlID; }
			set { controlID = value; }
		}

        private int controlLeft;

        [Field(Name = "ControlLeft")]
        public int ControlLeft
		{
			get { return controlLeft; }
			set { controlLeft = value; }
		}

        private int controlTop;

        [Field(Name = "ControlTop")]
        public int ControlTop
		{
			get { return controlTop; }
			set { controlTop = value; }
		}

        private int controlHeight;

        [Field(Name = "ControlHeight")]
        public int ControlHeight
		{
			get { return controlHeight; }
			set { controlHeight = value; }
		}

        private int controlWidth;

        [Field(Name = "ControlWidth")]
        public int ControlWidth
		{
			get { return controlWidth; }
			set { controlWidth = value; }
		}

        private int emGNID;

        [Field(Name = "EMGNID")]
        public int EMGNID
		{
			get { return emGNID; }
			set { emGNID = value; }
		}

        /// <summary>
        /// Uses string.CompareTo, a culture-sensitive comparison. obj must be an EMDesignControlPos
        /// or the cast throws, and this instance's controlID must be non-null or the call throws.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return controlID.CompareTo(((EMDesignControlPos)obj).controlID);
        }
    }
}
