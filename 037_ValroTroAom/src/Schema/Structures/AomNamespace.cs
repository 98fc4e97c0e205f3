/*
 * Holds schema metadata for a namespace, which nests child namespaces and contains classes,
 * enumerations and name-value properties; also defines a name-keyed map of namespaces. The
 * constructor creates every member map empty, so a tree can be built by adding entries without
 * null checks. The Dictionary subclass keeps a serialization constructor so it can be restored
 * through binary serialization.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Simple Namespace metadata storage item.
    /// </summary>
    [Serializable()]
    public class AomNamespace
    {
        public string Name;
        public string ParentNamespaceName;
        public string FullyQualifiedName;
        public AomClassMap Classes;
        public AomNamespaceMap Namespaces;
        public AomNameValuePairsMap Properties;
        public AomEnumerationMap Enumerations;

        public AomNamespace()
        {
            Classes = new AomClassMap();
            Namespaces = new AomNamespaceMap();
            Properties = new AomNameValuePairsMap();
            Enumerations = new AomEnumerationMap();
        }
    }

    /// <summary>
    /// Collection of namespaces in a hash-compatible structure
    /// </summary>
    [Serializable()]
    public class AomNamespaceMap : Dictionary<string, AomNamespace>
    {
        public AomNamespaceMap()
            : base()
        {
        }

        public AomNamespaceMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
