/*
 * Holds the schedule, scan configuration and deployment configuration editors for a Linux patch
 * task on two tabs, and passes calls between them and the containing control. Setter and
 * list-refresh calls go straight to the matching child editor. Save asks each child to save in
 * turn. Each child's edit and new clicks are re-raised as separate events, keeping the child's
 * sender. The getters read the current parts and deployment flag directly from the children.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Nix;

using System;

using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;

/// <summary>
/// Patch task for a Nix Agent.
/// </summary>
internal sealed partial class EditNixPatchTask
{
    private TaskSchedule schedule;

    /// <summary>
    /// Created in InitializeComponent, which the constructor runs before subscribing to their
    /// events, so these fields are set by then.
    /// </summary>
    private EditNixPatchScanConfiguration scanConfiguration;
    private EditNixPatchDeploymentConfiguration deploymentConfiguration;

    /// <summary>
    /// Initializes a new instance of the <see cref="EditNixPatchTask"/> class.
    /// </summary>
    public EditNixPatchTask()
    {
        this.InitializeComponent();

        this.scanConfiguration.EditClicked += this.OnScanConfigurationEditClicked;
        this.scanConfiguration.NewClicked += this.OnScanConfigurationNewClicked;
        this.deploymentConfiguration.EditClicked += this.OnDeploymentConfigurationEditClicked;
        this.deploymentConfiguration.NewClicked += this.OnDeploymentConfigurationNewClicked;
        // Reselects the schedule tab after designer setup so the editor opens on it.
        this.navEditPatchTask.SelectedTabPage = this.tpPatchSchedule;
    }

    internal event EventHandler DeploymentConfigurationEditClicked;
    internal event EventHandler DeploymentConfigurationNewClicked;
    internal event EventHandler ScanConfigurationEditClicked;
    internal event EventHandler ScanConfigurationNewClicked;

    internal PatchDeploymentConfiguration DeploymentConfiguration => this.deploymentConfiguration.DeploymentConfigurationPart;
    internal bool IsDeploymentEnabled => this.deploymentConfiguration.IsDeploymentEnabled;
    internal PatchScanConfiguration ScanConfiguration => this.scanConfiguration.ScanConfigurationPart;

    /// <summary>
    /// Saves all data in the user interface back to the linked object.
    /// </summary>
    internal void Save()
    {
        // Each child writes into the task passed to its own setter; the scan editor skips its
        // write when it was given no task.
        this.deploymentConfiguration.Save();
        this.scanConfiguration.Save();
        this.schedule.Save();
    }
    internal void SetDeploymentConfiguration(PatchDeploymentConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
    {
        this.deploymentConfiguration.SetConfiguration(part, controller, owningTask);
    }
    internal void SetScanConfiguration(PatchScanConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
    {
        this.scanConfiguration.SetConfiguration(part, controller, owningTask);
    }
    internal void SetSchedule(LinuxPatchTask owningTask)
    {
        this.schedule.SetSchedule(owningTask);
    }
    internal void UpdateDeploymentConfigurationList()
    {
        // Unlike the scan list, the deployment list is refreshed without a controller.
        this.deploymentConfiguration.UpdateConfigurationList();
    }
    internal void UpdateScanConfigurationList(PolicyController controller)
    {
        this.scanConfiguration.UpdateConfigurationList(controller);
    }
    private void OnDeploymentConfigurationEditClicked(object sender, EventArgs e)
    {
        // Passes the child's sender through unchanged; the outer task control replaces it with
        // itself.
        this.DeploymentConfigurationEditClicked?.Invoke(sender, e);
    }
    private void OnDeploymentConfigurationNewClicked(object sender, EventArgs e)
    {
        this.DeploymentConfigurationNewClicked?.Invoke(sender, e);
    }
    private void OnScanConfigurationEditClicked(object sender, EventArgs e)
    {
        this.ScanConfigurationEditClicked?.Invoke(sender, e);
    }
    private void OnScanConfigurationNewClicked(object sender, EventArgs e)
    {
        this.ScanConfigurationNewClicked?.Invoke(sender, e);
    }
}
