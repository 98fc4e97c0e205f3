/*
 * Holds the three parts of a session key supplied in a request, and reports through Validate each
 * part that is missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Session key contains the algorithm identifier, encrypted symmetric key, and encrypted initial vector
    /// </summary>
    public sealed class SessionKey : IValidatableObject
    {
        #region Fields

        /// <summary>
        /// The setters store exactly what they receive; nothing is checked until Validate runs.
        /// </summary>
        private string _algorithmIdentifier;
        private byte[] _encryptedKey;

        private byte[] _iv;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Checks the three fields independently, so a body missing every part yields three
        /// results, each naming its own property.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var errors = new List<ValidationResult>();
            if (string.IsNullOrEmpty(_algorithmIdentifier))
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, nameof(AlgorithmIdentifier)), new[] { nameof(AlgorithmIdentifier) }));

            // A zero-length array counts as missing, the same as null; the IV check below follows
            // the same rule.
            if (_encryptedKey == null || _encryptedKey.Length == 0)
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, nameof(EncryptedKey)), new[] { nameof(EncryptedKey) }));

            if (_iv == null || _iv.Length == 0)
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, nameof(IV)), new[] { nameof(IV) }));
            return errors;
        }

        #endregion Methods

        #region Properties

        public string AlgorithmIdentifier
        {
            get { return _algorithmIdentifier; }
            set { _algorithmIdentifier = value; }
        }

        /// <summary>
        /// Encrypted symmetrical key
        /// </summary>
        public byte[] EncryptedKey
        {
            get { return _encryptedKey; }
            set { _encryptedKey = value; }
        }

        /// <summary>
        /// Initial vector which is encrypted
        /// </summary>
        [JsonProperty("iv")]
        public byte[] IV
        {
            get { return _iv; }
            set { _iv = value; }
        }

        #endregion Properties
    }
}
