using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Scans;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Deployment.Protect.Power {
    /// <summary>
    /// This helper class implements patterns for creating a
    /// <see cref="PowerStateDeployCommand"/>.
    /// </summary>
    public static class PowerStateDeployCommandAdapter {
        /// <summary>
        /// Creates a <see cref="PowerStateDeployCommand"/> asynchronously
        /// using the values provided.
        /// </summary>
        /// <param name="specification">
        /// Specifies the name, managed by the
        /// <see cref="PowerStateDeploySpecification"/>.
        /// </param>
        /// <param name="source"><see cref="SourceType"/></param>
        /// <param name="discoveryFilterResult">
        /// Specifies the machine discovery and filter commands from a console.
        /// </param>
        /// <param name="useGlobalExclusion">
        /// Specifies whether or not to use the global exclusion list.
        /// </param>
        /// <param name="receiverLocation">
        /// Where to send the resulting data.
        /// </param>
        /// <param name="cancellationToken">
        /// A cancellation token that propagates notifications that the
        /// operation should be canceled.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> encapsulating the creation of a
        /// <see cref="PowerStateDeployCommand"/>.
        /// </returns>
        public static async Task<PowerStateDeployCommand>
        CreatePowerStateDeployCommandAsync(
            PowerStateDeploySpecification specification,
            SourceType source,
            DiscoveryFilterResult discoveryFilterResult,
            bool useGlobalExclusion,
            Uri receiverLocation,
            CancellationToken cancellationToken) {

            #region Argument Validation
            // These three are checked up front because each is used after the await below, where a
            // null would surface later and further from its cause.
            Argument.NotNull(specification, "specification");
            Argument.NotNull(discoveryFilterResult, "discoveryFilterResult");
            Argument.NotNull(receiverLocation, "receiverLocation");
            #endregion Argument Validation

            // Reboot options are mapped before any async work so that a bad option set fails
            // before the scan options are built.
            var safeRebootOptions = RebootOptionsAdapter.MapSafeRebootOptions(
                specification.PowerRebootOptionsPart
            );

            // The console certificate is passed into the scheduler options so scheduled work can
            // be tied to this console's signing certificate.
            var consoleCertificate =
                ConsoleCertificateManager.FindConsoleCertificate();

            // The scheduler name combines the spec name with the template id and a fresh GUID in
            // braced form, for example "Nightly {1111...} {2222...}", so two commands from the
            // same spec and template never share a name.
            var schedulerOptions = new SchedulerOptions(
                consoleCertificate,
                String.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    "{0} {1:B} {2:B}",
                    specification.Name,
                    specification.TemplateId,
                    Guid.NewGuid()),
                specification.CalvavexSchedule,
                specification.SchedulerSpecification.SchedulerDisposition,
                specification.SchedulerSpecification.Port,
                specification.SchedulerSpecification.SchedulerType
                    == SchedulerType.Microsoft
            );

            // ConfigureAwait(false) lets the rest of the method resume on any thread, which holds
            // because nothing after the await needs the caller's context.
            MELRERO.Engines.Client.CommonScanOptions commonOptions =
                await CommonScanOptionsAdapter.CreateCommonOptionsAsync(
                    name: specification.Name,
                    source: source,
                    discoveryFilterResult: discoveryFilterResult,
                    useGlobalExclusion: useGlobalExclusion,
                    cancellationToken: cancellationToken
                ).ConfigureAwait(continueOnCapturedContext: false);

            var command = new PowerStateDeployCommand(
                commonOptions, 
                safeRebootOptions, 
                schedulerOptions,
                receiverLocation);

            return command;
        }
    }

    /// <summary>
    /// This class represents all data needed to create a
    /// <see cref="PowerStateDeployCommand"/>
    /// </summary>
    public sealed class PowerStateDeploySpecification {
        #region Fields
        /// <summary>
        /// All fields are readonly and set once in the constructor, so a specification cannot
        /// change after it is handed to the adapter.
        /// </summary>
        private readonly string _name;
        private readonly PowerRebootOptionsPart _powerRebootOptionsPart;
        private readonly SchedulerSpecification _schedulerSpecification;
        private readonly CalvavexSchedule _calvavexSchedule;
        private readonly Guid _templateId;
        #endregion Fields

        #region Ctor
        /// <summary>
        /// Creates a specification based on the provided values.
        /// </summary>
        /// <param name="name">Name given to the scanning operation.</param>
        /// <param name="templateId">
        /// The GUID representing the scan template id.
        /// </param>
        /// <param name="schedulerSpecification">
        /// Contains the options for setting up a scheduler from within a 
        /// deployment task.
        /// </param>
        /// <param name="calvavexSchedule">Specifies the schedule.</param>
        /// <param name="powerRebootOptionsPart">
        /// Specifies the reboot options, which apply after the power
        /// operation is complete.
        /// </param>
        public PowerStateDeploySpecification(
            string name,
            Guid templateId,
            SchedulerSpecification schedulerSpecification,
            CalvavexSchedule calvavexSchedule,
            PowerRebootOptionsPart powerRebootOptionsPart) {

            #region Argument Validation
            // The name must be non-empty because it becomes the first part of the scheduler name
            // built by the adapter.
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNull(schedulerSpecification, 
                             "schedulerSpecification");
            Argument.NotNull(calvavexSchedule, "calvavexSchedule");
            Argument.NotNull(powerRebootOptionsPart,
                             "powerRebootOptionsPart");
            #endregion Argument Validation

            _name = name;
            // The template id is not validated, so Guid.Empty is accepted and would appear in the
            // scheduler name as all zeros.
            _templateId = templateId;
            _schedulerSpecification = schedulerSpecification;
            _calvavexSchedule = calvavexSchedule;
            _powerRebootOptionsPart = powerRebootOptionsPart;
        }
        #endregion Ctor

        #region Public Properties
        /// <summary>Gets the name given to the scanning operation.</summary>
        public string Name {
            get { return _name; }
        }

        /// <summary>
        /// Gets the options for handling reboots that occur when the
        /// deployment task is complete.
        /// </summary>
        public PowerRebootOptionsPart PowerRebootOptionsPart {
            get { return _powerRebootOptionsPart; }
        }

        /// <summary>
        /// Contains the options for setting up a scheduler from within a 
        /// deployment task.
        /// </summary>
        public SchedulerSpecification SchedulerSpecification {
            get { return _schedulerSpecification; }
        }

        /// <summary>
        /// Gets the <see cref="CalvavexSchedule"/> originally specified during 
        /// construction.
        /// </summary>
        public CalvavexSchedule CalvavexSchedule {
            get { return _calvavexSchedule; }
        }

        /// <summary>
        /// Gets the GUID representing the scan template id.
        /// </summary>
        public Guid TemplateId {
            get { return _templateId; }
        }
        #endregion Public Properties
    }
}
