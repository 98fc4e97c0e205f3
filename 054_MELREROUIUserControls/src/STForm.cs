// The console's dialog and window base: the XtraForm counterpart of STToolbarForm, with the same
// peer-backed help, busy indicator, load/shown hooks and UI automation window pattern.
namespace MELRERO.UI.UserControls {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Threading.Tasks;
  using System.Windows.Automation;
  using System.Windows.Automation.Provider;
  using System.Windows.Forms;
  using Core;
  using DevExpress.Utils.Svg;
    using DevExpress.XtraEditors;
  using MELRERO.UI.UserControls.Properties;

  public partial class STForm : XtraForm, IWindowProvider, IRawElementProviderSimple, ITaskForm {
    /// <summary>
    /// The peer is created only outside design mode, so the members that read _peer work only at
    /// run time; Dispose checks it for null before use.
    /// </summary>
    protected STForm() {
      // Minor setup for form.
      InitializeComponent();
      _designMode = ControlExtensions.IsActuallyDesignMode();
      // Glow border and peer are skipped in the designer, so the designer shows a plain form
      // without the run-time machinery.
      IconOptions.ShowIcon = false; // Prevent icon in title bar and task bar.
      if (!_designMode) {
        FormBorderEffect = FormBorderEffect.Glow;
        _peer = new STFormPeer();
      }
    }

    /// <summary>
    /// Gets or sets a flag that indicates whether the form is closed when the ESCAPE key
    /// is pressed and no cancel button is set. The default is <b>false</b>.
    /// </summary>
    [Browsable(true)]
    protected bool AllowBuiltInCloseOnEscapeKey { get; set; }

    /// <summary>
    /// Gets a boolean value indicating whether the user has cancelled or closed the form.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected bool Canceled {
      get { return _peer.Canceled; }
    }

    /// <summary>
    /// Gets the integer representing the id of this form's help topic.
    /// </summary>
    protected int HelpIndex {
      get { return _peer.HelpIndex; }
    }

    /// <summary>
    /// Gets a boolean indicating whether this task or a sub task of this task has a
    /// busy indicator.
    /// </summary>
    protected bool IsBusy {
      get { return _peer.IsBusy; }
    }

    public static void BindHelpPresenter(Action<int> showHelpIndex) {
      STFormPeer.BindHelpPresenter(showHelpIndex);
    }

    public Rectangle SelectRestoreBounds() {
      return new Rectangle(Location, Size);
    }

    /// <summary>
    /// Sets the help id for a given form within the User Guide.
    /// </summary>
    /// <param name="index">An integer representing the help id.</param>
    public void SetHelpId(int index) {
      _peer.SetHelpId(index);
    }

    /// <summary>
    /// The steps run in a fixed order: resources, layout and size are applied before base.OnLoad,
    /// so Load handlers see them. Then the UI is disabled and OnLoadAsync runs. Completing
    /// _asyncLoad afterwards is what lets OnShown continue.
    /// </summary>
    protected override async void OnLoad(EventArgs e) {
      if(!_designMode) {
        STFormPeer.StartLoadTelemetry(Name);
      }
      SetResources();
      LoadLayout();
      SetWindowSizeAndLocation();
      base.OnLoad(e);
      if(!_designMode) {
        ToggleUIWhileLoading(false);

        WindowState = WindowState; // Takes care of repeat shows.

        // A form shown again would call SetResult on an already completed source, which throws, so
        // a finished source is replaced before this load signals it.
        if(_asyncLoad.Task.IsCompleted) {
          _asyncLoad = new TaskCompletionSource<bool>();
        }

        await OnLoadAsync().ConfigureAwait(true);
        // This releases the await in OnShown, so OnShownAsync never starts before OnLoadAsync has
        // finished.
        _asyncLoad.SetResult(true);
      }
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so F1 reaches here even when a child control has
    /// focus. It is consumed and not passed to base.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
      Argument.NotNull(e, nameof(e));

      if(e.KeyCode == Keys.F1) {
        _peer.ShowHelp();
        return;
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Shown can fire while OnLoadAsync is still running, so this waits on _asyncLoad first. The
    /// finally block always marks the form ready for UI Automation, even when loading or showing
    /// throws.
    /// </summary>
    protected override async void OnShown(EventArgs e) {
      base.OnShown(e);
      if(!_designMode) {
        try {
          await _asyncLoad.Task.ConfigureAwait(true);
          await OnShownAsync().ConfigureAwait(true);
          if(!_designMode) {
            STFormPeer.StopLoadTelemetry(this);
          }
        }
        catch(NullReferenceException) {
          // Only a NullReferenceException after the form was canceled is swallowed; any other is
          // rethrown after the finally block runs.
          if(Canceled) {
            return; // Some sort of Dispose happened mid-run.
          }
          throw;
        }
        finally {
          // This runs on every path, including a rethrow, so automation clients always get the
          // event and the ReadyForUserInteraction state.
          STFormPeer.RaiseAutomationEvent(this, this);
          InteractionState = WindowInteractionState.ReadyForUserInteraction;
        }
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e) {
      Argument.NotNull(e, nameof(e));

      // The layout is saved before base raises FormClosing, so it is written even when a handler
      // then cancels the close.
      SaveLayout();
      base.OnFormClosing(e);
      // The form is marked canceled only when the close really proceeds.
      if(!e.Cancel) {
        SetCanceled();
      }
    }

    protected override bool ProcessDialogKey(Keys keyData) {
      // Escape closes the form only with no modifier keys, no CancelButton (which would handle
      // Escape itself) and the opt-in flag set. Returning true marks the key as handled.
      if(
        keyData == Keys.Escape
        && ModifierKeys == 0
        && CancelButton == null
        && AllowBuiltInCloseOnEscapeKey) {
        Close();
        return true;
      }
      return base.ProcessDialogKey(keyData);
    }

    #region IWindowProvider Members

    public object GetPatternProvider(int patternId) {
      return _peer.GetPatternProvider(patternId);
    }

    public object GetPropertyValue(int propertyId) {
      // This answers the UI Automation property queries for the form's root element through the
      // peer.
      return STFormPeer.GetPropertyValue(this, propertyId);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public IRawElementProviderSimple HostRawElementProvider {
      get { return STFormPeer.GetHostRawElementProvider(this); }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public ProviderOptions ProviderOptions {
      get {
        // The provider runs in-process with the window, and UI Automation calls it by COM
        // threading rules.
        return ProviderOptions.ServerSideProvider
               | ProviderOptions.UseComThreading;
      }
    }

    /// <summary>
    /// This is the ITaskForm scheduler, used by callers to run continuations on this form's UI
    /// thread.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TaskScheduler UIScheduler => _peer.UIScheduler;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool IsModal {
      get { return Modal; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool IsTopmost {
      get { return TopLevel; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool Maximizable {
      get { return MaximizeBox; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool Minimizable {
      get { return MinimizeBox; }
    }

    public void SetVisualState(WindowVisualState state) {
      STFormPeer.SetVisualState(this, this, state);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public WindowVisualState VisualState {
      get { return STFormPeer.GetVisualState(this); }
    }

    public bool WaitForInputIdle(int milliseconds) {
      return STFormPeer.WaitForInputIdle(this, this, milliseconds);
    }

    #endregion IWindowProvider Members

    protected HelpProvider GetHelpProvider() {
      return _helpProvider;
    }

    /// <summary>
    /// The default caption for save validation errors is the Save resource text.
    /// </summary>
    protected virtual string GetSaveValidationCaption() {
      return Resources.Save;
    }

    protected bool IsActuallyDesignMode() {
      return _designMode;
    }
    
    protected virtual void LoadLayout() {
    }

    protected virtual Task OnLoadAsync() {
      return Task.CompletedTask;
    }

    protected virtual Task OnShownAsync() {
      return Task.CompletedTask;
    }

    protected void Post(Action updateUIAction) {
      _peer.Post(updateUIAction);
    }

    protected void Post<TState>(Action<TState> updateUIAction, TState state) {
      _peer.Post(updateUIAction, state);
    }

    protected void RestoreWindowLayout(WindowAttributes attributes) {
      Argument.NotNull(attributes, nameof(attributes));
      STFormPeer.RestoreWindowLayout(this, attributes);
    }

    protected virtual void SaveLayout() {
    }

    protected void Send(Action updateUIAction) {
      _peer.Send(updateUIAction);
    }

    protected Task SendAsync(Action action) {
      return _peer.SendAsync(action);
    }

    protected bool SetCanceled() {
      return _peer.SetCanceled();
    }

    protected void SetIcon(SvgImage value) {
      STFormPeer.SetIcon(this, value);
    }

    protected void SetIcon(Icon value) {
      STFormPeer.SetIcon(this, value);
    }
    
    protected virtual void SetResources() {
    }

    protected virtual void SetWindowSizeAndLocation() {
    }

    protected void SetWindowSizeAndLocation(Rectangle windowBounds, Point location, int percentOfForm) {
      ControlExtensions.SetWindowSizeAndLocation(this, windowBounds, location, percentOfForm);
    }

    protected void StartBusyIndicator(Control owner) {
      StartBusyIndicatorInternal(owner);
    }

    protected void StartBusyIndicator() {
      StartBusyIndicatorInternal(this);
    }

    protected void StopBusyIndicator() {
      _peer.StopBusyIndicator();
    }

    protected virtual void ToggleUIWhileLoading(bool enabled) {
    }

    protected virtual bool ValidForSave(out string errorMessage) {
      errorMessage = null;
      return true;
    }

    /// <summary>
    /// A failing validation shows a message box only when it returned a non-empty message.
    /// Otherwise it fails silently, but it still returns false.
    /// </summary>
    protected bool ValidForSaveWithErrorMessage() {
      if(!ValidForSave(out string message)) {
        if(!string.IsNullOrEmpty(message)) {
          STMessageBox.ShowError(this, message, GetSaveValidationCaption());
        }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Any running indicator is stopped first, so only one busy indicator is active at a time.
    /// </summary>
    private void StartBusyIndicatorInternal(Control owner) {
      StopBusyIndicator();
      _peer.StartBusyIndicatorInternal(owner);
    }

    protected override void Dispose(bool disposing) {
      if(disposing) {
        if(_peer != null) {
          // Setting canceled first lets an OnShown still awaiting load see Canceled and return
          // quietly.
          SetCanceled();
          StopBusyIndicator();
        }
        if(_helpProvider != null) {
          _helpProvider.Dispose();
        }
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// KeyPreview is what routes F1 to OnKeyDown. The help provider is created here and disposed in
    /// Dispose.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STForm));
      _helpProvider = new HelpProvider();
      this.SuspendLayout();
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.DoubleBuffered = true;
      this.KeyPreview = true;
      this.Name = "STForm";
      this.ShowIcon = false;
      this.ResumeLayout(false);
    }

    #region Private members

    /// <summary>
    /// The UI Automation window pattern's Close maps to the form's normal Close, so FormClosing and
    /// the layout save still run.
    /// </summary>
    void IWindowProvider.Close() {
      Close();
    }

    private readonly bool _designMode;
    private readonly STFormPeer _peer;
    private HelpProvider _helpProvider;
    private IContainer components;
    /// <summary>
    /// This signals OnShown that OnLoadAsync has completed. It is replaced once completed so the
    /// form can be loaded again.
    /// </summary>
    private TaskCompletionSource<bool> _asyncLoad = new TaskCompletionSource<bool>();
    #endregion Private members

    /// <summary>
    /// Gets a value indicating the form's response to user input.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public WindowInteractionState InteractionState { get; private set; } =
      WindowInteractionState.NotResponding;
  }
}
