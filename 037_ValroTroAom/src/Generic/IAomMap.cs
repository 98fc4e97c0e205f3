/*
 * Keyed collection contract: objects are added, found, tested and removed either by key or by the
 * object itself, Key names the key, and New(bToAdd) creates one.
 */
using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.Generic
{
        public interface IAomMap
        {                        
            void Add(object theObject);

            object Remove(object theKey);

            AomObjectBase Remove(AomObjectBase theObject);

            bool Exists(object theKey);

            string Key { get; }

            AomObjectBase Item(object key);

            AomObjectBase ArrayView { get; }

            AomObjectBase New(bool bToAdd);

            int Count { get; }

            void Clear();
        }
}
