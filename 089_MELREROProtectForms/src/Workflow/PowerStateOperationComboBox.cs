/*
 * Builds the power-related choices for an agentless operation in a combo box: every power state
 * template, a power status scan entry and a wake-on-LAN entry. PopulateOperationsAsync loads the
 * templates and passes them to AddTemplatesToView. AddTemplatesToView refills the items between
 * BeginUpdate and EndUpdate, gated by deploy permission, the two Allow properties and the
 * operation's type restriction. It selects the entry that matches the operation's own type and
 * otherwise falls back to the first entry.
 */
using MELRERO.Core;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed class PowerStateOperationComboBox : STOperationComboBox
    {
        public PowerStateOperationComboBox()
        {
            this.InitializeComponent();
        }

        #region Properties

        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(true)]
        public bool AllowPowerStatus
        {
            // When false, the power status scan entry is left out of every fill.
            get { return _allowPowerStatus; }
            set { _allowPowerStatus = value; }
        }

        /// <summary>
        /// Kept across fills; AddTemplatesToView narrows it for each operation without changing it.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(true)]
        public bool AllowWakeOnLan
        {
            get { return _allowWakeOnLan; }
            set { _allowWakeOnLan = value; }
        }

        #endregion

        public void AddTemplatesToView(
            AgentlessOperation operation,
            bool preserveSelection,
            IReadOnlyList<PowerStateTemplateItem> templates)
        {
            Argument.NotNull(operation, nameof(operation));
            Argument.NotNull(templates, nameof(templates));

            SummaryItem selectedItem = SelectedAction;
            // Captured before ClearItems, because clearing drops the selection this id comes from.
            int previousTemplateId = preserveSelection && selectedItem != null
                ? selectedItem.SummaryId
                : operation.InitialTemplateId;

            BeginUpdate();
            ClearItems();

            int selectedIndex = -1;
            // Each flag is true for at most one of the three operation types; the matching entry
            // is then selected.
            bool isPowerState  = operation is PowerStateTask;
            bool isPowerStatus = operation is PowerStatusScan;
            bool isWol         = operation is WakeOnLanTask;
            bool canDeploy     = MELRERO.Licensing.Protect.ClientPermissions.CanDeploy;
            // When true, MeetsRestriction admits only the group matching the operation's type.
            bool isOperation   = operation.RestrictOperationToCurrentType;

            // Decided per fill from the configured setting, so an operation on unmanaged machines
            // does not hide the wake-on-LAN entry from later operations on managed machines. It is
            // always false when the operation is not limited to managed machines.
            bool allowWakeOnLan = (_allowWakeOnLan || isWol) && operation.IsOnlyManagedMachines;

            // Without deploy permission nothing is added and SelectedIndex ends at -1.
            if (canDeploy)
            {
                int currentIndex;
                // Example: a restricted WakeOnLanTask on managed machines skips the templates and
                // the status entry, adds only the wake-on-LAN entry at index 0 and selects it; on
                // unmanaged machines nothing is added at all.
                if (MeetsRestriction(isOperation, isPowerState))
                {
                    foreach (PowerStateTemplateItem item in templates)
                    {
                        currentIndex = Add(new PowerStateTemplateSummaryItem(item));

                        // A template is selected only for power state operations, so a matching id
                        // on another operation type does not pick a template.
                        if (isPowerState && previousTemplateId == item.Id)
                            selectedIndex = currentIndex;
                    }
                }

                if (_allowPowerStatus && MeetsRestriction(isOperation, isPowerStatus))
                {
                    // Power status scan appears as a single fixed entry rather than one per
                    // template.
                    currentIndex = Add(new SummaryItem(
                        new PowerStatusScanSummary(FormResources.PowerStatusScan),
                        SvgImages.PowerGreenCheck));

                    // Added after the templates, so its index follows them; for a power status
                    // operation it is selected regardless of previousTemplateId.
                    if (isPowerStatus)
                        selectedIndex = currentIndex;
                }

                // Uses the local flag, not the field, so this fill's managed-machine check does
                // not change the stored setting.
                if (allowWakeOnLan && MeetsRestriction(isOperation, isWol))
                {
                    currentIndex = Add(new SummaryItem(
                        new WakeOnLanSummary(FormResources.WakeOnLanRequest),
                        SvgImages.PowerGray));

                    if (isWol)
                        selectedIndex = currentIndex;
                }
            }

            // Fallback to the first available item
            if (selectedIndex == -1 && 0 < ItemCount)
                selectedIndex = 0;

            // Items are still suspended here; EndUpdate then applies the rebuilt list with this
            // selection.
            SelectedIndex = selectedIndex;

            EndUpdate();

            Enabled = operation.AllowOperationChange;
            AllowOperationChange = operation.AllowOperationChange;
        }

        protected internal override async Task PopulateOperationsAsync(AgentlessOperation operation, bool preserveSelection, CancellationToken cancellationToken)
        {
            // ConfigureAwait(true) keeps the continuation on the captured context so the control
            // is filled from its owning thread.
            IReadOnlyList<PowerStateTemplateItem> templates1 = await PowerTemplateController.FindAllPowerTemplatesAsync(cancellationToken).ConfigureAwait(true);

            AddTemplatesToView(operation, preserveSelection, templates1);
        }

        // when not restricted, everything passes; otherwise only the current type
        private static bool MeetsRestriction(bool restricted, bool isType) => restricted && isType || !restricted;

        #region Dispose Pattern Implementation

        #region Fields

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // Items are disposed on an explicit dispose, before the designer components and
                // the base control.
                this.DisposeItems( );
            }

            if (disposing && (components != null) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStateOperationComboBox));
            this.SuspendLayout();
            // 
            // PowerStateOperationComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both default to true, matching the DefaultValue attributes on their properties.
        /// </summary>
        private bool _allowPowerStatus = true;
        private bool _allowWakeOnLan = true;
    }
}
