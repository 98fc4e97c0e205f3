/*
 * Holds schema metadata for a contained object: its name and the namespace and name of its type,
 * plus a name-keyed map of such objects. ErrorHandler reads FullyQualifiedTypeName when it reports
 * an object id that is not related to that type.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;


    [Serializable()]
    public class AomObject
    {
        public string Name;
        public string TypeNamespaceName;
        public string TypeName;
        public string FullyQualifiedTypeName;
        public string FullyQualifiedName;

        public AomObject()
        {
        }
    }

    [Serializable()]
    public class AomObjectMap : Dictionary<string, AomObject>
    {
        public AomObjectMap ()
            : base()
        {
        }

        public AomObjectMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
