/*
 * Provides a modal dialog for editing a list of strings as multiline text, one item per line, with
 * OK and Cancel set as the form's accept and cancel buttons. A caller loads items through
 * AsListItemCollection or AsStringCollection, which join them with Environment.NewLine into the
 * text box. The caller then shows the form and reads the same property back. Reading splits the
 * text on line feeds and strips trailing carriage returns. If the text has not changed since
 * loading, the collection instance that was passed in is returned instead of a rebuilt one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Text;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// Summary description for StringEditorForm.
	/// </summary>
	internal class StringEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxStrings;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Label labelCaption;
		/// <summary>
		/// Setting AsListItemCollection clears this flag. Setting AsStringCollection writes the text box and so also sets it
		/// whenever the joined text differs from the text already shown.
		/// </summary>
		private bool _modified = false;

		/// <summary>
		/// Holds the collection last given to the AsListItemCollection setter. The getter returns
		/// this same instance while the text is unmodified.
		/// </summary>
		private ListItemCollection _originalListItemCollection;
		/// <summary>
		/// Holds the collection last given to the AsStringCollection setter. The getter returns
		/// this same instance while _modified is false.
		/// </summary>
		private StringCollection _originalStringCollection;

		//-------------------------------------------------------------
		public StringEditorForm()
		{
			InitializeComponent();
		}

		//-------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Disposing the container also disposes the two timers that
					// InitializeComponent created inside it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		//-------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxStrings = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.labelCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(224, 232);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// textBoxStrings
			// 
			this.textBoxStrings.AcceptsReturn = true;
			this.textBoxStrings.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxStrings.Location = new System.Drawing.Point(8, 56);
			this.textBoxStrings.Multiline = true;
			this.textBoxStrings.Name = "textBoxStrings";
			this.textBoxStrings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxStrings.Size = new System.Drawing.Size(368, 170);
			this.textBoxStrings.TabIndex = 0;
			this.textBoxStrings.TextChanged += new System.EventHandler(this.textBoxStrings_TextChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(312, 232);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// labelCaption
			// 
			this.labelCaption.Location = new System.Drawing.Point(9, 6);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(367, 42);
			this.labelCaption.TabIndex = 5;
			// 
			// StringEditorForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 262);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBoxStrings);
			this.Controls.Add(this.buttonOK);
			this.MinimizeBox = false;
			this.Name = "StringEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "String editor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//-------------------------------------------------------------
		public ListItemCollection AsListItemCollection
		{
			get
			{
				if (!_modified && _originalListItemCollection != null)
					return _originalListItemCollection;


				ListItemCollection coll = new ListItemCollection();
				// For example, the text "a\r\nb" splits into "a\r" and "b", and TrimEnd turns
				// these into "a" and "b". Empty text still yields one empty item, because Split
				// returns a single empty string.
				string[] lines = this.Value.Split('\n');
				foreach (string line in lines)
				{
					coll.Add(line.TrimEnd('\r'));
				}
				return coll;
			}
			set
			{
				this._originalListItemCollection = value;
				StringBuilder sb = new StringBuilder(1024);
				bool first = true;
				foreach (ListItem item in value)
				{
					if (first)
					{
						sb.Append(item.Text);
						first = false;
					}
					else
						sb.Append(Environment.NewLine + item.Text);
				}
				textBoxStrings.Text = sb.ToString();       
				// Assigning Text above raises TextChanged, which sets _modified. The flag must be
				// cleared after that assignment so the getter can return the original collection.
				_modified = false;
			}
		}

		//-------------------------------------------------------------
		public StringCollection AsStringCollection
		{
			get
			{			
				if (!_modified && _originalStringCollection != null)
					return _originalStringCollection;

				StringCollection sc= new StringCollection();
				foreach (string line in this.Value.Split('\n'))
					sc.Add(line.TrimEnd('\r'));
				return sc;
			}
			set
			{
				this._originalStringCollection = value;
				StringBuilder sb = new StringBuilder(1024);
				bool first = true;
				foreach (string str in value)
				{
					if (first)
					{
						sb.Append(str);
						first = false;
					}
					else
						sb.Append(Environment.NewLine + str);
				}
				textBoxStrings.Text = sb.ToString();            
			}
		}

		//-------------------------------------------------------------
		public string Caption
		{
			get
			{
				return this.labelCaption.Text;
			}
			set
			{
				this.labelCaption.Text = value;
			}
		}

		//-------------------------------------------------------------
		public string Value
		{
			get
			{
				return this.textBoxStrings.Text;
			}
			set
			{
				this.textBoxStrings.Text = value;
			}
		}

		//-------------------------------------------------------------
		private void textBoxStrings_TextChanged(object sender, System.EventArgs e)
		{
			// Any change of the text sets this flag, including assignments made through Value or
			// the collection setters.
			_modified = true;
		}
	}
}
