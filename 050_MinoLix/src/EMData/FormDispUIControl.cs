/*
 * Holds one persisted row describing a field's display settings: its table and field names, a
 * caption and three text columns named English, Chinese and FanTi, a field type, a link key field,
 * an input type, a tab sheet id, two visibility flags, a sort value and a sponsor field name.
 * EMGNID is the member marked PrimaryKey and Indexed, while ID is a plain column. A static
 * constructor calls Entity<T>.RegisterType once, each property wraps one private field, and
 * CompareTo orders rows by EMGNID.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using System.Runtime.CompilerServices;

namespace MinoLix.EMData
{
        [Table(Name = "FormDispUIControl")]
                                        public class FormDispUIControl : Entity<FormDispUIControl>
        {

        /// <summary>
        /// The runtime calls this once per closed type before first use, so the type is registered
        /// before any instance is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FormDispUIControl()
        {
            Entity<FormDispUIControl>.RegisterType();
        }

        /// <summary>
        /// ID carries no PrimaryKey mark here. Rows are keyed and compared by EMGNID instead, and
        /// nothing in this class stops two rows from sharing an ID value.
        /// </summary>
        private int id;
        [Field(Name = "ID")]
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { id = value; }
        }
        /// <summary>
        /// EMGNID is the sole PrimaryKey member. CompareTo returns this EMGNID minus the other's,
        /// so 12 against 5 gives 7 and the first row sorts after the second, while equal ids give
        /// 0. obj must be a FormDispUIControl, or the cast throws.
        /// </summary>
        private int emGNID;
        [PrimaryKey]
        [Field(Name = "EMGNID")]
        [Indexed]
        public int EMGNID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emGNID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emGNID = value; }
        }
        private string emTableName;
        [Field(Name = "EMTableName")]
        public string EMTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emTableName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emTableName = value; }
        }
        private string emFieldName;
        [Field(Name = "EMFieldName")]
        public string EMFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emFieldName = value; }
        }
        private string emFieldCaption;
        [Field(Name = "EMFieldCaption")]
        public string EMFieldCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emFieldCaption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emFieldCaption = value; }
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
        /// <summary>
        /// EMFieldType is held as a string rather than an enum, so any text is accepted.
        /// </summary>
        private string emFieldType;
        [Field(Name = "EMFieldType")]
        public string EMFieldType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emFieldType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emFieldType = value; }
        }
        private string emLinkKeyField;
        [Field(Name = "EMLinkKeyField")]
        public string EMLinkKeyField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emLinkKeyField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emLinkKeyField = value; }
        }
        /// <summary>
        /// EMImputType is an int with no range check here, and it is 0 until set.
        /// </summary>
        private int emImputType;
        [Field(Name = "EMImputType")]
        public int EMImputType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emImputType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emImputType = value; }
        }
        /// <summary>
        /// EMDisplayTabSheetID holds a tab sheet id as a plain int; nothing here checks that a
        /// matching FormTabSheetUIControl row exists.
        /// </summary>
        private int emDisplayTabSheetID;
        [Field(Name = "EMDisplayTabSheetID")]
        public int EMDisplayTabSheetID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emDisplayTabSheetID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emDisplayTabSheetID = value; }
        }
        private int emciteGNID;
        [Field(Name = "EMciteGNID")]
        public int EMciteGNID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emciteGNID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emciteGNID = value; }
        }
        /// <summary>
        /// Both visibility flags start as false, because bool fields default to false and the class
        /// assigns nothing, so a new instance has both flags false.
        /// </summary>
        private bool emFieldVisible;
        [Field(Name = "EMFieldVisible")]
        public bool EMFieldVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emFieldVisible; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emFieldVisible = value; }
        }
        private bool emCaptionVisible;
        [Field(Name = "EMCaptionVisible")]
        public bool EMCaptionVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emCaptionVisible; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emCaptionVisible = value; }
        }
        /// <summary>
        /// EMSort is stored only; CompareTo ignores it and orders by EMGNID.
        /// </summary>
        private int emSort;
        [Field(Name = "EMSort")]
        public int EMSort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emSort; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emSort = value; }
        }
        // Sponsor manager
        private string _eMSponsorFieldName;
        /// <summary>
        /// EMSponsorFieldName is a plain string column and is null until set.
        /// </summary>
        [Field(Name = "EMSponsorFieldName")]
        public string EMSponsorFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eMSponsorFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eMSponsorFieldName = value; }
        }

        // CompareTo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int CompareTo(Object obj) { return this.emGNID - ((FormDispUIControl)obj).emGNID; }

        }
        }
