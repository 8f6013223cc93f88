/*
 * Maps a row of EMSysModuleExtendConfig that holds per-GNID settings: an AutoCodeMode number, two
 * filtration flags and the TelbeVikFangAn string. No property is marked PrimaryKey, so EMGNID is
 * an ordinary field here, and the class defines no ordering.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;
using  MinoLix.EMData;

namespace MinoLix.EMData
{
	[Table(Name="EMSysModuleExtendConfig")]
	public class EMSysModuleExtendConfig : Entity<EMSysModuleExtendConfig>
	{
		private int emGNID;
		private int autoCodeMode;
		private bool allowFiltrationPrincipal;
		private bool allowFilrationApproveMan;
		private string telbeVikFangAn;
		static EMSysModuleExtendConfig()
		{
			RegisterType();
		}

		public EMSysModuleExtendConfig()
		{
		}
		#region Model
		[Field(Name="EMGNID")]
		public int EMGNID
		{
			set{ emGNID = value;}
			get{return emGNID;}
		}
		[Field(Name="AutoCodeMode")]
		public int AutoCodeMode
		{
			set{ autoCodeMode = value;}
			get{return autoCodeMode;}
		}
		[Field(Name="AllowFiltrationPrincipal")]
		public bool AllowFiltrationPrincipal
		{
			set{ allowFiltrationPrincipal = value;}
			get{return allowFiltrationPrincipal;}
		}
		/// <summary>
		/// The Field name must match the column exactly, so keep the spelling
		/// AllowFilrationApproveMan as it stands in both the attribute and the property.
		/// </summary>
		[Field(Name="AllowFilrationApproveMan")]
		public bool AllowFilrationApproveMan
		{
			set{ allowFilrationApproveMan = value;}
			get{return allowFilrationApproveMan;}
		}
		[Field(Name="TelbeVikFangAn")]
		public string TelbeVikFangAn
		{
			set{ telbeVikFangAn = value;}
			get{return telbeVikFangAn;}
		}
		#endregion Model

	}
}
