/*
 * Runs a modal dialog in which the user picks an operation and either runs it at once or schedules
 * it. The dialog hosts a RunOperationSelector. When loading, it wires the Cancel button and the
 * selector's DoOperation event, then starts the selector with the operation passed to the
 * constructor. When DoOperation fires, a RunOperationResultProcessor schedules the request and
 * saves the settings, is stored, and the dialog closes. ShowModal returns the stored processor, or
 * null if the user cancelled.
 */
namespace MELRERO.Protect.Forms.Workflow
{
    #region Using Statements

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraLayout;

    using MELRERO.Core;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.UserControls;

    #endregion

    /// <summary>
    /// Form that allows user to run or schedule an operation.
    /// </summary>
    internal sealed class RunOperation : STForm
    {
        #region Fields

        /// <summary>
        /// Caches the operation to be performed.
        /// </summary>
        private readonly AgentlessOperation _operation;

        /// <summary>
        /// Set only after scheduling and saving succeed; it stays null when the dialog is cancelled
        /// or closed, so ShowModal returns null in those cases.
        /// </summary>
        private RunOperationResultProcessor _result;

        private STSimpleButton btnCancel;
        private RunOperationSelector uxOperationSelector;
        private STLayoutControl pnlRunOperation;
        private STLayoutControlGroup root;
        private LayoutControlItem lcCancel;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem layoutControlItem1;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RunOperation"/> class.
        /// </summary>
        public RunOperation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RunOperation"/> class.
        /// </summary>
        /// <param name="operation">
        /// The operation to be performed.
        /// </param>
        public RunOperation(AgentlessOperation operation)
            : this()
        {
            MELRERO.Core.Argument.NotNull(operation, "operation");

            // The parameterless constructor leaves this null, and it is still passed to
            // SetInitialStateAsync.
            _operation = operation;
        }

        #endregion

        #region Protected Methods

        protected override Task OnLoadAsync()
        {
            this.btnCancel.Click += this.BtnCancelClick;
            // Setting CancelButton makes Escape raise the same click, so Escape also clears
            // _result.
            this.CancelButton = this.btnCancel;

            this.uxOperationSelector.DoOperation += this.UxOperationSelectorDoOperation;

            return this.uxOperationSelector.SetInitialStateAsync(_operation);
        }

        protected override void SetResources()
        {
            // Help topic 305 is also used by the F1 handler below; change both together.
            this.GetHelpProvider().Register(this, 305);
        }

        protected override void SetWindowSizeAndLocation()
        {
            // Uses Owner, which ShowDialog(owner) in ShowModal sets before the form loads.
            this.SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 90);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the form as a modal dialog.
        /// </summary>
        /// <param name="owner">The window that owns this form.</param>
        /// <returns>An operation-result processor.</returns>
        internal RunOperationResultProcessor ShowModal(IWin32Window owner)
        {
            Argument.NotNull(owner, "owner");

            // Blocks until one of the handlers calls Close.
            this.ShowDialog(owner);
            return _result;
        }

        #endregion

        #region Event Handling

        private void BtnCancelClick(object sender, EventArgs e)
        {
            _result = null;
            this.Close();
        }

        private void RunScanKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpController.ShowHelp(305);
            }
        }

        /// <summary>
        /// If scheduling returns false, for example because no scheduler credential was obtained,
        /// the dialog stays open and _result is unchanged, so the user can retry or cancel.
        /// </summary>
        private async void UxOperationSelectorDoOperation(object sender, EventArgs e)
        {
            var resultProcessor = new RunOperationResultProcessor(this.uxOperationSelector);

            // ConfigureAwait(true) keeps the rest of the handler on the UI thread, which Close
            // requires.
            if (await resultProcessor.ScheduleRequestedOperationAsync(this, CancellationToken.None).ConfigureAwait(true))
            {
                await resultProcessor.SaveOperationSettingsAsync().ConfigureAwait(true);
                // Assigned before Close so that ShowModal, resuming after ShowDialog returns,
                // reads the processor.
                _result = resultProcessor;
                this.Close();
            }
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RunOperation));
            this.btnCancel = new STSimpleButton();
            this.pnlRunOperation = new STLayoutControl();
            this.uxOperationSelector = new RunOperationSelector();
            this.root = new STLayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.lcCancel = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)this.pnlRunOperation).BeginInit();
            this.pnlRunOperation.SuspendLayout();
            ((ISupportInitialize)this.root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((ISupportInitialize)this.lcCancel).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlRunOperation;
            // 
            // pnlRunOperation
            // 
            this.pnlRunOperation.AllowCustomization = false;
            this.pnlRunOperation.Controls.Add(this.uxOperationSelector);
            this.pnlRunOperation.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlRunOperation, "pnlRunOperation");
            this.pnlRunOperation.Name = "pnlRunOperation";
            this.pnlRunOperation.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(839, 344, 250, 350);
            this.pnlRunOperation.OptionsView.UseDefaultDragAndDropRendering = false;
            this.pnlRunOperation.Root = this.root;
            // 
            // uxOperationSelector
            // 
            resources.ApplyResources(this.uxOperationSelector, "uxOperationSelector");
            this.uxOperationSelector.Name = "uxOperationSelector";
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lcCancel,
            this.emptySpaceItem1});
            this.root.Name = "root";
            this.root.Size = new Size(913, 641);
            this.root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uxOperationSelector;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(893, 594);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new Point(814, 594);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new Size(79, 27);
            this.lcCancel.TextSize = new Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 594);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(814, 27);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // RunOperation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlRunOperation);
            this.MinimizeBox = false;
            this.Name = "RunOperation";
            this.ShowInTaskbar = false;
            this.KeyDown += new KeyEventHandler(this.RunScanKeyDown);
            ((ISupportInitialize)this.pnlRunOperation).EndInit();
            this.pnlRunOperation.ResumeLayout(false);
            ((ISupportInitialize)this.root).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            ((ISupportInitialize)this.lcCancel).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
