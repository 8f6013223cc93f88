/*
 * Wraps FolderNameEditor's folder browser so callers can set a prompt, show it starting at the
 * desktop, and read the chosen path.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// Provides a UI for choosing a directory.
	/// </summary>
	public class DirectorySelect : FolderNameEditor
	{
		private string _description = "Select folder";
		private FolderBrowser folderBrowser = new FolderBrowser();
		private string _returnPath = string.Empty;

		public DirectorySelect()
		{
		}

		public string Description
		{
			get	{ return _description;}
			set	{ _description = value;	}
		}

		public string ReturnPath
		{
			get	{ return _returnPath; }
		}

		protected DialogResult RunDialog()
		{
			folderBrowser.Description = _description;
			folderBrowser.StartLocation = FolderBrowserFolder.Desktop;
			return folderBrowser.ShowDialog();
		}

		/// <summary>
		/// ReturnPath holds the selected folder only after OK; any other result clears it to an
		/// empty string.
		/// </summary>
		public DialogResult ShowDialog()
		{
			DialogResult result = RunDialog();
			
			if (result == DialogResult.OK)
				_returnPath = folderBrowser.DirectoryPath;
			else
				_returnPath = string.Empty;

			return result;
		}
	}
}
