using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Input for creating an activation key; no field is checked here.
    /// </summary>
    public sealed class CreateActivationKeyRequest
    {
        #region Fields

        private int _activationCount;
        private Dictionary<string, string> _additionalProperties;
        private Guid _consoleId;
        private string _createdBy;
        private DateTime _notBefore;
        private DateTime _notOnOrAfter;
        private Guid _policyId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the activation count.
        /// </summary>
        /// <value>The activation count.</value>
        public int ActivationCount
        {
            // The starting use count; nothing stops zero or negative values, and nothing checks
            // the date order.
            get { return _activationCount; }

            set { _activationCount = value; }
        }

        /// <summary>
        /// Additional properties not defined by the MELRERO.AgentManagement.v3.0.Models schema which can be useful in downstream processing en route to the resulting AgentConfiguration request.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalProperties
        {
            get { return _additionalProperties; }
            // Copies the pairs into a private Dictionary, so the request does not share the
            // caller's collection. Assigning null throws, and the value stays null if it is never
            // set.
            set { _additionalProperties = value.ToDictionary(k => k.Key, v => v.Value); }
        }

        /// <summary>
        /// Gets or sets the console id.
        /// </summary>
        /// <value>The console id.</value>
        public Guid ConsoleId
        {
            get { return _consoleId; }

            set { _consoleId = value; }
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        public string CreatedBy
        {
            get { return _createdBy; }

            set { _createdBy = value; }
        }

        /// <summary>
        /// Gets or sets the not before.
        /// </summary>
        /// <value>The not before.</value>
        public DateTime NotBefore
        {
            get { return _notBefore; }

            set { _notBefore = value; }
        }

        /// <summary>
        /// Gets or sets the not on or after.
        /// </summary>
        /// <value>The not on or after.</value>
        public DateTime NotOnOrAfter
        {
            get { return _notOnOrAfter; }

            // Used as an exclusive end bound: for example, NotBefore 1 Jan with NotOnOrAfter 8 Jan
            // covers seven whole days.
            set { _notOnOrAfter = value; }
        }

        /// <summary>
        /// Gets or sets the policy id.
        /// </summary>
        /// <value>The policy id.</value>
        public Guid PolicyId
        {
            get { return _policyId; }

            set { _policyId = value; }
        }

        #endregion Properties
    }
}
