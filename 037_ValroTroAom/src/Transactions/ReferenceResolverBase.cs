/*
 * Serializable base for reference resolvers, carrying only a type tag that is None unless a
 * subclass changes it.
 */
using System;

namespace ValroTro.Aom.Transactions
{
    [Serializable()]
    public class ReferenceResolverBase
    {
        public ReferenceResolverType ReferenceResolverType;

        public ReferenceResolverBase()
        {
            ReferenceResolverType = ReferenceResolverType.None;
        }
    }
}
