using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Diagnostics;

namespace MinoLix.PermissionsManager
{
    public partial class App : Application
    {
        public App()
        {
            // The startup handler copies the init parameters into Resources, and the view choice
            // below reads them from there.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                if (null != e.InitParams)
                {
                    foreach (var p in e.InitParams)
                    {
                        // Each init parameter becomes an application resource under its own name.
                        // Add throws on a key that already exists, and the catch below absorbs
                        // that.
                        Resources.Add(p.Key, p.Value);
                    }
                }

                string strTest = Application.Current.Resources["root"].ToString();
                // Only the exact strings "Role" and "User" set a RootVisual. Any other value
                // leaves the application with no root view.
                if ("Role" == strTest)
                {
                    this.RootVisual = new RoleManager();
                }
                else if ("User" == strTest)
                {
                    this.RootVisual = new UserManager();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // The alert is queued on the dispatcher, so it runs after this handler has
                // returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes the two characters \n, so
                // the text fits inside the double-quoted script literal.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
                HtmlPage.Window.Eval("alert(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
