/*
 * Sets up the Silverlight application's lifecycle. On startup it builds the main page from four
 * parameters supplied by the host page. When no debugger is attached, unhandled exceptions are
 * marked handled and shown as a browser alert.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

namespace EMYearSegmentChartLib
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // All four keys must be present in InitParams; a missing key throws
            // KeyNotFoundException here.
            this.RootVisual = new MainPage(e.InitParams["FunCode"].ToString(), e.InitParams["showDataType"].ToString(), e.InitParams["showType"].ToString(),e.InitParams["userCompanyCode"].ToString());
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // Marking the error handled keeps the application running, and the report is
                // queued on the dispatcher rather than raised inside the handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or showing the alert is swallowed, so reporting cannot
            // raise a second error.
            try
            {
                String errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first, so the later \n escapes are not doubled again.
                // This keeps the text a valid JavaScript string literal inside the double-quoted
                // eval.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
                HtmlPage.Window.Eval("alert(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
        
    }
}
