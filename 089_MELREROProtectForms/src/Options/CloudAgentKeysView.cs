/*
 * Shows cloud agent keys in a grid and lets the user create, copy or delete them. RefreshAsync
 * loads the credential, checks remote sync, fetches keys only when both are present, binds them,
 * and in its finally block sets which controls are enabled from what was loaded. The delete and
 * new-key handlers both end by calling RefreshAsync. Grid selection changes drive
 * ToggleDeleteAndCopy, which keeps the Delete and Copy buttons in step with the selected rows.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class CloudAgentKeysView : STUserControl
    {
        public CloudAgentKeysView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Default appearance and column values are set first, then the stored CloudKeys layout is
        /// loaded over them.
        /// </summary>
        protected override void LoadLayout()
        {
            this.gdKeys.SetDefaultAppearance();
            this.gdKeys.SetDefaultColumnValues();

            this.gdKeys.LoadLayout(LayoutConfigurationStore.CloudKeys);
        }

        protected override void SaveLayout()
        {
            this.gdKeys.SaveLayout();
        }

        protected override void SetResources()
        {
            // nameof ties each column to a CloudAgentKeyItem property, so renaming a property
            // moves the binding with it.
            this.colAgentKey.FieldName = nameof(CloudAgentKeyItem.AgentKey);
            this.colConsoleName.FieldName = nameof(CloudAgentKeyItem.ConsoleName);
            this.colConsoleVersion.FieldName = nameof(CloudAgentKeyItem.ConsoleVersion);
            this.colPolicy.FieldName = nameof(CloudAgentKeyItem.Policy);
            this.colStatus.FieldName = nameof(CloudAgentKeyItem.Status);
            this.colCreatedBy.FieldName = nameof(CloudAgentKeyItem.CreatedBy);
            this.colExpirationDate.FieldName = nameof(CloudAgentKeyItem.Expiration);
            this.colAssignedGroup.FieldName = nameof(CloudAgentKeyItem.AssignedGroup);
        }

        internal async Task RefreshAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<CloudAgentKeyItem> keys = null;
            var syncConfigured = false;
            try
            {
                // The spinner is stopped in the finally block, so it stops even when a load step
                // throws.
                this.spinner.Start();
                var credential = await CloudEnrollmentController.LoadCredentialAsync(cancellationToken);
                // The single & evaluates both operands, so IsRemoteSyncConfiguredAsync is awaited
                // even when no credential was found.
                syncConfigured = credential is not null & await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync();
                if (syncConfigured)
                {
                    keys = await CloudActivationKeyController.FindKeysAsync(cancellationToken);
                }
                else
                {
                    keys = Array.Empty<CloudAgentKeyItem>();
                }

                // When Canceled is set, binding is skipped, but the finally block still sets
                // enable states from the newly fetched keys.
                if (this.Canceled)
                {
                    return;
                }

                this.gdKeys.BindWithBestFit(keys.ToBindingList());
            }
            finally
            {
                // keys stays null if an exception occurs before it is assigned, and it can also be
                // an empty list. In both cases the grid is disabled.
                this.gdKeys.Enabled = keys is not null && keys.Count > 0;
                this.btnNewKey.Enabled = syncConfigured;
                this.ToggleDeleteAndCopy();
                this.spinner.Stop();
            }
        }

        private void BtnCopyKeyClick(object sender, EventArgs e)
        {
            // Only the first selected entity is copied. ToggleDeleteAndCopy enables this button
            // only when exactly one row is selected.
            var entity = this.gdKeys.GetSelectedEntities().FirstOrDefault();
            if (entity is not null)
            {
                Clipboard.SetText(entity.AgentKey);
            }
        }

        private async void BtnDeleteClick(object sender, EventArgs e)
        {
            var selectedKeys = this.gdKeys.GetSelectedEntities();
            if (selectedKeys.Count is 0)
            {
                return;
            }

            var agentKeyEntries = selectedKeys.Select(c => c.AgentKey).ToArray();
            // Format argument 0 is the keys joined by ", " and argument 1 is a newline.
            var message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteAgentKeysPrompt_2, string.Join(", ", agentKeyEntries), Environment.NewLine);
            if (STMessageBox.ShowContinueQuestion(this, message, FormResources.DeleteAgentKeys) is DialogResult.No)
            {
                return;
            }

            try
            {
                await CloudActivationKeyController.DeleteKeysAsync(agentKeyEntries, CancellationToken.None);
            }
            finally
            {
                // The refresh sits in finally, so the grid is reloaded even if deletion throws.
                // The exception still escapes this async void handler.
                await this.RefreshAsync(CancellationToken.None);
            }
        }

        private async void BtnNewKeyClick(object sender, EventArgs e)
        {
            using (var frmEncryptForm = new CreateNewAgentKey())
            {
                frmEncryptForm.ShowDialog(this);
            }

            // The list is refreshed however the dialog was closed.
            await this.RefreshAsync(CancellationToken.None);
        }

        private void GvConsolesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ToggleDeleteAndCopy();
        }

        /// <summary>
        /// Delete accepts any number of rows, while Copy needs exactly one. For example, with 2
        /// rows selected, Delete is enabled and Copy is disabled.
        /// </summary>
        private void ToggleDeleteAndCopy()
        {
            var selectedRows = this.gdKeys.GetSelectedEntities().Count;

            this.btnDelete.Enabled = selectedRows > 0;
            this.btnCopyKey.Enabled = selectedRows is 1;
        }
    }
}
