/*
 * Holds schema metadata for an enumeration: its identifiers keyed by name, a Type that starts as
 * Undefined, and a NameValues summary string. Sanitize builds that summary from Identifiers.
 * ErrorHandler later quotes it as the list of valid identifiers, so Sanitize must run after
 * Identifiers are filled.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class AomEnumeration
    {
        public string Name;
        public string FullyQualifiedName;
        public AomEnumerationIdentifiersMap Identifiers;
        public AomEnumerationType Type;
        public string NameValues;

        public AomEnumeration()
        {
            this.Type = AomEnumerationType.Undefined;
            Identifiers = new AomEnumerationIdentifiersMap();
        }

        /// <summary>
        /// Example: identifiers Red=1 and Blue=2 with delimiter ", " give "Red=1, Blue=2". The
        /// delimiter is set only after the first pair, so none leads the string, and an empty map
        /// yields an empty string. Pair order follows the dictionary's enumeration order.
        /// </summary>
        public void Sanitize(string theDelimiter)
        {
            string delim = "";

            NameValues = "";

            foreach (KeyValuePair<string, AomEnumerationIdentifier> kvp in Identifiers)
            {
                // Now join all the name-value pairs together in a string
                NameValues =
                    NameValues +
                    delim +
                    kvp.Key +
                    "=" +
                    kvp.Value.Value;

                delim = theDelimiter;
            }
        }
    }

    [Serializable()]
    public class AomEnumerationIdentifier
    {
        public string Name;
        public string Value;
        public string Description;

        public AomEnumerationIdentifier()
        {
        }

        /// <summary>
        /// Stores the three values as given; none is checked for null.
        /// </summary>
        public AomEnumerationIdentifier(string name, string value, string description)
        {
            this.Name = name;
            this.Value = value;
            this.Description = description;
        }
    }

    [Serializable()]
    public class AomEnumerationIdentifiersMap : Dictionary<string, AomEnumerationIdentifier>
    {
        public AomEnumerationIdentifiersMap()
            : base()
        {
        }

        public AomEnumerationIdentifiersMap(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }

    [Serializable()]
    public class AomEnumerationMap : Dictionary<string, AomEnumeration>
    {
        public AomEnumerationMap()
            : base()
        {
        }

        public AomEnumerationMap(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
