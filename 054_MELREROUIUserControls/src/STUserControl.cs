using DevExpress.LookAndFeel;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using MELRERO.Core;
using DevExpress.XtraSplashScreen;
using MELRERO.Core.Messaging;
using MELRERO.Telemetry.Protect;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A dynamic user control.
    /// </summary>
    public class STUserControl : XtraUserControl
    {
        #region Constants

        /// <summary>
        /// Placeholder {0} receives the control Name, so "Orders" gives "load.control.Orders".
        /// </summary>
        private const string LoadTraceFormat_1 = "load.control.{0}";

        #endregion

        #region Fields

        /// <summary>
        /// Left null in the designer, so Post and Send must never be called at design time.
        /// </summary>
        private readonly UIActionProxy _actionProxy;
        private readonly bool _designMode;
        /// <summary>
        /// When constructed off a synchronization context, UI work falls back to the thread pool
        /// scheduler and is not marshalled to the UI thread.
        /// </summary>
        private readonly TaskScheduler _uiScheduler;
        private IOverlaySplashScreenHandle _busyIndicator;
        /// <summary>
        /// 0 means active and 1 means canceled; once set, it is never reset.
        /// </summary>
        private int _canceled;
        private Task _loadTask;

        #endregion

        #region Overrides

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Cancels first so queued UI actions skip work on a control being torn down, then
            // closes the overlay and saves layout while child controls still exist.
            if (disposing)
            {
                SetCanceled();
                StopBusyIndicator();
                SaveLayout();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STUserControl));
            this.SuspendLayout();
            // 
            // STUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "STUserControl";
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="STUserControl" /> class.
        /// </summary>
        protected STUserControl()
        {
            InitializeComponent();
            TraceVerbose = false;
            // The designer check is made after InitializeComponent, and every runtime service
            // setup below depends on it.
            _designMode = ControlExtensions.IsActuallyDesignMode();
            if (_designMode)
            {
                return;
            }
            _actionProxy = new UIActionProxy(Dispatcher.CreateDefault());
            // The scheduler is captured on the constructing thread, which should be the UI thread,
            // so SendAsync marshals to it.
            _uiScheduler = SynchronizationContext.Current == null
                               ? TaskScheduler.Default
                               : TaskScheduler.FromCurrentSynchronizationContext();
        }
        #endregion

        #region Auto properties 
        /// <summary>
        /// Gets a value indicating whether this operation has been cancel.
        /// </summary>
        /// <value><c>true</c> if this instance is canceled; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool Canceled => Thread.VolatileRead(ref _canceled) == 1;

        /// <summary>
        /// Gets a value indicating whether the busy indicator is shown.
        /// </summary>
        /// <value><c>true</c> if the busy indicator is shown; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool IsBusy => _busyIndicator != null;

        /// <summary>
        /// Gets a value indicating whether the tab page has finished loading and is ready for use.
        /// </summary>
        /// <value><c>true</c> if this instance is load complete; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool IsLoadComplete => _loadTask?.IsCompleted ?? false;

        /// <summary>
        /// Gets or sets a value indicating whether trace telemetry messages for verbose should be logged.
        /// </summary>
        /// <value><c>true</c> if trace verbose; otherwise, <c>false</c>.</value>
        /// <remarks>Component owners should enable once confident control works as expected. Defaults to <c>false</c>.</remarks>
        protected bool TraceVerbose { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Allows the asynchronous loading of a user control.
        /// </summary>
        public Task LoadAsync() => _loadTask;

        /// <summary>
        /// Initiates and returns control of the control load task.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            // The handler is async void, so an exception from OnLoadAsync is rethrown on the UI
            // synchronization context instead of to any caller.
            base.OnLoad(e);
            if (_designMode)
            {
                return;
            }
            if (TraceVerbose)
            {
                StateEventAggregator.Send(new TelemetryMessage(TelemetryCategory.Load, LoadTraceFormat_1, Name)); // load.control.{0}
            }
            // Layout and resources are applied synchronously before asynchronous loading starts.
            LoadLayout();
            SetResources();
            _loadTask = OnLoadAsync();
            // ConfigureAwait(true) resumes on the UI thread so the completion telemetry runs
            // there.
            await _loadTask.ConfigureAwait(true);
            if (TraceVerbose)
            {
                StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UserSuccess, LoadTraceFormat_1, Name)); // load.control.{0}
                StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.LoadPerformance, Name));
            }
        }

        /// <summary>
        /// Indicates whether the control is in design mode.
        /// </summary>
        /// <returns>A <see cref="bool" /> value.</returns>
        protected bool IsActuallyDesignMode() => _designMode;

        /// <summary>
        /// Allows the loading of the control. By default this is a no-op.
        /// </summary>
        protected virtual void LoadLayout()
        {
        }

        /// <summary>
        /// Loads the control asynchromously.
        /// </summary>
        /// <returns>A <see cref="Task" /> yet to be determined.</returns>
        protected virtual Task OnLoadAsync() => Task.CompletedTask;

        /// <summary>
        /// Posts the specified action synchronously.
        /// </summary>
        /// <param name="action">The action to post.</param>
        protected void Post(Action action)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Post(action);
        }

        /// <summary>
        /// Posts the specified action with the specified state synchronously.
        /// </summary>
        /// <typeparam name="TState">The type of the UI state.</typeparam>
        /// <param name="action">The action to post.</param>
        /// <param name="state">The state to pass along.</param>
        protected void Post<TState>(Action<TState> action,
                                    TState state)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Post(action, state);
        }

        /// <summary>
        /// Posts the specified action with the specified states synchronously.
        /// </summary>
        /// <typeparam name="TState1">The type of the first UI state.</typeparam>
        /// <typeparam name="TState2">The type of the second UI state.</typeparam>
        /// <param name="updateUIAction">The action to post.</param>
        /// <param name="state1">The first state to pass along.</param>
        /// <param name="state2">The second state to pass along.</param>
        protected void Post<TState1, TState2>(Action<TState1, TState2> updateUIAction,
                                              TState1 state1,
                                              TState2 state2)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Post(updateUIAction, state1, state2);
        }

        /// <summary>
        /// Pre-filters the mouse wheel CLR event message.
        /// </summary>
        /// <param name="message">The instance message to pre-filter.</param>
        protected static bool PreFilterMouseWheelMessage(ref System.Windows.Forms.Message message)
        {
            // WM_MOUSEWHEEL handling to make sure that scrolling works when using
            // multiple controls (see http://stackoverflow.com/questions/2981086/mousewheel-under-cursor-on-mdi-panel-in-c-sharp-win-forms)
            if (message.Msg == 0x20A)
            {
                // LParam packs screen x in its low word and y in its high word.
                IntPtr hWnd = NativeMethods.WindowFromPoint(NativeMethods.POINT.FromLParam(message.LParam));
                // Forwards the wheel message only to another control of this process under the
                // cursor, so the control being hovered scrolls rather than the focused one.
                if (hWnd != IntPtr.Zero && hWnd != message.HWnd && System.Windows.Forms.Control.FromHandle(hWnd) != null)
                {
                    NativeMethods.SendMessage(hWnd, message.Msg, message.WParam, message.LParam);
                    // Returning true tells the message filter the message was handled.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the layout of this control.
        /// </summary>
        protected virtual void SaveLayout()
        {
        }

        /// <summary>
        /// Sends the specified action synchronously.
        /// </summary>
        /// <param name="action">The action to send.</param>
        protected void Send(Action action)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Send(action);
        }

        /// <summary>
        /// Sends the specified action with the specified state synchronously.
        /// </summary>
        /// <typeparam name="TState">The type of the UI state.</typeparam>
        /// <param name="action">The action to send.</param>
        /// <param name="state">The state to pass along.</param>
        protected void Send<TState>(Action<TState> action,
                                    TState state)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Send(action, state);
        }

        /// <summary>
        /// Sends the specified action with the specified states synchronously.
        /// </summary>
        /// <typeparam name="TState1">The type of the first UI state.</typeparam>
        /// <typeparam name="TState2">The type of the second UI state.</typeparam>
        /// <param name="updateUIAction">The action to send.</param>
        /// <param name="state1">The first state to pass along.</param>
        /// <param name="state2">The second state to pass along.</param>
        protected void Send<TState1, TState2>(Action<TState1, TState2> updateUIAction,
                                              TState1 state1,
                                              TState2 state2)
        {
            if (Canceled)
            {
                return;
            }
            _actionProxy.Send(updateUIAction, state1, state2);
        }

        /// <summary>
        /// Sends the specified action to be operated by the UI thread.
        /// </summary>
        /// <param name="action">The action to send.</param>
        protected Task SendAsync(Action action)
        {
            // Cancellation is checked when the action runs rather than when it is queued; a
            // canceled action still completes its task normally.
            Action guardedAction = () =>
                                   {
                                       if (Canceled)
                                       {
                                           return;
                                       }
                                       action.Invoke();
                                   };
            return guardedAction.RunOnSchedulerAsync(_uiScheduler);
        }

        /// <summary>
        /// Sends the specified action to be operated by the UI thread.
        /// </summary>
        /// <typeparam name="TState">The type of the UI state.</typeparam>
        /// <param name="action">The action to send.</param>
        /// <param name="state">The state to pass along.</param>
        protected Task SendAsync<TState>(Action<TState> action,
                                           TState state)
        {
            Action guardedAction = () =>
                                   {
                                       if (Canceled)
                                       {
                                           return;
                                       }
                                       action.Invoke(state);
                                   };
            return guardedAction.RunOnSchedulerAsync(_uiScheduler);
        }

        /// <summary>
        /// sends the task asynchronous.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>Task.</returns>
        protected Task SendTaskAsync(Func<Task> action)
        {
            Argument.NotNull(action, nameof(action));
            // Unwrap makes the returned task complete when the inner task finishes, not merely
            // when it has started on the UI scheduler.
            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, _uiScheduler)
                       .Unwrap();
        }

        /// <summary>
        /// Sets the binding values.
        /// </summary>
        /// <typeparam name="TKey">The type of the t key.</typeparam>
        /// <typeparam name="TValue">The type of the t value.</typeparam>
        /// <param name="grid">The grid.</param>
        /// <param name="bindingList">The binding list.</param>
        /// <param name="values">The values.</param>
        protected void SetBindingValues<TKey, TValue>(DevExpress.XtraGrid.GridControl grid,
                                                      ConcurrentFastBindingList<TKey, TValue> bindingList,
                                                      IReadOnlyCollection<TValue> values)
        {
            SetBindingValues(grid, bindingList, values, false);
        }

        /// <summary>
        /// Sets the binding values.
        /// </summary>
        /// <typeparam name="TKey">The type of the t key.</typeparam>
        /// <typeparam name="TValue">The type of the t value.</typeparam>
        /// <param name="grid">The grid.</param>
        /// <param name="bindingList">The binding list.</param>
        /// <param name="values">The values.</param>
        /// <param name="bestFitColumns">if set to <c>true</c> [best fit columns].</param>
        protected void SetBindingValues<TKey, TValue>(DevExpress.XtraGrid.GridControl grid,
                                                      ConcurrentFastBindingList<TKey, TValue> bindingList,
                                                      IReadOnlyCollection<TValue> values,
                                                      bool bestFitColumns)
        {
            Send(() =>
                 {
                     // Checked again because the control may be canceled between queueing and
                     // execution.
                     if (Canceled)
                     {
                         return;
                     }
                     grid.SetBindingValues(bindingList, values);
                     // Best fit is skipped for empty data, where it would size the columns to
                     // their headers alone.
                     if (bestFitColumns && values.Count > 0)
                     {
                         (grid.MainView as GridView)?.BestFitColumns();
                     }
                 });
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        /// <returns><c>true</c> if operation is already canceled, <c>false</c> otherwise.</returns>
        protected bool SetCanceled()
        {
            // Atomic exchange makes cancellation idempotent and reports whether an earlier call
            // already canceled.
            return Interlocked.Exchange(ref _canceled, 1) == 1;
        }

        /// <summary>
        /// Sets control resources.
        /// </summary>
        protected virtual void SetResources()
        {
        }

        /// <summary>
        /// Starts activity indicator on this control.
        /// </summary>
        protected void StartBusyIndicator()
        {
            // Closing any existing overlay first keeps at most one overlay open, so repeated
            // starts do not leak handles.
            StopBusyIndicator();
            _busyIndicator = SplashScreenManager.ShowOverlayForm(this);
        }
        
        /// <summary>
        /// Stops activity indicator on this control.
        /// </summary>
        protected void StopBusyIndicator()
        {
            if (_busyIndicator != null)
            {
                _busyIndicator.Dispose();
                _busyIndicator = null;
            }
        }
        #endregion
    }
}
