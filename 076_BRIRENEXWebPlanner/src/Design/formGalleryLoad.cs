/*
 * Lets the user pick a saved style from the gallery and apply it to a target object, or delete
 * saved styles. The caller sets Object and ElementName and shows the form as a dialog. The Load
 * event then creates the Gallery, fills the list with its style names and selects the first one.
 * Clicking Load applies the selected style to Object through Gallery.ApplyStyle; the button's
 * DialogResult then closes the dialog with OK. The preview label and browser start hidden, and the
 * browser has zero width.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using System.IO;
using AxSHDocVw;



namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// This form is used to load a Gallery Style from the 
	/// Gallery.
	/// </summary>
    internal class formGalleryLoad : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelAvailable;
        private System.Windows.Forms.ListBox listBoxStyles;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label labelPreview;
        private AxSHDocVw.AxWebBrowser browserPreview;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Target the chosen style is applied to; the caller sets it before showing the dialog.
        /// </summary>
        private object _object;
        /// <summary>
        /// Created in Gallery_Load, so it is null until the form has loaded.
        /// </summary>
        private Gallery _gallery;		//object for dealing with the gallery
		/// <summary>
		/// Passed to ApplyStyle as the element name; it is "Style" unless the caller sets
		/// ElementName.
		/// </summary>
		private string _elementName = "Style";

        public formGalleryLoad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formGalleryLoad));
          this.listBoxStyles = new System.Windows.Forms.ListBox();
          this.buttonCancel = new System.Windows.Forms.Button();
          this.buttonLoad = new System.Windows.Forms.Button();
          this.buttonDelete = new System.Windows.Forms.Button();
          this.labelAvailable = new System.Windows.Forms.Label();
          this.toolTip = new System.Windows.Forms.ToolTip(this.components);
          this.labelPreview = new System.Windows.Forms.Label();
          this.browserPreview = new AxSHDocVw.AxWebBrowser();
          ((System.ComponentModel.ISupportInitialize)(this.browserPreview)).BeginInit();
          this.SuspendLayout();
          // 
          // listBoxStyles
          // 
          this.listBoxStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)));
          this.listBoxStyles.Location = new System.Drawing.Point(8, 24);
          this.listBoxStyles.Name = "listBoxStyles";
          this.listBoxStyles.Size = new System.Drawing.Size(232, 381);
          this.listBoxStyles.TabIndex = 1;
          this.toolTip.SetToolTip(this.listBoxStyles, "The list of available styles. To load a style, select it and click the OK button.");
          this.listBoxStyles.SelectedIndexChanged += new System.EventHandler(this.listBoxStyles_SelectedIndexChanged);
          // 
          // buttonCancel
          // 
          this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.buttonCancel.Location = new System.Drawing.Point(164, 414);
          this.buttonCancel.Name = "buttonCancel";
          this.buttonCancel.Size = new System.Drawing.Size(75, 23);
          this.buttonCancel.TabIndex = 9;
          this.buttonCancel.Text = "Cancel";
          this.toolTip.SetToolTip(this.buttonCancel, "Click this button to close the Gallery without selecting a style.");
          // 
          // buttonLoad
          // 
          this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.buttonLoad.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.buttonLoad.Location = new System.Drawing.Point(81, 414);
          this.buttonLoad.Name = "buttonLoad";
          this.buttonLoad.Size = new System.Drawing.Size(75, 23);
          this.buttonLoad.TabIndex = 8;
          this.buttonLoad.Text = "&Load";
          this.toolTip.SetToolTip(this.buttonLoad, "Click this button to load the currently-selected style.");
          this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
          // 
          // buttonDelete
          // 
          this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.buttonDelete.Location = new System.Drawing.Point(8, 414);
          this.buttonDelete.Name = "buttonDelete";
          this.buttonDelete.Size = new System.Drawing.Size(65, 23);
          this.buttonDelete.TabIndex = 7;
          this.buttonDelete.Text = "&Delete";
          this.toolTip.SetToolTip(this.buttonDelete, "Click this button to delete the currently-selected style.");
          this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
          // 
          // labelAvailable
          // 
          this.labelAvailable.AutoSize = true;
          this.labelAvailable.Location = new System.Drawing.Point(8, 8);
          this.labelAvailable.Name = "labelAvailable";
          this.labelAvailable.Size = new System.Drawing.Size(82, 13);
          this.labelAvailable.TabIndex = 0;
          this.labelAvailable.Text = "Available styles:";
          // 
          // labelPreview
          // 
          this.labelPreview.AutoSize = true;
          this.labelPreview.Location = new System.Drawing.Point(248, 8);
          this.labelPreview.Name = "labelPreview";
          this.labelPreview.Size = new System.Drawing.Size(48, 13);
          this.labelPreview.TabIndex = 2;
          this.labelPreview.Text = "Preview:";
          this.labelPreview.Visible = false;
          // 
          // browserPreview
          // 
          this.browserPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.browserPreview.Enabled = true;
          this.browserPreview.Location = new System.Drawing.Point(248, 24);
          this.browserPreview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browserPreview.OcxState")));
          this.browserPreview.Size = new System.Drawing.Size(0, 378);
          this.browserPreview.TabIndex = 13;
          this.browserPreview.TabStop = false;
          this.browserPreview.Visible = false;
          this.browserPreview.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.browserPreview_DocumentComplete);
          // 
          // formGalleryLoad
          // 
          this.AcceptButton = this.buttonLoad;
          this.CancelButton = this.buttonCancel;
          this.ClientSize = new System.Drawing.Size(248, 449);
          this.Controls.Add(this.browserPreview);
          this.Controls.Add(this.labelPreview);
          this.Controls.Add(this.labelAvailable);
          this.Controls.Add(this.buttonDelete);
          this.Controls.Add(this.buttonLoad);
          this.Controls.Add(this.buttonCancel);
          this.Controls.Add(this.listBoxStyles);
          this.MinimizeBox = false;
          this.MinimumSize = new System.Drawing.Size(250, 280);
          this.Name = "formGalleryLoad";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "Load Style from Gallery";
          this.toolTip.SetToolTip(this, "Click this button to save the current style as the currently-specified style name.");
          this.Load += new System.EventHandler(this.Gallery_Load);
          this.Closing += new System.ComponentModel.CancelEventHandler(this.Gallery_Closing);
          ((System.ComponentModel.ISupportInitialize)(this.browserPreview)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        #endregion

		public string ElementName {
			get {return _elementName;}
			set {_elementName = value;}
		}

        public object Object
        {
            get { return _object; }
            set { _object = value; }
        }

        #region Event handlers
        private void textBoxStyleName_TextChanged(object sender, System.EventArgs e)
        {
            //set the control states since one may depend on the text box
            SetControlStates();
        }

        private void browserPreview_DocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent e)
        {
          // this event is raised when a preview document completes
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            //check whether an item is selected and if there are any style available
            int index = listBoxStyles.SelectedIndex;
            // Runs only when an entry is selected (SelectedIndex is -1 otherwise). After a Yes
            // confirmation it deletes the file named after the entry plus .xml inside the gallery
            // location, removes the entry, and keeps a selection: the same index if it still
            // exists, otherwise the one before it. For example, deleting index 2 of 3 leaves 2
            // items, so index 1 is selected; deleting the only item clears the selection.
            if (index >= 0)
            {
                //style found, get its name
                string name = listBoxStyles.SelectedItem.ToString();

                //confirm that the user really wishes to delete this style
                if (MessageBox.Show(string.Format("Do you really wish to delete style '{0}'?", name),
                    "Confirm deletion of style", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)	
                {
                    //delete file
                    File.Delete(_gallery.Location + @"\" + name + ".xml");

                    //reload file list in the listbox
                    listBoxStyles.Items.RemoveAt(index);

                    //check whether there are items in the list
                    if (listBoxStyles.Items.Count == 0)
                        listBoxStyles.SelectedIndex = -1;
                    else
                        if (index > listBoxStyles.Items.Count - 1)
                            listBoxStyles.SelectedIndex = index - 1;
                        else
                            listBoxStyles.SelectedIndex = index;
                        
                }

            }
        }

        private void Gallery_Load(object sender, System.EventArgs e)
        {
            //check whether there are any styles
            _gallery = new Gallery();
            // Each style name from the gallery becomes one list entry; the first is preselected so
            // Load is enabled at once whenever any styles exist.
            foreach (string s in _gallery.Styles)
                listBoxStyles.Items.Add(s);

            if (listBoxStyles.Items.Count > 0)
                listBoxStyles.SelectedIndex = 0;

            SetControlStates();
        }

        /// <summary>
        /// Applies the selected style to the target; the button's DialogResult.OK closes the dialog
        /// after this handler returns, which is what lets the designer refresh.
        /// </summary>
        private void buttonLoad_Click(object sender, System.EventArgs e)
        {
            //check style selected
            if (listBoxStyles.SelectedIndex >= 0)
            {
                //set a busy cursor
                Cursor.Current = Cursors.WaitCursor;
                // The cursor is reset in finally, so it returns to normal even if ApplyStyle
                // throws.
                try
                {
                    //load style
                    _gallery.ApplyStyle(listBoxStyles.SelectedItem.ToString(), _elementName, _object);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void Gallery_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        /// <summary>
        /// Keeps the Load button's enabled state in step with the selection, including after a
        /// deletion changes it.
        /// </summary>
        private void listBoxStyles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetControlStates();
        }
        #endregion

        #region Private methods
        private void GeneratePreview(string styleName)
        {
        }

        /// <summary>
        /// Sets the enabled/disabled states of the controls
        /// </summary>
        private void SetControlStates()
        {
            //load only enabled if one one item is selected in the listbox
            //automatically disabled if listbox has no items
            buttonLoad.Enabled = !(listBoxStyles.SelectedItem == null);
        }
        #endregion
    }
}
