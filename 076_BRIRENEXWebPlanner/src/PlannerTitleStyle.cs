using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

namespace BRIRENEX.WebPlanner
{

	/// <summary>
	/// PlannerTitleStyle extends the PlannerObjectStyle to provide support for gradients in the
	/// title bar.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( Design.PlannerTitleStyleConverter ))]
	public class PlannerTitleStyle : System.Web.UI.WebControls.Style, ISerializable
	{
		/// <summary>
		/// Color.Empty means no end color has been set for the gradient.
		/// </summary>
		private System.Drawing.Color _backColorTo = System.Drawing.Color.Empty;

		/// <summary>
		/// Initializes new instance of PlannerTitleStyle class.
		/// </summary>
		public PlannerTitleStyle() : base()
		{
		}

		/// <summary>
		/// Initializes new instance of PlannerTitleStyle class.
		/// </summary>
		protected PlannerTitleStyle( SerializationInfo info, StreamingContext context ) :	base()
		{
			// Every key read in this constructor must match a key written in GetObjectData. A
			// renamed or missing key makes deserialization throw.
			BackColor = ColorSerializer.Deserialize( info, "BackColor" );
			_backColorTo = ColorSerializer.Deserialize( info, "BackColorTo" );

			// Height is rebuilt as a pixel Unit from the stored number, so any unit type the
			// height had is not carried over.
			Height = new System.Web.UI.WebControls.Unit( info.GetInt32( "Height" ) );

			Font.Bold = info.GetBoolean( "FontBold" );
			Font.Italic = info.GetBoolean( "FontItalic" );
			Font.Name = info.GetString( "FontName" );
			Font.Names = (String[]) info.GetValue( "FontNames", typeof( String[] ) );
			Font.Overline = info.GetBoolean( "FontOverline" );

			// The unit type and value are read even for named sizes, because GetObjectData always
			// writes both.
			System.Web.UI.WebControls.UnitType unitType = (System.Web.UI.WebControls.UnitType) info.GetInt32( "FontUnitType" );
			Double unitValue = info.GetDouble( "FontUnitValue" );

			System.Web.UI.WebControls.FontSize sizeType = (System.Web.UI.WebControls.FontSize) ((int) info.GetUInt32( "FontSizeType" ));
			// Only AsUnit sizes use the stored unit. For example, 12 with UnitType.Point becomes
			// 12pt. Named sizes such as Large ignore the unit and rebuild from the enum alone.
			if ( sizeType.Equals( System.Web.UI.WebControls.FontSize.AsUnit ))
				Font.Size = new System.Web.UI.WebControls.FontUnit( new System.Web.UI.WebControls.Unit( unitValue, unitType ));
			else
				Font.Size = new System.Web.UI.WebControls.FontUnit( sizeType );

			Font.Strikeout = info.GetBoolean( "FontStrikeout" );
			Font.Underline = info.GetBoolean( "FontUnderline" );
		}

		/// <summary>
		/// Indicates the color to start the gradient from.
		/// If not set, color is picked from the Planner BackColor property.
		/// </summary>
		/// <value>A System.Drawing.Color value representing the background color.</value>
		[
			NotifyParentProperty( true ),
			TypeConverter( typeof( System.Web.UI.WebControls.WebColorConverter ) ),
			DefaultValue( typeof( Color ), "Window" ),
			Description( "The background color to which the title is transitioned when using a gradient." )
		]
		public System.Drawing.Color BackColorTo
		{
			// The title uses BackColorTo as the end color of a gradient whose start is BackColor.
			get{ return _backColorTo;}
			set{ _backColorTo = value;}
		}

		/// <summary>
		/// Provides the border color.
		/// </summary>
		/// <value>The value is ignored.</value>
		[
			Bindable( false ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public Color BorderColor
		{
			// These members hide the base Style members with fixed values, so the title bar never
			// shows a border or CSS class. They are also hidden from the designer and from
			// designer serialization.
			get{return Color.Empty;}
		}

		/// <summary>
		/// Provides the border style.
		/// </summary>
		/// <value>The value is ignored.</value>
		[
			Bindable( false ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public System.Web.UI.WebControls.BorderStyle BorderStyle
		{
			get{return System.Web.UI.WebControls.BorderStyle.None;}
		}

		/// <summary>
		/// Provides the border width.
		/// </summary>
		/// <value>The value is ignored.</value>
		[
			Bindable( false ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int BorderWidth
		{
			get { return 0; }
		}

		/// <summary>
		/// Provides the css class.
		/// </summary>
		/// <value>The value is ignored.</value>
		[
			Bindable( false ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public string CssClass
		{
			get{ return String.Empty;}
		}

		/// <summary>
		/// Provides the PlannerEvent width.
		/// </summary>
		/// <value>The value is ignored.</value>
		[
			Bindable( false ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int Width
		{
			// Width is fixed at zero, so this style never sets a width on the title.
			get { return 0; }
		}

		#region ISerializable Members

		/// <summary>
		/// This object is used during serialization for TimelinePlanner
		/// PlannerTitleStyle object to easily save and restore a PlannerTitleStyle
		/// with its current properties.
		/// </summary>
		/// <returns>Returns a modified SerializationInfo.</returns>
		[
			SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )
		]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Colors are stored by Name and rebuilt through ColorSerializer. Both sides must use
			// the same key strings.
			info.AddValue( "BackColor", BackColor.Name );
			info.AddValue( "BackColorTo", _backColorTo.Name );

			info.AddValue( "Height", this.Height.Value );

			info.AddValue( "FontBold", Font.Bold );
			info.AddValue( "FontItalic", Font.Italic );
			info.AddValue( "FontName", Font.Name );
			info.AddValue( "FontNames", Font.Names );
			info.AddValue( "FontOverline", Font.Overline );

			// The unit type and size type are stored as enums. The constructor reads them back as
			// numbers and casts them.
			info.AddValue( "FontUnitType", Font.Size.Unit.Type, typeof( System.Web.UI.WebControls.UnitType ) );
			info.AddValue( "FontUnitValue", Font.Size.Unit.Value );
			info.AddValue( "FontSizeType", Font.Size.Type, typeof( System.Web.UI.WebControls.FontSize ) );

			info.AddValue( "FontStrikeout", Font.Strikeout );
			info.AddValue( "FontUnderline", Font.Underline );
		}
		#endregion
	}
}
