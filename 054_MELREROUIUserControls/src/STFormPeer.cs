using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MELRERO.Core;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A helper class that provides some automation capabilities to
    /// forms which utilise the <see cref="WindowPatternIdentifiers"/> control pattern.
    /// </summary>
    internal sealed class STFormPeer
    {
        /// <summary>
        /// Trace name template; the form name fills {0}, giving for example "load.form.MainForm".
        /// </summary>
        private const string LoadTraceFormat = "load.form.{0}";
        /// <summary>
        /// Shared by every peer: the last presenter bound applies to all forms.
        /// </summary>
        private static Action<int> _showHelp;

        private readonly UIActionProxy _actionProxy;
        private IOverlaySplashScreenHandle _busyIndicator;
        /// <summary>
        /// Stored as an int so it can be changed with Interlocked and read with VolatileRead; 1
        /// means canceled, 0 means not.
        /// </summary>
        private int _canceled;

        internal STFormPeer()
        {
            _actionProxy = new UIActionProxy(MELRERO.Core.Messaging.Dispatcher.CreateDefault());
            // Without a synchronization context, for example off the UI thread, continuations fall
            // back to the thread pool scheduler.
            UIScheduler = SynchronizationContext.Current == null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// Gets a value indicating whether form has been manually canceled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool Canceled
        {
            get { return Thread.VolatileRead(ref _canceled) == 1; }
        }

        /// <summary>
        /// Gets a value indicating whether a busy indicator has been
        /// constructed and is being displayed.
        /// </summary>
        internal bool IsBusy
        {
            get { return _busyIndicator != null; }
        }

        /// <summary>
        /// Gets the index of the help topic.
        /// </summary>
        internal int HelpIndex { get; private set; } = -1;

        /// <summary>
        /// Gets the task scheduler used for posting action delegates.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TaskScheduler UIScheduler { get; }

        /// <summary>
        /// Binds a help portal to the control.
        /// </summary>
        /// <param name="showHelpIndex">The presenter for help topics.</param>
        internal static void BindHelpPresenter(Action<int> showHelpIndex)
        {
            _showHelp = showHelpIndex;
        }

        /// <summary>
        /// Gets the <see cref="IRawElementProviderSimple"/> for top-level windows.
        /// </summary>
        internal static IRawElementProviderSimple GetHostRawElementProvider(Form form)
        {
            // https://msdn.microsoft.com/en-us/library/ms753513(VS.85).aspx
            return AutomationInteropProvider.HostProviderFromHandle(form.Handle);
        }

        /// <summary>
        /// Gets an automation pattern provider of the specified type.
        /// </summary>
        /// <param name="patternId">A unique identifier of the control pattern.</param>
        /// <returns>The pattern provider object or null.</returns>
        internal object GetPatternProvider(int patternId)
        {
            // https://msdn.microsoft.com/en-us/library/ms752760(v=vs.110).aspx#window_patterns

            if (patternId == WindowPatternIdentifiers.Pattern.Id)
            {
                // The peer itself is returned as the window pattern provider; any other pattern is
                // reported as unsupported.
                return this;
            }

            return null;
        }

        /// <summary>
        /// Gets an automation property value of the specified property.
        /// </summary>
        /// <param name="form">The owner form.</param>
        /// <param name="propertyId">The property identifier.</param>
        /// <returns>The property value.</returns>
        internal static object GetPropertyValue(Form form, int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                // Fixed class name, so automation clients see the same value whatever the form's
                // type is.
                return "STForm";
            }
            else if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                return ControlType.Window.Id;
            }
            else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                return form.Enabled;
            }

            return null;
        }

        /// <summary>
        /// Gets the visual state of the window.
        /// </summary>
        /// <returns>The visual state of the window.</returns>
        internal static WindowVisualState GetVisualState(Form form)
        {
            switch (form.WindowState)
            {
                case FormWindowState.Minimized:
                    return WindowVisualState.Minimized;
                case FormWindowState.Maximized:
                    return WindowVisualState.Maximized;
            }

            return WindowVisualState.Normal;
        }

        /// <summary>
        /// Asynchronously posts a delegate to the window's dispatcher object the
        /// ensure it's called on the thread the dispatcher is associated with.
        /// </summary>
        /// <param name="updateUIAction">
        /// The delegate to execute.
        /// </param>
        /// <seealso cref="Control.BeginInvoke(Delegate)"/>
        internal void Post(Action updateUIAction)
        {
            // Once canceled, queued UI updates are dropped without any notice to the caller.
            if (Canceled)
            {
                return;
            }

            _actionProxy.Post(updateUIAction);
        }

        /// <summary>
        /// Asynchronously posts a delegate to the window's dispatcher object the
        /// ensure it's called on the thread the dispatcher is associated with.
        /// </summary>
        /// <param name="updateUIAction">
        /// The delegate to execute.
        /// </param>
        /// <param name="state">The argument of the call.</param>
        /// <seealso cref="Control.BeginInvoke(Delegate)"/>
        internal void Post<TState>(Action<TState> updateUIAction, TState state)
        {
            if (Canceled)
            {
                return;
            }

            _actionProxy.Post(updateUIAction, state);
        }

        /// <summary>
        /// Raises an <see cref="WindowPatternIdentifiers.WindowOpenedEvent"/> on the specified
        /// <paramref name="provider"/>.
        /// </summary>
        internal static void RaiseAutomationEvent(Form form, IRawElementProviderSimple provider)
        {
            if (form.IsDisposed)
            {
                Trace.Out().Warning("'{0}' is now disposed; not raising automation opened event", form.Name);
                return;
            }
            else if (!form.IsHandleCreated)
            {
                // This is where the, if you like, "paradox" is.  The UI Automation Server
                // is being notified that the underlying control has loaded, but there is
                // no HWND (until this point) for the provider's children to be associated
                // with.  So we have no choice but to move this call to here to ensure only
                // ever the appropriate elements are attached downstream.
                Trace.Out().Warning("Handle isn't created for '{0}', not raising automation opened event", form.Name);
                return;
            }

            // Check to see if the raising of events is on, to avoid doing extra work.
            if (AutomationInteropProvider.ClientsAreListening)
            {
                // Only raised when clients are listening, so building the event arguments is
                // skipped otherwise.
                AutomationInteropProvider.RaiseAutomationEvent(
                    WindowPatternIdentifiers.WindowOpenedEvent, provider,
                    new AutomationEventArgs(WindowPatternIdentifiers.WindowOpenedEvent));

                Trace.Out().Information("Raised WindowOpenedEvent for '{0}'", form.Name);
            }
        }

        /// <summary>
        /// Restores the form to the last known position using persisted window behaviour.
        /// </summary>
        internal static void RestoreWindowLayout(Form form, WindowAttributes attributes)
        {
            // It's invalid to set the WindowState prior to the handle being created:
            // System.InvalidOperationException: Cannot call Hide on a control which is being created
            var currentScreen = Screen.FromHandle(form.Handle);

            // The window has previously been maximized, restore bounds should contain the
            // bounds just prior to maximizing.
            if (attributes.WindowState == FormWindowState.Maximized)
            {
                // Manual start position stops Windows Forms from overriding the restored location.
                // The location is set before maximizing so the window maximizes on the screen that
                // holds it.
                form.StartPosition = FormStartPosition.Manual;
                form.Location = attributes.RestoreBounds.Location;
                form.WindowState = FormWindowState.Maximized;
                return;
            }

            // The window was previously Normal window state but the screen is no larger
            // than the persisted minimum bounds. In this case we do not wish to restore
            // the size of the form, rather maximize.
            if (attributes.WindowState == FormWindowState.Normal)
            {
                // If either dimension of the screen is no larger than the saved minimum,
                // maximizing is used instead of restoring a size that would not fit.
                if (currentScreen.Bounds.Width <= attributes.MinimumBounds.Width ||
                    currentScreen.Bounds.Height <= attributes.MinimumBounds.Height)
                {
                    form.WindowState = FormWindowState.Maximized;
                    return;
                }
            }

            // https://msdn.microsoft.com/en-us/library/system.windows.forms.screen.aspx

            // Restore the location of the form using it's retained position only
            // when at least one screen contains the location, otherwise the location
            // is the top-left corner of the working area of the current screen.
            var location = attributes.RestoreBounds.Location;

            // The test uses only the top-left point against full screen bounds, so a window whose
            // corner is on a screen but whose body runs off it is still restored there.
            if (!Screen.AllScreens.Any(screen =>
            {
                return screen.Bounds.Contains(attributes.RestoreBounds.Location);
            }))
            {
                location = new Point(currentScreen.WorkingArea.X, currentScreen.WorkingArea.Y);
            }

            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
            // The saved size is restored without clamping to the screen's working area.
            form.Size = attributes.RestoreBounds.Size;
            form.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Posts a delegate to the window's dispatcher object the
        /// ensure it's called on the thread the dispatcher is associated with.
        /// </summary>
        /// <param name="updateUIAction">
        /// The delegate to execute synchronously.
        /// </param>
        /// <seealso cref="Control.Invoke(Delegate)"/>
        internal void Send(Action updateUIAction)
        {
            if (Canceled)
            {
                return;
            }

            _actionProxy.Send(updateUIAction);
        }

        /// <summary>
        /// Execute the specified action asynchronously on the current user-interface
        /// <see cref="TaskScheduler"/>.
        /// </summary>
        /// <param name="action">The action delegate to execute.</param>
        /// <returns>A task representing the completion of the asynchronous operation.</returns>
        internal Task SendAsync(Action action)
        {
            return new Action(() =>
            {
                // Cancellation is checked when the action runs on the scheduler, not when it is
                // queued, so work queued before cancel is skipped too.
                if (Canceled)
                {
                    return;
                }

                action();
            }).RunOnSchedulerAsync(UIScheduler);
        }

        /// <summary>
        /// Sets the form as having been canceled by the user.
        /// </summary>
        /// <returns>Flag indicates originally canceled.</returns>
        internal bool SetCanceled()
        {
            // Atomic swap: returns true only when the form had already been canceled, letting
            // callers react to the first cancel alone.
            return Interlocked.Exchange(ref _canceled, 1) == 1;
        }

        internal void SetHelpId(int index)
        {
            HelpIndex = index;
        }

        /// <summary>
        /// Sets the Icon property value.
        /// </summary>
        /// <param name="form">The form whose icon is being set.</param>
        /// <param name="value">The icon being set.</param>
        internal static void SetIcon(Form form, Icon value)
        {
            form.Icon = value;
            form.ShowIcon = true;
        }

        /// <summary>
        /// Sets the Icon property value.
        /// </summary>
        /// <param name="form">The form whose icon is being set.</param>
        /// <param name="value">The icon being set.</param>
        internal static void SetIcon(XtraForm form, SvgImage value)
        {
            // Full colorization lets the skin recolour the SVG icon.
            form.IconOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            form.IconOptions.SvgImage = value;
            form.IconOptions.ShowIcon = true;
        }

        /// <summary>
        /// Sets the visual state of the window.
        /// </summary>
        internal static void SetVisualState(IWindowProvider provider, Form form, WindowVisualState state)
        {
            switch (state)
            {
                case WindowVisualState.Maximized:
                    // Maximize and minimize throw when the provider forbids them; Normal is always
                    // allowed and other states are ignored.
                    if (!provider.Maximizable)
                    {
                        throw new InvalidOperationException(Resources.MayNotBeMaximized);
                    }

                    form.WindowState = FormWindowState.Maximized;
                    break;
                case WindowVisualState.Minimized:
                    if (!provider.Minimizable)
                    {
                        throw new InvalidOperationException(Resources.MayNotBeMinimized);
                    }

                    form.WindowState = FormWindowState.Minimized;
                    break;
                case WindowVisualState.Normal:
                    form.WindowState = FormWindowState.Normal;
                    break;
            }
        }

        /// <summary>
        /// Shows the presentation of the reference document.
        /// </summary>
        internal void ShowHelp()
        {
            _showHelp?.Invoke(HelpIndex);
        }

        /// <summary>
        /// Starts displaying the busy indicator.
        /// </summary>
        /// <param name="owner">The control covered by the busy indicator.</param>
        internal void StartBusyIndicatorInternal(Control owner)
        {
            if (_busyIndicator == null)
            {
                // At most one overlay per peer; repeated starts keep the existing handle, so one
                // stop closes it.
                _busyIndicator = SplashScreenManager.ShowOverlayForm(owner);
            }
        }

        /// <summary>
        /// Marks the beginning of a considered important operation: form load.
        /// </summary>
        internal static void StartLoadTelemetry(string name)
        {
            StateEventAggregator.Send(new TelemetryMessage(
                TelemetryCategory.Trace, LoadTraceFormat, name));
        }

        /// <summary>
        /// Stops displaying the busy indicator.
        /// </summary>
        internal void StopBusyIndicator()
        {
            if (_busyIndicator != null)
            {
                SplashScreenManager.CloseOverlayForm(_busyIndicator);
                // Clearing the handle resets IsBusy and allows a later start to show a new
                // overlay.
                _busyIndicator = null;
            }
        }

        /// <summary>
        /// Marks the ending of a considered important operation: form load.
        /// </summary>
        internal static void StopLoadTelemetry(Form form)
        {
            StateEventAggregator.Publish(new TelemetryMessage(
                TelemetryCategory.Stop, LoadTraceFormat, form.Name));

            // Screen size is only reported when a live handle exists, because Screen.FromHandle
            // needs one.
            if (!form.IsDisposed && form.IsHandleCreated)
            {
                StateEventAggregator.Publish(new TelemetryMessage(
                    TelemetryCategory.Event, new Dictionary<string, string>()
                    {
                        { "screenSize", Screen.FromHandle(form.Handle).Bounds.Size.ToString() }
                    }, form.Name));
            }
        }

        /// <summary>
        /// Waits a specified time interval for a window UI to enter an idle state;
        /// waiting for the process to enter an idle state is useful when the process
        /// must complete startup tasks before receiving user input.
        /// </summary>
        /// <param name="milliseconds">The maximum time to wait, in milliseconds.</param>
        /// <returns>Determination of whether the form is in the specified state.</returns>
        internal static bool WaitForInputIdle(IWindowProvider provider, Form form, int milliseconds)
        {
            // Spins on the calling thread for up to the given milliseconds. If that is the UI
            // thread, messages are not pumped while it waits.
            return SpinWait.SpinUntil(new Func<bool>(() =>
            {
                return form.IsHandleCreated && provider.InteractionState == WindowInteractionState.ReadyForUserInteraction;
            }), milliseconds);
        }
    }
}
