/*
 * A collection resolver: a name, path and key plus a dictionary of pinned objects indexed by
 * string, tagged as Collection by both constructors.
 */
using ValroTro.Aom;
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Transactions
{
    [Serializable()]
    public class ReferenceResolverCollection : ReferenceResolverBase
    {
        public string Name;
        public string Path;
        public string Key;
        public Dictionary<string, AomObjectBase> PinnedItemDictionary;

        public ReferenceResolverCollection()
        {
            ReferenceResolverType = ReferenceResolverType.Collection;
            PinnedItemDictionary = new Dictionary<string, AomObjectBase>();
            Key = "";
        }

        public ReferenceResolverCollection(string name, string path)
        {
            Name = name;
            Path = path;
            ReferenceResolverType = ReferenceResolverType.Collection;
            // Unlike the parameterless constructor's dictionary, keys here match ignoring case, so
            // "A1" and "a1" name the same entry.
            PinnedItemDictionary = new Dictionary<string, AomObjectBase>(StringComparer.InvariantCultureIgnoreCase);
            Key = "";
        }
    }
}
