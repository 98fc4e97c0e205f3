namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    using System;
    using System.Windows.Forms;
    using AMConsole.Panel;
    using MELRERO.Core;
    using MELRERO.Telemetry.Protect;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// A form used to manage AppControl policy configurations.
    /// </summary>
    public sealed partial class ACConfigurationEditor : STForm
    {
        private IAppCtrlPanel _acUIPanel;

        /// <summary>
        /// Starts true so every close path (Cancel button, Escape, window close box) asks about
        /// unsaved changes; only a successful Save or ForceClose clears it to skip the prompt.
        /// </summary>
        private bool _IsCancelling = true;

        private ACConfigurationEditorPresenter _presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ACConfigurationEditor" /> class.
        /// </summary>
        public ACConfigurationEditor()
        {
            this.InitializeComponent();

            if (!this.IsActuallyDesignMode())
            {
                // Escape clicks btnCancel, which goes through the same unsaved-changes prompt in
                // OnFormClosing.
                this.CancelButton = this.btnCancel;
                this.btnSave.Click += this.BtnSaveClickAsync;
                this.btnSaveAs.Click += this.BtnSaveAsClickAsync;
                this.btnLaunchAcEventViewer.Click += this.BtnLaunchAcEventViewerClick;
                this.btnSearchConfig.Click += this.BtnSearchConfigClick;
                this.txtDescription.TextChanged += this.TxtDescription_TextChanged;
                // Besides F1, btnHelp's Click is wired to the same handler in the designer, so
                // both open help for the panel's active view.
                this.HelpRequested += this.BtnHelpClick;

                // limit Configuration Description to 255 characters
                this.txtDescription.MaxLength = 255;
            }
        }

        /// <summary>
        /// Gets the AC UI panel.
        /// </summary>
        internal IAppCtrlPanel AppCtrlPanel => this._acUIPanel;

        /// <summary>
        /// Gets the description text.
        /// </summary>
        internal string DescriptionText => this.txtDescription.Text;

        /// <summary>
        /// Sets a value indicating whether the Save button is enabled.
        /// </summary>
        internal bool SaveButtonEnabled { set => this.btnSave.Enabled = value; }

        /// <inheritdoc />
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // If the user is cancelling, check to see if they want to save dirty changes.
            if (this._IsCancelling)
            {
                // _presenter is set only through SetData, so SetData must run before the form can
                // close; otherwise this line throws on a null presenter.
                CancelSaveAction choice = this._presenter.ConfirmCancellation(this);
                if (choice == CancelSaveAction.Save)
                {
                    // The save runs asynchronously, so this close is cancelled and the form stays
                    // open; a successful save then calls Close again with _IsCancelling cleared.
                    e.Cancel = true;
                    this.btnSave.PerformClick();
                }
                else if (choice == CancelSaveAction.Cancel)
                {
                    // Setting e.Cancel keeps the form open; any other choice lets the close
                    // proceed and discard the edits.
                    e.Cancel = true;
                }
            }

            base.OnFormClosing(e);
        }

        /// <inheritdoc />
        protected override System.Threading.Tasks.Task OnLoadAsync()
        {
            // The panel exists only after load, so handlers that read _acUIPanel, such as help,
            // depend on OnLoadAsync having run.
            this._acUIPanel = PanelFactory.Create();
            this._acUIPanel.BindHelp(this.ShowHelp);
            this._acUIPanel.DirtyChanged += this._acUIPanel_DirtyChanged;
            this._acUIPanel.BindTelemetry(this.SendTelemetry);
            // The panel is created and docked at runtime, so it never appears in the designer.
            this.stPanelForAC.AddControlAndDock(this._acUIPanel.View);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override System.Threading.Tasks.Task OnShownAsync()
        {
            // Passing true stops the busy indicator; false would start it.
            this.ToggleUIWhileLoading(true);
            // The designer title is copied before the presenter may replace it through
            // SetDialogTitle.
            var defaultTitle = string.Copy(this.Text);
            this._presenter.HandleOnShown(defaultTitle);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            this.btnHelp.SetImage(SvgImages.Help); // from MELRERO.UI.UserControls
        }

        /// <inheritdoc />
        protected override void SetWindowSizeAndLocation()
        {
            // Owner is dereferenced, so the form must be shown with an owner.
            this.SetWindowSizeAndLocation(this.Owner.Bounds, this.Owner.Location, 95);
        }

        /// <inheritdoc />
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                this.StopBusyIndicator();
            }
            else
            {
                this.StartBusyIndicator();
            }
        }

        /// <inheritdoc />
        protected override bool ValidForSave(out string errorMessage)
        {
            errorMessage = string.Empty;

            // An empty message accompanies a true result; a false one carries a fixed resource
            // text rather than per-field details.
            if (!this._presenter.PreSaveChecks())
            {
                errorMessage = FormResources.ACPreSaveErrorInViewText;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        internal void ForceClose()
        {
            // Skips the unsaved-changes prompt for closes the presenter starts itself.
            this._IsCancelling = false;
            this.Close();
        }

        /// <summary>
        /// Send telemetry data to the StateEventAggregator.
        /// </summary>
        /// <param name="message">The message to send.</param>
        internal void SendTelemetry(string message)
        {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Policy, message));
        }

        /// <summary>
        /// Set the context data.
        /// </summary>
        /// <param name="presenter">The presenter class.</param>
        internal void SetData(ACConfigurationEditorPresenter presenter)
        {
            this._presenter = presenter;
        }

        /// <summary>
        /// Set the description text.
        /// </summary>
        /// <param name="text">The text to set.</param>
        internal void SetDescription(string text)
        {
            this.txtDescription.Text = text;
        }

        /// <summary>
        /// Sets the title of the dialog.
        /// </summary>
        /// <param name="title">The title to use.</param>
        internal void SetDialogTitle(string title)
        {
            this.Text = title;
        }

        /// <summary>
        /// Sets the visibility of the Save button.
        /// </summary>
        /// <param name="isVisible">Determines is the button should be visible.</param>
        internal void SetSaveButtonVisibility(bool isVisible)
        {
            this.lcBtnSave.SetVisibility(isVisible);
        }

        /// <summary>
        /// Save is enabled only while the presenter reports changes, and is rechecked whenever the
        /// panel's dirty state or the description changes.
        /// </summary>
        private void _acUIPanel_DirtyChanged()
        {
            this.SaveButtonEnabled = this._presenter.IsDirty();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(this._acUIPanel.ActiveViewHelpId);
        }

        private void BtnLaunchAcEventViewerClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new NavigateToApplicationControlEventsMessage());
        }

        private async void BtnSaveAsClickAsync(object sender, EventArgs e)
        {
            if (this.ValidForSaveWithErrorMessage())
            {
                // Save As leaves the dialog open whatever the outcome, unlike Save.
                await this._presenter.SaveAsAsync(this, this.txtDescription.Text).ConfigureAwait(true);
            }
        }

        private async void BtnSaveClickAsync(object sender, EventArgs e)
        {
            var saveResult = false;
            if (this.ValidForSaveWithErrorMessage())
            {
                // A failed validation or a false result from the presenter keeps the dialog open
                // with the edits intact.
                saveResult = await this._presenter.SaveWithNameAsync(this).ConfigureAwait(true);
            }

            if (saveResult)
            {
                // Cleared before Close so OnFormClosing does not ask again about changes that were
                // just saved.
                this._IsCancelling = false;
                this.Close();
            }
        }

        private void BtnSearchConfigClick(object sender, EventArgs e)
        {
            this._presenter.LaunchSearchConfigurationDialog();
        }

        private void ShowHelp(int helpid)
        {
            HelpController.ShowHelp(helpid);
        }

        private void TxtDescription_TextChanged(object sender, EventArgs e)
        {
            this.SaveButtonEnabled = this._presenter.IsDirty();
        }
    }
}
