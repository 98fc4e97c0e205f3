/*
 * Keeps owned AomObjectBase elements in a Dictionary keyed by the value of one property of T; the
 * property's name is set through SetKey and is read and written by reflection. Insert, remove and
 * clear raise Changing before they touch the dictionary, then begin a transaction on the
 * TransactionManager, raise Changed and commit. If that fails, a business-rule violation triggers
 * Undo and any other exception triggers Rollback, and the exception is re-thrown. Each element's
 * own change events come back through the map, get paths such as Item("7").Name and are raised
 * again; a change to the key property moves the element to its new key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml;

using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Xml;
using Action = ValroTro.Aom.Events.Action;

namespace ValroTro.Aom.Generic
{
    [Serializable]
    public class AomMap<TKey, T> : AomObjectBase, IAomMap, IAomInternalMap, IEnumerable<T> where T : AomObjectBase
    {
        #region Attributes

            /// <summary>
            /// Name of the public property of T whose value serves as each element's key. It stays
            /// empty until a derived map calls SetKey, and reflection finds no property for an
            /// empty name.
            /// </summary>
            protected String m_key = "";
            /// <summary>
            /// Maps each key to its element. Elements added through the insert paths are owned by
            /// this map and subscribed through SubscribeToElement. InternalClearImpl rebuilds this
            /// dictionary with the same comparer.
            /// </summary>
            protected Dictionary<TKey, T> m_collection = new Dictionary<TKey, T>();
            /// <summary>
            /// Optional array view of the same elements. NullifyObject and IAomInternalMap.Add use
            /// it without checking for null, so it must be set before either of them runs.
            /// </summary>
            protected AomArray<T> m_arrayView = null;

            /// <summary>
            /// Created once for each map and re-pointed by the ArrayView setter;
            /// PropagateTransactionManager also passes the manager on to it.
            /// </summary>
            protected readonly AomArrayViewToMapSychronizationManager<T, TKey> ArraySynchronizationManager;

        #endregion

        #region Constructor / Destructor

            public AomMap()
            {
                ArraySynchronizationManager = new AomArrayViewToMapSychronizationManager<T, TKey>();
            }

            /// <summary>
            /// Replaces the default dictionary from the field initializer so that keys compare with
            /// theComparer. For example, StringComparer.OrdinalIgnoreCase makes "a" and "A" the
            /// same key.
            /// </summary>
            public AomMap(IEqualityComparer<TKey> theComparer)
            {
                m_collection = new Dictionary<TKey, T>(theComparer); 
                ArraySynchronizationManager = new AomArrayViewToMapSychronizationManager<T, TKey>();
            }

        #endregion

        #region Public


            /// <summary>
            /// Returns the property name stored in m_key, not any element's key value.
            /// </summary>
            [Category("Aom Map")]
            public String Key
            {
                get { return m_key; }
            }


            [Browsable(false)]
            public AomArray<T> ArrayView
            {
                get { return m_arrayView; }
                // The synchronization manager is uninitialized while the old view is still in the
                // field, and is initialized with the new view and this map only after the field is
                // replaced.
                set
                {
                    this.ArraySynchronizationManager.Uninitialize();
                    m_arrayView = value;
                    this.ArraySynchronizationManager.Initialize(m_arrayView, this,null);
                }
            }



            [Category("Aom Map")]
            public int Count
            {
                get { return m_collection.Count; }
            }

            /// <summary>
            /// Collects the object graph depth-first. After the base adds its own children, each
            /// element is appended and then its descendants, so every element comes before the
            /// objects it contains.
            /// </summary>
            public override void UnionObjects(List<AomObjectBase> objects)
            {
                base.UnionObjects(objects);
                foreach (KeyValuePair<TKey, T> pair in m_collection)
                {
                    AomObjectBase theElement = pair.Value;
                    objects.Add(theElement);
                    theElement.UnionObjects(objects);
                }
            }

            /// <summary>
            /// Removes through the array view rather than the dictionary. It finds the element's
            /// position in ArrayView and removes that position, and it returns null when the object
            /// is not in the view.
            /// </summary>
            internal override AomObjectBase NullifyObject(AomObjectBase theObject)
            {
                int theIndex = ArrayView.IndexOf(theObject as T);
                if (theIndex == -1)
                {
                    return null;
                }
                return (AomObjectBase)ArrayView.Remove(theIndex);
            }

            public AomObjectBase Remove(AomObjectBase theObject)
            {
                return NullifyObject(theObject);
            }

            /// <summary>
            /// Adds or replaces. An element whose key is already in use displaces the old element,
            /// which is unsubscribed and loses its owner.
            /// </summary>
            public void Add(T newObject)
            {
                InternalInsert(true,true, newObject, false);
            }

            /// <summary>
            /// With throwIfAlreadyExists true, a duplicate key raises AomMapClashingKeyException
            /// before any event fires or anything changes. That check needs fireEvents to be true,
            /// which Add always passes.
            /// </summary>
            public void Add(T newObject, bool throwIfAlreadyExists)
            {
                InternalInsert(true, true, newObject, throwIfAlreadyExists);
            }


            /// <summary>
            /// Derived maps override this to supply the next key. The base version throws, so New()
            /// and New(bool) fail unless it is overridden.
            /// </summary>
            protected virtual TKey NextKey()
            {
                throw new NotSupportedException("NextKey");
            }

            public T New()
            {
                return New(true);
            }

            /// <summary>
            /// With bToAdd true, the key goes through New(TKey), which returns the existing element
            /// if that key is already in use. With false, a fresh element gets the key set but is
            /// neither added nor owned.
            /// </summary>
            public T New(bool bToAdd)
            {

                TKey theKey = NextKey();
                if (bToAdd)
                {
                    return New(theKey);
                }
                else
                {
                    T theElement = (T)ManufactureElementInstance();
                    SetKeyProperty(theElement, theKey);
                    return theElement;
                }


            }


            /// <summary>
            /// Returns the existing element for theValue instead of creating a duplicate. Otherwise
            /// it manufactures a new element, sets its key and inserts it with events.
            /// </summary>
            public T New(TKey theValue)
            {
                return InternalNew(true,true, theValue);
            }


            /// <summary>
            /// A null key throws before the lookup because Dictionary rejects null keys. Otherwise
            /// the result is true when some element holds keyValue under the map's comparer.
            /// </summary>
            public bool Exists(TKey keyValue)
            {
                if (keyValue == null)
                {
                    throw new ArgumentNullException("newObject");
                }

                T theOldObject;

                return (m_collection.TryGetValue(keyValue, out theOldObject));
            }

            /// <summary>
            /// Items that the transaction manager reports as pinned survive the clear;
            /// InternalClearImpl has the details.
            /// </summary>
            public void Clear()
            {
                InternalClear(true, true);
            }

            /// <summary>
            /// Unlike Item, a missing key throws ArgumentException here. The removed element is
            /// returned without an owner.
            /// </summary>
            public T Remove(TKey keyValue)
            {
                return InternalRemove(true,true,keyValue);

            }


            /// <summary>
            /// The item of the given key, as Item returns it: null for a missing key.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("ItemByKey")]
            public T this[TKey keyValue]
            {
                get { return Item(keyValue); }
            }

            /// <summary>
            /// A null key throws ArgumentNullException here instead of reaching the dictionary.
            /// </summary>
            public T Item(TKey keyValue)
            {
                if (keyValue == null)
                {
                    throw new ArgumentNullException("keyValue");
                }

                T theItem=default(T);
                m_collection.TryGetValue(keyValue, out theItem); // no need to check boolean as null is the good value to return here
                return theItem;

            }

            /// <summary>
            /// With fireEvents false, the element is removed without raising Changing or Changed,
            /// but the transaction is still begun and committed.
            /// </summary>
            protected T InternalRemove(bool takeLock, bool fireEvents, TKey keyValue)
            {
                return InternalRemoveImpl(takeLock, fireEvents, keyValue);
            }
            protected T InternalRemoveImpl(bool takeLock, bool fireEvents, TKey keyValue)
            {
                if (keyValue == null)
                {
                    throw new ArgumentNullException("keyValue");
                }

                T theOldObject;
                if (!m_collection.TryGetValue(keyValue, out theOldObject))
                {
                    throw new ArgumentException("The keyValue argument value passed to the Remove method is invalid because it does not exist in the collection. ");
                }

                // The args are built even when events are off. They start as a before-remove
                // event, and the same instance is re-typed as after-remove below.
                RemoveArgs eventArgs = new RemoveArgs(this, "", fireEvents, keyValue, theOldObject);
                if (fireEvents)
                {
                    // Runs before the dictionary changes, so a handler that throws leaves the
                    // element in the map and still owned.
                    OnChanging(this, (AomEventArgsBase)eventArgs);
                }

                // The element leaves the dictionary and gives up its owner and transaction manager
                // before the transaction begins; only the Changed event and the commit run inside
                // the try block.
                m_collection.Remove(keyValue);
                UnsubscribeFromElement(theOldObject, true);

                // Read once; when it is null, no transaction is opened and any failure simply
                // propagates.
                Transactions.Manager theManager = TransactionManager;
            

                try
                {
                    if (null!=theManager)
                    {
                        theManager.BeginTransaction();
                    }

                    if (fireEvents)
                    {
                        // Because the args object is reused, Changed handlers see the same key and
                        // removed object that Changing handlers saw.
                        eventArgs.Type = Action.OnAfterRemove;
                        OnChanged(this, (AomEventArgsBase)eventArgs);
                    }
                    if (null!=theManager)
                    {
                        theManager.Commit();

                    }


                }
                catch (Exception theException)
                {
                    // A business-rule violation thrown during Changed or the commit leads to Undo,
                    // and any other exception leads to Rollback. In both cases the exception is
                    // re-thrown to the caller.
                    if (theException is AomBusinessRuleViolationException)
                    {
                        if (null != theManager)
                        {
                            theManager.Undo();
                        }

                    }
                    else
                    {
                        if (null != theManager)
                        {
                            theManager.Rollback();
                        }

                    }

                    //re-throw what ever you got
                    throw theException;
                }

                return theOldObject;
            }

            /// <summary>
            /// Derived maps call this with the name of the key property. A null name throws here,
            /// but an empty or wrong name is only found out later, when reflection finds no such
            /// property.
            /// </summary>
            protected void SetKey(String key)
            {
                if (key == null)
                {
                    throw new System.ArgumentNullException("key");
                }
                m_key = key;
            }

            /// <summary>
            /// Reads the key through reflection on T's public property named m_key and casts it to
            /// TKey, so a property of another type throws InvalidCastException. For example, with
            /// m_key "Id" and an element whose Id is 7, this returns 7 boxed as an object.
            /// </summary>
            protected virtual Object GetKeyProperty(AomObjectBase o)
            {
                return (TKey)(typeof(T).GetProperty(m_key).GetValue(o, null));
            }

            /// <summary>
            /// Writes the key through reflection, so value must be assignable to the property's
            /// type.
            /// </summary>
            protected virtual void SetKeyProperty(AomObjectBase o, Object value)
            {
                typeof(T).GetProperty(m_key).SetValue(o, value, null);
            }



            protected void InternalInsert(bool takeLock, bool fireEvents, T newObject, Boolean throwIfAlreadyExists)
            {
               

                InternalInsertImpl(takeLock,fireEvents,newObject, throwIfAlreadyExists);

            }

            /// <summary>
            /// Inserts or replaces an element by its own key. It validates the element, fires
            /// Changing, stores and subscribes the new element, and releases any element it
            /// displaces. It then raises Changed inside a transaction.
            /// </summary>
            protected void InternalInsertImpl(bool takeLock, bool fireEvents, T newObject, Boolean throwIfAlreadyExists)
            {


                if (newObject == null)
                {
                    throw new System.ArgumentNullException("newObject");
                }

                // An element can belong to only one owner, so it must be removed from its current
                // owner first.
                if (newObject.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }


                 // The key comes from the element itself, so it must be set before insertion. For
                 // example, a new element whose Id is still null is rejected below.
                 TKey keyValue= (TKey)GetKeyProperty(newObject);
                if (keyValue==null)
                {
                    throw new NullReferenceException("Method: AomMap.Add\r\nThe '" + m_key + 
                        "' property of newObject is null. You need to ensure that all properties on objects that can be used as keys are never be null. "); 

                }

                InsertArgs eventArgs = null;//custom args model for map's insert event

                T theOldObject;
                // theOldObject stays null when the key is free; otherwise it is the element about
                // to be replaced.
                m_collection.TryGetValue(keyValue, out theOldObject);


                if (fireEvents)
                {
                    eventArgs = new InsertArgs(this, "", fireEvents, newObject, theOldObject, keyValue);
                }



                // The clash check runs only when fireEvents is true. With events off, a duplicate
                // key replaces the old element silently even if throwIfAlreadyExists is set.
                if (fireEvents && throwIfAlreadyExists && theOldObject!=null)
                {
                    throw new AomMapClashingKeyException("ERROR: You have tried to assign an object to a map with a key that already exists", eventArgs, this, newObject, keyValue, null);
                }



                if (fireEvents)
                {
                    // Raised before the dictionary changes, so a handler that throws cancels the
                    // insert with nothing modified.
                    OnChanging(this, eventArgs);
                }

                // Assigning through the indexer replaces an existing entry, where Dictionary.Add
                // would throw.
                m_collection[keyValue] = newObject;
                SubscribeToElement(newObject);

                // The displaced element is unsubscribed and its owner and transaction manager are
                // cleared, so it can be added somewhere else.
                if (theOldObject!=null)
                {
                    UnsubscribeFromElement(theOldObject, true);
                }

                Transactions.Manager theManager = TransactionManager;
            

                try
                {
                    if (null!=theManager)
                    {
                        theManager.BeginTransaction();
                    }

                    if (fireEvents)
                    {
                        eventArgs.Type = Action.OnAfterInsert;
                        OnChanged(this, eventArgs);
                    }
                    if (null!=theManager)
                    {
                        theManager.Commit();

                    }


                }
                catch (Exception theException)
                {
                    if (theException is AomBusinessRuleViolationException)
                    {
                        if (null != theManager)
                        {
                            theManager.Undo();
                        }

                    }
                    else
                    {
                        if (null != theManager)
                        {
                            theManager.Rollback();
                        }

                    }

                    //re-throw what ever you got
                    throw theException;
                }




            }



            protected T InternalNew(bool takeLock, bool fireEvents, TKey theValue)
            {
                return InternalNewImpl(takeLock,fireEvents, theValue);
            }

            /// <summary>
            /// Get-or-create. An existing element for theValue is returned without any events.
            /// Otherwise ManufactureElementInstance builds a new element, its key property is set
            /// to theValue, and it is inserted with throwIfAlreadyExists false.
            /// </summary>
            protected T InternalNewImpl(bool takeLock, bool fireEvents, TKey theValue)
            {
                if (theValue == null)
                {
                    throw new ArgumentNullException("theValue");
                }


                T theExistingElement;
                if (m_collection.TryGetValue(theValue, out theExistingElement))
                {
                    return theExistingElement;
                }
                else
                {

                    T theElement = (T)ManufactureElementInstance();
                    SetKeyProperty(theElement, theValue);

                    InternalInsertImpl(takeLock,fireEvents,theElement, false);



                    return theElement;
                }



            }


            protected void InternalClear(bool takeLock, bool fireEvents)
            {
                InternalClearImpl(takeLock, fireEvents);
            }

            /// <summary>
            /// Clears every element except pinned ones. Each element is checked against the
            /// transaction manager's pinned items: pinned elements are kept, and the rest are
            /// unsubscribed and reported in the args' OldData.
            /// </summary>
            protected void InternalClearImpl(bool takeLock, bool fireEvents)
            {
                // Built before Changing so that handlers see a before-clear event; it is re-typed
                // to after-clear later.
                ClearArgs theArgs = new ClearArgs(this, "", fireEvents);

                if (fireEvents)
                {
                    OnChanging(this, theArgs);
                }

                // Without a transaction manager this dictionary stays empty, so every element
                // takes the remove branch below.
                Dictionary<string, AomObjectBase> pinnedItems = new Dictionary<string, AomObjectBase>();
                if (this.TransactionManager != null)
                {
                    pinnedItems = TransactionManager.GetPinnedItemsForMap(this as IAomMap);
                }


                Dictionary<TKey, T> keysToBePinned = new Dictionary<TKey, T>(m_collection.Comparer);
                Dictionary<TKey, T> keysToBeRemoved = new Dictionary<TKey, T>(m_collection.Comparer);

                foreach (KeyValuePair<TKey, T> theKeyName in m_collection)
                {
                    if (pinnedItems.Count > 0)
                    {
                        // Elements are matched with ==, and each element scans every pinned item,
                        // so the cost grows with the number of elements times the number of pinned
                        // items.
                        bool isPinned = false;
                        foreach (KeyValuePair<string, AomObjectBase> aPinnedItem in pinnedItems)
                        {
                            if (theKeyName.Value == aPinnedItem.Value)
                            {
                                isPinned = true;
                                break;
                            }
                        }
                        if (isPinned)
                        {
                            // Pinned elements are keyed again by their QueryAttribute(Key) value
                            // rather than by their old dictionary key, and they stay subscribed
                            // and owned.
                            keysToBePinned[(TKey)theKeyName.Value.QueryAttribute(this.Key)] = theKeyName.Value;
                        }
                        else
                        {
                            keysToBeRemoved[theKeyName.Key] = theKeyName.Value;
                            UnsubscribeFromElement(theKeyName.Value, true);
                        }
                    }
                    else
                    {
                        keysToBeRemoved[theKeyName.Key] = theKeyName.Value;
                        UnsubscribeFromElement(theKeyName.Value, true);
                    }
                }
                // The old dictionary is emptied and the kept elements become the new store. Both
                // new dictionaries were built with the old comparer, so the way keys compare does
                // not change.
                m_collection.Clear();
                m_collection = keysToBePinned;

                // OldData gets its own copy of the removed pairs. For example, keys A, B and C
                // with B pinned leave the map holding B and OldData holding A and C.
                Dictionary<TKey,T> theOldD = new Dictionary<TKey,T>( keysToBeRemoved.Count, keysToBeRemoved.Comparer);
                foreach (KeyValuePair<TKey, T> p in keysToBeRemoved)
                {
                    theOldD.Add(p.Key, p.Value);

                }

                theArgs.OldData = theOldD;	




                Transactions.Manager theManager = TransactionManager;

                try
                {
                    if (null != theManager)
                    {
                        theManager.BeginTransaction();
                    }






                    if (fireEvents)
                    {
                        theArgs.Type = Action.OnAfterClear;
                        OnChanged(this, theArgs);
                    }


                    if (null != theManager)
                    {
                        theManager.Commit();

                    }


                    // Runs only after Changed and the commit succeed; a failure skips it.
                    ResetNamingServiceCounter();



                }
                catch (Exception theException)
                {
                    if (theException is AomBusinessRuleViolationException)
                    {
                        if (null != theManager)
                        {
                            theManager.Undo();
                        }

                    }
                    else
                    {
                        if (null != theManager)
                        {
                            theManager.Rollback();
                        }

                    }

                    //re-throw what ever you got
                    throw theException;
                }



            }

            /// <summary>
            /// Uses the map's current transaction manager; the internal overload lets
            /// IAomInternalMap.Add pass a manager explicitly.
            /// </summary>
            protected void SubscribeToElement(AomObjectBase theObject)
            {
                SubscribeToElement(theObject, this.TransactionManager);
            }

            /// <summary>
            /// Checks ownership first, so an object that is already owned is rejected before any
            /// handler is attached. Only then are the event hooks attached, the owner set and the
            /// manager propagated.
            /// </summary>
            internal void SubscribeToElement(AomObjectBase theObject,ValroTro.Aom.Transactions.Manager manager)
            {
                if (theObject == null)
                {
                    throw new System.ArgumentNullException("theObject");
                }

                if (theObject.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Changing feeds the map's Changing event and InternalValidating feeds its Changed
                // event, through the two handlers below.
                theObject.Changing += new onChangeDelegate(OnGenericBeforeEvent);
                theObject.InternalValidating += new onChangeDelegate(OnInternalValidatingEvent);
                theObject.SetOwner(this);

                theObject.PropagateTransactionManager(manager);
            }

            /// <summary>
            /// Detaching with a newly built delegate works because delegates compare by target and
            /// method. With bFreeOwnership false, only the events are detached and the owner and
            /// manager are kept.
            /// </summary>
            protected void UnsubscribeFromElement(AomObjectBase theObject, bool bFreeOwnership)
            {
                if (theObject == null)
                {
                    throw new System.ArgumentNullException("theObject");
                }
                theObject.Changing -= new onChangeDelegate(OnGenericBeforeEvent);
                theObject.InternalValidating -= new onChangeDelegate(OnInternalValidatingEvent);

                if (bFreeOwnership)
                {

                    theObject.SetOwner(null);
                    theObject.PropagateTransactionManager(null);
                }
            }

            /// <summary>
            /// Detaches and frees every element but leaves them all in the dictionary.
            /// </summary>
            protected void UnsubscribeFromAllElements()
            {
                Dictionary<TKey, T>.Enumerator it = m_collection.GetEnumerator();
                while (it.MoveNext())
                {
                    UnsubscribeFromElement(it.Current.Value, true);
                }

            }

            /// <summary>
            /// DetermineObjectContext rewrites the path and runs the map-only checks before the
            /// Propagate test, so those checks apply even to events that go no further.
            /// </summary>
            protected override void OnGenericBeforeEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
            {
                DetermineObjectContext(eventArgs);
                if (!eventArgs.Propagate) return;
                OnChanging(this, eventArgs);
            }

            /// <summary>
            /// Follows the same order as OnGenericBeforeEvent, so the checks and the key change in
            /// DetermineObjectContext also run before the Propagate test here.
            /// </summary>
            protected override void OnInternalValidatingEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
            {
                DetermineObjectContext(eventArgs);
                if (!eventArgs.Propagate) return;
                OnChanged(this, eventArgs);
            }

            // This is the core implementation of determining the path based on the attribute. 

            //override the determine object context for map path in most cases is item("blah") etc.
            //The owner calls this to construct the path that goes to the owner child.
            //
            //So for example if this is called on a map owned access control type rule.  You will get
            //back "RuleControlTypes.Item("1")" so you need to append something to it in order to
            //reach the object you are interested in from the map's perspective.  Remember that the 
            //map is the owner and has no knowledge of what its outer owner is called.


            protected override void DetermineObjectContext(AomObjectBase sender, String suffix, out String newPath)
            {

                string objectName = string.Empty;
                // Named children of the map itself are tried first; only senders without a field
                // name are treated as elements.
                if (this.m_objectNameMap.TryGetValue(sender, out objectName) == false)
                {
                    // ContainsValue scans every element, and the (T) cast throws
                    // InvalidCastException for a sender of another type.
                    if (!m_collection.ContainsValue((T)sender))
                    {
                        // instead of throwing an exception here it is OK to output (UNKNOWN), as the object
                        // may have been pinned and the map has no knowledge of how things were pinned.
                        objectName = "(UNKNOWN)";
                    }
                    else
                    {
                        // this is a representation of the actual object.  In most cases items can just be appended to
                        // this but in other cases then need to be around parenthesis eg. collection.(item).attribute
                        TKey keyValue = (TKey)this.GetKeyProperty(sender);

                        if (keyValue == null)
                        {
                            throw new NullReferenceException("Method: AomMap.DetermineObjectContext\r\nThe '" + m_key + "' property of the 'sender' object is null. This would only happen if you manually called the methods and did not set up the parameters correctly. ");
                        }

                        // For example, key 42 gives Item("42"), and a suffix of Name then gives
                        // Item("42").Name. The key text goes through
                        // Helpers.EncodeXMLCompatibleString first.
                        objectName = "Item(\"" + Helpers.EncodeXMLCompatibleString(Convert.ToString(keyValue)) + "\")";
                    }
                }


                if (!String.IsNullOrEmpty(suffix))
                {
                    objectName += "." + suffix;
                }
                newPath = objectName;






            }
            /// <summary>
            /// Appends the same Item("key") form that DetermineObjectContext builds, without any
            /// suffix, for an element of this map.
            /// </summary>
            protected override void DetermineName(AomObjectBase owned, StringBuilder sb)
            {
                TKey keyValue = (TKey)this.GetKeyProperty(owned);

                if (keyValue == null)
                {
                    throw new NullReferenceException("Method: AomMap.DetermineObjectContext\r\nThe '" + m_key + "' property of the 'sender' object is null. This would only happen if you manually called the methods and did not set up the parameters correctly. ");
                }

                sb.Append("Item(\"");
                sb.Append(Helpers.EncodeXMLCompatibleString(keyValue.ToString()));

                sb.Append("\")");



            }

            /// <summary>
            /// Rewrites the event so that it appears to come from the map: Path becomes the element
            /// path plus the old path, and Sender becomes this. suffix keeps the path from before
            /// the rewrite, and the key checks below compare that path with m_key.
            /// </summary>
            protected virtual void DetermineObjectContext(AomEventArgsBase eventArgs)
            {



                String path;
                String suffix = eventArgs.Path;
                this.DetermineObjectContext(eventArgs.Sender, suffix, out path);
                eventArgs.Path = path;
                eventArgs.Sender = this;



                //special validation for map's only, you can't reset an items within a map.
                //the reason is becaue it is impossible for the map to re-apply the key value.
                //Although you could run the key as one of the xml attributes, thats bad because
                //it would not give you any property value change interecpt in the map.
                if (eventArgs.Type == Action.OnBeforeReset)
                {
                    throw new AomApplicationException("You tried to Reset an object that is a member of a keyed collection. The keyed collection class name is '" + this.GetType().Name + "' and the property being used as the key is '" + m_key + "'. You must remove the object from the collection before you can reset it. ");
                
                }
                //map's only can't parse because its getting reset and parsed, the map can not change the key value to what is originally was without some trickery. 
                if (eventArgs.Type == Action.OnBeforeParseXml)
                {
                    throw new AomApplicationException("You tried to perform a ParseXml operation on an object that is a member of a keyed collection. The keyed collection class name is '" + this.GetType().Name + "' and the property being used as the key is '" + m_key + "'. You must remove the object from the collection before you can set its Xml. ");
                
                }

                T tempKey;
                // Only a direct change of the key property is checked, meaning suffix equals m_key
                // exactly and not a nested path such as Child.Id. For example, with elements whose
                // Id is 1 and 2, setting the first one's Id to 2 finds the second element and
                // throws, while setting it to 3 passes. A null NewData makes TryGetValue throw
                // ArgumentNullException.
                if (eventArgs.Type == Action.OnBeforePropertyChanged && m_key == suffix && m_collection.TryGetValue((TKey)((PropertyArgs)eventArgs).NewData, out tempKey) && !eventArgs.Source.Equals(tempKey))
                {
                    throw new AomMapClashingKeyException("The '" + m_key + "' property is used as a key in a keyed collection and setting it to a value of '" + Convert.ToString(((PropertyArgs)eventArgs).NewData) + "' would cause two objects in that collection to have the same key. ",
                                                          eventArgs, this, tempKey, Convert.ToString(((PropertyArgs)eventArgs).NewData), null);
                }
                // After the key property changes, the element moves to its new key. For example,
                // changing Id from 1 to 3 removes entry 1 and stores the same element under 3.
                if (eventArgs.Type == Action.OnAfterPropertyChanged && m_key == suffix)
                {
                    m_collection.Remove((TKey)((PropertyArgs)eventArgs).OldData);
                    m_collection[(TKey)((PropertyArgs)eventArgs).NewData] = (T)eventArgs.Source;
                }

            }


            /// <summary>
            /// A map counts as null only when its base state is null and it holds no elements.
            /// </summary>
            public override bool IsNull()
            {
                if (!base.IsNull())
                {
                    return false;
                }

                if (this.m_collection.Count > 0)
                {
                    return false;
                }
                return true;

            }


            /// <summary>
            /// Returns the transaction manager's pinned items keyed by each item's
            /// QueryAttribute(Key) value, using the default comparer. The result is empty when
            /// there is no manager.
            /// </summary>
            public Dictionary<TKey, T> GetPinnedItems()
            {
                Dictionary<TKey, T> thePinnedItems = new Dictionary<TKey, T>();
                if (this.TransactionManager==null)
                {
                    return thePinnedItems;
                }
                Dictionary<string, AomObjectBase> transactionPinnedItems = TransactionManager.GetPinnedItemsForMap(this as IAomMap);
                foreach (KeyValuePair<string, AomObjectBase> aPinnedItem in transactionPinnedItems)
                {
                    thePinnedItems[(TKey)aPinnedItem.Value.QueryAttribute(this.Key)] = aPinnedItem.Value as T; 
                }
                return thePinnedItems;


            }


            /// <summary>
            /// Re-registers only when the manager actually changes, but always passes theManager
            /// down to named children, elements and the array synchronization. Passing null
            /// unregisters this map from its old manager and passes null down.
            /// </summary>
            internal override void PropagateTransactionManager(ValroTro.Aom.Transactions.Manager theManager)
            {
                if (!Object.ReferenceEquals(m_transactionManager, theManager))
                {
                   
                    if (null != m_transactionManager)
                    {
                        m_transactionManager.Unregister(this);
                    }

                    m_transactionManager = theManager;


                    if (null != m_transactionManager)
                    {
                        m_transactionManager.Register(this);
                    }
                }

                // propagate the transaction manager to all child objects
                foreach (KeyValuePair<String, Object> fieldName in m_objects)
                {
                    (fieldName.Value as AomObjectBase).PropagateTransactionManager(theManager);
                }

                // perform this just for the map elements
                foreach (KeyValuePair<TKey,T> kvp in m_collection)
                {
                    kvp.Value.PropagateTransactionManager(theManager);
                }
                if (null!=this.ArraySynchronizationManager)
                {
                    this.ArraySynchronizationManager.PropagateTransactionManager(theManager);
                }
            }


            /// <summary>
            /// Swapping the dictionary here does not subscribe, unsubscribe or change the owner of
            /// any element.
            /// </summary>
            protected Dictionary<TKey, T> Collection
            {
                get { return m_collection; }
                set { m_collection = value; }
            }

        #endregion

        #region IEnumerable<T> Members

            /// <summary>
            /// Yields values lazily in dictionary order. Changing the map while enumerating makes
            /// the dictionary enumerator throw InvalidOperationException.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                foreach (KeyValuePair<TKey, T> pair in m_collection)
                {
                    yield return pair.Value;
                }

            }

            #endregion

        #region IEnumerable Members

            IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                foreach (KeyValuePair<TKey, T> pair in m_collection)
                {
                    yield return pair.Value;
                }
            }

        #endregion

        #region Protected methods

            // this method can be overidden to reset a counter in the naming service for container objects
            // this method is called that calls m_collection.Clear()
            protected virtual void ResetNamingServiceCounter()
            {

            }

            

            /// <summary>
            /// Requires T to declare a public static parameterless ManufactureInstance method.
            /// Without one, GetMethod returns null and the call fails.
            /// </summary>
            protected virtual AomObjectBase ManufactureElementInstance()
            {
                return (AomObjectBase) (typeof(T).GetMethod("ManufactureInstance").Invoke(null, null));
            }

            protected override void ResetPrimitiveTypes()
            {
                base.ResetPrimitiveTypes();
                GiveAttributesDefaultValue();
            }

            /// <summary>
            /// Empties the dictionary directly, with no Changing or Changed events and without
            /// unsubscribing or releasing the elements. It then clears the array view and resets
            /// the naming counter.
            /// </summary>
            protected override void ResetObjects()
            {
                base.ResetObjects();
                m_collection.Clear();
                if (m_arrayView != null)
                {
                    m_arrayView.Clear();
                }
                ResetNamingServiceCounter();
            }
        #endregion 


            #region IAomMap Members

            /// <summary>
            /// The as-cast turns both null and an object of the wrong type into the same
            /// ArgumentException.
            /// </summary>
            void IAomMap.Add(object theObject)
            {
                T theElement = theObject as T;
                if (theElement == null)
                {
                    throw new ArgumentException("Wrong type of object passed, or null. ", "theObject");
                }
                Add(theElement);
            }

            /// <summary>
            /// Non-generic callers must pass a TKey; a key of another type throws
            /// InvalidCastException.
            /// </summary>
            object IAomMap.Remove(object theKey)
            {
                return Remove((TKey)theKey);
            }

            bool IAomMap.Exists(object theKey)
            {
                return Exists((TKey)theKey);
            }

            string IAomMap.Key
            {
                get { return m_key; }
            }

            AomObjectBase IAomMap.Item(object theKey)
            {
                return Item((TKey)theKey);
            }

            AomObjectBase IAomMap.ArrayView
            {
                get { return ArrayView; }
            }

            AomObjectBase IAomMap.New(bool bToAdd)
            {
                return New(bToAdd);
            }

            int IAomMap.Count
            {
                get { return Count; }
            }

            AomObjectBase IAomMap.Remove(AomObjectBase theObject)
            {
                return Remove(theObject);
            }

            void IAomMap.Clear()
            {
                Clear();
            }

            #endregion

            #region IAomInternalMap Members

            /// <summary>
            /// Adds without events or a transaction. Unlike Add, a duplicate key throws
            /// ArgumentException instead of replacing the old element, and the element is also
            /// added to ArrayView, which must be set.
            /// </summary>
            void IAomInternalMap.Add(AomObjectBase newObject, Transactions.Manager manager)
            {
                if (newObject == null)
                {
                    throw new System.ArgumentNullException("newObject");
                }

                if (newObject.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }



                Object keyValue = this.GetKeyProperty(newObject);

                if (keyValue == null)
                {
                    throw new NullReferenceException("Method: AomMap.Add\r\nThe '" + m_key +
                        "' property of newObject is null. You need to ensure that all properties on objects that can be used as keys are never be null. ");

                }

                T currentobject;
                m_collection.TryGetValue((TKey)keyValue, out currentobject);


                if (currentobject != null)
                {
                    throw new ArgumentException("An object with this key already exists. ", "newObject");
                }


                // Stores the element in the dictionary, then in the array view, then subscribes to
                // it with the manager passed in rather than this map's own.
                m_collection[(TKey)keyValue] = newObject as T;
                ((IAomInternalArray)this.ArrayView).Add(newObject);
                SubscribeToElement(newObject, manager);

            }

            #endregion
        }
    }
