using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    /// Defines details on the data collected during a computer assessment.
    /// </summary>
    public sealed class Assessment
    {
        readonly string _configurationName;
        readonly Guid? _configurationUid;
        readonly DateTime? _contentPublishedOn;
        readonly string _contentVersion;
        readonly DateTime _ended;
        readonly Guid _engineId;
        readonly string _engineVersion;
        readonly Guid _id;
        readonly MachineState[] _machineStates;
        readonly SourceType _operationSource;
        readonly ResultsOriginator _originatorSite;
        readonly DateTime? _started;
        readonly string _userOperationName;

        internal Assessment(string configurationName, Guid? configurationUid, DateTime? contentPublishedOn, string contentVersion, DateTime ended, Guid engineId, string engineVersion, Guid id, MachineState[] machineStates, SourceType operationSource, ResultsOriginator originatorSite, DateTime? started, string userOperationName)
        {
            _configurationName = configurationName;
            _configurationUid = configurationUid;
            _contentPublishedOn = contentPublishedOn;
            _contentVersion = contentVersion;
            _ended = ended;
            _engineId = engineId;
            _engineVersion = engineVersion;
            _id = id;
            _machineStates = machineStates;
            _operationSource = operationSource;
            _originatorSite = originatorSite;
            _started = started;
            _userOperationName = userOperationName;
        }
        /// <summary>
        /// Gets the name of the credential configuration (i.e. assessment configuration) that was used at the time of occurrence for this result.
        /// </summary>
        /// <value>
        /// The name of the assessment configuration that was used for this operation or <c>null</c> if an assessment configuration was not defined
        /// at the time of occurrence.
        /// </value>
        public string ConfigurationName => _configurationName;
        /// <summary>
        /// Gets the unique identifier for the credential configuration that was used during patch assessment.
        /// </summary>
        /// <value>
        /// The unique identifier for the configuration or <c>null</c> if an assessment configuration was not defined at the time of occurrence.
        /// </value>
        /// <remarks>
        /// The unique identifier of the assessment configuration at the time of occurrence may not match the value of the <see cref="Defensibility.ConfigurationUid" />
        /// on the parent <see cref="Defensibility" /> instance if<see cref="OriginatorSite" /> is <see cref="ResultsOriginator.Client" />. This is due to the ability
        /// of this system to allow configuration updates to synchronize from the master site to clients; therefore, if a configuration has been synchronized from the
        /// master site the value of this property will reflect the unique identifier of the configuration prior to the time of synchronization. In this scenario,
        /// configuration name is guaranteed to remain the same.
        /// </remarks>
        public Guid? ConfigurationUid => _configurationUid;
        /// <summary>
        /// Gets the date that the content data that was used for assessment was created or published by the vendor.
        /// </summary>
        /// <value>
        /// The date the content from the vendor was published. If the content was already available when the operation occurred or
        /// cannot be determined then returns <c>null</c>.
        /// </value>
        public DateTime? ContentPublishedOn => _contentPublishedOn;
        /// <summary>
        /// Gets the version of the data in the SecurityExpressions file used for assessing the target machine.
        /// </summary>
        /// <value>
        /// The version of the SecurityExpressions file.
        /// </value>
        public string ContentVersion => _contentVersion;
        /// <summary>
        /// Gets the date and time that the operation completed.
        /// </summary>
        /// <value>
        /// The date and time the operation completed on the engine.
        /// </value>
        public DateTime Ended => _ended;
        /// <summary>
        /// Gets the machine identifier of the engine that was used to perform the detection operation.
        /// </summary>
        /// <value>
        /// The machine identifier of engine that completed processing of the detection operation.
        /// </value>
        public Guid EngineId => _engineId;
        /// <summary>
        /// Gets the version of the engine that was used to perform the detection.
        /// </summary>
        /// <value>
        /// The version of the engine.
        /// </value>
        public string EngineVersion => _engineVersion;
        /// <summary>
        /// Gets a value representing the unique identifier of the assessment.
        /// </summary>
        /// <value>
        /// The unqiue identifier of the assessment.
        /// </value>
        public Guid Id => _id;
        /// <summary>
        /// Gets details on the machines assessed in this patch operation.
        /// </summary>
        /// <value>
        /// The state of the machine after at least initial resolution of the machine by the engine.
        /// </value>
        public MachineState[] MachineStates => _machineStates;
        /// <summary>
        /// Gets the context that this result was generated.
        /// </summary>
        /// <value>
        /// The source of the operation this result was generated from.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public SourceType OperationSource => _operationSource;
        /// <summary>
        /// Gets the site origin of assessment result.
        /// </summary>
        /// <value>
        /// The originator of the operation.
        /// </value>
        public ResultsOriginator OriginatorSite => _originatorSite;
        /// <summary>
        /// Gets the date and time that the operation started.
        /// </summary>
        /// <value>
        /// The date and time the operation started on the engine.
        /// </value>
        public DateTime? Started => _started;
        /// <summary>
        /// Gets the name of the console operator user that performed the operation.
        /// </summary>
        /// <value>
        /// The name of the console operator user that generated the operations.
        /// </value>
        /// <remarks>
        /// To retain the user identification name associated with the operation, the console operator or application that generated the result should have used the
        /// <c>Insert_Result_Policy</c> stored procedure to update the value.
        /// </remarks>
        public string UserOperationName => _userOperationName;

        /// <summary>
        /// The configuration is looked up by the result Id. A missing entry produces the fallback
        /// pair of Guid.Empty and null.
        /// </summary>
        internal static Assessment FromPatchResultDto(Result<PatchResultDto> result, IReadOnlyDictionary<Guid, (Guid configurationUid, string configurationName)> assessmentConfigurations)
        {
            MachineState[]      machineStates;
            Guid?               configurationUid;
            String              configurationName;

            machineStates = result.ResolutionResults.Select(MachineState.FromResolutionResult)
                                                    .ToArray();
            (configurationUid, configurationName) = assessmentConfigurations.TryGetValue(result.Id, out var configurationDetails) ? configurationDetails : (Guid.Empty, null);

            // Argument order must follow the constructor signature; ContentPublishedOn comes from
            // DataDate, ContentVersion from DataVersion, and UserOperationName from FriendlyName.
            return new Assessment(configurationName, configurationUid != Guid.Empty ? configurationUid : default(Guid?), result.DataDate, result.DataVersion, result.Ended, result.EngineId, result.EngineVersion, result.Id, machineStates, result.OperationSource, result.OriginatorSite, result.Started, result.FriendlyName);
        }
    }
}
