namespace MELRERO.Services.Api.Protect.Models
{
    using System;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Services.Api.Protect.Properties;

    /// <summary>
    ///     Json converter for tranferring passwords between client com server. This will take the string password from json
    ///     representation and build a <code>SecureData</code> ojbect.
    /// </summary>
    public sealed class PasswordJsonConverter : JsonConverter
    {
        /// <summary>Determine if the objectType can be converted</summary>
        /// <param name="objectType"> The type to convert. </param>
        /// <returns> True when this converter supports this type. </returns>
        public override bool CanConvert(Type objectType)
        {
            // Only SecureData is handled; it is attached to ClearText through the attribute, not
            // registered globally.
            return objectType == typeof(SecureData);
        }

        /// <summary>Gets a value indicating whether this <see cref="JsonConverter" /> can write JSON.</summary>
        /// <value><c>true</c> if this <see cref="JsonConverter" /> can write JSON; otherwise, <c>false</c>.</value>
        public override bool CanWrite
        {
            get
            {
                // Writing is off so a clear-text password is never put back into a response;
                // WriteJson is never reached by Json.NET.
                return false;
            }
        }

        /// <summary>
        ///     Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The <see cref="JsonReader" /> to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>
        ///     The object value.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Argument.NotNull(reader, nameof(reader));

            object result;
            // The string is encoded as UTF-16 bytes, so SecureData receives two bytes per
            // character.
            if (reader.TokenType == JsonToken.String)
            {
                // The byte buffer is cleared when disposed, after SecureData has been built from
                // it.
                using (var bytes = new ZeroMemoryByteArray(Encoding.Unicode.GetBytes((string)reader.Value)))
                {
                    result = new SecureData(bytes);
                }
            }
            else if (reader.TokenType == JsonToken.Null)
            {
                // A JSON null leaves ClearText null, which Validate then reports when
                // ProtectionMode is None.
                result = null;
            }
            else
            {
                // Numbers, objects and arrays are refused rather than turned into text.
                throw new JsonException(
                        string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedJsonToken_1, reader.Value));
            }

            return result;
        }

        /// <summary>
        ///     Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The <see cref="JsonWriter" /> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
