/*
 * Modal progress dialog that runs one WorkItemController and streams the controller's text reports
 * into a scrolling status control. The constructor subscribes to run completion and to per-item
 * errors. OnShownAsync binds the form as both progress sinks and starts the run, so the work only
 * begins once the form is shown. While the run is active the close button cancels it. On
 * completion, CompleteActionsInternal, invoked through Send, stops the spinner, writes a summary,
 * and then either closes the form or turns the button into a plain close button. The auto-close
 * checkbox is saved to the user settings when the form closes.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraLayout;

using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using System.Collections.Generic;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// A progress bar modal dialog displaying read from the awaited calls on the given action.
    /// Content must implement IProgress&lt;string&gt;.
    /// </summary>
    /// <remarks>
    /// The given action is responsible for updating our bound IProgress via Report.
    /// </remarks>
    internal sealed class RefreshFilesView : STForm, IProgress<string>, IProgress<IEnumerable<string>>
    {
        private readonly bool _allowCancel;
        private readonly WorkItemController _controller;
        /// <summary>
        /// Set by any failed or cancelled work item and never reset; it blocks auto close even when
        /// the run as a whole succeeds.
        /// </summary>
        private bool _error;
        private STSimpleButton btnClose;
        private CircleProgressIndicator throbber;
        private STCheckBox chkClose;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private LayoutControlItem lcClose;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcChkClose;
        private LayoutControlItem lcSpinner;
        private ScrollingStatusControl txtStatus;
        private LayoutControlItem lcTxtStatus;
        private STSimpleButton btnCopyClipboard;
        private LayoutControlItem lcBtnCopyClipboard;

        /// <summary>
        /// The completion and error handlers are attached here, while the progress sinks are bound
        /// only later, in OnShownAsync.
        /// </summary>
        internal RefreshFilesView(WorkItemController controller, bool allowCancel) : this()
        {
            _allowCancel = allowCancel;

            _controller = controller;
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);
            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.BindWorkItemCompleted(ControllerWorkItemCompleted);
        }

        /// <summary>
        /// For design and indirectly.
        /// </summary>
        private RefreshFilesView()
        {
            InitializeComponent();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.NotNull("e");
            try
            {
                // A configuration error while saving is logged, and the form still closes because
                // base.OnFormClosing runs in finally.
                MELRERO.UI.Controllers.Configuration.Protect.AutoCloseRefreshFiles = chkClose.Checked;
                MELRERO.UI.Controllers.Configuration.Protect.SavePerUserRoamingAndLocal();
            }
            catch (ConfigurationErrorsException configurationErrorsException)
            {
                Trace.Out().Error(configurationErrorsException);
            }
            finally
            {
                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Starts this form's underlying work item controller allowing updates via its IProgress implementation.
        /// </summary>
        protected override Task OnShownAsync()
        {
            throbber.Start();
            // The casts pick each Bind overload explicitly, because the form implements both
            // progress interfaces.
            _controller.Bind((IProgress<IEnumerable<string>>)this);
            _controller.Bind((IProgress<string>)this);
            var task = _controller.RunAsync();
            // assure we stay the topmost form. can possibly occur if a file is downloaded while a patch is published.
            Activate();
            return task;
        }

        /// <summary>
        /// Form localization. Normally we would use localizable properties but we have a few
        /// special case base class controls that should always be visible and may need localizing.
        /// </summary>
        protected override void SetResources()
        {
            // When cancel is not allowed, the button's layout item stays disabled until
            // CompleteActionsInternal enables it.
            lcClose.Enabled = _allowCancel;
            chkClose.Checked = MELRERO.UI.Controllers.Configuration.Protect.AutoCloseRefreshFiles;
        }

        public void Report(IEnumerable<string> values)
        {
            // A list report is forwarded whole, while single strings pass through AddToStatus,
            // which drops empty values.
            txtStatus.PostRange(values);
        }

        public void Report(string value) { AddToStatus(value); }

        internal static void RunModal(IWin32Window owner, WorkItemController workItemController, string titleText, bool allowCancel)
        {
            using(var view = new RefreshFilesView(workItemController, allowCancel)) {
                view.Text = titleText;
                view.ShowDialog(owner);
            }
        }

        private void AddToStatus(string status)
        {
            // Null or empty text is ignored, so Report("") adds no line.
            if (!String.IsNullOrEmpty(status)) {
                txtStatus.PostSingle(status);
            }
        }

        /// <summary>
        /// Async void because it is an event handler; after cancelling, the button is relabelled
        /// and disabled until completion enables it again.
        /// </summary>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            await CancelWorkAsync().ConfigureAwait(true);
            btnClose.Text = HotKeys.CloseItemText;
            lcClose.Enabled = false;
        }

        private void BtnCopyClipboardClick(object sender, EventArgs e)
        {
            Clipboard.SetText(txtStatus.SelectValues().ToString());
        }

        private Task CancelWorkAsync()
        {
            // The form is marked cancelled and the message is shown before the controller is asked
            // to stop.
            SetCanceled();
            AddToStatus(FormResources.CancelingProcess);
            return _controller.CancelAsync();
        }

        private void CompleteActionsInternal()
        {
            throbber.Stop();
            // A cancelled or failed run unchecks auto close so the summary stays visible, and
            // OnFormClosing then saves that unchecked state as the user's setting.
            if (_controller.Result == ActionResult.Cancelled || _controller.Result == ActionResult.Error)
            {
                chkClose.Checked = false;
                AddToStatus(FormResources.ProcessCompleteWithErrors);
            }
            else
            {
                AddToStatus(FormResources.ProcessComplete);
            }
            btnClose.Text = FormResources.Close;
            lcClose.Enabled = true;
            // Auto close needs both the checkbox and no per-item failure recorded in _error.
            if (!_error && chkClose.Checked)
            {
                Close();
                return;
            }

            // Otherwise the cancel handler is detached, so the button now only closes the dialog
            // through its Cancel DialogResult.
            btnClose.Click -= BtnCancelClick;
            btnClose.DialogResult = DialogResult.Cancel;
        }

        private Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // CompleteActionsInternal changes controls, so it goes through Send instead of running
            // directly inside the controller callback.
            Send(CompleteActionsInternal);
            return Task.CompletedTask;
        }

        private void ControllerWorkItemCompleted(IWorkItemController sender, WorkItem e)
        {
            // Accumulates with OR, so a later successful item cannot clear an earlier failure.
            _error = _error || e.Result == ActionResult.Error || e.Result == ActionResult.Cancelled;
        }

        private void ControllerWorkItemError(WorkItem sender, Exception e) { _error = true; }

        /// <summary>
        /// Release unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // Disposing also marks the form cancelled and stops the spinner; the null check
                // covers a throbber that was never created.
                SetCanceled();
                throbber?.Stop();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructs custom controls and other objects for this form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefreshFilesView));
            this.pnlBackground = new STLayoutControl();
            this.btnCopyClipboard = new STSimpleButton();
            this.txtStatus = new ScrollingStatusControl();
            this.throbber = new CircleProgressIndicator();
            this.chkClose = new STCheckBox();
            this.btnClose = new STSimpleButton();
            this.Root = new STLayoutControlGroup();
            this.lcClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSpinner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCopyClipboard = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCopyClipboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnCopyClipboard);
            this.pnlBackground.Controls.Add(this.txtStatus);
            this.pnlBackground.Controls.Add(this.throbber);
            this.pnlBackground.Controls.Add(this.chkClose);
            this.pnlBackground.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Root = this.Root;
            // 
            // btnCopyClipboard
            // 
            resources.ApplyResources(this.btnCopyClipboard, "btnCopyClipboard");
            this.btnCopyClipboard.AutoWidthInLayoutControl = true;
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.StyleController = this.pnlBackground;
            this.btnCopyClipboard.Click += this.BtnCopyClipboardClick;
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            // 
            // throbber
            // 
            resources.ApplyResources(this.throbber, "throbber");
            this.throbber.BarAnimationElementThickness = 2;
            this.throbber.Name = "throbber";
            this.throbber.RingAnimationDiameter = 22;
            this.throbber.ShowCaption = false;
            this.throbber.ShowDescription = false;
            this.throbber.ShowToolTips = false;
            this.throbber.StyleController = this.pnlBackground;
            this.throbber.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // chkClose
            // 
            this.chkClose.AutoSizeInLayoutControl = true;
            this.chkClose.CausesValidation = false;
            resources.ApplyResources(this.chkClose, "chkClose");
            this.chkClose.Name = "chkClose";
            this.chkClose.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkClose.Properties.Caption = resources.GetString("chkClose.Properties.Caption");
            this.chkClose.StyleController = this.pnlBackground;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AutoWidthInLayoutControl = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlBackground;
            this.btnClose.Click += this.BtnCancelClick;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new LayoutControlItem[] {
            this.lcClose,
            this.lcChkClose,
            this.lcSpinner,
            this.lcTxtStatus,
            this.lcBtnCopyClipboard,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(637, 561);
            this.Root.TextVisible = false;
            // 
            // lcClose
            // 
            this.lcClose.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcClose.Control = this.btnClose;
            resources.ApplyResources(this.lcClose, "lcClose");
            this.lcClose.Location = new System.Drawing.Point(538, 509);
            this.lcClose.Name = "lcClose";
            this.lcClose.Size = new System.Drawing.Size(79, 32);
            this.lcClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcClose.TextVisible = false;
            // 
            // lcChkClose
            // 
            this.lcChkClose.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkClose.Control = this.chkClose;
            resources.ApplyResources(this.lcChkClose, "lcChkClose");
            this.lcChkClose.Location = new System.Drawing.Point(32, 509);
            this.lcChkClose.Name = "lcChkClose";
            this.lcChkClose.Size = new System.Drawing.Size(122, 32);
            this.lcChkClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkClose.TextVisible = false;
            // 
            // lcSpinner
            // 
            this.lcSpinner.Control = this.throbber;
            resources.ApplyResources(this.lcSpinner, "lcSpinner");
            this.lcSpinner.Location = new System.Drawing.Point(0, 509);
            this.lcSpinner.MinSize = new System.Drawing.Size(32, 32);
            this.lcSpinner.Name = "lcSpinner";
            this.lcSpinner.Size = new System.Drawing.Size(32, 32);
            this.lcSpinner.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcSpinner.TextSize = new System.Drawing.Size(0, 0);
            this.lcSpinner.TextVisible = false;
            // 
            // lcTxtStatus
            // 
            this.lcTxtStatus.Control = this.txtStatus;
            this.lcTxtStatus.Location = new System.Drawing.Point(0, 0);
            this.lcTxtStatus.Name = "lcTxtStatus";
            this.lcTxtStatus.Size = new System.Drawing.Size(617, 509);
            this.lcTxtStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcTxtStatus.TextVisible = false;
            // 
            // lcBtnCopyClipboard
            // 
            this.lcBtnCopyClipboard.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnCopyClipboard.Control = this.btnCopyClipboard;
            resources.ApplyResources(this.lcBtnCopyClipboard, "lcBtnCopyClipboard");
            this.lcBtnCopyClipboard.Location = new System.Drawing.Point(443, 509);
            this.lcBtnCopyClipboard.Name = "lcBtnCopyClipboard";
            this.lcBtnCopyClipboard.Size = new System.Drawing.Size(95, 32);
            this.lcBtnCopyClipboard.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCopyClipboard.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(154, 509);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(289, 32);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ControlBox = false;
            this.Controls.Add(this.pnlBackground);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.Name = "RefreshFilesView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkClose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCopyClipboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
