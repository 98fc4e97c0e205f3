/*
 * Holds schema metadata for a simple attribute, plus a string-keyed map of such attributes.
 * Sanitize rebuilds RecognizedProperties from the inherited Properties map. It keeps only the
 * constraint keys that fit the attribute's Type, so it must run after Type and Properties are
 * filled.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Simple attribute metadata storage item.
    /// </summary>
    [Serializable()]
    public class AomAttribute : AomCommonBase
    {
        public string Default;
        public string RecognizedProperties;

        public AomAttribute() : base()
        {

        }

        /// <summary>
        /// Example: Type "integer32" with Properties minvalue=0 and maxvalue=9 gives "minvalue=0,
        /// maxvalue=9". Keys not named below are skipped, and an empty Properties map leaves
        /// RecognizedProperties as an empty string.
        /// </summary>
        public void Sanitize()
        {
            string delim = "";

            RecognizedProperties = "";

            foreach (KeyValuePair<string,string> kvp in Properties)
            {
                // The type test is repeated for every pair; only these ten numeric type names
                // admit the minvalue and maxvalue keys.
                if (Type == "integer8"  ||
                    Type == "uinteger8" ||
                    Type == "integer16" ||
                    Type == "uinteger16"||
                    Type == "integer32" ||
                    Type == "uinteger32"||
                    Type == "integer64" ||
                    Type == "uinteger64"||
                    Type == "real32"    ||
                    Type == "real64"
                    )
                {
                    if (kvp.Key == "minvalue")
                    {
                        RecognizedProperties = RecognizedProperties + delim + "minvalue=" + kvp.Value;
                        delim = ", ";
                    }
                    if (kvp.Key == "maxvalue")
                    {
                        RecognizedProperties = RecognizedProperties + delim + "maxvalue=" + kvp.Value;
                        delim = ", ";
                    }
                }

                if (Type == "string")
                {
                    // For the string type, only the regexp key is kept.
                    if (kvp.Key == "regexp")
                    {
                        RecognizedProperties = RecognizedProperties + delim + "regexp=" + kvp.Value;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Collection of simple attributes in a hash-compatible structure
    /// </summary>
    [Serializable()]
    public class AomAttributeMap : Dictionary<string, AomAttribute>
    {
        public AomAttributeMap()
            : base()
        {
        }

        public AomAttributeMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
