/*
 * Maps one row of the SysSearchTreeConfig table to an entity: each private field backs a property
 * whose Field attribute names its column, and ID is marked as the primary key. The static
 * constructor calls Entity<SysSearchTreeConfig>.RegisterType() before the class is first used. The
 * properties only hold values and do no checks, so null strings and zero ids pass through as they
 * are.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// A keyword search tree of a function: the sort table it is built from, its key, shown, superior and relating fields.
    /// </summary>
    [Table(Name = "SysSearchTreeConfig")]
    public class SysSearchTreeConfig : Entity<SysSearchTreeConfig>
    {
        /// <summary>
        /// Runs once, before the first instance is made or a static member is used, so RegisterType
        /// is called before any SysSearchTreeConfig object exists.
        /// </summary>
        static SysSearchTreeConfig()
        {
            Entity<SysSearchTreeConfig>.RegisterType();
        }

        private int iD;
        /// <summary>
        /// Only this property carries PrimaryKey, so ID alone identifies a row; an unset value
        /// stays 0.
        /// </summary>
        [Field(Name = "ID"), PrimaryKey]
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }

        private int functionID;
        [Field(Name = "FunctionID")]
        public int FunctionID
        {
            get { return functionID; }
            set { functionID = value; }
        }

        private string sortTableName;
        [Field(Name = "SortTableName")]
        public string SortTableName
        {
            get { return sortTableName; }
            set { sortTableName = value; }
        }

        private string keyField;
        [Field(Name = "KeyField")]
        public string KeyField
        {
            get { return keyField; }
            set { keyField = value; }
        }

        private string showField;
        [Field(Name = "ShowField")]
        public string ShowField
        {
            get { return showField; }
            set { showField = value; }
        }

        private string superiorField;
        [Field(Name = "SuperiorField")]
        public string SuperiorField
        {
            get { return superiorField; }
            set { superiorField = value; }
        }

        private string relatingField;
        [Field(Name = "RelatingField")]
        public string RelatingField
        {
            get { return relatingField; }
            set { relatingField = value; }
        }

        private int relationFunId;
        [Field(Name = "RelationFunId")]
        public int RelationFunId
        {
            get { return relationFunId; }
            set { relationFunId = value; }
        }

        private string searchType;
        [Field(Name = "SearchType")]
        public string SearchType
        {
            get { return searchType; }
            set { searchType = value; }
        }

        /// <summary>
        /// Unset, this is false, as the int fields are 0 and the string fields null.
        /// </summary>
        private bool applyAll;
        [Field(Name = "ApplyAll")]
        public bool ApplyAll
        {
            get { return applyAll; }
            set { applyAll = value; }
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
