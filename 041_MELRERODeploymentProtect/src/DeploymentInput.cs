using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Engines;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// The DeploymentInput class encapsulates all the data required to deploy patches.
    /// </summary>
    public sealed class DeploymentInput
    {
        private readonly int _deploymentId;
        private readonly Guid _deploymentUid;
        private readonly DeployMode _deployMode;
        private readonly PatchDeployTemplate _deployTemplate;

        private readonly ExecutionSpecification _executionSpecification;
        /// <summary>
        /// True only when built through CreateForStagedAsync, which reuses an existing record
        /// instead of adding a new one.
        /// </summary>
        private readonly bool _isScheduledStagedDeployment;

        private readonly string _name;
        private readonly StageSpecification _stageSpecification;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentInput" /> class.
        /// </summary>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="deploymentName">The deployment name.</param>
        /// <param name="deploymentUid">The deployment uid.</param>
        /// <param name="deployMode">The deploy mode.</param>
        /// <param name="executionSpecification">The execution specification.</param>
        /// <param name="isScheduledStagedDeployment">if set to <c>true</c> the deployment was staged.</param>
        /// <param name="stageSpecification">The stage specification.</param>
        /// <param name="template">The template.</param>
        private DeploymentInput(
            int deploymentId,
            string deploymentName,
            Guid deploymentUid,
            DeployMode deployMode,
            ExecutionSpecification executionSpecification,
            bool isScheduledStagedDeployment,
            StageSpecification stageSpecification,
            PatchDeployTemplate template)
        {
            _name = deploymentName;
            _deploymentId = deploymentId;
            _deploymentUid = deploymentUid;
            _deployMode = deployMode;
            _executionSpecification = executionSpecification;
            _isScheduledStagedDeployment = isScheduledStagedDeployment;
            _stageSpecification = stageSpecification;
            _deployTemplate = template;
        }

        /// <summary>
        /// Gets the Deployment Id.
        /// </summary>
        /// <value>
        /// The deployment id.
        /// </value>
        public int DeploymentId
        {
            get { return _deploymentId; }
        }

        /// <summary>
        /// Gets the Deployment Uid.
        /// </summary>
        /// <value>
        /// The deployment UID.
        /// </value>
        public Guid DeploymentUid
        {
            get { return _deploymentUid; }
        }

        /// <summary>
        /// Gets the deploy mode.
        /// </summary>
        /// <value>
        /// The deploy mode.
        /// </value>
        public DeployMode DeployMode
        {
            get { return _deployMode; }
        }

        /// <summary>
        /// Gets the deploy template.
        /// </summary>
        /// <value>
        /// The deploy template.
        /// </value>
        public PatchDeployTemplate DeployTemplate
        {
            get { return _deployTemplate; }
        }

        /// <summary>
        /// Gets the execution specification.
        /// </summary>
        /// <value>
        /// The execution specification.
        /// </value>
        public ExecutionSpecification ExecutionSpecification
        {
            get { return _executionSpecification; }
        }

        /// <summary>
        /// Gets the install type.
        /// </summary>
        /// <value>
        /// The type of the install.
        /// </value>
        public DeploymentType InstallType
        {
            get { return ExecutionSpecification.ExecutionType; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is scheduled staged deployment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is scheduled staged deployment; otherwise, <c>false</c>.
        /// </value>
        public bool IsScheduledStagedDeployment
        {
            get { return _isScheduledStagedDeployment; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the stage specification.
        /// </summary>
        /// <value>
        /// The stage specification.
        /// </value>
        public StageSpecification StageSpecification
        {
            get { return _stageSpecification; }
        }

        /// <summary>
        /// Asynchronously creates the deployment input.
        /// </summary>
        /// <param name="deploymentName">Name of the deployment.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="deployMode">The deploy mode.</param>
        /// <param name="executionSpecification">The execution specification.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="stageSpecification">The stage specification.</param>
        /// <param name="template">The template.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A task whose result is the Deployment Input.
        /// </returns>
        public static Task<DeploymentInput> CreateAsync(string deploymentName, WindowsIdentity identity, DeployMode deployMode, ExecutionSpecification executionSpecification, SourceType sourceType, StageSpecification stageSpecification, PatchDeployTemplate template, CancellationToken cancellationToken)
        {
            // A new random UID is generated for every call; the overload that takes a UID lets a
            // caller keep a known identifier.
            return CreateAsync(deploymentName, identity, Guid.NewGuid(), deployMode, executionSpecification, sourceType, stageSpecification, template, cancellationToken);
        }

        /// <summary>
        /// Asynchronously creates the deployment input.
        /// </summary>
        /// <param name="deploymentName">Name of the deployment.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="deployUid">The deploy uid.</param>
        /// <param name="deployMode">The deploy mode.</param>
        /// <param name="executionSpecification">The execution specification.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="stageSpecification">The stage specification.</param>
        /// <param name="template">The template.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A DeploymentInput instance</returns>
        public static async Task<DeploymentInput> CreateAsync(string deploymentName, WindowsIdentity identity, Guid deployUid, DeployMode deployMode, ExecutionSpecification executionSpecification, SourceType sourceType, StageSpecification stageSpecification, PatchDeployTemplate template, CancellationToken cancellationToken)
        {
            Argument.NotNull(deploymentName, "deploymentName");
            Argument.NotNull(executionSpecification, "executionSpecification");
            Argument.NotNull(stageSpecification, "stageSpecification");
            Argument.NotNull(template, "template");

            // The record is saved before the input is returned, so its Id and Uid come from the
            // stored deployment.
            var deployment = await PrepareDeploymentRecordAsync(deploymentName, identity, deployUid, executionSpecification, deployMode == DeployMode.Uninstall, sourceType, stageSpecification, template, cancellationToken).ConfigureAwait(false);

            return new DeploymentInput(deployment.Id, deploymentName, deployment.Uid, deployMode, executionSpecification, false, stageSpecification, template);
        }

        /// <summary>
        /// Asynchronously creates deployment input from a staged deployment.
        /// </summary>
        /// <param name="deploymentName">Name of the deployment.</param>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="deploymentUid">The deployment uid.</param>
        /// <param name="deployMode">The deploy mode.</param>
        /// <param name="executionSpecification">The execution specification.</param>
        /// <param name="stageSpecification">The stage specification.</param>
        /// <param name="template">The template.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A tasks whose result is  DeploymentInput instance.</returns>
        public static async Task<DeploymentInput> CreateForStagedAsync(string deploymentName, int deploymentId, Guid deploymentUid, DeployMode deployMode, ExecutionSpecification executionSpecification, StageSpecification stageSpecification, PatchDeployTemplate template, CancellationToken cancellationToken)
        {
            // Unlike CreateAsync, an empty name is rejected here as well as a null one.
            Argument.NotNullOrEmpty(deploymentName, "deploymentName");
            Argument.NotNull(executionSpecification, "executionSpecification");
            Argument.NotNull(stageSpecification, "stageSpecification");
            Argument.NotNull(template, "template");

            // Only the stage date of the existing record is refreshed. If the record is missing,
            // the input is still returned using the ID and UID the caller supplied.
            await UpdateDeploymentRecordAsync(deploymentUid, cancellationToken).ConfigureAwait(false);

            return new DeploymentInput(deploymentId, deploymentName, deploymentUid, deployMode, executionSpecification, true, stageSpecification, template);
        }

        private static async Task<PatchDeployment> PrepareDeploymentRecordAsync(string deploymentName, WindowsIdentity identity, Guid deploymentUid, ExecutionSpecification executionSpecification, bool isUninstall, SourceType sourceType, StageSpecification stageSpecification, PatchDeployTemplate template, CancellationToken cancellationToken)
        {
            // One timestamp is captured and reused so Date, an immediate StageDate and a Force
            // InstallDate are all exactly equal.
            var date = DateTime.UtcNow;

            var deployment = new PatchDeployment
            {
                Name = deploymentName,
                Uid = deploymentUid,
                Date = date,
                DeploymentType = executionSpecification.ExecutionType,
                StageType = stageSpecification.StageType,
                StageDate = stageSpecification.StageType == StageType.Immediately ? date : stageSpecification.StageDate.Value,
                SourceType = sourceType
            };

            // Plain Install leaves InstallDate unset; Force uses the current time, and
            // every other type needs ExecutionDate, which is converted to UTC.
            if (executionSpecification.ExecutionType != DeploymentType.Immediately)
            {
                if (executionSpecification.ExecutionType == DeploymentType.Force)
                {
                    deployment.InstallDate = date;
                }
                else
                {
                    deployment.InstallDate = executionSpecification.ExecutionDate.Value.ToUniversalTime();
                }
            }

            // A test-deploy template is stored under the test-deploy display name with no template
            // ID, so it is not linked to a saved policy.
            deployment.TemplateName = template.TestDeploy ? Resources.TestDeploy : template.Name;
            deployment.TemplateId = template.TestDeploy ? null : new int?(template.Id);

            // When no Windows identity is supplied, the legacy creator name is recorded instead.
            deployment.DeployedBy = identity?.Name ?? LegacyContext.CreatorName;
            deployment.ShutdownSqlServer = template.ShutdownSql;
            deployment.ShutdownIis = template.ShutdownIis;
            deployment.RemoveTempFiles = template.RemoveTempFiles;
            deployment.TrackerMessages = template.TrackerMessages;
            deployment.ShowDialog = template.ShowDialog;
            deployment.DialogTitle = template.DialogTitle;
            deployment.DialogDescription = template.DialogDescription;
            deployment.RebootBeforeWhen = template.RebootBeforeWhen;
            deployment.RebootBeforeSafeOptions = template.RebootBeforeSafeOptions;
            deployment.RebootBeforeLatestTime = template.DeployRebootBeforeLatestTime;
            deployment.RebootBeforeInitialMinutes = template.RebootBeforeInitialMinutes;
            deployment.RebootBeforeExtendMinutes = template.RebootBeforeExtendMinutes;
            deployment.RebootBeforeMaxMinutes = template.RebootBeforeMaxMinutes;
            deployment.RebootBeforeDialogSeconds = template.RebootBeforeDialogSeconds;
            deployment.RebootAfterWhen = template.RebootAfterWhen;
            deployment.RebootAfterSafeOptions = template.RebootAfterSafeOptions;
            deployment.RebootAfterEarliestTime = template.DeployRebootAfterEarliestTime;
            deployment.RebootAfterLatestTime = template.DeployRebootAfterLatestTime;
            deployment.RebootAfterInitialMinutes = template.RebootAfterInitialMinutes;
            deployment.RebootAfterExtendMinutes = template.RebootAfterExtendMinutes;
            deployment.RebootAfterMaxMinutes = template.RebootAfterMaxMinutes;
            deployment.RebootAfterDialogSeconds = template.RebootAfterDialogSeconds;
            deployment.IsUninstall = isUninstall;
            // The console identity lookup must return a record; a null result throws
            // NullReferenceException here before anything is saved.
            deployment.ConsoleId =
                (await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
                    .FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false)).Id;

            await RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().AddAsync(deployment, cancellationToken).ConfigureAwait(false);

            return deployment;
        }

        private static async Task UpdateDeploymentRecordAsync(Guid deploymentUid, CancellationToken cancellationToken)
        {
            var deployment = await RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>()
                    .FindAsync(deploymentUid, cancellationToken).ConfigureAwait(false);

            if (deployment == null) // should not happen, very rare
            {
                Trace.Out().Information("Staged deployment does not exist {0}", deploymentUid);
                return;
            }

            // Restamping the stage date to the current UTC time marks when the staged deployment
            // actually ran; no other fields change.
            deployment.StageDate = DateTime.UtcNow;
            await RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().UpdateAsync(deployment, cancellationToken).ConfigureAwait(false);
        }
    }
}
