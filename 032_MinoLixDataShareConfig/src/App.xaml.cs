/*
 * Sets DataSharingConfigMain as the root visual at startup and, when no debugger is attached,
 * marks each unhandled exception as handled and shows its message and stack trace in a browser
 * alert.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using C1.Silverlight;
using System.Windows.Browser;

namespace MinoLix.DataShareConfig
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new DataSharingConfigMain();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception stays unhandled so the debugger can break on
            // it.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the text
                // stays inside the double-quoted JavaScript string passed to alert; any failure
                // while reporting is swallowed.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");

                HtmlPage.Window.Eval("alert(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
