/*
 * Lets the user turn Linux patch deployment on or off for a LinuxPatchTask and pick the
 * PatchDeploymentConfiguration part it uses. SetConfiguration stores the task, part and
 * PolicyController and sets the checkbox. The checkbox handler enables the chooser and rebinds its
 * list, and chooser selections update the tracked part. Save writes the chooser's selection into
 * the task, or null when deployment is unchecked, while Edit and New clicks are re-raised to the
 * host.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Sorters;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.Nix
{
    public sealed partial class EditNixPatchDeploymentConfiguration : STUserControl
    {
        PatchDeploymentConfiguration _deploymentConfigurationPart;

        LinuxPatchTask _owningTask;

        PolicyController _policyController;

        public EditNixPatchDeploymentConfiguration()
        {
            InitializeComponent();
            ppcDeploymentConfiguration.EditClicked += PpcEditClicked;
            ppcDeploymentConfiguration.NewClicked += PpcNewClicked;
            ppcDeploymentConfiguration.SelectedIndexChanged += PpcSelectedIndexChanged;
        }

        #region STUserControl Overrides 

        protected override void SetResources()
        {
            ppcDeploymentConfiguration.SetLabel(FormResources.NixPatchDeploymentConfigurationTitle);
        }

        #endregion

        internal event EventHandler EditClicked;
        internal event EventHandler NewClicked;

        internal PatchDeploymentConfiguration DeploymentConfigurationPart => _deploymentConfigurationPart;

        /// <summary>
        /// Compares CheckState rather than Checked, so an indeterminate box counts as not enabled.
        /// </summary>
        internal bool IsDeploymentEnabled => chkDeployment.CheckState == System.Windows.Forms.CheckState.Checked;

        internal void Save()
        {
            if (_owningTask != null)
            {
                // Reads the chooser's SelectedPart, not _deploymentConfigurationPart; an unchecked
                // box clears the task's part to null.
                _owningTask.PatchDeploymentConfigurationPart = chkDeployment.Checked ? ppcDeploymentConfiguration.SelectedPart : null;
            }
        }

        internal void SetConfiguration(PatchDeploymentConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
        {
            // The fields are assigned before Checked changes because that change fires
            // chkDeploymentCheckedChanged, which calls UpdateConfigurationList and needs the
            // controller and part already in place.
            _owningTask = owningTask;
            _deploymentConfigurationPart = part;
            _policyController = controller;
            if(part == null)
            {
                chkDeployment.Checked = false;
            }
            else
            {
                chkDeployment.Checked = true;
                // Called explicitly because CheckedChanged does not fire when the box was already
                // checked, so the list would otherwise keep stale items.
                UpdateConfigurationList();
            }
        }

        internal void UpdateConfigurationList()
        {
            // Needs _policyController from SetConfiguration; checking the box before that call
            // leaves it null.
            IReadOnlyList<PolicyPart> parts =
                _policyController
                    .GetPartsByType(PolicyPartType.PatchDeploymentConfiguration,
                        global::MELRERO.UI.Controllers.Configuration.Protect.UserNameForCreatedItems)
                    .SortBySystemThenUserItems(ForbiddenItemNames.NixPatchDeploymentConfigurations);

            // Preselects the current part's Uid, or the built-in Linux deploy configuration id
            // when no part has been set.
            ppcDeploymentConfiguration.Bind(parts.Select(part => new PolicyPartItem(part)), _deploymentConfigurationPart?.Uid ?? DataLocalizedResourceExtensions.BuiltInLinuxDeployConfigId);
        }

        private void chkDeploymentCheckedChanged(object sender, EventArgs e)
        {
            ppcDeploymentConfiguration.Enabled = chkDeployment.CheckState == System.Windows.Forms.CheckState.Checked;
            if (ppcDeploymentConfiguration.Enabled)
            {
                UpdateConfigurationList();
            }
        }

        void PpcEditClicked(object sender, EventArgs e)
        {
            // Re-raised with this control as sender rather than the inner chooser.
            EditClicked?.Invoke(this, e);
        }

        void PpcNewClicked(object sender, EventArgs e)
        {
            NewClicked?.Invoke(this, e);
        }

        void PpcSelectedIndexChanged(object sender, EventArgs e)
        {
            // The chooser passes the selected PolicyPartItem as sender; its Data must be a
            // PatchDeploymentConfiguration or the cast throws.
            var item = (PolicyPartItem)sender;
            _deploymentConfigurationPart = (PatchDeploymentConfiguration)item.Data;
        }
    }
}
