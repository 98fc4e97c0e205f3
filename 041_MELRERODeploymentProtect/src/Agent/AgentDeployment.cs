/*
 * Drives one agent push to a single machine. DeployAgentAsync picks a Unix or Windows subclass
 * from the context's OS type. If that subclass rejects the platform, it reports a failure and
 * stops; otherwise it sets the shared status watch timeout and runs the subclass's deployment
 * through a progress sink that includes this instance. Through its own Report, the instance waits
 * for TransferSuccess and then writes an expiry of now plus the registration timeout for the
 * context's InstallActivationKey to the agent install repository.
 */
using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data.Services.Agents;
using MELRERO.Deployment.Distribution;
using MELRERO.Engines;

namespace MELRERO.Deployment.Protect.Agent
{
    public abstract class AgentDeployment : IDeploymentProgress
    {
        #region Fields

        /// <summary>
        /// Read once at type initialisation, so every deployment uses the same value for the expiry
        /// it writes after a successful transfer.
        /// </summary>
        private static readonly TimeSpan _registrationTimeout = STEnvironment.AgentRegistrationTimeout;
        private static readonly TimeSpan _statusWatchTimeout = TimeSpan.FromMinutes(5.0);
        private readonly AgentDeploymentContext _agentDeploymentContext;

        #endregion

        #region Constructors

        protected AgentDeployment(AgentDeploymentContext agentDeploymentContext)
        {
            _agentDeploymentContext = agentDeploymentContext;
        }

        #endregion

        #region Properties

        protected AgentDeploymentContext AgentDeploymentContext
        {
            get { return _agentDeploymentContext; }
        }

        protected static TimeSpan RegistrationTimeout
        {
            get { return _registrationTimeout; }
        }

        protected static TimeSpan StatusWatchTimeout
        {
            get { return _statusWatchTimeout; }
        }

        #endregion

        #region Public methods

        public static async Task DeployAgentAsync(AgentDeploymentContext agentDeploymentContext,
            IDeploymentProgress progress, CancellationToken cancellationToken)
        {
            Argument.NotNull(agentDeploymentContext, "agentDeploymentContext");
            AgentDeployment agentDeploy = CreateAgentDeployment(agentDeploymentContext);
            // An unsupported platform is reported as DeploymentFailure to the caller's progress,
            // if one was given, and the method then returns normally without throwing.
            if (!agentDeploy.IsContextPlatformSupported())
            {
                progress?.Report(new DeploymentStatus(agentDeploymentContext.TargetMachine,
                    agentDeploymentContext.DeploymentContext,
                    new AgentDeploymentException(agentDeploy.GetUnsupportedPlatformMessage()),
                    DeploymentStatusId.DeploymentFailure));
                return;
            }

            // This instance sits beside the caller's progress, which may be null, so that its own
            // Report overloads are among the sinks the subclass reports to.
            var progressRepeater = new ProgressRepeater(new IDeploymentProgress[] {progress, agentDeploy});
            agentDeploymentContext.DeploymentContext.StatusWatchTimeout = _statusWatchTimeout;
            await agentDeploy.DeployAgentInternalAsync(progressRepeater, cancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region Abstract methods

        protected abstract Task DeployAgentInternalAsync(IDeploymentProgress progress, CancellationToken cancellationToken);
        protected abstract string GetUnsupportedPlatformMessage();

        protected abstract Boolean IsContextPlatformSupported();

        #endregion

        #region IProgress

        /// <summary>
        /// File-level progress is ignored; only whole-deployment statuses matter here.
        /// </summary>
        public void Report(DeploymentFileStatus value)
        {
        }

        public void Report(DeploymentStatus value)
        {
            Argument.NotNull(value, "value");
            // Only TransferSuccess starts the expiry write. For example, with a ten-minute
            // registration timeout, a transfer that succeeds at time T gives a UTC expiry of T
            // plus ten minutes.
            if (value.EventId != DeploymentStatusId.TransferSuccess)
                return;

            // Impersonating the zero token runs the call under the process's own identity. The
            // scope closes once SetInstallPackageTimeoutAsync returns at its first await, so
            // Report does not wait for the database write.
            using (WindowsIdentity.Impersonate(IntPtr.Zero))
                SetInstallPackageTimeoutAsync();
        }

        #endregion

        #region Private methods

        private static AgentDeployment CreateAgentDeployment(AgentDeploymentContext agentDeployContext)
        {
            switch (agentDeployContext.Platform.OSType)
            {
                case OSType.Unix:
                    return new NixAgentDeployment(agentDeployContext);
                case OSType.Windows:
                    return new WindowsAgentDeployment(agentDeployContext);
                default:
                    // Any OS type other than Unix or Windows throws here, before any progress is
                    // reported.
                    throw new ArgumentOutOfRangeException("agentDeployContext");
            }
        }

        private async void SetInstallPackageTimeoutAsync()
        {
            try
            {
                // Database-layer and transaction failures are logged and swallowed, so they do not
                // affect the deployment; any other exception is logged and rethrown.
                var repository = Data.RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>();
                await repository.SetExpirationTimeoutAsync(_agentDeploymentContext.InstallActivationKey,
                    DateTime.UtcNow.Add(_registrationTimeout), CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is Data.DbAccessLayer.DbAccessLayerException || ex is TransactionException)
            {
                Trace.Out().Error(ex, "Failed to set install package timeout for: {0}",
                    _agentDeploymentContext.TargetMachine.DisplayName);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Failed to set install package timeout for: {0}",
                    _agentDeploymentContext.TargetMachine.DisplayName);
                throw;
            }
        }

        #endregion
    }
}
