/*
 * Holds an ordered, event-raising list of AomObjectBase elements, also exposed to data binding
 * through IBindingList and ITypedList. Most mutating operations validate, raise OnChanging, change
 * m_collection and the optional key index, subscribe or unsubscribe elements, and then raise
 * OnChanged and a ListChanged notification inside a transaction. That transaction commits, undoes
 * on a business-rule violation, or rolls back on any other error. A normal array owns its elements
 * and relays their events upward under an "Item(n)" path, while a view array only holds
 * references. When Indexes has an entry, elements are also keyed uniquely by the m_indexProperty
 * attribute, and NextKey supplies fresh keys for New.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace ValroTro.Aom.Generic
{
    /// <summary>
    /// The explicit interface members below forward to the typed public methods with an as T cast,
    /// so an argument of the wrong type arrives as null. Insert paths then throw
    /// ArgumentNullException, and lookups such as IList.Contains search for null.
    /// </summary>
    [Serializable]
    public class AomArray<T> : AomObjectBase, IAomArray, IAomInternalArray, IBindingList, IList, ICancelAddNew, ITypedList, IEnumerable<T> where T : AomObjectBase
    {
        #region Fields
        /// <summary>
        /// When true, the array does not own its elements: ownership checks, element and child
        /// subscriptions and attribute defaults are all skipped. The same objects can therefore
        /// also sit in an owning array.
        /// </summary>
        public readonly bool IsViewArray;
        /// <summary>
        /// Backing list whose order is the array's order. Clear may replace this instance with a
        /// new list, so a reference to it should not be kept across calls.
        /// </summary>
        protected List<T> m_collection;
        /// <summary>
        /// Map this view array was built from. Clear asks its transaction manager for pinned items,
        /// and AddNew lets it create new elements.
        /// </summary>
        public IAomMap BoundMap;
        /// <summary>
        /// Element created by IBindingList.AddNew that has not yet been ended or cancelled; while
        /// it is set, further AddNew calls return null.
        /// </summary>
        protected object CurrentAddNewObject;
        /// <summary>
        /// Backing delegate for the ListChanged event; every notification site checks it for null
        /// before invoking it.
        /// </summary>
        private ListChangedEventHandler m_bindingListHandler;
        /// <summary>
        /// Starting value for NextKey's integer and string key searches; ResetObjects sets it to 1
        /// and NextKey writes back the key it settled on.
        /// </summary>
        protected ulong NamingServiceCounter;
        /// <summary>
        /// The array counts as indexed whenever this dictionary is non-empty. Every indexed path
        /// then reads the entry stored under m_indexProperty, so both must be set together.
        /// </summary>
        protected Dictionary<string, AomIndex> Indexes;
        /// <summary>
        /// Name of the element attribute used as the unique key. It is also compared with relayed
        /// event paths to detect changes to that key.
        /// </summary>
        protected string m_indexProperty;
        #endregion Fields

        #region Constructors and Destructors
        /// <summary>
        /// Creates an owning array; unlike ManufactureInstance, it does not call Reset.
        /// </summary>
        public AomArray() : this(false)
        {
        }

        /// <summary>
        /// Starts with an empty list and no index, so every index check below passes until an entry
        /// is added to Indexes.
        /// </summary>
        public AomArray(bool isViewArray)
        {
            m_collection = new List<T>();
            Indexes = new Dictionary<string, AomIndex>();
            IsViewArray = isViewArray;
        }
        #endregion Constructors and Destructors

        #region Methods
        /// <summary>
        /// Creates an element for New by reflection, so T must expose a public static method named
        /// ManufactureInstance that can be called with no arguments. Derived arrays can override
        /// this to build elements another way.
        /// </summary>
        protected virtual AomObjectBase ManufactureElementInstance()
        {
            return (AomObjectBase)(typeof(T).GetMethod("ManufactureInstance").Invoke(null, null));
        }

        /// <summary>
        /// Builds an owning array and runs Reset on it before handing it out.
        /// </summary>
        static public AomArray<T> ManufactureInstance()
        {
            AomArray<T> result = new AomArray<T>(false);
            result.Reset();
            return result;
        }

        /// <summary>
        /// View-array variant. RemoveMultiple and RemoveCollection reach it by reflection, passing
        /// true, to build the arrays of removed items without taking ownership of them.
        /// </summary>
        static public AomArray<T> ManufactureInstance(bool isViewArray)
        {
            AomArray<T> result = new AomArray<T>(isViewArray);
            result.Reset();
            return result;
        }

        /// <summary>
        /// Flattens the object graph into one list: the base class adds its own objects first, then
        /// each element is added followed by everything reachable from it.
        /// </summary>
        public override void UnionObjects(List<AomObjectBase> objects)
        {
            base.UnionObjects(objects);
            foreach (T element in m_collection)
            {
                AomObjectBase currentElement = element as AomObjectBase;
                objects.Add(currentElement);
                currentElement.UnionObjects(objects);
            }
        }

        /// <summary>
        /// Removes the given object if it is an element, raising the usual remove events, and
        /// returns it. An object that is not found yields null instead of an exception.
        /// </summary>
        internal override AomObjectBase NullifyObject(AomObjectBase theObject)
        {
            int index = IndexOf(theObject as T);
            if (index == -1)
            {
                return null;
            }
            else
            {
                return Remove(index) as AomObjectBase;
            }
        }

        /// <summary>
        /// Public route to NullifyObject, so callers get null rather than an exception when the
        /// object is absent.
        /// </summary>
        public AomObjectBase Remove(AomObjectBase theObject)
        {
            return NullifyObject(theObject);
        }

        /// <summary>
        /// Attribute defaults are applied only to owning arrays and skipped for view arrays.
        /// </summary>
        protected override void ResetPrimitiveTypes()
        {
            base.ResetPrimitiveTypes();

            if (!IsViewArray)
                GiveAttributesDefaultValue();
        }

        /// <summary>
        /// Empties the list and the key index directly, without OnChanging or OnChanged; bound
        /// lists receive only a Reset notification. NamingServiceCounter returns to 1, so generated
        /// keys start again from 1.
        /// </summary>
        protected override void ResetObjects()
        {
            base.ResetObjects();
            NamingServiceCounter = 1;
            m_collection.Clear();
            if (Indexes.Count > 0)
                Indexes[m_indexProperty].Index.Clear();
            if (m_bindingListHandler != null)
            {
                m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
            }
        }

        /// <summary>
        /// actualIndex reports where the element actually landed. This can differ from the end if
        /// an OnChanging handler remapped the position.
        /// </summary>
        public void Add(T newObject, out int actualIndex)
        {
            _InternalAdd(true, true, newObject, out actualIndex);
        }

        public void Add(T newObject)
        {
            int actualIndex = 0;
            _InternalAdd(true, true, newObject, out actualIndex);
        }

        /// <summary>
        /// Each public operation passes through an _InternalX method to an _InternalXImpl method,
        /// and the public wrappers always pass true for both flags. With fireEvents false,
        /// OnChanging, OnChanged and ListChanged are skipped, but the mutation still happens and
        /// any transaction still begins and commits.
        /// </summary>
        protected void _InternalAdd(bool takeLock, bool fireEvents, T newObject, out int actualIndex)
        {
            _InternalAddImpl(takeLock, fireEvents, newObject, out actualIndex);
        }

        protected void _InternalAddImpl(bool takeLock, bool fireEvents, T newObject, out int actualIndex)
        {
            // Int32.MaxValue is clamped to Count inside the insert, so Add always requests the end
            // of the list.
            _InternalInsertBefore(takeLock, fireEvents, newObject, Int32.MaxValue, out actualIndex);
        }

        public void InsertBefore(T newObject, int index, out int actualIndex)
        {
            _InternalInsertBefore(true, true, newObject, index, out actualIndex);
        }

        public void InsertBefore(T newObject, int index)
        {
            int actualIndex = 0;
            _InternalInsertBefore(true, true, newObject, index, out actualIndex);
        }

        protected void _InternalInsertBefore(bool takeLock, bool fireEvents, T newObject, int index, out int actualIndex)
        {
            _InternalInsertBeforeImpl(takeLock, fireEvents, newObject, index, out actualIndex);
        }

        /// <summary>
        /// Single-element insert shared by Add, InsertBefore, InsertAfter, New and AddNew. The
        /// null, ownership and key checks all run before OnChanging, so a failed check leaves the
        /// array and its listeners untouched.
        /// </summary>
        protected void _InternalInsertBeforeImpl(bool takeLock, bool fireEvents, T newObject, int index, out int actualIndex)
        {
            #region Sanity Checking and so on
            if (newObject == null)
            {
                throw new ArgumentNullException("newObject");
            }
            // If it's a view array then you can add the element without worry because when it goes out of scope
            // the GC will pick it up, if it's a normal array you're responsible for disposing of it once
            // its parent arrays have all been disposed
            if (!IsViewArray)
            {
                // An owning array refuses an element that already has an owner, because
                // SubscribeToElement would make this array its owner as well.
                if (newObject.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
            }
            actualIndex = 0;

            // throws belligerently catchable error if it can't add
            CanAddObject(newObject, true);

            // Normalises the requested position: a negative index becomes Int32.MaxValue, and
            // anything past the end becomes Count. With three elements, both -5 and 99 become 3,
            // which is an append.
            if (index < 0)
            {
                index = Int32.MaxValue;
            }
            if (index > m_collection.Count)
            {
                index = m_collection.Count;
            }

            // The index travels inside the event args so that OnChanging handlers can replace it;
            // the same args object is reused later for OnChanged.
            InsertArgs currentEventArgs = new InsertArgs(this, "", fireEvents, newObject, null, index);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }

            // Get the index back off the currentEventArgs to allow remappings of the index to take effect (like sorting).
            actualIndex = Convert.ToInt32(currentEventArgs.KeyValue.ToString());

            #endregion Sanity Checking and so on

            // The position is read back from KeyValue after OnChanging, so a handler's remapping
            // takes effect. It is clamped again with the same rules, because a handler may supply
            // any integer.
            if (actualIndex < 0)
            {
                actualIndex = Int32.MaxValue;
            }
            if (actualIndex > m_collection.Count)
            {
                actualIndex = m_collection.Count;
            }

            // Insert shifts every later element up one place, so positions held by callers for
            // those elements grow by one.
            m_collection.Insert(actualIndex, newObject);
            if (Indexes.Count > 0)
            {
                // Key clashes were already rejected by CanAddObject before OnChanging, so this
                // step only records the new element's key.
                AddObjectToIndex(newObject);
            }

            // Subscribing makes this array the element's owner and hands it this array's
            // transaction manager; view arrays skip this.
            SubscribeToElement(newObject);

            #region Post processing

            // The transaction opens only after the list has changed, so it brackets just the
            // OnChanged handlers and the ListChanged notification, and commits if they succeed.
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterInsert;
                    OnChanged(this, currentEventArgs);
                    if (m_bindingListHandler != null)
                    {
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemAdded, actualIndex));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                // A business-rule violation thrown by a handler leads to Undo on the manager, and
                // any other exception leads to Rollback. Either way the exception is rethrown;
                // without a manager, the list change simply stays.
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }

            #endregion Post processing
        }

        public void InsertAfter(T newObject, int index, out int actualIndex)
        {
            _InternalInsertAfter(true, true, newObject, index, out actualIndex);
        }

        public void InsertAfter(T newObject, int index)
        {
            int actualIndex = 0;
            _InternalInsertAfter(true, true, newObject, index, out actualIndex);
        }

        protected void _InternalInsertAfter(bool takeLock, bool fireEvents, T newObject, int index, out int actualIndex)
        {
            _InternalInsertAfterImpl(takeLock, fireEvents, newObject, index, out actualIndex);
        }

        /// <summary>
        /// Converts "after" into "before" by adding one, except at Int32.MaxValue where adding
        /// would overflow. A negative index becomes 0 here, so InsertAfter(x, -1) puts x at the
        /// front, while InsertBefore(x, -1) appends it.
        /// </summary>
        protected void _InternalInsertAfterImpl(bool takeLock, bool fireEvents, T newObject, int index, out int actualIndex)
        {
            if (index < Int32.MaxValue)
            {
                index++;
            }
            _InternalInsertBeforeImpl(takeLock, fireEvents, newObject, index, out actualIndex);
        }
            
        public T Remove(int index)
        {
            return _InternalRemove(true, true, index);
        }

        /// <summary>
        /// Removes every matching element in one RemoveMultiple call and returns them in their
        /// former order. When nothing matches, no event is raised and the returned list is empty.
        /// </summary>
        public List<T> Remove(Predicate<T> predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }
            List<T> results = new List<T>();
            Manager transactionManager = TransactionManager;

            string indices = "";
            string comma = "";
            try
            {
                // Builds a comma-separated list of matching positions in ascending order, such as
                // "0,2,5", which RemoveMultiple parses into ranges.
                for (int i = 0; i < m_collection.Count; i++)
                {
                    if (predicate(m_collection[i]))
                    {
                        indices += comma + i.ToString();
                        comma = ",";
                    }
                }

                IAomArray oldItems = null;
                if ((indices != null) && (indices.Length > 0))
                    RemoveMultiple(indices, out oldItems);

                // oldItems is the view array that RemoveMultiple built from the removed elements.
                if (oldItems != null)
                {
                    for (int i = 0; i < oldItems.Count; i++)
                    {
                        results.Add(oldItems.GetAt(i) as T);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return results;
        }

        protected T _InternalRemove(bool takeLock, bool fireEvents, int index)
        {
            return _InternalRemoveImpl(takeLock, fireEvents, index);
        }

        /// <summary>
        /// Removes one element by position. The range check comes first, so a bad index raises no
        /// events.
        /// </summary>
        protected T _InternalRemoveImpl(bool takeLock, bool fireEvents, int index)
        {
            if ((index < 0) || (index >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("ERROR: The 'index' property passed to the Remove method is out of range. ");
            }

            // For an indexed array with a transaction manager, this throws if the element is
            // pinned; otherwise it passes.
            CanRemoveObject(m_collection[index], true);

            RemoveArgs currentEventArgs = new RemoveArgs(this, "", fireEvents, index, m_collection[index] as T);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }

            // The element is captured before RemoveAt so it can still be unindexed, unsubscribed
            // and returned.
            T result = m_collection[index];
            m_collection.RemoveAt(index);
            if (Indexes.Count > 0)
            {
                // The key is computed from the removed element's current attribute value, which
                // must still match the key it was indexed under.
                object newKeyValue = GetIndexPropertyValue(result as T);
                Indexes[m_indexProperty].Index.Remove(newKeyValue.ToString());
            }

            // Freeing ownership clears the element's owner and transaction manager, so it can be
            // added to another owning array.
            UnsubscribeFromElement(result, true);

            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterRemove;
                    OnChanged(this, currentEventArgs);
                    // ItemDeleted carries the position the element held before removal.
                    if (m_bindingListHandler != null)
                    {
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            return result;
        }

        public void Swap(int firstIndex, int secondIndex)
        {
            _InternalSwap(true, true, firstIndex, secondIndex);
        }
        
        protected void _InternalSwap(bool takeLock, bool fireEvents, int firstIndex, int secondIndex)
        {
            _InternalSwapImpl(takeLock, fireEvents, firstIndex, secondIndex);
        }

        /// <summary>
        /// Exchanges two elements in place. The key index needs no update, because both elements
        /// stay in the array under the same keys.
        /// </summary>
        protected void _InternalSwapImpl(bool takeLock, bool fireEvents, int firstIndex, int secondIndex)
        {
            if ((firstIndex < 0) || (firstIndex >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("ERROR: The 'firstIndex' property passed to the Swap method is out of range. ");
            }
            if ((secondIndex < 0) || (secondIndex >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("ERROR: The 'secondIndex' property passed to the Swap method is out of range. ");
            }
            // Swapping a position with itself returns before any event, so listeners see nothing.
            if (firstIndex == secondIndex)
            {
                // do nothing
                return;
            }

            #region Events
            // Both elements are recorded in the args before the exchange, so handlers can see what
            // is moving.
            SwapArgs currentEventArgs = new SwapArgs(this, "", fireEvents, firstIndex, secondIndex, m_collection[firstIndex], m_collection[secondIndex]);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }
            #endregion Events

            T temp = m_collection[firstIndex];
            m_collection[firstIndex] = m_collection[secondIndex];
            m_collection[secondIndex] = temp;

            //both indexes are interchanged to their previous values if the underlying map is changed
            //therefore no need to re-sync the array to the updated index map

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterSwap;
                    OnChanged(this, currentEventArgs);
                    // ItemChanged for the two positions is sent only when OnAfterChanged returns
                    // false.
                    if (!OnAfterChanged(currentEventArgs))
                    {
                        if (m_bindingListHandler != null)
                        {
                            m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, firstIndex));
                        }
                        if (m_bindingListHandler != null)
                        {
                            m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, secondIndex));
                        }
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        public void Clear()
        {
            _InternalClear(true, true);
        }

        protected void _InternalClear(bool takeLock, bool fireEvents)
        {
            _InternalClearImpl(takeLock, fireEvents);
        }

        /// <summary>
        /// Empties the array, except that pinned items stay when the transaction manager reports
        /// any. OldData records exactly the elements taken out, whether that is all of them or only
        /// the unpinned ones.
        /// </summary>
        protected void _InternalClearImpl(bool takeLock, bool fireEvents)
        {
            #region Events
            ClearArgs currentEventArgs = new ClearArgs(this, "", fireEvents);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }
            #endregion Events

            // this is write critical clearing code that unsubscribes the elements from
            // the array (free's the ownership withing the structure) and then clears
            // the actual managed collection.
            //
            // if there are pinned objects in certain circumstances we only want to clear 
            // the array of non pinned items. this is because as everything is still entirely
            // in the unmanaged cache they reference items outside of this array and if we
            // clear them the references will still exist in the unmanagd segments of the 
            // cache hence leaving objects BEHIND (the target obejcts are in the array) 
            // so when attached to the types this array was attached to will never actually 
            // get removed. 

            Dictionary<string, AomObjectBase> pinnedItems = new Dictionary<string, AomObjectBase>();
            // Stays true unless the pinned lookup below returns at least one entry; only then is
            // the per-element pass used.
            bool clearAllItems = true;

            // if this is a view array we need to check for any pinned entries in the map in the linked collection (cache)
            if (IsViewArray)
            {
                // if we have a bound map from which this was created and that bound map has a transaction manager
                if ((BoundMap != null) && ((BoundMap as AomObjectBase).TransactionManager != null))
                {
                    // A view array asks the manager of the map it was built from. Only view arrays
                    // with a bound, managed map can therefore keep pinned items.
                    pinnedItems = (BoundMap as AomObjectBase).TransactionManager.GetPinnedItemsForMap(BoundMap);

                    if (pinnedItems.Count > 0)
                    {
                        clearAllItems = false;
                    }
                }
            }
            else
            {
                // disconnect all needed items
                if ((Indexes.Count > 0) && (TransactionManager != null))
                {
                    // An owning array looks for pinned items only when it is indexed and managed,
                    // and it asks about its own IndexMap.
                    pinnedItems = TransactionManager.GetPinnedItemsForMap(this.IndexMap);

                    if (pinnedItems.Count > 0)
                    {
                        clearAllItems = false;
                    }
                }
            }

            if (clearAllItems)
            {
                // All-items path: every element is released before the list is cleared. For a view
                // array, this call does nothing.
                UnsubscribeFromAllElements();

                // A snapshot of the full contents, taken before the list is cleared, becomes
                // OldData.
                List<T> oldCollection = new List<T>(m_collection.Count);
                // add these objects that will be getting removed from the array
                // so we can put them back in in an undo operation,
                // no need to reset the objects themselves as when we undo
                // we'll get passed each individual remove operation for this collection

                List<T>.Enumerator collectionEnumerator = m_collection.GetEnumerator();
                while (collectionEnumerator.MoveNext())
                {
                    oldCollection.Add(collectionEnumerator.Current);
                }
                currentEventArgs.OldData = oldCollection;
                // Indexed arrays drop all keys at once rather than element by element.
                if (Indexes.Count > 0)
                    Indexes[m_indexProperty].Index.Clear();

                m_collection.Clear();
            }
            else
            {
                // just unsubscribe freom IndierctSubscrivce to elements in the array that already exist because they'll be in the map and the array
                List<T> oldArrayCollection = new List<T>(Math.Max(0, m_collection.Count - pinnedItems.Count));
                // The capacity above uses Math.Max because the pinned map can report more items
                // than this array holds, and a negative list capacity would throw. Pinned elements
                // are collected here in their existing order.
                List<T> stayingArrayCollection = new List<T>(pinnedItems.Count);
                // add these objects that will be getting removed from the array
                // so we can put them back in in an undo operation,
                // no need to reset the objects themselves as when we undo
                // we'll get passed each individual remove operation for this collection

                List<T>.Enumerator collectionEnum = m_collection.GetEnumerator();
                while (collectionEnum.MoveNext())
                {
                    // Each element's own Pinned flag decides whether it stays; the pinnedItems
                    // dictionary only decided whether this pass runs at all.
                    if (!collectionEnum.Current.Pinned)
                    {
                        // the viewArray will have all its elements dereferenced when the view array goes away
                        oldArrayCollection.Add(collectionEnum.Current);
                        // UnsubscribeFromElement already returns early for view arrays, so this
                        // check only avoids the call.
                        if (!IsViewArray)
                        {
                            // removed from arrays only
                            UnsubscribeFromElement(collectionEnum.Current, true);
                        }
                    }
                    else
                    {
                        stayingArrayCollection.Add(collectionEnum.Current);
                    }
                }
                currentEventArgs.OldData = oldArrayCollection;
                // Only the departing elements lose their keys; pinned elements remain indexed.
                if (Indexes.Count > 0)
                    RemoveObjectsFromIndex(oldArrayCollection);

                // then clear the array but replace it with a collection that contains
                // pinned items from the map
                m_collection.Clear();
                // The list instance is replaced rather than refilled, so any earlier reference
                // obtained through the Collection property now points at an empty list.
                m_collection = stayingArrayCollection;
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterClear;
                    OnChanged(this, currentEventArgs);
                    if (m_bindingListHandler != null)
                    {
                        // A single Reset notification covers both clear paths, since some items
                        // may remain.
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }

            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        /// <summary>
        /// Index -1 means append. The element is inserted only when toAdd is true; otherwise it is
        /// returned without being inserted.
        /// </summary>
        public T New(bool toAdd)
        {
            int index = -1;
            return _InternalNew(true, true, index, toAdd, out index);
        }

        /// <summary>
        /// Creates an element but does not insert it; the index 0 passed along is ignored because
        /// toAdd is false.
        /// </summary>
        public T New()
        {
            int actualIndex = 0;
            return _InternalNew(true, true, 0, false, out actualIndex);
        }

        /// <summary>
        /// Creates an element and inserts it at the given position, normalised the same way as
        /// InsertBefore.
        /// </summary>
        public T New(int index)
        {
            int actualIndex = 0;
            return _InternalNew(true, true, index, true, out actualIndex);
        }

        public T New(int index, out int actualIndex)
        {
            return _InternalNew(true, true, index, true, out actualIndex);
        }

        protected T _InternalNew(bool takeLock, bool fireEvents, int index, bool toAdd, out int actualIndex)
        {
            return _InternalNewImpl(takeLock, fireEvents, index, toAdd, out actualIndex);
        }

        /// <summary>
        /// For an indexed array, the new element receives a key from NextKey before insertion.
        /// NextKey only returns values absent from IndexMap, so the clash check in the insert
        /// passes.
        /// </summary>
        protected T _InternalNewImpl(bool takeLock, bool fireEvents, int index, bool toAdd, out int actualIndex)
        {
            actualIndex = 0;
            T result = ManufactureElementInstance() as T;
            if (Indexes.Count > 0)
            {
                object newKeyValue = NextKey();
                result.SetAttributeQuickly(Indexes[m_indexProperty].PropertyName, newKeyValue);
            }
            // When toAdd is false, actualIndex stays 0 even though nothing was inserted.
            if (toAdd)
            {
                _InternalInsertBeforeImpl(takeLock, fireEvents, result, index, out actualIndex);
            }
            return result;
        }

        [Category("Aom Array")]
        public int Count
        {
            get { return m_collection.Count; }
        }

        public T GetAt(int index)
        {
            return _InternalGetAt(true, true, index);
        }

        protected T _InternalGetAt(bool takeLock, bool fireEvents, int index)
        {
            return _InternalGetAtImpl(takeLock, fireEvents, index);
        }

        /// <summary>
        /// Checks the range itself, so callers get an error message naming GetAt rather than the
        /// List exception.
        /// </summary>
        protected T _InternalGetAtImpl(bool takeLock, bool fireEvents, int index)
        {
            if ((index < 0) || (index >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("ERROR: The 'index' property passed to the GetAt method is out of range. ");
            }
            return m_collection[index] as T;
        }

        public T SetAt(int index, T newObject)
        {
            return _InternalSetAt(true, true, index, newObject);
        }

        protected T _InternalSetAt(bool takeLock, bool fireEvents, int index, T newObject)
        {
            return _InternalSetAtImpl(takeLock, fireEvents, index, newObject);
        }

        /// <summary>
        /// Replaces the element at index and returns the one it displaced. For indexed arrays the
        /// key check runs before OnChanging, and the old key is removed before the new one is
        /// stored, so a replacement that keeps the same key works.
        /// </summary>
        protected T _InternalSetAtImpl(bool takeLock, bool fireEvents, int index, T newObject)
        {
            // throw argument out of range exception if range is bad
            if ((index < 0) || (index >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("ERROR: The 'index' property passed to the SetAt method is out of range. ");
            }
            if (newObject == null)
            {
                throw new ArgumentNullException("newObject");
            }
            // If it's a view array then you can add the element without worry because when it goes out of scope
            // the GC will pick it up, if it's a normal array you're responsible for disposing of it once
            // its parent arrays have all been disposed
            if (!IsViewArray)
            {
                if (newObject.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
            }

            // drop the object in at the index peacfully OR we have to reform the index cache and so on
            T oldObject = m_collection[index];

            #region Sanity Checking and so on

            if (Indexes.Count > 0)
            {
                // Upper case is used both for this lookup and for the entries this method writes
                // into the index.
                string sanitizedKeyValue = GetIndexPropertyValue(newObject as T).ToString().ToUpper();
                if (IndexMap.Exists(sanitizedKeyValue))
                {
                    // if the key that is clashing with the object is the old obejct we are just putting this in, allow it
                    // if it isn't then we throw a clashing key exception
                    if ((IndexMap.Item(sanitizedKeyValue) as T) != oldObject)
                    {
                        // A clash with a different element is reported together with the new
                        // element, its key and the element being replaced.
                        List<T> inNewArray = new List<T>();
                        Dictionary<string, AomObjectBase> newKeyValuesInArray = new Dictionary<string, AomObjectBase>();
                        List<T> inOldArray = new List<T>();

                        inNewArray.Add(newObject as T);
                        newKeyValuesInArray[sanitizedKeyValue] = newObject;
                        inOldArray.Add(oldObject as T);

                        throw new AomArrayIndexClashingKeyException("You are trying to call SetItem with an object in an indexed array that has a clashing property", this, inNewArray, newKeyValuesInArray, inOldArray, null);
                    }
                }
                else
                {
                    // we have to check some things BEFORE we hack the object out with something new
                    // is the old object pinned?
                    T removing = m_collection[index] as T;
                    // When the new key is free, the outgoing element must be removable, so a
                    // pinned old element stops the replacement. When the clashing key belongs to
                    // the old element itself, this check is skipped.
                    CanRemoveObject(removing, true);
                }
            }

            // The args carry both the incoming and the outgoing element for OnChanging and
            // OnChanged.
            PutItemArgs currentEventArgs = new PutItemArgs(this, "", fireEvents, index, newObject, m_collection[index]);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }

            #endregion Sanity Checking and so on
            // The outgoing element is released before its slot is overwritten, freeing its owner
            // and transaction manager.
            UnsubscribeFromElement(m_collection[index], true);

            if (Indexes.Count > 0)
            {
                // Moves the index entry: the old element's key is removed, then the new element is
                // stored under its own key, both upper-cased.
                string oldKeyValue = GetIndexPropertyValue(m_collection[index]).ToString().ToUpper();
                Indexes[m_indexProperty].Index.Remove(oldKeyValue);
            }
            m_collection[index] = newObject;
            if (Indexes.Count > 0)
            {
                string newKeyValue = GetIndexPropertyValue(newObject).ToString().ToUpper();
                Indexes[m_indexProperty].Index[newKeyValue] = newObject;
            }
            SubscribeToElement(newObject);

            #region Post processing

            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterPutItem;
                    OnChanged(this, currentEventArgs);

                    if (m_bindingListHandler != null)
                    {
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }

            #endregion Post processing
            return oldObject as T;
        }

        /// <summary>
        /// The indexer goes through GetAt and SetAt, so it has the same range checks, events and
        /// ownership rules.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return GetAt(index);
            }

            set
            {
                SetAt(index, value);
            }
        }

        public void Reorder(string indices, int targetIndex)
        {
            _InternalReorder(true, true, indices, targetIndex);
        }

        protected void _InternalReorder(bool takeLock, bool fireEvents, string indices, int targetIndex)
        {
            _InternalReorderImpl(takeLock, fireEvents, indices, targetIndex);
        }

        /// <summary>
        /// Moves the elements named by indices as one block, keeping their relative order, so they
        /// land in front of the element at targetIndex, or at the end when targetIndex is Count.
        /// Calling Unreorder with the same arguments puts them back.
        /// </summary>
        protected void _InternalReorderImpl(bool takeLock, bool fireEvents, string indices, int targetIndex)
        {
            #region Sanity Checking and so on
            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }
            IndexRangeCollection parsedIndices = new IndexRangeCollection();
            int totalObjectsToReorder = 0;
            int nextIndex = 0;
            int numElements = m_collection.Count;

            // The helper turns the indices string into ranges and a total. The code below assumes
            // the ranges are ascending, and the request is rejected when it names no elements or
            // when nextIndex is not below Count.
            AomArrayHelpers.IndicesToArrayHelper(indices, parsedIndices, out totalObjectsToReorder, out nextIndex);

            // Check the indices are servicable
            if ((totalObjectsToReorder == 0) || (nextIndex >= numElements))
            {
                throw new ArgumentOutOfRangeException("indices", "The indices are out of range or in the wrong order. ");
            }

            // it's alright to go this range to reorder to the end of the collection
            if ((targetIndex < 0) || (targetIndex > numElements))
            {
                // targetIndex may equal Count, which moves the block to the end.
                throw new ArgumentOutOfRangeException("targetIndex", "The targetIndex parameter is out of range. The valid is range is 0..(Count-1).");
            }

            #region Event stuff
            ReorderArgs currentEventArgs = new ReorderArgs(this, "", fireEvents, indices, targetIndex);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }
            #endregion Event stuff

            #endregion Sanity Checking and so on
            // Example with A,B,C,D,E, indices 1 and 3, and targetIndex 5: removing B at 1 and D at
            // 3-1=2 leaves A,C,E and lowers the target to 3. That is at the new end, so B,D are
            // appended, giving A,C,E,B,D. With targetIndex 0, nothing lowers the target and the
            // result is B,D,A,C,E.
            int adjustedTargetIndex = targetIndex;
            int shftIndex = 0;
            List<T> removedibject = new List<T>();
            int p = 0;

            // Although this looks complicated its really a remove/add so old indexes are shuffled around as
            // the objects are added at their new location
            // The main problem was the problem of where the old index for each object is.
            // Notice how the shfitIndex properpty makes its way in here
            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    // shftIndex counts the elements already taken out, so i - shftIndex is where
                    // original position i sits now.
                    removedibject.Add(m_collection[i - shftIndex]);
                    // element that will need to be left behind is revomed
                    m_collection.RemoveAt(i - shftIndex);

                    // Each removal in front of the target moves the target one place to the left.
                    if (i - shftIndex < adjustedTargetIndex)
                        adjustedTargetIndex--;

                    shftIndex++;
                }
            }

            // Redjust the targetIndex ready for the insert operation
            // this is still done like before because its the wrong place by
            // as soon as the first object is removed!
            if (adjustedTargetIndex >= m_collection.Count)
            {
                // stick it on the end of the array
                m_collection.InsertRange(m_collection.Count, removedibject as IEnumerable<T>);
            }
            else
            {
                // we can go back to the good ol algorythm now
                m_collection.InsertRange(adjustedTargetIndex, removedibject as IEnumerable<T>);
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterReorder;
                    OnChanged(this, currentEventArgs);
                    if (m_bindingListHandler != null)
                    {
                        // A reorder can touch many positions, so listeners get one Reset instead
                        // of per-item events.
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        public void Unreorder(string indices, int targetIndex)
        {
            _InternalUnreorder(true, true, indices, targetIndex);
        }

        protected void _InternalUnreorder(bool takeLock, bool fireEvents, string indices, int targetIndex)
        {
            _InternalUnreorderImpl(takeLock, fireEvents, indices, targetIndex);
        }

        /// <summary>
        /// Reverses Reorder: given the same indices and targetIndex, it locates the moved block,
        /// takes it out, and puts each element back at its original position.
        /// </summary>
        protected void _InternalUnreorderImpl(bool takeLock, bool fireEvents, string indices, int targetIndex)
        {
            #region Sanity Checking and so on

            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }

            IndexRangeCollection parsedIndices = new IndexRangeCollection();
            int totalObjectsToUnreorder = 0;
            int numElements = m_collection.Count;
            int nextIndex = 0;

            AomArrayHelpers.IndicesToArrayHelper(indices, parsedIndices, out totalObjectsToUnreorder, out nextIndex);

            // Check the indices are servicable
            if ((totalObjectsToUnreorder == 0) || (nextIndex >= numElements))
            {
                throw new ArgumentOutOfRangeException("indices", "Indices are out of range or in the wrong order. ");
            }

            // it's alright to go this range to reorder to the end of the collection
            if ((targetIndex < 0) || (targetIndex > numElements))
            {
                throw new ArgumentOutOfRangeException("indices", "The TargetIndex parameter is out of range. The valid is range is 0..(Count-1).");
            }

            #region Event Stuff
            UnreorderArgs currentEventArgs = new UnreorderArgs(this, "", fireEvents, indices, targetIndex);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }
            #endregion Event Stuff

            #endregion Sanity Checking and so on

            List<AomObjectBase> removedObjects = new List<AomObjectBase>();
            int adjustedTargetIndex = targetIndex;

            int p = 0;

            // Counts how many moved elements came from before targetIndex; each one lowers the
            // target, matching the adjustment Reorder made while removing.
            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    if (i < targetIndex)
                        adjustedTargetIndex--;
                }
            }

            // Adding the block size turns the block's start into its end. After Reorder produced
            // A,C,E,B,D from indices 1,3 and target 5, the target drops to 3 and then rises to 5,
            // so the block is the two elements before position 5.
            adjustedTargetIndex = adjustedTargetIndex + totalObjectsToUnreorder;

            // we need to establish the target index properly here
            // get a list
            for (int i = 0; i < totalObjectsToUnreorder; i++)
            {
                // The block is read in order, so removedObjects[k] is the element that came from
                // the k-th listed index.
                removedObjects.Add(m_collection[adjustedTargetIndex - totalObjectsToUnreorder + i]);
            }
            m_collection.RemoveRange(adjustedTargetIndex - totalObjectsToUnreorder, totalObjectsToUnreorder);

            // we can go back to the good ol algorythm now

            int shiftIndex = 0;
            p = 0;

            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    // Inserting at the original positions in ascending order restores them:
                    // starting from A,C,E, B goes back to 1 and D to 3, giving A,B,C,D,E.
                    m_collection.Insert(i, (T)removedObjects[shiftIndex]);
                    shiftIndex++;
                }
            }
            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterUnreorder;
                    OnChanged(this, currentEventArgs);
                    if (m_bindingListHandler != null)
                    {
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                    }
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        public void RemoveMultiple(string indices, out IAomArray oldItems)
        {
            _InternalRemoveMultiple(true, true, indices, out oldItems);
        }

        public void RemoveMultiple(string indices)
        {
            IAomArray oldItems = null;
            _InternalRemoveMultiple(true, true, indices, out oldItems);
        }

        protected void _InternalRemoveMultiple(bool takeLock, bool fireEvents, string indices, out IAomArray oldItems)
        {
            _InternalRemoveMultipleImpl(takeLock, fireEvents, indices, out oldItems);
        }

        /// <summary>
        /// Removes the elements named by an indices string and returns them in a view array.
        /// oldItems stays null if any check or handler throws, because it is assigned only at the
        /// very end.
        /// </summary>
        protected void _InternalRemoveMultipleImpl(bool takeLock, bool fireEvents, string indices, out IAomArray oldItems)
        {
            oldItems = null;
            #region Sanity Checking and so on

            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }
            IndexRangeCollection parsedIndices = new IndexRangeCollection();
            int totalObjectsToRemove = 0;
            int numElements = m_collection.Count;
            int nextIndex = 0;

            AomArrayHelpers.IndicesToArrayHelper(indices, parsedIndices, out totalObjectsToRemove, out nextIndex);

            // Check the indices are servicable
            if ((totalObjectsToRemove == 0) || (nextIndex >= numElements))
            {
                throw new ArgumentOutOfRangeException("indices", "The indices are out of range or in the wrong order. ");
            }

            #endregion Sanity Checking

            object[] paramsArray = new object[1];
            paramsArray[0] = true;

            // The collecting array is built by calling a ManufactureInstance overload that takes
            // exactly one bool on the runtime type, passing true. The removed elements are
            // therefore gathered without changing their ownership.
            AomArray<T> badObjects = this.GetType().InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod | BindingFlags.ExactBinding, null, null, paramsArray) as AomArray<T>;

            int p = 0;
            // All elements are gathered in range order before anything is removed, so OnChanging
            // sees the full set.
            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    badObjects.Add(m_collection[i]);
                }
            }

            #region Sanity checking
            // Only indexed, managed arrays check for pinned elements, and a single pinned element
            // aborts the whole removal before any event.
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (T theElement in badObjects)
                {
                    testObjects.Add(theElement);
                }
                CanRemoveObjects(testObjects, true);
            }
            #endregion Sanity Checking

            #region First Event
            RemoveMultipleArgs currentEventArgs = new RemoveMultipleArgs(this, "", fireEvents, indices, badObjects as AomArray<T>);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }
            #endregion Second event

            int shiftIndex = 0;
            p = 0;
            // Positions shift down as elements go, so original index i is found at i - shiftIndex;
            // with indices 1 and 3, the second removal happens at 2.
            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    T removingObject = m_collection[i - shiftIndex];
                    UnsubscribeFromElement(removingObject, true);
                    m_collection.RemoveAt(i - shiftIndex);

                    if (fireEvents && (m_bindingListHandler != null))
                    {
                        // ItemDeleted is sent per element with its current position, so a bound
                        // list can follow each step.
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i - shiftIndex));
                    }

                    shiftIndex++;
                }
            }

            // Keys are removed after the elements leave the list, using their attribute values,
            // which have not changed.
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (T theElement in badObjects)
                {
                    testObjects.Add(theElement);
                }
                RemoveObjectsFromIndex(testObjects);
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                // No ListChanged is sent here, because the per-element ItemDeleted notifications
                // went out during removal.
                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterRemoveMultiple;
                    OnChanged(this, currentEventArgs);
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing

            oldItems = badObjects;
        }

        public void InsertMultiple(string indices, IList newItems)
        {
            _InternalInsertMultiple(true, true, indices, newItems);
        }

        protected void _InternalInsertMultiple(bool takeLock, bool fireEvents, string indices, IList newItems)
        {
            _InternalInsertMultipleImpl(takeLock, fireEvents, indices, newItems);
        }

        /// <summary>
        /// Inserts newItems so that each lands at the matching listed index in the final array, the
        /// reverse of RemoveMultiple. The oldItems returned by RemoveMultiple, with the same
        /// indices, can be passed back in.
        /// </summary>
        protected void _InternalInsertMultipleImpl(bool takeLock, bool fireEvents, string indices, IList newItems)
        {
            #region Sanity Checking and so on
            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }
            if (newItems == null)
            {
                throw new ArgumentNullException("newItems");
            }
            IndexRangeCollection parsedIndices = new IndexRangeCollection();
            int totalObjectsToInsert = 0;
            int nextIndex = 0;

            AomArrayHelpers.IndicesToArrayHelper(indices, parsedIndices, out totalObjectsToInsert, out nextIndex);

            // Check the indices are servicable
            // m_collection.Count = adding 3 items to a range of 1,3,5 will foul up
            if ((totalObjectsToInsert == 0) || (nextIndex >= (newItems.Count + m_collection.Count)))
            {
                throw new ArgumentOutOfRangeException("indices", "The indices are out of range or in the wrong order. ");
            }

            // Each listed index needs exactly one item, and items are matched to indices in order.
            if (totalObjectsToInsert != newItems.Count)
            {
                throw new ArgumentOutOfRangeException("indices", "The indices contain a different number of elements that are in the newItems collection. ");
            }

            #region Sanity checking
            // Indexed arrays check the new keys against each other and against the existing index
            // before any event.
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (Object theObject in newItems)
                {
                    testObjects.Add(theObject as T);
                }

                CanAddObjects(testObjects, true);
            }
            #endregion Sanity checking

            #region Event stuff
            InsertMultipleArgs currentEvenArgs = new InsertMultipleArgs(this, "", fireEvents, indices, newItems);

            if (fireEvents)
            {
                OnChanging(this, currentEvenArgs);
            }
            #endregion Event stuff

            #endregion Sanity Checking and so on

            int counter = 0;
            int p = 0;

            // Ascending inserts put each item straight at its final position. Into A,B,C with
            // indices 1 and 3, X goes to 1 giving A,X,B,C, then Y goes to 3 giving A,X,B,Y,C.
            for (p = 0; p < parsedIndices.Count; p++)
            {
                IndexRange ordr = parsedIndices[p];
                for (int i = ordr.First; i <= (ordr.Last); i++)
                {
                    m_collection.Insert(i, newItems[counter] as T);
                    // Each item is subscribed, which makes this array its owner unless this is a
                    // view array.
                    SubscribeToElement(newItems[counter] as T);

                    if (fireEvents && (m_bindingListHandler != null))
                    {
                        m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemAdded, i));
                    }

                    counter++;
                }
            }

            // Keys are added after all the inserts, since the clash check already ran above.
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (Object theObject in newItems)
                {
                    testObjects.Add(theObject as T);
                }

                AddObjectsToIndex(testObjects);
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEvenArgs.Type = Action.OnAfterInsertMultiple;
                    OnChanged(this, currentEvenArgs);
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        public void InsertCollectionBefore(IList newItems, int index, out int actualIndex)
        {
            _InsertCollectionBefore(true, true, newItems, index, out actualIndex);
        }

        public void InsertCollectionBefore(IList newItems, int index)
        {
            int actualIndex = 0;
            _InsertCollectionBefore(true, true, newItems, index, out actualIndex);
        }

        public void _InsertCollectionBefore(bool takeLock, bool fireEvents, IList newItems, int index, out int actualIndex)
        {
            _InternalInsertCollectionBeforeImpl(takeLock, fireEvents, newItems, index, out actualIndex);
        }

        /// <summary>
        /// Inserts the whole list as a block starting at index, keeping the order of newItems.
        /// Unlike the single insert, handlers cannot remap the position, and actualIndex is simply
        /// the normalised index.
        /// </summary>
        protected void _InternalInsertCollectionBeforeImpl(bool takeLock, bool fireEvents, IList newItems, int index, out int actualIndex)
        {
            #region Sanity Checking and so on
            actualIndex = 0;
            if (newItems == null)
            {
                throw new ArgumentNullException("newItems");
            }
            // An empty list returns with actualIndex 0 and raises nothing.
            if (newItems.Count == 0)
            {
                return;
            }

            if (index < 0)
            {
                index = Int32.MaxValue;
            }
            if (index > m_collection.Count)
            {
                index = m_collection.Count;
            }
            actualIndex = index;

            #region Sanity checking
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (Object theObject in newItems)
                {
                    testObjects.Add(theObject as T);
                }

                CanAddObjects(testObjects, true);
            }
            #endregion Sanity checking
            #endregion Sanity Checking and so on

            InsertCollectionArgs currentEventArgs = new InsertCollectionArgs(this, "", fireEvents, actualIndex, newItems);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }

            // index advances after each insert so the items keep their order: inserting X,Y at 1
            // into A,B gives A,X,B and then A,X,Y,B.
            foreach (T element in newItems)
            {
                m_collection.Insert(index, element);
                SubscribeToElement(element as T);

                if (fireEvents && (m_bindingListHandler != null))
                {
                    m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
                }

                // so the next one goes in after an element that has moved to make space
                index++;
            }

            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                foreach (Object theObject in newItems)
                {
                    testObjects.Add(theObject as T);
                }

                AddObjectsToIndex(testObjects);
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterInsertCollection;
                    OnChanged(this, currentEventArgs);
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }

        public void InsertCollectionAfter(IList newItems, int index)
        {
            int actualIndex = 0;
            _InsertCollectionAfter(true, true, newItems, index, out actualIndex);
        }

        public void _InsertCollectionAfter(bool takeLock, bool fireEvents, IList newItems, int index, out int actualIndex)
        {
            _InternalInsertCollectionAfterImpl(takeLock, fireEvents, newItems, index, out actualIndex);
        }

        /// <summary>
        /// Shifts the index by one, except at Int32.MaxValue to avoid overflow. -1 becomes 0, so
        /// the block goes to the front.
        /// </summary>
        protected void _InternalInsertCollectionAfterImpl(bool takeLock, bool fireEvents, IList newItems, int index, out int actualIndex)
        {
            if (index < Int32.MaxValue)
            {
                index++;
            }
            _InsertCollectionBefore(takeLock, fireEvents, newItems, index, out actualIndex);
        }

        public void AppendCollection(IList newItems)
        {
            _AppendCollection(true, true, newItems);
        }

        public void _AppendCollection(bool takeLock, bool fireEvents, IList newItems)
        {
            _InternalAppendCollectionImpl(takeLock, fireEvents, newItems);
        }

        /// <summary>
        /// Passing -1 to the before-insert normalises it to Count, so the items are appended.
        /// </summary>
        protected void _InternalAppendCollectionImpl(bool takeLock, bool fireEvents, IList newItems)
        {
            int actualIndex = 0;
            _InternalInsertCollectionBeforeImpl(takeLock, fireEvents, newItems, -1, out actualIndex);
        }

        public void RemoveCollection(int firstIndex, int length, out IAomArray oldItems)
        {
            _InternalRemoveCollection(true, true, firstIndex, length, out oldItems);
        }

        public void _InternalRemoveCollection(bool takeLock, bool fireEvents, int firstIndex, int length, out IAomArray oldItems)
        {
            _InternalRemoveCollectionImpl(takeLock, fireEvents, firstIndex, length, out oldItems);
        }

        /// <summary>
        /// Removes length consecutive elements from firstIndex and returns them in a view array.
        /// The end check refuses ranges past Count: with five elements, firstIndex 3 and length 3
        /// is rejected, since 3+3 is 6.
        /// </summary>
        public void _InternalRemoveCollectionImpl(bool takeLock, bool fireEvents, int firstIndex, int length, out IAomArray oldItems)
        {
            #region Sanity Checking and so on
            if (firstIndex >= m_collection.Count)
            {
                throw new ArgumentOutOfRangeException("firstIndex", "The first index you have specified is out of range. ");
            }
            if ((firstIndex + length) > m_collection.Count)
            {
                throw new ArgumentOutOfRangeException("firstIndex", "You have specified too many elements to remove starting at the first index. ");
            }
            #endregion Sanity Checking and so on

            object[] paramsArray = new object[1];
            paramsArray[0] = true;
            oldItems = this.GetType().InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod | BindingFlags.ExactBinding, null, null, paramsArray) as AomArray<T>;

            for (int i = firstIndex; i < (firstIndex + length); i++)
            {
                oldItems.Add(m_collection[i] as T);
            }

            #region Sanity checking
            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                for (int p = 0; p < oldItems.Count; p++)
                {
                    testObjects.Add(oldItems.GetAt(p) as T);
                }

                CanRemoveObjects(testObjects, true);
            }
            #endregion Sanity checking

            RemoveCollectionArgs currentEventArgs = new RemoveCollectionArgs(this, "", fireEvents, firstIndex, oldItems as IList);

            if (fireEvents)
            {
                OnChanging(this, currentEventArgs);
            }

            // Removal always happens at firstIndex, because each RemoveAt moves the next element
            // down. firstIndex 2 with length 3 removes at position 2 three times, taking the
            // originals at 2, 3 and 4.
            for (int i = firstIndex; i < (firstIndex + length); i++)
            {
                UnsubscribeFromElement(m_collection[firstIndex], true);
                m_collection.RemoveAt(firstIndex);
                if (fireEvents && (m_bindingListHandler != null))
                {
                    m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, firstIndex));
                }
            }


            if (Indexes.Count > 0)
            {
                List<T> testObjects = new List<T>();
                for (int p = 0; p < oldItems.Count; p++)
                {
                    testObjects.Add(oldItems.GetAt(p) as T);
                }

                RemoveObjectsFromIndex(testObjects);
            }

            #region Post processing
            Manager transactionManager = TransactionManager;
            try
            {
                if (transactionManager != null)
                {
                    transactionManager.BeginTransaction();
                }

                if (fireEvents)
                {
                    currentEventArgs.Type = Action.OnAfterRemoveCollection;
                    OnChanged(this, currentEventArgs);
                }

                if (transactionManager != null)
                {
                    transactionManager.Commit();
                }
            }
            catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Undo();
                    }
                }
                else
                {
                    if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                }
                throw e;
            }
            #endregion Post processing
        }
            
        /// <summary>
        /// Hooks this array into an element it now holds; it does nothing for view arrays and
        /// otherwise requires an unowned element. UnsubscribeFromElement must undo it by detaching
        /// the same two handlers.
        /// </summary>
        protected void SubscribeToElement(AomObjectBase theObject)
        {
            if (IsViewArray)
            {
                return;
            }

            #region Sanity Checking and so on
            if (theObject == null)
            {
                throw new ArgumentNullException("newObject");
            }
            if (theObject.IsOwned)
            {
                throw new AomObjectAlreadyOwnedException();
            }
            #endregion Sanity Checking and so on

            // Subscribe to all Changing events imbedded in the array
            theObject.Changing += OnGenericBeforeEvent;
            // Changing is routed to OnGenericBeforeEvent and InternalValidating to
            // OnInternalValidatingEvent, which re-raise the element's events from this array.
            theObject.InternalValidating += OnInternalValidatingEvent;

            //Add the Owner of the element(s) to be this parent array 
            theObject.SetOwner(this);

            // propogate all Managers and subscribed call back mechanisms to the newly added element
            theObject.PropagateTransactionManager(m_transactionManager);
        }

        /// <summary>
        /// Detaches the two element handlers. With bFreeOwnership, the element also loses its owner
        /// and transaction manager; every caller in this class passes true.
        /// </summary>
        protected void UnsubscribeFromElement(AomObjectBase theObject, bool bFreeOwnership)
        {
            if (IsViewArray)
            {
                return;
            }

            #region Sanity Checking and so on
            if (theObject == null)
            {
                throw new ArgumentNullException("newObject");
            }
            #endregion Sanity Checking and so on

            // Unsubscribe from the Changing and InternalValidating events of the element
            theObject.Changing -= OnGenericBeforeEvent;
            theObject.InternalValidating -= OnInternalValidatingEvent;

            // Free ownership of the removed element
            if (bFreeOwnership)
            {
                theObject.SetOwner(null);

                // the element forgets the manager as well
                theObject.PropagateTransactionManager(null);
            }
        }

        /// <summary>
        /// Releases every current element but leaves the list itself untouched; Clear empties it
        /// afterwards.
        /// </summary>
        protected void UnsubscribeFromAllElements()
        {
            if (IsViewArray)
            {
                return;
            }

            List<T>.Enumerator collectionEnumerator = m_collection.GetEnumerator();
            while (collectionEnumerator.MoveNext())
            {
                UnsubscribeFromElement(collectionEnumerator.Current, true);
            }
        }

        #region Changing and Changed Event Dispatch handling

        /// <summary>
        /// Relays an element's before-change event: the path is rewritten to start with the
        /// element's position, the sender becomes this array, and the event is raised as this
        /// array's own OnChanging. Events with Propagate false stop here.
        /// </summary>
        protected override void OnGenericBeforeEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            #region Sanity checking
            if (!eventArgs.Propagate)
            {
                return;
            }
            #endregion Sanity checking

            int actualIndex = 0;

            DetermineObjectContext(eventArgs, out actualIndex);

            OnChanging(this, eventArgs);

        }

        /// <summary>
        /// Relays an element's validated change as this array's OnChanged. For a completed property
        /// change, it also tells bound lists that the row at that position changed.
        /// </summary>
        protected override void OnInternalValidatingEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            #region Sanity checking
            if (!eventArgs.Propagate)
            {
                return;
            }
            #endregion Sanity checking

            int actualIndex = 0;
            DetermineObjectContext(eventArgs, out actualIndex);

            OnChanged(this, eventArgs);

            // the Action.OnAfterPropertyChanged will be sent If FireOnAfterChanged is CURRENTLY set to true
            // in the Validation method testing code
            if ((m_bindingListHandler != null) && (eventArgs.Type == Action.OnAfterPropertyChanged))
            {
                m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, actualIndex));
            }
        }

        /// <summary>
        /// Delegates to the four-argument form and discards the index.
        /// </summary>
        protected override void DetermineObjectContext(AomObjectBase sender, string suffix, out string newPath)
        {
            #region Sanity Checking and so on
            int index = 0;
            #endregion Sanity Checking and so on
            DetermineObjectContext(sender, suffix, out newPath, out index);
        }

        /// <summary>
        /// Named child objects are looked up first in m_objectNameMap and get index 0. Otherwise
        /// the element's position gives "Item(n)", and an unknown sender gives "(UNKNOWN)" with
        /// index 0. A suffix follows after a dot, so element 2 with suffix Name becomes
        /// "Item(2).Name".
        /// </summary>
        protected virtual void DetermineObjectContext(AomObjectBase sender, string suffix, out string newPath, out int actualIndex)
        {
            #region Sanity Checking and so on
            if (!m_objectNameMap.TryGetValue(sender, out newPath))
            {
                actualIndex = m_collection.IndexOf((T)sender);
                if (actualIndex == -1)
                {
                    newPath = "(UNKNOWN)";
                    actualIndex = 0;
                }
                else
                {
                    newPath = "Item(" + actualIndex.ToString() + ")";
                }
            }
            #endregion Sanity Checking and so on
            else
            {
                actualIndex = 0;
            }
            if (!String.IsNullOrEmpty(suffix))
            {
                newPath = newPath + "." + suffix;
            }
        }

        /// <summary>
        /// Writes "Item(n)" for an element of this array and nothing when the object is not in the
        /// list.
        /// </summary>
        protected override void DetermineName(AomObjectBase owned, StringBuilder sb)
        {
            int index = m_collection.IndexOf((T)owned);
            if (index != -1)
            {
                sb.Append("Item(");
                sb.Append(index.ToString());
                sb.Append(")");
            }
        }

        /// <summary>
        /// Rewrites the relayed event in place and keeps the key index in step. oldSubName is the
        /// path as the element reported it, so the key checks below apply when that path is exactly
        /// m_indexProperty.
        /// </summary>
        protected virtual void DetermineObjectContext(AomEventArgsBase eventArgs, out int actualIndex)
        {
            actualIndex = 0;
            string newPath = "";
            string oldSubName = eventArgs.Path;
            DetermineObjectContext((AomObjectBase)eventArgs.Sender, oldSubName, out newPath, out actualIndex);
            eventArgs.Path = newPath;
            eventArgs.Sender = this;

            if (Indexes.Count > 0)
            {
                // Reset and ParseXml on an element of an indexed array could change its key
                // without the index being updated, so both are refused while the element is in the
                // array.
                if (eventArgs.Type == Action.OnBeforeReset)
                {
                    throw new AomApplicationException("You tried to Reset an object that is a member of a indexed array. The indexed array is '" + this.GetType().Name + "' and the property being used as the index key is '" + m_indexProperty + "'. You must remove the object from the collection before you can reset it. ");
                }
                if (eventArgs.Type == Action.OnBeforeParseXml)
                {
                    throw new AomApplicationException("You tried to perform a ParseXml operation on an object that is a member of a indexed array collection. The collection class name is '" + this.GetType().Name + "' and the property being used as the key is '" + m_indexProperty + "'. You must remove the object from the collection before you can set its Xml. ");
                }
                // Before the key attribute changes, a new value already held by a different
                // element raises a clash exception; giving an element its own existing key is
                // allowed.
                if ((eventArgs.Type == Action.OnBeforePropertyChanged) && (m_indexProperty.CompareTo(oldSubName) == 0))
                {
                    if (IndexMap.Exists((eventArgs as PropertyArgs).NewData))
                    {
                        T existingObject = IndexMap.Item((eventArgs as PropertyArgs).NewData) as T;
                        if (!eventArgs.Source.Equals(existingObject))
                            throw new AomArrayIndexClashingKeyPropertyChangeException("The '" + m_indexProperty + "' property is used as a key in an indexed array collection and setting it to a value of '" + Convert.ToString((eventArgs as PropertyArgs).NewData) + "' would cause two objects in that collection to have the same key. ", this, existingObject, m_indexProperty, eventArgs as PropertyArgs);
                    }
                }
                else if ((eventArgs.Type == Action.OnAfterPropertyChanged) && (m_indexProperty.CompareTo(oldSubName) == 0))
                {
                    // After the key changes, the index entry moves: it is removed under the old
                    // key string and stored under the new one, both formatted by
                    // GetKeyValueAsString.
                    PropertyArgs finishingPropArgs = eventArgs as PropertyArgs;
                    string oldKeyProperty = Indexes[m_indexProperty].GetKeyValueAsString(finishingPropArgs.OldData);
                    string newKeyProperty = Indexes[m_indexProperty].GetKeyValueAsString(finishingPropArgs.NewData);
                    Indexes[m_indexProperty].Index.Remove(oldKeyProperty);
                    Indexes[m_indexProperty].Index[newKeyProperty] = eventArgs.Source;
                }
            }
        }

        #endregion Changing and Changed Event Dispatch handling

        #region Collection Processing (ColumnnarData on Xml)
        /// <summary>
        /// Replaces the contents with the T items of theCollection, going through Clear and Add so
        /// every step raises events. Items that are not of type T are skipped, and a null
        /// collection leaves the array unchanged.
        /// </summary>
        internal void Populate(IEnumerable theCollection)
        {
            #region Sanity checking
            if (theCollection == null)
            {
                return;
            }
            #endregion Sanity checking
            Clear();

            IEnumerator theEnumerator = theCollection.GetEnumerator();
            while (theEnumerator.MoveNext())
            {
                T currentItem = theEnumerator.Current as T;
                if (currentItem != null)
                {
                    this.Add(currentItem);
                }
            }
        }

        #endregion Collection Processing (ColumnnarData on Xml)

        #region IsNull
        /// <summary>
        /// The array is null only when the base object is null and the list is empty.
        /// </summary>
        public override bool IsNull()
        {
            #region Sanity checking
            if (!base.IsNull())
            {
                return false;
            }
            #endregion Sanity checking
            if (m_collection.Count > 0)
            {
                return false;
            }
            return true;
        }
        #endregion IsNull

        #region GenericListEnumerator
        /// <summary>
        /// Iterates the live list, so changing the array during a foreach makes the List enumerator
        /// throw InvalidOperationException.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            foreach (T item in m_collection)
            {
                yield return item;
            }
        }
        #endregion GenericListEnumerator

        #region IndirectSubscribe to children differently for View arrays

        /// <summary>
        /// View arrays skip child subscriptions, matching the element-level skips in
        /// SubscribeToElement.
        /// </summary>
        protected override void SubscribeToChildObject(String theName, AomObjectBase theObject)
        {
            if (IsViewArray)
            {
                // WE DO NOT NEED TO DO ANYTHING HERE!
                return;
            }
            base.SubscribeToChildObject(theName, theObject);
        }

        protected override void UnsubscribeFromAllChildObjects()
        {
            if (IsViewArray)
            {
                // WE DO NOT NEED TO DO ANYTHING HERE!
                return;
            }
            base.UnsubscribeFromAllChildObjects();
        }

        protected override void UnsubscribeFromChildObject(String theObjectName)
        {
            if (IsViewArray)
            {
                // WE DO NOT NEED TO DO ANYTHING HERE!
                return;
            }
            base.UnsubscribeFromChildObject(theObjectName);
        }

        #endregion IndirectSubscribe to children differently for View arrays

        #region Transaction Manager Propagation and Element Subscribe Shenanigans

        /// <summary>
        /// Switches registration only when the manager actually changes, but always pushes the
        /// manager down to named child objects and elements. An element with no owner is
        /// subscribed, which also sets its owner and manager; owned elements just receive the
        /// manager.
        /// </summary>
        internal override void PropagateTransactionManager(Manager theManager)
        {
            if (m_transactionManager != theManager)
            {
                if (m_transactionManager != null)
                    m_transactionManager.Unregister(this);

                m_transactionManager = theManager;
                if (m_transactionManager != null)
                    m_transactionManager.Register(this);
            }

            foreach (KeyValuePair<string, object> currentObjectEntry in m_objects)
            {
                (currentObjectEntry.Value as AomObjectBase).PropagateTransactionManager(theManager);
            }

            foreach (T currentElement in m_collection)
            {
                if (currentElement.Owner == null)
                {
                    SubscribeToElement(currentElement);
                }
                else
                {
                    currentElement.PropagateTransactionManager(theManager);
                }
            }
        }

        #endregion Transaction Manager Propagation and Element Subscribe Shenanigans

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion IEnumerable

        #region Internals
        /// <summary>
        /// Gives derived types the live list; Clear may swap it for a new instance.
        /// </summary>
        protected List<T> Collection
        {
            get
            {
                return m_collection;
            }
            set
            {
                m_collection = value;
            }
        }

        public int IndexOf(T theObject)
        {
            return m_collection.IndexOf(theObject);
        }
        #endregion Internals

        /// <summary>
        /// Sends ItemChanged for one position to bound lists; the index is range-checked even when
        /// no listener is attached.
        /// </summary>
        public void NotifyUIListeners(int index)
        {
            if ((index < 0) || (index >= m_collection.Count))
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (m_bindingListHandler != null)
            {
                m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }
        #endregion Methods

        #region IList Members
        /// <summary>
        /// Returns Count - 1, which is where Add puts the item unless an OnChanging handler
        /// remapped it.
        /// </summary>
        int IList.Add(object value)
        {
            this.Add(value as T);
            return m_collection.Count - 1;
        }

        void IList.Clear()
        {
            this.Clear();
        }

        bool IList.Contains(object value)
        {
            return m_collection.Contains(value as T);
        }

        int IList.IndexOf(object value)
        {
            return m_collection.IndexOf(value as T);
        }

        void IList.Insert(int index, object value)
        {
            this.InsertBefore(value as T, index);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// A value that is not in the array is silently ignored.
        /// </summary>
        void IList.Remove(object value)
        {
            int itemIndex = m_collection.IndexOf(value as T);
            if (itemIndex == -1)
                return;
            else
                this.Remove(itemIndex);
        }

        void IList.RemoveAt(int index)
        {
            this.Remove(index);
        }

        object IList.this[int index]
        {
            get
            {
                return this.GetAt(index);
            }
            set
            {
                this.SetAt(index, value as T);
            }
        }
        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            (m_collection as ICollection).CopyTo(array, index);
        }

        int ICollection.Count
        {
            get { return m_collection.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// The array itself serves as the synchronisation root.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion

        #region IBindingList

        /// <summary>
        /// OnAddNew lets a subscriber supply the object that AddNew appends; the returned object is
        /// cast to T.
        /// </summary>
        public delegate Object AomOnAddNewDelegate(AomObjectBase sender, AddNewArgs e);
        public event AomOnAddNewDelegate OnAddNew;

        /// <summary>
        /// Only one add-new can be pending: while CurrentAddNewObject is set, AddNew returns null.
        /// The object comes from OnAddNew if subscribed, otherwise from the bound map's New(false),
        /// otherwise from New(-1). All three append it, which CancelNew relies on.
        /// </summary>
        object IBindingList.AddNew()
        {
            if (CurrentAddNewObject != null)
            {
                return null;
            }
            int index;
            if (OnAddNew != null)
            {
                T newObject = OnAddNew(this, new AddNewArgs()) as T;
                this.Add(newObject);
                CurrentAddNewObject = newObject;
                return newObject;
            }
            else
            {
                // if we have a bound map, let it create the new element
                if (BoundMap != null)
                {
                    // The bound map creates the element, and InsertBefore with -1 appends it here.
                    IAomMap mapToUse = BoundMap as IAomMap;
                    if (mapToUse != null)
                    {
                        T newObj = (mapToUse.New(false) as T);
                        InsertBefore(newObj, -1);

                        CurrentAddNewObject = newObj;
                        return newObj;
                    }
                }
            }

            CurrentAddNewObject = New(-1, out index);
            return CurrentAddNewObject as T;
        }

        bool IBindingList.AllowEdit
        {
            get { return true; }
        }

        bool IBindingList.AllowNew
        {
            get { return true; }
        }

        bool IBindingList.AllowRemove
        {
            get { return true; }
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IBindingList.IsSorted
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Stores handlers in m_bindingListHandler, which every notification site invokes.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add { m_bindingListHandler += value; }
            remove { m_bindingListHandler -= value; }
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IBindingList.RemoveSort()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return false; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return false; }
        }

        void IBindingList.AddIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region ICancelAddNew
        /// <summary>
        /// Acts only when itemIndex is the pending object's position. It then removes the last
        /// element, where AddNew placed the object, and clears the pending object.
        /// </summary>
        void ICancelAddNew.CancelNew(int itemIndex)
        {
            if (!IsItemInEdit(itemIndex))
                return;
            if (m_collection.Count > 0)
            {
                this.Remove((m_collection.Count - 1));
            }
            CurrentAddNewObject = null;
        }

        /// <summary>
        /// Confirms the pending object with an ItemChanged for its row and clears it; other indices
        /// are ignored.
        /// </summary>
        void ICancelAddNew.EndNew(int itemIndex)
        {
            if (!IsItemInEdit(itemIndex))
                return;
            if (m_bindingListHandler != null)
            {
                m_bindingListHandler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, itemIndex));
            }
            CurrentAddNewObject = null;
        }

        /// <summary>
        /// True only when an add-new is pending and that object currently sits at itemIndex.
        /// </summary>
        private bool IsItemInEdit(int itemIndex)
        {
            bool result = false;

            if (CurrentAddNewObject != null)
            {
                if (this.IndexOf(CurrentAddNewObject as T) == itemIndex)
                    result = true;
            }

            return result;
        }
        #endregion

        #region IAomArray Members

        /// <summary>
        /// These members forward to the typed public methods, casting object arguments with as T.
        /// </summary>
        IAomMap IAomArray.BoundMap
        {
            get { return BoundMap; }
        }

        void IAomArray.Add(object newObject, out int actualIndex)
        {
            this.Add(newObject as T, out actualIndex);
        }

        void IAomArray.Add(object newObject)
        {
            this.Add(newObject as T);
        }

        void IAomArray.InsertBefore(object newObject, int index, out int actualIndex)
        {
            this.InsertBefore(newObject as T, index, out actualIndex);
        }

        void IAomArray.InsertBefore(object newObject, int index)
        {
            this.InsertBefore(newObject as T, index);
        }

        void IAomArray.InsertAfter(object newObject, int index, out int actualIndex)
        {
            this.InsertAfter(newObject as T, index, out actualIndex);
        }

        void IAomArray.InsertAfter(object newObject, int index)
        {
            this.InsertAfter(newObject as T, index);
        }

        object IAomArray.Remove(int index)
        {
            return this.Remove(index);
        }

        void IAomArray.Swap(int firstIndex, int secondIndex)
        {
            this.Swap(firstIndex, secondIndex);
        }

        void IAomArray.Clear()
        {
            this.Clear();
        }

        object IAomArray.New()
        {
            return this.New();
        }

        object IAomArray.New(int index)
        {
            return this.New(index);
        }

        object IAomArray.New(int index, out int actualIndex)
        {
            return this.New(index, out actualIndex);
        }

        int IAomArray.Count
        {
            get { return this.Count; }
        }

        object IAomArray.GetAt(int index)
        {
            return this.GetAt(index);
        }

        object IAomArray.SetAt(int index, object newObject)
        {
            return this.SetAt(index, newObject as T);
        }

        void IAomArray.Reorder(string indices, int targetIndex)
        {
            this.Reorder(indices, targetIndex);
        }

        void IAomArray.Unreorder(string indices, int targetIndex)
        {
            this.Unreorder(indices, targetIndex);
        }

        void IAomArray.RemoveMultiple(string indices, out IAomArray oldItems)
        {
            this.RemoveMultiple(indices, out oldItems);
        }

        void IAomArray.RemoveMultiple(string indices)
        {
            this.RemoveMultiple(indices);
        }

        void IAomArray.InsertMultiple(string indices, IList newItems)
        {
            this.InsertMultiple(indices, newItems);
        }

        void IAomArray.InsertCollectionBefore(IList newItems, int index, out int actualIndex)
        {
            this.InsertCollectionBefore(newItems, index, out actualIndex);
        }

        void IAomArray.InsertCollectionBefore(IList newItems, int index)
        {
            this.InsertCollectionBefore(newItems, index);
        }

        void IAomArray.InsertCollectionAfter(IList newItems, int index)
        {
            this.InsertCollectionAfter(newItems, index);
        }

        void IAomArray.AppendCollection(IList newItems)
        {
            this.AppendCollection(newItems);
        }

        void IAomArray.RemoveCollection(int firstIndex, int length, out IAomArray oldItems)
        {
            this.RemoveCollection(firstIndex, length, out oldItems);
        }

        bool IAomArray.IsNull
        {
            get { return this.IsNull(); }
        }

        bool IAomArray.IsViewArray
        {
            get { return IsViewArray; }
        }

        void IAomArray.NotifyUIListeners(int index)
        {
            this.NotifyUIListeners(index);
        }

        #endregion

        #region IAomInternalArray Members

        /// <summary>
        /// Lets callers remove with their own fireEvents and takeLock values instead of the
        /// true,true used by the public Remove.
        /// </summary>
        object IAomArray.InternalRemove(bool takeLock, bool fireEvents, int index)
        {
            return _InternalRemove(takeLock, fireEvents, index);
        }

        AomObjectBase IAomArray.Remove(AomObjectBase theObject)
        {
            return Remove(theObject);
        }

        string IAomArray.GetIndexPropertyValue(object theObject)
        {
            return GetIndexPropertyValue(theObject as T);
        }

        object IAomArray.New(bool toAdd)
        {
            return this.New(toAdd);
        }
        #endregion

        #region ITypedList Members

        private PropertyDescriptorCollection GetTypeProperties(Type type)
        {
            return TypeDescriptor.GetProvider(type).GetTypeDescriptor(type).GetProperties();
        }

        /// <summary>
        /// With no accessors, the columns are T's properties. Otherwise the first accessor names a
        /// property of T: a generic IList property yields its element type's properties
        /// (List&lt;Line&gt; gives Line's), any other property yields its own type's, and an
        /// unknown name gives null.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return GetTypeProperties(typeof(T));
            }
            string listName = listAccessors[0].Name;
            PropertyInfo propertyInfo = typeof(T).GetProperty(listName);
            if (propertyInfo != null)
            {
                Type propType = propertyInfo.PropertyType;
                if (typeof(IList).IsAssignableFrom(propType) &&
                    propType.IsGenericType)
                {
                    Type listObjectType = propType.GetGenericArguments()[0];
                    return GetTypeProperties(listObjectType);
                }
                return GetTypeProperties(propType);
            }
            return null;
        }

        /// <summary>
        /// listAccessors is ignored; a T named Order gives "List of Order".
        /// </summary>
        public String GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Format("List of {0}", typeof(T).Name);
        }

        #endregion

        #region ITypedList Members


        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return GetItemProperties(listAccessors);
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return GetListName(listAccessors);
        }

        #endregion

        #region IAomInternalArray Members

        /// <summary>
        /// Appends directly, without checks, events, subscription or index keys.
        /// PropagateTransactionManager later subscribes any element whose Owner is null.
        /// </summary>
        void IAomInternalArray.Add(AomObjectBase theObject)
        {
            if (theObject == null)
            {
                throw new ArgumentNullException("theObject", "You have passed in a null value. ");
            }
            m_collection.Add(theObject as T);
        }


        /// <summary>
        /// Same as the public IndexMap: null when the array is not indexed.
        /// </summary>
        IAomMap IAomInternalArray.IndexMap
        {
            get
            {
                if (Indexes.Count == 0)
                    return null;
                return Indexes[m_indexProperty];
            }
        }

        #endregion IAomInternalArray Members

        #region Index Methods

        /// <summary>
        /// Non-throwing check that returns true for unindexed or unmanaged arrays, where pinning is
        /// not enforced.
        /// </summary>
        public bool CanRemoveObject(T theObject)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            if (TransactionManager == null)
            {
                return true;
            }
            #endregion

            return CanRemoveObject(theObject, false);
        }

        public bool CanRemoveObject(T theObject, bool throwOnPinnedException)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            if (TransactionManager == null)
            {
                return true;
            }
            #endregion

            List<T> objects = new List<T>();
            objects.Add(theObject);
            return CanRemoveObjects(objects, throwOnPinnedException);
        }

        /// <summary>
        /// A single pinned element fails the whole set, either by throwing AomRemovePinnedException
        /// with a resolver from that element's manager or by returning false. Unindexed or
        /// unmanaged arrays always pass.
        /// </summary>
        public bool CanRemoveObjects(List<T> theObjects, bool throwOnPinnedException)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            if (TransactionManager == null)
            {
                return true;
            }
            #endregion

            // pinned and not own by this
            foreach (T currentElement in theObjects)
            {
                if (currentElement.Pinned == true)
                {
                    if (throwOnPinnedException)
                    {
                        throw new AomRemovePinnedException("You cannot remove a pinned item from the array. ", null, currentElement, currentElement.TransactionManager.GetReferenceResolverForMap(this.IndexMap), null);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public bool CanAddObject(T theObject)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            #endregion
            return CanAddObject(theObject, false);
        }

        public bool CanAddObject(T theObject, bool throwOnClashingKey)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            #endregion

            List<T> objects = new List<T>();
            objects.Add(theObject);
            return CanAddObjects(objects, throwOnClashingKey);
        }

        public bool CanAddObjects(List<T> objects)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            #endregion

            return CanAddObjects(objects, false);
        }

        /// <summary>
        /// Runs two passes. The first finds duplicates among the new objects themselves: two
        /// objects keyed "a" make the second a clash. The second finds keys already present in
        /// IndexMap. Either kind throws AomArrayIndexClashingKeyException when throwOnClashingKey
        /// is set, and returns false otherwise.
        /// </summary>
        public bool CanAddObjects(List<T> objects, bool throwOnClashingKey)
        {
            #region Sanity Checking
            if (Indexes.Count == 0)
            {
                return true;
            }
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }
            #endregion Sanity Checking

            Dictionary<string, AomObjectBase> keyValues = new Dictionary<string, AomObjectBase>();
            List<AomObjectBase> clashingKeyValues = new List<AomObjectBase>();

            GetIndexPropertyValues(objects, out keyValues, out clashingKeyValues);

            // Can the objects be added
            if ((clashingKeyValues.Count > 0) & throwOnClashingKey)
            {
                throw new AomArrayIndexClashingKeyException("The elements being added contain clashing keys. ", this, objects, keyValues, clashingKeyValues, null);
            }
            if (clashingKeyValues.Count > 0)
            {
                return false;
            }

            // If the first pass found duplicates the call has already ended, so by here each key
            // maps to exactly one new object.
            foreach (KeyValuePair<string, AomObjectBase> currentInsertValue in keyValues)
            {
                if (this.IndexMap.Exists(currentInsertValue.Key))
                {
                    clashingKeyValues.Add(keyValues[currentInsertValue.Key]);
                }
            }

            if ((clashingKeyValues.Count > 0) & throwOnClashingKey)
            {
                throw new AomArrayIndexClashingKeyException("The elements being added clash with existing Index entries. ", this, objects, keyValues, clashingKeyValues, null);
            }
            if (clashingKeyValues.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes the key string for one object. The dictionary holds exactly one pair, so the
        /// loop returns on its first pass.
        /// </summary>
        public string GetIndexPropertyValue(T theObject)
        {
            if (theObject == null)
            {
                throw new ArgumentNullException("theObject");
            }
            List<T> objects = new List<T>();
            objects.Add(theObject);

            List<AomObjectBase> clashingKeyValues = null;
            Dictionary<string, AomObjectBase> keyValues = null;

            GetIndexPropertyValues(objects, out keyValues, out clashingKeyValues);

            foreach (KeyValuePair<string, AomObjectBase> currentPair in keyValues)
            {
                return currentPair.Key;
			}
            return null;
        }

        /// <summary>
        /// Turns each object's key attribute into a key string in a dictionary made by the index's
        /// CreateDictionaryHelper. The first object with a given key fills keyValues, and later
        /// objects with the same key go to clashingKeyValues. Throws if the array is not indexed.
        /// </summary>
        public void GetIndexPropertyValues(List<T> objects, out Dictionary<string, AomObjectBase> keyValues, out List<AomObjectBase> clashingKeyValues)
        {
            #region Sanity checking
            if (Indexes.Count == 0)
            {
                throw new InvalidOperationException("No index has been set up on this array. ");
            }
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }
            #endregion Sanity checking
            keyValues = Indexes[m_indexProperty].CreateDictionaryHelper();
            clashingKeyValues = new List<AomObjectBase>();

            foreach (T currentObject in objects)
            {
                AomObjectBase theObject = currentObject as AomObjectBase;

                // This returns an agob2 type element value (only supported ones for indices)
                object tempResult = theObject.QueryAttribute(m_indexProperty);
                string result = tempResult.ToString();
                // Time and datetime index types are formatted through AomDateTime rather than
                // ToString, so their keys match the index's text form.
                ValroTro.Aom.Schema.Structures.AomCommonBase currentIndexPropertyDefinition = Indexes[m_indexProperty].IndexDefinition as ValroTro.Aom.Schema.Structures.AomCommonBase;
                // return the agob2 time calue as string
                if (currentIndexPropertyDefinition.Type.CompareTo("time") == 0)
                {
                    result = AomDateTime.WriteTime((DateTime)tempResult);
                }
                // return the agob2 datetime value as string
                else if (currentIndexPropertyDefinition.Type.CompareTo("datetime") == 0)
                {
                    result = AomDateTime.WriteDateTime((DateTime)tempResult);
                }

                // Can we set up an index on this object
                if (keyValues.ContainsKey(result))
                {
                    clashingKeyValues.Add(theObject);
                }
                else
                {
                    keyValues[result] = theObject;
                }
            }
        }

        /// <summary>
        /// Single-object form of AddObjectsToIndex.
        /// </summary>
        internal void AddObjectToIndex(T theObject)
        {
            if (theObject == null)
            {
                throw new ArgumentNullException("theObject");
            }
            List<T> objects = new List<T>();
            objects.Add(theObject);
            AddObjectsToIndex(objects);
        }

        /// <summary>
        /// Adds the objects to the index but does no sanity checks what-so-ever to elements clashing in the index. This
        /// is the responsibility of the caller.
        /// </summary>
        internal void AddObjectsToIndex(List<T> objects)
        {
            #region Sanity checking
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }
            #endregion Sanity checking

            // get the dict of inserted items
            Dictionary<string, AomObjectBase> keyValues = new Dictionary<string, AomObjectBase>();
            List<AomObjectBase> clashingKeyValues = new List<AomObjectBase>();

            GetIndexPropertyValues(objects, out keyValues, out clashingKeyValues);

            // Can the objects be added
            if (clashingKeyValues.Count > 0)
            {
                throw new AomArrayIndexClashingKeyException("The elements being added contain clashing keys. ", this, objects, keyValues, clashingKeyValues, null);
            }

            // Assignment through the indexer overwrites an existing entry with the same key
            // instead of failing.
            foreach (KeyValuePair<string, AomObjectBase> currentInsertValue in keyValues)
            {
                Indexes[m_indexProperty].Index[currentInsertValue.Key] = keyValues[currentInsertValue.Key];
            }
        }

        /// <summary>
        /// Each key is recomputed from the object's current attribute value, so this must run
        /// before that attribute changes.
        /// </summary>
        internal void RemoveObjectsFromIndex(List<T> objects)
        {
            #region Sanity checking
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }
            #endregion Sanity checking

            foreach (T currentObject in objects)
            {
                string currentKeyValue = GetIndexPropertyValue(currentObject);
                Indexes[m_indexProperty].Index.Remove(currentKeyValue);
            }
        }


        /// <summary>
        /// Produces a key not yet in IndexMap, for the index's declared type. Integer kinds probe
        /// from NamingServiceCounter using the type's naming-service Next until a free value
        /// appears, throw when the search wraps back to its start, and store the value found as the
        /// new counter. Unknown types throw NotSupportedException.
        /// </summary>
        public virtual Object NextKey()
        {
            #region Sanity checking
            if (Indexes.Count == 0)
            {
                throw new InvalidOperationException("You cannot call NextKey on a non-indexed array. ");
            }
            #endregion Sanity checking
            string indexType = Indexes[m_indexProperty].IndexDefinition.Type;

            // The guid branch does not consult IndexMap.
            if (indexType == "guid")
            {
                String newGUID = "";
                ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString("*", out newGUID);

                return newGUID;
            }
            else if (indexType == "time")
            {
                // Time keys start at the current time as read by AomDateTime.ReadTime and step
                // forward one millisecond until a free value is found.
                DateTime name = AomDateTime.ReadTime(DateTime.Now);
                while (this.IndexMap.Exists(name))
                {
                    name = AomDateTime.ReadTime(name.AddMilliseconds(1));
                }
                return (object)name;
            }
            else if (indexType == "datetime")
            {
                // Datetime keys start at the current UTC time and step forward one millisecond
                // until a free value is found.
                DateTime name = DateTime.Now.ToUniversalTime();
                while (this.IndexMap.Exists(name))
                {
                    name = name.AddMilliseconds(1);
                }
                return (object)name;
            }
            else if (indexType == "integer8")
            {
                // The counter is truncated to the key type, and start remembers the first
                // candidate so that a full cycle can be detected.
                sbyte name = (sbyte)NamingServiceCounter;
                sbyte start = (sbyte)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceSByte.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                // The counter keeps the returned key itself, so the next call probes that value
                // first and moves on once it is in the index.
                NamingServiceCounter = (ulong)name;
                return (object)name;
            }
            else if (indexType == "uinteger8")
            {
                byte name = (byte)NamingServiceCounter;
                byte start = (byte)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceByte.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = name;
                return (object)name;
            }
            else if (indexType == "integer16")
            {
                System.Int16 name = (System.Int16)NamingServiceCounter;
                System.Int16 start = (System.Int16)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceInt16.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = (ulong)name;
                return (object)name;
            }
            else if (indexType == "uinteger16")
            {
                System.UInt16 name = (System.UInt16)NamingServiceCounter;
                System.UInt16 start = (System.UInt16)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceUInt16.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = name;
                return (object)name;
            }
            else if (indexType == "integer32")
            {
                int name = (Int32)NamingServiceCounter;
                int start = (Int32)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceInt32.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = (ulong)name;
                return (object)name;
            }
            else if (indexType == "uinteger32")
            {
                UInt32 name = (UInt32)NamingServiceCounter;
                UInt32 start = (UInt32)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceUInt32.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = name;
                return (object)name;
            }
            else if (indexType == "integer64")
            {
                System.Int64 name = (Int64)NamingServiceCounter;
                System.Int64 start = (Int64)NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceInt64.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = (ulong)name;
                return (object)name;
            }
            else if (indexType == "uinteger64")
            {
                ulong name = NamingServiceCounter;
                ulong start = NamingServiceCounter;

                while (this.IndexMap.Exists(name))
                {
                    name = ValroTro.Aom.AomMapNamingServiceUInt64.Next(name);
                    if (name == start)
                        throw new InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
                NamingServiceCounter = name;
                return (object)name;
            }
            else if (indexType == "string")
            {
                // String keys fill the * of a pattern with the counter. The schema class can
                // supply namingservicepattern; otherwise "New Item (*)" is used.
                ValroTro.Aom.Schema.Structures.AomClass theClass = AomSchemaDefinition.GetStaticSchema().Classes[AomSchemaClassName];
                string namingServicePattern = "New Item (*)";

                if (theClass.Properties.ContainsKey("namingservicepattern"))
                {
                    namingServicePattern = theClass.Properties["namingservicepattern"];
                }
                string newName = namingServicePattern;
                // With the counter at 1, the first candidate is "New Item (1)". Each name already
                // taken moves on through AomMapNamingServiceString.Next and increments the
                // counter.
                newName = newName.Replace("*", NamingServiceCounter.ToString());
                while (this.IndexMap.Exists(newName))
                {
                    newName = ValroTro.Aom.AomMapNamingServiceString.Next(newName, namingServicePattern);
                    NamingServiceCounter++;
                }
                return newName;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Null for an unindexed array; otherwise the Indexes entry stored under m_indexProperty.
        /// </summary>
        public IAomMap IndexMap
        {
            get
            {
                #region Sanity checking
                if (Indexes.Count == 0)
                    return null;
                #endregion Sanity checking
                return Indexes[m_indexProperty];
            }
        }

        public string IndexProperty
        {
            get { return m_indexProperty; }
        }

        IAomMap IAomArray.IndexMap
        {
            get { return IndexMap; }
        }

        Object IAomArray.NextKey()
        {
            return NextKey();
        }

        string IAomArray.IndexProperty
        {
            get { return IndexProperty; }
        }

        #endregion Index Methods
    }
}
