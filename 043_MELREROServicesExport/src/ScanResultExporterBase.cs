/*
 * Builds a batch of scan results from stored scan data and writes it out with a data contract
 * serializer. ExportAsync asks a ScanDataAdapter for the console identity, the scans and the
 * machines of each scan. It turns each machine row into a typed result, filling the part specific
 * to the result type through the abstract CreateSpecializedResultAsync. The adapter loads rows
 * through repositories keyed by the entity ids in the exported ResultImportExport records, and it
 * caches the machine and agent lookups once they are loaded. PowerStatusScanExporter is the
 * concrete exporter for power state results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Data.Protect.Console;
using Machine = MELRERO.Engines.ResultEntities.Machine;
using Platform = MELRERO.Engines.ResultEntities.Platform;

namespace MELRERO.Services.Export
{
    using Engines = MELRERO.Engines;
    using Agent = MELRERO.Data.Services.Agents.Agent;

    /// <summary>
    /// Derived classes supply the serializer, the result type, the header and the per-machine
    /// payload; this base class fills every shared field of each result.
    /// </summary>
    public abstract class ScanResultExporterBase<TResult> : IExportSerializer
        where TResult : MachineResult, new()
    {
        private readonly ScanDataAdapter _dataAdapter;
        /// <summary>
        /// Materialized once so the same list feeds both the adapter and the
        /// ExportedResultImportExport property.
        /// </summary>
        private readonly IReadOnlyList<ResultImportExport> _resultsToExport;

        internal ScanResultExporterBase(
            string connectionString,
            IEnumerable<ResultImportExport> resultsToExport)
        {
            _resultsToExport = resultsToExport.AsReadOnlyList();
            // The adapter takes the materialized list rather than the raw enumerable, so the input
            // sequence is enumerated only once here.
            _dataAdapter = new ScanDataAdapter(connectionString, _resultsToExport);
        }

        protected IReadOnlyList<ResultImportExport> ResultToExport => _resultsToExport;

        public async Task<ResultBatch<TResult>> ExportAsync(CancellationToken cancellationToken)
        {
            // Builds the whole batch in memory: one Result per scan, each holding one TResult per
            // scanned machine.
            var batch = new ResultBatch<TResult>();

            var sourceConsole = await _dataAdapter.FindConsoleIdentityAsync(cancellationToken).ConfigureAwait(false);
            batch.Originator = new ResultsOriginator
            {
                Uri = SiteCreator.CreateFromLocalConsole(sourceConsole).Uri.ToString()
            };

            // The array is sized from the number of distinct scan ids among the matched machine
            // rows, and each scan from FindScansAsync fills the next slot through ndx.
            var scanCount = await _dataAdapter.FindScanCountAsync(cancellationToken).ConfigureAwait(false);
            var scanResults = new Result<TResult>[scanCount];

            var ndx = 0;
            var scans = await _dataAdapter.FindScansAsync(cancellationToken).ConfigureAwait(false);
            foreach (var scan in scans)
            {
                // Scan-level fields come from the Scan row; the originator URI starts as the local
                // console and may be replaced below.
                var scanResult = CreateScanResult(scan, sourceConsole, ResultType);

                // Capacity is only a hint; a null ExpectedResultTotal gives 0 and the list still
                // grows as machines are added.
                var machineResults = new List<TResult>(scan.ExpectedResultTotal.GetValueOrDefault());

                var scanMachines = await _dataAdapter.FindScanMachinesAsync(scan.Id, cancellationToken).ConfigureAwait(false);
                foreach (var scanMachineModel in scanMachines)
                {
                    var machineResult = await CreateMachineResultAsync(_dataAdapter, scanMachineModel, cancellationToken).ConfigureAwait(false);
                    // For agent machines the scan's originator URI is reassigned on each such
                    // machine, so the last agent machine in the scan's enumeration sets the final
                    // value. A managed machine id with no matching agent row gives _unknownSite.
                    if (scanMachineModel.ManagedMachineId.HasValue && scanMachineModel.IsAgent)
                    {
                        var agent = await _dataAdapter.FindAgentAsync(scanMachineModel.ManagedMachineId.Value, cancellationToken).ConfigureAwait(false);
                        scanResult.OriginatorSite.Uri = agent != null ? new Site(agent.DnsName ?? agent.MachineName, "Agent", agent.AgentId.ToString()).Uri.ToString() : _unknownSite;
                    }
                    machineResults.Add(machineResult);
                }
                scanResult.ResolutionResults = machineResults.ToArray();
                scanResults[ndx++] = scanResult;
            }

            batch.Results = scanResults;

            return batch;
        }

        /// <summary>
        /// Virtual so a derived exporter can report a different set of records than it was given.
        /// </summary>
        public virtual IReadOnlyList<ResultImportExport> ExportedResultImportExport => _resultsToExport;

        /// <summary>
        /// The full export finishes before any XML is written, so a cancellation or lookup failure
        /// leaves the writer untouched.
        /// </summary>
        public async Task SerializeAsync(System.Xml.XmlDictionaryWriter writer, CancellationToken cancellationToken)
        {
            var resultBatch = await ExportAsync(cancellationToken).ConfigureAwait(false);
            DataContractSerializer.WriteObject(writer, resultBatch);
        }

        /// <summary>
        /// Each machine result carries one extended property, the machine's group name, which may
        /// be null if the row has none.
        /// </summary>
        protected static ExtendedProperty[] BuildExtendedProperties(ScanMachineModel scanMachineModel)
        {
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));

            return new[]
            {
                new ExtendedProperty("MachineGroupName", scanMachineModel.GroupName)
            };
        }

        internal abstract DataContractSerializer DataContractSerializer { get; }
        internal abstract ResultType ResultType { get; }
        public abstract BinaryHeader CreateHeader();

        internal abstract Task<TResult> CreateSpecializedResultAsync(ScanMachineModel scanMachineModel, CancellationToken cancellationToken);

        /// <summary>
        /// Returns scans keyed by Id for derived classes. ToDictionary throws if the repository
        /// returns two scans with the same Id.
        /// </summary>
        protected async Task<IReadOnlyDictionary<int, Scan>> FindScansAsync(CancellationToken cancellationToken)
        {
            var scans = await _dataAdapter.FindScansAsync(cancellationToken).ConfigureAwait(false);
            return scans.ToDictionary(scan => scan.Id);
        }

        /// <summary>
        /// Maps a managed machine row plus its scan row to the result entity. A null IP address
        /// becomes the bytes of IPAddress.None, which are 255, 255, 255 and 255, and a missing
        /// language id becomes 0.
        /// </summary>
        private static Machine CreateMachine(MELRERO.Data.Services.Machines.Machine machine, ScanMachineModel scanMachineModel)
        {
            return new Machine
            {
                Address = machine.IPAddress?.GetAddressBytes() ?? IPAddress.None.GetAddressBytes(),
                DnsName = machine.DnsName,
                NetBiosDomain = machine.NetBiosDomain,
                LanguageLcid = machine.LanguageId.GetValueOrDefault(),
                MachineType = (MELRERO.Engines.ResultEntities.MachineType)scanMachineModel.MachineType,
                NetBiosName = machine.Name,
                NixOSId = machine.NixOSId,
                OperatingSystemName = machine.OperatingSystemName,
                OperatingSystemServicePackLevel = machine.OperatingSystemServicePack,
                Platform = ToPlatform(scanMachineModel.Platform),
                VirtualMachine = CreateVirtualMachine(scanMachineModel),
                ConnectionMethod = machine.ConnectionMethod
            };
        }

        private async Task<TResult> CreateMachineResultAsync(
            ScanDataAdapter dataAdapter,
            ScanMachineModel scanMachineModel,
            CancellationToken cancellationToken)
        {
            // The derived class creates the instance first, and the shared fields are then written
            // over it.
            var result = await CreateSpecializedResultAsync(scanMachineModel, cancellationToken).ConfigureAwait(false);
            // Throws KeyNotFoundException if the scan machine id has no entry in the adapter's
            // audit mapping.
            result.Id = dataAdapter.GetImportAuditId(scanMachineModel.ScanMachineId);

            result.Ended = scanMachineModel.ScanDate;
            result.ExtendedProperties = BuildExtendedProperties(scanMachineModel);
            // A zero error code means the machine was found; any other code is attached with its
            // reason text.
            if (scanMachineModel.NotFoundReasonError != 0)
            {
                var engineError = new EngineError(scanMachineModel.NotFoundReasonError, scanMachineModel.NotFoundReason);
                result.Error = engineError;
            }

            // Rows with a managed machine id are resolved through the machine table, and that
            // lookup throws if the id is absent. Rows without one are built only from the fields
            // stored on the scan row.
            result.Machine = scanMachineModel.ManagedMachineId.HasValue
                ? CreateMachine(await dataAdapter.FindMachineAsync(scanMachineModel.ManagedMachineId.Value, cancellationToken).ConfigureAwait(false), scanMachineModel)
                : CreateMissingMachine(scanMachineModel);

            return result;
        }

        /// <summary>
        /// Used for machines not in the managed machine table. It leaves machine type, DNS name, OS
        /// fields and connection method at their defaults and sets the language id to 0.
        /// </summary>
        private static Machine CreateMissingMachine(ScanMachineModel scanMachineModel)
        {
            return new Machine
            {
                NetBiosDomain = scanMachineModel.Domain,
                NetBiosName = scanMachineModel.Name,
                NixOSId = scanMachineModel.NixOSId,
                LanguageLcid = 0,
                Address = scanMachineModel.IPAddress?.GetAddressBytes() ?? IPAddress.None.GetAddressBytes(),
                Platform = ToPlatform(scanMachineModel.Platform),
                VirtualMachine = CreateVirtualMachine(scanMachineModel)
            };
        }

        private static Result<TResult> CreateScanResult(
            Scan scan,
            ConsoleIdentity sourceConsole,
            ResultType resultType)
        {
            var batchResult = new Result<TResult>
            {
                Ended = scan.Date,
                DataDate = scan.DataReleaseDate,
                DataVersion = scan.DataVersion,
                EngineId = scan.ScanType.ToEngineId(),
                EngineVersion = scan.ScannerVersion,
                ExpectedResolutionResultCount = scan.ExpectedResolutionResultTotal,
                ExpectedResultCount = scan.ExpectedResultTotal,
                FriendlyName = scan.Name,
                Id = scan.UniqueId,
                ResultType = resultType,
                OperationSource = scan.OperationSource,
                OriginatorSite = new ResultsOriginator
                {
                    ContextUser = scan.User
                },
                Started = scan.Started
            };
            // The SID is added as an extended property only when present. Otherwise
            // OriginatorSite.ExtendedProperties stays unset.
            if (scan.UserSid != null)
            {
                batchResult.OriginatorSite.ExtendedProperties = new ExtendedProperty[]
                {
                        new ExtendedProperty("ContextUserSid", scan.UserSid.Value)
                };
            }

            batchResult.OriginatorSite.Uri = SiteCreator.CreateFromLocalConsole(sourceConsole).Uri.ToString();

            return batchResult;
        }

        /// <summary>
        /// Returns null for physical machines. A hosted virtual machine is described by its
        /// server's name and port plus its path, and any other virtual machine only by its path.
        /// </summary>
        private static VirtualMachine CreateVirtualMachine(ScanMachineModel scanMachineModel)
        {
            if (scanMachineModel.VirtualMachineModel == null)
            {
                return null;
            }
            else
            {
                var virtualMachineModel = scanMachineModel.VirtualMachineModel;
                return virtualMachineModel.IsHostedVirtualMachine
                    ? new VirtualMachine(virtualMachineModel.VirtualServer.Name, virtualMachineModel.VirtualServer.Port, virtualMachineModel.Path)
                    : new VirtualMachine(virtualMachineModel.Path);
            }
        }

        /// <summary>
        /// Narrows architecture and OS type to bytes, so their enum values must fit in 0 to 255.
        /// </summary>
        private static Platform ToPlatform(MELRERO.Data.Services.Machines.Platform platform)
        {
            return new Platform
            {
                Architecture = (byte)platform.Architecture,
                OSType = (byte)platform.OSType,
                Distribution = platform.Distribution,
                PlatformVersion = platform.PlatformVersion
            };
        }

        /// <summary>
        /// Built once per closed generic type and used as the agent originator URI when no agent
        /// row matches a managed machine id.
        /// </summary>
        private static readonly string _unknownSite = new Site("Unknown", "Agent", new string('0', 20)).Uri.ToString();
    }

    internal sealed class PowerStatusScanExporter : ScanResultExporterBase<Engines.ResultEntities.Power.PowerStatusResultDto>
    {
        /// <summary>
        /// Created once per exporter type, shared by all instances and exposed through
        /// DataContractSerializer.
        /// </summary>
        private static readonly DataContractSerializer _serializer = CreateSerializer();

        internal PowerStatusScanExporter(string connectionString, IEnumerable<ResultImportExport> resultsToExport)
            : base(connectionString, resultsToExport)
        {
        }

        internal override DataContractSerializer DataContractSerializer => _serializer;
        internal override ResultType ResultType => ResultType.PowerStatus;

        public override BinaryHeader CreateHeader()
        {
            return ExportHeader.Create(ResultType.PowerStatus, SerializationFormat.DataContractSerializer, this);
        }

        /// <summary>
        /// Returns a completed task, because the power state is already on the scan row and needs
        /// no further lookup.
        /// </summary>
        internal override Task<Engines.ResultEntities.Power.PowerStatusResultDto> CreateSpecializedResultAsync(ScanMachineModel scanMachineModel, CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachineModel, nameof(scanMachineModel));

            return Task.FromResult(new Engines.ResultEntities.Power.PowerStatusResultDto
            {
                PowerStatus = (Engines.ResultEntities.Power.PowerStateDto)scanMachineModel.PowerState
            });
        }

        private static DataContractSerializer CreateSerializer()
        {
            return Engines.ResultEntities.SerializerFactory.CreateSerializer<Engines.ResultEntities.Power.PowerStatusResultDto>();
        }
    }

    /// <summary>
    /// Loads scan-related rows for the exported records and serves lookups by id. The machine and
    /// agent maps are filled on first use and then reused, while the scan machine rows and the
    /// scans are queried again on each call that needs them.
    /// </summary>
    internal sealed class ScanDataAdapter
    {
        private readonly string _connectionString;
        /// <summary>
        /// Maps a scan machine id (EntityId1) to the audit record whose DocumentId becomes the
        /// exported result's Id.
        /// </summary>
        private readonly Dictionary<int, ResultImportExport> _idResultAuditMapping;

        private Dictionary<int, Agent> _agentMachineIdMapping;
        private Dictionary<int, MELRERO.Data.Services.Machines.Machine> _machineIdMapping;
        private IReadOnlyList<ScanMachineModel> _scanMachineModels;
        private Dictionary<int, IEnumerable<ScanMachineModel>> _scanToScanMachineMapping;
        private IReadOnlyList<Scan> _scans;
        private MELRERO.Data.Protect.Console.ConsoleIdentity _console;

        internal ScanDataAdapter(
            string connectionString,
            IReadOnlyList<ResultImportExport> resultsToExport)
        {
            _connectionString = connectionString;
            // Records without EntityId2 take priority: the first one per EntityId1 is kept. For
            // example (1, null), (1, 5), (2, 7), (2, 8) give key 1 the (1, null) record.
            _idResultAuditMapping = resultsToExport
                .Where(g1 => !g1.EntityId2.HasValue)
                .GroupBy(g1 => g1.EntityId1)
                .Select(firstInGroup => firstInGroup.First())
                .ToDictionary(id => id.EntityId1);
            // Records with EntityId2 only fill keys still missing, again taking the first per
            // EntityId1, so in the example key 2 gets the (2, 7) record.
            foreach (var result in resultsToExport
                .Where(g1 => g1.EntityId2.HasValue)
                .GroupBy(g1 => g1.EntityId1)
                .Select(firstInGroup => firstInGroup.First())
                .ToList()
                .Where(r => !_idResultAuditMapping.ContainsKey(r.EntityId1)))
            {
                _idResultAuditMapping.Add(result.EntityId1, result);
            }
        }

        internal async Task<ConsoleIdentity> FindConsoleIdentityAsync(CancellationToken cancellationToken)
        {
            // The identity is cached after the first lookup, but a null result is not kept, so a
            // later call queries again.
            if (_console == null)
            {
                var console = await RepositoryFactory.Current.CreateInstance<Data.Protect.Console.IConsoleIdentityRepository, string>(_connectionString).FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
                _console = console;
            }

            return _console;
        }

        internal async Task<IReadOnlyList<Scan>> FindScansAsync(CancellationToken cancellationToken)
        {
            await EnsureScansAsync(cancellationToken).ConfigureAwait(false);
            return _scans;
        }
        internal async Task<int> FindScanCountAsync(CancellationToken cancellationToken)
        {
            await EnsureScanMachinesAsync(cancellationToken).ConfigureAwait(false);
            // Counts distinct scan ids among the matched machine rows; a scan id appears only if
            // at least one of its machines matched.
            return _scanToScanMachineMapping.Count;
        }

        internal async Task<Agent> FindAgentAsync(int machineId, CancellationToken cancellationToken)
        {
            await EnsureAgentsAsync(cancellationToken).ConfigureAwait(false);

            Agent agent;
            // Agents are keyed by managed machine id; a machine without an agent row gives null.
            return _agentMachineIdMapping.TryGetValue(machineId, out agent) ? agent : null;
        }

        internal async Task<MELRERO.Data.Services.Machines.Machine> FindMachineAsync(int machineId, CancellationToken cancellationToken)
        {
            await EnsureMachinesAsync(cancellationToken).ConfigureAwait(false);

            // The Dictionary indexer throws KeyNotFoundException when the id is not among the
            // loaded machines.
            return _machineIdMapping[machineId];
        }

        internal async Task<IEnumerable<ScanMachineModel>> FindScanMachinesAsync(int scanId, CancellationToken cancellationToken)
        {
            await EnsureScanMachinesAsync(cancellationToken).ConfigureAwait(false);

            if (_scanToScanMachineMapping.TryGetValue(scanId, out var scanMachines))
            {
                return scanMachines;
            }

            // A scan with no matched machine rows yields an empty sequence rather than null.
            return Enumerable.Empty<ScanMachineModel>();
        }

        internal Guid GetImportAuditId(int scanMachineId)
        {
            return _idResultAuditMapping[scanMachineId].DocumentId;
        }

        private async Task EnsureScansAsync(CancellationToken cancellationToken)
        {
            await EnsureScanMachinesAsync(cancellationToken).ConfigureAwait(false);
            // Scans are fetched only for the scan ids that have matched machine rows, so scans
            // with no exported machines are left out.
            _scans = await RepositoryFactory.Current.CreateInstance<IScanRepository, string>(_connectionString).FindAsync(_scanToScanMachineMapping.Keys, cancellationToken).ConfigureAwait(false);
        }

        private async Task EnsureAgentsAsync(CancellationToken cancellationToken)
        {
            // Loaded once; later calls reuse the cached map.
            if (_agentMachineIdMapping != null)
            {
                return;
            }

            // Machines must be loaded first because agents are fetched by the managed machine ids
            // held in the machine map.
            await EnsureMachinesAsync(cancellationToken).ConfigureAwait(false);

            var agents = await RepositoryFactory.Current.CreateInstance<IAgentRepository, string>(_connectionString).FindAsync(_machineIdMapping.Keys, cancellationToken).ConfigureAwait(false);

            // ToDictionary throws if two agents share a managed machine id.
            _agentMachineIdMapping = agents.ToDictionary(agent => agent.ManagedMachineId);
        }

        private async Task EnsureMachinesAsync(CancellationToken cancellationToken)
        {
            if (_machineIdMapping != null)
            {
                return;
            }

            await EnsureScanMachinesAsync(cancellationToken).ConfigureAwait(false);

            // Only rows with a managed machine id are queried, and Distinct removes repeats from
            // machines scanned more than once.
            var machines = await RepositoryFactory.Current.CreateInstance<IMachineRepository, string>(_connectionString).FindAsync(_scanMachineModels
                .Where(scanMachine => scanMachine.ManagedMachineId.HasValue)
                .Select(scanMachine => scanMachine.ManagedMachineId.Value)
                .Distinct(),
                cancellationToken).ConfigureAwait(false);

            _machineIdMapping = machines.ToDictionary(machine => machine.Id);
        }

        private async Task EnsureScanMachinesAsync(CancellationToken cancellationToken)
        {
            // The rows are fetched by the scan machine ids in the audit mapping, then grouped by
            // scan id to build the scan-to-machines map.
            _scanMachineModels = await RepositoryFactory.Current.CreateInstance<IScanMachineRepository, string>(_connectionString).FindByScanMachineIdsAsync(_idResultAuditMapping.Keys, cancellationToken).ConfigureAwait(false);
            var scanToScanMappingGroups = _scanMachineModels.GroupBy(scanMachine => scanMachine.ScanId);
            _scanToScanMachineMapping = scanToScanMappingGroups.ToDictionary(grouping => grouping.Key, grouping => (IEnumerable<ScanMachineModel>)grouping);
        }
    }

    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Services.Export");

        /// <summary>
        /// The compiler fills filePath and lineNumber with the caller's source location when the
        /// arguments are omitted.
        /// </summary>
        internal static TraceInfo Out(
           [System.Runtime.CompilerServices.CallerFilePath] string filePath = null,
           [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
