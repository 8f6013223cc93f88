/*
 * Maps one row of the EMModuleCiteFieldMapConfig table. The integer column "id" is the indexed
 * primary key. Each row links a source GNID to a destination GNID and destination table name, and
 * holds a sponsor field name and an XML string. CompareTo orders rows by id.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMModuleCiteFieldMapConfig")]
    public class EMModuleCiteFieldMapConfig : Entity<EMModuleCiteFieldMapConfig>
    {
        /// <summary>
        /// Runs once before the type is first used, so RegisterType is called before any instance
        /// exists.
        /// </summary>
        static EMModuleCiteFieldMapConfig()
        {
            Entity<EMModuleCiteFieldMapConfig>.RegisterType();
        }

        private int id;

        /// <summary>
        /// The column name is lowercase "id", while the property is ID.
        /// </summary>
        [Indexed]
        [PrimaryKey]
        [Field(Name = "id")]
        public int ID
		{
			get { return id; }
			set { id = value; }
		}

        private int destGNID;

        [Field(Name = "DestGNID")]
        public int DestGNID
		{
			get { return destGNID; }
			set { destGNID = value; }
		}

        private int sourceGNID;

        [Field(Name = "SourceGNID")]
        public int SourceGNID
		{
			get { return sourceGNID; }
			set { sourceGNID = value; }
		}

        private string destTableName;

        [Field(Name = "DestTableName")]
        public string DestTableName
		{
			get { return destTableName; }
			set { destTableName = value; }
		}

        private string sponsorFieldName;

        [Field(Name = "SponsorFieldName")]
        public string SponsorFieldName
		{
			get { return sponsorFieldName; }
			set { sponsorFieldName = value; }
		}

        /// <summary>
        /// FillFieldMapXML is stored as an unparsed string.
        /// </summary>
        private string fillFieldMapXML;

        [Field(Name = "FillFieldMapXML")]
        public string FillFieldMapXML
		{
			get { return fillFieldMapXML; }
			set { fillFieldMapXML = value; }
		}

        /// <summary>
        /// The sign of the difference gives the order: id 3 against id 7 returns -4, so 3 sorts
        /// first, and equal ids return 0. obj must be an EMModuleCiteFieldMapConfig or the cast
        /// throws.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return id - ((EMModuleCiteFieldMapConfig)obj).id;
        }
    }
}
