/*
 * Dialog showing one deployment's summary. The int constructor stores the deployment id, and the
 * asynchronous load hands it to the embedded summary control.
 */
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
  internal sealed partial class DeploymentSummaryView : STForm
  {
    private readonly int _deploymentId;

    public DeploymentSummaryView()
    {
      InitializeComponent();

      ShowIcon = false;
      ShowInTaskbar = false;
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the designer controls exist before the id
    /// is stored; the parameterless path leaves the id at 0.
    /// </summary>
    internal DeploymentSummaryView(int deploymentId) : this() => _deploymentId = deploymentId;

    protected override System.Threading.Tasks.Task OnLoadAsync() => uxDeploymentSummary.SetDeploymentAsync(_deploymentId);

    protected override void SetResources()
    {
      Text = FormResources.PatchDeployment;

      HelpProviderExtensions.Register(GetHelpProvider(), this, 353);
    }

    /// <summary>
    /// Owner is dereferenced here, so this form must be shown with an owner set.
    /// </summary>
    protected override void SetWindowSizeAndLocation() => SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
  }
}
