/*
 * Rebuilds a ResultRoute from the attributes that the route classes' WriteXml methods emit,
 * choosing the subclass by the type attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MELRERO.Engines.Policy
{
    internal static class ResultRouteExtensions
    {
        internal static ResultRoute FromXmlReader(XmlReader reader)
        {
            Guid documentType = reader.ReadAttribute("documentId", XmlConvert.ToGuid);
            string routeType = reader.ReadAttribute("type");
            // Type names match exactly and case-sensitively; an unrecognised type returns null
            // rather than throwing, so a null result means an unknown type.
            if (String.Equals("Http", routeType, StringComparison.Ordinal))
            {
                Uri resultUri = reader.ReadAttribute("uri", x => new Uri(x));
                // Only the exact text "Post" gives Post; any other value is read as Put, matching
                // HttpResultRoute, which writes only those two words.
                ResultHttpMethod verb = reader.ReadAttribute("verb", x => String.Equals("Post", x, StringComparison.Ordinal) ? ResultHttpMethod.Post : ResultHttpMethod.Put);
                IReadOnlyList<string> headers = reader.ReadList<string>("header", () =>
                {
                    // Reverses the Uri.EscapeDataString applied to each header on write.
                    return Uri.UnescapeDataString(reader.ReadString());
                });
                return new HttpResultRoute(documentType, resultUri, headers, verb);
            }
            else if (String.Equals("AzureBlob", routeType, StringComparison.Ordinal))
            {
                Uri resultUri = reader.ReadAttribute("uri", x => new Uri(x));
                IReadOnlyList<string> headers = reader.ReadList<string>("header", () =>
                {
                    return Uri.UnescapeDataString(reader.ReadString());
                });
                return new AzureResultRoute(documentType, resultUri, headers);
            }
            else if (String.Equals("Mqtt", routeType, StringComparison.Ordinal))
            {
                string topic = reader.ReadAttribute("topic");
                // Parsed with XmlConvert to mirror MqttResultRoute, which writes ttl with
                // XmlConvert.ToString.
                TimeSpan ttl = reader.ReadAttribute("ttl", x => XmlConvert.ToTimeSpan(x));
                return new MqttResultRoute(documentType, topic, ttl);
            }
            return null;
        }
    }
}
