using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MELRERO.Core;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// JSON converter for marshalling <see cref="IPAddress" /> instances to and from strings.
  /// </summary>
  /// <remarks>
  /// Microsoft does not publish a JsonConverter derived type to handle the <see cref="IPAddress" />
  /// type, but does have a Json.net issue tracker item here: https://github.com/JamesNK/Newtonsoft.Json/issues/349.
  /// This class handles the actual serialization and deserialization.
  /// </remarks>
  internal sealed class IPAddressJsonConverter : JsonConverter
  {
    /// <summary>
    /// Writes the <see cref="IPAddress" /> as a string.
    /// </summary>
    /// <param name="writer">
    /// The writer to which the converter must write its JSON.
    /// </param>
    /// <param name="value">
    /// The instance of the type to converter.
    /// </param>
    /// <param name="serializer">
    /// Unused in this implementation.
    /// </param>
    /// <exception cref="ArgumentNullException">
    ///   <paramref name="writer" /> is <see langword="null" />.<br />-or-<br />
    ///   <paramref name="value" /> is <see langword="null" />.
    /// </exception>
    public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
    {
      // Null arguments throw instead of writing a JSON null.
      Argument.NotNull(writer, nameof(writer));
      Argument.NotNull(value, nameof(value));

      // IPAddress.ToString gives the dotted (IPv4) or colon (IPv6) text form, which ReadJson
      // parses back.
      writer.WriteValue(value.ToString());
    }

    public override Boolean CanConvert(Type objectType)
    {
      return objectType == typeof(IPAddress);
    }

    public override Boolean CanRead => true;

    public override Boolean CanWrite => true;

    /// <summary>
    /// Reads a value from the specified <paramref name="reader" />..
    /// </summary>
    /// <param name="reader">
    /// The reader from which to read.
    /// </param>
    /// <param name="objectType">
    /// Unused in this implementation.
    /// </param>
    /// <param name="existingValue">
    /// Unused in this implementation.
    /// </param>
    /// <param name="serializer">
    /// Unused in this implementation.
    /// </param>
    /// <returns>
    /// An <see cref="IPAddress" /> instance synthesized from the string in <paramref name="reader" />,
    /// or <see langword="null" />.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    ///   <paramref name="reader" /> is <see langword="null" />.
    /// </exception>
    /// <exception cref="JsonException">
    ///   The JSON reader does not support this type.
    /// </exception>
    public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
    {
      Argument.NotNull(reader, nameof(reader));

      // Only a string token or a JSON null is accepted; numbers, objects and arrays fall through
      // to the final throw.
      if (reader.TokenType == JsonToken.String)
      {
        var token = JToken.Load(reader);
        // TryParse keeps a malformed address from surfacing as a FormatException; it is reported
        // as a JsonException with the text included.
        if (IPAddress.TryParse(token.Value<String>(), out var ipAddress))
        {
          return ipAddress;
        }

        throw new JsonException(String.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.InvalidIPAddress_1, token.Value<String>()));
      }

      // A JSON null maps to a null IPAddress so optional bounds can round-trip.
      if (reader.TokenType == JsonToken.Null)
      {
        return null;
      }

      throw new JsonException(String.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.UnexpectedJsonToken_1, reader.Value));
    }
  }
}
