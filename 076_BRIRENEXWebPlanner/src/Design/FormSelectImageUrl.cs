/*
 * A design-time dialog for picking an image file and returning its path as a URL string through
 * Value. The user chooses a directory by typing or browsing, and UpdateFileList fills the list box
 * with the files that pass the FileType selected in the combo box. Choosing a file calls
 * UpdateImage to load a Bitmap preview and writes the combined directory and file path into the
 * URL text box. The preview check box and size-mode radio buttons also call UpdateImage.
 * DefaultDir and Value let the caller seed the directory and URL before showing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.IO;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// Design-time form used to select an image URL
	/// </summary>
	/// <remarks>
	/// Code for handling the selection of file types and other form
	/// manipulation is generic could be used in other applications.
	/// </remarks>
	internal class SelectImageUrlForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton DispNormal;
		private System.Windows.Forms.RadioButton DispStretch;
		private System.Windows.Forms.PictureBox pictureBoxPreview;
		private System.Windows.Forms.Label labelFileTypes;
		private System.Windows.Forms.Label labelURL;
		private System.Windows.Forms.Label labelSelectFile;
		private System.Windows.Forms.Label labelDirectory;
		private System.Windows.Forms.Label labelPreview;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDirectorySelect;
		private System.Windows.Forms.ComboBox comboBoxFileTypes;
		private System.Windows.Forms.ListBox listBoxFiles;
		private System.Windows.Forms.TextBox textBoxURL;
		private System.Windows.Forms.TextBox textBoxDirectory;
		private System.Windows.Forms.CheckBox checkBoxPreview;
		private System.Windows.Forms.Label labelDisabled;

		/// <summary>
		/// Replaces the designer's placeholder combo items with FileType filters and selects the
		/// first one, "Image files", so the list is filtered by image extensions until the user
		/// picks another.
		/// </summary>
		public SelectImageUrlForm()
		{
			InitializeComponent();
			
			this.comboBoxFileTypes.Items.Clear();
			this.comboBoxFileTypes.Items.Add( new FileType( "Image files", new string[] { "*.bmp", "*.gif", "*.jpg", "*.jpeg", "*.png" } ) );
			this.comboBoxFileTypes.Items.Add( new FileType( "GIF files", new string[] { "*.gif" } ) );
			this.comboBoxFileTypes.Items.Add( new FileType( "Bitmap files", new string[] { "*.bmp" } ) );
			this.comboBoxFileTypes.Items.Add( new FileType( "JPEG files", new string[] { "*.jpg", "*.jpeg" } ) );
			this.comboBoxFileTypes.Items.Add( new FileType( "PNG files", new string[] { "*.png" } ) );
			this.comboBoxFileTypes.Items.Add( new FileType( "All files", new string[] { "*.*" } ) );
			this.comboBoxFileTypes.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.comboBoxFileTypes = new System.Windows.Forms.ComboBox();
			this.listBoxFiles = new System.Windows.Forms.ListBox();
			this.labelFileTypes = new System.Windows.Forms.Label();
			this.DispNormal = new System.Windows.Forms.RadioButton();
			this.DispStretch = new System.Windows.Forms.RadioButton();
			this.checkBoxPreview = new System.Windows.Forms.CheckBox();
			this.textBoxURL = new System.Windows.Forms.TextBox();
			this.labelURL = new System.Windows.Forms.Label();
			this.labelSelectFile = new System.Windows.Forms.Label();
			this.labelDirectory = new System.Windows.Forms.Label();
			this.textBoxDirectory = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonDirectorySelect = new System.Windows.Forms.Button();
			this.labelPreview = new System.Windows.Forms.Label();
			this.labelDisabled = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxPreview.Location = new System.Drawing.Point(240, 24);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(272, 272);
			this.pictureBoxPreview.TabIndex = 0;
			this.pictureBoxPreview.TabStop = false;
			// 
			// comboBoxFileTypes
			// 
			this.comboBoxFileTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFileTypes.Items.AddRange(new object[] {
																   "**** File types are set programmatically ****",
																   "See the formSelectImageUrl constructor &",
																   "FileType class for the relevant source code."});
			this.comboBoxFileTypes.Location = new System.Drawing.Point(8, 280);
			this.comboBoxFileTypes.Name = "comboBoxFileTypes";
			this.comboBoxFileTypes.Size = new System.Drawing.Size(224, 21);
			this.comboBoxFileTypes.TabIndex = 7;
			this.comboBoxFileTypes.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFileTypes_SelectionChangeCommitted);
			// 
			// listBoxFiles
			// 
			this.listBoxFiles.Location = new System.Drawing.Point(8, 70);
			this.listBoxFiles.Name = "listBoxFiles";
			this.listBoxFiles.Size = new System.Drawing.Size(224, 186);
			this.listBoxFiles.TabIndex = 5;
			this.listBoxFiles.SelectedValueChanged += new System.EventHandler(this.listBoxFiles_SelectedValueChanged);
			// 
			// labelFileTypes
			// 
			this.labelFileTypes.AutoSize = true;
			this.labelFileTypes.Location = new System.Drawing.Point(8, 264);
			this.labelFileTypes.Name = "labelFileTypes";
			this.labelFileTypes.Size = new System.Drawing.Size(56, 16);
			this.labelFileTypes.TabIndex = 6;
			this.labelFileTypes.Text = "File &types:";
			// 
			// DispNormal
			// 
			this.DispNormal.Checked = true;
			this.DispNormal.Location = new System.Drawing.Point(240, 296);
			this.DispNormal.Name = "DispNormal";
			this.DispNormal.Size = new System.Drawing.Size(64, 24);
			this.DispNormal.TabIndex = 8;
			this.DispNormal.TabStop = true;
			this.DispNormal.Text = "&Normal";
			this.DispNormal.CheckedChanged += new System.EventHandler(this.DispNormal_CheckedChanged);
			// 
			// DispStretch
			// 
			this.DispStretch.Location = new System.Drawing.Point(312, 296);
			this.DispStretch.Name = "DispStretch";
			this.DispStretch.Size = new System.Drawing.Size(72, 24);
			this.DispStretch.TabIndex = 9;
			this.DispStretch.Text = "&Stretched";
			this.DispStretch.CheckedChanged += new System.EventHandler(this.DispStretch_CheckedChanged);
			// 
			// checkBoxPreview
			// 
			this.checkBoxPreview.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxPreview.Checked = true;
			this.checkBoxPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPreview.Location = new System.Drawing.Point(392, 296);
			this.checkBoxPreview.Name = "checkBoxPreview";
			this.checkBoxPreview.Size = new System.Drawing.Size(112, 24);
			this.checkBoxPreview.TabIndex = 10;
			this.checkBoxPreview.Text = "Enable &preview";
			this.checkBoxPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxPreview.CheckedChanged += new System.EventHandler(this.checkBoxPreview_CheckedChanged);
			// 
			// textBoxURL
			// 
			this.textBoxURL.Location = new System.Drawing.Point(8, 328);
			this.textBoxURL.Name = "textBoxURL";
			this.textBoxURL.Size = new System.Drawing.Size(504, 20);
			this.textBoxURL.TabIndex = 12;
			this.textBoxURL.Text = "";
			// 
			// labelURL
			// 
			this.labelURL.AutoSize = true;
			this.labelURL.Location = new System.Drawing.Point(8, 312);
			this.labelURL.Name = "labelURL";
			this.labelURL.Size = new System.Drawing.Size(30, 16);
			this.labelURL.TabIndex = 11;
			this.labelURL.Text = "&URL:";
			// 
			// labelSelectFile
			// 
			this.labelSelectFile.AutoSize = true;
			this.labelSelectFile.Location = new System.Drawing.Point(8, 54);
			this.labelSelectFile.Name = "labelSelectFile";
			this.labelSelectFile.Size = new System.Drawing.Size(129, 16);
			this.labelSelectFile.TabIndex = 4;
			this.labelSelectFile.Text = "Select &file from directory:";
			// 
			// labelDirectory
			// 
			this.labelDirectory.AutoSize = true;
			this.labelDirectory.Location = new System.Drawing.Point(8, 8);
			this.labelDirectory.Name = "labelDirectory";
			this.labelDirectory.Size = new System.Drawing.Size(53, 16);
			this.labelDirectory.TabIndex = 0;
			this.labelDirectory.Text = "&Directory:";
			// 
			// textBoxDirectory
			// 
			this.textBoxDirectory.Location = new System.Drawing.Point(8, 24);
			this.textBoxDirectory.Name = "textBoxDirectory";
			this.textBoxDirectory.Size = new System.Drawing.Size(200, 20);
			this.textBoxDirectory.TabIndex = 2;
			this.textBoxDirectory.Text = "";
			this.textBoxDirectory.WordWrap = false;
			this.textBoxDirectory.Leave += new System.EventHandler(this.textBoxDirectory_Leave);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(344, 360);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 26);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(432, 360);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 26);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonDirectorySelect
			// 
			this.buttonDirectorySelect.Location = new System.Drawing.Point(211, 24);
			this.buttonDirectorySelect.Name = "buttonDirectorySelect";
			this.buttonDirectorySelect.Size = new System.Drawing.Size(21, 20);
			this.buttonDirectorySelect.TabIndex = 3;
			this.buttonDirectorySelect.Text = "...";
			this.buttonDirectorySelect.Click += new System.EventHandler(this.buttonDirectorySelect_Click);
			// 
			// labelPreview
			// 
			this.labelPreview.AutoSize = true;
			this.labelPreview.Location = new System.Drawing.Point(240, 8);
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.Size = new System.Drawing.Size(48, 16);
			this.labelPreview.TabIndex = 1;
			this.labelPreview.Text = "Preview:";
			// 
			// labelDisabled
			// 
			this.labelDisabled.AutoSize = true;
			this.labelDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDisabled.Location = new System.Drawing.Point(336, 152);
			this.labelDisabled.Name = "labelDisabled";
			this.labelDisabled.Size = new System.Drawing.Size(62, 16);
			this.labelDisabled.TabIndex = 14;
			this.labelDisabled.Text = "DISABLED";
			this.labelDisabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDisabled.Visible = false;
			// 
			// SelectImageUrlForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(520, 390);
			this.Controls.Add(this.labelDisabled);
			this.Controls.Add(this.labelPreview);
			this.Controls.Add(this.textBoxDirectory);
			this.Controls.Add(this.textBoxURL);
			this.Controls.Add(this.labelDirectory);
			this.Controls.Add(this.labelSelectFile);
			this.Controls.Add(this.labelURL);
			this.Controls.Add(this.labelFileTypes);
			this.Controls.Add(this.buttonDirectorySelect);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxPreview);
			this.Controls.Add(this.DispStretch);
			this.Controls.Add(this.DispNormal);
			this.Controls.Add(this.listBoxFiles);
			this.Controls.Add(this.comboBoxFileTypes);
			this.Controls.Add(this.pictureBoxPreview);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SelectImageUrlForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select image URL";
			this.Activated += new System.EventHandler(this.formSelectImageUrl_Activated);
			this.ResumeLayout(false);

		}

		#endregion

		[STAThread]
		static void Main() 
		{
		}

		#region Other methods

		/// <summary>
		/// Rebuilds the preview from the current list selection and check box state; it does not
		/// read the URL text box.
		/// </summary>
		private void UpdateImage()
		{
			this.labelDisabled.Visible = !this.checkBoxPreview.Checked;

			// The preview is cleared when it is disabled or when no file is selected (index -1).
			if ( this.labelDisabled.Visible || this.listBoxFiles.SelectedIndex < 0 )
				this.pictureBoxPreview.Image = null;
			else
			{
				string fileName = this.listBoxFiles.Items[this.listBoxFiles.SelectedIndex].ToString();
				// Joins the directory text and the selected file name into a path for the Bitmap
				// constructor.
				fileName = string.Format( "{0}{1}{2}", new object[] { 
					this.textBoxDirectory.Text,
					fileName.EndsWith( @"\" ) ? string.Empty : @"\",
					fileName } );

				// A file that cannot be loaded as a Bitmap raises a warning box instead of an
				// exception.
				try
				{
					this.pictureBoxPreview.Image = new Bitmap( fileName );
				}
				catch ( Exception )
				{
					MessageBox.Show( "Invalid image file selected", "Error", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning );
				}
			}
		}

		/// <summary>
		/// Directory.GetFiles throws for a missing or unreadable directory; two event handlers
		/// catch that and leave the list empty.
		/// </summary>
		public void UpdateFileList()
		{
			this.listBoxFiles.Items.Clear();

			// The list is cleared first, so a blank or whitespace directory leaves it empty.
			if ( this.textBoxDirectory.Text.Trim().Length == 0 ) return;

			// Makes sure a filter is selected before the cast below.
			if ( this.comboBoxFileTypes.SelectedIndex == -1 )
				this.comboBoxFileTypes.SelectedIndex = 0;
			
			string fileName, fileNameUpper;

			FileType fileType = this.comboBoxFileTypes.Items[this.comboBoxFileTypes.SelectedIndex] as FileType;

			foreach ( string filePath in Directory.GetFiles( this.textBoxDirectory.Text, "*.*" ) )
			{
				fileName = Path.GetFileName( filePath );
				// Names are lowercased before matching, so FileType extensions must be lowercase
				// to match, e.g. "Photo.PNG" becomes "photo.png" and matches ".png".
				fileNameUpper = fileName.ToLower();

				if ( fileType.Matches( fileNameUpper ) )
					this.listBoxFiles.Items.Add( fileName );
			}
		}

		#region Event handlers

		private void listBoxFiles_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateImage();

			// The directory and the item are joined with a backslash unless the directory already
			// ends in one, e.g. "C:\img" and "a.gif" give "C:\img\a.gif". With no selection the
			// URL is cleared.
			if ( this.listBoxFiles.SelectedIndex >= 0 )
				this.textBoxURL.Text = string.Format( "{0}{1}{2}", new object[] {
					this.textBoxDirectory.Text,
					this.textBoxDirectory.Text.EndsWith( @"\" ) ? string.Empty : @"\",
					this.listBoxFiles.Items[this.listBoxFiles.SelectedIndex] } );
			else
				this.textBoxURL.Text = string.Empty;
		}

		private void comboBoxFileTypes_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				this.UpdateFileList();
			}
			catch ( Exception )
			{
				// A directory that cannot be read leaves the file list empty.
			}
			this.UpdateImage();
		}

		private void DispNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Normal;
			this.UpdateImage();
		}

		private void checkBoxPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateImage();
		}

		private void DispStretch_CheckedChanged(object sender, System.EventArgs e)
		{
			this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.StretchImage;
			this.UpdateImage();
		}

		private void textBoxDirectory_Leave(object sender, System.EventArgs e)
		{
			try
			{
				UpdateFileList();
			}
			catch ( Exception )
			{
				// A directory that cannot be read leaves the file list empty.
			}
			UpdateImage();
			SendKeys.SendWait("{HOME}");
		}

		/// <summary>
		/// If the browse dialog is cancelled, the directory is cleared, so UpdateFileList leaves
		/// the list empty.
		/// </summary>
		private void buttonDirectorySelect_Click(object sender, System.EventArgs e)
		{
			DirectorySelect directorySelect = new DirectorySelect();
			if ( directorySelect.ShowDialog() == DialogResult.OK )
				this.textBoxDirectory.Text = directorySelect.ReturnPath;
			else
				this.textBoxDirectory.Text = string.Empty;
			this.UpdateFileList();
		}
	
		/// <summary>
		/// Set by the first Activated event so that focus and the Home keystroke happen only once,
		/// not on every reactivation.
		/// </summary>
		private bool _initialized = false;

		private void formSelectImageUrl_Activated(object sender, System.EventArgs e)
		{
			if ( !this._initialized )
			{
				this.textBoxDirectory.Focus();
				SendKeys.SendWait("{HOME}"); // scroll back to beginning if textbox text is very long
				this._initialized = true;
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Setting Value changes only the URL text; the preview still follows the list selection.
		/// </summary>
		public string Value
		{
			get { return this.textBoxURL.Text; }
			set 
			{ 
				this.textBoxURL.Text = value;
				this.UpdateImage();
			}
		}

		public string DefaultDir
		{
			get { return this.textBoxDirectory.Text; }
			set 
			{ 
				this.textBoxDirectory.Text = value;
				// Resets the filter to the first entry before listing the new directory.
				this.comboBoxFileTypes.SelectedIndex = 0;
				this.UpdateFileList();
			}
		}

		#endregion
	}

	#region class FileType

	/// <summary>
	/// Class used internally in SelectImageUrlForm form to store file type
	/// items in the "File types:" combo-box
	/// </summary>
	internal class FileType
	{
		#region Constructor

		/// <summary>
		/// Leading asterisks are trimmed so "*.jpg" is stored as ".jpg" for substring matching.
		/// "*.*" is kept whole because Matches treats it as match-all.
		/// </summary>
		public FileType( string description, string[] fileTypeExtensions )
		{
			this._description = description;

			this._fileTypeExtensions = new ArrayList();

			foreach ( string fileTypeExtension in fileTypeExtensions )
			{
				if ( fileTypeExtension.Equals( AllFiles ) )
					this._fileTypeExtensions.Add( fileTypeExtension );
				else
					this._fileTypeExtensions.Add( fileTypeExtension.TrimStart('*') );
			}

			// Builds the combo text shown by ToString, e.g. "JPEG files (*.jpg;*.jpeg)".
			this._fullDescription = string.Format( "{0} ({1})",
				new object[] {	this._description,
								string.Join( ";", fileTypeExtensions ) } );
		}

		#endregion

		#region Members

		private const string AllFiles = "*.*";

		#endregion

		#region Properties

		public string Description
		{
			get { return this._description; }
		}

		#endregion

		#region Other methods

		/// <summary>
		/// Returns true if any stored extension occurs anywhere in the name, not only at its end,
		/// so "a.gif.txt" matches ".gif". A "*.*" entry matches every name.
		/// </summary>
		public bool Matches( string fileName )
		{
			foreach ( string fileTypeExtension in this._fileTypeExtensions )
			{
				if ( fileTypeExtension.Equals( AllFiles ) ||
					fileName.IndexOf( fileTypeExtension ) >= 0 )
					return true;
			}

			return false;
		}

		public override string ToString()
		{
			return this._fullDescription;
		}

		#endregion

		#region Fields

		private string _description;
		private ArrayList _fileTypeExtensions;
		private string _fullDescription;

		#endregion
	}

	#endregion
}
