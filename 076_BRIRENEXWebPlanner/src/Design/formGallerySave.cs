/*
 * A modal dialog that asks for a style name and, on Save, writes the appearance of the component
 * in Object into the gallery through Gallery.SaveStyle, under the element named by ElementName
 * ("Style" until set). Object must be set before Save is clicked, because it is handed to
 * SaveStyle as it stands. Save stays disabled until the trimmed name has a character. Save and
 * Cancel close the dialog with OK or Cancel through their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// This form saves the planner's appearance as a style of the gallery, under the name typed.
	/// </summary>
	internal class formGallerySave : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxStyleName;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;

		private object _object;
		private string _elementName = "Style";

		public formGallerySave()
		{
			labelName = new Label();
			textBoxStyleName = new TextBox();
			buttonSave = new Button();
			buttonCancel = new Button();

			labelName.Text = "Style name:";
			labelName.Location = new Point(8, 12);
			labelName.AutoSize = true;
			textBoxStyleName.Location = new Point(8, 32);
			textBoxStyleName.Size = new Size(272, 20);
			textBoxStyleName.TextChanged += new EventHandler(textBoxStyleName_TextChanged);
			buttonSave.Text = "&Save";
			buttonSave.Location = new Point(124, 64);
			// The box starts empty, so Save starts disabled; textBoxStyleName_TextChanged is what
			// enables it.
			buttonSave.Enabled = false;
			// With a DialogResult set, a click both runs buttonSave_Click and closes the modal
			// dialog with OK.
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Click += new EventHandler(buttonSave_Click);
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(205, 64);
			buttonCancel.DialogResult = DialogResult.Cancel;

			Text = "Save Style to Gallery";
			ClientSize = new Size(288, 96);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			// Enter and Escape act as Save and Cancel.
			AcceptButton = buttonSave;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelName, textBoxStyleName, buttonSave, buttonCancel });
		}

		/// <summary>Name of the element the style is kept under (the planner's name).</summary>
		public string ElementName
		{
			get { return _elementName; }
			set { _elementName = value; }
		}

		/// <summary>The component whose appearance is saved.</summary>
		public object Object
		{
			get { return _object; }
			set { _object = value; }
		}

		private void textBoxStyleName_TextChanged(object sender, EventArgs e)
		{
			// A name of only spaces keeps Save disabled. The same trimmed text becomes the file
			// name, so "  Blue " is saved as Blue.xml.
			buttonSave.Enabled = textBoxStyleName.Text.Trim().Length > 0;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The finally block restores the cursor even when SaveStyle throws.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// A new Gallery reads its folder again on each save. XmlDocument.Save replaces a
				// style file that already has this name.
				new Gallery().SaveStyle(textBoxStyleName.Text.Trim(), _elementName, _object);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
