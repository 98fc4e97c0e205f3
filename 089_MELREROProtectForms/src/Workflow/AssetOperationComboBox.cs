/*
 * Rebuilds a combo box's list of scan templates for an agentless operation and chooses the
 * selected entry. PopulateOperationsAsync fetches all templates from the scan template controller,
 * resumes on the captured context, then passes the list to AddTemplatesToView. AddTemplatesToView
 * clears and refills the items between BeginUpdate and EndUpdate. It selects the entry matching
 * either the current selection (when preserveSelection is set) or the operation's initial
 * template, and otherwise falls back to the first entry.
 */
using MELRERO.Core;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed class AssetOperationComboBox : STOperationComboBox
    {
        public AssetOperationComboBox()
        {
            this.InitializeComponent();
        }

        public void AddTemplatesToView(
            AgentlessOperation     operation,
            bool                   preserveSelection,
            IReadOnlyList<AssetScanTemplateItem> templates)
        {
            Argument.NotNull(operation, nameof(operation));
            Argument.NotNull(templates, nameof(templates));

            SummaryItem selectedItem = SelectedAction;
            // The current selection's id must be read here, before ClearItems below empties the
            // list it comes from.
            int previousTemplateId = preserveSelection && selectedItem != null
                ? selectedItem.SummaryId
                : operation.InitialTemplateId;

            BeginUpdate();
            ClearItems();

            int selectedIndex = -1;

            // Without scan permission nothing is added, so ItemCount stays 0 and SelectedIndex
            // ends at -1, leaving the box empty.
            if (MELRERO.Licensing.Protect.ClientPermissions.CanScan)
            {
                foreach (AssetScanTemplateItem item in templates)
                {
                    int index = Add(new AssetScanSummaryItem(item));

                    // If two templates share the id, the later one wins because selectedIndex is
                    // overwritten on each match.
                    if (previousTemplateId == item.Id)
                        selectedIndex = index;
                }
            }

            // Fallback to the first available item
            if (selectedIndex == -1 && 0 < ItemCount)
                selectedIndex = 0;

            SelectedIndex = selectedIndex;

            EndUpdate();

            // Both flags mirror the operation, so an operation that forbids changes shows as a
            // disabled box with its entry selected.
            Enabled = operation.AllowOperationChange;
            AllowOperationChange = operation.AllowOperationChange;
        }

        protected internal override async Task PopulateOperationsAsync(AgentlessOperation operation, bool preserveSelection, CancellationToken cancellationToken)
        {
            // ConfigureAwait(true) resumes on the captured synchronization context, so
            // AddTemplatesToView touches the control from the thread that owns it.
            IReadOnlyList<AssetScanTemplateItem> templates = await AssetScanTemplateController.FindAllAsync(cancellationToken).ConfigureAwait(true);

            AddTemplatesToView(operation, preserveSelection, templates);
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
                // Items are disposed first, then the designer components, then the base control.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetOperationComboBox));
            this.SuspendLayout();
            // 
            // AssetOperationComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion
    }
}
