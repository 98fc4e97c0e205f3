/*
 * Holds schema metadata for one method, plus a name-keyed map of methods. Parameters keeps
 * parameter details by name, while ParameterList is a separate list of strings. Both start empty,
 * and nothing here keeps them in step.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;
    using System.Collections.Generic;



    [Serializable()]
    public class AomMethod
    {
        public string Name;
        public string FullyQualifiedName;
        public string Alias;
        public AomParameterMap Parameters;
        public AomParameterList ParameterList;

        public AomMethod()
        {
            Parameters = new AomParameterMap();
            ParameterList = new AomParameterList();
        }
    }

    [Serializable()]
    public class AomMethodMap : Dictionary<string, AomMethod>
    {
        public AomMethodMap ()
            : base()
        {
        }

        public AomMethodMap(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
