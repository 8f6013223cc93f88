/*
 * Holds one persisted tab sheet row: its own ID, a TabSheetID, an EMGNID, a caption, a type string
 * and three text columns named English, Chinese and FanTi. ID is marked PrimaryKey, while
 * TabSheetID is marked Indexed. A static constructor calls Entity<T>.RegisterType once, each
 * property wraps one private field, and CompareTo sorts by TabSheetID rather than by the key.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using System.Runtime.CompilerServices;

namespace MinoLix.EMData
{
        [Table(Name = "FormTabSheetUIControl")]
                                        public class FormTabSheetUIControl : Entity<FormTabSheetUIControl>
        {

        /// <summary>
        /// The runtime runs this once per closed type before first use, so registration comes
        /// before any row is read or written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FormTabSheetUIControl()
        {
            Entity<FormTabSheetUIControl>.RegisterType();
        }

        private int iD;
        [PrimaryKey]
        [Field(Name = "ID")]
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iD; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iD = value; }
        }
        private int tabSheetID;
        [Field(Name = "TabSheetID")]
        [Indexed]
        public int TabSheetID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tabSheetID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tabSheetID = value; }
        }
        /// <summary>
        /// EMGNID is a plain column here, without the PrimaryKey or Indexed marks it has in
        /// FormDispUIControl.
        /// </summary>
        private int emGNID;
        [Field(Name = "EMGNID")]
        public int EMGNID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emGNID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emGNID = value; }
        }
        private string tabSheetCaption;
        [Field(Name = "TabSheetCaption")]
        public string TabSheetCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tabSheetCaption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tabSheetCaption = value; }
        }
        /// <summary>
        /// TabeSheetType is kept as a free string, and no values are checked here.
        /// </summary>
        private string tabeSheetType;
        [Field(Name = "TabeSheetType")]
        public string TabeSheetType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tabeSheetType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tabeSheetType = value; }
        }
        private string english;
        [Field(Name = "English")]
        public string English
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return english; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { english = value; }
        }
        private string chinese;
        [Field(Name = "Chinese")]
        public string Chinese
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return chinese; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { chinese = value; }
        }
        private string fanTi;
        [Field(Name = "FanTi")]
        public string FanTi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fanTi; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fanTi = value; }
        }

        // CompareTo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int CompareTo(Object obj)
        {
            // Subtracts the other row's TabSheetID from this one's, so 4 against 9 gives -5 and
            // the first row sorts earlier. Rows with equal TabSheetID compare as 0 even when their
            // IDs differ, and obj must be a FormTabSheetUIControl or the cast throws.
            return this.tabSheetID - ((FormTabSheetUIControl)obj).tabSheetID;
        }

        }
        }
