/*
 * Sets up the Silverlight application by wiring its startup, exit and unhandled-exception handlers
 * before loading its XAML. At startup each init parameter is copied into the application
 * resources, and then the chart page becomes the root visual. When no debugger is attached,
 * unhandled errors are marked handled and shown through a browser alert.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Diagnostics;

#endregion

namespace DateSegmentChartSL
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
            if (e.InitParams != null && e.InitParams.Count > 0)
            {
                foreach (KeyValuePair<string,string> param in e.InitParams)
                {
                    Application.Current.Resources.Add(param.Key, param.Value);
                }
            }
            // The page is created only after the init parameters are in the resources, so its
            // constructor can already read them.
            this.RootVisual = new DateSegmentChartPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!Debugger.IsAttached)
            {

                e.Handled = true;
                // Queued on the dispatcher, so the alert runs after this handler has returned.
                Deployment.Current.Dispatcher.BeginInvoke((Action)delegate() { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Keeps the text valid inside the JavaScript string literal: a path like C:\x
                // becomes C:\\x, double quotes become single quotes, and CRLF becomes a literal
                // \n.
                errorMsg = errorMsg.Replace(@"\", @"\\").Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("alert(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
