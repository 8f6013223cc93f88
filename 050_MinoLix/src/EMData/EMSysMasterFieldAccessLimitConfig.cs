/*
 * Maps a row of EMSysMasterFieldAccessLimitConfig, keyed by the pair PostID and EMGNID. It holds
 * three field-name lists as plain strings, for fields that are not visible, not modifiable and not
 * renewable. The class parses none of the lists; it stores them and orders rows by PostID alone.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData {
	[Table(Name="EMSysMasterFieldAccessLimitConfig")]
	public class EMSysMasterFieldAccessLimitConfig : Entity<EMSysMasterFieldAccessLimitConfig>
	{

		private string postID;
		private int emGNID;
		private string noVisibleFieldList;
		private string noModifyFieldList;
		private string noRenewFieldList;

        static EMSysMasterFieldAccessLimitConfig()
        {
            RegisterType();
        }

        public EMSysMasterFieldAccessLimitConfig()
        {
			
        }
        #region Model

        /// <summary>
        /// PostID and EMGNID both carry PrimaryKey, so a row is identified by the pair; only PostID
        /// is also Indexed.
        /// </summary>
        [PrimaryKey, Field(Name = "PostID"), Indexed]
        public string PostID
        {
            set { postID = value; }
            get { return postID; }
        }
        [PrimaryKey, Field(Name = "EMGNID")]
        public int EMGNID
        {
            set { emGNID = value; }
            get { return emGNID; }
        }
        [Field(Name = "NoVisibleFieldList")]
        public string NoVisibleFieldList
        {
            set { noVisibleFieldList = value; }
            get { return noVisibleFieldList; }
        }
        [Field(Name = "NoModifyFieldList")]
        public string NoModifyFieldList
        {
            set { noModifyFieldList = value; }
            get { return noModifyFieldList; }
        }
        [Field(Name = "NoRenewFieldList")]
        public string NoRenewFieldList
        {
            set { noRenewFieldList = value; }
            get { return noRenewFieldList; }
        }
        #endregion Model

        /// <summary>
        /// Compares PostID only, so two rows with the same PostID but different EMGNID compare as
        /// equal and return 0.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // A null PostID sorts before any non-null one (-1) and equals another null (0). A
            // non-null PostID against a null one gets a positive result from String.CompareTo.
            if (postID == null)
            {
                if (((EMSysMasterFieldAccessLimitConfig)obj).postID != null)
                {
                    return -1;
                }
                return 0;
            }
            return postID.CompareTo(((EMSysMasterFieldAccessLimitConfig)obj).postID);
        }
    }
}
