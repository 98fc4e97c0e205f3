/*
 * Map contract adding an object under a given transactions Manager.
 */
using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.Generic
{
    public interface IAomInternalMap
    {
        void Add(AomObjectBase theObject, ValroTro.Aom.Transactions.Manager manager);
    }
}
