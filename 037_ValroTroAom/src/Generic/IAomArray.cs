/*
 * Declares a positional collection contract: items are added, inserted before or after an index,
 * removed, swapped, cleared, created, read and replaced by index, with batch forms taking lists or
 * index strings. The overloads with an out actualIndex report the position the implementation
 * settled on. IndexMap and BoundMap expose keyed views beside the positional one.
 */
using ValroTro.Aom.Schema.Structures;
using System.Windows.Forms;

using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.Xml.Serialization;
using System.Collections;
using ValroTro.Aom.Transactions;


namespace ValroTro.Aom.Generic
{
        public interface IAomArray
        {
            string GetIndexPropertyValue(object theObject);

            void Add(object newObject, out int actualIndex);

            void Add(object newObject); 

            void InsertBefore(object newObject, int index, out int actualIndex);

            void InsertBefore(object newObject, int index);

            void InsertAfter(object newObject, int index, out int actualIndex);

            void InsertAfter(object newObject, int index);

            object Remove(int index);

            AomObjectBase Remove(AomObjectBase theObject);
            
            /// <summary>
            /// takeLock and fireEvents let a caller choose whether removal takes the lock and
            /// raises events; the public Remove overloads expose neither choice.
            /// </summary>
            object InternalRemove(bool takeLock, bool fireEvents, int index);

            void Swap(int firstIndex, int secondIndex);

            void Clear();

            object New();

            object New(bool toAdd);

            object New(int index);

            object New(int index, out int actualIndex);

            object GetAt(int index);

            object SetAt(int index, object newObject);

            /// <summary>
            /// Several indices travel as one string, both here and in RemoveMultiple and
            /// InsertMultiple.
            /// </summary>
            void Reorder(string indices, int targetIndex);

            void Unreorder(string indices, int targetIndex);

            /// <summary>
            /// The out overload also returns the removed items as another IAomArray.
            /// </summary>
            void RemoveMultiple(string indices, out IAomArray oldItems);

            void RemoveMultiple(string indices);
            void InsertMultiple(string indices, IList newItems);

            void InsertCollectionBefore(IList newItems, int index, out int actualIndex);

            void InsertCollectionBefore(IList newItems, int index);

            void InsertCollectionAfter(IList newItems, int index);

            void AppendCollection(IList newItems);

            void RemoveCollection(int firstIndex, int length, out IAomArray oldItems);

            void NotifyUIListeners(int index);

            IAomMap IndexMap { get; }

            IAomMap BoundMap { get; }

            bool IsNull { get; }

            bool IsViewArray { get; }

            int Count { get; }
            object NextKey();

            string IndexProperty { get; }
        }

}
