namespace MELRERO.Services.Api.Protect.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using MELRERO.Core.Security;
    using MELRERO.Services.Api.Protect.Properties;

    /// <summary>
    ///     Represents the REST request or response object for a password that is protected on core server.
    /// </summary>
    /// <example>
    ///     <para>DPAPI Encrypted Password</para>
    ///     <code>
    ///         "password": {
    ///              "CipherText" : "base64EncodedString",
    ///              "protectionMode" : "LocalDPApi"
    ///              }
    ///     </code>
    /// </example>
    public sealed class Password : IValidatableObject
    {
        /// <summary>
        /// Required whenever ProtectionMode is anything but None.
        /// </summary>
        private byte[] _ciphertext;

        private ProtectionMode _protectionMode;

        /// <summary>
        /// Used only when ProtectionMode is None; it is filled from a JSON string by
        /// PasswordJsonConverter.
        /// </summary>
        private SecureData _securePassword;

        /// <summary>
        /// Required only when ProtectionMode is SessionKey.
        /// </summary>
        private SessionKey _sessionKey;


        /// <summary>
        /// For JSON Serialization.
        /// </summary>
        internal Password()
        {}

        /// <summary>
        ///     The password's encrypted binary representation.
        /// </summary>
        public byte[] CipherText
        {
            get
            {
                return this._ciphertext;
            }

            set
            {
                this._ciphertext = value;
            }
        }

        /// <summary>
        ///     The password cleartext value.
        /// </summary>
        [JsonConverter(typeof(PasswordJsonConverter))]
        public SecureData ClearText
        {
            get
            {
                return this._securePassword;
            }

            set
            {
                this._securePassword = value;
            }
        }

        /// <summary>
        ///     Gets or sets the protection mode that is used to store the CipherText and SessionKey.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ProtectionMode ProtectionMode
        {
            get
            {
                return this._protectionMode;
            }

            set
            {
                this._protectionMode = value;
            }
        }

        /// <summary>
        ///     The cipher key to decrypt (a secret password binary representation encrypted with SessionKey taking precedence
        ///     over CipherText.
        /// </summary>
        public SessionKey SessionKey
        {
            get
            {
                return this._sessionKey;
            }

            set
            {
                this._sessionKey = value;
            }
        }

        /// <summary>Determines whether the specified object is valid</summary>
        /// <param name="validationContext"> The validation context to use for this validation. </param>
        /// <returns> A collection that holds failed-validation information. </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var issues = new List<ValidationResult>();
            // With no protection the clear text is required and ciphertext is not checked; in
            // every other mode the clear text is not checked.
            if (this._protectionMode == ProtectionMode.None)
            {
                if (this._securePassword == null)
                {
                    issues.Add(
                            new ValidationResult(
                                    string.Format(
                                            CultureInfo.CurrentCulture,
                                            Resources.MustBeSpecified_3,
                                            "ClearText",
                                            "ProtectionMode",
                                            nameof(ProtectionMode.None))));
                }
            }
            else
            {
                // For any protected mode other than LocalDPApi the message names SessionKey, even
                // if the mode has another value.
                if (this._ciphertext == null)
                {
                    issues.Add(
                            new ValidationResult(
                                    string.Format(
                                            CultureInfo.CurrentCulture,
                                            Resources.MustBeSpecified_3,
                                            "CipherText",
                                            "ProtectionMode",
                                            ProtectionMode == ProtectionMode.LocalDPApi ? ProtectionMode.LocalDPApi.ToString() : ProtectionMode.SessionKey.ToString())));
                }

                // Session-key mode needs both the ciphertext and the key, so both issues can be
                // reported together.
                if (this._protectionMode == ProtectionMode.SessionKey && this._sessionKey == null)
                {
                    issues.Add(
                            new ValidationResult(
                                    string.Format(
                                            CultureInfo.CurrentCulture,
                                            Resources.MustBeSpecified_3,
                                            "SessionKey",
                                            "ProtectionMode",
                                            nameof(ProtectionMode.SessionKey))));
                }
            }

            return issues;
        }
    }
}
