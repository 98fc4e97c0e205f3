/*
 * Carries the general settings of a patch scan: share usage, custom XML file names, the content
 * subscription state, machine and server limits, the scan template and the Windows patch catalog
 * path. The constructor validates the arguments and snapshots the file names. Everything is kept
 * in readonly [DataMember] fields that the getters return unchanged. PatchRescanCommand holds an
 * instance of it as its GeneralOptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
    [DataContract]
    public sealed class PatchGeneralOptions
    {
        /// <summary>
        /// maxMachines and maxServers must not be negative, so zero is accepted. scanTemplateName
        /// must be non-null but may be empty, while windowsPatchCatalogPath must be neither null
        /// nor empty. scanTemplateId and the two flags are not checked, so any value passes.
        /// </summary>
        public PatchGeneralOptions(bool allowUseOfGeneratedShares, IEnumerable<string> customXmlFileNames, bool isContentSubscriptionExpired, int maxMachines, int maxServers, string scanTemplateName, int scanTemplateId, string windowsPatchCatalogPath)
        {
            Argument.NotNull(customXmlFileNames, "customXmlFileNames");
            Argument.Nonnegative((long)maxMachines, "maxMachines");
            Argument.Nonnegative((long)maxServers, "maxServers");
            Argument.NotNull(scanTemplateName, "scanTemplateName");
            Argument.NotNullOrEmpty(windowsPatchCatalogPath, "windowsPatchCatalogPath");
            this._allowUseOfGeneratedShares = allowUseOfGeneratedShares;
            // The names are copied into a new array, so an empty sequence yields an empty list and
            // later changes to the source are not seen.
            this._customXmlFileNames = customXmlFileNames.ToArray<string>();
            this._isContentSubscriptionExpired = isContentSubscriptionExpired;
            this._maxMachines = maxMachines;
            this._maxServers = maxServers;
            this._scanTemplateName = scanTemplateName;
            this._scanTemplateId = scanTemplateId;
            this._windowsPatchCatalogPath = windowsPatchCatalogPath;
        }

        public bool AllowUseOfGeneratedShares
        {
            get
            {
                return this._allowUseOfGeneratedShares;
            }
        }

        public IReadOnlyList<string> CustomXmlFileNames
        {
            get
            {
                return this._customXmlFileNames;
            }
        }

        public bool IsContentSubscriptionExpired
        {
            get
            {
                return this._isContentSubscriptionExpired;
            }
        }

        public int MaxMachines
        {
            get
            {
                return this._maxMachines;
            }
        }

        public int MaxServers
        {
            get
            {
                return this._maxServers;
            }
        }

        public int ScanTemplateId
        {
            get
            {
                return this._scanTemplateId;
            }
        }

        public string ScanTemplateName
        {
            get
            {
                return this._scanTemplateName;
            }
        }

        public string WindowsPatchCatalogPath
        {
            get
            {
                return this._windowsPatchCatalogPath;
            }
        }

        [DataMember]
        private readonly bool _allowUseOfGeneratedShares;

        [DataMember]
        private readonly string[] _customXmlFileNames;

        [DataMember]
        private readonly bool _isContentSubscriptionExpired;

        [DataMember]
        private readonly int _maxMachines;

        [DataMember]
        private readonly int _maxServers;

        [DataMember]
        private readonly int _scanTemplateId;

        [DataMember]
        private readonly string _scanTemplateName;

        [DataMember]
        private readonly string _windowsPatchCatalogPath;
    }
}
