/*
 * Top-level container for a whole static schema. It holds flat maps of namespaces, classes,
 * attributes, enums, objects, enumerations, references and methods, an inheritance map of string
 * pairs, and a version string. ErrorHandler looks up enumerations here by fully qualified type
 * name and quotes VersionAsString as the version an element will be changed to.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;


    [Serializable()]
    public class AomStaticSchema
    {
        public string VersionAsString;
        public AomNamespaceMap Namespaces;
        public AomClassMap Classes;
        public AomAttributeMap Attributes;
        public AomEnumMap Enums;
        public AomObjectMap Objects;
        public AomEnumerationMap Enumerations;
        public AomNameValuePairsMap Inheritance;
        public AomReferenceMap References;
        public AomMethodMap Methods;

        public AomStaticSchema()
        {
            Namespaces = new AomNamespaceMap();
            Classes = new AomClassMap();
            Attributes = new AomAttributeMap();
            Enums = new AomEnumMap();
            Objects = new AomObjectMap();
            Enumerations = new AomEnumerationMap();
            Inheritance = new AomNameValuePairsMap();
            References = new AomReferenceMap();
            Methods = new AomMethodMap();
            // Default version text, kept until a loaded schema sets its own.
            VersionAsString = "0000";
        }
    }

    [Serializable()]
    public class AomNameValuePairsMap : Dictionary<string, string>
    {
        public AomNameValuePairsMap()
            : base()
        {
        }

        public AomNameValuePairsMap(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
