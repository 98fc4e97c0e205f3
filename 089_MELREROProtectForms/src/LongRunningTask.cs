using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using SysExcept = System.Exception;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  /// Shows the progress of a long-running task.
  /// </summary>
  internal sealed partial class LongRunningTask : STForm, IProgress<StepProgress>, IProgress<string>
  {
    IWorkItemController _controller;
    ManualResetEventSlim _doneEvent;
    int _maxValue;

    #region Public Methods
    /// <summary>
    /// Initializes a new instance of the LongRunningTask class with a custom caption and marquee progress mode.
    /// </summary>
    /// <param name="caption">The caption (title) of the dialog.</param>
    /// <param name="marqueProgress"><b>true</b> to use marquee progress mode; <b>false</b> to use percentage progress mode.</param>
    public LongRunningTask(string caption, bool marqueProgress)
      : this()
    {
      Text = string.IsNullOrEmpty(caption) ? PropertiesController.GetApplicationName() : caption;

      // Only one of the two bars is visible: the marquee bar for indeterminate work, the step bar
      // otherwise.
      lcMpb.SetVisibility(marqueProgress);
      lcPb.SetVisibility(!marqueProgress);
    }

    /// <summary>
    /// Initializes a new instance of the LongRunningTask class.
    /// </summary>
    LongRunningTask()
    {
      InitializeComponent();

      if (!IsActuallyDesignMode())
      {
        lcMpb.SetVisibility(false);
        lcPb.SetVisibility(true);

        lblMessage.Text = string.Empty;
        SetIcon(SvgImages.ApplicationLogo);
        ShowInTaskbar = true;
      }
    }

    /// <summary>
    /// Asynchronously shows the status of the specified work item controller in a non-modal dialog.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="controller">The controller.</param>
    /// <returns>A Task that tracks the progress of the WorkItemController. You can <c>await</c> this Task to wait for the action to complete.</returns>
    public Task ShowNonModalStatusAsync(Form parent, IWorkItemController controller)
    {
      Argument.NotNull(controller, "controller");

      _controller = controller;
      _controller.BindWorkItemError(ControllerWorkItemError);
      _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);
      _doneEvent = new ManualResetEventSlim(false);

      this.StartPosition = FormStartPosition.Manual;

      var loc = parent.Location;

      // Centres the dialog over the parent by hand; this uses parent.Location and size, so the
      // parent must not be null.
      this.Location = new System.Drawing.Point(loc.X + (parent.Width - base.Width) / 2,
                                               loc.Y + (parent.Height - base.Height) / 2);

      Show(parent);

      // The returned task completes only when the run-completed handler or Dispose sets the
      // event, so awaiting it waits for the controller to finish or the form to close; the task
      // releases the event once its wait is over.
      var doneEvent = _doneEvent;
      return Task.Run(() => { doneEvent.Wait(); doneEvent.Dispose(); });
    }

    /// <summary>
    /// Shows the status of the specified work item controller in modal dialog.
    /// </summary>
    /// <param name="owner">The parent.</param>
    /// <param name="controller">The controller.</param>
    public void ShowStatus(IWin32Window owner, IWorkItemController controller)
    {
      Argument.NotNull(controller, "controller");

      _controller = controller;
      _controller.BindWorkItemError(ControllerWorkItemError);
      _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);

      ShowDialog(owner);
    }
    #endregion

    #region Base class method overrides     
    protected override Task OnShownAsync()
    {
      throbber.Start();

      this.Activate();

      //No need to capture as it is run on main thread already
      return _controller.RunAsync();
    }

    protected override void SetResources()
    {
      SetIcon(SvgImages.ApplicationLogo);
    }

    public void Report(StepProgress value)
    {
      //WinForm control. Need to tell it to dispatch to the main thread
      base.Send(() =>
       {
         // Max and Value are converted with the invariant culture so a report parses the same way
         // under any user locale.
         var maxValue = Convert.ToInt32(value.Max, NumberFormatInfo.InvariantInfo);
         var val = Convert.ToInt32(value.Value, NumberFormatInfo.InvariantInfo);

         if (!String.IsNullOrEmpty(value.Message))
         {
           lblMessage.Text = value.Message;
         }

         // A maximum of -1 keeps the previous maximum, so a report can move the bar without
         // resizing it.
         if (_maxValue != maxValue && maxValue != -1)
         {
           pb.Maximum = maxValue;
           _maxValue = maxValue;
         }

         // Explicit values lower than the current bar position are ignored, so the bar never moves
         // backwards; -1 bypasses this check.
         if (val != -1 && val < pb.Value)
           return;

         // A value of -1 means advance by one step, stopping at the current maximum instead of
         // passing it.
         if (val == -1)
         {
           if (pb.Value + 1 <= _maxValue)
             pb.Value++;
         }
         else if (val <= _maxValue)
         {
           pb.Value = val;
         }
       });
    }

    public async void Report(String value)
    {
      await base.SendAsync(() => ReportProgressInternal(value))
                .ConfigureAwait(true);
    }

    async void BtnCancelClick(object sender, EventArgs e)
    {
      // When SetCanceled returns true, the remaining cancel steps are skipped.
      if (SetCanceled()) return;

      btnCancel.Enabled = false;
      btnCancel.Text = FormResources.CancelingDots;

      Report(new StepProgress(FormResources.CancelingProcess));

      await _controller.CancelAsync().ConfigureAwait(true);
    }

    Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
    {
      // The event is set before the close is posted, so awaiters of ShowNonModalStatusAsync are
      // released even if the dialog is already closing.
      _doneEvent?.Set();

      return base.SendAsync(Close);
    }

    async void ControllerWorkItemError(WorkItem sender, SysExcept e)
    {
      await base.SendAsync(() => ShowError(e))
                .ConfigureAwait(true);
    }

    void ReportProgressInternal(String value)
    {
      if (!String.IsNullOrEmpty(value))
      {
        lblMessage.Text = value;
      }
    }

    void ShowError(SysExcept e)
    {
      // Errors reported after the user has canceled are not shown.
      if (this.Canceled) return;

      // Only a UserViewableException supplies secondary details; any other exception passes null
      // details.
      var details = (e as UserViewableException)?.SecondaryMessage;

      STMessageBox.ShowError(this, details, Text, e.Message);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Marks the form canceled before signalling the wait handle, so errors that arrive late are
        // suppressed.
        this.SetCanceled();
        if (_doneEvent != null)
        {
          _doneEvent.Set();

          _doneEvent = null;
        }
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
