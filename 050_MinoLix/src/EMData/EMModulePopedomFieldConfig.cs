/*
 * Maps one row of the EMModulePopedomFieldConfig table to an object keyed by the integer GNID,
 * with ten boolean columns. Each boolean column sits in its own backing field behind a plain
 * get/set property. The Table and Field attributes give the table and column names the Mirono.DEO
 * entity base works with. The static constructor calls the inherited RegisterType before the type
 * is first used. No property checks or derives anything, so the value set is the value read back,
 * and CompareTo orders instances by GNID.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMModulePopedomFieldConfig")]
    public class EMModulePopedomFieldConfig : Entity<EMModulePopedomFieldConfig>
    {

        static EMModulePopedomFieldConfig()
        {
            // Runs once, before the first instance is created or any static member is used, so
            // RegisterType is called before any object of this type exists.
            RegisterType();
        }


        /// <summary>
        /// Backing field of the primary key, which is also marked Indexed; CompareTo reads this
        /// field directly rather than the GNID property.
        /// </summary>
        private int gnid;

        /// <summary>
        /// Column: "GNID"
        /// </summary>
        [Field(Name = "GNID")]
        [PrimaryKey]
        [Indexed]
        public int GNID
        {
            get { return gnid; }
            set { gnid = value; }
        }


        /// <summary>
        /// Each flag field starts false on a new instance until its property is set.
        /// </summary>
        private bool existDepart;

        /// <summary>
        /// Column: "ExistDepart"
        /// </summary>
        [Field(Name = "ExistDepart")]
        public bool ExistDepart
        {
            get { return existDepart; }
            set { existDepart = value; }
        }

        private bool existSuperDepart;

        /// <summary>
        /// Column: "ExistSuperDepart"
        /// </summary>
        [Field(Name = "ExistSuperDepart")]
        public bool ExistSuperDepart
        {
            get { return existSuperDepart; }
            set { existSuperDepart = value; }
        }

        private bool existPrincipal;

        /// <summary>
        /// Column: "ExistPrincipal"
        /// </summary>
        [Field(Name = "ExistPrincipal")]
        public bool ExistPrincipal
        {
            get { return existPrincipal; }
            set { existPrincipal = value; }
        }

        private bool existPublic;

        /// <summary>
        /// Column: "ExistPublic"
        /// </summary>
        [Field(Name = "ExistPublic")]
        public bool ExistPublic
        {
            get { return existPublic; }
            set { existPublic = value; }
        }

        private bool existShare;

        /// <summary>
        /// Column: "ExistShare"
        /// </summary>
        [Field(Name = "ExistShare")]
        public bool ExistShare
        {
            get { return existShare; }
            set { existShare = value; }
        }

        private bool existDirector;

        /// <summary>
        /// Column: "ExistDirector"
        /// </summary>
        [Field(Name = "ExistDirector")]
        public bool ExistDirector
        {
            get { return existDirector; }
            set { existDirector = value; }
        }

        private bool existTypist;

        /// <summary>
        /// Column: "ExistTypist"
        /// </summary>
        [Field(Name = "ExistTypist")]
        public bool ExistTypist
        {
            get { return existTypist; }
            set { existTypist = value; }
        }

        private bool _Existsecretgrade;

        /// <summary>
        /// Column: "Existsecretgrade"
        /// </summary>
        [Field(Name = "Existsecretgrade")]
        public bool Existsecretgrade
        {
            get { return _Existsecretgrade; }
            set { _Existsecretgrade = value; }
        }

        private bool _ExistSharedepart;

        /// <summary>
        /// Column: "ExistSharedepart"
        /// </summary>
        [Field(Name = "ExistSharedepart")]
        public bool ExistSharedepart
        {
            get { return _ExistSharedepart; }
            set { _ExistSharedepart = value; }
        }

        private bool _Existmanagerialdepart;

        /// <summary>
        /// Column: "Existmanagerialdepart"
        /// </summary>
        [Field(Name = "Existmanagerialdepart")]
        public bool Existmanagerialdepart
        {
            get { return _Existmanagerialdepart; }
            set { _Existmanagerialdepart = value; }
        }


        /// <summary>
        /// 相等成立时返回0。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Returns the difference of the two GNIDs: 7 against 3 gives 4, so this sorts after; 3
            // against 7 gives -4; equal keys give 0. A null argument throws NullReferenceException
            // when the field is read, and an object of another type throws InvalidCastException.
            return
                this.gnid - ((EMModulePopedomFieldConfig)obj).gnid;

        }


    }

}
