/*
 * Holds one persisted row whose key combines PostID, EMGNID and DetailTableGNID, plus three string
 * columns of field lists. A static constructor calls Entity<T>.RegisterType before the type is
 * first used. Each property reads and writes its own private field with no checks, and CompareTo
 * orders rows by PostID alone.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using System.Runtime.CompilerServices;

namespace MinoLix.EMData
{
        [Table(Name = "EMSysDetailFieldAccessLimitConfig")]
                                        public class EMSysDetailFieldAccessLimitConfig : Entity<EMSysDetailFieldAccessLimitConfig>
        {

        /// <summary>
        /// The runtime runs a static constructor once per closed type, before any instance or
        /// static member is first touched, so RegisterType is called a single time for this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static EMSysDetailFieldAccessLimitConfig()
        {
            Entity<EMSysDetailFieldAccessLimitConfig>.RegisterType();
        }

        /// <summary>
        /// PostID is one of three members marked PrimaryKey, with EMGNID and DetailTableGNID, and
        /// it is the only one of them also marked Indexed.
        /// </summary>
        private string postID;
        [Field(Name = "PostID")]
        [PrimaryKey]
        [Indexed]
        public string PostID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return postID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { postID = value; }
        }
        private int emGNID;
        [PrimaryKey]
        [Field(Name = "EMGNID")]
        public int EMGNID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emGNID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { emGNID = value; }
        }
        private int detailTableGNID;
        [Field(Name = "DetailTableGNID")]
        [PrimaryKey]
        public int DetailTableGNID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return detailTableGNID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { detailTableGNID = value; }
        }
        /// <summary>
        /// The three list columns are plain strings; this class does not split or parse them, and
        /// each is null until set.
        /// </summary>
        private string noVisibleFieldList;
        [Field(Name = "NoVisibleFieldList")]
        public string NoVisibleFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return noVisibleFieldList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { noVisibleFieldList = value; }
        }
        private string noModifyFieldList;
        [Field(Name = "NoModifyFieldList")]
        public string NoModifyFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return noModifyFieldList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { noModifyFieldList = value; }
        }
        private string noRenewFieldList;
        [Field(Name = "NoRenewFieldList")]
        public string NoRenewFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return noRenewFieldList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { noRenewFieldList = value; }
        }

        // CompareTo
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int CompareTo(Object obj)
        {
            // A null PostID equals another null and sorts before any non-null one. A non-null
            // PostID against a null one goes to String.CompareTo, which returns a positive value,
            // so nulls come first either way.
            if ( this.postID == null )
            {
                if ( ((EMSysDetailFieldAccessLimitConfig)obj).postID != null ) return -1;
                return 0;
            }
            // Only PostID is compared, so rows that share it but differ in EMGNID or
            // DetailTableGNID compare as 0; for example "A" against "B" gives a negative value.
            // obj must be an EMSysDetailFieldAccessLimitConfig, or the cast throws
            // InvalidCastException.
            return this.postID.CompareTo( ((EMSysDetailFieldAccessLimitConfig)obj).postID);
        }

        }
        }
