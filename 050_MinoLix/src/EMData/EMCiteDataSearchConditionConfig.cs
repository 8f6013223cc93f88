/*
 * Maps one row of the EMCiteDataSearchConditionConfig table onto an entity, with each public
 * property backed by a private field and tagged with the column it stands for. The class only
 * holds data: no method here reads or combines the values. Any meaning of the GNID numbers, the
 * field-name strings and the appended condition text is given by the code that uses the entity.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;
namespace MinoLix.EMData {
	[Table(Name="EMCiteDataSearchConditionConfig")]
    public class EMCiteDataSearchConditionConfig : Entity<EMCiteDataSearchConditionConfig>
    {
		private int xuHao;
		private int sponsorGNID;
		private string sponsorFieldName;
		private int citeSourceGNID;
		private string sponsorTableReferenceField;
		private string sourceTableLinkReferenceValueField;
		private bool alwaysReferenceSearch;
		private string appendSearchCondition;

		/// <summary>
		/// A static constructor runs once, before the first instance is created or a static member
		/// is used, so RegisterType is called before any row of this type is handled.
		/// </summary>
		static EMCiteDataSearchConditionConfig()
        {
            RegisterType();
        }

        public EMCiteDataSearchConditionConfig()
        {
        }

		#region Model
		/// <summary>
		/// No property here is marked PrimaryKey, unlike ID in EMImportDataConfig, and each column
		/// name equals its property name.
		/// </summary>
		[Field(Name="XuHao")]
		public int XuHao
		{
			set{ xuHao = value;}
			get{return xuHao;}
		}
		[Field(Name="SponsorGNID")]
		public int SponsorGNID
		{
			set{ sponsorGNID = value;}
			get{return sponsorGNID;}
		}
		[Field(Name="SponsorFieldName")]
		public string SponsorFieldName
		{
			set{ sponsorFieldName = value;}
			get{return sponsorFieldName;}
		}
		[Field(Name="CiteSourceGNID")]
		public int CiteSourceGNID
		{
			set{ citeSourceGNID = value;}
			get{return citeSourceGNID;}
		}
		[Field(Name="SponsorTableReferenceField")]
		public string SponsorTableReferenceField
		{
			set{ sponsorTableReferenceField = value;}
			get{return sponsorTableReferenceField;}
		}
		[Field(Name="SourceTableLinkReferenceValueField")]
		public string SourceTableLinkReferenceValueField
		{
			set{ sourceTableLinkReferenceValueField = value;}
			get{return sourceTableLinkReferenceValueField;}
		}
		[Field(Name="AlwaysReferenceSearch")]
		public bool AlwaysReferenceSearch
		{
			set{ alwaysReferenceSearch = value;}
			get{return alwaysReferenceSearch;}
		}
		[Field(Name="AppendSearchCondition")]
		public string AppendSearchCondition
		{
			set{ appendSearchCondition = value;}
			get{return appendSearchCondition;}
		}
		#endregion Model
    }
}
