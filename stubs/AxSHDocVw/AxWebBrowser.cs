// Stand-in for AxSHDocVw.AxWebBrowser (the Windows web browser ActiveX control), written from the planner's gallery form that uses it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>
	/// The web browser control of a form: a plain Windows Forms control here (there is no ActiveX host)
	/// that keeps the control's saved state. It shows no documents, so DocumentComplete is not raised.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private AxHost.State _ocxState;

		/// <summary>The saved state of the ActiveX control, as the form designer stores it.</summary>
		[Browsable(false)]
		public AxHost.State OcxState
		{
			get { return _ocxState; }
			set { _ocxState = value; }
		}

		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

	/// <summary>Arguments of DocumentComplete: the browser and the address of the document.</summary>
	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
		public object pDisp;
		public object uRL;

	}
}
