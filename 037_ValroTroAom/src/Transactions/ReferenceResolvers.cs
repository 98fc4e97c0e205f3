using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// Resolvers keyed by string.
    /// </summary>
    [Serializable()]
    public class ReferenceResolvers : Dictionary<string, ReferenceResolverBase>
    {
        public ReferenceResolvers()
            : base()
        {
        }

        // Deserialization constructor
        public ReferenceResolvers(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Nothing to deserialize aside from the base base stuff
        }
    }

}
