/*
 * Supplies design-time behaviour for the WebPlanner control. It adds an "Event Templates" group
 * holding EventTemplate and EditEventTemplate, three menu verbs and an action list. It also adds
 * string properties (DataSource, Controller, DataStore) that are kept as data binding expressions
 * on the control rather than as object references. PreFilterProperties swaps the control's
 * Controller and DataStore entries in the property grid for the designer's own string properties,
 * so edits run the setters here. GetDesignTimeHtml makes sure a position exists, binds the
 * planner, resolves the controller from its binding, and shows an error placeholder on any
 * exception.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace BRIRENEX.WebPlanner.Design {
    public class WebPlannerDesigner : System.Web.UI.Design.WebControls.DataBoundControlDesigner, System.Web.UI.Design.IDataSourceProvider{
        private const string templateGroupName1 = "Event Templates";
        private const string templateDefinitionName1 = "EventTemplate";
        private const string templateDefinitionName2 = "EditEventTemplate";
        /// <summary>
        /// Created once in the constructor; Verbs wraps these same three verbs in a new collection
        /// on each read.
        /// </summary>
        private DesignerVerb[] designerVerbs;
        /// <summary>
        /// Cached result of TemplateGroups; it stays null until the first read.
        /// </summary>
        private TemplateGroupCollection groups;

        private TemplateGroup internalGroup1 = null;

        public WebPlannerDesigner() {

          designerVerbs = new DesignerVerb[3];

          designerVerbs[0] = new DesignerVerb("Apply default event colors",
             new EventHandler(OnApplyDefaultEvent));

          designerVerbs[1] = new DesignerVerb("Save to Gallery...",
             new EventHandler(OnGallerySave));

          designerVerbs[2] = new DesignerVerb("Load from Gallery...",
             new EventHandler(OnGalleryLoad));
        }


        /// <summary>
        /// Builds the collection on first read only: the base groups plus one group holding both
        /// event templates. Data binding is enabled on both templates so their expressions can be
        /// edited against the data item. Later reads return the cached collection.
        /// </summary>
        public override TemplateGroupCollection TemplateGroups{
          get{
            if (groups == null){
              groups = base.TemplateGroups;
              if (internalGroup1 == null){
                WebPlanner item = (WebPlanner)this.Component;

                internalGroup1 = new TemplateGroup(templateGroupName1, item.ControlStyle);
                TemplateDefinition t1 = new TemplateDefinition(this, templateDefinitionName1, item,
                  templateDefinitionName1, item.ControlStyle);

                TemplateDefinition t2 = new TemplateDefinition(this, templateDefinitionName2, item,
                  templateDefinitionName2, item.ControlStyle);

                t1.SupportsDataBinding = true;
                t2.SupportsDataBinding = true;


                internalGroup1.AddTemplateDefinition(t1);
                internalGroup1.AddTemplateDefinition(t2);
              }
              groups.Add(internalGroup1);
            }
            return groups;
          }
        }

        /// <summary>
        /// Resolves the expression stored in the DataSource binding through DesignTimeData; with no
        /// binding it returns null.
        /// </summary>
        object IDataSourceProvider.GetSelectedDataSource(){
          object dataSource = null;
          DataBinding binding1 = DataBindings["DataSource"];
          if (binding1 != null){
            dataSource = DesignTimeData.GetSelectedDataSource(Component, binding1.Expression);
          }
          return dataSource;
        }

        System.Collections.IEnumerable IDataSourceProvider.GetResolvedSelectedDataSource(){
          System.Collections.IEnumerable dataSource = null;
          DataBinding binding1 = DataBindings["DataSource"];
          if (binding1 != null){
            // Unlike GetSelectedDataSource, this also passes DataMember, so the result is the
            // enumerable member of the selected source; GetTemplateContainerDataSource hands that
            // to the template editor.
            dataSource = DesignTimeData.GetSelectedDataSource(Component, binding1.Expression, DataMember);
          }
          return dataSource;
        }


        public override bool AllowResize{
          // Resizing the control is blocked while a template is being edited.
          get{ return !(InTemplateMode); }
        }


        /// <summary>
        /// Both templates' containers expose their bound row as DataItem, so templateName is not
        /// consulted.
        /// </summary>
        public string GetTemplateContainerDataItemProperty(string templateName){
          return "DataItem";
        }

 
        public System.Collections.IEnumerable GetTemplateContainerDataSource(string templateName){
          return ((IDataSourceProvider)this).GetResolvedSelectedDataSource();
        }



        /// <summary>
        /// Exposes the control's KeyField under the name DataKeyField; reads and writes go straight
        /// to the component.
        /// </summary>
        public string DataKeyField{
          get{
            return ((WebPlanner)Component).KeyField;
          }
          set{
            ((WebPlanner)Component).KeyField = value;
          }
        }

        public string DataMember{
          get{
            return ((WebPlanner)Component).DataMember;
          }
          set{
            ((WebPlanner)Component).DataMember = value;
          }
        }


        /// <summary>
        /// Stored as a binding expression, not as an object: the getter returns that expression, or
        /// an empty string when no binding exists.
        /// </summary>
        public string DataSource{
          get{            
            DataBinding binding1 = DataBindings["DataSource"];
            if (binding1 != null)
              return binding1.Expression;
            else
              return String.Empty;
          }
          set{
            // A null or empty value removes the binding. Otherwise the existing binding's
            // expression is replaced, or a new binding is created, and Add registers it under the
            // DataSource name.
            if ((value == null) || (value.Length == 0)){
              DataBindings.Remove("DataSource");
            }
            else{
              DataBinding binding1 = DataBindings["DataSource"];
              if (binding1 == null){
                binding1 = new DataBinding("DataSource", typeof(Object), value);
              }else{
                binding1.Expression = value;
              }
              DataBindings.Add(binding1);
            }
          }
        }


        public override DesignerActionListCollection ActionLists{
          get{
            // A new WebPlannerDesignerActionList is added to the base collection on every read.
            DesignerActionListCollection actionLists = base.ActionLists;
            DesignerActionList item = new WebPlannerDesignerActionList(Component, this);
            actionLists.Add(item);

            return actionLists;
          }
        }

        /// <summary>
        /// Call BeginUpdate with a WebPlanner property name before changing that property, and
        /// EndUpdate with the old and new values afterwards, so the host sees a ComponentChanging
        /// and ComponentChanged pair for it.
        /// </summary>
        public void BeginUpdate( string Property ){
          PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(WebPlanner))[Property];
          RaiseComponentChanging( prop );
        }

        public void EndUpdate( string Property, object oldValue, object newValue ){
          PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(WebPlanner))[Property];
          RaiseComponentChanged( prop, oldValue, newValue );
        }

        public string Controller
        {
            // Reading the property also pushes the named controller onto the planner through
            // SetController, so a read has a side effect; with no binding it passes an empty name.
            get {
                string property = string.Empty;
                System.Web.UI.DataBinding binding1 = this.DataBindings["Controller"];
                if (binding1 != null)
                    property = binding1.Expression;

                SetController(property);
                return property;
            }
            set {
                // "(none)" is treated like an empty value and clears the binding; SetController
                // still runs with the raw value afterwards, even when clearing.
                if ((value == null) || (value.Length == 0) || value.Equals("(none)"))
                    this.DataBindings.Remove("Controller");
                else {
                    System.Web.UI.DataBinding binding1 = this.DataBindings["Controller"];
                    if (binding1 == null)
                        binding1 = new System.Web.UI.DataBinding("Controller", typeof(object), value);
                    else
                        binding1.Expression = value;

                    this.DataBindings.Add(binding1);
                }

                SetController(value);
            }
        }

        /// <summary>
        /// Looks the name up through planner.GetController and assigns only a non-null result, so a
        /// null name, or one that finds nothing, leaves the planner's current controller in place.
        /// </summary>
        private void SetController(string controllerName)
        {
            if (controllerName != null)
            {
                WebPlanner planner = (WebPlanner)Component;
                IController controller = planner.GetController(controllerName);
                if (controller != null)
                    planner.Controller = controller;
            }
        }

        /// <summary>
        /// Uses the same binding-expression storage as Controller, with "(none)" clearing it, but
        /// unlike Controller it never touches the planner.
        /// </summary>
        public string DataStore {
            get {
                System.Web.UI.DataBinding binding1 = this.DataBindings["DataStore"];
                if (binding1 != null)
                    return binding1.Expression;
                else
                    return string.Empty;
            }
            set {
                if ((value == null) || (value.Length == 0) || value.Equals("(none)"))
                    this.DataBindings.Remove("DataStore");
                else {
                    System.Web.UI.DataBinding binding1 = this.DataBindings["DataStore"];
                    if (binding1 == null)
                        binding1 = new System.Web.UI.DataBinding("DataStore", typeof(object), value);
                    else
                        binding1.Expression = value;

                    this.DataBindings.Add(binding1);
                }
            }
        }


#pragma warning disable 809  // warning CS0809: Obsolete member 'WebPlannerDesigner.DesignTimeHtmlRequiresLoadComplete' overrides non-obsolete member 'System.Web.UI.Design.TemplatedControlDesigner.DesignTimeHtmlRequiresLoadComplete'
        [Obsolete()]
        public override bool DesignTimeHtmlRequiresLoadComplete  {
            get {
                // Requests load-complete rendering only when a data store or controller binding is
                // set; reading Controller here also applies it to the planner.
                return (DataStore.Length > 0 || Controller.Length > 0);
            }
        }
#pragma warning restore 809        

        public override DesignerVerbCollection Verbs {
          get{
            return new DesignerVerbCollection( designerVerbs );
          }
        }


        public override string GetDesignTimeHtml()
        {
            WebPlanner planner = (WebPlanner)this.Component;
            string str = null;

            // When the collection is empty, one uniquely named Position is added before binding,
            // so the design view always has at least one position to render.
            if (planner.Positions.Count == 0)
            {
                Position p = new Position();
                p.Name = planner.Positions.GetUniqueName();
                planner.Positions.Add(p);
            }
            try
            {
                planner.DataBind();

                System.Web.UI.DataBinding controllerBinding = this.DataBindings["Controller"];
                // A controller bound only by expression is resolved here if the planner has none
                // yet, before the base class renders.
                if (planner.Controller == null && controllerBinding != null)
                    SetController(controllerBinding.Expression);

                str = base.GetDesignTimeHtml();
            }
            catch (Exception e)
            {
                // Any failure in binding or rendering becomes the error placeholder instead of
                // propagating to the host.
                str = GetErrorDesignTimeHtml(e);
            }
            return str;
        }

        protected override string GetErrorDesignTimeHtml(Exception e)
        {            
            // Line breaks in the stack trace become <br/> so each frame shows on its own line in
            // the placeholder; the message and trace text are inserted as given.
            StringBuilder b = new StringBuilder(1024);
            b.Append("<font color='#FF0000' face='Arial'><b>An error occurred while rendering the WebPlanner.</b></font>");
            b.Append("<br/><br/>");
            b.Append("Online support for this product is available via <a href='http://www.support.example'>http://www.support.example</a>");
            b.Append("<br/><br/>");
            b.Append("Exception message: <b>" + e.Message + "</b>");
            b.Append("<br/><br/>");
            b.Append("Exception stack trace: <br/>" + e.StackTrace.Replace(Environment.NewLine, "<br/>"));
           
            return CreatePlaceHolderDesignTimeHtml(b.ToString());
        }

        public override void Initialize(IComponent Component)
        {
          if (Component is WebPlanner)
          {
            base.Initialize(Component);
            // Template editing is turned on for the view after base initialization; any component
            // that is not a WebPlanner is rejected with ArgumentException.
            SetViewFlags(ViewFlags.TemplateEditing, true);
          }
          else {
            if (Component == null)
              throw new ArgumentException("Component must be a WebPlanner", "null");
            else
              throw new ArgumentException(string.Format("Component must be a WebPlanner but component '{0}' is of type {1}.",
                  Component.Site.Name, Component.GetType().ToString()));
          }            
        }


    /// <summary>
    /// Replaces the Controller and DataStore descriptors with string properties created on the
    /// designer type. Each keeps its original attributes plus a type converter, so the property
    /// grid reads and writes the designer's Controller and DataStore properties above. Both names
    /// must already be in the dictionary. Any exception is shown in a message box, and the
    /// replacements not yet made are skipped.
    /// </summary>
    protected override void PreFilterProperties(System.Collections.IDictionary properties)
    {
      base.PreFilterProperties(properties);
      try {
        {
          PropertyDescriptor oldPropDesc = (PropertyDescriptor)properties["Controller"];
          System.Diagnostics.Debug.Assert(oldPropDesc != null, "Could not find 'Controller' property for WebPlanner.");
          System.ComponentModel.AttributeCollection attrs = oldPropDesc.Attributes;
          // One slot larger than the existing attributes so the converter attribute can be
          // appended last.
          Attribute[] newAttrs = new Attribute[attrs.Count + 1];
          attrs.CopyTo(newAttrs, 0);
          newAttrs[attrs.Count] = new TypeConverterAttribute(typeof(ControllerConverter));

          oldPropDesc = TypeDescriptor.CreateProperty(this.GetType(),
            "Controller", typeof(string), newAttrs);
          properties["Controller"] = oldPropDesc;
        }

        {
          PropertyDescriptor oldPropDesc2 = (PropertyDescriptor)properties["DataStore"];
          System.Diagnostics.Debug.Assert(oldPropDesc2 != null, "Could not find 'DataStore' property for WebPlanner.");
          System.ComponentModel.AttributeCollection attrs2 = oldPropDesc2.Attributes;
          Attribute[] newAttrs2 = new Attribute[attrs2.Count + 1];
          attrs2.CopyTo(newAttrs2, 0);
          newAttrs2[attrs2.Count] = new TypeConverterAttribute(typeof(DataStoreConverter));

          oldPropDesc2 = TypeDescriptor.CreateProperty(this.GetType(),
            "DataStore", typeof(string), newAttrs2);
          properties["DataStore"] = oldPropDesc2;
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }


    #region  Menu handlers ****************************************************
    /// <summary>
    /// Copies the DefaultEvent's colors onto every item through SetColors, then refreshes the
    /// design view.
    /// </summary>
    protected void OnApplyDefaultEvent( object sender, EventArgs e ){
      WebPlanner item = (WebPlanner)Component;
      PlannerEvent defaultEvent = item.DefaultEvent;

      // Set them for each appointment.
      for ( int i = 0; i<item.Items.Count; i++){
        PlannerEvent evt  = item.Items[i];
        evt.SetColors(defaultEvent);
      }
      UpdateDesignTimeHtml();
    }


    protected void OnGalleryLoad(object sender, EventArgs e ) {
      // Create and show a dialog to enable the user to load a Gallery Style
      formGalleryLoad dialog = new formGalleryLoad();
      dialog.Object = Component;
      dialog.ElementName = "WebPlanner";
      // The view is refreshed only when the dialog closes with OK, which the Load button's
      // DialogResult produces.
      if (dialog.ShowDialog() == DialogResult.OK) {
        UpdateDesignTimeHtml();
      }
    }


    /// <summary>
    /// Saving does not change the control, so no refresh follows.
    /// </summary>
    protected void OnGallerySave(object sender, EventArgs e ) {
      // Create and show a dialog to enable the user to save a Gallery Style
      formGallerySave dialog = new formGallerySave();
      dialog.Object = Component;
      dialog.ElementName = "WebPlanner";
      dialog.ShowDialog();
    }
  #endregion
    }
}
