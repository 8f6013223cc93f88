/*
 * Maps one row of the FormDetailGridUIControl table onto a typed entity derived from
 * Entity<FormDetailGridUIControl>: each property carries a Field attribute that names its column,
 * and EMGNID is declared the primary key and indexed. The static constructor calls the inherited
 * RegisterType once for the type, before any instance is created. Every accessor only stores or
 * returns its backing field, with no validation, conversion or change tracking. CompareTo orders
 * instances by EMGNID, the same value that serves as the key.
 */
using System.Data.SqlClient;

using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = @"FormDetailGridUIControl")]
    public class FormDetailGridUIControl : Entity<FormDetailGridUIControl>
    {

        /// <summary>
        /// Backing field for ID; it is a mapped column but not the key, which is emGNID.
        /// </summary>
        private int id;

        /// <summary>
        /// Key value and the only field CompareTo reads.
        /// </summary>
        private int emGNID;

        private string emTableName;

        private string emFieldName;

        private string emFieldCaption;

        private string emFieldType;

        private string emLinkTable;

        private string emLinkDispField;

        private string emLinkKeyField;

        private int emImputType;

        private string emFormName;

        private int emciteGNID;

        private int emDictID;

        private bool emMustFillMark;

        private bool emReadOnlyMark;

        private bool emFieldVisible;

        private string emComboItemsText;

        private string english;

        private string chinese;

        private string fanTi;

        private bool eventChange;

        private int eMSort;

        private int eMDisplayTabSheetID;

        private bool eMHasExitEvent;

        private string emAttachLableCaption;


        /// <summary>
        /// C# runs a static constructor once per type, before the first instance is built or a
        /// static member is used, so the inherited registration is done before any entity of this
        /// type exists.
        /// </summary>
        static FormDetailGridUIControl()
        {
            RegisterType();
        }


        /// <summary>
        /// Adds nothing to the base constructor; every field starts at its default (0, false or
        /// null) until a setter or the mapping layer assigns it.
        /// </summary>
        public FormDetailGridUIControl() : base()
        {

        }


        #region Props

        /// <summary>
        /// ID carries only a Field attribute, so unlike EMGNID it is not declared as the key or as
        /// indexed.
        /// </summary>
        [Field(Name = @"ID")]
        public int ID
        {
            get { return id; }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// EMGNID is both the declared primary key and the sort key of CompareTo, so key order and
        /// sort order agree.
        /// </summary>
        [PrimaryKey, Indexed, Field(Name = @"EMGNID")]
        public int EMGNID
        {
            get { return emGNID; }

            set
            {
                emGNID = value;
            }
        }

        /// <summary>
        /// String setters store the value as given: null, empty and untrimmed text are all
        /// accepted.
        /// </summary>
        [Field(Name = @"EMTableName")]
        public string EMTableName
        {
            get { return emTableName; }

            set
            {
                emTableName = value;
            }
        }

        [Field(Name = @"EMFieldName")]
        public string EMFieldName
        {
            get { return emFieldName; }

            set
            {
                emFieldName = value;
            }
        }

        [Field(Name = @"EMFieldCaption")]
        public string EMFieldCaption
        {
            get { return emFieldCaption; }

            set
            {
                emFieldCaption = value;
            }
        }

        [Field(Name = @"EMFieldType")]
        public string EMFieldType
        {
            get { return emFieldType; }

            set
            {
                emFieldType = value;
            }
        }

        [Field(Name = @"EMLinkTable")]
        public string EMLinkTable
        {
            get { return emLinkTable; }

            set
            {
                emLinkTable = value;
            }
        }

        [Field(Name = @"EMLinkDispField")]
        public string EMLinkDispField
        {
            get { return emLinkDispField; }

            set
            {
                emLinkDispField = value;
            }
        }

        [Field(Name = @"EMLinkKeyField")]
        public string EMLinkKeyField
        {
            get { return emLinkKeyField; }

            set
            {
                emLinkKeyField = value;
            }
        }

        /// <summary>
        /// Stored as a plain int with no range check; any value passes through unchanged.
        /// </summary>
        [Field(Name = @"EMImputType")]
        public int EMImputType
        {
            get { return emImputType; }

            set
            {
                emImputType = value;
            }
        }

        [Field(Name = @"EMFormName")]
        public string EMFormName
        {
            get { return emFormName; }

            set
            {
                emFormName = value;
            }
        }

        [Field(Name = @"EMciteGNID")]
        public int EMciteGNID
        {
            get { return emciteGNID; }

            set
            {
                emciteGNID = value;
            }
        }

        [Field(Name = @"EMDictID")]
        public int EMDictID
        {
            get { return emDictID; }

            set
            {
                emDictID = value;
            }
        }

        /// <summary>
        /// Boolean flags default to false on a new instance, so an unset row reads as not required.
        /// </summary>
        [Field(Name = @"EMMustFillMark")]
        public bool EMMustFillMark
        {
            get { return emMustFillMark; }

            set
            {
                emMustFillMark = value;
            }
        }

        [Field(Name = @"EMReadOnlyMark")]
        public bool EMReadOnlyMark
        {
            get { return emReadOnlyMark; }

            set
            {
                emReadOnlyMark = value;
            }
        }

        [Field(Name = @"EMFieldVisible")]
        public bool EMFieldVisible
        {
            get { return emFieldVisible; }

            set
            {
                emFieldVisible = value;
            }
        }

        [Field(Name = @"EMComboItemsText")]
        public string EMComboItemsText
        {
            get { return emComboItemsText; }

            set
            {
                emComboItemsText = value;
            }
        }

        [Field(Name = @"English")]
        public string English
        {
            get { return english; }

            set
            {
                english = value;
            }
        }

        [Field(Name = @"Chinese")]
        public string Chinese
        {
            get { return chinese; }

            set
            {
                chinese = value;
            }
        }

        [Field(Name = @"FanTi")]
        public string FanTi
        {
            get { return fanTi; }

            set
            {
                fanTi = value;
            }
        }

        [Field(Name = @"EventChange")]
        public bool EventChange
        {
            get { return eventChange; }

            set
            {
                eventChange = value;
            }
        }

        /// <summary>
        /// The property is named EMSort but maps to the column "OrderBY", so SQL against this table
        /// must use OrderBY; FormInputUIControl maps its EMSort to a column named EMSort instead.
        /// </summary>
        [Field(Name = @"OrderBY")]
        public int EMSort
        {
            get { return eMSort; }

            set
            {
                eMSort = value;
            }
        }

        [Field(Name = @"EMDisplayTabSheetID")]
        public int EMDisplayTabSheetID
        {
            get { return eMDisplayTabSheetID; }

            set
            {
                eMDisplayTabSheetID = value;
            }
        }

        [Field(Name = @"EMHasExitEvent")]
        public bool EMHasExitEvent
        {
            get { return eMHasExitEvent; }

            set
            {
                eMHasExitEvent = value;
            }
        }

        [Field(Name = @"EMAttachLableCaption")]
        public string EMAttachLableCaption
        {
            get { return emAttachLableCaption; }

            set
            {
                emAttachLableCaption = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the raw difference of the two EMGNID values rather than -1, 0 or 1; callers
        /// should test only the sign. The cast throws InvalidCastException when obj is another type
        /// and NullReferenceException when obj is null.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // With this EMGNID 5 and the other 9, the result is 5 - 9 = -4, so this instance sorts
            // first; equal keys give 0.
            return this.emGNID - ((FormDetailGridUIControl)obj).emGNID;
        }

    }
}
