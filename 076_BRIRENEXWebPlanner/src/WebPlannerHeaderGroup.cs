/*
 * Holds the settings objects for a planner web control: the header band, the cells of its group
 * rows, and the task completion graph. PlannerHeader keeps appearance values, three Style objects
 * that are used only for their fonts, and two HeaderGroupCollection instances. Every insert into
 * or removal from either collection goes through GroupsChanged. That method tells the owning
 * control's designer change service, when one is reachable, and then raises OnHeaderChanged.
 * PlannerHeader and PlannerCompletion both do custom ISerializable work: GetObjectData writes
 * named entries and the protected constructor reads them back under the same keys. The owner comes
 * from a constructor argument or from SetOwner.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
 #region PlannerHeader component

  /// <summary>
  /// Contains the header settings for WebPlanner.
  /// </summary>

  [Serializable()]
  [TypeConverter(typeof(BRIRENEX.WebPlanner.Design.PlannerHeaderConverter))]
  public class PlannerHeader: ISerializable
  {
   /// <summary>
   /// Raised from GroupsChanged after any insert into or removal from Groups or SubGroups. It is
   /// null until something subscribes, and GroupsChanged checks for that before invoking it.
   /// </summary>
   public event HeaderChangeEventHandler OnHeaderChanged = null;

   private WebPlannerAlignment _alignment = WebPlannerAlignment.Center;
   private Color _backColor = ColorTranslator.FromHtml("#ECE9D8");
   private Color _backColorTo = Color.White;   
   private int _height = 20;
   /// <summary>
   /// Cached hex text of _foreColor. The constructors and the ForeColor setter keep it in step, so
   /// the color must be changed through ForeColor and not by writing the field, or this text goes
   /// stale.
   /// </summary>
   private string _foreColorHex;
   private Color _foreColor = Color.Black;
   private GradientDirection _gradientDirection = GradientDirection.Vertical;
   /// <summary>
   /// Cached hex text of _lineColor, kept in step by the constructors and the LineColor setter in
   /// the same way as _foreColorHex.
   /// </summary>
   private string _lineColorHex;
   private Color _lineColor = Color.Silver;
   /// <summary>
   /// These Style objects are used only for their Font, which the Font, GroupFont and SubGroupFont
   /// properties expose. The finalizer disposes them.
   /// </summary>
   private Style _style = new Style();
   private Style _groupStyle = new Style();
   private Style _subGroupStyle = new Style();
   /// <summary>
   /// Every constructor, including the deserialization one, subscribes GroupsChanged to OnInserted
   /// and OnRemoved on both collections.
   /// </summary>
   private HeaderGroupCollection _groups;
   private HeaderGroupCollection _subgroups;
   private bool _updateCaptions = true;
   private bool _visible = true;
   private HeaderPosition _position = HeaderPosition.Top;

   /// <summary>
   /// The control whose designer site receives change notifications. While it is null,
   /// GroupsChanged only raises OnHeaderChanged.
   /// </summary>
   private WebPlanner _owner = null;

   /// <summary>
   /// Leaves _owner null; SetOwner can attach an owner later. The hex strings are computed from the
   /// field-initializer colors, which are already assigned when this body runs.
   /// </summary>
   public PlannerHeader()
   {
    _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
    _lineColorHex = HtmlUtil.RGBtoHex(_lineColor);
    _groups = new HeaderGroupCollection();
    _groups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
    _groups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);

    _subgroups = new HeaderGroupCollection();
    _subgroups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
    _subgroups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);
   }

   /// <summary>
   /// Same setup as the parameterless constructor, but records the owner first so GroupsChanged can
   /// reach its site.
   /// </summary>
   public PlannerHeader(WebPlanner Owner)
   {
    _owner = Owner;
    _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
    _lineColorHex = HtmlUtil.RGBtoHex(_lineColor);
    _groups = new HeaderGroupCollection();
    _groups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
    _groups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);

    _subgroups = new HeaderGroupCollection();
    _subgroups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
    _subgroups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);
   }

   /// <summary>
   /// The deserialization constructor.
   /// </summary>
   protected PlannerHeader(SerializationInfo info, StreamingContext context)
   {
     // Reads each key that GetObjectData writes, so the names here must match that method exactly.
     // Enums stored there are read back as int and cast.
     this._alignment = (WebPlannerAlignment) info.GetInt32("Alignment");
     this._backColor = ColorSerializer.Deserialize(info, "BackColor");
     this._backColorTo = ColorSerializer.Deserialize(info, "BackColorTo");
     this._height = info.GetInt32("Height");
     this._foreColor = ColorSerializer.Deserialize(info, "ForeColor");
     // The hex strings are restored as they were stored, not recomputed from the restored colors.
     this._foreColorHex = info.GetString("ForeColorHex");
     this._gradientDirection = (GradientDirection) info.GetInt32("GradientDir");
     this._lineColor = ColorSerializer.Deserialize(info, "LineColor");
     this._lineColorHex = info.GetString("LineColorHex");
     this._updateCaptions = info.GetBoolean("UpdateCaptions");
     this._visible = info.GetBoolean("Visible");
     this._position = (HeaderPosition) info.GetInt32("Position");
     // Fonts are restored into the Style objects created by the field initializers, which run
     // before this constructor body.
     FontSerializer.Deserialize(info, _style, "Font");
     FontSerializer.Deserialize(info, _groupStyle, "GroupFont");
     FontSerializer.Deserialize(info, _subGroupStyle, "SubGroupFont");
     // The collections are replaced by their deserialized instances. GroupsChanged is then hooked
     // onto them, as in the other constructors, so later edits still notify the owner.
     this._groups = (HeaderGroupCollection) info.GetValue("Groups", typeof(HeaderGroupCollection));
     this._subgroups = (HeaderGroupCollection) info.GetValue("SubGroups", typeof(HeaderGroupCollection));
     this._groups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
     this._groups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);
     this._subgroups.OnInserted += new CollectionChangeEventHandler(GroupsChanged);
     this._subgroups.OnRemoved += new CollectionChangeEventHandler(GroupsChanged);
  }

  /// <summary>
  /// Text alignment.
  /// </summary>
  [Category("Appearance")]
  [Description("The alignment of text in the header.")]
  [DefaultValue(WebPlannerAlignment.Center)]
  [NotifyParentProperty(true)]
  public WebPlannerAlignment Alignment
  {
   get{return _alignment;}
   set{_alignment = value;}
  }

  /// <summary>
  /// Background color.
  /// </summary>
  [Category("Appearance")]
  [Description("The background color of the header.")]
  [NotifyParentProperty(true)]
  [DefaultValue("#ECE9D8")]
  [TypeConverter(typeof(WebColorConverter))]

  public Color BackColor
  {
   get{return _backColor;}
   set{_backColor = value;}
  }


  /// <summary>
  /// Background color.
  /// </summary>
  [Category("Appearance")]
  [Description("The background color to which the header is transitioned when using a gradient.")]
  [NotifyParentProperty(true)]
  [DefaultValue("White")]
  [TypeConverter(typeof(WebColorConverter))]

  public Color BackColorTo
  {
   get{return _backColorTo;}
   set{_backColorTo = value;}
  }


  /// <summary>
  /// Read-only property. It returns the font of _style, so changing properties on the returned
  /// FontInfo changes the header font in place. Content serialization lets the designer persist
  /// those sub-properties.
  /// </summary>
  [Category("Appearance")]
  [Description("The font used for the text displayed in the header.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue(null)]
  [NotifyParentProperty(true)]
  public FontInfo Font
  {
   get { return _style.Font; }
  }


  /// <summary>
  /// The header font color.
  /// </summary>
  [Category("Appearance")]
  [Description("The font color of the header.")]
  [DefaultValue(typeof(Color), "Black")]
  [NotifyParentProperty(true)]
  [TypeConverter(typeof(WebColorConverter))]

  public Color ForeColor
  {
   get{return _foreColor;}
   // Assigning the color also refreshes _foreColorHex, so the two never disagree.
   set
   {
    _foreColor = value;
    _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
   }
  }

  /// <summary>
  /// Hidden from designer serialization. It gives code inside the assembly the cached hex text, so
  /// the conversion is not repeated on every read.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  internal string ForeColorHex
  {
   get{return _foreColorHex;}
  }

  /// <summary>
  /// Gradient direction.
  /// </summary>
  [Category("Appearance")]
  [Description("The gradient direction of the header.")]
  [DefaultValue(GradientDirection.Vertical)]
  [NotifyParentProperty(true)]
  public GradientDirection GradientDirection
  {
   get{return _gradientDirection;}
   set{_gradientDirection = value;}
  }


  /// <summary>
  /// Read-only: only deserialization ever replaces the instance. Items added or removed, including
  /// through the collection editor, fire GroupsChanged.
  /// </summary>
  [Category("Appearance")]
  [Description("Configure the Webplanner HeaderGroups.")]
  [System.ComponentModel.Editor(typeof(BRIRENEX.WebPlanner.Design.HeaderGroupCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [System.ComponentModel.Browsable(true)]
  [PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue(null)]
  public HeaderGroupCollection Groups
  {
   get{return _groups;}
  }

  /// <summary>
  /// Font for the group row, kept in _groupStyle and edited in place like Font.
  /// </summary>
  [Category("Appearance")]
  [Description("The font used for the text displayed in the groupheader.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue(null)]
  [NotifyParentProperty(true)]
  public FontInfo GroupFont
  {
   get { return _groupStyle.Font; }
  }

  [Category("Appearance")]
  [Description("The font used for the text displayed in the subgroupheader.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue(null)]
  [NotifyParentProperty(true)]
  public FontInfo SubGroupFont
  {
   // Font for the subgroup row, kept in _subGroupStyle.
   get { return _subGroupStyle.Font; }
  }

  [Category("Appearance")]
  [Description("Configure the Webplanner SubHeaderGroups.")]
  [System.ComponentModel.Editor(typeof(BRIRENEX.WebPlanner.Design.HeaderGroupCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [System.ComponentModel.Browsable(true)]
  [PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue(null)]
  public HeaderGroupCollection SubGroups
  {
   get{return _subgroups;}
  }


  /// <summary>
  /// The height of the header
  /// </summary>
  [Category("Appearance")]
  [Description("The height of the header's caption.")]
  [DefaultValue(20)]
  [NotifyParentProperty(true)]  
  public int Height
  {
   get{return _height;}
   // Zero is accepted; any negative value throws ArgumentOutOfRangeException and the stored height
   // is left unchanged.
   set
   {
    if (value < 0) throw new ArgumentOutOfRangeException("Height", value, "Please specify a value >= zero.");
    _height = value;
   }
  }


  /// <summary>
  /// Header line color.
  /// </summary>
  [Category("Appearance")]
  [Description("The line color of the header.")]
  [DefaultValue(typeof(Color), "Silver")]
  [NotifyParentProperty(true)]
  [TypeConverter(typeof(WebColorConverter))]
  
  public Color LineColor
  {
   get{return _lineColor;}
   // Assigning the color also refreshes _lineColorHex.
   set
   {
    _lineColor = value;
    _lineColorHex = HtmlUtil.RGBtoHex(_lineColor);
   }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  internal string LineColorHex
  {
   get{return _lineColorHex;}
  }


  [Category("Appereance")]
  [Description("Indicates where the header should be displayed.")]
  [DefaultValue(HeaderPosition.Top)]
  [NotifyParentProperty(true)]
  public HeaderPosition Position
  {
   get{return _position;}
   set{_position = value;}
  }


  [Category("Behavior")]
  [Description("Indicates whether the header captions should be automatically updated with the appropriate date or resource name.")]
  [DefaultValue(true)]
  [NotifyParentProperty(true)]  
  public bool UpdateCaptions
  {
   get{return _updateCaptions;}
   set{_updateCaptions = value;}
  }


  [Category("Behavior")]
  [Description("Indicates whether the header is visible.")]
  [DefaultValue(true)]
  [NotifyParentProperty(true)]  
  public bool Visible
  {
   get{return _visible;}
   set{_visible = value;}
  }


  /// <summary>
  /// The GetObjectData implementation.
  /// </summary>
  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
  {
   // Writes each setting under a fixed key that the deserialization constructor reads back. Colors
   // are stored as Color.Name; for example, Color.Silver goes in as "Silver". A color built from
   // ARGB values has its ARGB hex text as its Name, and ColorSerializer.Deserialize has to turn
   // that text back into a Color.
   info.AddValue("Alignment", this._alignment, typeof (WebPlannerAlignment));
   info.AddValue("BackColor", this._backColor.Name);
   info.AddValue("BackColorTo", this._backColorTo.Name);
   info.AddValue("Height", this._height);
   info.AddValue("ForeColor", this._foreColor.Name);
   info.AddValue("ForeColorHex", this._foreColorHex);
   info.AddValue("GradientDir", this._gradientDirection, typeof (GradientDirection));
   info.AddValue("LineColor", this._lineColor.Name);
   info.AddValue("LineColorHex", this._lineColorHex);
   info.AddValue("UpdateCaptions", this._updateCaptions);
   info.AddValue("Visible", this._visible);
   // Stored as the enum value without an explicit type; the reader gets it back with GetInt32.
   info.AddValue("Position", this._position);

   // Only the fonts of the three Style objects are written, which matches what the deserialization
   // constructor restores.
   FontSerializer.Serialize(info, _style, "Font");
   FontSerializer.Serialize(info, _groupStyle, "GroupFont");
   FontSerializer.Serialize(info, _subGroupStyle, "SubGroupFont");

   // The collections are stored as whole objects, so HeaderGroupCollection and its items must
   // themselves be serializable.
   info.AddValue("Groups", this._groups, typeof(HeaderGroupCollection));
   info.AddValue("SubGroups", this._subgroups, typeof(HeaderGroupCollection));

  }

  /// <summary>
  /// Disposes the three Style objects whose fonts this header exposes.
  /// </summary>
  ~PlannerHeader()
  {
    _style.Dispose();
    _groupStyle.Dispose();
    _subGroupStyle.Dispose();
  }



  /// <summary>
  /// Runs after an item has already been inserted or removed. When the owner is sited, as at design
  /// time, it announces a change of the whole control, with no member named, through
  /// IComponentChangeService so the designer marks it modified. OnHeaderChanged is raised whether
  /// or not a site exists.
  /// </summary>
  private void GroupsChanged(object sender, CollectionChangeEventArgs e)
  {
    IComponentChangeService csvc = null;

    if (_owner != null && _owner.Site != null)
    {
      csvc = (IComponentChangeService)_owner.Site.GetService(typeof(IComponentChangeService));
      if (csvc != null) csvc.OnComponentChanging(_owner, null);
    }
    
    // csvc is non-null only when OnComponentChanging was also called above, so the changing and
    // changed calls always come as a pair.
    if (csvc != null) csvc.OnComponentChanged(_owner, null, null, null);
    
    if (OnHeaderChanged != null)
      OnHeaderChanged(this, new System.EventArgs() );
  }

  /// <summary>
  /// Replaces the owner. The parameterless and deserialization constructors leave _owner null, so a
  /// header created through them reaches a designer only after this call.
  /// </summary>
  public void SetOwner(WebPlanner owner)
  {
    _owner = owner;
  }
  }

  #endregion

  #region HeaderGroup


  /// <summary>
  /// One cell of a header group row. It holds a caption, a name, a span count, its own gradient
  /// colors and a back-reference to the owning header. ICloneable returns a shallow copy.
  /// </summary>
  [Serializable()]
  [TypeConverter(typeof(BRIRENEX.WebPlanner.Design.HeaderGroupConverter))]
  [ToolboxItem(false)]
  public class HeaderGroup: ICloneable
  {
    private string _caption;
    private string _name;
    private PlannerHeader _owner;
    private int _span;
    private Color _backColor = ColorTranslator.FromHtml("#ECE9D8");
    private Color _backColorTo = Color.White;
    private GradientDirection _gradientDirection = GradientDirection.Vertical;

    /// <summary>
    /// Sets the defaults. _gradientDirection is assigned from its own property, which at this point
    /// returns the Vertical value set by the field initializer.
    /// </summary>
    public HeaderGroup()
    {
      _caption = String.Empty;
      _name = String.Empty;
      _span = 1;
      _backColor = ColorTranslator.FromHtml("#ECE9D8");
      _backColorTo = Color.White;
      _gradientDirection = this.GradientDirection;
    }

    /// <summary>
    /// Chains to the parameterless constructor for the defaults, then sets the name.
    /// </summary>
    public HeaderGroup(string name): this()
    {
      _name = name;
    }

    /// <summary>
    /// Does not chain to this(), so _caption and _name stay null and _span stays 0. Only the colors
    /// and the gradient get values, from the field initializers.
    /// </summary>
    public HeaderGroup(PlannerHeader owner)
    {
      _owner = owner;
    }
    
    /// <summary>
    /// Also does not chain to this(), so _name stays null. The colors and gradient come from the
    /// field initializers.
    /// </summary>
    public HeaderGroup(string caption, int span)
    {
      _caption = caption;
      _span = span;
    }

    public string Caption
    {
      get{return _caption; }
      set{_caption = value; }
    }

    public string Name
    {
      get{return _name; }
      set{_name = value; }
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [NotifyParentProperty(true)]
    [Category("Appearance")]
    [Description("The background color of the header.")]
    [DefaultValue(typeof(Color), "Control")]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColor
    {
      get{return _backColor;}
      set{_backColor = value;}
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The background color to which the header is transitioned when using a gradient.")]
    [NotifyParentProperty(true)]
    [DefaultValue(typeof(Color), "Window")]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColorTo
    {
      get { return _backColorTo; }
      set { _backColorTo = value; }
    }

    /// <summary>
    /// Gradient direction.
    /// </summary>
    [NotifyParentProperty(true)]
    [Category("Appearance")]
    [Description("The gradient direction of the header.")]
    [DefaultValue(GradientDirection.Vertical)]
    public GradientDirection GradientDirection
    {
      get{return _gradientDirection;}
      set{_gradientDirection = value;}
    }


    /// <summary>
    /// No range check: any int, including zero or negative, is stored as given.
    /// </summary>
    public int Span
    {
      get{return _span; }
      set{_span = value; }
    }


    /// <summary>
    /// Hidden from the property grid and from designer serialization. It is set either by the owner
    /// constructor or by assignment.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PlannerHeader Owner
    {
      get{return _owner;}
      set{_owner = value;}
    }
    
    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the clone shares the same Owner reference. The
    /// strings are immutable and Color is a value type, so the other fields do not link the copy to
    /// the original.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }

  }

  #endregion

  #region PlannerCompletion component


  /// <summary>
  /// Contains the settings for the task completion graph in WebPlanner.
  /// </summary>

  [Serializable()]
  [TypeConverter(typeof(BRIRENEX.WebPlanner.Design.PlannerCompletionConverter))]
  public class PlannerCompletion: ISerializable
  {
    /// <summary>
    /// Each field has a default from its initializer, which the parameterless constructor keeps.
    /// The designer DefaultValue attributes further down list different names for some of these
    /// colors.
    /// </summary>
    private Color _backColor = ColorTranslator.FromHtml("#ECE9D8");
    private Color _backColorLevelNormal = Color.LimeGreen;
    private Color _backColorLevelHigh = Color.Yellow;
    private Color _backColorLevelVeryHigh = Color.Orange;
    private Color _backColorLevelFull = Color.Red;
    private Color _borderColor = Color.Silver;
    private int _height = 25;
    private Color _foreColor = Color.Black;
    private Style _style = new Style();
    /// <summary>
    /// Percent thresholds. Each setter limits its own value to 0 through 100, but neither setter
    /// compares LevelHigh with LevelVeryHigh.
    /// </summary>
    private int _levelHigh = 70;
    private int _levelVeryHigh = 90;
    private int _margin = 4;
    private CompletionRange _range = CompletionRange.Full;
    /// <summary>
    /// The graph starts hidden, unlike the header, which starts visible.
    /// </summary>
    private bool _visible = false;

    private HeaderPosition _position = HeaderPosition.Top;
    
    /// <summary>
    /// All settings come from the field initializers. _owner stays null until SetOwner is called.
    /// </summary>
    public PlannerCompletion()
    {
    }

    /// <summary>
    /// The deserialization constructor.
    /// </summary>
    protected PlannerCompletion(SerializationInfo info, StreamingContext context)
    {
     // Reads back the keys that GetObjectData writes, under the same names. Colors go through
     // ColorSerializer and enums are read as int and cast.
     this._backColor = ColorSerializer.Deserialize(info, "BackColor");
     this._backColorLevelNormal = ColorSerializer.Deserialize(info, "BackColorLevelNormal");
     this._backColorLevelHigh = ColorSerializer.Deserialize(info, "BackColorLevelHigh");
     this._backColorLevelVeryHigh = ColorSerializer.Deserialize(info, "BackColorLevelVeryHigh");
     this._backColorLevelFull = ColorSerializer.Deserialize(info, "BackColorLevelFull");
     this._borderColor = ColorSerializer.Deserialize(info, "BorderColor");
     this._height = info.GetInt32("Height");
     this._foreColor = ColorSerializer.Deserialize(info, "ForeColor");
     this._levelHigh = info.GetInt32("LevelHigh");
     this._levelVeryHigh = info.GetInt32("LevelVeryHigh");
     this._margin = info.GetInt32("Margin");
     this._range = (CompletionRange) info.GetInt32("Range");     
     this._visible = info.GetBoolean("Visible");
     this._position = (HeaderPosition) info.GetInt32("Position");
     // Restores the font into the _style instance created by the field initializer before this
     // body runs.
     FontSerializer.Deserialize(info, _style, "Font");
    }
    
    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The background color of the completion graph.")]
    [DefaultValue(typeof(Color), "Control")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColor
    {
      get{return _backColor;}
      set{_backColor = value; }
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the completion graph when between 0% and LevelHigh.")]
    [DefaultValue(typeof(Color), "LimeGreen")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColorLevelNormal
    {
      get{return _backColorLevelNormal;}
      set{_backColorLevelNormal = value; }
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the completion graph when between LevelHigh and LevelVeryHigh.")]
    [DefaultValue(typeof(Color), "Green")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColorLevelHigh
    {
      get{return _backColorLevelHigh;}
      set{_backColorLevelHigh = value; }
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the completion graph when between LevelVeryHigh and 99%.")]
    [NotifyParentProperty(true)]
    [DefaultValue(typeof(Color), "Green")]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColorLevelVeryHigh
    {
      get{return _backColorLevelVeryHigh;}
      set{_backColorLevelVeryHigh = value; }
    }

    /// <summary>
    /// Background color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the completion graph when 100%.")]
    [DefaultValue(typeof(Color), "Green")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BackColorLevelFull
    {
      get{return _backColorLevelFull;}
      set{_backColorLevelFull = value; }
    }

    /// <summary>
    /// Border color.
    /// </summary>
    [Category("Appearance")]
    [Description("The border color of the completion graph.")]
    [DefaultValue(typeof(Color), "Silver")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color BorderColor
    {
      get{return _borderColor;}
      set{_borderColor = value;}
    }

    [Category("Appearance")]
    [Description("The font used for the text displayed in the header.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue(null)]
    [NotifyParentProperty(true)]
    public FontInfo Font
    {
      // Read-only property that returns _style's font for editing in place, as PlannerHeader.Font
      // does.
      get { return _style.Font; }
    }


    /// <summary>
    /// The header font color.
    /// </summary>
    [Category("Appearance")]
    [Description("The font color of the header.")]
    [DefaultValue(typeof(Color), "Black")]
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(WebColorConverter))]
    public Color ForeColor
    {
     get{return _foreColor;}
     set{_foreColor = value;}
    }

    /// <summary>
    /// Completion graph height.
    /// </summary>
    [Category("Appearance")]
    [Description("The height of the completion graph.")]
    [DefaultValue(25)]
    [NotifyParentProperty(true)]
    public int Height
    {
      get{return _height;}
      // Zero is accepted; a negative value throws and the stored height keeps its old value.
      set
      {
       if (value < 0) throw new ArgumentOutOfRangeException("Height", value, "Please specify a value >= zero.");
       _height = value;
      }
    }

    /// <summary>
    /// Percent value at which LevelHigh is reached.
    /// </summary>
    [Category("Appearance")]
    [Description("The percent value when LevelHigh is reached.")]
    [DefaultValue(70)]
    [NotifyParentProperty(true)]
    public int LevelHigh
    {
      get{return _levelHigh;}
      // Both ends are inclusive: 0 and 100 are stored, while -1 or 101 throws
      // ArgumentOutOfRangeException.
      set 
      {
        if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("LevelHigh", value, "Please specify a value between zero and 100.");
        _levelHigh = value;
      }
    }


    /// <summary>
    /// Percent value at which LevelVeryHigh is reached.
    /// </summary>
    [Category("Appearance")]
    [Description("The percent value when LevelVeryHigh is reached.")]
    [DefaultValue(90)]
    [NotifyParentProperty(true)]
    public int LevelVeryHigh
    {
      get{return _levelVeryHigh;}
      // Same inclusive 0 to 100 check as LevelHigh, independent of LevelHigh's value.
      set 
      {
        if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("LevelVeryHigh", value, "Please specify a value between zero and 100.");
        _levelVeryHigh = value;
      }
    }

    /// <summary>
    /// Completion margin
    /// </summary>
    [Category("Appearance")]
    [Description("The completion graph margin.")]
    [DefaultValue(4)]
    [NotifyParentProperty(true)]
    public int Margin
    {
      // No range check, unlike Height and the level properties.
      get{return _margin;}
      set{_margin = value;}
    }


    /// <summary>
    /// Completion range
    /// </summary>
    [Category("Appereance")]
    [Description("Indicates if the completion value is calculated using only active time span or full time axis span.")]
    [DefaultValue(CompletionRange.Full)]
    [NotifyParentProperty(true)]
    public CompletionRange Range
    {
      get{return _range;}
      set{_range = value; }
    }

    [Category("Appereance")]
    [Description("Indicates where the header should be displayed.")]
    [DefaultValue(HeaderPosition.Top)]
    [NotifyParentProperty(true)]
    public HeaderPosition Position
    {
     get{return _position;}
     set{_position = value;}
    }

    [Category("Behavior")]
    [Description("Indicates whether the Completion is visible.")]
    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    public bool Visible
    {
      get{return _visible;}
      set{_visible = value;}
    }
    
    /// <summary>
    /// The GetObjectData implementation.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Mirrors the keys the deserialization constructor reads. Colors are written by Name, so
      // ColorSerializer.Deserialize has to convert that text back into a Color.
      info.AddValue("BackColor", this._backColor.Name);
      info.AddValue("BackColorLevelNormal", this._backColorLevelNormal.Name);
      info.AddValue("BackColorLevelHigh", this._backColorLevelHigh.Name);
      info.AddValue("BackColorLevelVeryHigh", this._backColorLevelVeryHigh.Name);
      info.AddValue("BackColorLevelFull", this._backColorLevelFull.Name);
      info.AddValue("BorderColor", this._borderColor.Name);
      info.AddValue("Height", this._height);
      info.AddValue("ForeColor", this._foreColor.Name);
      info.AddValue("LevelHigh", this._levelHigh);
      info.AddValue("LevelVeryHigh", this._levelVeryHigh);
      info.AddValue("Margin", this._margin);
      info.AddValue("Range", this._range);
      info.AddValue("Visible", this._visible);
      info.AddValue("Position", this._position);
      // Only the font of _style is written, which matches what the deserialization constructor
      // restores.
      FontSerializer.Serialize(info, _style, "Font");


    }

    /// <summary>
    /// Disposes the Style object that holds the graph font.
    /// </summary>
    ~PlannerCompletion()
    {
      _style.Dispose();
    }
    
    /// <summary>
    /// Makes the same paired designer change notification as PlannerHeader.GroupsChanged, with the
    /// control as the changed component, but raises no event of its own. It does nothing while the
    /// owner is null or has no site.
    /// </summary>
    private void GroupsChanged(object sender, CollectionChangeEventArgs e)
    {
      IComponentChangeService csvc = null;

      if (_owner != null && _owner.Site != null)
      {
        csvc = (IComponentChangeService)_owner.Site.GetService(typeof(IComponentChangeService));
        if (csvc != null) csvc.OnComponentChanging(_owner, null);
      }
    
      if (csvc != null) csvc.OnComponentChanged(_owner, null, null, null);
    }

    private WebPlanner _owner = null;

    /// <summary>
    /// Replaces the owner that GroupsChanged uses to reach the designer site.
    /// </summary>
    public void SetOwner(WebPlanner owner)
    {
      _owner = owner;
    }

  }

  #endregion
}
