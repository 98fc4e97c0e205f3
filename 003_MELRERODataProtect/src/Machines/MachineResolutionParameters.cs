using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// Stores a resolution (scan) target
    /// </summary>
    public sealed class MachineResolutionParameters
    {
        private readonly MachineResolutionParametersAccessor _accessor;
        private readonly DiscoveryFilterType _filterType;
        private EnvelopedCmsUserCredential _userCredential;

        /// <summary>
        /// A missing filter type is stored as InvalidType so ResolutionName falls back to the
        /// machine name.
        /// </summary>
        private MachineResolutionParameters(MachineResolutionParametersAccessor accessor, EnvelopedCmsUserCredential userCredential)
        {
            _accessor = accessor;
            _filterType = _accessor.DiscoveryFilterType.HasValue ? (DiscoveryFilterType)_accessor.DiscoveryFilterType.GetValueOrDefault() : DiscoveryFilterType.InvalidType;
            _userCredential = userCredential;
        }

        /// <summary>
        /// Creates an empty MachineResolutionParameters class containing only a name
        /// </summary>
        /// <param name="machineName">Used as a target for resolution (scan)</param>
        /// <param name="userCredential">Credentials used by the resolution (scan) target</param>
        public MachineResolutionParameters(string machineName, EnvelopedCmsUserCredential userCredential) : this(new MachineResolutionParametersAccessor(), userCredential)
        {
            // ScanMachineId of -1 marks a target built from a bare name rather than loaded from
            // the database.
            _accessor._data.ScanMachineId = -1; 
            _accessor._data.MachineName = machineName;
            _filterType = DiscoveryFilterType.InvalidType;
        }

        /// <summary>
        /// Gets the file asset information found during resolution/discovery
        /// </summary>
        public string ResolutionName
        {
            // The filter name is used only for file asset information filters with a non-empty
            // name; every other case uses the machine name.
            get => _filterType == DiscoveryFilterType.FileAssetInformation && !string.IsNullOrEmpty(_accessor.DiscoveryFilterName) ? _accessor.DiscoveryFilterName : _accessor.MachineName;
        }

        /// <summary>
        /// Gets the id of the scan-specific machine entity from the data store
        /// </summary>
        public int ScanMachineId
        {
            get => _accessor.ScanMachineId;
        }

        /// <summary>
        /// Gets the user credential used to check access for the resolution
        /// </summary>
        public EnvelopedCmsUserCredential UserCredential
        {
            get => _userCredential;
            set => _userCredential = value;
        }

        /// <summary>
        /// Output keeps the input order and count; a target whose MachineId is null or has no entry
        /// in the map gets a null credential.
        /// </summary>
        internal static List<MachineResolutionParameters> Bind(IList<MachineResolutionParametersAccessor> resolutionParameters, IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsByMachineId)
        {
            var boundParameters = new List<MachineResolutionParameters>(resolutionParameters.Count);

            foreach(var resolutionParameterAccessor in resolutionParameters)
            {
                EnvelopedCmsUserCredential userCredential = null;
                if(resolutionParameterAccessor.MachineId.HasValue)
                    credentialsByMachineId.TryGetValue(resolutionParameterAccessor.MachineId.Value, out userCredential);

                boundParameters.Add(new MachineResolutionParameters(resolutionParameterAccessor, userCredential));
            }

            return boundParameters;
        }
    }
}
