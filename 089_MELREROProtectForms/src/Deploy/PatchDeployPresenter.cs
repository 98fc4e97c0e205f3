using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// Deploys or uninstalls detected patches from the views: it finds the deployment records for
    /// the machines and patches, asks the user to confirm in <see cref="DeploymentConfirmationForm"/>
    /// (template and schedule), and hands the deployment to the workflow.
    /// </summary>
    internal sealed class PatchDeployPresenter
    {
        private readonly IWin32Window _owner;
        private readonly IEventAggregator _eventAggregator;

        internal PatchDeployPresenter(IWin32Window owner, IEventAggregator eventAggregator)
        {
            _owner = owner;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The first text lists the machines deployed to; the second lists every machine and patch
        /// pair, one a line, and goes to the verbose log.
        /// </summary>
        internal static Tuple<string, string> BuildDeploymentPreviewSummary(IReadOnlyCollection<PatchDeploymentInformationItem> items)
        {
            var machines = items.Select(item => item.ScanMachineName)
                                .Distinct(StringComparer.OrdinalIgnoreCase)
                                .OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase);
            var details = new StringBuilder();
            foreach (var item in items.OrderBy(i => i.ScanMachineName, StringComparer.CurrentCultureIgnoreCase))
            {
                details.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}", item.ScanMachineName, item.PatchBulletinId, item.PatchKb, item.ProductName).AppendLine();
            }
            return Tuple.Create(string.Join("; ", machines), details.ToString());
        }

        internal Task DeployAllMissingAsync(IReadOnlyCollection<Machine> machines)
        {
            return DeployAllMissingAsync(machines, 0);
        }

        internal async Task DeployAllMissingAsync(IReadOnlyCollection<Machine> machines, int scanId)
        {
            if (!UserPrompt.IsDeploymentAllowed(_owner))
            {
                return;
            }

            var state = await FindAllMissingAsync(machines, scanId).ConfigureAwait(true);
            await DeploySelectedAsync(state, new DeploymentSettings(), scanId).ConfigureAwait(true);
        }

        /// <summary>
        /// Deploys every missing patch on the machines with the settings of the scan that found them,
        /// without asking.
        /// </summary>
        internal async Task AutoDeployAllMissingAsync(IReadOnlyCollection<Machine> machines, int scanId, DeploymentSettings settings)
        {
            Argument.NotNull(settings, nameof(settings));

            var state = await FindAllMissingAsync(machines, scanId).ConfigureAwait(false);
            var items = await FindDeploymentItemsAsync(state, scanId, DeployMode.Install, CancellationToken.None).ConfigureAwait(false);
            await DeployAsync(items, settings, DeployMode.Install, CancellationToken.None).ConfigureAwait(false);
        }

        internal async Task DeploySelectedAsync(DeployActionState state, DeploymentSettings settings, int scanId)
        {
            Argument.NotNull(state, nameof(state));
            Argument.NotNull(settings, nameof(settings));

            var items = await FindDeploymentItemsAsync(state, scanId, DeployMode.Install, CancellationToken.None).ConfigureAwait(true);
            if (Confirm(state, settings, DeployMode.Install))
            {
                await DeployAsync(items, settings, DeployMode.Install, CancellationToken.None).ConfigureAwait(true);
            }
        }

        internal async Task DeployProductLevelAsync(DeployActionState state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            var items = await FindDeploymentItemsAsync(state, state.ScanId, DeployMode.Install, cancellationToken).ConfigureAwait(true);
            // Every row shows the service pack download that brings the product to the chosen level.
            if (state.ProductLevelDownload != null)
            {
                foreach (var item in state.PatchesToDeployWithExtraContext)
                {
                    item.Bind(state.ProductLevelDownload);
                }
            }

            var settings = new DeploymentSettings();
            if (Confirm(state, settings, DeployMode.Install))
            {
                await DeployAsync(items, settings, DeployMode.Install, cancellationToken).ConfigureAwait(true);
            }
        }

        internal async Task UninstallSelectedAsync(DeployActionState state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            var items = await FindDeploymentItemsAsync(state, state.ScanId, DeployMode.Uninstall, cancellationToken).ConfigureAwait(true);
            var settings = new DeploymentSettings();
            if (Confirm(state, settings, DeployMode.Uninstall))
            {
                await DeployAsync(items, settings, DeployMode.Uninstall, cancellationToken).ConfigureAwait(true);
            }
        }

        private bool Confirm(DeployActionState state, DeploymentSettings settings, DeployMode deployMode)
        {
            if (state.PatchesToDeployWithExtraContext.Count == 0)
            {
                STMessageBox.ShowError(_owner, FormResources.NonDeployablePatchesIgnored, FormResources.Deployment);
                return false;
            }

            using (var confirmation = new DeploymentConfirmationForm(settings, state, deployMode, UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId))
            {
                return confirmation.ShowDialog(_owner) == DialogResult.OK;
            }
        }

        private async Task DeployAsync(IReadOnlyCollection<PatchDeploymentInformation> items, DeploymentSettings settings, DeployMode deployMode, CancellationToken cancellationToken)
        {
            if (items.Count == 0)
            {
                return;
            }

            var template = await DeploymentTemplatesController.FindDeployTemplateAsync(settings.DeploymentTemplateId, cancellationToken).ConfigureAwait(false);
            var input = await DeploymentInput.CreateAsync(
                template.Name,
                WindowsIdentity.GetCurrent(),
                deployMode,
                settings.ExecutionSpecification,
                SourceType.Scan,
                settings.StageSpecification,
                template,
                cancellationToken).ConfigureAwait(false);

            await new PreparePatchDeployment(_eventAggregator).DeployAsync(input, items, _eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        private async Task<DeployActionState> FindAllMissingAsync(IReadOnlyCollection<Machine> machines, int scanId)
        {
            string downloadPath = ConsoleOptionsController.FindLocalDownloadPath();
            var patches = scanId > 0
                ? await DetectedPatchesController.FindAllDetectedPatchItemsAsync(machines, downloadPath, scanId, _eventAggregator, CancellationToken.None).ConfigureAwait(false)
                : await DetectedPatchesController.FindAllDetectedPatchItemsAsync(machines, downloadPath, _eventAggregator, CancellationToken.None).ConfigureAwait(false);
            return new DeployActionState(machines, patches, downloadPath, DeploySet.AllAvailable) { ScanId = scanId };
        }

        /// <summary>
        /// Finds the deployment records for the request, keeps those of deployable patches, and puts
        /// them with their detected patch into the state for the confirmation dialog.
        /// </summary>
        private static async Task<IReadOnlyList<PatchDeploymentInformation>> FindDeploymentItemsAsync(DeployActionState state, int scanId, DeployMode deployMode, CancellationToken cancellationToken)
        {
            var records = deployMode == DeployMode.Uninstall
                ? await DetectedPatchesController.CreatePatchUninstallInputAsync(state.Machines, state.Patches, scanId, cancellationToken).ConfigureAwait(false)
                : await DetectedPatchesController.CreatePatchDeploymentInputAsync(state.Machines, state.Patches, state.DeploySet, scanId, cancellationToken).ConfigureAwait(false);

            var items = new List<PatchDeploymentInformation>();
            var itemsWithContext = new List<PatchDeploymentInformationItem>();
            foreach (var record in records)
            {
                var composite = state.Patches.FirstOrDefault(patch => patch.ContainedInUserSelection(record));
                if (composite != null && !composite.IsDeployable)
                {
                    continue;
                }

                var item = new PatchDeploymentInformationItem(record);
                if (composite != null)
                {
                    item.Bind(composite);
                }
                items.Add(record);
                itemsWithContext.Add(item);
            }

            state.PatchesToDeployWithExtraContext = itemsWithContext;
            return items;
        }
    }
}
