/*
 * Holds seven yes/no permissions that say which event operations an admin may perform on the
 * planner. Each flag is a plain field behind a property marked for the designer. The type does its
 * own serialization: the protected constructor and GetObjectData read and write the same seven
 * named entries, so the two must be kept in step.
 */
namespace BRIRENEX.WebPlanner
{
  using System;
  using System.ComponentModel;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Runtime.Serialization;

  [Serializable]
  [TypeConverterAttribute(typeof(BRIRENEX.WebPlanner.Design.PlannerAdminRightsConverter))]
  public class PlannerAdminRights : ISerializable
  {
    /// <summary>
    /// All flags start false, matching DefaultValue(false) on each property, so a newly built
    /// instance grants no right at all.
    /// </summary>
    private bool _edit = false;
    private bool _moveTime = false;
    private bool _movePosition = false;
    private bool _size = false;
    private bool _delete = false;
    private bool _insert = false;
    private bool _select = false;

    public PlannerAdminRights()
    {
    }

    /// <summary>
    /// Deserialization constructor; each flag is fetched by key name, so the keys must match those
    /// written in GetObjectData, and a missing key makes GetBoolean throw a SerializationException.
    /// </summary>
    protected PlannerAdminRights(SerializationInfo info, StreamingContext context)
    {
      _edit = info.GetBoolean("Edit");
      _moveTime = info.GetBoolean("MoveTime");
      _movePosition = info.GetBoolean("MovePosition");
      _size = info.GetBoolean("Size");
      _delete = info.GetBoolean("Delete");
      _insert = info.GetBoolean("Insert");
      _select = info.GetBoolean("Select");
    }

    /// <summary>
    /// NotifyParentProperty(true) makes a change to this flag in the property grid count as a
    /// change to the owning property, so the parent gets refreshed and persisted.
    /// </summary>
    [NotifyParentProperty(true)]
    [DefaultValue(false)]
    [Description("Indicates whether the admin has rights to Edit events on the WebPlanner.")]
    public bool Edit
    {
      get{ return _edit;}
      set{ _edit = value; }
    }

    [NotifyParentProperty(true)]
    [DefaultValue(false)]
    [Description("Indicates whether the admin has rights to change the time of events on the WebPlanner.")]
    public bool MoveTime
    {
      get{return _moveTime;}
      set{_moveTime = value;}
    }

    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    [Description("Indicates whether the admin has rights to change the position of events on the WebPlanner.")]
    public bool MovePosition
    {
      get{return _movePosition;}
      set{_movePosition = value; }
    }

    [Description("Indicates whether the admin has rights to change the size of events on the WebPlanner.")]
    [NotifyParentProperty(true)]
    [DefaultValue(false)]
    public bool Size
    {
      get{return _size;}
      set{_size = value;}
    }

    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    [Description("Indicates whether the admin has rights to delete events on the WebPlanner.")]
    public bool Delete
    {
      get{return _delete;}
      set{_delete = value;}
    }

    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    [Description("Indicates whether the admin has rights to insert events on the WebPlanner.")]
    public bool Insert
    {
      get{return _insert;}
      set{_insert = value;}
    }

    [Description("Indicates whether the admin has rights to select events on the WebPlanner.")]
    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    public bool Select
    {
      get{return _select;}
      set{_select = value;}
    }

    /// <summary>
    /// Writes the seven flags under the names the constructor reads. Insert and Delete are written
    /// in a different order from how they are read, which does no harm because values are looked up
    /// by name. Renaming a key would stop previously serialized data from loading.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Edit", _edit);
      info.AddValue("MoveTime", _moveTime);
      info.AddValue("MovePosition", _movePosition);
      info.AddValue("Size", _size);
      info.AddValue("Insert", _insert);
      info.AddValue("Delete", _delete);
      info.AddValue("Select", _select);
    }
  }
}
