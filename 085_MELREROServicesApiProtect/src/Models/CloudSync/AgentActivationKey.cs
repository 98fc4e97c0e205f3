using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using MELRERO.Agent.Common;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.CloudSync
{
    /// <summary>
    /// Provide the model for an agent activation key
    /// </summary>
    public sealed class AgentActivationKey : IValidatableObject
    {
        /// <summary>
        /// The activation count remaining
        /// </summary>
        private readonly int _activationCountRemaining;

        /// <summary>
        /// The activation key
        /// </summary>
        private readonly string _activationKey;

        /// <summary>
        /// The console name
        /// </summary>
        private readonly string _consoleName;

        /// <summary>
        /// The console version
        /// </summary>
        private readonly Version _consoleVersion;

        /// <summary>
        /// The created by
        /// </summary>
        private readonly string _createdBy;

        /// <summary>
        /// The links
        /// </summary>
        private readonly Links _links;

        /// <summary>
        /// The not before
        /// </summary>
        private readonly DateTime _notBefore;

        /// <summary>
        /// The policy name
        /// </summary>
        private readonly string _policyName;

        /// <summary>
        /// The additional properties
        /// </summary>
        private IReadOnlyDictionary<string, string> _additionalProperties;

        /// <summary>
        /// The console identifier
        /// </summary>
        private Guid _consoleId;

        /// <summary>
        /// The initial activation count
        /// </summary>
        private int _initialActivationCount;

        /// <summary>
        /// The not on or after
        /// </summary>
        private DateTime _notOnOrAfter;

        /// <summary>
        /// The policy identifier
        /// </summary>
        private Guid _policyId;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentActivationKey" /> class.
        /// </summary>
        public AgentActivationKey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentActivationKey" /> class.
        /// </summary>
        /// <param name="policyId">The policy identifier.</param>
        /// <param name="additionalProperties">The additional properties.</param>
        /// <param name="consoleId">The console identifier.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="consoleName">Name of the console.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <param name="createdBy">The created by.</param>
        /// <param name="consoleVersion">The console version.</param>
        /// <param name="notBefore">The not before.</param>
        /// <param name="notOnOrAfter">The not on or after.</param>
        /// <param name="initialActivationCount">The initial activation count.</param>
        /// <param name="activationCountRemaining">The activation count remaining.</param>
        /// <param name="links">The links.</param>
        internal AgentActivationKey(Guid policyId, IReadOnlyDictionary<string, string> additionalProperties, Guid consoleId, string activationKey, string consoleName, string policyName, string createdBy, Version consoleVersion, DateTime notBefore, DateTime notOnOrAfter, int initialActivationCount, int activationCountRemaining, Links links)
        {
            // This constructor is used for responses; the public parameterless one lets a request
            // body be bound, leaving the read-only fields at their defaults.
            _policyId = policyId;
            _additionalProperties = additionalProperties;
            _consoleId = consoleId;
            _links = links;
            _initialActivationCount = initialActivationCount;
            _activationCountRemaining = activationCountRemaining;
            _consoleName = consoleName;
            _policyName = policyName;
            _createdBy = createdBy;
            _consoleVersion = consoleVersion;
            _notBefore = notBefore;
            _notOnOrAfter = notOnOrAfter;
            _activationKey = activationKey;
        }

        /// <summary>
        /// Gets the activation count remaining.
        /// </summary>
        /// <value>
        /// The activation count remaining.
        /// </value>
        public int ActivationCountRemaining => _activationCountRemaining;

        /// <summary>
        /// Gets the activation key.
        /// </summary>
        /// <value>
        /// The activation key.
        /// </value>
        public string ActivationKey => _activationKey;

        /// <summary>
        /// Gets or sets the additional properties.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalProperties
        {
            get => _additionalProperties;
            set => _additionalProperties = value;
        }

        /// <summary>
        /// Gets or sets the console identifier.
        /// </summary>
        /// <value>
        /// The console identifier.
        /// </value>
        public Guid ConsoleId
        {
            get => _consoleId;
            set => _consoleId = value;
        }

        /// <summary>
        /// Gets the name of the console.
        /// </summary>
        public string ConsoleName => _consoleName;

        /// <summary>
        /// Gets the console version.
        /// </summary>
        public string ConsoleVersion => _consoleVersion?.ToString();

        /// <summary>
        /// Gets the created by.
        /// </summary>
        public string CreatedBy => _createdBy;

        /// <summary>
        /// Gets or sets the initial activation count.
        /// </summary>
        public int InitialActivationCount
        {
            get => _initialActivationCount;
            set => _initialActivationCount = value;
        }

        /// <summary>
        /// Gets the links.
        /// </summary>
        /// <value>
        /// The links.
        /// </value>
        public Links Links => _links;

        /// <summary>
        /// Gets the not before.
        /// </summary>
        public DateTime NotBefore => _notBefore;

        /// <summary>
        /// Gets or sets the not on or after.
        /// </summary>
        public DateTime NotOnOrAfter
        {
            get => _notOnOrAfter;
            set => _notOnOrAfter = value;
        }

        /// <summary>
        /// Gets or sets the policy identifier.
        /// </summary>
        /// <value>
        /// The policy identifier.
        /// </value>
        public Guid PolicyId
        {
            get => _policyId;
            set => _policyId = value;
        }

        /// <summary>
        /// Gets the name of the policy.
        /// </summary>
        public string PolicyName => _policyName;

        /// <summary>
        /// Validates a <see cref="AgentActivationKey" />
        /// </summary>
        /// <param name="validationContext">The <see cref="ValidationContext" />.</param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Every check adds to the list instead of stopping early, so one response can report
            // several errors.
            var errors = new List<ValidationResult>();

            // Validator here is the project's own class; a non-null result marks the GUID as
            // invalid.
            var result = Validator.ValidateGuid(PolicyId, nameof(PolicyId));

            if (!(result is null))
            {
                errors.Add(result);
            }

            result = Validator.ValidateGuid(ConsoleId, nameof(ConsoleId));

            if (!(result is null))
            {
                errors.Add(result);
            }

            // The count must be between 1 and int.MaxValue - 1; zero and negatives fail. The
            // message gives 0 and int.MaxValue as the bounds.
            if (_initialActivationCount <= 0 || _initialActivationCount >= int.MaxValue)
            {
                errors.Add(new(string.Format(CultureInfo.CurrentCulture, Resources.InvalidValue_3, nameof(InitialActivationCount), 0, int.MaxValue)));
            }

            // Expiry is compared against UTC, so a local time can pass or fail by the UTC offset;
            // a moment already past is rejected. The message suggests one day from now as the
            // earliest value.
            if (_notOnOrAfter < DateTime.UtcNow)
            {
                errors.Add(new(string.Format(CultureInfo.CurrentCulture,
                    Resources.InvalidInput_3, nameof(NotOnOrAfter),
                    DateTime.UtcNow.AddDays(1),
                    DateTime.MaxValue)));
            }

            // Additional properties are optional; when present, only the assignedGroup entry is
            // checked.
            if (_additionalProperties is not null)
            {
                if (!_additionalProperties.TryGetValue("assignedGroup", out var assignedGroup))
                {
                    // Returning here is only valid because this is the last check; any check added
                    // after this block would be skipped when assignedGroup is absent.
                    return errors;
                }

                // The limit is 255 characters; a null value for assignedGroup throws here.
                if (assignedGroup.Length > 255)
                {
                    errors.Add(new(string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_4, "AdditionalProperties", "assignedGroup", assignedGroup, 255)));
                }
            }

            return errors;
        }

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="key">The activation key to convert.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static AgentActivationKey ToModel(ActivationKey key, ApiController controller)
        {
            // Remaining activations come from the key's available activation count, while the
            // initial count is reported unchanged.
            return new(key.Information.PolicyId, key.Information.AdditionalProperties, key.Information.ConsoleId, key.ActivationKeyValue, key.Information.ConsoleName, key.Information.PolicyName, key.Information.CreatedBy, key.Information.ConsoleVersion, key.Information.NotBefore, key.Information.NotOnOrAfter, key.Information.InitialActivationCount, key.Information.AvailableActivationCount, BuildLinks(controller, key));
        }

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static Results<AgentActivationKey> ToResults(IReadOnlyList<ActivationKey> keys, ApiController controller)
        {
            // An empty list gives an empty result with no links.
            if (keys.Count == 0)
            {
                return Results.Create(Array.Empty<AgentActivationKey>());
            }

            return Results.Create(keys.Select(key => ToModel(key, controller)).ToArray());
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static Links BuildLinks(ApiController controller, ActivationKey key)
        {
            var console = new Link(controller.Url.Link("v1.0_CloudSyncConsole_Id", new
            {
                id = key.Information.ConsoleId
            }));

            var policy = new Link(controller.Url.Link("v1.0_CloudSyncConsole_ConsoleId_Policies_Id", new
            {
                consoleId  = key.Information.ConsoleId,
                policyId = key.Information.PolicyId
            }));

            // The self link uses the activation key value itself as the route id.
            var self = new Link(controller.Url.Link("v1.0_CloudSyncActivationKeys_Id", new
            {
                id = key.ActivationKeyValue
            }));

            return new()
            {
                { "self", self },
                { "console", console },
                { "policy", policy }
            };
        }
    }
}
