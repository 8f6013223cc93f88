/*
 * Maps one row of the EMSysModuleDetailConfig table to an object keyed by the integer ID, linking
 * a master table to a detail table by their GNIDs and key field names. Further columns hold two
 * sum-related field names and minimum and maximum detail row counts. Others hold a distinct field
 * name with a count, a sort value, a reference GNID with its key field name, and three flags for
 * the add, edit and delete row buttons. Every property is a plain get/set over its own backing
 * field. Only the instance constructor sets a non-default value, and CompareTo orders rows by ID.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMSysModuleDetailConfig")]
    public class EMSysModuleDetailConfig : Entity<EMSysModuleDetailConfig>
    {

        static EMSysModuleDetailConfig()
        {
            // Runs once, before the first instance or static member use, so the inherited
            // RegisterType is called before any object of this type is created.
            RegisterType();
        }


        /// <summary>
        /// Backing field of the primary key, also marked Indexed; CompareTo reads it directly.
        /// </summary>
        private int id;

        /// <summary>
        /// Column: "ID"
        /// </summary>
        [Indexed]
        [Field(Name = "ID")]
        [PrimaryKey]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }


        /// <summary>
        /// The GNID columns are plain ints that start at 0; nothing here checks that master and
        /// detail differ or that the named key fields exist.
        /// </summary>
        private int masterTableGNID;

        /// <summary>
        /// Column: "MasterTableGNID"
        /// </summary>
        [Field(Name = "MasterTableGNID")]
        public int MasterTableGNID
        {
            get { return masterTableGNID; }
            set { masterTableGNID = value; }
        }

        /// <summary>
        /// String columns start null, not empty, on a new instance until their property is set.
        /// </summary>
        private string masterTableKeyFieldName;

        /// <summary>
        /// Column: "MasterTableKeyFieldName"
        /// </summary>
        [Field(Name = "MasterTableKeyFieldName")]
        public string MasterTableKeyFieldName
        {
            get { return masterTableKeyFieldName; }
            set { masterTableKeyFieldName = value; }
        }

        private int detailTableGNID;

        /// <summary>
        /// Column: "DetailTableGNID"
        /// </summary>
        [Field(Name = "DetailTableGNID")]
        public int DetailTableGNID
        {
            get { return detailTableGNID; }
            set { detailTableGNID = value; }
        }

        private string detailTableName;

        /// <summary>
        /// Column: "DetailTableName"
        /// </summary>
        [Field(Name = "DetailTableName")]
        public string DetailTableName
        {
            get { return detailTableName; }
            set { detailTableName = value; }
        }

        private string detailTableKeyFieldName;

        /// <summary>
        /// Column: "DetailTableKeyFieldName"
        /// </summary>
        [Field(Name = "DetailTableKeyFieldName")]
        public string DetailTableKeyFieldName
        {
            get { return detailTableKeyFieldName; }
            set { detailTableKeyFieldName = value; }
        }

        private string masterSumDetailField;

        /// <summary>
        /// Column: "MasterSumDetailField"
        /// </summary>
        [Field(Name = "MasterSumDetailField")]
        public string MasterSumDetailField
        {
            get { return masterSumDetailField; }
            set { masterSumDetailField = value; }
        }

        private string detailUseToSumField;

        /// <summary>
        /// Column: "DetailUseToSumField"
        /// </summary>
        [Field(Name = "DetailUseToSumField")]
        public string DetailUseToSumField
        {
            get { return detailUseToSumField; }
            set { detailUseToSumField = value; }
        }

        private int _EMSort;

        /// <summary>
        /// Column: "EMSort"
        /// </summary>
        [Field(Name = "EMSort")]
        public int EMSort
        {
            get { return _EMSort; }
            set { _EMSort = value; }
        }

        /// <summary>
        /// The minimum starts at 0 and the maximum at int.MaxValue through the constructor; neither
        /// setter checks that the minimum stays at or below the maximum.
        /// </summary>
        private int _MinDetailDataRows;

        /// <summary>
        /// Column: "MinDetailDataRows"
        /// </summary>
        [Field(Name = "MinDetailDataRows")]
        public int MinDetailDataRows
        {
            get { return _MinDetailDataRows; }
            set { _MinDetailDataRows = value; }
        }

        private int _MaxDetailDataRows;

        /// <summary>
        /// Column: "MaxDetailDataRows"
        /// </summary>
        [Field(Name = "MaxDetailDataRows")]
        public int MaxDetailDataRows
        {
            get { return _MaxDetailDataRows; }
            set { _MaxDetailDataRows = value; }
        }

        /// <summary>
        /// DistinctFieldName and DistinctCount are stored independently; nothing here ties the
        /// count to the named field.
        /// </summary>
        private string _DistinctFieldName;

        /// <summary>
        /// Column: "DistinctFieldName"
        /// </summary>
        [Field(Name = "DistinctFieldName")]
        public string DistinctFieldName
        {
            get { return _DistinctFieldName; }
            set { _DistinctFieldName = value; }
        }

        private int _DistinctCount;

        /// <summary>
        /// Column: "DistinctCount"
        /// </summary>
        [Field(Name = "DistinctCount")]
        public int DistinctCount
        {
            get { return _DistinctCount; }
            set { _DistinctCount = value; }
        }

        /// <summary>
        /// Each bool field from here on starts false on a new instance.
        /// </summary>
        private bool mustFillDetailData;

        /// <summary>
        /// Column: "MustFillDetailData"
        /// </summary>
        [Field(Name = "MustFillDetailData")]
        public bool MustFillDetailData
        {
            get { return mustFillDetailData; }
            set { mustFillDetailData = value; }
        }

        private bool _IsMultiRef;

        /// <summary>
        /// Column: "IsMultiRef"
        /// </summary>
        [Field(Name = "IsMultiRef")]
        public bool IsMultiRef
        {
            get { return _IsMultiRef; }
            set { _IsMultiRef = value; }
        }

        private int _RefGNID;

        /// <summary>
        /// Column: "RefGNID"
        /// </summary>
        [Field(Name = "RefGNID")]
        public int RefGNID
        {
            get { return _RefGNID; }
            set { _RefGNID = value; }
        }

        private string _RefTableKeyFieldName;

        /// <summary>
        /// Column: "RefTableKeyFieldName"
        /// </summary>
        [Field(Name = "RefTableKeyFieldName")]
        public string RefTableKeyFieldName
        {
            get { return _RefTableKeyFieldName; }
            set { _RefTableKeyFieldName = value; }
        }

        private bool _ForbidDeleteRowBtn;

        /// <summary>
        /// Column: "ForbidDeleteRowBtn"
        /// </summary>
        [Field(Name = "ForbidDeleteRowBtn")]
        public bool ForbidDeleteRowBtn
        {
            get { return _ForbidDeleteRowBtn; }
            set { _ForbidDeleteRowBtn = value; }
        }

        /// <summary>
        /// The column name comes from the Field attribute, so renaming this property alone still
        /// maps it to the ForbidEidtRowBtn column.
        /// </summary>
        private bool _ForbidEidtRowBtn;

        /// <summary>
        /// Column: "ForbidEidtRowBtn"
        /// </summary>
        [Field(Name = "ForbidEidtRowBtn")]
        public bool ForbidEidtRowBtn
        {
            get { return _ForbidEidtRowBtn; }
            set { _ForbidEidtRowBtn = value; }
        }

        private bool _ForbidAddRowBtn;

        /// <summary>
        /// Column: "ForbidAddRowBtn"
        /// </summary>
        [Field(Name = "ForbidAddRowBtn")]
        public bool ForbidAddRowBtn
        {
            get { return _ForbidAddRowBtn; }
            set { _ForbidAddRowBtn = value; }
        }

        public EMSysModuleDetailConfig()
            : base()
        {
            // Runs after the base constructor and sets the only non-zero default: a new instance
            // holds MaxDetailDataRows 2147483647 while MinDetailDataRows is 0.
            _MaxDetailDataRows = int.MaxValue;
        }

        /// <summary>
        /// 相等成立时返回0。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Returns the difference of the IDs: ID 10 against 4 gives 6, so this sorts after;
            // equal IDs give 0. A null argument throws NullReferenceException and another type
            // throws InvalidCastException.
            return
                this.id - ((EMSysModuleDetailConfig)obj).id;

        }


    }

}
