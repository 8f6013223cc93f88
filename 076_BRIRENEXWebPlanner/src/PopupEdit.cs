using System;
using System.Drawing;
using System.ComponentModel; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BRIRENEX.WebPlanner
{

	/// <summary>
	/// PopupEdit holds the look and labels of the event edit popup. Its font lives in a private
	/// Style, so the popup can reuse the FontInfo handling that Style provides.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( Design.PopupEditConverter ))]
	public class PopupEdit : ISerializable
	{
		// style defaults
		private const string DefaultNotesLabel = "Notes: ";
		private const string DefaultSubjectLabel = "Subject: ";

		private const string DefaultAcceptText = "OK";
		private const string DefaultCancelText = "Cancel";

		private string _backgroundImage = String.Empty;
		private Color _foreColor = Color.Black;

		private string _NotesLabel = DefaultNotesLabel;

		/// <summary>
		/// The opacity is a percentage from 0 to 100, and 100 means fully opaque.
		/// </summary>
		private int _opacity = 100;
		~PopupEdit()
		{
			// The finalizer disposes the internal Style that holds the font.
			_style.Dispose();
		}

		private Color _popupBackColor = Color.White;
		private Color _popupBorderColor = Color.Black;

		private System.Web.UI.WebControls.Style _style = new System.Web.UI.WebControls.Style();

		private string _SubjectLabel = DefaultSubjectLabel;

		private string _acceptText = DefaultAcceptText;
		private string _cancelText = DefaultCancelText;

		/// <summary>
		/// Provides startup for our PopupEditObjectStyle
		/// </summary>
		public PopupEdit()
		{}


		/// <summary>
		/// During viewstate access, this object is used
		/// by the TimelinePlanner to set the PopupEditObjectStyle
		/// to its current property values.
		/// </summary>
		protected PopupEdit( SerializationInfo info, StreamingContext context )
		{
			// The keys read here must match those written in GetObjectData. Only the values
			// written there can be restored, and everything else keeps its field default.
			_backgroundImage = info.GetString( "BackgroundImage" );
			_foreColor = ColorSerializer.Deserialize( info, "ForeColor" );
			_NotesLabel = info.GetString( "NotesLabel" );
			_popupBackColor = ColorSerializer.Deserialize( info, "PopupBackColor" );
			_popupBorderColor = ColorSerializer.Deserialize( info, "PopupBorderColor" );

			// The font is read into the same _style object that the Font property returns, so
			// callers see the restored values.
			FontSerializer.Deserialize( info, _style, "Font" );

			_SubjectLabel = info.GetString( "SubjectLabel" );
			_opacity = info.GetInt32( "Opacity" );
			_acceptText = info.GetString( "AcceptText" );
			_cancelText = info.GetString( "CancelText" );
		}


		/// <summary>
		/// Provides the text displayed within the AcceptText button on the PopupEdit window.
		/// </summary>
		/// <value>A string value representing the accept button text.</value>
		[
		DefaultValue( DefaultAcceptText ),
		NotifyParentProperty( true ),
		Description( "The text used for the accept button." )
		]
		public string AcceptText
		{
			get { return _acceptText; }
			set { _acceptText = value; }
		}


		/// <summary>
		/// Provides the text displayed within the CancelText button on the PopupEdit window.
		/// </summary>
		/// <value>A string value representing the accept button text.</value>
		[
		DefaultValue( DefaultCancelText ),
		NotifyParentProperty( true ),
		Description( "The text used for the Cancel button." )
		]
		public string CancelText
		{
			get { return _cancelText; }
			set { _cancelText = value; }
		}


		/// <summary>
		/// Provides the background color of the PopupEdit window.
		/// </summary>
		/// <value>A System.Drawing.Color value representing the background color.</value>
		[
		DefaultValue( typeof( Color ), "White" ),
		NotifyParentProperty( true ),
		Description( "The background color of the popup window." ),
		TypeConverter( typeof( WebColorConverter ) )
		]
		public Color BackColor
		{
			get{return _popupBackColor;}
			set{_popupBackColor = value;}
		}


		/// <summary>
		/// Provides the background image to be applied to the PopupEdit window.
		/// </summary>
		/// <value>A System.String value representing the URL of the background image.</value>
		[
		DefaultValue( "" ),
		Category ( "Appearance" ),
		Browsable( true ),
		Description( "The background image to be displayed in the popup window." ),
		Editor( typeof( Design.ImageUrlEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		]
		public string BackgroundImage
		{
			get { return _backgroundImage; }
			set { _backgroundImage = value; }
		}


		/// <summary>
		/// Provides the border color of the PopupEdit window.
		/// </summary>
		/// <value>A System.Drawing.Color value representing the border color.</value>
		[
		DefaultValue( typeof( Color), "Black" ),
		NotifyParentProperty( true ),
		Description( "The border color of the popup window." ),
		TypeConverter( typeof( WebColorConverter ) )
		]
		public Color BorderColor
		{
			get{return _popupBorderColor;}
			set{_popupBorderColor = value;}
		}


		/// <summary>
		/// Provides the font information for the PopupEdit window.
		/// </summary>
		/// <value>A PopupEditFont object value representing the font information.</value>
		[
		NotifyParentProperty( true ),
		Description( "The font used in the popup window." ),
		DefaultValue( null ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public FontInfo Font
		{
			// Font is read-only. Callers change the FontInfo returned here rather than replacing
			// it.
			get { return _style.Font; }
		}


		/// <summary>
		/// Provides the forecolor of the PopupEdit window.
		/// </summary>
		/// <value>A System.Drawing.Color value representing the forecolor.</value>
		[
		DefaultValue( typeof( Color ), "Black" ),
		NotifyParentProperty( true ),
		Description( "The text color of the popup window." ),
		TypeConverter( typeof( WebColorConverter ) )
		]
		public Color ForeColor
		{
			get{return _foreColor;}
			set{_foreColor = value;}
		}


		/// <summary>
		/// Provides the text to be displayed prior to the NOTES textbox on the PopupEdit window.
		/// </summary>
		/// <value>A string value representing the text for the NOTES label.</value>
		[
		DefaultValue( DefaultNotesLabel ),
		NotifyParentProperty( true ),
		Description( "The label displayed prior to the Notes textbox." )
		]
		public string NotesLabel
		{
			get { return _NotesLabel; }
			set { _NotesLabel = value; }
		}


		/// <summary>
		/// Provides the opacity of the PopupEdit window.
		/// </summary>
		/// <value>An int value representing the opacity in the range [0..100].</value>
		[
		DefaultValue( 100 ),
		NotifyParentProperty( true ),
		Description( "The opacity of the PopupEdit window." )
		]
		public int Opacity
		{
			get{return _opacity;}
			set
			{
				// Both ends of the range are allowed. For example, 0 and 100 are stored, while -1
				// or 101 throw and leave the previous value in place.
				if (( value >= 0 ) && ( value <=100 ))
					_opacity = value;
				else
					throw new ArgumentOutOfRangeException( "Opacity must be >= 0 and <= 100" );
			}
		}


		/// <summary>
		/// Provides the text to be displayed prior to the SUBJECT textbox on the PopupEdit window.
		/// </summary>
		/// <value>A string value representing the text for the SUBJECT label.</value>
		[
		DefaultValue( DefaultSubjectLabel ),
		NotifyParentProperty( true ),
		Description( "The label displayed prior to the Subject textbox." )
		]
		public string SubjectLabel
		{
			get { return _SubjectLabel; }
			set { _SubjectLabel = value; }
		}


		/// <summary>
		/// During serialization, this object is used
		/// to properly save the property and pack a PopupEditObjectStyle
		/// for serialization.
		/// </summary>
		[
		SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )
		]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "BackgroundImage", _backgroundImage );
			// Colors are written by Name so ColorSerializer can rebuild them under the same key.
			info.AddValue( "ForeColor", _foreColor.Name);
			info.AddValue( "NotesLabel", _NotesLabel );
			info.AddValue( "PopupBackColor", _popupBackColor.Name);
			info.AddValue( "PopupBorderColor", _popupBorderColor.Name);

			// FontSerializer writes the font under the "Font" prefix. The constructor must read it
			// back with that same prefix.
			FontSerializer.Serialize( info, _style, "Font" );

			info.AddValue( "SubjectLabel", _SubjectLabel );
			info.AddValue( "Opacity", _opacity );
			info.AddValue( "AcceptText", _acceptText );
			info.AddValue( "CancelText", _cancelText );
		}


	}
}
