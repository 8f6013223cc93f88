using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using MinoLix.SLControlLib;

namespace MinoLix.EMStartApproveProxyConfig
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
            // The main configuration page is the whole UI.
            this.RootVisual = new MainProxyConfig();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Outside the debugger, the exception is marked handled so the app keeps running, and it
        /// is reported as a browser alert.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception
            // to the user through a browser alert.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // Deferred to the dispatcher so the alert runs after this handler returns.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                String strMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the message
                // stays inside the JavaScript string literal passed to alert.
                strMsg = strMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                HtmlPage.Window.Eval("alert(\"未处理的异常：" + strMsg + "\");");
            }
            catch (Exception eee)
            {
            }
        }
    }
}
