using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents a patch scan and can be treated as input in compliance and deployment operations
    /// </summary>
    public sealed class Scan
    {
        /// <summary>
        /// Set only when built from a stored scan; a scan built from the name and id overload
        /// leaves this and the count and definition fields null.
        /// </summary>
        readonly string _consoleName;
        readonly DateTime? _definitionDate;
        readonly string _definitionVersion;
        readonly int? _expectedResultTotal;
        readonly Guid _id;
        readonly bool _isComplete;
        readonly Links _links;
        readonly string _name;
        readonly int? _receivedResultCount;
        readonly ScanType _scanType;
        readonly DateTime _startedOn;
        readonly DateTime _updatedOn;
        readonly string _user;

        /// <summary>
        /// Copies the stored scan's fields; note that the stored Started maps to StartedOn while
        /// the stored Date maps to UpdatedOn.
        /// </summary>
        Scan(Data.Protect.Scans.Scan scan, string consoleName, Links links)
        {
            _definitionDate = scan.DataReleaseDate;
            _definitionVersion = scan.DataVersion;
            _expectedResultTotal = scan.ExpectedResultTotal;
            _isComplete = scan.IsComplete;
            _name = scan.Name;
            _receivedResultCount = scan.ReceivedResultCount;
            _scanType = (ScanType)scan.ScanType;
            _startedOn = scan.Started;
            _id = scan.UniqueId;
            _updatedOn = scan.Date;
            _user = scan.User;
            _links = links;
            _consoleName = consoleName;
        }

        /// <summary>
        /// Used for a scan that has just been started and has no stored results yet, so UpdatedOn
        /// is seeded with the start time.
        /// </summary>
        Scan(
            string name,
            Guid id,
            Data.Protect.Scans.ScanType scanType,
            DateTime startedOn,
            bool isComplete,
            string user,
            Links links)
        {
            _isComplete = isComplete;
            _name = name;
            _scanType = (ScanType)scanType;
            _startedOn = startedOn;
            _id = id;
            _updatedOn = startedOn;
            _user = user;
            _links = links;
        }

        #region Properties

        /// <summary>
        /// Gets the console name the scan was performed on.
        /// </summary>
        public string ConsoleName { get { return _consoleName; } }

        /// <summary>
        /// Gets the definition date.
        /// </summary>
        public DateTime? DefinitionDate { get { return _definitionDate; } }

        /// <summary>
        /// Gets the definition version.
        /// </summary>
        public string DefinitionVersion { get { return _definitionVersion; } }

        /// <summary>
        /// Gets the expected number of results.
        /// </summary>
        public int? ExpectedResultTotal { get { return _expectedResultTotal; } }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public Guid Id { get { return _id; } }

        /// <summary>
        /// Gets a value indicating whether the scan is complete.
        /// </summary>
        public bool IsComplete { get { return _isComplete; } }

        /// <summary>
        /// Gets the hyperlink navigation relations.
        /// </summary>
        public Links Links { get { return _links; } }

        /// <summary>
        /// Gets the given name for the scan.
        /// </summary>
        public string Name { get { return _name; } }

        /// <summary>
        /// Gets the number of results received.
        /// </summary>
        public int? ReceivedResultCount { get { return _receivedResultCount; } }

        /// <summary>
        /// Gets the specific scan type.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ScanType ScanType { get { return _scanType; } }

        /// <summary>
        /// Gets the time and date the scan was started.
        /// </summary>
        public DateTime StartedOn { get { return _startedOn; } }

        /// <summary>
        /// Gets the time and date of the last update to the scan results.
        /// </summary>
        public DateTime UpdatedOn { get { return _updatedOn; } }

        /// <summary>
        /// Gets the user ID that started the scan.
        /// </summary>
        public string User { get { return _user; } }

        #endregion Properties

        #region Methods

        // ReSharper disable once TooManyArguments
        internal static Scan ToModel(
            Data.Protect.Scans.Scan scan,
            Guid? templateId,
            string consoleName,
            ApiController controller)
        {
            // Route names must match the registered Web API routes; Url.Link builds absolute URLs
            // from the current request.
            Link scanLink = new Link(controller.Url.Link("v1.0_PatchScans_Id", new { id = scan.UniqueId }));
            Link machinesLink = new Link(controller.Url.Link("v1.0_PatchScans_Machines", new { id = scan.UniqueId }));

            // Every stored scan gets "self" and "machines" relations; "template" is added only
            // when a template id is known.
            Links links = new Links { { "self", scanLink }, { "machines", machinesLink } };

            if (templateId.HasValue)
            {
                Link templateLink = new Link(controller.Url.Link(
                    "v1.0_PatchScanTemplates_Id", new { id = templateId.Value }));

                links.Add("template", templateLink);
            }

            return new Scan(scan, consoleName, links);
        }

        // ReSharper disable once TooManyArguments
        internal static Scan ToModel(
            string name,
            Guid id,
            Data.Protect.Scans.ScanType scanType,
            DateTime startedOn,
            bool isComplete,
            string user,
            ApiController controller)
        {
            // Only a "self" link is given here, because the scan was not built from a stored
            // record with machines or a template.
            Link scanLink = new Link(controller.Url.Link("v1.0_PatchScans_Id", new { id = id }));
            Links links = new Links { { "self", scanLink } };

            return new Scan(name, id, scanType, startedOn, isComplete, user, links);
        }

        #endregion Methods
    }
}
