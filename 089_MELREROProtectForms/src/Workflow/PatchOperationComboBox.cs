/*
 * Rebuilds a combo box's list of patch scan templates for an agentless operation and chooses the
 * selected entry. PopulateOperationsAsync starts two lookups at once, one for all templates and
 * one for the default template named by the user registry setting. It waits for both, then passes
 * their results to AddTemplatesToView. AddTemplatesToView asks SelectInitialTemplateId which id to
 * select, refills the items between BeginUpdate and EndUpdate, and falls back to the first entry
 * when no item matches.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed class PatchOperationComboBox : STOperationComboBox
    {
        public PatchOperationComboBox()
        {
            this.InitializeComponent();
        }

        public void AddTemplatesToView(
            AgentlessOperation             operation,
            bool                           preserveSelection,
            IReadOnlyList<PatchScanTemplateItem> templates,
            PatchScanTemplateItem                defaultPatch)
        {
            Argument.NotNull(operation, nameof(operation));
            Argument.NotNull(templates, nameof(templates));

            SummaryItem selectedItem = SelectedAction;
            // Read before ClearItems, because clearing drops the selection this id comes from.
            int previousTemplateId = preserveSelection && selectedItem != null
                ? selectedItem.SummaryId
                : operation.InitialTemplateId;

            BeginUpdate();
            ClearItems();

            // Example: the operation's InitialTemplateId is 0, preserveSelection is true and item
            // 7 is selected, so 7 is chosen; with nothing selected the id comes out as 0, and the
            // default template's id is used instead.
            int initialTemplateId = SelectInitialTemplateId(operation, defaultPatch, previousTemplateId);
            int selectedIndex = -1;

            // Without scan permission the list stays empty and SelectedIndex ends at -1, whatever
            // id was chosen above.
            if (MELRERO.Licensing.Protect.ClientPermissions.CanScan)
            {
                foreach (PatchScanTemplateItem item in templates)
                {
                    int index = Add(new PatchScanTemplateSummaryItem(item));

                    if (initialTemplateId == item.Id)
                        selectedIndex = index;
                }
            }

            // Fallback to the first available item
            if (selectedIndex == -1 && 0 < ItemCount)
                selectedIndex = 0;

            SelectedIndex = selectedIndex;

            EndUpdate();

            Enabled = operation.AllowOperationChange;
            AllowOperationChange = operation.AllowOperationChange;
        }

        protected internal override async Task PopulateOperationsAsync(AgentlessOperation operation, bool preserveSelection, CancellationToken cancellationToken)
        {
            Task<IReadOnlyList<PatchScanTemplateItem>> patch = PatchScanTemplateController.FindAllAsync(cancellationToken);
            Task<PatchScanTemplateItem> defaultPatch = FindDefaultPatchScanTemplateAsync();

            // Both tasks run together; ConfigureAwait(true) brings the continuation back to the
            // captured context before the control is updated, and reading Result afterwards does
            // not block because both tasks have finished.
            await Task.WhenAll(defaultPatch, patch).ConfigureAwait(true);

            AddTemplatesToView(operation, preserveSelection, patch.Result, defaultPatch.Result);
        }

        private static Task<PatchScanTemplateItem> FindDefaultPatchScanTemplateAsync()
        {
           // Passes CancellationToken.None, so the caller's token does not cancel this lookup;
           // only the template list fetch observes it.
           return ThreadingExtensions.RunOnDefaultAsync(() => PatchScanTemplateController.FindBestScanTemplateAsync(UserRegistryConfigurationSettings.DefaultPatchScanTemplateId, CancellationToken.None));
        }

        private static int SelectInitialTemplateId(AgentlessOperation operation, PatchScanTemplateItem defaultPatch, int previousTemplateId)
        {
            // A positive initial template id on the operation always wins, even over a preserved
            // selection.
            if (operation.InitialTemplateId > 0)
                return operation.InitialTemplateId;

            // Zero or negative means no usable id; a null default template yields -1, which
            // matches no item and leads to the first-entry fallback.
            if (previousTemplateId <= 0)
                return defaultPatch?.Id ?? -1;

            return previousTemplateId;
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
                this.DisposeItems( );
            }

            // Designer components are released only on an explicit dispose, after the items and
            // before the base control.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchOperationComboBox));
            this.SuspendLayout();
            // 
            // PatchOperationComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
