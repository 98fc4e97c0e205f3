/*
 * Holds a loaded console configuration record, the default deployment template id and a local
 * download path as one set of editable deployment settings. FindDeploymentOptionsAsync creates
 * every instance; it runs the template check and the configuration query concurrently. Scheduler
 * and admin-share setters write straight into the held configuration object, while DownloadPath
 * lives only in this object. SaveAsync stores the download directory, copies the edited values
 * onto a freshly loaded configuration and updates that through the repository.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Scheduling;


namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class DeploymentOptions
    {
        /// <summary>
        /// Edited in place by the setters but never persisted itself; SaveAsync copies its values
        /// onto a fresh record.
        /// </summary>
        private readonly ConsoleConfiguration _consoleConfiguration;
        private readonly int _defaultDeploymentTemplateId;
        private string _downloadPath;

        private DeploymentOptions(int defaultDeploymentTemplateId, ConsoleConfiguration consoleConfiguration, string downloadPath)
        {
            Argument.NotNull(consoleConfiguration, nameof(consoleConfiguration));
            _defaultDeploymentTemplateId = defaultDeploymentTemplateId;
            _consoleConfiguration = consoleConfiguration;
            _downloadPath = downloadPath;
        }

        public bool CreateAdminShare
        {
            get { return _consoleConfiguration.CreateAdminShare; }
            set { _consoleConfiguration.CreateAdminShare = value; }
        }

        public int DefaultDeploymentTemplateId
        {
            get { return _defaultDeploymentTemplateId; }
        }

        public string DownloadPath
        {
            get { return _downloadPath; }
            set { _downloadPath = value; }
        }
        public SchedulerDisposition SchedulerLifetime
        {
            // The configuration stores the lifetime as a byte; the casts here and in the setter
            // keep the numeric value.
            get { return (SchedulerDisposition)_consoleConfiguration.SchedulerLifetime; }
            set { _consoleConfiguration.SchedulerLifetime = (byte)value; }
        }

        public int SchedulerPort
        {
            get { return _consoleConfiguration.SchedulerPort; }
            set { _consoleConfiguration.SchedulerPort = value; }
        }

        public SchedulerSpecification SchedulerSpecification
        {
            // Built anew on every read, so it reflects later edits. The cast between the two
            // disposition enums keeps the underlying number.
            get { return new SchedulerSpecification(SchedulerType, SchedulerPort, (CalvavexSchedulerDisposition)SchedulerLifetime); }
        }

        public SchedulerType SchedulerType
        {
            get { return _consoleConfiguration.SchedulerType; }
            set { _consoleConfiguration.SchedulerType = value; }
        }

        public async Task SaveAsync()
        {
            // The configuration query starts before the download directory is saved, so the two
            // overlap.
            var configTask = ConsoleController.SelectConsoleConfigurationAsync(CancellationToken.None);
            PropertiesController.SaveDownloadDirectory(_downloadPath);
            var configuration = await configTask.ConfigureAwait(false);
            configuration.SchedulerPort = SchedulerPort;
            configuration.SchedulerType = SchedulerType;
            configuration.SchedulerLifetime = (byte)SchedulerLifetime;
            // Read from the held configuration rather than through a property, which gives the
            // same value.
            configuration.CreateAdminShare = _consoleConfiguration.CreateAdminShare;
            await RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>().UpdateAsync(configuration, CancellationToken.None).ConfigureAwait(false);
        }

        internal static async Task<DeploymentOptions> FindDeploymentOptionsAsync()
        {
            // Both tasks start before the synchronous download-path read, and Task.WhenAll makes
            // the later .Result reads non-blocking.
            Task<int> findId = ConsoleOptionsController.VerifyDefaultDeployTemplateAsync();
            Task<ConsoleConfiguration> findConfig = ConsoleController.SelectConsoleConfigurationAsync(CancellationToken.None);
            string downloadPath = ConsoleOptionsController.FindLocalDownloadPath();
            await Task.WhenAll(findId, findConfig).ConfigureAwait(false);
            return new DeploymentOptions(findId.Result, findConfig.Result, downloadPath);
        }
    }
}
