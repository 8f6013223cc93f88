/*
 * Maps a row of EMImportDataConfig, which names a source and a destination, each by a GNID number
 * and a table name, and stores the mapping as one XML string. ID is the indexed primary key, and
 * CompareTo orders entries by it.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
	[Table(Name="EMImportDataConfig")]
	public class EMImportDataConfig : Entity<EMImportDataConfig>
	{
		private int id;
		private int sourceGNID;
		private string sourceTableName;
		private int destGNID;
		private string destTableName;
		private string importDataMapXML;
		static EMImportDataConfig()
		{
			RegisterType();
		}

		public EMImportDataConfig()
		{
		}

		#region Model
		[PrimaryKey,Field(Name="ID"), Indexed]
		public int ID
		{
			set{ id = value;}
			get{return id;}
		}
		[Field(Name="SourceGNID")]
		public int SourceGNID
		{
			set{ sourceGNID = value;}
			get{return sourceGNID;}
		}
		[Field(Name="SourceTableName")]
		public string SourceTableName
		{
			set{ sourceTableName = value;}
			get{return sourceTableName;}
		}
		[Field(Name="DestGNID")]
		public int DestGNID
		{
			set{ destGNID = value;}
			get{return destGNID;}
		}
		[Field(Name="DestTableName")]
		public string DestTableName
		{
			set{ destTableName = value;}
			get{return destTableName;}
		}
		[Field(Name="ImportDataMapXML")]
		public string ImportDataMapXML
		{
			set{ importDataMapXML = value;}
			get{return importDataMapXML;}
		}
		#endregion Model
        /// <summary>
        /// Orders by ID through subtraction: ID 3 against ID 5 gives -2, so 3 sorts first. obj must
        /// be an EMImportDataConfig, or the cast throws, and a null obj throws when its id is read.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return this.id - ((EMImportDataConfig)obj).id;
        }
    }
}
