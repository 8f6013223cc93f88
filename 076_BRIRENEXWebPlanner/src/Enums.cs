/*
 * Option sets used by the planner's properties and interfaces, for example TimeBoundaries for
 * IPlanner.GetEventTime and SetEventTime, and Features for HasFeature. Every member has an
 * explicit number, so values stay the same if members are reordered or new ones are inserted
 * between them.
 */
namespace BRIRENEX.WebPlanner
{
  public enum BrowserType
  {
    Unknown = 0,
    IE = 1,
    Opera = 2,
  }

  public enum CaptionHintContent
  {
    None = 0,
    Caption = 1,
    CaptionAndNotes = 2,
    CaptionHint = 3,
  }

  public enum CaptionType
  {
    None = 0,
    Time = 1,
    Text = 2,
    TimeText = 3,
  }

  public enum CompletionRange
  {
    Full = 0,
    Active = 1,
  }

  public enum DayMapType
  {
    MultiDay = 0,
    MultiDayResource = 1,
    MultiResourceDay = 2,
    MultiResource = 3,
  }

  public enum DetailEditTypes
  {
    Create = 0,
    Edit = 1,
    View = 2,
  }

  public enum EditMode
  {
    EditOrNotesClick = 0,
    EditClick = 1,
  }

  /// <summary>
  /// None is 6, the last value, rather than 0 as in CaptionHintContent and CaptionType, so
  /// default(EditType) is Custom.
  /// </summary>
  public enum EditType
  {
    Custom = 0,
    InPlace = 1,
    Popup = 2,
    DetailEdit = 3,
    DetailEditEmbedded = 4,
    Template = 5,
    None = 6,
  }

  public enum EventOrigin
  {
    Application = 0,
    DataStore = 1,
  }

  public enum Features
  {
    CalculateEventTimes = 0,
    CalculateEventPrecision = 1,
    Positions = 2,
    SideBar = 3,
  }

  public enum FormPosition
  {
    Center = 0,
    AtItem = 1,
    Custom = 2,
  }

  public enum GradientDirection
  {
    Vertical = 0,
    Horizontal = 1,
  }

  public enum HeaderPosition
  {
    Top = 0,
    Bottom = 1,
    Both = 2,
  }

  public enum HourFormatType
  {
    Hours24 = 0,
    Hours12 = 1,
    AMPM0 = 2,
    AMPM1 = 3,
    AMPMOnce = 4,
  }

  /// <summary>
  /// None is 5, so an unset RecurrencyFrequency is Hourly, not None.
  /// </summary>
  public enum RecurrencyFrequency
  {
    Hourly = 0,
    Daily = 1,
    Weekly = 2,
    Monthly = 3,
    Yearly = 4,
    None = 5,
  }

  public enum SelectMode
  {
    SingleSelectAutoCreate = 0,
    SingleSelect = 1,
    MultiSelect = 2,
    MultiSelectAutoCreate = 3,
  }

  public enum ShowViewTargetOptions
  {
    Never = 0,
    NotesClick = 1,
    ReadOnly = 2,
  }

  public enum SideBarPosition
  {
    Left = 0,
    LeftRight = 1,
    Right = 2,
    Top = 3,
    TopBottom = 4,
    Bottom = 5,
  }

  /// <summary>
  /// End is 0, so an unset TimeBoundaries selects End.
  /// </summary>
  public enum TimeBoundaries
  {
    End = 0,
    Start = 1,
  }
}
