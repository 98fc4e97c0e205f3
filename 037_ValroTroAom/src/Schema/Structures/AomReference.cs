/*
 * Holds schema metadata for a reference: its qualified name, the referenced type and name, a
 * resolver name and an attribute name, plus a name-keyed map of references. AomClass.AllReferences
 * merges these maps across a class's inheritance list.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class AomReference
    {
        public string FullyQualifiedName;
        public string ReferenceType;
        public string ReferenceName;
        public string ReferenceResolver;
        public string AttributeName;

        public AomReference()
        {
        }
    }

    [Serializable()]
    public class AomReferenceMap : Dictionary<string, AomReference>
    {
        public AomReferenceMap ()
            : base()
        {

        }

        public AomReferenceMap(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
