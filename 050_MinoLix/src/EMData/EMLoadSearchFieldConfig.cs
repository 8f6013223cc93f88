/*
 * Maps a row of EMLoadSearchFieldConfig holding an ID, a FunCode number and SearchFieldList as one
 * string. ID carries only a Field attribute and not PrimaryKey, and the class adds no ordering or
 * logic of its own.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData 
{
	[Table(Name="EMLoadSearchFieldConfig")]
	public class EMLoadSearchFieldConfig : Entity<EMLoadSearchFieldConfig>
	{
		private int iD;
		private int funCode;
		private string searchFieldList;
		static EMLoadSearchFieldConfig()
		{
			RegisterType();
		}

		public EMLoadSearchFieldConfig()
		{
		}
		#region Model
		[Field(Name="ID")]
		public int ID
		{
			set{ iD = value;}
			get{return iD;}
		}
		[Field(Name="FunCode")]
		public int FunCode
		{
			set{ funCode = value;}
			get{return funCode;}
		}
		[Field(Name="SearchFieldList")]
		public string SearchFieldList
		{
			set{ searchFieldList = value;}
			get{return searchFieldList;}
		}
		#endregion Model
	}
}
