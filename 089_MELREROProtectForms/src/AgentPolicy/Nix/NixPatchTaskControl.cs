/*
 * Wraps the patch task editor in the shared task control frame, with the Linux title and image,
 * and exposes it to the policy form. Construction builds the editor inside the container panel,
 * records the designed height and subscribes to the editor's four edit and new events. Those
 * events are re-raised with this control as sender. Every setter, list refresh, getter and Save
 * call goes directly to the editor. The scan setter must run before Save for the chosen scan part
 * to reach the task.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Nix;

using System;

using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

/// <summary>
/// User control for editing a Linux Patch task.
/// </summary>
public sealed class NixPatchTaskControl : TaskControl
{
    private global::System.ComponentModel.IContainer components;
    private EditNixPatchTask taskEditor;

    /// <summary>
    /// Initializes a new instance of the <see cref="NixPatchTaskControl"/> class.
    /// </summary>
    public NixPatchTaskControl()
        : this(FormResources.LinuxPatchTask)
    {
    }
    /// <summary>
    /// Takes the title shown in the frame; the public constructor passes the Linux patch task
    /// resource string.
    /// </summary>
    internal NixPatchTaskControl(string title)
    {
        this.InitializeComponent();

        // Recorded right after InitializeComponent, so the kept height is the designed one with
        // the editor already in place.
        this.SetOriginalHeight(this.Height);

        this.TaskName = title;

        this.taskEditor.ScanConfigurationEditClicked += this.TaskEditorScanConfigurationEditClicked;
        this.taskEditor.ScanConfigurationNewClicked += this.TaskEditorScanConfigurationNewClicked;
        this.taskEditor.DeploymentConfigurationEditClicked += this.TaskEditorDeploymentConfigurationEditClicked;
        this.taskEditor.DeploymentConfigurationNewClicked += this.TaskEditorDeploymentConfigurationNewClicked;
    }

    internal event EventHandler DeploymentConfigurationEditClicked;
    internal event EventHandler DeploymentConfigurationNewClicked;
    internal event EventHandler ScanConfigurationEditClicked;
    internal event EventHandler ScanConfigurationNewClicked;

    /// <summary>
    /// For the scan part, the value follows the chooser selection, while the task only receives it
    /// when Save runs.
    /// </summary>
    internal bool IsDeploymentEnabled => this.taskEditor.IsDeploymentEnabled;
    internal PatchDeploymentConfiguration PatchDeploymentConfiguration => this.taskEditor.DeploymentConfiguration;
    internal PatchScanConfiguration PatchScanConfiguration => this.taskEditor.ScanConfiguration;

    /// <summary>
    /// Saves all data in the user interface back to the linked object.
    /// </summary>
    internal override void Save()
    {
        // Cascades through the task editor to the deployment, scan and schedule editors, in that
        // order.
        this.taskEditor.Save();
    }
    /// <summary>
    /// Sets the resources.
    /// </summary>
    protected override void SetResources()
    {
        // Binds the Tux image to this task frame; the title is set separately through TaskName in
        // the constructor.
        this.BindImage(SvgImages.Tux);
    }
    internal void SetDeploymentConfiguration(PatchDeploymentConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
    {
        // Forwards to the deployment child; the task passed here is the one that child's Save
        // writes into.
        this.taskEditor.SetDeploymentConfiguration(part, controller, owningTask);
    }
    internal void SetScanConfiguration(PatchScanConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
    {
        this.taskEditor.SetScanConfiguration(part, controller, owningTask);
    }
    internal void SetSchedule(LinuxPatchTask owningTask)
    {
        this.taskEditor.SetSchedule(owningTask);
    }
    internal void UpdateDeploymentConfigurationList()
    {
        this.taskEditor.UpdateDeploymentConfigurationList();
    }
    internal void UpdateScanConfigurationList(PolicyController controller)
    {
        // Rebuilds the scan chooser from the controller, keeping the row that matches the current
        // scan part's Uid selected.
        this.taskEditor.UpdateScanConfigurationList(controller);
    }
    private void TaskEditorDeploymentConfigurationEditClicked(object sender, EventArgs e)
    {
        // Listeners receive this control as sender instead of the inner editor's child control,
        // whatever sender arrived here.
        this.DeploymentConfigurationEditClicked?.Invoke(this, e);
    }
    private void TaskEditorDeploymentConfigurationNewClicked(object sender, EventArgs e)
    {
        this.DeploymentConfigurationNewClicked?.Invoke(this, e);
    }
    private void TaskEditorScanConfigurationEditClicked(object sender, EventArgs e)
    {
        this.ScanConfigurationEditClicked?.Invoke(this, e);
    }
    private void TaskEditorScanConfigurationNewClicked(object sender, EventArgs e)
    {
        this.ScanConfigurationNewClicked?.Invoke(this, e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Forms Designer generated code

    /// <summary>
    /// Adds the editor to pnlContainer from the TaskControl base inside a BeginInit/EndInit and
    /// suspended-layout pair, so resources and layout are applied together before the constructor
    /// reads Height.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MELRERO.Protect.Forms.AgentPolicy.Nix.NixPatchTaskControl));
        this.taskEditor = new global::MELRERO.Protect.Forms.AgentPolicy.Nix.EditNixPatchTask();
        ((global::System.ComponentModel.ISupportInitialize)(this.pnlContainer)).BeginInit();
        this.pnlContainer.SuspendLayout();
        this.SuspendLayout();
        //
        // pnlContainer
        //
        this.pnlContainer.Controls.Add(this.taskEditor);
        resources.ApplyResources(this.pnlContainer, "pnlContainer");
        //
        // taskEditor
        //
        resources.ApplyResources(this.taskEditor, "taskEditor");
        this.taskEditor.Name = "taskEditor";
        //
        // NixPatchTaskControl
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "NixPatchTaskControl";
        ((global::System.ComponentModel.ISupportInitialize)(this.pnlContainer)).EndInit();
        this.pnlContainer.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
