// Stand-in for FastReport's designer, preview and settings: written from the project's calls, not the vendor's library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FastReport.Utils
{
    public enum UIStyle { Office2003, Office2007Blue, Office2007Silver, Office2007Black, VisualStudio2005, VistaGlass }
}

namespace FastReport.Preview
{
    /// <summary>Shows the prepared pages of the report it is given to.</summary>
    public class PreviewControl : UserControl
    {
        readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };
        public PreviewControl() { Controls.Add(browser); }
        /// <summary>
        /// The pages are joined into one HTML document in a web browser, unlike FastReport's
        /// preview control, which draws the prepared pages itself.
        /// </summary>
        internal void ShowPages(System.Collections.Generic.IList<string> pages) { browser.DocumentText = string.Concat(pages); }
    }
}

namespace FastReport.Export.Email
{
    public class EmailSettings
    {
        public string Address { get; set; }
        public string Host { get; set; }
        public string MessageTemplate { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
    }
}

namespace FastReport
{
    public class PreviewSettings
    {
        public Icon Icon { get; set; }
        public string Text { get; set; }
    }

    /// <summary>Settings the designer and preview windows take from the form that hosts them.</summary>
    public class EnvironmentSettings : Component
    {
        public Design.DesignerSettings DesignerSettings { get; set; }
        public Export.Email.EmailSettings EmailSettings { get; set; }
        public PreviewSettings PreviewSettings { get; set; }
        public ReportSettings ReportSettings { get; set; }
        public Utils.UIStyle UIStyle { get; set; }
        public event Design.ReportLoadedEventHandler ReportLoaded;
        internal static EnvironmentSettings Current;
        public EnvironmentSettings() { Current = this; }
        internal void OnReportLoaded(Report report)
        {
            Design.ReportLoadedEventHandler h = ReportLoaded;
            if (h != null) h(this, new Design.ReportLoadedEventArgs(report));
        }
    }
}

namespace FastReport.Design
{
    public class DesignerRestrictions { }

    public class DesignerSettings
    {
        public object ApplicationConnection { get; set; }
        public Font DefaultFont { get; set; }
        public Icon Icon { get; set; }
        public DesignerRestrictions Restrictions { get; set; }
        public string Text { get; set; }
    }

    public class ReportLoadedEventArgs : EventArgs
    {
        public ReportLoadedEventArgs(Report report) { Report = report; }
        public Report Report { get; private set; }
    }
    public delegate void ReportLoadedEventHandler(object sender, ReportLoadedEventArgs e);

    /// <summary>A designer command; a handler of CustomAction runs instead of the default action.</summary>
    public class DesignerCommand
    {
        readonly Action defaultAction;
        internal DesignerCommand(Action defaultAction) { this.defaultAction = defaultAction; }
        public event EventHandler CustomAction;
        internal void Invoke()
        {
            EventHandler h = CustomAction;
            if (h != null) h(this, EventArgs.Empty);
            else if (defaultAction != null) defaultAction();
        }
    }

    /// <summary>
    /// The designer: edits the report template (its frx XML) in a text pane. Save takes the edited text into
    /// ActiveReport and runs cmdSave; by default it writes the template to a file the user picks.
    /// </summary>
    public class Designer : UserControl, ISupportInitialize
    {
        readonly TextBox editor = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
        readonly Button save = new Button { Text = "Save", Dock = DockStyle.Top };
        Report report;

        public Designer()
        {
            cmdSave = new DesignerCommand(SaveToFile);
            Controls.Add(editor);
            Controls.Add(save);
            save.Click += (s, e) => { Apply(); cmdSave.Invoke(); };
        }

        public DesignerCommand cmdSave { get; private set; }
        /// <summary>
        /// AskSave is only stored, so no prompt to save changes appears, unlike FastReport's
        /// designer, which asks before closing when it is true.
        /// </summary>
        public bool AskSave { get; set; }
        public string LayoutState { get; set; }

        public Report Report
        {
            get { return report; }
            set
            {
                report = value;
                if (report == null) return;
                report.Designer = this;
                editor.Text = report.SaveToString();
                if (EnvironmentSettings.Current != null) EnvironmentSettings.Current.OnReportLoaded(report);
            }
        }

        /// <summary>The report with the template as edited.</summary>
        public Report ActiveReport { get { Apply(); return report; } }

        void Apply() { if (report != null && editor.Text.Length > 0) report.LoadFromString(editor.Text); }

        void SaveToFile()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Report (*.frx)|*.frx" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    using (FileStream fs = File.Create(dialog.FileName)) report.Save(fs);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    namespace StandardDesigner
    {
        public class DesignerControl : Designer { }
    }
}
