/*
 * A user control that edits a patch task's deployment settings by pairing a chooser of deployment
 * templates with an editor of approved patch and service pack groups. Clicks on either child are
 * re-raised as this control's own events, so the host can open editors and then reload the lists.
 * The chosen template is held in a field that the chooser's selection updates.
 * SetDeploymentOptions must run first, because it supplies the owning task that
 * SavePatchesTaskSettings writes to.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Patch {
  using Configuration = MELRERO.UI.Controllers.Configuration;
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Threading.Tasks;
  using MELRERO.Data.Protect.Deployments;
  using MELRERO.Data.Protect.Policies;
  using MELRERO.Data.Protect.ServicePacks;
  using MELRERO.UI.Controllers;
  using MELRERO.UI.Controllers.Sorters;
  using MELRERO.UI.UserControls;

  public sealed partial class EditPatchDeployment : STUserControl {

    #region Private Fields
    /// <summary>
    /// Template currently chosen; null until SetDeploymentOptions passes one or the chooser's
    /// selection changes.
    /// </summary>
    private PatchDeployTemplate _deploymentOptions;
    /// <summary>
    /// Task that receives the saved settings; while null, saving does nothing.
    /// </summary>
    private MELRERO.Data.Protect.Policies.PatchTask _owningTask;

    #endregion

    #region Constructor
    public EditPatchDeployment() {
      InitializeComponent();

      // Subscriptions follow InitializeComponent because the child controls are created there.
      ppcDeployOptions.EditClicked += PpcDeployOptionsEditClicked;
      ppcDeployOptions.NewClicked += PpcDeployOptionsNewClicked;
      ppcDeployOptions.SelectedIndexChanged += PpcDeployOptionsSelectedIndexChanged;

      approvedPatches.EditPatchGroupClicked += ApprovedPatchesEditPatchGroupClicked;
      approvedPatches.NewPatchGroupClicked += ApprovedPatchesNewPatchGroupClicked;
      approvedPatches.DeploymentCheckChanged += ApprovedPatchesDeploymentCheckChanged;
    }
    #endregion

    #region Internal Events
    /// <summary>
    /// Raised with this control as sender, relaying clicks from the template chooser or the
    /// approved patches editor.
    /// </summary>
    internal event EventHandler DeployOptionsEditClicked;
    internal event EventHandler DeployOptionsNewClicked;

    internal event EventHandler PatchGroupEditClicked;
    internal event EventHandler PatchGroupNewClicked;
    #endregion

    #region Internal Properties

    /// <summary>
    /// Designed to be used as a read only reference type
    /// </summary>
    internal PatchDeployTemplate DeploymentOptionsPart {
      get { return _deploymentOptions; }
    }

    /// <summary>
    /// Get a value indicating if approved patches are valid
    /// </summary>
    internal bool IsApprovedPatchesValid {
      get { return approvedPatches.IsValidPatch; }
    }

    internal bool IsApprovedServicePacksValid {
      get { return approvedPatches.IsValidServicePack; }
    }

    /// <summary>
    /// Indicates if patch deployment is enabled
    /// </summary>
    internal bool IsDeploymentEnabled {
      // True if either patch or service pack deployment is switched on in the approved patches
      // editor.
      get { return approvedPatches.IsPatchDeploymentEnabled || approvedPatches.IsServicePackDeploymentEnabled; }
    }

    /// <summary>
    /// Indicates if a deployment template is chosen whenever deployment is enabled
    /// </summary>
    internal bool IsDeployTemplateValid {
      // Deployment off gives true whatever is held; deployment on with no template gives false.
      get { return !this.IsDeploymentEnabled || _deploymentOptions != null; }
    }
    #endregion

    #region Internal Methods

    protected override void SetResources() {
      // The resource format receives Environment.NewLine as its argument, so the warning can span
      // lines.
      lblInstruction.Text = string.Format(CultureInfo.CurrentCulture, FormResources.ApprovedPatchDeployWarning, Environment.NewLine);
      ppcDeployOptions.SetLabel(FormResources.PatchDeploymentTemplateTitle);
    }

    internal void SavePatchesTaskSettings() {
      if (_owningTask == null) {
        return;
      }

      // With deployment off, the task's template is cleared and every deployment check is turned
      // off instead of saving the chosen groups.
      if (!this.IsDeploymentEnabled) {
        _owningTask.PatchDeployOptionsPart = null;
        approvedPatches.DisableAllDeployment();
        return;
      }

      // Takes the chooser's current selection rather than the held field, then lets the approved
      // patches editor save its own state.
      _owningTask.PatchDeployOptionsPart = ppcDeployOptions.SelectedPart;
      approvedPatches.Save();
    }

    internal Task SetApprovedPatchesAsync(ApprovedPatchPart part, PatchDeployTemplate deployOptions) {
      return approvedPatches.SetApprovedPatchesAsync(part, deployOptions);
    }

    internal Task SetApprovedServicePacksAsync(ApprovedServicePackPart part) {
      return approvedPatches.SetApprovedServicePacksAsync(part);
    }

    /// <summary>
    /// Load any deployment options parts for use.
    /// </summary>
    /// <param name="part">The default deployment options part</param>
    /// <param name="controller">A policy controller to reload if needed</param>
    /// <param name="owningTask">The patch task that receives the settings</param>
    internal void SetDeploymentOptions(PatchDeployTemplate part, PolicyController controller, PatchTask owningTask) {
      _owningTask = owningTask;

      // A null part keeps any template already held, so the list is rebound with the earlier
      // selection.
      if (part != null) {
        _deploymentOptions = part;
      }

      UpdateDeploymentList(controller);
    }

    internal Task SetSelectedPatchGroupAsync(int patchGroupId) {
      return approvedPatches.SetSelectedPatchGroupAsync(patchGroupId);
    }

    internal Task SetSelectedServicePackGroupAsync(ServicePackGroup group) {
      return approvedPatches.SetSelectedServicePackGroupAsync(group);
    }

    internal void UpdateDeploymentList(PolicyController controller) {
      // Template parts are fetched for the configured user name and ordered system items first,
      // then user items, with the forbidden template names passed to the sort.
      var deploymentTemplateParts = controller.GetPartsByType(PolicyPartType.PatchDeploymentTemplate, Configuration.Protect.UserNameForCreatedItems).SortBySystemThenUserItems(ForbiddenItemNames.DeploymentTemplates);

      // When no template is held, the empty Guid is passed to Bind as the id to select.
      Guid id = _deploymentOptions?.Uid ?? Guid.Empty;

      ppcDeployOptions.Bind(from part in deploymentTemplateParts
                            select new MELRERO.Protect.Forms.PolicyPartItem(part), id);
    }

    internal Task UpdatePatchGroupListAsync() {
      return approvedPatches.UpdateApprovedPatchesAsync();
    }

    internal Task UpdateServicePackGroupListAsync() {
      return approvedPatches.UpdateApprovedServicePacksAsync();
    }
    #endregion

    #region Private Methods

    private void ApprovedPatchesDeploymentCheckChanged(object sender, EventArgs e) {
      // Keeps the chooser enabled only while patch or service pack deployment is on, the same test
      // as IsDeploymentEnabled.
      ppcDeployOptions.Enabled = approvedPatches.IsPatchDeploymentEnabled || approvedPatches.IsServicePackDeploymentEnabled;
    }

    private void ApprovedPatchesEditPatchGroupClicked(object sender, EventArgs e) {
      this.PatchGroupEditClicked?.Invoke(this, e);
    }

    private void ApprovedPatchesNewPatchGroupClicked(object sender, EventArgs e) {
      this.PatchGroupNewClicked?.Invoke(this, e);
    }

    private void PpcDeployOptionsEditClicked(object sender, EventArgs e) {
      this.DeployOptionsEditClicked?.Invoke(this, e);
    }

    private void PpcDeployOptionsNewClicked(object sender, EventArgs e) {
      this.DeployOptionsNewClicked?.Invoke(this, e);
    }

    /// <summary>
    /// Update the deployment options object with the selected option.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PpcDeployOptionsSelectedIndexChanged(object sender, EventArgs e) {
      // Treats the sender as the chosen PolicyPartItem; its Data becomes the held template, which
      // IsDeployTemplateValid and the next UpdateDeploymentList then use.
      PolicyPartItem item = (PolicyPartItem)sender;

      _deploymentOptions = (PatchDeployTemplate)item.Data;
    }
    #endregion
  }
}
