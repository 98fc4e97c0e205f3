/*
 * Holds the fixed identity of one scan's results: engine, result type, scan id and name,
 * originating console and source, all copied from the scan options when it is built. TemplateId
 * stays null unless the five-argument constructor supplies it. Instances never change after
 * construction.
 */
using System;
using MELRERO.Engines.Client;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Engines.Workflow
{
    public sealed class ScanResultParameters
    {
        internal ScanResultParameters(Guid engineUid, ResultType resultType, CommonScanOptions scanOptions, Guid scanUid)
        {
            _engineUid = engineUid;
            _originatorSite = scanOptions.OriginatingConsole;
            _resultType = resultType;
            _scanUid = scanUid;
            _scanName = scanOptions.ScanName;
            _source = scanOptions.Source;
        }

        /// <summary>
        /// Runs the four-argument constructor first, then records the template id; this is the only
        /// way TemplateId gets a value.
        /// </summary>
        internal ScanResultParameters(Guid engineUid, ResultType resultType, CommonScanOptions scanOptions, Guid scanUid, int templateId)
            : this(engineUid, resultType, scanOptions, scanUid)
        {
            _templateId = templateId;
        }

        internal Guid EngineUid
        {
            get { return _engineUid; }
        }

        internal Site OriginatorSite
        {
            get { return _originatorSite; }
        }

        internal ResultType ResultType
        {
            get { return _resultType; }
        }

        internal string ScanName
        {
            get { return _scanName; }
        }

        internal Guid ScanUid
        {
            get { return _scanUid; }
        }

        public SourceType Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Null means no template id was given.
        /// </summary>
        internal int? TemplateId
        {
            get { return _templateId; }
        }

        private readonly Guid _engineUid;
        private readonly Site _originatorSite;
        private readonly ResultType _resultType;
        private readonly Guid _scanUid;
        private readonly string _scanName;
        private readonly SourceType _source;
        private readonly int? _templateId;
    }
}
