/*
 * Starts the activation application: logs the assembly path and version, hooks handlers for
 * UI-thread, app-domain and unobserved task exceptions, and applies the interface language. It
 * stops unless the user is an administrator, then sets up help, look and feel and the event
 * aggregator and runs LaunchForm. The first two handlers log, show an error dialog and exit while
 * IsDebugMode is false; the task handler only logs and reports telemetry.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Branding;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using Trace = MELRERO.Core.Tracing.Logger;

namespace MELRERO.Activation
{
	using System.Reflection;

	using MELRERO.Telemetry.Protect;

	internal static class Launcher
	{
		/// <summary>
		/// Always false, so every exit call and the administrator check it guards run.
		/// </summary>
		internal static bool IsDebugMode
		{
			get
			{
				return false;
			}
		}

		private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Trace.Out().Critical(e.Exception);

			// Shows the exception's own message instead of the general error text, then returns so
			// the general dialog does not follow.
			var userViewableException = e.Exception as UserViewableException;
			if (userViewableException != null)
			{
				TaskDialog.ShowStandardButtons(null, Branded.ProductNameBase, userViewableException.Message, string.Empty, new[] { TaskDialogButtons.Ok }, TaskDialogIcon.Error);
				if (!IsDebugMode)
				{
					Application.Exit();
				}

				return;
			}

			ShowGeneralErrorDialog();

			if (!IsDebugMode)
			{
				Application.Exit();
			}
		}

		private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// ExceptionObject need not be an Exception; any other object is logged through
			// ToString and is not sent to telemetry.
			var exception = e.ExceptionObject as Exception;
			if (exception != null)
			{
				Trace.Out().Critical(exception);

				TelemetryTracker.TraceFailure(exception, nameof(CurrentDomainUnhandledException));
			}
			else
			{
				Trace.Out().Critical(e.ExceptionObject.ToString());
			}

			ShowGeneralErrorDialog();

			if (!IsDebugMode)
			{
				Application.Exit();
			}
		}

		[STAThread]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Messenger.ShowError(System.String,System.String)", Justification = "The strings about unauthorized access are never localized, this is done to prevent missing resources exceptions.")]
		private static void Main()
		{
			Assembly assembly = typeof(Launcher).Assembly;
			Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.", assembly.Location, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion, assembly.FullName);

			AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

			TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

			// Must precede creating any window, which holds because Application.Run comes last;
			// UI-thread exceptions then go to ApplicationThreadException.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += ApplicationThreadException;

			// Runs before the first dialog that reads Properties.Resources, including the
			// no-access message below.
			ProtectCulture.ApplyInterfaceLanguage();

			if (!IsDebugMode)
			{
				using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
				{
					WindowsPrincipal principal = new WindowsPrincipal(identity);
					// A non-administrator gets the no-access dialog, and Main returns before any
					// form runs.
					if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
					{
						TaskDialog.ShowStandardButtons(null, string.Format(CultureInfo.CurrentCulture, Properties.Resources.ActivationTitle_1, Branded.ProductNameBase), Properties.Resources.NoAccessGranted, string.Empty, new[] { TaskDialogButtons.Ok }, TaskDialogIcon.Error);
						return;
					}
				}
			}

			// Set after the role check, so the early return exits with the default 0; from here
			// the process ends with 1 unless it is reset later.
			Environment.ExitCode = 1;

			STForm.BindHelpPresenter((int helpIndex) => StateEventAggregator.Publish(new ShowHelpMessage(helpIndex)));

			STUserLookAndFeel.ApplyGraphicsSettings();
			STUserLookAndFeel.ApplyVisualStyle(MELRERO.Protect.Forms.ViewExtensions.SelectSavedStyle());

			StateEventAggregator.InitDefault();

			Application.Run(new LaunchForm());
		}

		private static void ShowGeneralErrorDialog()
		{
			string resourceForNameBase = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ActivationTitle_1, Branded.ProductNameBase);
			TaskDialog.ShowStandardButtons(null, string.Format(CultureInfo.CurrentCulture, Properties.Resources.GeneralErrorTitle_1, resourceForNameBase), string.Format(CultureInfo.CurrentCulture, Properties.Resources.GeneralError_1, resourceForNameBase), string.Empty, new[] { TaskDialogButtons.Ok }, TaskDialogIcon.Error);
		}

		private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			// Only logs and reports; no dialog is shown and Application.Exit is not called.
			Trace.Out().Critical(e.Exception);

			TelemetryTracker.TraceFailure(e.Exception, nameof(TaskSchedulerUnobservedTaskException));
		}
	}
}
