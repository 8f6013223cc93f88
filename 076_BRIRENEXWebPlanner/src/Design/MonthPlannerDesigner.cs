namespace BRIRENEX.WebPlanner.Design
{
  using System;
  using System.ComponentModel.Design;
  using System.Web.UI.WebControls;
  using System.Data;
  using System.Diagnostics;
  using System.Reflection;
  using System.Resources;
  using System.ComponentModel;
  using System.Web.UI;
  using System.Web.UI.Design;
  using System.Web.UI.Design.WebControls;
  using System.Collections;
  using System.Text;
  using System.Windows.Forms;

  /// <summary>
  /// The action list adds no items of its own; it is only appended to the designer's lists.
  /// </summary>
  public class MonthPlannerDesignerActionList : DesignerActionList
  {
    MonthPlannerDesigner _controlDesigner;

    public MonthPlannerDesignerActionList(IComponent component, MonthPlannerDesigner MonthPlannerDesigner) :
    base(component)
    {
      AutoShow = true;
      _controlDesigner = MonthPlannerDesigner;
    }

    private MonthPlanner MonthPlanner
    {
      get
      {
        return (MonthPlanner)Component;
      }
    }

    public override DesignerActionItemCollection GetSortedActionItems()
    {
      return new DesignerActionItemCollection();
    }

    private void SetProperty(string propertyName, object value)
    {
      System.ComponentModel.PropertyDescriptor prop = System.ComponentModel.TypeDescriptor.GetProperties(MonthPlanner)[propertyName];
      prop.SetValue(MonthPlanner, value);
    }

    private string GetCategory(object source, string propertyName)
    {
      PropertyInfo pi = source.GetType().GetProperty(propertyName);
      // Reads the first attribute by index, so a property without a CategoryAttribute throws
      // instead of reaching the null check.
      CategoryAttribute pa = (CategoryAttribute)pi.GetCustomAttributes(typeof(CategoryAttribute), false)[0];
      if (pa == null) return null; else return pa.Category;
    }

    private string GetDescription(object source, string propertyName)
    {
      PropertyInfo pi = source.GetType().GetProperty(propertyName);
      // A property without a DescriptionAttribute throws here, as in GetCategory.
      DescriptionAttribute pa = (DescriptionAttribute)pi.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];
      if (pa == null) return null; else return pa.Description;
    }
  }
  /// <summary>
  /// Designer class for Month-Planner
  /// Deriving from DataBoundControlDesigner ensures that the "Common Tasks" is available
  /// for the WebPlanner component at design-time.
  /// It also ensures that the data binding properties and the Templates are available for
  /// edit at design-time
  /// Last but not least the data-binding devlopment helpers of the DataBoundControlDesigner class
  /// are inheritted
  /// </summary>
  public class MonthPlannerDesigner : DataBoundControlDesigner, IDataSourceProvider 
  {
   private TemplateGroup internalGroup1 = null;

   #region Templates

   private const string templateGroupName1 = "Event Templates";

   private const string templateDefinitionName1 = "EventTemplate";
   private const string templateDefinitionName2 = "EditEventTemplate";

   private TemplateGroupCollection groups;

    /// <summary>
    /// Adds the group "Event Templates" to all available templates
    /// </summary>
    /// <returns></returns>
    public override System.Web.UI.Design.TemplateGroupCollection TemplateGroups 
    { 
      get
      { 
        // The groups are built once and cached, so the template group is added only once.
        if(groups == null)
        {
          // Get base groups.
          groups = base.TemplateGroups;   

          if (internalGroup1 == null) 
          {
              MonthPlanner template = (MonthPlanner)Component;

            internalGroup1 = new TemplateGroup(templateGroupName1, template.ControlStyle);

            // Both templates bind to MonthPlanner properties of the same names and support data
            // binding in the designer.
            TemplateDefinition td1 = new TemplateDefinition(this, templateDefinitionName1, template, templateDefinitionName1, template.ControlStyle);
            TemplateDefinition td2 = new TemplateDefinition(this, templateDefinitionName2, template, templateDefinitionName2, template.ControlStyle);
            
            td1.SupportsDataBinding = true;
            td2.SupportsDataBinding = true;

            internalGroup1.AddTemplateDefinition(td1);
            internalGroup1.AddTemplateDefinition(td2);
          }

          // Add the group to the base list.
          groups.Add(internalGroup1);       
        }
       
        return groups;
      }
    }
    #endregion

    #region IDataSourceProvider iplementation
    object IDataSourceProvider.GetSelectedDataSource()
    {
      object result = null;

      // Design-time data comes from the "DataSource" binding expression; with no binding the
      // result is null.
      DataBinding db = DataBindings["DataSource"];
      if (db != null)
      {
        result = DesignTimeData.GetSelectedDataSource(Component, db.Expression);
      }

      return result;
    }
    IEnumerable IDataSourceProvider.GetResolvedSelectedDataSource()
    {
      IEnumerable result = null;

      DataBinding db = DataBindings["DataSource"];
      if (db != null)
      {
        result = DesignTimeData.GetSelectedDataSource(Component, db.Expression, DataMember);
      }

      return result;
    }
    #endregion

    #region ITemplateContainerDataBoundProvider implementation
    /// <summary>
    /// Templates bind against the DataItem property of their container.
    /// </summary>
    public string GetTemplateContainerDataItemProperty(string templateName)
    {
      return "DataItem";
    }

    public IEnumerable GetTemplateContainerDataSource(string templateName)
    {
      return ((IDataSourceProvider)this).GetResolvedSelectedDataSource();
    }
    #endregion

    /// <summary>
    /// To avoid an 'up' or 'down' arrow to be shown when a Template is in edit mode
    /// </summary>
    public override bool AllowResize
    {
      get
      {
        // Resizing is turned off while a template is being edited.
        return !InTemplateMode;
      }
    }

    /// <summary>
    /// Determines the field to be used as unique ID
    /// </summary>
    public string DataKeyField 
    {
      get
      {
        return ((MonthPlanner)Component).KeyField;
      }
      set
      {
        ((MonthPlanner)Component).KeyField = value;
      }
    }

    /// <summary>
    ///Determines if there are partial lists of data to be retrieved. <see cref="MonthPlanner"/>
    /// </summary>
    public string DataMember
    {
      get
      {
        return ((MonthPlanner)Component).DataMember;
      }
      set
      {
        ((MonthPlanner)Component).DataMember = value;
      }
    }

    /// <summary>
    /// Determines the source control (e.g. DataSet, Datatable, etc) <see cref="MonthPlanner"/>
    /// </summary>
    public string DataSource
    {
      get
      {
        DataBinding db = DataBindings["DataSource"];
        if (db != null)
        {
          return db.Expression;
        }
        return string.Empty;
      }
      set
      {
        // Null or empty removes the binding; otherwise the existing binding is updated or a new
        // one is created, then registered.
        if ((value == null) || (value.Length == 0))
        {
          DataBindings.Remove("DataSource");
        }
        else
        {
          DataBinding db = DataBindings["DataSource"];
          if (db == null)
          {
            db = new DataBinding("DataSource", typeof(object), value);
          }
          else
          {
            db.Expression = value;
          }
          DataBindings.Add(db);
        }
      }
    }
    /// <summary>
    /// List of actions available in the designer
    /// </summary>
    public override DesignerActionListCollection ActionLists
    {
      get
      {
        DesignerActionListCollection result = base.ActionLists;
        DesignerActionList item1 = new MonthPlannerDesignerActionList(Component, this);
        result.Add(item1);
        return result;
      }
    }

    /// <summary>
    /// Changes the value of a property
    /// </summary>
    public void BeginUpdate(string Property)
    {
      System.ComponentModel.PropertyDescriptor prop = System.ComponentModel.TypeDescriptor.GetProperties(typeof(MonthPlanner))[Property];
      RaiseComponentChanging(prop);
    }
    /// <summary>
    /// Changes the value of a property
    /// </summary>
    public void EndUpdate(string Property, object oldValue, object newValue)
    {
      System.ComponentModel.PropertyDescriptor prop = System.ComponentModel.TypeDescriptor.GetProperties(typeof(MonthPlanner))[Property];
      RaiseComponentChanged(prop, oldValue, newValue);
    }

    #region IDataBoundDesignTimeHtmlDataProvider implementation
    public string DataStore
    {
      get
      {
        DataBinding db = DataBindings["DataStore"];
        if (db != null) return db.Expression;
        else return string.Empty;
      }
      set
      {
        // "(none)" is the value shown for no data store and is treated like an empty value.
        if ((value == null) || (value.Length == 0) || 
          (value.Equals("(none)")))
          DataBindings.Remove("DataStore");
        else
        {
          DataBinding db = DataBindings["DataStore"];
          if (db == null) db = new DataBinding("DataStore", typeof(object), value);
          else db.Expression = value;
          DataBindings.Add(db);
        }
      }
    }

    [Obsolete]
    public override bool DesignTimeHtmlRequiresLoadComplete
    {
      get
      {
        // Design-time rendering waits for loading to finish only when a data store is bound.
        return (DataStore.Length > 0);
      }
    }

    /// <summary>Gets HTML based on the current control properties.</summary>
    /// <returns>The HTML text that is used to display a control in a visual 
    /// design surface during design time.</returns>
    public override string GetDesignTimeHtml()
    {
      MonthPlanner monthPlanner = (MonthPlanner)Component;
      string html = null;
      try
      {
        // Binding first lets the design view show data; any failure is shown as error HTML instead
        // of breaking the designer.
        monthPlanner.DataBind();

        html = base.GetDesignTimeHtml();
      }
      catch (Exception e)
      {
        html = GetErrorDesignTimeHtml(e);
      }
      return html;
    }

    /// <summary>
    /// Gets error HTML for displaying any exceptions within a blank 
    ///  string (""), a basic TextBox control, or a PlaceHolder control.
    /// </summary>
    protected override string GetErrorDesignTimeHtml(Exception e)
    {
      StringBuilder sb = new StringBuilder(1024);
      sb.Append("<font color='#FF0000' face='Arial'><b>An error occurred while rendering the MonthPlanner.</b></font>");
      sb.Append("<br/><br/>");
      sb.Append("Online support for this product is available via <a href='http://www.vendor.example'>http://www.vendor.example</a>");
      sb.Append("<br/><br/>");
      sb.Append("Exception message: <b>" + e.Message + "</b>");
      sb.Append("<br/><br/>");
      // StackTrace can be null for an exception that was never thrown.
      sb.Append("Exception stack trace: <br/>" + e.StackTrace.Replace(Environment.NewLine, "<br/>"));

      return CreatePlaceHolderDesignTimeHtml(sb.ToString());
    }

    /// <summary>
    /// Configures the WebPlanner component for design-time usage
    /// </summary>
    public override void Initialize(IComponent Component)
    {
      // Only MonthPlanner components are accepted; Site.Name also needs a sited component.
      if (!(Component is MonthPlanner))
      {
        if (Component == null)
          throw new ArgumentException("Component must be a MonthPlanner", "null");
        else
          throw new ArgumentException(string.Format("Component must be a MonthPlanner but component '{0}' is of type {1}.", Component.Site.Name, Component.GetType()));
      }

      base.Initialize(Component);

      // Set template editing view
      SetViewFlags(ViewFlags.TemplateEditing, true);
    }

    /// <summary>
    /// Provides properties and datamembers for data binding
    /// </summary>
    protected override void PreFilterProperties(IDictionary properties)
    {
      base.PreFilterProperties(properties);
      try
      {
        PropertyDescriptor prop = (PropertyDescriptor)properties["DataStore"];
        Debug.Assert(prop != null, "Could not find 'DataStore' property for MonthPlanner.");

        System.ComponentModel.AttributeCollection attributes = prop.Attributes;
        // The attributes are copied with a DataStoreConverter added, so the property grid offers a
        // list of data stores.
        Attribute[] newAttributes = new Attribute[attributes.Count + 1];
        attributes.CopyTo(newAttributes, 0);
        newAttributes[attributes.Count] = new TypeConverterAttribute(typeof(DataStoreConverter));

        prop = TypeDescriptor.CreateProperty(GetType(), "DataStore", typeof(string), newAttributes);
        properties["DataStore"] = prop;

      }
      catch (Exception e)
      {
        // Errors are shown to the designer user and the base properties are kept.
        MessageBox.Show(e.Message);
      }
    }
    #endregion
  }
}
