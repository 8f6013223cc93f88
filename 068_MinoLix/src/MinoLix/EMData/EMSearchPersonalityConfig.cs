/*
 * Maps rows of the EMSearchPersonalityConfig table onto an entity with three string columns,
 * UserID, GNID and SearchMode; a Field attribute binds each property to its column.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
	/// <summary>
	/// Entity Type 查询个性化配置 (one row per user and function)
	/// </summary>
	[Table(Name = "EMSearchPersonalityConfig")]
	public class EMSearchPersonalityConfig : Entity<EMSearchPersonalityConfig>
	{
		private string userID;
		private string gNID;
		private string searchMode;

		/// <summary>
		/// The static constructor runs once, before the type is first used, so RegisterType has
		/// already run before any instance exists.
		/// </summary>
		static EMSearchPersonalityConfig()
		{
			RegisterType();
		}

		public EMSearchPersonalityConfig()
		{
		}

		[Field(Name = "UserID")]
		public string UserID
		{
			set { userID = value; }
			get { return userID; }
		}

		[Field(Name = "GNID")]
		public string GNID
		{
			set { gNID = value; }
			get { return gNID; }
		}

		[Field(Name = "SearchMode")]
		public string SearchMode
		{
			set { searchMode = value; }
			get { return searchMode; }
		}
	}
}
