/*
 * Fills a combo box with script choices for an agentless operation. Normally it shows two
 * placeholder entries, one for an ad hoc script and one for a script template. When the operation
 * cannot be changed and is already one of those two types, it instead fetches that script or
 * template and shows it as the single entry. PopulateOperationsAsync sets AllowOperationChange
 * from the operation first, and that value decides both the path taken and the final Enabled
 * state.
 */
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scheduling;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed class ScriptOperationComboBox : STOperationComboBox
    {
        public ScriptOperationComboBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// True when nothing is selected or a placeholder entry is selected, meaning no concrete
        /// script or template has been chosen yet.
        /// </summary>
        public bool IsPartialOperation =>
            SelectedAction == null
            || SelectedAction.Data is CalmeRioOperationStub
            || SelectedAction.Data is CalmeRioTemplateOperationStub;

        public void AddTemplatesToView(AgentlessOperation operation)
        {
            MELRERO.Core.Argument.NotNull(operation, nameof(operation));

            BeginUpdate();
            ClearItems();

            int selectedIndex = -1;
            // Only these two types count as script operations; any other type selects nothing here
            // and falls back to the first entry.
            bool isAdhoc = operation is ITAdHocScriptTask;
            bool isTemplate = operation is CalmeRioTemplateTask;
            bool isType = isAdhoc || isTemplate;
            bool restricted = operation.RestrictOperationToCurrentType;

            // This only ever turns the flag on; it is also set to true for an operation that has
            // no Operation object and no template id yet.
            AllowOperationChange = AllowOperationChange || (operation.Operation == null && operation.InitialTemplateId < 1);

            // Both placeholders are added together, so when they are shown the script entry is
            // always index 0 and the template entry index 1.
            if (MELRERO.Licensing.Protect.ClientPermissions.CanDeploy && MeetsRestriction(restricted, isType))
            {
                int scriptIndex = Add(new SummaryItem(
                    new CalmeRioOperationStub(FormResources.CalmeRioDots),
                    MELRERO.UI.UserControls.SvgImages.PowerShell));

                int scriptTemplateIndex = Add(new SummaryItem(
                    new CalmeRioTemplateOperationStub(FormResources.CalmeRioTemplateDots),
                    MELRERO.UI.UserControls.SvgImages.PowerShellTemplate));

                // The template check comes first, so the template entry is chosen whenever the
                // operation is a template task.
                if (isTemplate)
                    selectedIndex = scriptTemplateIndex;
                else if (isAdhoc)
                    selectedIndex = scriptIndex;
            }

            // Fallback to the first available item
            if (selectedIndex == -1 && 0 < ItemCount)
                selectedIndex = 0;

            SelectedIndex = selectedIndex;
            EndUpdate();

            // Enabled follows the flag as widened above, not the operation's own
            // AllowOperationChange.
            Enabled = AllowOperationChange;
        }

        protected internal override async Task PopulateOperationsAsync(AgentlessOperation operation, bool preserveSelection, CancellationToken cancellationToken)
        {
            // Set before branching, because both BypassLoadingAll's caller and AddTemplatesToView
            // read this flag.
            AllowOperationChange = operation.AllowOperationChange;

            // The single-entry path runs only for locked operations of the two script types;
            // PopulateSingleOperationAsync accepts exactly those two.
            if (!AllowOperationChange && BypassLoadingAll(operation))
                await PopulateSingleOperationAsync(operation).ConfigureAwait(true);
            else
                AddTemplatesToView(operation);
        }

        private static bool BypassLoadingAll(AgentlessOperation operation) =>
            operation is ITAdHocScriptTask
            || operation is CalmeRioTemplateTask;

        private static bool MeetsRestriction(bool restricted, bool isType) => (restricted && isType) || !restricted;

        private async Task PopulateAdhocScriptOperationAsync(ITAdHocScriptTask task)
        {
            // The script is looked up by the task state's ScriptUid, and its Name labels the
            // single entry; the caller's token is not passed.
            var controller = await MELRERO.UI.Controllers.CalmeRios.CalmeRioController.FindAsync(task.State.ScriptUid, CancellationToken.None).ConfigureAwait(true);
            var scriptname = controller.Name;
            var adhoc = new AdHocScriptSummary(scriptname, task.IsConsoleOnlyScript);

            BeginUpdate();
            ClearItems();
            // Add returns the new item's index, which here is always 0 because the list was just
            // cleared.
            SelectedIndex = Add(new SummaryItem(adhoc, adhoc.UniqueId));
            // Forced off so this read-only view cannot be changed, whatever the operation allowed.
            AllowOperationChange = false;
            EndUpdate();

            // AddHoc operation is limited to READ only for the time being
            Enabled = false;
        }

        private async Task PopulateConsoleTemplateTaskAsync(CalmeRioTemplateTask templateTask)
        {
            CalmeRioTemplateDetails item = await MELRERO.UI.Controllers.CalmeRios.CalmeRioTemplateController.FindAsync(
                templateTask.InitialTemplateId, CancellationToken.None).ConfigureAwait(true);

            BeginUpdate();
            ClearItems();

            // Because this path runs only when changes are not allowed, a missing template leaves
            // the list empty with nothing selected.
            if (!AllowOperationChange && item != null)
                SelectedIndex = Add(new SummaryItem(item, item.UniqueId));

            EndUpdate();
            Enabled = AllowOperationChange;
        }

        private Task PopulateSingleOperationAsync(AgentlessOperation operation)
        {
            if (operation is ITAdHocScriptTask task)
                return PopulateAdhocScriptOperationAsync(task);

            if (operation is CalmeRioTemplateTask templateTask)
                return PopulateConsoleTemplateTaskAsync(templateTask);

            // Reached only for operation types outside the two handled above; BypassLoadingAll
            // keeps those from getting here.
            throw new InvalidOperationException(
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Operation type '{0}' must be explicitly handled", operation.GetType()));
        }

        #region Dispose Pattern Implementation

        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

            if( disposing && (components != null) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptOperationComboBox));
            this.SuspendLayout();
            // 
            // ScriptOperationComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
