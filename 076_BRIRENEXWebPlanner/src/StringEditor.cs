using System;
using System. ComponentModel;
using System. Drawing;
using System. Drawing. Design;
using System. Windows. Forms. Design;
using System. Windows. Forms;

namespace BRIRENEX.WebPlanner. Design
{
    /// <summary>
    /// Opens StringEditorForm modally for a string property. The text of the property's
    /// ScriptEventParam attribute becomes the form caption.
    /// </summary>
    public class StringEditor : UITypeEditor
    {
        //This method is called by the .NET Framework when the user initiates editing of the value of the specified item represented by context.
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider serviceprovider, object value)
        {
            // Checking for the appropriate values to be passed in 
            if (context != null && serviceprovider != null)
            {
                // Without an editor service, or without context and provider, the value is
                // returned unchanged.
                IWindowsFormsEditorService editorService =
                                  (IWindowsFormsEditorService)
                                          serviceprovider.GetService(
                                              typeof(
                                                  System.Windows.Forms.Design.
                                                      IWindowsFormsEditorService));

                // If there is an editor service
                if (editorService != null)
                {
                    StringEditorForm myform = new StringEditorForm();
                    // value must be a string or null; any other type throws InvalidCastException
                    // at the cast below.
                    string parameters;
                    string s2;
                    // With several ScriptEventParam attributes the last one wins; with none the
                    // form keeps its own caption.
                    foreach (Attribute a in context.PropertyDescriptor.Attributes)
                    {
                        if (a is ScriptEventParam)
                        {
                            parameters = ((ScriptEventParam)a).ScriptParameters;
                            myform.Caption = parameters;
                        }
                    }
                    
                    // Store the value passed in
                    s2 = (string)value;
                    // Pass this value to the control that will hold the strings
                    myform.Value = s2;                    
                    // Display the UI of the Windows form that has the UI control hosted on it
                    DialogResult result = editorService.ShowDialog(myform);
                    
                    // If OK is pressed in the modal form
                    if (result == DialogResult.OK)
                    {
                        // The Changing/Changed pair around the assignment lets the designer record
                        // the edit for undo and mark the document changed. Cancel leaves the value
                        // untouched.
                        context.OnComponentChanging();
                        value = myform.Value;
                        context.OnComponentChanged();
                    }
                }
            }
            // return the value object 
            return value;
        }

        //This method calls the GetEditStyle method to indicate that the editing modal has already been implemented.
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // With a null context the base returns None, so no edit button is shown.
            if (context != null)
                return UITypeEditorEditStyle.Modal;

            return base.GetEditStyle(context);
        }
    }

    /// <summary>
    /// Edits a StringCollection property. The property value is replaced by whatever
    /// AsStringCollection yields after OK.
    /// </summary>
    public class StringListEditor : UITypeEditor
    {
        //This method is called by the .NET Framework when the user initiates editing of the value of the specified item represented by context.
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider serviceprovider,
                            object value)
        {
            // Checking for the appropriate values to be passed in 
            if (context != null && serviceprovider != null)
            {
                IWindowsFormsEditorService editorService =
                                  (IWindowsFormsEditorService)
                                          serviceprovider.GetService(
                                              typeof(
                                                  System.Windows.Forms.Design.
                                                      IWindowsFormsEditorService));

                // If there is an editor service
                if (editorService != null)
                {
                    StringEditorForm myctrl = new StringEditorForm();

                    // Store the value passed in
                    myctrl.AsStringCollection = (System.Collections.Specialized.StringCollection)value;
                    // Display the UI of the Windows form that has the UI control hosted on it
                    DialogResult result = editorService.ShowDialog(myctrl);

                    // If OK is pressed in the modal form
                    if (result == DialogResult.OK)
                    {
                        context.OnComponentChanging();
                        value = myctrl.AsStringCollection;
                        context.OnComponentChanged();

                    }
                }
            }
            // return the value object 
            return value;
        }

        //This method calls the GetEditStyle method to indicate that the editing modal has already been implemented.
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null)
                return UITypeEditorEditStyle.Modal;

            return base.GetEditStyle(context);
        }
    }

    /// <summary>
    /// The edited items are copied back into the original collection, so the returned value is the
    /// same object that was passed in.
    /// </summary>
    public class ListItemEditor : UITypeEditor
    {
        //This method is called by the .NET Framework when the user initiates editing of the value of the specified item represented by context.
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider serviceprovider, 
                                object value)
        {
            // Checking for the appropriate values to be passed in 
            if (context != null && serviceprovider != null)
            {
                IWindowsFormsEditorService editorService =
                                  (IWindowsFormsEditorService)
                                          serviceprovider.GetService(
                                              typeof(
                                                  System.Windows.Forms.Design.
                                                      IWindowsFormsEditorService));

                // If there is an editor service
                if (editorService != null)
                {
                    StringEditorForm myform = new StringEditorForm();
                    string s;
                    foreach (Attribute a in context.PropertyDescriptor.Attributes)
                    {
                        if (a is ScriptEventParam)
                        {
                            s = ((ScriptEventParam)a).ScriptParameters;
                            myform.Caption = s;
                        }
                    }

                    // Store the value passed in
                    System.Web.UI.WebControls.ListItemCollection l = (System.Web.UI.WebControls.ListItemCollection)value;
                    //Pass this value to the control that will hold the items 
                    myform.AsListItemCollection = l;
                    // Display the UI of the Windows form that has the UI control hosted on it
                    DialogResult result = editorService.ShowDialog(myform);

                    // If OK is pressed in the modal form
                    if (result == DialogResult.OK)
                    {
                        context.OnComponentChanging();
                        System.Web.UI.WebControls.ListItemCollection li;
                        li = myform.AsListItemCollection;

                        // When the text was not edited the form returns l itself, which is kept
                        // as it is; Clear would otherwise empty the list being copied.
                        if (li != l)
                        {
                            l.Clear();
                            foreach (System.Web.UI.WebControls.ListItem it in li)
                                l.Add(it);
                        }

                        context.OnComponentChanged();
                    }
                }
            }
            // return the value object 
            return value;
        }

        //This method calls the GetEditStyle method to indicate that the editing modal has already been implemented.
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null)
                return UITypeEditorEditStyle.Modal;

            return base.GetEditStyle(context);
        }
    }

    /// <summary>
    /// StartingDir is static, so the last chosen folder is shared by every property and instance in
    /// the designer process.
    /// </summary>
    public class ImageUrlEditor : UITypeEditor
    {
        static string StartingDir = string.Empty;

        //This method is called by the .NET Framework when the user initiates editing of the value of the specified item represented by context.
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider serviceprovider,
                            object value)
        {
            // Checking for the appropriate values to be passed in 
            if (context != null && serviceprovider != null)
            {
                IWindowsFormsEditorService editorService =
                                  (IWindowsFormsEditorService)
                                          serviceprovider.GetService(
                                              typeof(
                                                  System.Windows.Forms.Design.
                                                      IWindowsFormsEditorService));

                // If there is an editor service
                if (editorService != null)
                {
                    SelectImageUrlForm myform = new SelectImageUrlForm();

                    // update the file list
                    myform.UpdateFileList();

                    // get the image url
                    string myval = (string)value;

                    // determine the default directory
                    string currentDir;

                    if (StartingDir.Length == 0)
                    {
                        currentDir = System.IO.Directory.GetCurrentDirectory();

                        // Strips "\bin\Debug" (10 characters) or "\bin\Release" (12) so a
                        // build-output working directory points at the folder above. The match
                        // ignores case.
                        if (currentDir.ToUpper().EndsWith(@"\BIN\DEBUG"))
                            currentDir = currentDir.Substring(0, currentDir.Length-10);

                        if (currentDir.ToUpper().EndsWith(@"\BIN\RELEASE"))
                            currentDir = currentDir.Substring(0, currentDir.Length-12);
                    }
                    else
                        currentDir = StartingDir;


                    // pass the image url to the control
                    myform.DefaultDir = currentDir;
                    myform.Value = myval;

                    // display the URL selection form
                    DialogResult result = editorService.ShowDialog(myform);

                    // If OK is pressed in the modal form
                    if (result == DialogResult.OK)
                    {
                        context.OnComponentChanging();

                        myval = myform.Value;
                        // Stored before the path is shortened, so the next dialog opens in the
                        // chosen file's folder. A bare file name gives an empty directory, which
                        // falls back to the working directory next time.
                        StartingDir = System.IO.Path.GetDirectoryName(myval);

                        // A path inside the default directory is cut to its path relative to it:
                        // C:\Site\logo.png with default C:\Site gives logo.png. Other paths are
                        // kept whole. The comparison is case-sensitive.
                        string dirPrefix = currentDir.TrimEnd('\\') + "\\";
                        if (myval.StartsWith(dirPrefix, StringComparison.Ordinal))
                            myval = myval.Substring(dirPrefix.Length);

                        value = myval;

                        context.OnComponentChanged();
                    }
                }
            }
            // return the value object 
            return value;
        }

        //This method calls the GetEditStyle method to indicate that the editing modal has already been implemented.
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            else
                return base.GetEditStyle(context);
        }
    }
}
