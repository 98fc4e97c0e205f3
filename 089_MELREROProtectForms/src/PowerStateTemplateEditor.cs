/*
 * A dialog that edits one power reboot options part. It fills the name and description boxes and a
 * safe-reboot control from the part, and lists the policies and favorites that reference the part.
 * On save it copies the control's values back into the part, rejects a name that another template
 * already uses, persists the part and notifies the affected policies. Name and description are
 * written into the part as the user types, while the reboot settings only reach the part through
 * CopySettingsFromUi during save.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Protect.Forms.Deploy;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Power;
    using MELRERO.UI.UserControls;

    public sealed class PowerStateTemplateEditor : STForm
    {
        /// <summary>
        /// Set only by the two-argument constructor and used by EditTemplate and ViewTemplate as
        /// the ShowDialog owner.
        /// </summary>
        private readonly IWin32Window _owner;
        /// <summary>
        /// The part being edited; the constructor guarantees it is never null.
        /// </summary>
        private readonly PowerRebootOptionsPart _powerTemplate;
        /// <summary>
        /// Built from the part and bound to uxSafeReboot during load, so it stays null until
        /// OnLoadAsync has run; CopySettingsFromUi reads it back at save time.
        /// </summary>
        private PowerSafeRebootOptions _options;

        private System.ComponentModel.IContainer components;
        private STSimpleButton btnSave;
        private STSimpleButton btnCancel;
        private STTextBox txtName;
        private STTextBox txtDescription;
        private SafeRebootControl uxSafeReboot;
        private STMemoEdit lbPolicies;
        private STMemoEdit lbFavorites;
        private STGroupControl gpPolicies;
        private STGroupControl gpFavorites;
        private STTabControl navPowerStateTemplate;
        private DevExpress.XtraTab.XtraTabPage tpPowerOptions;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Creates a new instance of the <see cref="PowerStateTemplateEditor"/> for editing
        /// the provided <paramref name="rebootOptions"/>.
        /// </summary>
        /// <param name="rebootOptions">The reboot options to edit.</param>
        public PowerStateTemplateEditor(
            PowerRebootOptionsPart rebootOptions) : this()
        {
            // A null argument gives a fresh part with an empty name, which ValidForSave rejects
            // until the user types a name.
            this._powerTemplate = rebootOptions ?? new PowerRebootOptionsPart(string.Empty);
            // System parts open with the reboot control and text boxes disabled.
            this.ViewOnly = this._powerTemplate.IsSystem;
        }

        /// <summary>
        /// Creates an editor that is owned by the <paramref name="owner"/> window.
        /// </summary>
        public PowerStateTemplateEditor(
            PowerRebootOptionsPart rebootOptions,
            IWin32Window owner) : this(rebootOptions)
        {
            this._owner = owner;
        }

        /// <summary>
        /// The other constructors chain here, so every control exists before ViewOnly is set in the
        /// public constructor.
        /// </summary>
        internal PowerStateTemplateEditor()
        {
            this.InitializeComponent();

            // Raises the 200-character name limit set in InitializeComponent to 255, matching the
            // Chop(255) in the TextChanged handlers.
            this.txtDescription.MaxLength = 255;
            this.txtName.MaxLength = 255;
        }

        /// <summary>
        /// Write-only; setting it to false re-enables the three inputs, and the buttons are never
        /// touched.
        /// </summary>
        private bool ViewOnly
        {
            set
            {
                this.uxSafeReboot.Enabled = !value;
                this.txtDescription.Enabled = !value;
                this.txtName.Enabled = !value;
            }
        }

        protected override async Task OnLoadAsync()
        {
            // Both lookups start before LoadSettings so they run while the fields are filled;
            // ConfigureAwait(true) resumes on the UI thread, which the later control updates need.
            var findPolicies = PowerTemplateController.FindRelatedPoliciesAsync(this._powerTemplate.Id, CancellationToken.None);
            var findFavorites = PowerTemplateController.FindEntitiesAffectedByDeleteAsync(this._powerTemplate.Id, CancellationToken.None);

            // Also subscribes the event handlers, so it must run once per dialog.
            this.LoadSettings();

            var favorites = await findFavorites.ConfigureAwait(true);
            this.PopulateUsedByFavorites(favorites);

            var policies = await findPolicies.ConfigureAwait(true);
            this.PopulateUsedByPolicies(policies);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.txtName.Focus();   // In OnLoad had no visual effect
        }

        protected override void SetResources()
        {
            this.btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// Fails when either the part's name or the box text is empty; typing "   " stores ""
        /// through TxtNameTextChanged, so both checks fail.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            errorMessage = string.Empty;

            if(string.IsNullOrEmpty(this._powerTemplate.Name) ||
                string.IsNullOrWhiteSpace(this.txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
                this.components.Dispose();

            if(this.uxSafeReboot != null)
                this.uxSafeReboot.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor is created without an owner and the owner goes to ShowDialog instead; the
        /// using block disposes the form after it closes.
        /// </summary>
        internal static void EditPowerTemplate(IWin32Window owner, PowerRebootOptionsPart powerTemplate)
        {
            using(var editor = new PowerStateTemplateEditor(powerTemplate))
                editor.ShowDialog(owner);
        }

        /// <summary>
        /// Returns the part whenever IsNew is false after the dialog closes, including after
        /// Cancel, when typed name and description changes are already applied; otherwise returns
        /// null.
        /// </summary>
        internal PowerRebootOptionsPart EditTemplate()
        {
            // Make sure we own this one
            this.ShowDialog(this._owner);

            if(!this._powerTemplate.IsNew)
                return this._powerTemplate;

            return null;
        }

        /// <summary>
        /// Sets read-only mode before showing the dialog, and the load path never resets it.
        /// </summary>
        internal void ViewTemplate()
        {
            this.ViewOnly = true;
            this.ShowDialog(this._owner);
        }

        private void BtnCancelClick(
            object sender,
            EventArgs e)
        {
            this.Close();
        }

        private void BtnHelpClick(
            object sender,
            EventArgs e)
        {
            HelpController.ShowHelp(285);
        }

        /// <summary>
        /// async void, so any exception other than DuplicateKeyException escapes to the UI message
        /// loop.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            var valid = this.ValidForSaveWithErrorMessage();
            if(!valid)
                return;

            try
            {
                PolicyComponentSaveOption saveDecision = PolicyComponentSaveOption.None;
                // Policies are fetched again at save time instead of reusing the list shown on
                // load, so the prompt reflects current links.
                var findPolicies = PowerTemplateController.FindRelatedPoliciesAsync(this._powerTemplate.Id, CancellationToken.None);

                var policies = await findPolicies.ConfigureAwait(true);

                // With no related policies the decision stays None, and Notify later receives the
                // empty list.
                if(policies.Count > 0)
                {
                    saveDecision = UserPrompt.PolicyEntitySaveDecision(
                        this,
                        FormResources.PowerStateTemplate,
                        PropertiesController.GetApplicationName(),
                        policies);

                    // Cancel leaves the part unsaved and the dialog open.
                    if(saveDecision == PolicyComponentSaveOption.Cancel)
                        return;
                }

                // Started before the UI copy so that the fetch overlaps it.
                var findAll = PowerTemplateController.FindAllPowerTemplatesAsync(CancellationToken.None);

                // The reboot settings are copied into the part before the duplicate check, so
                // after a rejected name the part already holds them but is not saved.
                this.CopySettingsFromUi();

                // Case-insensitive, so "Daily" and "DAILY" collide; only the first match is
                // considered.
                var match = (await findAll.ConfigureAwait(true)).FirstOrDefault(
                    pst => String.Equals(pst.Name, this._powerTemplate.Name, StringComparison.OrdinalIgnoreCase));

                // A match with the same Id is the template itself, so renaming "Daily" to "daily"
                // passes.
                if(match != null && match.Id != this._powerTemplate.Id)
                {
                    UserPrompt.DuplicateNameNotification(
                        this,
                        FormResources.PowerStateTemplate,
                        this._powerTemplate.Name);
                    return;
                }

                this._powerTemplate.Save();

                PolicyChangePresenter.Notify(policies, saveDecision);
                this.Close();
            }
            catch(DuplicateKeyException)
            {
                // The same notice for a duplicate reported by Save itself; the dialog stays open.
                UserPrompt.DuplicateNameNotification(
                    this,
                    FormResources.PowerStateTemplate,
                    this._powerTemplate.Name);
            }
        }

        private void CopySettingsFromUi()
        {
            // Pushes the control's pending edits into _options, which every line below reads.
            this.uxSafeReboot.CommitChanges();

            // Values from reboot options
            this._powerTemplate.RebootAction = RebootAction.PowerPolicy;
            this._powerTemplate.ScheduleType = this._options.RebootWhenOptions.ScheduleType;
            this._powerTemplate.ScheduledDateTime = this._options.RebootWhenOptions.RebootWhenTime;

            // Values from power state options
            this._powerTemplate.TargetPowerState = this._options.PowerStateOptions.TargetPowerState;

            // values from interaction options
            this._powerTemplate.InteractiveCutoff = this._options.InteractionOptions.InteractionTime;
            this._powerTemplate.InteractionType = this._options.InteractionOptions.InteractionType;
            // Minute counts become TimeSpans, so 5 becomes 00:05:00.
            this._powerTemplate.Timeout = TimeSpan.FromMinutes(this._options.InteractionOptions.AfterMaximumMinutes);
            this._powerTemplate.InitialCountdown = TimeSpan.FromMinutes(this._options.InteractionOptions.CountdownTimerStartMinutes);
            this._powerTemplate.IsExtendAllowed = this._options.InteractionOptions.AllowExtension;
            this._powerTemplate.ExtendIncrementMinutes = this._options.InteractionOptions.ExtensionIncrementMinutes;
            this._powerTemplate.IsCancelTimeoutAllowed = this._options.InteractionOptions.AllowCancelTimeout;
            this._powerTemplate.IsCancelRebootAllowed = this._options.InteractionOptions.AllowCancelReboot;

            this._powerTemplate.ShutdownDialogSeconds = this._options.InteractionOptions.ShutdownDialogDisplaySeconds;
        }

        private void LoadRebootOptions()
        {
            // A new options object is built from the part on each load; the bound control edits
            // this object, not the part.
            this._options = new PowerSafeRebootOptions(this._powerTemplate);
            this._options.PowerStateOptions.PowerStateText = FormResources.PowerAction;  // Non-transient action is always a power action
            this.uxSafeReboot.Bind(this._options);
        }

        private void LoadSettings()
        {
            // The text is set before the TextChanged handlers are attached, so loading does not
            // write back into the part's Name or Description.
            this.txtName.Text = this._powerTemplate.Name.ToPowerTemplateName(this._powerTemplate.PartId);
            this.txtDescription.Text = this._powerTemplate.Description.ToPowerTemplateDescription(this._powerTemplate.PartId);

            this.LoadRebootOptions();

            // Subscribed here rather than in the constructor; calling LoadSettings twice would
            // attach each handler twice and run two saves per click.
            this.btnCancel.Click += this.BtnCancelClick;
            this.btnSave.Click += this.BtnSaveClick;
            this.btnHelp.Click += this.BtnHelpClick;
            this.txtName.TextChanged += this.TxtNameTextChanged;
            this.txtDescription.TextChanged += this.TxtDescriptionTextChanged;
            this.HelpRequested += this.PowerStateTemplateEditorHelpRequested;
        }

        private void PopulateUsedByFavorites(System.Collections.Generic.IReadOnlyCollection<MELRERO.Data.Protect.INamedEntity> favorites)
        {
            this.lbFavorites.Text = null;
            // An empty collection shows the NoItem text; otherwise the names formatted by
            // FormatNameWithNewLines.
            this.lbFavorites.Text = favorites.IsEmpty()
            ? FormResources.NoItem
            : favorites.FormatNameWithNewLines();
        }

        private void PopulateUsedByPolicies(System.Collections.Generic.IReadOnlyCollection<MELRERO.Data.Protect.INamedEntity> policies)
        {
            this.lbPolicies.Text = null;
            // The same display rule as the favorites list, tested by Count instead of IsEmpty.
            this.lbPolicies.Text = policies.Count > 0
            ? policies.FormatNameWithNewLines()
            : FormResources.NoItem;
        }

        private void PowerStateTemplateEditorHelpRequested(object sender, HelpEventArgs e)
        {
            HelpController.ShowHelp(285);
        }

        private void TxtDescriptionTextChanged(
            object sender,
            EventArgs e)
        {
            // Trims before limiting to 255, so " Weekly " is stored as "Weekly".
            this._powerTemplate.Description = this.txtDescription.Text.Trim().Chop(255);
        }

        private void TxtNameTextChanged(
            object sender,
            EventArgs e)
        {
            // A whitespace-only entry becomes an empty name, which ValidForSave then rejects.
            this._powerTemplate.Name = this.txtName.Text.Trim().Chop(255);
        }

        /// <summary>
        /// Builds the layout: name and description rows with help at the right, a tab control
        /// holding the options and used-by pages, then Save and Cancel. Save is the AcceptButton,
        /// so Enter saves; Cancel returns DialogResult.Cancel without validation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStateTemplateEditor));
            this.uxSafeReboot = new SafeRebootControl();
            this.gpPolicies = new STGroupControl();
            this.lbPolicies = new STMemoEdit();
            this.gpFavorites = new STGroupControl();
            this.lbFavorites = new STMemoEdit();
            this.btnCancel = new STSimpleButton();
            this.pnlBackground = new STLayoutControl();
            this.btnHelp = new STHelpButton();
            this.btnSave = new STSimpleButton();
            this.navPowerStateTemplate = new STTabControl();
            this.tpPowerOptions = new DevExpress.XtraTab.XtraTabPage();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.txtName = new STTextBox();
            this.txtDescription = new STTextBox();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).BeginInit();
            this.gpFavorites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbFavorites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navPowerStateTemplate)).BeginInit();
            this.navPowerStateTemplate.SuspendLayout();
            this.tpPowerOptions.SuspendLayout();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // uxSafeReboot
            // 
            resources.ApplyResources(this.uxSafeReboot, "uxSafeReboot");
            this.uxSafeReboot.Name = "uxSafeReboot";
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.lbPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // lbPolicies
            // 
            resources.ApplyResources(this.lbPolicies, "lbPolicies");
            this.lbPolicies.Name = "lbPolicies";
            this.lbPolicies.Properties.AcceptsReturn = false;
            this.lbPolicies.Properties.ReadOnly = true;
            // 
            // gpFavorites
            // 
            this.gpFavorites.Controls.Add(this.lbFavorites);
            resources.ApplyResources(this.gpFavorites, "gpFavorites");
            this.gpFavorites.Name = "gpFavorites";
            // 
            // lbFavorites
            // 
            resources.ApplyResources(this.lbFavorites, "lbFavorites");
            this.lbFavorites.Name = "lbFavorites";
            this.lbFavorites.Properties.AcceptsReturn = false;
            this.lbFavorites.Properties.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnHelp);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.navPowerStateTemplate);
            this.pnlBackground.Controls.Add(this.txtName);
            this.pnlBackground.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1243, 318, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackground;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            // 
            // navPowerStateTemplate
            // 
            resources.ApplyResources(this.navPowerStateTemplate, "navPowerStateTemplate");
            this.navPowerStateTemplate.Name = "navPowerStateTemplate";
            this.navPowerStateTemplate.SelectedTabPage = this.tpPowerOptions;
            this.navPowerStateTemplate.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpPowerOptions,
            this.tpUsedBy});
            // 
            // tpPowerOptions
            // 
            this.tpPowerOptions.Controls.Add(this.uxSafeReboot);
            this.tpPowerOptions.Name = "tpPowerOptions";
            resources.ApplyResources(this.tpPowerOptions, "tpPowerOptions");
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Controls.Add(this.gpFavorites);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 255;
            this.txtDescription.StyleController = this.pnlBackground;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcDescription,
            this.lcOptions,
            this.lcCancel,
            this.lcSave,
            this.emptySpaceItem3,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(639, 650);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.Control = this.txtName;
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(464, 24);
            this.lcName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcDescription
            // 
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(0, 24);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(464, 24);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcOptions
            // 
            this.lcOptions.Control = this.navPowerStateTemplate;
            this.lcOptions.Location = new System.Drawing.Point(0, 48);
            this.lcOptions.Name = "lcOptions";
            this.lcOptions.Size = new System.Drawing.Size(619, 555);
            this.lcOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcOptions.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(540, 603);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnSave;
            this.lcSave.Location = new System.Drawing.Point(461, 603);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 603);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(461, 27);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.layoutControlItem1.Control = this.btnHelp;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(464, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(155, 48);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // PowerStateTemplateEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "PowerStateTemplateEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).EndInit();
            this.gpFavorites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbFavorites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navPowerStateTemplate)).EndInit();
            this.navPowerStateTemplate.ResumeLayout(false);
            this.tpPowerOptions.ResumeLayout(false);
            this.tpPowerOptions.PerformLayout();
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
