/*
 * Runs a WinForms event viewer as a single instance per user. Main sets text rendering defaults
 * and calls ExecuteInMutex, which tries to take a named per-user mutex without waiting. If another
 * process holds it, the existing window is brought to the front and this process exits. Otherwise
 * the method logs startup details, hooks the three unhandled-exception sources, applies language,
 * help, graphics and style settings, starts the event aggregator and runs MainView. The UI-thread
 * and AppDomain handlers both log and then show the same error dialog, while the task handler only
 * logs and sends telemetry.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.AC.EventViewer.Properties;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.UserControls;
namespace MELRERO.AC.EventViewer
{
  internal static class Program
  {
    /// <summary>
    /// Raised for UI-thread exceptions because CatchException mode is set below, so the error is
    /// reported instead of ending the message loop.
    /// </summary>
    private static void ApplicationThreadException( object sender, ThreadExceptionEventArgs e )
    {
      Trace.Out().Critical( e.Exception );
      ShowErrorDialog( e.Exception.Message );
    }

    private static void BringRunningEventViewerToFront()
    {
      // If no duplicate process is found, nothing is shown, but the caller still returns and this
      // instance exits.
      Process duplicate = ControlExtensions.FindDuplicateProcess();
      if( duplicate == null )
        return;
      ControlExtensions.ShowProcessWindow( duplicate.MainWindowHandle );
    }

    private static void CurrentDomainUnhandledException( object sender, UnhandledExceptionEventArgs e )
    {
      Exception objException = e.ExceptionObject as Exception;
      // ExceptionObject can be a non-Exception object, and such cases are ignored without logging.
      if( objException == null )
        return;
      Trace.Out().Critical( objException );
      MELRERO.Telemetry.Protect.TelemetryTracker.TraceFailure( objException, "CurrentDomainUnhandledException" );
      ShowErrorDialog( objException.Message );
    }

    private static void ExecuteInMutex()
    {
      // The Global prefix plus the user's SID makes the lock shared across sessions but separate
      // per user. It is created unowned, and ownership comes only from WaitOne.
      using( Mutex createdNew = new Mutex( false, $"Global\\ST.AC.EventViewer.exe-{MELRERO.Core.EnvironmentExtensions.GetUserSid().Value}" ) )
      {
        try
        {
          // A zero timeout tests the lock without blocking, so a second launch returns at once.
          if( !createdNew.WaitOne( TimeSpan.Zero ) )
          {
            BringRunningEventViewerToFront();
            return;
          }
        }
        catch( AbandonedMutexException )
        {
          // An abandoned mutex is still acquired by this thread, so startup goes on after the
          // warning.
          Trace.Out().Warning( "The global application mutex was abandoned by the last instance." );
        }
        try
        {
          Assembly assembly = typeof( Program ).Assembly;
          Trace.Out().Information( "'{0}' is starting, version: {1}, full name: {2}.", ( object ) assembly.Location, ( object ) FileVersionInfo.GetVersionInfo( assembly.Location ).FileVersion, ( object ) assembly.FullName );
          AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler( CurrentDomainUnhandledException );
          TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>( TaskSchedulerUnobservedTaskException );
          // This must run before any window is created, which is why it comes before
          // Application.Run.
          Application.SetUnhandledExceptionMode( UnhandledExceptionMode.CatchException );
          Application.ThreadException += new ThreadExceptionEventHandler( ApplicationThreadException );
          MELRERO.BusinessObjects.Configuration.ProtectCulture.ApplyInterfaceLanguage();
          STForm.BindHelpPresenter(( Action<int> )(helpIndex => StateEventAggregator.Publish<ShowHelpMessage>(new ShowHelpMessage(helpIndex))));
          STUserLookAndFeel.ApplyGraphicsSettings();
          STUserLookAndFeel.ApplyVisualStyle( MELRERO.Protect.Forms.ViewExtensions.SelectSavedStyle() );
          StateEventAggregator.InitDefault();
          Application.Run((Form)new MainView());
        }
        finally
        {
          // Only reached after the mutex was acquired, because the early return above happens
          // before this try block.
          createdNew.ReleaseMutex();
        }
      }
    }

    /// <summary>
    /// WinForms and COM-based dialogs need a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );
      Program.ExecuteInMutex();
    }

    private static void ShowErrorDialog( string exceptionMessage )
    {
      // Formats the title with the product name and the main text with the viewer title, then puts
      // the raw exception message in the detail area. The dialog has no owner and a single OK
      // button.
      TaskDialog.ShowStandardButtons((IWin32Window) null, string.Format((IFormatProvider) CultureInfo.CurrentCulture, Resources.GeneralErrorTitle_1, (object) MELRERO.Branding.Branded.ProductNameBase), string.Format((IFormatProvider) CultureInfo.CurrentCulture, Resources.GeneralError_1, (object) Resources.AcEventViewerTitle), exceptionMessage, new TaskDialogButton[1]
      {
        TaskDialogButtons.Ok
      }, TaskDialogIcon.Error);
    }

    private static void TaskSchedulerUnobservedTaskException( object sender, UnobservedTaskExceptionEventArgs e )
    {
      // No dialog here, because this event is not raised on the UI thread.
      Trace.Out().Critical( ( Exception ) e.Exception );
      MELRERO.Telemetry.Protect.TelemetryTracker.TraceFailure((Exception) e.Exception, "TaskSchedulerUnobservedTaskException");
    }
  }
}
