/*
 * Pairs a user ID and an admin flag with a nested PlannerAdminRights object. It serializes all
 * three by name, and the rights object is written and read through its own serialization.
 */
namespace BRIRENEX.WebPlanner
{
  using System;
  using System.ComponentModel;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Runtime.Serialization;

  /// <summary>
  /// A List of users which are permitted to manage events in the WebPlanner.
  /// </summary>
  [Serializable]
  [TypeConverterAttribute(typeof(BRIRENEX.WebPlanner.Design.PlannerUserConverter))]
  public class PlannerUser : ISerializable
  {
    private PlannerAdminRights _adminRights;
    private string _id = "";
    private bool _admin = false;


    /// <summary>
    /// The default constructor creates an empty rights object, so AdminRights is non-null. The
    /// setter still accepts null.
    /// </summary>
    public PlannerUser()
    {
      _adminRights = new PlannerAdminRights();
    }

    /// <summary>
    /// AdminRights comes back as a nested object, rebuilt through PlannerAdminRights' own
    /// deserialization constructor.
    /// </summary>
    protected PlannerUser(SerializationInfo info, StreamingContext context)
    {
      _id = info.GetString("ID");
      _admin = info.GetBoolean("Admin");
      _adminRights = (PlannerAdminRights)info.GetValue("AdminRights", typeof(PlannerAdminRights));
    }

    [NotifyParentProperty(true)]
    [DefaultValue(true)]
    [Description("Sets the user ID in the WebPlanner.")]
    public string UserID
    {
      get{ return _id;}
      set{ _id = value; }
    }

    [Description("Indicates whether the user has Admin Rights on the WebPlanner.")]
    [NotifyParentProperty(true)]
    [DefaultValue(false)]
    public bool Admin
    {
      get{return _admin;}
      set{_admin = value;}
    }

    /// <summary>
    /// Content visibility and InnerProperty persistence make the designer write the individual
    /// flags of the nested object as an inner element, rather than treating it as a single value.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [NotifyParentProperty(true)]
    [Category("Behavior")]
    [Description("The admin rights of the admin for the WebPlanner.")]
    public PlannerAdminRights AdminRights 
    {
      get{ return _adminRights;}
      set{ _adminRights = value;}
    }

    /// <summary>
    /// The key names must match those read in the deserialization constructor.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("ID", _id);
      info.AddValue("Admin", _admin);
      info.AddValue("AdminRights", _adminRights);
    }
  }
}
