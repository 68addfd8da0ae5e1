/*
 * Sets MainPage as the root visual at startup. When no debugger is attached, unhandled exceptions
 * are marked handled and reported to the hosting browser page as a JavaScript error.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Diagnostics;
using System.Windows.Threading;
using System.Windows.Browser;

namespace ChaoEvolutionDemo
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
			this.RootVisual = new MainPage();
		}

		private void Application_Exit(object sender, EventArgs e)
		{

		}

		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			if (!Debugger.IsAttached)
			{
				e.Handled = true;
				// Reporting is queued on the dispatcher, so this handler returns before the page
				// script runs.
				Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
			}
		}

		private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
		{
			// Any exception raised while building or evaluating the script is caught and dropped,
			// so reporting an error cannot raise a second one.
			try
			{
				string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
				// The message is embedded in a double-quoted script string. Double quotes become
				// apostrophes and each CRLF becomes a literal backslash-n, so the text cannot end
				// the string literal early.
				errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

				System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
			}
			catch(Exception)
			{
				
			}
		}
	}
}
