/*
 * Bundles the settings shared by the scan and deploy commands into an immutable [Serializable]
 * object: target machine groups, resolution results, originating console, exclusion flag,
 * operation limit and two connection timeouts. The constructor validates and snapshots its inputs,
 * and the getters return the stored values. The exception is OriginatingConsole, which is rebuilt
 * from a stored URI string on every read. AssetScanCommand and PowerStateDeployCommand each hold
 * an instance of it by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.Engines.Client
{
    [Serializable]
    public sealed class CommonScanOptions
    {
        /// <summary>
        /// machineGroups, containerResults and originatingConsole must be non-null, and
        /// maxEngineOperationCount must be positive, so zero is rejected. scanName may be null, and
        /// neither timeout is range-checked, so TimeSpan.Zero or a negative span passes.
        /// </summary>
        public CommonScanOptions(IEnumerable<ResolvableMachineGroup> machineGroups, IEnumerable<ResolutionResultDto> containerResults, string scanName, Site originatingConsole, bool useGlobalExclusion, SourceType source, int maxEngineOperationCount, TimeSpan connectionTimeout, TimeSpan nixConnectionTimeout)
        {
            Argument.NotNull(machineGroups, "machineGroups");
            Argument.NotNull(containerResults, "containerResults");
            Argument.NotNull(originatingConsole, "originatingConsole");
            Argument.Positive((long)maxEngineOperationCount, "maxEngineOperationCount");
            // Only the URI text of the console is kept, so any other state of the passed Site is
            // dropped and the field serializes as a plain string.
            this._consoleSite = originatingConsole.Uri.ToString();
            this._containerResults = containerResults.ToArray<ResolutionResultDto>();
            this._machineGroups = machineGroups.ToArray<ResolvableMachineGroup>();
            this._source = source;
            this._scanName = scanName;
            this._maxEngineOperationCount = maxEngineOperationCount;
            this._connectionTimeout = connectionTimeout;
            this._nixConnectionTimeout = nixConnectionTimeout;
            this._useGlobalExclusion = useGlobalExclusion;
        }

        public TimeSpan ConnectionTimeout
        {
            get
            {
                return this._connectionTimeout;
            }
        }

        public IReadOnlyList<ResolutionResultDto> ContainerResults
        {
            get
            {
                return this._containerResults;
            }
        }

        public IReadOnlyList<ResolvableMachineGroup> MachineGroups
        {
            get
            {
                return this._machineGroups;
            }
        }

        public int MaxEngineOperationCount
        {
            get
            {
                return this._maxEngineOperationCount;
            }
        }

        public TimeSpan NixConnectionTimeout
        {
            get
            {
                return this._nixConnectionTimeout;
            }
        }

        public Site OriginatingConsole
        {
            get
            {
                // Each read parses the stored text into a new Uri and wraps it in a new Site, so
                // two reads return distinct instances that carry the same URI.
                return new Site(new Uri(this._consoleSite));
            }
        }

        public string ScanName
        {
            get
            {
                return this._scanName;
            }
        }

        public SourceType Source
        {
            get
            {
                return this._source;
            }
        }

        public bool UseGlobalExclusion
        {
            get
            {
                return this._useGlobalExclusion;
            }
        }

        private readonly TimeSpan _connectionTimeout;

        private readonly string _consoleSite;

        private readonly ResolutionResultDto[] _containerResults;

        private readonly ResolvableMachineGroup[] _machineGroups;

        private readonly int _maxEngineOperationCount;

        private readonly TimeSpan _nixConnectionTimeout;

        private readonly string _scanName;

        private readonly SourceType _source;

        private readonly bool _useGlobalExclusion;
    }
}
