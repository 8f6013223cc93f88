/*
 * Maps one row of the FormInputUIControl table onto a typed entity derived from
 * Entity<FormInputUIControl>, with EMGNID declared the primary key and indexed. It holds the same
 * columns as FormDetailGridUIControl plus relation logic, a date field, caption visibility, search
 * field, expression and import mode. Three more properties, IsExtensionControl, EMFieldNamePinyin
 * and EMFieldDatePinyin, carry no Field attribute, so they are not declared as columns here. The
 * static constructor registers the type with its base before any instance is created, accessors
 * store and return their fields without checks, and CompareTo orders instances by EMGNID.
 */
using System.Data.SqlClient;

using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = @"FormInputUIControl")]
    public class FormInputUIControl : Entity<FormInputUIControl>
    {

        /// <summary>
        /// Backing field for ID; the declared key is emGNID, not this field.
        /// </summary>
        private int id;

        /// <summary>
        /// Key value and the only field CompareTo reads.
        /// </summary>
        private int emGNID;

        private string emTableName;

        private string emFieldName;

        /// <summary>
        /// emRelationLogic and emFieldDate have no counterpart in FormDetailGridUIControl.
        /// </summary>
        private string emRelationLogic;

        private string emFieldDate;

        private string emFieldCaption;

        private string emFieldType;

        private string emLinkTable;

        private string emLinkDispField;

        private string emLinkKeyField;

        private int emImputType;

        private string emFormName;

        private int emciteGNID;

        private int emDictID;

        private int emDisplayTabSheetID;

        private bool emMustFillMark;

        private bool emReadOnlyMark;

        private bool emFieldVisible;

        private bool emCaptionVisible;

        private string emComboItemsText;

        private bool emHasExitEvent;

        private string english;

        private string chinese;

        private string fanTi;

        private bool eventChange;

        private string emSearchField;

        private string emExpression;

        private string emImportMode;

        private string emAttachLableCaption;

        private int emSort;

        /// <summary>
        /// These last three fields back the properties that have no Field attribute.
        /// </summary>
        private bool isExtensionControl;

        private string emFieldNamePinyin;

        private string emFieldDatePinyin;


        /// <summary>
        /// Runs once per type, before the first instance or static member use, so the inherited
        /// RegisterType call precedes any instance.
        /// </summary>
        static FormInputUIControl()
        {
            RegisterType();
        }


        /// <summary>
        /// Adds nothing to the base constructor; fields start at 0, false or null until assigned.
        /// </summary>
        public FormInputUIControl() : base()
        {

        }

        #region Props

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
        /// EMGNID is the declared primary key, is indexed, and is also the value CompareTo sorts
        /// by.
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
        /// String setters keep the value exactly as given, including null or empty text.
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

        [Field(Name = @"EMRelationLogic")]
        public string EMRelationLogic
        {
            get { return emRelationLogic; }

            set
            {
                emRelationLogic = value;
            }
        }

        /// <summary>
        /// Although its name mentions a date, the value is held as a string, and this class does no
        /// parsing or date conversion.
        /// </summary>
        [Field(Name = @"EMFieldDate")]
        public string EMFieldDate
        {
            get { return emFieldDate; }

            set
            {
                emFieldDate = value;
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
        /// Plain int with no range check; any value is kept unchanged.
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

        [Field(Name = @"EMDisplayTabSheetID")]
        public int EMDisplayTabSheetID
        {
            get { return emDisplayTabSheetID; }

            set
            {
                emDisplayTabSheetID = value;
            }
        }

        /// <summary>
        /// Boolean flags default to false on a new instance.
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

        /// <summary>
        /// EMCaptionVisible is a separate column from EMFieldVisible; the two flags are set
        /// independently and neither setter changes the other.
        /// </summary>
        [Field(Name = @"EMCaptionVisible")]
        public bool EMCaptionVisible
        {
            get { return emCaptionVisible; }

            set
            {
                emCaptionVisible = value;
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

        [Field(Name = @"EMHasExitEvent")]
        public bool EMHasExitEvent
        {
            get { return emHasExitEvent; }

            set
            {
                emHasExitEvent = value;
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

        [Field(Name = @"EMSearchField")]
        public string EMSearchField
        {
            get { return emSearchField; }

            set
            {
                emSearchField = value;
            }
        }

        /// <summary>
        /// The expression is kept as text only; nothing in this class parses or evaluates it.
        /// </summary>
        [Field(Name = @"EMExpression")]
        public string EMExpression
        {
            get { return emExpression; }

            set
            {
                emExpression = value;
            }
        }

        [Field(Name = @"EMImportMode")]
        public string EMImportMode
        {
            get { return emImportMode; }

            set
            {
                emImportMode = value;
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

        /// <summary>
        /// Here EMSort maps to a column of the same name, unlike FormDetailGridUIControl, whose
        /// EMSort property maps to the column "OrderBY".
        /// </summary>
        [Field(Name = @"EMSort")]
        public int EMSort
        {
            get { return emSort; }

            set
            {
                emSort = value;
            }
        }

        /// <summary>
        /// Has no Field attribute, unlike the properties above it, so it is not declared as a
        /// column of FormInputUIControl.
        /// </summary>
        public bool IsExtensionControl
        {
            get { return isExtensionControl; }
            set
            {
                isExtensionControl = value;
            }
        }


        /// <summary>
        /// Has no Field attribute, and nothing in this class derives it from EMFieldName; it holds
        /// only what a caller assigns.
        /// </summary>
        public string EMFieldNamePinyin
        {
            get { return emFieldNamePinyin; }
            set
            {
                emFieldNamePinyin = value;
            }
        }

        /// <summary>
        /// Likewise has no Field attribute and is not filled from EMFieldDate by this class.
        /// </summary>
        public string EMFieldDatePinyin
        {
            get { return emFieldDatePinyin; }
            set
            {
                emFieldDatePinyin = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the raw difference of the EMGNID values, not -1, 0 or 1, so callers should test
        /// only the sign. A non-FormInputUIControl argument throws InvalidCastException and a null
        /// argument throws NullReferenceException.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // With EMGNID 12 here and 7 on the other, 12 - 7 = 5, so this instance sorts after it;
            // equal keys give 0.
            return this.emGNID - ((FormInputUIControl)obj).emGNID;
        }
    }
}
