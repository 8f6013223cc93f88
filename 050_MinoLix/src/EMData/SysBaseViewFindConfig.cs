/*
 * Maps each row of SysBaseViewFindConfig, keyed by ID, to one field of a view. The row records the
 * function and view the field belongs to, which column it is, its caption, its place in the order
 * and whether it is a search field. Captions are stored once per language in Chinese, English and
 * FanTi.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// The fields of a base-data view that its browse form shows and searches (one row per view field).
    /// </summary>
    [Table(Name = "SysBaseViewFindConfig")]
    public class SysBaseViewFindConfig : Entity<SysBaseViewFindConfig>
    {
        static SysBaseViewFindConfig()
        {
            // The static constructor runs once before any other use of the type, so RegisterType
            // is called first.
            Entity<SysBaseViewFindConfig>.RegisterType();
        }

        private int iD;
        [Field(Name = "ID"), PrimaryKey]
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }

        private int gNID;
        /// <summary>
        /// GNID and FunctionCode are separate int columns; both stay 0 unless set.
        /// </summary>
        [Field(Name = "GNID")]
        public int GNID
        {
            get { return gNID; }
            set { gNID = value; }
        }

        private int functionCode;
        [Field(Name = "FunctionCode")]
        public int FunctionCode
        {
            get { return functionCode; }
            set { functionCode = value; }
        }

        private string viewName;
        [Field(Name = "ViewName")]
        public string ViewName
        {
            get { return viewName; }
            set { viewName = value; }
        }

        private string fieleName;
        /// <summary>
        /// The column is spelled FieleName and the property keeps that spelling, so any code that
        /// uses this entity must use it too.
        /// </summary>
        [Field(Name = "FieleName")]
        public string FieleName
        {
            get { return fieleName; }
            set { fieleName = value; }
        }

        private string fieldCaption;
        [Field(Name = "FieldCaption")]
        public string FieldCaption
        {
            get { return fieldCaption; }
            set { fieldCaption = value; }
        }

        private int serialNumber;
        /// <summary>
        /// Order of the field among its view's fields; it is an int, so 0 when unset.
        /// </summary>
        [Field(Name = "SerialNumber")]
        public int SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        private bool withFindField;
        /// <summary>
        /// True marks a field that is offered as a search condition; false leaves it shown but not
        /// searchable.
        /// </summary>
        [Field(Name = "WithFindField")]
        public bool WithFindField
        {
            get { return withFindField; }
            set { withFindField = value; }
        }

        private string chinese;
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
