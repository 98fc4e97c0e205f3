/*
 * Lets the user pick which stored patch scan configuration part a Linux patch task uses.
 * SetConfiguration records the task and current part, then fills the chooser from the policy
 * controller with that part preselected. Selection changes update the cached part, and Save writes
 * the chooser's selected part into the task. Edit and new clicks are re-raised with this control
 * as sender.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Nix;

using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Linq;

using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Sorters;
using MELRERO.UI.UserControls;

/// <summary>
/// Patch Scan Options control for editing a <see cref="LinuxPatchTask"/>.
/// </summary>
public sealed partial class EditNixPatchScanConfiguration : STUserControl
{
    /// <summary>
    /// Task that Save writes into; while it is null, Save does nothing.
    /// </summary>
    private LinuxPatchTask _owningTask;
    /// <summary>
    /// Part last bound or selected; its Uid picks the preselected row when the list is rebuilt, and
    /// ScanConfigurationPart returns it.
    /// </summary>
    private PatchScanConfiguration _scanConfigurationPart;

    /// <summary>
    /// Initializes a new instance of the <see cref="EditNixPatchScanConfiguration"/> class.
    /// </summary>
    public EditNixPatchScanConfiguration()
    {
        this.InitializeComponent();
        this.ppcPatchOptions.EditClicked += this.PpcEditClicked;
        this.ppcPatchOptions.NewClicked += this.PpcNewClicked;
        this.ppcPatchOptions.SelectedIndexChanged += this.PpcSelectedIndexChanged;
    }

    internal event EventHandler EditClicked;
    internal event EventHandler NewClicked;

    internal PatchScanConfiguration ScanConfigurationPart => _scanConfigurationPart;

    /// <summary>
    /// Sets the resources.
    /// </summary>
    protected override void SetResources()
    {
        this.ppcPatchOptions.SetLabel(FormResources.NixPatchScanConfigurationTitle);
    }
    /// <summary>
    /// Saves all data in the user interface back to the linked object.
    /// </summary>
    internal void Save()
    {
        if (_owningTask != null)
        {
            _owningTask.PatchScanConfigurationPart = this.ppcPatchOptions.SelectedPart;
        }
    }
    internal void SetConfiguration(PatchScanConfiguration part, PolicyController controller, LinuxPatchTask owningTask)
    {
        // Must run before the list is rebuilt, because the binding reads the stored part's Uid to
        // choose the selected row.
        UpdateConfiguration(part, owningTask);

        UpdateConfigurationList(controller);
    }
    internal void UpdateConfiguration(PatchScanConfiguration part, LinuxPatchTask owningTask)
    {
        _owningTask = owningTask;
        _scanConfigurationPart = part;
    }
    internal void UpdateConfigurationList(PolicyController controller)
    {
        // Fetches scan configuration parts, then orders them with system items before user items,
        // giving the sorter the Nix scan configuration names from ForbiddenItemNames.
        var policyParts = controller
            .GetPartsByType(PolicyPartType.PatchScanConfiguration, Configuration.Protect.UserNameForCreatedItems)
            .SortBySystemThenUserItems(ForbiddenItemNames.NixPatchScanConfigurations);

        this.ppcPatchOptions.Bind(
            policyParts.Select(part => new PolicyPartItem(part)),
            _scanConfigurationPart.Uid
        );
    }
    private void PpcEditClicked(object sender, EventArgs e)
    {
        this.EditClicked?.Invoke(this, e);
    }
    private void PpcNewClicked(object sender, EventArgs e)
    {
        this.NewClicked?.Invoke(this, e);
    }
    private void PpcSelectedIndexChanged(object sender, EventArgs e)
    {
        // The sender is cast to the chooser item, and its Data becomes the cached part; Save reads
        // the chooser's SelectedPart rather than this field.
        var selectedItem = (PolicyPartItem)sender;
        _scanConfigurationPart = (PatchScanConfiguration)selectedItem.Data;
    }
}
