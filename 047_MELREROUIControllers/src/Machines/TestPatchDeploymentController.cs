/*
 * Runs a test deployment of a patch to a fixed set of managed machines. The constructor reduces
 * the machines to a set of ids. InitiateTestDeployAsync then records a pseudo scan for those ids,
 * loads the deployment information for that scan, builds a no-reboot copy of the standard
 * deployment template marked as a test deploy, and passes all of it to PreparePatchDeployment. The
 * event aggregator is optional, and problems are reported by publishing an ErrorMessage only for a
 * missing template or a DbAccessLayerException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Properties;
using static MELRERO.UI.UserControls.ControlExtensions;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Reusable controller class for testing patches
    /// </summary>
    public sealed class TestPatchDeploymentController
    {
        /// <summary>
        /// Holds ManagedMachineId values, so duplicate machines collapse: three machines with ids
        /// 5, 5 and 7 give the set {5, 7}.
        /// </summary>
        readonly HashSet<int> _testTargetMachines;

        /// <summary>
        /// Creates a new instance of <see cref="TestPatchDeploymentController"/>.
        /// </summary>
        /// <param name="targetMachines">A collection of <see cref="Machine"/>s to test a patch against</param>
        public TestPatchDeploymentController(IReadOnlyCollection<Machine> targetMachines)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));

            _testTargetMachines = new HashSet<int>(targetMachines.Select(summary => summary.ManagedMachineId));
        }

        /// <summary>
        /// Initiates the test deploy request.
        /// </summary>
        public async Task InitiateTestDeployAsync(
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Only DbAccessLayerException is caught here, so any other failure, including
            // cancellation, reaches the caller.
            try
            {
                var consoleIdentity = await ConsoleController.SelectConsoleIdentityAsync(cancellationToken).ConfigureAwait(false);
                // The pseudo scan for the test-deploy patch uid must be added first, because its
                // returned scan id is what the deployment information lookup below filters on.
                var scanId = await RepositoryFactory.Current
                    .CreateInstance<IPatchDeploymentRepository>()
                    .AddPseudoScanAsync(
                        _testTargetMachines,
                        WindowsPatchCatalog.TestDeployPatchUid,
                        consoleIdentity,
                        cancellationToken)
                    .ConfigureAwait(false);

                var credentialController = CredentialController.Create();
                // Deployment information is read for the same machine ids and scan id, using the
                // current user context taken from the credential controller's certificate manager
                // adapter.
                var deployInfos = await RepositoryFactory.Current
                    .CreateInstance<IPatchDeploymentInformationRepository>()
                    .FindByMachineIdsScanIdAsync(
                        _testTargetMachines,
                        scanId,
                        ((ICredentialUserContext)credentialController.UserCertificateManagerAdapter).GetCurrent(),
                        cancellationToken)
                    .ConfigureAwait(false);

                var template = await CreateTemporaryTemplateWithNoRebootAsync(cancellationToken).ConfigureAwait(false);

                // A null template means neither the standard template nor id 1 was found, so an
                // error is published and no deployment is started.
                if (template is null)
                {
                    eventAggregator?.Publish(new ErrorMessage(Resources.ErrorNoStandardDeployTemplate));
                    return;
                }

                // The test-deploy flag is set on the template details before they are copied into
                // the DeploymentInput.
                template.Details.TestDeploy = true;
                // The deployment is named from the TestDeploy_1 resource formatted with today's
                // short date in the current culture, and no Windows identity is supplied.
                var deploymentInput = await DeploymentInput.CreateAsync(
                                                               string.Format(CultureInfo.CurrentCulture, Resources.TestDeploy_1,
                                                                             DateTime.Now.ToGeneralShortDateString()),
                                                               default(WindowsIdentity),
                                                               DeployMode.NetworkPolicy,
                                                               new ExecutionSpecification(DeploymentType.Patch),
                                                               SourceType.Agent,
                                                               new StageSpecification(StageType.Open, null, null),
                                                               template.Details,
                                                               cancellationToken)
                                                          .ConfigureAwait(false);

                await new PreparePatchDeployment(eventAggregator)
                    .DeployAsync(deploymentInput,
                                 deployInfos,
                                 eventAggregator,
                                 cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (DbAccessLayerException e)
            {
                // The full exception goes to the trace, while the user only sees the
                // TestDeploymentFailedRefreshFiles resource text.
                Trace.Out().Error(e);
                eventAggregator?.Publish(new ErrorMessage(Resources.TestDeploymentFailedRefreshFiles));
            }
        }

        // Based on standard deployment template, which can be changed by user.
        // We will set it to blank and no restart, which is ITS default TestDeploy setting
        static async Task<DeploymentTemplate> CreateTemporaryTemplateWithNoRebootAsync(CancellationToken cancellationToken)
        {
            // Looks up the standard template to get its id and then loads the template with that
            // id; if no standard template is found, id 1 is used instead.
            var sourceTemplate =
                await DeploymentTemplatesController.FindDeployTemplateAsync((await DeploymentTemplatesController
                                      .FindStandardTemplateAsync(cancellationToken).ConfigureAwait(false))?.Id ?? 1,
                                      cancellationToken)
                                  .ConfigureAwait(false);
            // Returning null here makes the caller publish ErrorNoStandardDeployTemplate and stop.
            if (sourceTemplate is null)
            {
                // One day the SP for deployment templates might make sense.
                Trace.Out().Error("No Standard deploy template defined, nor is there a template with ID of 1. Continuing with ID of 1 with expected failure downstream.");
                return null;
            }
            
            // The name and reboot changes below are made on the object returned by Copy(), not on
            // the loaded source template.
            var copied = new DeploymentTemplate(sourceTemplate).Copy();
            
            copied.Name = Resources.TestDeploy;
            // Both reboot options are set to Never and their time limits cleared, so the test
            // deploy asks for no restart before or after installing.
            copied.RebootBeforeWhen = RebootWhenOption.Never;
            copied.RebootBeforeLatestTime = null;
            copied.RebootAfterWhen = RebootWhenOption.Never;
            copied.RebootAfterEarliestTime = null;
            return copied;
        }
    }
}
