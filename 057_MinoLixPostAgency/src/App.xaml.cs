/*
 * Entry point of the Silverlight application. It hooks up the startup, exit and
 * unhandled-exception handlers, and startup shows PostAgencyInfoShow for the userId and userName
 * passed in the init parameters. When no debugger is attached, an unhandled exception is marked as
 * handled and shown in a browser alert instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Browser;

namespace MinoLix.PostAgency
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
            // Indexing InitParams throws if either key was not passed in by the hosting page.
            this.RootVisual = new PostAgencyInfoShow(e.InitParams["userId"],e.InitParams["userName"]);
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // 未调试时，将未处理的异常报告给宿主网页，
            // 而不是让 Silverlight 插件崩溃
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                e.Handled = true;
                // The report is queued on the dispatcher instead of being run inside the exception
                // handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or showing the alert is swallowed.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;

                HtmlPage.Window.Alert("Unhandled Error in Silverlight Application " + errorMsg);
            }
            catch (Exception)
            {
            }
        }
    }
}
