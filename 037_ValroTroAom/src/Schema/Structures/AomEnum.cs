namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Simple Enum metadata storage item.
    /// </summary>
    [Serializable()]
    public class AomEnum : AomCommonBase
    {
        /// <summary>
        /// Used as the lookup key into the schema's Enumerations when an invalid enum value is
        /// handled.
        /// </summary>
        public string FullyQualifiedTypeName;
        /// <summary>
        /// The default value. It is compared as text against identifier values, so its ToString
        /// form matters.
        /// </summary>
        public object Value;

        public AomEnum()
            : base()
        {
        }
    }

    /// <summary>
    /// Collection of enums in a hash-compatible structure.
    /// </summary>
    [Serializable()]
    public class AomEnumMap : Dictionary<string, AomEnum>
    {
        public AomEnumMap()
            : base()
        {
        }

        public AomEnumMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
