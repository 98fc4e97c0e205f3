/*
 * Narrow array contract adding AomObjectBase items and exposing IndexMap.
 */
namespace ValroTro.Aom.Generic
{
    public interface IAomInternalArray
    {
        void Add(ValroTro.Aom.AomObjectBase theObject);
        IAomMap IndexMap
        {
            get;
        }
    }
}
