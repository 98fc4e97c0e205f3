/*
 * Holds metadata for a method parameter, recording its type both as a .NET type name and as a
 * schema type name. Also defines two containers: a list of strings and a name-keyed map of
 * parameters. Nothing here links the list to the map.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class AomParameter
    {
        public string Name;
        public string DotNetType;
        public string AomType;

        public AomParameter()
        {
        }
    }

    [Serializable()]
    public class AomParameterList : List<string>
    {
        public AomParameterList()
            : base()
        {
        }
    }

    [Serializable()]
    public class AomParameterMap : Dictionary<string, AomParameter>
    {
        public AomParameterMap ()
            : base()
        {
        }

        public AomParameterMap (
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
