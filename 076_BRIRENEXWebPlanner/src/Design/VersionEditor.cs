/*
 * Design-time property editor that opens the about box as a modal dialog and then writes back a
 * fixed product label followed by the assembly version.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design ;
using System.Drawing.Design;

namespace BRIRENEX.WebPlanner.Design
{
	public class VersionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if ((context != null) && (context.Instance != null))
				return UITypeEditorEditStyle.Modal;
			else
				return base.GetEditStyle(context);
		}

		/// <summary>
		/// The incoming value is ignored. The version string is returned whether or not the dialog
		/// could be shown, so the property always ends up holding it.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if ((context != null) && (context.Instance != null) && (provider != null))  
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					frmAbout newAboutBox = new frmAbout();
					edSvc.ShowDialog( newAboutBox );
				}
			}

			return string.Format("{0} {1}", "WebPlanner", typeof(VersionEditor).Assembly.GetName().Version);
		}
	}
}
