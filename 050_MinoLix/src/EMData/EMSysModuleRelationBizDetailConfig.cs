/*
 * Holds one persisted row that links a master table to a related detail table: a function id and
 * key field name for each side, the detail table and field names, a browse field name and browse
 * function id, and a sort value. A static constructor calls Entity<T>.RegisterType once. Each
 * property wraps one private field with no checks, and CompareTo orders rows by the integer ID,
 * the only member marked PrimaryKey.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using System.Runtime.CompilerServices;

namespace MinoLix.EMData
{
        [Table(Name = "EMSysModuleRelationBizDetailConfig")]
                                        public class EMSysModuleRelationBizDetailConfig : Entity<EMSysModuleRelationBizDetailConfig>
        {

        /// <summary>
        /// The runtime runs this once per closed type before first use, so registration happens
        /// before any row of this class is built or read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static EMSysModuleRelationBizDetailConfig()
        {
            Entity<EMSysModuleRelationBizDetailConfig>.RegisterType();
        }

        /// <summary>
        /// ID is the sole key member and is also marked Indexed; it is the only value CompareTo
        /// looks at.
        /// </summary>
        private int id;
        [PrimaryKey]
        [Field(Name = "ID")]
        [Indexed]
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { id = value; }
        }
        /// <summary>
        /// The integer and string columns below start at 0 and null until set, because the class
        /// gives them no initial values.
        /// </summary>
        private int _MasterTableFunId;
        [Field(Name = "MasterTableFunId")]
        public int MasterTableFunId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MasterTableFunId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _MasterTableFunId = value; }
        }
        private string _MasterTableKeyFieldName;
        [Field(Name = "MasterTableKeyFieldName")]
        public string MasterTableKeyFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MasterTableKeyFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _MasterTableKeyFieldName = value; }
        }
        private int _RelationDetailTableFunId;
        [Field(Name = "RelationDetailTableFunId")]
        public int RelationDetailTableFunId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationDetailTableFunId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationDetailTableFunId = value; }
        }
        private string _RelationDetailTableKeyFieldName;
        [Field(Name = "RelationDetailTableKeyFieldName")]
        public string RelationDetailTableKeyFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationDetailTableKeyFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationDetailTableKeyFieldName = value; }
        }
        private string _RelationDetailTableFieldName;
        [Field(Name = "RelationDetailTableFieldName")]
        public string RelationDetailTableFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationDetailTableFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationDetailTableFieldName = value; }
        }
        private string _RelationDetailTableName;
        [Field(Name = "RelationDetailTableName")]
        public string RelationDetailTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationDetailTableName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationDetailTableName = value; }
        }
        private string _RelationBrowseFieldName;
        [Field(Name = "RelationBrowseFieldName")]
        public string RelationBrowseFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationBrowseFieldName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationBrowseFieldName = value; }
        }
        /// <summary>
        /// RelationBrowseFieldName and RelationBrowseFunID are independent columns; nothing here
        /// checks that one is set when the other is.
        /// </summary>
        private int _RelationBrowseFunID;
        [Field(Name = "RelationBrowseFunID")]
        public int RelationBrowseFunID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RelationBrowseFunID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RelationBrowseFunID = value; }
        }
        /// <summary>
        /// EMSort is stored as a column but plays no part in CompareTo, which uses ID only.
        /// </summary>
        private int _EMSort;
        [Field(Name = "EMSort")]
        public int EMSort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _EMSort; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _EMSort = value; }
        }

        // CompareTo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int CompareTo(Object obj)
        {
            // Returns the difference of the two IDs, so a row with ID 7 against one with ID 3
            // gives 4 and sorts after it, and equal IDs give 0. obj must be an
            // EMSysModuleRelationBizDetailConfig, or the cast throws InvalidCastException.
            return this.id - ((EMSysModuleRelationBizDetailConfig)obj).id;
        }

        }
        }
