using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Activation key record as returned by the service; every property is a plain get/set with no
    /// validation, so counts and dates arrive exactly as set.
    /// </summary>
    public sealed class ActivationKeyInfo
    {
        #region Fields

        private int _activationCountRemaining;
        private string _activationKey;
        private Dictionary<string, string> _additionalProperties;
        private ConsoleInfo _console;
        private string _createdBy;
        private int _initialActivationCount;
        private DateTime _notBefore;
        private DateTime _notOnOrAfter;
        private PolicyInfo _policy;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Remaining number of times this activation key can be used.
        /// </summary>
        public int ActivationCountRemaining
        {
            // Nothing ties this to InitialActivationCount; the setter accepts values below zero or
            // above the initial count.
            get { return _activationCountRemaining; }

            set { _activationCountRemaining = value; }
        }

        /// <summary>
        /// Gets or sets the activation key.
        /// </summary>
        /// <value>The activation key.</value>
        public string ActivationKey
        {
            get { return _activationKey; }

            set { _activationKey = value; }
        }

        /// <summary>
        /// Additional properties not defined by the MELRERO.AgentManagement.v3.0.Models schema which can be useful in downstream processing en route to the resulting AgentConfiguration request.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalProperties
        {
            get { return _additionalProperties; }
            // The incoming pairs are copied into a new Dictionary, so later changes to the
            // caller's collection do not show here. A null value throws ArgumentNullException from
            // ToDictionary, so null cannot be assigned; until a value is set the getter returns
            // null.
            set { _additionalProperties = value.ToDictionary(k => k.Key, v => v.Value); }
        }

        /// <summary>
        /// Gets or sets the console.
        /// </summary>
        /// <value>The console.</value>
        public ConsoleInfo Console
        {
            get { return _console; }

            set { _console = value; }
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
        /// Gets or sets the initial activation count.
        /// </summary>
        /// <value>The initial activation count.</value>
        public int InitialActivationCount
        {
            get { return _initialActivationCount; }

            set { _initialActivationCount = value; }
        }

        /// <summary>
        /// Gets or sets the not before.
        /// </summary>
        /// <value>The not before.</value>
        public DateTime NotBefore
        {
            // DateTime.Kind is kept as given; comparing with NotOnOrAfter assumes both use the
            // same kind.
            get { return _notBefore; }

            set { _notBefore = value; }
        }

        /// <summary>
        /// Gets or sets the not on or after.
        /// </summary>
        /// <value>The not on or after.</value>
        public DateTime NotOnOrAfter
        {
            // The name marks this as an exclusive bound: the key is usable before this instant,
            // not on it. Together with NotBefore this gives a half-open window [NotBefore,
            // NotOnOrAfter).
            get { return _notOnOrAfter; }

            set { _notOnOrAfter = value; }
        }

        /// <summary>
        /// Gets or sets the policy.
        /// </summary>
        /// <value>The policy.</value>
        public PolicyInfo Policy
        {
            get { return _policy; }

            set { _policy = value; }
        }

        #endregion Properties
    }
}
