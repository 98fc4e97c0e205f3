using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Reflection;


using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.MacroGeneration;
using ValroTro.Aom.MacroGeneration.Commands.Units;
using ValroTro.Aom.MacroGeneration.Commands.Transactions;

namespace ValroTro.Aom.Transactions
{
	[Serializable]
	public class Manager
		: AomObject
	{
		#region Fields

		protected Dictionary<string, ArrayPinnedItemRecord> SemiPinnedArrayItems;
		public bool ExtremeDebugging;
		public bool ExtremeIntegrityChecking;
		public string RootObjectName;
		protected Records m_undoTransactionHistory;
		protected Records m_redoTransactionHistory;
		protected Record CurrentTransaction;
		protected Stack<Record> NestedTransactionStack;
		protected Definition SchemaDefinition;
		protected ReferenceResolvers ReferenceResolvers;
		protected OperationalState m_operationalState;
		protected Dictionary<AomObjectBase, Dictionary<AomObjectBase, string>> OneToManyReferences;
		protected Dictionary<AomObjectBase, Dictionary<AomObjectBase, string>> ManyToOneReferences;
		protected ManagedObjects ObjectBag;
		protected bool m_isInRollback;
		protected bool m_isInRedo;
		protected AomObjectBase m_rootObject;
		protected Dictionary<string, onExecuteBusinessLogic> BusinessLogicFunctions;
		protected Dictionary<string, onPrecommitting> PrecommittingFunctions;
		protected Dictionary<string, InternalValidatedRecord> InternalValidatedRecords;
		protected int PrecommittingCallbackCount;
		protected int PropagatingDeleteCount;
		protected bool IsInRenameOperation;
		protected object MacroContext;

		#endregion

		#region Constructor(s)

		public Manager()
		{
			RootObjectName = "Configuration";

			m_undoTransactionHistory = new Records();
			m_redoTransactionHistory = new Records();
			m_isInRollback = false;
			ObjectBag = new ManagedObjects();
			ReferenceResolvers = new ReferenceResolvers();
			OneToManyReferences = new Dictionary<AomObjectBase, Dictionary<AomObjectBase, string>>();
			ManyToOneReferences = new Dictionary<AomObjectBase, Dictionary<AomObjectBase, string>>();
			NestedTransactionStack = new Stack<Record>();
			BusinessLogicFunctions = new Dictionary<string, onExecuteBusinessLogic>();
			SemiPinnedArrayItems = new Dictionary<string, ArrayPinnedItemRecord>(StringComparer.InvariantCultureIgnoreCase);
			PrecommittingFunctions = new Dictionary<string, onPrecommitting>();
			InternalValidatedRecords = new Dictionary<string, InternalValidatedRecord>(StringComparer.InvariantCultureIgnoreCase);
			PrecommittingCallbackCount = 0;
		}

		#endregion

		#region Event Definitions

		[field: NonSerialized]
		public event onTranslateUndoRedoDescriptionDelegate TranslateUndoRedoDescription;

		[field: NonSerialized]
		public event onResumedSuspended Suspending;

		[field: NonSerialized]
		public event onResumedSuspended Suspended;

		[field: NonSerialized]
		public event onResumedSuspended Resuming;

		[field: NonSerialized]
		public event onResumedSuspended Resumed;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate Committing;

		[field: NonSerialized]
		public event onRegistryNotification RegistrationNotification;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate Committed;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate RollingBack;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate RolledBack;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate Redoing;

		[field: NonSerialized]
		public event onTransactionHistoryModificationDelegate Redone;

		[field: NonSerialized]
		public event onValidatedDelegate Validated;

		[field: NonSerialized]
		public event onCustomEventDelegate CustomRollback;

		[field: NonSerialized]
		public event onCustomEventDelegate CustomRedo;

		[field: NonSerialized]
		public event onPerformedBusinessLogicDelegate PerformedBusinessLogic;

		[field: NonSerialized]
		public event onFatalError FatalError;

		#endregion

		#region Public Transaction Wrappers

		/// <summary>
		/// Initializes the Manager object with no pre-committing handlers and no semi-pinned array items.
		/// </summary>
		public void Initialize(string rootObjectName, AomObjectBase rootObject, Dictionary<string, onExecuteBusinessLogic> businessLogicHandlers, ReferenceResolvers referenceResolvers)
		{
			Initialize(rootObjectName, rootObject, businessLogicHandlers, referenceResolvers, null, null);
		}

		/// <summary>
		/// Initializes the Manager object and pre-fill it with initial data. 
		/// </summary>
		/// <param name="rootObjectName">The name to assign to the root object</param>
		/// <param name="rootObject">The actual root object</param>
		/// <param name="businessLogicHandlers">The table of handlers and their paths</param>
		/// <param name="referenceResolvers">The reference resolvers for the root object</param>
		/// <param name="preCommittingHandlers">The handlers to call before a transaction is committed</param>
		/// <param name="semiPinnedArrayItems">A table of semi-pinned array items. </param>
		public void Initialize(string rootObjectName, AomObjectBase rootObject, Dictionary<string, onExecuteBusinessLogic> businessLogicHandlers, ReferenceResolvers referenceResolvers, Dictionary<string, onPrecommitting> preCommittingHandlers, List<ArrayPinnedItemRecord> semiPinnedArrayItems)
		{
			if (rootObjectName == null)	
				throw new ArgumentNullException("rootObjectName");

			if (rootObject == null)	
				throw new ArgumentNullException("rootObject");

			if (businessLogicHandlers == null) 
				throw new ArgumentNullException("businessLogicHandlers");

			// the previous values must be overtyped by these values, ensure we start from scratch
			Uninitialize();

			OperationalState = OperationalState.Initializing;

			ReferenceResolvers = referenceResolvers;

			if (ReferenceResolvers == null)
				ReferenceResolvers = new ReferenceResolvers();

			// store the business rule events
			foreach (KeyValuePair<string, onExecuteBusinessLogic> kvp in businessLogicHandlers)
				RegisterBusinessLogicHandler(kvp.Key, kvp.Value);

			// store the preCommitting events
			if (preCommittingHandlers != null)
				foreach (KeyValuePair<string, onPrecommitting> kvp in preCommittingHandlers)
					RegisterPrecommittingHandler(kvp.Key, kvp.Value);

			if (semiPinnedArrayItems != null)
				foreach (ArrayPinnedItemRecord item in semiPinnedArrayItems)
					AddSemiPinnedArrayItem(item);

			// save the root object name
			RootObjectName = rootObjectName;
							
			// set the root object
			 _RootObject = rootObject;

			// fill in the missing collection key for all collection reference resolvers
			foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
			{
				ReferenceResolverBase rrBase = kvp.Value;
				if (rrBase.ReferenceResolverType == ReferenceResolverType.Collection)
				{
					ReferenceResolverCollection rrCollection = rrBase as ReferenceResolverCollection;
					if (rrCollection != null)
					{
						AomObjectBase theObject = AomWalker.GetObjectAtPath(rrCollection.Path, rootObject, true);
						if (theObject != null)
						{
							IAomMap theAomMap = theObject as IAomMap;
							if (theAomMap == null)
								theAomMap = (theObject as IAomInternalArray).IndexMap;

							if (theAomMap != null)
								rrCollection.Key = theAomMap.Key;
						}
					}
				}
			}

			OperationalState = OperationalState.Ready;
		}

		/// <summary>
		/// Uninitializes the Manager.
		/// </summary>
		public void Uninitialize()
		{
			if (RootObjectName != null)
				UnsubscribeFromChildObject(RootObjectName);

			m_undoTransactionHistory.Clear();
	
			m_isInRollback = false;

			ObjectBag.Clear();
			ReferenceResolvers.Clear();
			OneToManyReferences.Clear();
			ManyToOneReferences.Clear();
			NestedTransactionStack.Clear();
			BusinessLogicFunctions.Clear();
			ReferenceResolvers.Clear();
			PrecommittingFunctions.Clear();
			SemiPinnedArrayItems.Clear();
			m_rootObject = null;

			OperationalState = OperationalState.None;
		}

		/// <summary>
		/// Gets a value indicating whether this instance can modify.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance can modify; otherwise, <c>false</c>.
		/// </value>
		public bool CanModify
		{
			get
			{
				switch (this.OperationalState)
				{
					case OperationalState.Committing:
					case OperationalState.Committed:
					case OperationalState.RollingBack:
					case OperationalState.RolledBack:
					case OperationalState.PerformingBusinessLogicChecks:
					case OperationalState.PerformedBusinessLogicChecks:
					case OperationalState.Validated:
					case OperationalState.CallingInternalValidated:
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// a event that is called for adding and removed (generic)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		protected override void OnGenericBeforeEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
		{
			if (eventArgs != null)
				eventArgs.IsPrecomittingEvent = (PrecommittingCallbackCount > 0);

			if(eventArgs.Type == Events.Action.OnBeforeReset)
			{
				throw new InvalidOperationException("ERROR: You cannot call Reset on an object that is bound to a Transaction Manager. ");
			}

			if (!CanModify)
			{
				throw new InvalidOperationException("ERROR: TransactionManager cannot be modified when it is in this state: " + OperationalState.ToString());
			}
					
			if (eventArgs.Type == Events.Action.OnBeforePropertyChanged ||
				eventArgs.Type == Events.Action.OnBeforeRemove)
			{
				if (eventArgs.Type == Events.Action.OnBeforePropertyChanged)
				{
					// if it is a collection, check to see if we are trying to rename a pinned item
					PropertyArgs propertyArgs = (PropertyArgs) eventArgs;

					foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
					{
						if (kvp.Value.ReferenceResolverType == ReferenceResolverType.Collection)
						{
							ReferenceResolverCollection rrCollection = kvp.Value as ReferenceResolverCollection;

							if (rrCollection != null)
							{
								// is the key the same?
								List<string> result = null;

								AomPathParser.SplitPath(propertyArgs.Path, out result);

								if (result.Count > 0 && result[result.Count - 1].CompareTo(rrCollection.Key) == 0)
								{
									// they match. now go through the pinned items. 
									// the path must match AND the key must match the new value, then throw an exception. 
									foreach (KeyValuePair<string, AomObjectBase> kvp2 in rrCollection.PinnedItemDictionary)
									{
										string pinnedItemPath = (rrCollection.Path + ".Item(\"" + ValroTro.Aom.Xml.Helpers.EncodeXMLCompatibleString(kvp2.Key) + "\")." + rrCollection.Key).ToUpper();

										IAomArray theArray = propertyArgs.Source.Owner as IAomArray;

										IAomInternalArray theInternalArray = theArray as IAomInternalArray;

										IAomMap theAomMap = null;

										if (theArray != null)
										{
											theAomMap = theInternalArray.IndexMap;
										}

										if (theAomMap != null)
										{
											pinnedItemPath = rrCollection.Path + ".Item(" + ((IList) theArray).IndexOf(theAomMap.Item(kvp2.Key)).ToString() + ")" + "." + rrCollection.Key;
											pinnedItemPath = pinnedItemPath.ToUpper();
										}

										string eventPath = (RootObjectName + "." + propertyArgs.Path).ToUpper();

										if (pinnedItemPath.CompareTo(eventPath) == 0)
										{
											// we are trying to rename the collection key

											// so get the collection key to make sure we are just trying to rename to the same as what it already is. 
											string currentValue = propertyArgs.Source.AomSchemaDefinition.GetAttributeValueAsString(propertyArgs.Source, result[result.Count - 1], propertyArgs.NewData);

											string pinnedItemKeyValue = kvp2.Key.ToUpper();

											if (currentValue.CompareTo(pinnedItemKeyValue) != 0)
											{
												// we are trying to rename a pinned item. THROW THIS!!!
												// get the root collection and the specific collection in the exception. 
												// the root collection
												ReferenceResolverCollection rootRRCollection = null;
												AomObjectBase owner = propertyArgs.Source;
												if (owner != null && owner.Owner != null)
													if (owner.TransactionManager != null)
													{
														IAomMap theMap = owner.Owner as IAomMap;
														if (theAomMap != null && theMap == null)
															theMap = theAomMap;

														if (theMap != null)
															rootRRCollection = owner.TransactionManager.GetReferenceResolverForMap(theMap);
													}

												throw new AomRenamePinnedException("You are trying to rename a Pinned Item. Pinned Items cannot be renamed. ", eventArgs, owner, rootRRCollection, null);
											}
										}
									}
								}
							}

						}

					}
				}
				else if (eventArgs.Type == Events.Action.OnBeforeRemove)
				{
					// if it is a collection, check to see if we are trying to remove a pinned item
					RemoveArgs removeArgs = (RemoveArgs)eventArgs;

					foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
					{
						if (kvp.Value.ReferenceResolverType == ReferenceResolverType.Collection)
						{
							ReferenceResolverCollection rrCollection = kvp.Value as ReferenceResolverCollection;

							if (rrCollection != null)
							{
								if (rrCollection.Path.CompareTo(RootObjectName + "." + eventArgs.Path) == 0)
								{
									// go through the pinned items. 
									// the path must match then we check the key.
									foreach (KeyValuePair<string, AomObjectBase> kvp2 in rrCollection.PinnedItemDictionary)
									{
										string keyAsPath = kvp2.Key.ToUpper();
										string keyAsString = removeArgs.KeyValue.ToString().ToUpper();

										IAomArray theArray = removeArgs.Source as IAomArray;

										IAomInternalArray theInternalArray = theArray as IAomInternalArray;

										IAomMap theAomMap = null;

										if (theArray != null)
										{
											theAomMap = theInternalArray.IndexMap;
											keyAsString = (theArray.GetIndexPropertyValue(theArray.GetAt((int)removeArgs.KeyValue))).ToUpper();
										}

										if (keyAsPath.CompareTo(keyAsString) == 0)
										{
											// we are trying to remove the key

											// throw this

											// get the root collection and the specific collection in the exception. 
											// the root collection
											ReferenceResolverCollection rootRRCollection = null;
											AomObjectBase owner = removeArgs.OldData as AomObjectBase ;
											if (owner != null && owner.Owner != null)
												if (owner.TransactionManager != null)
												{
													IAomMap theMap = owner.Owner as IAomMap;
													if (theAomMap != null && theMap == null)
														theMap = theAomMap;

													if (theMap != null)
											rootRRCollection = owner.TransactionManager.GetReferenceResolverForMap(theMap);
												}

											throw new AomRemovePinnedException("You are trying to remove an item in a collection that is pinned. Pinned Items cannot be removed. ", eventArgs, owner, rootRRCollection, null);
										}
									}
								}
							}

						}

					}
				}
			}

			base.OnGenericBeforeEvent(sender, eventArgs);
		}

		/// <summary>
		/// a event that is called when the values are determined
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		protected override void OnInternalValidatingEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
		{
			if (eventArgs != null)
			{
				eventArgs.IsPrecomittingEvent = (PrecommittingCallbackCount > 0);
				eventArgs.IsPropagatingDeleteEvent = (PropagatingDeleteCount > 0);
				eventArgs.IsPropagatingRenameEvent = IsInRenameOperation;
			}

			if (eventArgs.Type == Events.Action.OnQueryPath)
			{
				// no transactions for the query path, but we do need to stuff in as defaults both paths.
				QueryPathArgs args = eventArgs as QueryPathArgs;

				base.OnInternalValidatingEvent(sender, eventArgs);

				args.CurrentPath = eventArgs.Path;
				args.FullOriginalPath = eventArgs.Path;
				args.FullOriginalScopePath = eventArgs.Path;
				args.FullPath = eventArgs.Path;
				args.FullScopePath = eventArgs.Path;
				return;
			}
			else if (OperationalState == OperationalState.Initializing_Validation)
			{
				// we are in validation
				return;
			}

#if TRACE
			Trace.WriteLine("Transaction Manager: Path=" + eventArgs.Path);
#endif

			if (CurrentTransaction != null)
				if (CurrentTransaction.InitiatingEvent == null)
					CurrentTransaction.m_initiatingEvent = eventArgs;

			if (!IsInRollback && eventArgs.Type == Events.Action.OnAfterPropertyChanged && OneToManyReferences.ContainsKey(eventArgs.Source))
			{
				TransactionManager.BeginTransaction();
				CurrentTransaction.Path = eventArgs.Path;

				if (CurrentTransaction.InitiatingEvent == null)
					CurrentTransaction.m_initiatingEvent = eventArgs;
				CurrentTransaction.Events.Push(eventArgs);
				try
				{
					IsInRenameOperation = true;

					PropertyRenamePropertyToReferenceObjects(eventArgs);
				}
				finally
				{
					IsInRenameOperation = false;

					TransactionManager.Commit();
				}

			}
			else if (eventArgs.Type == Events.Action.OnAfterPropertyChanged && OneToManyReferences.ContainsKey(eventArgs.Source))
			{
				// as this is as a result of another "transaction" that has to be created
				// we want to disable tracing so the user doesn't see lots of OnAfterPropertyChanged events besides the 
				// one that's monitous for
				TransactionManager.BeginTransaction();

				try
				{
					IsInRenameOperation = true;

					PropertyRenamePropertyToReferenceObjects(eventArgs);
				}
				finally
				{
					IsInRenameOperation = false;

					TransactionManager.Commit();
				}
			}
			else if(IsInRenameOperation)
			{
#if TRACE
				Trace.WriteLine("In Rename Operation - nothing to store");
#endif
			}
			else
			{
				// remember the path of the transaction
				Record record;

				if (IsInTransaction)
					record = CurrentTransaction;
				else
					record = new Record(this);
				
				// always handle deletions first. Link updates happen in the adding phase
				PropagatingDeleteCount++;
				HandleDiscardingEvent(eventArgs);
				PropagatingDeleteCount--;
				HandleAddingEvent(eventArgs);

				// remember the path of the transaction
				record.Path = eventArgs.Path;
					
				// save the event on the stack
				record.Events.Push(eventArgs);

#if TRACE
				Trace.WriteLine("OnInternalValidatingEvent: Stack: ");
#endif
				if (!IsInRenameOperation && eventArgs.Type == Events.Action.OnAfterPropertyChanged && ManyToOneReferences.ContainsKey(eventArgs.Source))
				{
					EnsurePropertyChangeIntegrity(eventArgs);
				}

				if (m_isInRollback)
				{
#if TRACE
					Trace.WriteLine("RollingBack:");
#endif
				}
				else if(IsInRenameOperation)
				{
#if TRACE
					Trace.WriteLine("In Rename Operation - nothing to store");
#endif
				}
				else
				{
					switch (eventArgs.Type)
					{
						case Events.Action.OnAfterReset:
						case Events.Action.OnAfterInvokeMethod:
						case Events.Action.OnAfterParseXml:
						case Events.Action.OnAfterResumeUpdate:
							// add this transaction to the history
							if (IsInTransaction)
								Commit();

							UndoTransactions.Clear();

#if TRACE
							Trace.WriteLine("EVENT Not supported no the stack: so clearing the stack\n");
#endif
							break;

						default:
#if TRACE
							Trace.WriteLine("NOT IN ROLLBACK MODE:");
							Trace.WriteLine(eventArgs.Description());
#endif
							if (!IsInTransaction)
								UndoTransactions.Add(record);
							break;
					}
				}
			}

			base.OnInternalValidatingEvent(sender, eventArgs);

			eventArgs.FullPath = eventArgs.Path;

			// now make the full original path
			if (eventArgs.Type == Events.Action.OnAfterPropertyChanged)
			{
				IAomMap theMap = (eventArgs.Source.Owner as IAomMap);

				if (theMap != null)
				{
					List<string> components = null;

					AomPathParser.SplitPath(eventArgs.Path, out components);

					if (theMap.Key == components[components.Count - 1])
					{
						PropertyArgs changeArgs = (PropertyArgs)eventArgs;

						components[components.Count - 2] = "\"" + ValroTro.Aom.Xml.Helpers.EncodeXMLCompatibleString(Convert.ToString(changeArgs.OldData)) + "\"";
						eventArgs.FullOriginalPath = AomPathParser.JoinPath(components, ".");

						Dictionary<AomObjectBase, string> refs;

						if (OneToManyReferences.TryGetValue(eventArgs.Source, out refs))
						{
							// we want either the value itself or the collection path
							string refPath = eventArgs.FullOriginalPath;
							foreach (KeyValuePair<AomObjectBase, string> kvp in refs)
							{
								// these objects must always be within collections
								// first determine if we are the object the collection is within
								refPath = AomPathParser.DetermineMostGenericPath(kvp.Key.QueryPath(), refPath);
							}
							eventArgs.FullOriginalScopePath = refPath;

							refPath = eventArgs.FullPath;
							foreach (KeyValuePair<AomObjectBase, string> kvp in refs)
							{
								// these objects must always be within collections
								// first determine if we are the object the collection is within
								refPath = AomPathParser.DetermineMostGenericPath(kvp.Key.QueryPath(), refPath);
							}
							eventArgs.FullScopePath = refPath;
						}
					}
				}
			}

			if (eventArgs.FullOriginalPath.Length == 0)
				eventArgs.FullOriginalPath = eventArgs.Path;

			if (eventArgs.FullOriginalScopePath.Length == 0)
				eventArgs.FullOriginalScopePath = eventArgs.FullOriginalPath;

			if (eventArgs.FullScopePath.Length == 0)
				eventArgs.FullScopePath = eventArgs.FullPath;

			if (InternalValidatedRecords.ContainsKey(eventArgs.FullOriginalPath))
			{
				OperationalState oldOppState = OperationalState;

				// catch any exception
				try
				{
					InternalValidatedEventArgs internalValidatedArgs = new InternalValidatedEventArgs(eventArgs.FullOriginalPath, eventArgs);

					OperationalState = OperationalState.CallingInternalValidated;

					InternalValidatedRecords[eventArgs.FullOriginalPath].OnInternalValidated(this, internalValidatedArgs);
				}
				catch (Exception e)
				{
					Trace.Write("An InternalValidating handler threw an exception and will be rolled back: " + eventArgs.FullOriginalPath);
					Trace.WriteLine(e.Message);
					throw e;
				}
				finally
				{
					OperationalState = oldOppState;
				}
			}

			if (!IsInRedo && !IsInRollback && !IsInRedo)
			{
				Publisher.Publish(eventArgs.MacroContext, eventArgs);
				if (eventArgs.MacroContext != null)
					MacroContext = eventArgs.MacroContext;
			}

			Trace.WriteLine("GS:FullPath: " + eventArgs.FullPath);
			Trace.WriteLine("GS:FullOriginalPath: " + eventArgs.FullOriginalPath);
		}

		internal void EnsurePropertyChangeIntegrity(AomEventArgsBase eventArgs)
		{
			PropertyArgs propertyArgs = (PropertyArgs) eventArgs;

			// we are at an object (whose value changed) where we have many to one references on
			if (propertyArgs.NewData is AomObjectBase)
				return;

			Dictionary<AomObjectBase, string> existingReferencedObjects = new Dictionary<AomObjectBase, string>();

			// first build the list of existing managed objects
			if (!ManyToOneReferences.TryGetValue(propertyArgs.Source, out existingReferencedObjects))
				return;

			string schemaClassName = propertyArgs.Source.AomSchemaClassName;

			AomReferenceMap references = SchemaDefinition.GetStaticSchema().Classes[schemaClassName].AllReferences;

			if (references.Count == 0)
				return;

			Dictionary<AomObjectBase, string> newReferencedObjects = new Dictionary<AomObjectBase, string>();

			// it has references, so give it a deep look
			foreach (KeyValuePair<string, AomReference> kvp in references)
			{
				AomReference reference = kvp.Value;
				
				// load the attribute in case it is not loaded in
				propertyArgs.Source.QueryAttribute(reference.AttributeName);

				AomObjectBase item = ResolveReference(reference.ReferenceResolver, reference.AttributeName, propertyArgs.Source);
		
				if (null == item)
				{
					throw new AomBadReferenceException(propertyArgs.Path, reference, propertyArgs.NewData);
				}
				else
				{
					newReferencedObjects.Add(item, reference.AttributeName);
				}
			}

			// store the list like this
			ManyToOneReferences[propertyArgs.Source] = newReferencedObjects;

			// now determine the differences (i.e. objects that are in existing but not in new)
			foreach (KeyValuePair<AomObjectBase, string> old in existingReferencedObjects)
			{
				if (!newReferencedObjects.ContainsKey(old.Key))
				{
					Dictionary<AomObjectBase, string> oldReferencedObject;
					OneToManyReferences.TryGetValue(old.Key, out oldReferencedObject);

					oldReferencedObject.Remove(propertyArgs.Source);

					if (oldReferencedObject.Count == 0)
						OneToManyReferences.Remove(old.Key);

					break;
				}
			}

			// now determine the additions (i.e. objects that are in new but not in existing)
			foreach (KeyValuePair<AomObjectBase, string> news in newReferencedObjects)
			{
				Dictionary<AomObjectBase, string> newReferencedObject;

				if (!OneToManyReferences.TryGetValue(news.Key, out newReferencedObject))
				{
					newReferencedObject = new Dictionary<AomObjectBase, string>();

					newReferencedObject.Add(propertyArgs.Source, "");

					OneToManyReferences[news.Key] = newReferencedObject;

					return;
				}
				else
					if (!newReferencedObject.ContainsKey(propertyArgs.Source))
					{
						newReferencedObject.Add(propertyArgs.Source, "");
						return;
					}
			}
		}

		internal bool HandleDiscardingEvent(AomEventArgsBase eventArgs)
		{
			List<AomObjectBase> objectsToRemove = new List<AomObjectBase>();

			switch (eventArgs.Type)
			{
				case Events.Action.OnAfterClear:
					ClearArgs clearArgs = (ClearArgs) eventArgs;

					IList listValue = clearArgs.OldData as IList;

					if (listValue != null)
					{
						for (int ind = 0; ind < listValue.Count; ind++)
						{
							objectsToRemove.Add(listValue[ind] as AomObjectBase);
						}
					}
					else
					{
						IDictionary dictionaryValue = clearArgs.OldData as IDictionary;

						foreach (AomObjectBase obj in dictionaryValue.Values)
						{
							objectsToRemove.Add(obj);
						}
					}
					break;

				case Events.Action.OnAfterInsert:
					InsertArgs insertArgs = (InsertArgs) eventArgs;
					
					AomObjectBase oldObject = insertArgs.OldData as AomObjectBase ;
					AomObjectBase newObject = insertArgs.NewData as AomObjectBase ;
					
					IAomMap theMap = insertArgs.Source as IAomMap;

					if (theMap != null && oldObject != null && newObject != null)
					{
						string key = theMap.Key;
						object keyValue = oldObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, oldObject, null);
						object newValue = newObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, newObject, null);
						string keyString = keyValue.ToString().ToUpper();
						string newKeyString = newValue.ToString().ToUpper();
						if (String.Compare(keyString, newKeyString, true) == 0)
						{
							// we are replacing something with a new value. 
							if (this.UpdateReferencesForReplacedKeyedItem(oldObject, newObject))
								break;
						}
					}

					if (oldObject != null)
						objectsToRemove.Add(oldObject);
				
					break;

				case Events.Action.OnAfterPropertyChanged:
					AomObjectBase oldPropertyObject = ((PropertyArgs) eventArgs).OldData as AomObjectBase;
					if (oldPropertyObject != null)
						objectsToRemove.Add(oldPropertyObject);
					break;

				case Events.Action.OnAfterPutItem:
					PutItemArgs putItemArgs = (PutItemArgs) eventArgs;
					if (putItemArgs.NewData.Equals(putItemArgs.OldData))
						break;

					objectsToRemove.Add(putItemArgs.OldData);
					break;

				case Events.Action.OnAfterRemove:
					RemoveArgs removeArgs = (RemoveArgs) eventArgs;
					
					objectsToRemove.Add(removeArgs.OldData as AomObjectBase);
					break;

				case Events.Action.OnAfterRemoveCollection:
					IList oldItems = ((RemoveCollectionArgs) eventArgs).OldItems;

					if (oldItems == null)
						break;

					foreach (object obj in oldItems)
					{
						objectsToRemove.Add(obj as AomObjectBase);
					}
					break;

				case Events.Action.OnAfterRemoveMultiple:
					IList oldItems2 = ((RemoveMultipleArgs) eventArgs).OldItems;

					if (oldItems2 == null)
						break;

					foreach (object obj in oldItems2)
					{
						objectsToRemove.Add(obj as AomObjectBase);
					}
					break;

				default:
					break;
			}


			if (objectsToRemove.Count == 0)
				return false;

			List<AomObjectBase> referencedObjects = new List<AomObjectBase>();

			foreach (AomObjectBase objectToRemove in objectsToRemove)
				objectToRemove.UnionObjects(referencedObjects);

			foreach (AomObjectBase obj in referencedObjects)
				objectsToRemove.Add(obj);

			// prune the list for those objects that don't have references
			foreach (AomObjectBase obj in objectsToRemove)
			{
				Dictionary<AomObjectBase, string> refs;
				if (OneToManyReferences.TryGetValue(obj, out refs))
				{
					while (refs.Count > 0)
					{
						refs = DeleteDeadReferences(refs);
						OneToManyReferences.Remove(obj);
					}
				}
			}
				
			foreach (AomObjectBase obj in objectsToRemove)
			{
				Dictionary<AomObjectBase, string> manyToOneRefs;
				if (ManyToOneReferences.TryGetValue(obj, out manyToOneRefs))
				{
					Dictionary<AomObjectBase, string> manyToOneRefs2 = new Dictionary<AomObjectBase, string>();

					foreach (KeyValuePair<AomObjectBase, string> kvp in manyToOneRefs)
					{
						manyToOneRefs2.Add(kvp.Key, kvp.Value);
					}

					foreach (KeyValuePair<AomObjectBase, string> kvp in manyToOneRefs2)
					{
						AomObjectBase manyToOneReference = kvp.Key;

						Dictionary<AomObjectBase, string> oneToManyRefs;
						OneToManyReferences.TryGetValue(manyToOneReference, out oneToManyRefs);
						oneToManyRefs.Remove(obj);
						if (oneToManyRefs.Count == 0)
							OneToManyReferences.Remove(manyToOneReference);

						Dictionary<AomObjectBase, string> manyToOneRefs4;
						ManyToOneReferences.TryGetValue(obj, out manyToOneRefs4);
						manyToOneRefs4.Remove(manyToOneReference);
						if (manyToOneRefs4.Count == 0)
							ManyToOneReferences.Remove(obj);
					}
				}
			}

			return true;
		}

		internal bool HandleAddingEvent(AomEventArgsBase eventArgs)
		{
			List<AomObjectBase> objectsToAdd = new List<AomObjectBase>();

			switch (eventArgs.Type)
			{
				case Events.Action.OnAfterInsert:
					InsertArgs insertArgs = (InsertArgs) eventArgs;

					AomObjectBase newObject = insertArgs.NewData as AomObjectBase ;
					objectsToAdd.Add(newObject);
					break;

				case Events.Action.OnAfterInsertCollection:
					IList newItems = ((InsertCollectionArgs) eventArgs).NewItems;

					if (newItems != null)
					{
						foreach (object obj in newItems)
						{
							objectsToAdd.Add(obj as AomObjectBase);
						}
					}
					break;

				case Events.Action.OnAfterInsertMultiple:
					IList newItems2 = ((InsertMultipleArgs) eventArgs).NewItems;
					if (newItems2 != null)
					{
						foreach (object obj in newItems2)
						{
							objectsToAdd.Add(obj as AomObjectBase);
						}
					}
					break;

				case Events.Action.OnAfterPropertyChanged:
					AomObjectBase newPropertyObject = ((PropertyArgs) eventArgs).NewData as AomObjectBase;
					if (newPropertyObject != null)
						objectsToAdd.Add(newPropertyObject);
					break;

				case Events.Action.OnAfterPutItem:
					PutItemArgs putItemArgs = (PutItemArgs) eventArgs;
					if (putItemArgs.NewData.Equals(putItemArgs.OldData))
						break;

					objectsToAdd.Add(putItemArgs.NewData);
					break;
			}


			if (objectsToAdd.Count == 0)
				return false;
			
			List<AomObjectBase> referencedObjects = new List<AomObjectBase>();

			foreach (AomObjectBase objectToAdd in objectsToAdd)
				objectToAdd.UnionObjects(referencedObjects);

			foreach (AomObjectBase obj in referencedObjects)
				objectsToAdd.Add(obj);

			ManagedObjects objectsToCheckReferencesFor = new ManagedObjects();
			foreach (AomObjectBase obj in objectsToAdd)
			{
				objectsToCheckReferencesFor.Add(obj, new ManagedObject(obj, obj.Owner));
			}

			Dictionary<AomObjectBase, string> objectsToDelete = BuildReferences(objectsToCheckReferencesFor);
			while (objectsToDelete.Count > 0)
				objectsToDelete = DeleteDeadReferences(objectsToDelete);

			return true;
		}

		#endregion

		internal void PropertyRenamePropertyToReferenceObjects(AomEventArgsBase theEvent)
		{
			PropertyArgs propertyArgs = (PropertyArgs) theEvent;

			// we are at an object (whose key is being renamed) where we have many to one references on
			if (propertyArgs.NewData is AomObjectBase)
				return;

			Dictionary<AomObjectBase, string> existingReferencedObjects;

			// first build the list of existing managed objects
			if(!OneToManyReferences.TryGetValue(theEvent.Source, out existingReferencedObjects))
				return;

			string [] items = theEvent.Path.Split('.');

			if (items.Length == 0)
				return;

			foreach (KeyValuePair<AomObjectBase, string> item in existingReferencedObjects)
			{
				// go into each object and see what the reference attribute is
				AomObjectBase obj = item.Key;

				string schemaClassName = obj.AomSchemaClassName;

				AomReferenceMap references = SchemaDefinition.GetStaticSchema().Classes[schemaClassName].AllReferences;

				if (references.Count == 0)
					continue;

				// it has references, so give it a deep look
				foreach (KeyValuePair<string, AomReference> reference in references)
				{
					AomReference referenceAttribute = reference.Value;
					
					// load the attribute in case it is not loaded in
                    obj.QueryAttribute(referenceAttribute.AttributeName);

					AomObjectBase refItem = ResolveReference(referenceAttribute.ReferenceResolver, referenceAttribute.AttributeName, obj);
		
					if (null == refItem)
					{
						// bad reference found, set the values to itself 
						object[] parameters = new object[1];
						parameters[0] = propertyArgs.NewData;
						obj.GetType().InvokeMember(referenceAttribute.AttributeName, BindingFlags.SetProperty, null, obj, parameters);
					}
				}
			}
		}

		#region Public Properties

		/// <summary>
		/// The root of the document under transaction management. 
		/// </summary>
		public AomObjectBase RootObject
		{
			get { return m_rootObject; }
		}

		protected AomObjectBase _RootObject
		{
			get { return m_rootObject; }
			set
			{
				// we are either resume, suspended, or initalizing (which has the same logic as resume). 
				OperationalState = OperationalState.Initializing;

				// subscribe to new one
				m_rootObject = value;
				m_transactionManager = null;

				SchemaDefinition = value.AomSchemaDefinition;

				m_transactionManager = this;

				// resume with no business rule checking
				Resume(false);
			}
		}

		/// <summary>
		/// Suspends the Transaction Manager so that no more events are handled.
		/// This method is for use in conjunction with Resume in order for batch data changes to occur. 
		/// </summary>
		public void Suspend()
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: RootObject is null. You must call Initialize before calling Suspend. ");
			}
			if (m_isInRollback)
			{
				throw new InvalidOperationException("ERROR: You cannot call Suspend whilst in Rollback. ");
			}
			if (CurrentTransaction != null)
			{
				throw new InvalidOperationException("ERROR: You cannot called Suspend whilst you have an open Transaction. ");
			}

			if (Suspending != null)
				Suspending(this);

			UnsubscribeFromChildObject(RootObjectName);
			OneToManyReferences.Clear();
			ManyToOneReferences.Clear();

			if (Suspended != null)
				Suspended(this);
		}

		/// <summary>
		/// Resumes the Transaction Manager so that it can handle events and object values. 
		/// This method is for use with Suspend. 
		/// </summary>
		public void Resume(bool bPerformBusinessLogicChecks)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: RootObject is null. You must call Initialize and Suspend before calling Resume. ");
			}
			if (m_isInRollback)
			{
				throw new InvalidOperationException("ERROR: You cannot call Resume whilst in Rollback. ");
			}
			if (CurrentTransaction != null)
			{
				throw new InvalidOperationException("ERROR: You cannot called Resume whilst you have an open Transaction. ");
			}

			if (Resuming != null)
				Resuming(this);

			SubscribeToChildObject(RootObjectName, _RootObject);

			OperationalState = OperationalState.Initializing_Validation;

			Validate();

			OperationalState = OperationalState.Ready;

			PerformAllPrecommittingChecks();

			// create the business rule results to return to the user
			if (bPerformBusinessLogicChecks)
			{
				BusinessRuleViolations violations = new BusinessRuleViolations();

				PerformBusinessLogicChecks(RootObjectName, violations);

				if (PerformedBusinessLogic != null)
					PerformedBusinessLogic(this, violations);

				// call validation everything is ok
				if (violations.Count == 0)
				{
					if (Validated != null)
						// because we don't know all the specifics behind the business logic check, we just have to assume that the whole of the root object has changed. 
						Validated(this, RootObjectName, RootObjectName, null);
				}
			}

			UndoTransactions.Clear();
			RedoTransactions.Clear();

			OnPropertyChanged("RedoCount");
			OnPropertyChanged("UndoCount");
			Dirty = false;

			if (Resumed != null)
				Resumed(this);
		}

		internal void Validate()
		{
			// build references for all objects for managed objects
			Dictionary<AomObjectBase, string> objectsToDelete = BuildReferences(ObjectBag);

			while (objectsToDelete.Count > 0)
				objectsToDelete = DeleteDeadReferences(objectsToDelete);
		}

		internal Dictionary<AomObjectBase, string> DeleteDeadReferences(Dictionary<AomObjectBase, string> objectsToDelete)
		{
			Dictionary<AomObjectBase, string> referencingObjects = new Dictionary<AomObjectBase, string>();

			// delete the objects
			Dictionary<AomObjectBase, string> objectsToDelete2 = new Dictionary<AomObjectBase, string>();
			foreach (KeyValuePair<AomObjectBase, string> kvp in objectsToDelete)
			{
				objectsToDelete2.Add(kvp.Key, kvp.Value);
			}

			foreach (KeyValuePair<AomObjectBase, string> objectToDelete in objectsToDelete2)
			{
				AomObjectBase owner = objectToDelete.Key.Owner;

				// remove the references for the item. first get the objects we are a reference on
				if (OneToManyReferences.ContainsKey(objectToDelete.Key))
				{
					Dictionary<AomObjectBase, string> objectsWithAReferenceOnThisObject;
					OneToManyReferences.TryGetValue(objectToDelete.Key, out objectsWithAReferenceOnThisObject);

					Dictionary<AomObjectBase, string> objectsWithAReferenceOnThisObject2 = new Dictionary<AomObjectBase, string>();
					foreach (KeyValuePair<AomObjectBase, string> kvp in objectsWithAReferenceOnThisObject)
					{
						objectsWithAReferenceOnThisObject2.Add(kvp.Key, kvp.Value);
					}

					foreach (KeyValuePair<AomObjectBase, string> obj in objectsWithAReferenceOnThisObject2)
					{
						referencingObjects.Add(obj.Key, obj.Value);
					}

					OneToManyReferences.Remove(objectToDelete.Key);
				}


				// now get the objects we are a reference on, and remove ourselves from those objects one to many lists. 

				// handled via schema
				string schemaClassName = objectToDelete.Key.AomSchemaClassName;

				AomReferenceMap references = SchemaDefinition.GetStaticSchema().Classes[schemaClassName].AllReferences;
				if (references.Count != 0)
				{
					// clear the unresolved references properly
					int unresolvedCount = 0;

					foreach (KeyValuePair<string, AomReference> kvp in references)
					{
						AomReference reference = kvp.Value;
						
						// load the attribute in case it is not loaded in
						objectToDelete.Key.QueryAttribute(reference.AttributeName);

						AomObjectBase refItem = ResolveReference(reference.ReferenceResolver, reference.AttributeName, objectToDelete.Key);

						if (null == refItem)
							unresolvedCount++;
					}

					if ((unresolvedCount != references.Count && unresolvedCount > 0) || unresolvedCount == references.Count)
					{
#if TRACE
						Trace.WriteLine("RemoveRef:  Path = " + objectToDelete.Key.QueryPath());
#endif
						AomObjectBase objectToNullify = owner;
						AomObjectBase objectCurrentlyTryingToNullify = objectToDelete.Key;
						IAomMap theAomMap = objectToNullify as IAomMap;
						IAomArray theAomArray = objectToNullify as IAomArray;
						while (theAomMap == null && theAomArray == null)
						{
							objectCurrentlyTryingToNullify = objectToNullify;

							objectToNullify = objectToNullify.Owner;
							theAomMap = objectToNullify as IAomMap;
							theAomArray = objectToNullify as IAomArray;
						}

						// if it is that it has any unresolved references that is still ok, 
						// so long as some of the references aren't resolved because otherwise it means 
						// somehow the thing has been invalidated by some means such as being an invalid enum
						// in which case break out and throw an AomInvalidEnum exception
						objectToNullify.NullifyObject(objectCurrentlyTryingToNullify);
					}
					else
					{
						foreach (KeyValuePair<string, AomReference> kvp in references)
						{
							AomReference reference = kvp.Value;
							
							// load the attribute in case it is not loaded in
							objectToDelete.Key.QueryAttribute(reference.AttributeName);

							AomObjectBase refItem = ResolveReference(reference.ReferenceResolver, reference.AttributeName, objectToDelete.Key);
					
							if (null == refItem)
							{
#if TRACE
								Trace.WriteLine("RemoveRef:  Path = " + objectToDelete.Key.QueryPath());
#endif

								// the object we need to nulify is the collection that contains the value
								AomObjectBase objectToNullify = owner;
								AomObjectBase objectCurrentlyTryingToNullify = objectToDelete.Key;

								IAomMap theAomMap = objectToNullify as IAomMap;
								IAomArray theAomArray = objectToNullify as IAomArray;
								while (theAomMap == null && theAomArray == null)
								{
									objectCurrentlyTryingToNullify = objectToNullify;

									objectToNullify = objectToNullify.Owner;
									theAomMap = objectToNullify as IAomMap;
									theAomArray = objectToNullify as IAomArray;
								}

								objectToNullify.NullifyObject(objectCurrentlyTryingToNullify);
							}
							else
							{
#if TRACE
								Trace.WriteLine("Reference:  Dependent = " + objectToDelete.Key.QueryPath());
								Trace.WriteLine("            Parent    = " + refItem.QueryPath());
#endif
								// reinstate it
								Dictionary<AomObjectBase, string> objectsWithAReferenceOnThisObject;

								if (!OneToManyReferences.ContainsKey(refItem))
								{
									objectsWithAReferenceOnThisObject = new Dictionary<AomObjectBase, string>();
								}
								else
								{
									objectsWithAReferenceOnThisObject = OneToManyReferences[refItem];
								}

								Dictionary<AomObjectBase, string> validReferences;
								Dictionary<AomObjectBase, string> invalidReferences;

								// purge the references, keeping only those whose objects are still managed by a TransactionManager
								PurgeDiscardedObjectsFromReferences(objectsWithAReferenceOnThisObject, out validReferences, out invalidReferences);

								// make sure you assign the new one back here
								objectsWithAReferenceOnThisObject = validReferences;

								if (!objectsWithAReferenceOnThisObject.ContainsKey(objectToDelete.Key))
									objectsWithAReferenceOnThisObject.Add(objectToDelete.Key, "");

								OneToManyReferences[refItem] = objectsWithAReferenceOnThisObject;

								Dictionary<AomObjectBase, string> oneRefs;
								if (!ManyToOneReferences.TryGetValue(objectToDelete.Key, out oneRefs))
								{
									oneRefs = new Dictionary<AomObjectBase, string>();
								}

								PurgeDiscardedObjectsFromReferences(oneRefs, out validReferences, out invalidReferences);

								oneRefs = validReferences;

								if (!oneRefs.ContainsKey(refItem))
									oneRefs.Add(refItem, "");

								ManyToOneReferences[objectToDelete.Key] = oneRefs;
							}
						}
					}
				}
			}

			return referencingObjects;
		}

		/// <summary>
		/// Splits the references into valid and invalid ones - valid references
		/// are ones whose object still has a TransactionManager and the others are ones that are
		/// invalid. 
		/// </summary>
		/// <param name="refs"></param>
		/// <param name="ValidReferences"></param>
		/// <param name="InvalidReferences"></param>
		internal void PurgeDiscardedObjectsFromReferences(Dictionary<AomObjectBase, string> refs, out Dictionary<AomObjectBase, string> ValidReferences, out Dictionary<AomObjectBase, string> InvalidReferences)
		{
			ValidReferences = new Dictionary<AomObjectBase, string>();
			InvalidReferences = new Dictionary<AomObjectBase, string>();

			foreach (KeyValuePair<AomObjectBase, string> kvp in refs)
			{
				if (kvp.Key.TransactionManager == null)
				{
					InvalidReferences.Add(kvp.Key, kvp.Value);
				}
				else
				{
					ValidReferences.Add(kvp.Key, kvp.Value);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is in rollback.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is in rollback; otherwise, <c>false</c>.
		/// </value>
		public bool IsInRollback
		{
			get { return m_isInRollback; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is in redo.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is in redo; otherwise, <c>false</c>.
		/// </value>
		public bool IsInRedo
		{
			get { return m_isInRedo; }
		}

		/// <summary>
		/// Gets the undo count.
		/// </summary>
		/// <value>The undo count.</value>
		public int UndoCount
		{
			get { return UndoTransactions.Count; }
		}

		/// <summary>
		/// Gets the redo count.
		/// </summary>
		/// <value>The redo count.</value>
		public int RedoCount
		{
			get { return RedoTransactions.Count; }
		}

		#endregion

		#region Commit/Rollback Methods

		public void BeginTransaction()
		{
			this.BeginTransaction("");
		}

		/// <summary>
        /// Begins and commits an explicit custom transaction. 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="userData"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public void BeginAndEndCustomTransaction(string name, object userData, object oldValue, object newValue)
		{
            if (IsInTransaction)
                throw new InvalidOperationException("You cannot call BeginAndEndCustomTransaction if you are already in a transaction. ");

            if (MacroContext == null)
            {
                Events.QueryPathArgs args = null;
                this.RootObject.QueryPath(out args);
                MacroContext = args.MacroContext;
            }

            object macroContext = MacroContext;

            try
            {
                // suppress the macro generation for the custom transaction
                if (macroContext != null)
                    Publisher.SuppressMacroContextGeneration(MacroContext);

                BeginTransaction(name);
                CustomArgs customArgs = new CustomArgs(userData, oldValue, newValue);
                CurrentTransaction.Events.Push(customArgs);
                Commit();
            }
            finally
            {
                if (macroContext != null)
                    Publisher.PermitMacroContextGeneration(MacroContext);
            }
		}

		/// <summary>
		/// starts a new transaction of the argument type. 
		/// </summary>
		public Transaction BeginMonitoredTransaction()
		{
			BeginTransaction("");
			return new Transaction(CurrentTransaction);
		}

		/// <summary>
		/// starts a new transaction of the argument type. 
		/// </summary>
		public Transaction BeginMonitoredTransaction(string name)
		{
			BeginTransaction(name);
			return new Transaction(CurrentTransaction);
		}

		/// <summary>
		/// Begins the transaction. 
		/// </summary>
		public void BeginTransaction(string name)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			
			// we cannot do anything if we are inn rollback mode
			if (IsInRollback)
				return;

			// create the new transaction
			Record record = new Record(this);

			// push the transaction onto the stack
			NestedTransactionStack.Push(record);

			// start the new transaction
			CurrentTransaction = record;

			// record the description name
			record.Description = name;

			// and store it on the transaction (as the transaction might change it will be different)
			record.UserSpecifiedDescription = name;

            if (!IsInRedo && !IsInRollback && !IsInRedo)
            {
                BeginTransaction beginTransaction = new BeginTransaction(record);
                if (MacroContext == null)
                {
                    Events.QueryPathArgs args = null;
                    this.RootObject.QueryPath(out args);
                    MacroContext = args.MacroContext;
                }
                Publisher.Publish(MacroContext, beginTransaction); 
            }
		}

		/// <summary>
		/// Commits the transaction. 
		/// </summary>
		public void Commit()
		{
			Commit(1, 1);
		}

		/// <summary>
		/// count refers to how many transactions have been committed, not how many left, just so you know.
		/// </summary>
		internal void Commit(int Maximum, int Current)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}
					
			if (IsInRollback)
				return;

			// see whether we are a nested transaction, or a full transaction
			if (NestedTransactionStack.Count == 1 && PrecommittingCallbackCount == 0)
			{
				// validation of the transaction at the end of the all transactions. 
				PrecommittingCallbackCount++;
				string attributeHintString = "";

				string originalPath = "";
				string path = "";

				if (CurrentTransaction != null && CurrentTransaction.Events.Count > 0)
				{
					originalPath = CurrentTransaction.Events.Peek().FullOriginalScopePath;
					path = CurrentTransaction.Events.Peek().FullScopePath;

					foreach (AomEventArgsBase anEvent in CurrentTransaction.Events)
					{
#if TRACE
						Trace.WriteLine("Full Path: " + anEvent.FullPath);
#endif
						originalPath = AomPathParser.DetermineMostGenericPath(originalPath, anEvent.FullOriginalScopePath);
						path = AomPathParser.DetermineMostGenericPath(path, anEvent.FullScopePath);
					}

					CurrentTransaction.MostCommonPath = path;
					CurrentTransaction.MostCommonOriginalPath = originalPath;
				}

				// the attribute name we are doing the pattern match on
				attributeHintString = AomPathParser.ConvertToPatternPath(originalPath);

#if TRACE
				Trace.WriteLine("Most Common Path Pattern: " + attributeHintString);
				Trace.WriteLine("Most Common Path: " + originalPath);
#endif

				// pre committing needs to be the full original path else the developer is out for a rough ride when they
				// modify the data and then can't see the changes as we are rolling back (as they won't have been made). 
				try
				{
					TransactionManager.OperationalState = OperationalState.PreCommitting;

					PerformPreCommittingChecks(originalPath, CurrentTransaction);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}

				PrecommittingCallbackCount--;
			}
			
			TransactionManager.OperationalState = OperationalState.Committing;

			if (Committing != null)
			{
				try
				{
					CompletionEventArgs args = new CompletionEventArgs(CurrentTransaction, Maximum, Current);

					Committing(this, args);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			// record the last transaction for an undo
            Record lastTransaction = CurrentTransaction;

			if (NestedTransactionStack.Count > 1)
			{
				// a nested transaction
				Record lastTransaction2 = NestedTransactionStack.Pop();

				// start the new transaction
				CurrentTransaction = NestedTransactionStack.Peek();

				if (CurrentTransaction.InitiatingEvent == null)
					CurrentTransaction.m_initiatingEvent = lastTransaction2.InitiatingEvent;

				AomEventArgsBase[] toAdd = new AomEventArgsBase[lastTransaction2.Events.Count];
				lastTransaction2.Events.CopyTo(toAdd, 0);

				// add the array in the correct order. 
				for (int ind = toAdd.GetLength(0) - 1; ind >= 0; ind--)
					CurrentTransaction.Events.Push(toAdd[ind]);

				CurrentTransaction.Tag = lastTransaction2.Tag;

				TransactionManager.OperationalState = OperationalState.Committed;

				if (Committed != null)					
				{
					try
					{
						CompletionEventArgs args = new CompletionEventArgs(CurrentTransaction, Maximum, Current);

						Committed(this, args);
					}
					catch (Exception e)
					{
						Trace.WriteLine(e.Message);
						OnFatalError(e);
					}
				}
			}
			else
			{
				// add the new transaction to the history
				UndoTransactions.Add(CurrentTransaction);

				// pop off the most nested transaction
				NestedTransactionStack.Pop();

				string attributeHintString = "";

				string originalPath = "";
				string path = "";

				if (CurrentTransaction != null && CurrentTransaction.Events.Count > 0)
				{
					originalPath = CurrentTransaction.Events.Peek().FullOriginalScopePath;
					path = CurrentTransaction.Events.Peek().FullScopePath;

					foreach (AomEventArgsBase anEvent in CurrentTransaction.Events)
					{
#if TRACE
						Trace.WriteLine("Full Path: " + anEvent.FullPath);
#endif
						originalPath = AomPathParser.DetermineMostGenericPath(originalPath, anEvent.FullOriginalScopePath);
						path = AomPathParser.DetermineMostGenericPath(path, anEvent.FullScopePath);
					}
				}

				// the attribute name we are doing the pattern match on
				attributeHintString = AomPathParser.ConvertToPatternPath(originalPath);

#if TRACE
				Trace.WriteLine("Most Common Path Pattern: " + attributeHintString);
				Trace.WriteLine("Most Common Path: " + originalPath);
#endif

				Record committedTransaction = CurrentTransaction;
				TransactionManager.OperationalState = OperationalState.Committed;

				if (Committed != null)
				{
					try
					{
						CompletionEventArgs args = new CompletionEventArgs(CurrentTransaction, Maximum, Current);

						Committed(this, args);
					}
					catch (Exception e)
					{
						Trace.WriteLine(e.Message);
						OnFatalError(e);
					}
				}

				CurrentTransaction = null;

				// if there are any business rule violations, 
				// then undo this whole transaction so that the business rules are adhered too
				// and throw an exception to tell the caller what's up. 
				BusinessRuleViolations violations = new BusinessRuleViolations();

				TransactionManager.OperationalState = OperationalState.PerformingBusinessLogicChecks;

				try
				{
					PerformBusinessLogicChecks(path, violations);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}

				TransactionManager.OperationalState = OperationalState.PerformedBusinessLogicChecks;

				// errors dont have to be fatal, the caller may not care architecturally about 
				// preserving the correctness of the data. 
				// however, we set the value to true if you don;t create your own handler so that, should you be developing and
				// unexpected error occur (you'll not have written a handler) then it will show up. If you do have a handler, 
				// then your client code must have written the /code/ to handle such violations. 
				if (PerformedBusinessLogic != null)
				{
					bool ruleViolation = false;

					try
					{ 
						ruleViolation = PerformedBusinessLogic(this, violations);
					}
					catch (Exception e)
					{
						Trace.WriteLine(e.Message);
						OnFatalError(e);
					}

					if (ruleViolation)
						throw new AomBusinessRuleViolationException(violations);
				}
				else
				if (violations.Count > 0)
				{
					throw new AomBusinessRuleViolationException(violations);
				}
			
				TransactionManager.OperationalState = OperationalState.Validated;

				if (violations.Count == 0)
				{
					if (Validated != null)
					{
						try
						{
							Validated(this, path, originalPath, committedTransaction);
						}
						catch (Exception e)
						{
							Trace.WriteLine(e.Message);
							OnFatalError(e);
						}
					}
				}

				TransactionManager.OperationalState = OperationalState.Validated;
			}

			if (!IsInRedo && !IsInRollback && !IsInRedo)
			{
				EndTransaction endTransaction = new EndTransaction(lastTransaction);
				Publisher.Publish(MacroContext, endTransaction);
			}
			
			this.OperationalState = OperationalState.Ready;

			// committing a new transaction means the item is the head of list and so no redos can go
			RedoTransactions.Clear();
			OnPropertyChanged("UndoCount");
			OnPropertyChanged("RedoCount");
			OnPropertyChanged("Dirty");

			if (ExtremeDebugging)
			{
#if TRACE
				Trace.WriteLine("Transaction Manager Committed. ");
#endif
				DebugDump();
			}

			if (ExtremeIntegrityChecking && (NestedTransactionStack.Count == 0))
			{
				DebugExtremeIntegrityCheck();
			}
		}

		/// <summary>
		/// Rolls back the specified number of transactions without adding them to the redo stack
		/// </summary>
		protected void Rollback(int count)
		{
			for (int i = 1; i <= count; i++)
			{
				Rollback(count, i, i > 1, false);
			}
		}

		protected void Rollback(Record record)
		{
			if (record == null)
				return;

			int count = UndoTransactionsInStackOrder.IndexOf(record);

			count++;

			if (count == 0)
				return;

			Rollback(count);
		}

		/// <summary>
		/// Redoes transactions up to and including the specified record
		/// </summary>
		public void Redo(Record record)
		{
			if (record == null)
				return;

			int count = RedoTransactionsInStackOrder.IndexOf(record);

			count++;

			if (count == 0)
				return;

			Redo(count);
		}

		/// <summary>
		/// Rolls back the current transaction
		/// </summary>
		public void Rollback()
		{
			Rollback(1, 1, false, false);
		}

		/// <summary>
		/// Undoes the last operation performed.
		/// as Undo deletes from the redostack, there is no need to over complicate things by cancelling the
		/// operations and allowing for redos.
		/// </summary>
		public void Undo()
		{
			bool addToRedo = (!(OperationalState == OperationalState.PerformedBusinessLogicChecks));

			// determine if we are in a businesslogic exception
			Rollback(1, 1, true, addToRedo);
		}

		public void Undo(int count)
		{
			for (int i = 1; i <= count; i++)
			{
				Rollback(count, i, true, true);
			}
		}

		public void Undo(Record record)
		{
			if (record == null)
				return;

			int count = UndoTransactionsInStackOrder.IndexOf(record);

			count++;

			if (count == 0)
				return;

			Undo(count);
		}

		protected void Rollback(int Maximum, int Current, bool IsUndo, bool addToRedo)
		{
			// clear any stack.
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			if (!IsUndo)
			{
				if (CurrentTransaction == null)
				{
					throw new InvalidOperationException("ERROR: You have called Rollback but you are not in a transaction. Call Undo if you are not in a transaction. ");
				}
				
				// the user called for a Rollback with these guys in the transaction, so make a rollback event and publish it. 
				RollbackTransaction rollbackTransaction = new RollbackTransaction(CurrentTransaction);

				Publisher.Publish(MacroContext, rollbackTransaction);
			}
			else
				if (CurrentTransaction != null)
					throw new InvalidOperationException("ERROR: You have called Undo but you are in a transaction. Call Rollback if you are in a transaction. ");

			if (Current == Maximum)
			{
				// don't generate an unto stack event if we are in the middle of a multiple rollback(or undo), only if this is the last one
				CommandUndo undoCommand = new CommandUndo(this.MacroContext, this, Maximum);
				Publisher.Publish(MacroContext, undoCommand);
			}

			// abort any ongoing transactions
			if (CurrentTransaction != null)
			{
				NestedTransactionStack.Pop();

				UndoTransactions.Add(CurrentTransaction);
				CurrentTransaction = null;
			}

			// ensure there is something to rollback
			if (UndoTransactions.Count == 0)
			{
				return;
			}
			
			// get the latest one
			Record record = UndoTransactions[UndoTransactions.Count - 1];

			// remove the last record
			UndoTransactions.RemoveAt(UndoTransactions.Count - 1);

			m_isInRollback = true;

			OperationalState = OperationalState.RollingBack;

			if (RollingBack != null)
			{
				try
				{
					CompletionEventArgs args = new CompletionEventArgs(record, Maximum, Current);

					RollingBack(this, args);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			OperationalState = OperationalState.InternalRollingBack;

			string originalPath = "";
			string path = "";
			if (record.Events.Count > 0)
			{
				originalPath = record.Events.Peek().FullOriginalScopePath;
				path = record.Events.Peek().FullScopePath;
			}

			HistoryStack seriliazedRecord = new HistoryStack();

			while (record.Events.Count > 0)
			{
				AomEventArgsBase anEvent = record.Events.Pop();

				// serilalize it into the event sotre
				seriliazedRecord.Push(anEvent);

				originalPath = AomPathParser.DetermineMostGenericPath(anEvent.FullOriginalScopePath, originalPath);
				path = AomPathParser.DetermineMostGenericPath(anEvent.FullScopePath, path);

				switch (anEvent.Type)
				{
					case Events.Action.OnAfterPropertyChanged:
						PropertyArgs changeArgs = anEvent as PropertyArgs;

						object[] parameters = new object[1];
						parameters[0] = changeArgs.OldData;

						string[] accessor = changeArgs.Path.Split('.');

						changeArgs.Source.GetType().InvokeMember(accessor[accessor.Length - 1], BindingFlags.SetProperty, null, changeArgs.Source, parameters);

						// this is vital for things like "contacttype" where the default value by rights is "email"
						// but cannot be as it is a fixed enum and so it hasn't got a "default" value. 
						// we store this in the event that something is a default value, since we should really
						// make it go back to a default value
						if (changeArgs.OldValueWasNull)
						{
							if (changeArgs.Source.AomSchemaDefinition.GetStaticSchema().Classes[changeArgs.Source.AomSchemaClassName].AllAttributes.ContainsKey(accessor[accessor.Length - 1]))
							{
								changeArgs.Source.SetAttributeQuickly(accessor[accessor.Length - 1], null);
							}
							else if (changeArgs.Source.AomSchemaDefinition.GetStaticSchema().Classes[changeArgs.Source.AomSchemaClassName].AllEnums.ContainsKey(accessor[accessor.Length - 1]))
							{
								changeArgs.Source.SetEnumQuickly(accessor[accessor.Length - 1], null);
							}

						}
						break;

					case Events.Action.OnAfterInsert:
						InsertArgs insertArgs = anEvent as InsertArgs;

						IAomArray theArray = insertArgs.Source as IAomArray;
						IAomMap theMap = insertArgs.Source as IAomMap ;
						
						if (theArray != null)
						{
							IList array = insertArgs.Source as IList;
							array.RemoveAt(Convert.ToInt32(insertArgs.KeyValue));
						}

						if (theMap != null)
						{
							AomObjectBase oldObject = insertArgs.OldData as AomObjectBase ;
							AomObjectBase newObject = insertArgs.NewData as AomObjectBase ;

							if (oldObject != null && newObject != null)
							{
								string key = theMap.Key;
								object keyValue = oldObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, oldObject, null);
								object newValue = newObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, newObject, null);
								string keyString = keyValue.ToString().ToUpper();
								string newKeyString = newValue.ToString().ToUpper();

								if (String.Compare(keyString, newKeyString, true) == 0)
								{
									// sometimes we need to insert over a pinned item, 
									// if so we don't remove anything
									theMap.Add(oldObject);
								}
								else
									theMap.Remove(insertArgs.KeyValue);
							}
							else
							theMap.Remove(insertArgs.KeyValue);
						}
						break;

					case Events.Action.OnAfterReorder:
						ReorderArgs reorderArgs = anEvent as ReorderArgs;

						object[] parameters3 = new object[2];
						parameters3[0] = reorderArgs.Indices;
						parameters3[1] = reorderArgs.TargetIndex;

						reorderArgs.Source.GetType().InvokeMember("Unreorder", BindingFlags.InvokeMethod, null, reorderArgs.Source, parameters3);
						break;

					case Events.Action.OnAfterUnreorder:
						UnreorderArgs unreorderArgs = anEvent as UnreorderArgs;

						object[] parameters4 = new object[2];
						parameters4[0] = unreorderArgs.Indices;
						parameters4[1] = unreorderArgs.TargetIndex;

						unreorderArgs.Source.GetType().InvokeMember("Reorder", BindingFlags.InvokeMethod, null, unreorderArgs.Source, parameters4);
						break;

					case Events.Action.OnAfterPutItem:
						PutItemArgs putItemArgs = anEvent as PutItemArgs;

						object[] parameters5 = new object[2];
						parameters5[0] = putItemArgs.Index;
						parameters5[1] = putItemArgs.OldData;

						putItemArgs.Source.GetType().InvokeMember("SetAt", BindingFlags.InvokeMethod, null, putItemArgs.Source, parameters5);
						break;

					case Events.Action.OnAfterRemove:
						RemoveArgs removeArgs = anEvent as RemoveArgs;

						IAomArray theArray2 = removeArgs.Source as IAomArray;
						IAomMap theMap2 = removeArgs.Source as IAomMap ;
						
						if (theArray2 != null)
						{
							IList array = removeArgs.Source as IList;
							array.Insert(Convert.ToInt32(removeArgs.KeyValue), removeArgs.OldData);
						}
						if (theMap2 != null)
						{
							theMap2.Add(removeArgs.OldData);
						}
						break;

					case Events.Action.OnAfterSwap:
						SwapArgs swapArgs = anEvent as SwapArgs;

						object[] parameters6 = new object[2];
						parameters6[0] = swapArgs.FirstIndex;
						parameters6[1] = swapArgs.SecondIndex;

						swapArgs.Source.GetType().InvokeMember("Swap", BindingFlags.InvokeMethod, null, swapArgs.Source, parameters6);
						break;

					case Events.Action.OnAfterRemoveMultiple:
						RemoveMultipleArgs removeMultipleArgs = anEvent as RemoveMultipleArgs;

						object[] parameters7 = new object[2];
						parameters7[0] = removeMultipleArgs.Indices;
						parameters7[1] = removeMultipleArgs.OldItems;

						removeMultipleArgs.Source.GetType().InvokeMember("InsertMultiple", BindingFlags.InvokeMethod, null, removeMultipleArgs.Source, parameters7);
						break;

					case Events.Action.OnAfterInsertMultiple:
						InsertMultipleArgs insertMultipleArgs = anEvent as InsertMultipleArgs;

						object[] parameters8 = new object[2];
						parameters8[0] = insertMultipleArgs.Indices;

						insertMultipleArgs.Source.GetType().InvokeMember("RemoveMultiple", BindingFlags.InvokeMethod, null, insertMultipleArgs.Source, parameters8);
						break;

					case Events.Action.OnAfterInsertCollection:
						InsertCollectionArgs insertCollectionArgs = anEvent as InsertCollectionArgs;

						object[] parameters9 = new object[3];
						parameters9[0] = insertCollectionArgs.Index;
						parameters9[1] = insertCollectionArgs.NewItems.Count;

						insertCollectionArgs.Source.GetType().InvokeMember("RemoveCollection", BindingFlags.InvokeMethod, null, insertCollectionArgs.Source, parameters9);
						break;

					case Events.Action.OnAfterRemoveCollection:
						RemoveCollectionArgs removeCollectionArgs = anEvent as RemoveCollectionArgs;

						object[] parameters10 = new object[2];
						parameters10[0] = removeCollectionArgs.OldItems;
						parameters10[1] = removeCollectionArgs.FirstIndex;

						removeCollectionArgs.Source.GetType().InvokeMember("InsertCollectionBefore", BindingFlags.InvokeMethod, null, removeCollectionArgs.Source, parameters10);
						break;

					case Events.Action.OnAfterClear:
						ClearArgs clearArgs = anEvent as ClearArgs;

						IAomArray theArray3 = clearArgs.Source as IAomArray ;
						IAomMap theMap3;

						if (theArray3 != null)
						{
							IList items = clearArgs.OldData as IList;

							theArray3.AppendCollection(items);
						}
						else
						{
							// some kind of IAomMap
							theMap3 = clearArgs.Source as IAomMap ;

							IDictionary items = clearArgs.OldData as IDictionary;

							foreach (AomObjectBase obj in items.Values)
							{
								theMap3.Add(obj);
							}
						}

						break;

					case Events.Action.OnAfterCustom:
						// call the delegate the user registered to undo this event for them
						CustomArgs customArgs = anEvent as CustomArgs;
						if (CustomRollback != null)
						{
							try
							{
								CustomRollback(this, customArgs);
							}
							catch (Exception e)
							{
								Trace.WriteLine(e.Message);
								OnFatalError(e);
							}
						}
						break;

				}

				if (ExtremeDebugging)
				{
#if TRACE
					Trace.WriteLine("Rollback Debugging. ");
#endif
					DebugDump();
				}

				if (ExtremeIntegrityChecking)
				{
					DebugExtremeIntegrityCheck();
				}
			}

			// as it is pretty painful to develop code against viewmodels when an undo can abort/commit transactions
			// for example, this can happen if you rename an identity, causing proper AOM events when you do PropertyChanged(key)
			// but it'll spawn another transaction in rollledback mode so no rename will happen but this method
			// WILL commit that transaction, ending up with the current transaction being null.
			// we need the current transaction to be ready set afterwards, so set the current transaction here
			// if we get null.  If we get an exception that occured during rollback, look above for our rollback code and why stuff got left in it.
			if (NestedTransactionStack.Count > 0)
				CurrentTransaction = NestedTransactionStack.Peek();

			OperationalState = OperationalState.RolledBack;

			if (RolledBack != null)
			{
				try
				{
					CompletionEventArgs args = new CompletionEventArgs(record, Maximum, Current);

					RolledBack(this, args);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			string attributeHintString = AomPathParser.ConvertToPatternPath(originalPath);

			// perform the business rule checks. 
			BusinessRuleViolations violations = new BusinessRuleViolations();

			OperationalState = OperationalState.PerformingBusinessLogicChecks;

			try
			{
				PerformBusinessLogicChecks(path, violations);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				OnFatalError(e);
			}

			OperationalState = OperationalState.PerformedBusinessLogicChecks;

			if (PerformedBusinessLogic != null)
			{
				try
				{
					PerformedBusinessLogic(this, violations);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			OperationalState = OperationalState.Validated;

			if (violations.Count == 0)
			{
				if (Validated != null)
				{
					try
					{
						Validated(this, originalPath, path, record);
					}
					catch (Exception e)
					{
						Trace.WriteLine(e.Message);
						OnFatalError(e);
					}
				}
			}

			OperationalState = OperationalState.Ready;

			// record is the record we have just rolled back (bit of a misnomer) and all the real events that occured are in seriliazedRecord, so store that. 
			record.Events = seriliazedRecord;

			// now add it to the redo transactions if told to
			if (addToRedo)
				m_redoTransactionHistory.Add(record);

			OnPropertyChanged("UndoCount");
			OnPropertyChanged("RedoCount");
			OnPropertyChanged("Dirty");
			m_isInRollback = false;
		}

		public void Redo(int count)
		{
			for (int i = 1; i <= count; i++)
				Redo(count, i);
		}


		/// <summary>
		/// Redoes the last undone transaction. 
		/// </summary>
		public void Redo()
		{
			Redo(1, 1);
		}

		internal void Redo(int Maximum, int Current)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}
			if (IsInTransaction)
			{
				throw new InvalidOperationException("ERROR: You cannot Redo an operation when the TransactionManager is in a transaction. You must Rollback that transaction first. ");
			}
			if (!this.CanModify)
			{
				throw new InvalidOperationException("ERROR: The TransactionManager is in the " + this.OperationalState.ToString() + " state so operations cannot be Redone. ");
			}

			// ensure there is something to Redo
			if (RedoTransactions.Count == 0)
			{
				return;
			}

			// get the latest one
			Record record = RedoTransactions[RedoTransactions.Count - 1];

			// remove the last record
			RedoTransactions.RemoveAt(RedoTransactions.Count - 1);

			m_isInRollback = true;
			m_isInRedo = true;

			this.OperationalState = OperationalState.Redoing;

			if (Redoing != null)
			{
				try
				{
					CompletionEventArgs args = new CompletionEventArgs(record, Maximum, Current);

					Redoing(this, args);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			// don't generate an unto stack event if we are in the middle of a multiple redo, only if this is the last one
			if (Current == Maximum)
			{
				// the user called for a redo. store the command for serialisation
				CommandRedo redoCommand = new CommandRedo(this.MacroContext, this, Maximum);
				Publisher.Publish(MacroContext, redoCommand);
			}

			OperationalState = OperationalState.InternalRollingBack;

			string originalPath = "";
			string path = "";

			if (record.Events.Count > 0)
			{
                originalPath = record.Events.Peek().FullOriginalScopePath;
                path = record.Events.Peek().FullScopePath;
            }

			HistoryStack seriliazedRecord = new HistoryStack();

			while (record.Events.Count > 0)
			{
				AomEventArgsBase anEvent = record.Events.Pop();
				seriliazedRecord.Push(anEvent);

				originalPath = AomPathParser.DetermineMostGenericPath(anEvent.FullOriginalScopePath, originalPath);
				path = AomPathParser.DetermineMostGenericPath(anEvent.FullScopePath, path);

				switch (anEvent.Type)
				{
					case Events.Action.OnAfterPropertyChanged:
						PropertyArgs changeArgs = anEvent as PropertyArgs;

						object[] parameters = new object[1];
						parameters[0] = changeArgs.NewData;

						string[] accessor = changeArgs.Path.Split('.');

						changeArgs.Source.GetType().InvokeMember(accessor[accessor.Length - 1], BindingFlags.SetProperty, null, changeArgs.Source, parameters);
						break;

					case Events.Action.OnAfterInsert:
						InsertArgs insertArgs = anEvent as InsertArgs;

						IAomArray theArray = insertArgs.Source as IAomArray;
						IAomMap theMap = insertArgs.Source as IAomMap ;
						
						if (theArray != null)
						{
							IList array = insertArgs.Source as IList;
							int index = Convert.ToInt32(insertArgs.KeyValue);

							// must use insert so it is inserted at the right place, but 
							// must also cope with the idiosyncracies of insert and the special case
							// where the object could have been moved to the end of the list. 
							if (array.Count == index)
								array.Add(insertArgs.NewData);
							else
								array.Insert(Convert.ToInt32(insertArgs.KeyValue), insertArgs.NewData);
						}

						if (theMap != null)
						{
							AomObjectBase oldObject = insertArgs.OldData as AomObjectBase ;
							AomObjectBase newObject = insertArgs.NewData as AomObjectBase ;

							if (oldObject != null && newObject != null)
							{
								string key = theMap.Key;
								object keyValue = oldObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, oldObject, null);
								object newValue = newObject.GetType().InvokeMember(key, BindingFlags.GetProperty, null, newObject, null);
								string keyString = keyValue.ToString().ToUpper();
								string newKeyString = newValue.ToString().ToUpper();

								if (String.Compare(keyString, newKeyString, true) == 0)
								{
									// sometimes we need to insert over a pinned item,
									// so as to avoid an exception just firstly add over the item, 
									// remembering the item we are inserting should be replacing the object currently there.
									// this is different to above where an insert of a pinned item
									// is being replaced by something else. 
									theMap.Add(newObject);
								}
								else
									theMap.Add(insertArgs.NewData);
							}
							else
							theMap.Add(insertArgs.NewData);
						}
						break;

					case Events.Action.OnAfterReorder:
						ReorderArgs reorderArgs = anEvent as ReorderArgs;

						object[] parameters3 = new object[2];
						parameters3[0] = reorderArgs.Indices;
						parameters3[1] = reorderArgs.TargetIndex;

						reorderArgs.Source.GetType().InvokeMember("Reorder", BindingFlags.InvokeMethod, null, reorderArgs.Source, parameters3);
						break;

					case Events.Action.OnAfterUnreorder:
						UnreorderArgs unreorderArgs = anEvent as UnreorderArgs;

						object[] parameters4 = new object[2];
						parameters4[0] = unreorderArgs.Indices;
						parameters4[1] = unreorderArgs.TargetIndex;

						unreorderArgs.Source.GetType().InvokeMember("Unreorder", BindingFlags.InvokeMethod, null, unreorderArgs.Source, parameters4);
						break;

					case Events.Action.OnAfterPutItem:
						PutItemArgs putItemArgs = anEvent as PutItemArgs;

						object[] parameters5 = new object[2];
						parameters5[0] = putItemArgs.Index;
						parameters5[1] = putItemArgs.NewData;

						putItemArgs.Source.GetType().InvokeMember("SetAt", BindingFlags.InvokeMethod, null, putItemArgs.Source, parameters5);
						break;

					case Events.Action.OnAfterRemove:
						RemoveArgs removeArgs = anEvent as RemoveArgs;

						IAomArray theArray2 = removeArgs.Source as IAomArray ;
						IAomMap theMap2 = removeArgs.Source as IAomMap;
						
						if (theArray2 != null)
						{
							IList array = removeArgs.Source as IList;
							array.RemoveAt(Convert.ToInt32(removeArgs.KeyValue));
						}
						if (theMap2 != null)
						{
							theMap2.Remove(removeArgs.KeyValue);
						}
						break;

					case Events.Action.OnAfterSwap:
						SwapArgs swapArgs = anEvent as SwapArgs;

						object[] parameters6 = new object[2];
						parameters6[0] = swapArgs.FirstIndex;
						parameters6[1] = swapArgs.SecondIndex;

						swapArgs.Source.GetType().InvokeMember("Swap", BindingFlags.InvokeMethod, null, swapArgs.Source, parameters6);
						break;

					case Events.Action.OnAfterRemoveMultiple:
						RemoveMultipleArgs removeMultipleArgs = anEvent as RemoveMultipleArgs;

						object[] parameters7 = new object[1];
						parameters7[0] = removeMultipleArgs.Indices;

						removeMultipleArgs.Source.GetType().InvokeMember("RemoveMultiple", BindingFlags.InvokeMethod, null, removeMultipleArgs.Source, parameters7);
						break;

					case Events.Action.OnAfterInsertMultiple:
						InsertMultipleArgs insertMultipleArgs = anEvent as InsertMultipleArgs;

						object[] parameters8 = new object[2];
						parameters8[0] = insertMultipleArgs.Indices;
						parameters8[1] = insertMultipleArgs.NewItems;

						insertMultipleArgs.Source.GetType().InvokeMember("InsertMultiple", BindingFlags.InvokeMethod, null, insertMultipleArgs.Source, parameters8);
						break;

					case Events.Action.OnAfterInsertCollection:
						InsertCollectionArgs insertCollectionArgs = anEvent as InsertCollectionArgs;

						object[] parameters9 = new object[3];
						parameters9[0] = insertCollectionArgs.NewItems;
						parameters9[1] = insertCollectionArgs.Index;

						insertCollectionArgs.Source.GetType().InvokeMember("InsertCollectionBefore", BindingFlags.InvokeMethod, null, insertCollectionArgs.Source, parameters9);
						break;

					case Events.Action.OnAfterRemoveCollection:
						RemoveCollectionArgs removeCollectionArgs = anEvent as RemoveCollectionArgs;

						object[] parameters10 = new object[3];
						parameters10[0] = removeCollectionArgs.FirstIndex;
						parameters10[1] = removeCollectionArgs.OldItems.Count;

						removeCollectionArgs.Source.GetType().InvokeMember("RemoveCollection", BindingFlags.InvokeMethod, null, removeCollectionArgs.Source, parameters10);
						break;

					case Events.Action.OnAfterClear:
						ClearArgs clearArgs = anEvent as ClearArgs;

						IAomArray theArray3 = clearArgs.Source as IAomArray ;
						IAomMap theMap3;

						if (theArray3 != null)
						{
							theArray3.Clear();
						}
						else
						{
							// some kind of IAomMap
							theMap3 = clearArgs.Source as IAomMap;

							theMap3.Clear();
						}

						break;

					case Events.Action.OnAfterCustom:
						// call the delegate the user registered to redo this event for them
						CustomArgs customArgs = anEvent as CustomArgs;
						if (CustomRedo != null)
						{
							try
							{
								CustomRedo(this, customArgs);
							}
							catch (Exception e)
							{
								Trace.WriteLine(e.Message);
								OnFatalError(e);
							}
						}
						break;

				}
				if (ExtremeDebugging)
				{
					Trace.WriteLine("Rollback Debugging. ");

					DebugDump();
				}

				if (ExtremeIntegrityChecking)
				{
					DebugExtremeIntegrityCheck();
				}
			}

			OperationalState = OperationalState.RolledBack;

			if (Redone != null)
			{
				try
				{
					CompletionEventArgs args = new CompletionEventArgs(record, Maximum, Current);

					Redone(this, args);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			string attributeHintString = AomPathParser.ConvertToPatternPath(originalPath);

			// perform the business rule checks. 
			BusinessRuleViolations violations = new BusinessRuleViolations();

			OperationalState = OperationalState.PerformingBusinessLogicChecks;

			try
			{
				PerformBusinessLogicChecks(path, violations);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				OnFatalError(e);
			}

			OperationalState = OperationalState.PerformedBusinessLogicChecks;

			if (PerformedBusinessLogic != null)
			{
				try
				{
					PerformedBusinessLogic(this, violations);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
					OnFatalError(e);
				}
			}

			OperationalState = OperationalState.Validated;

			if (violations.Count == 0)
			{
				if (Validated != null)
				{
					try
					{
						Validated(this, path, originalPath, record);
					}
					catch (Exception e)
					{
						Trace.WriteLine(e.Message);
						OnFatalError(e);
					}
				}
			}

			OperationalState = OperationalState.Ready;

			// record is the record we have just rolled back (bit of a misnomer) and all the real events that occured are in seriliazedRecord, so store that. 
			record.Events = seriliazedRecord;

			m_undoTransactionHistory.Add(record);

			OnPropertyChanged("UndoCount");
			OnPropertyChanged("RedoCount");
			OnPropertyChanged("Dirty");
			m_isInRedo = false;
			m_isInRollback = false;
		}

		public void PerformAllPrecommittingChecks()
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}
			if (this.OperationalState == OperationalState.CallingInternalValidated)
			{
				throw new InvalidOperationException("ERROR: The TransactionManager is in the " + this.OperationalState.ToString() + " state so you cannot perform any pre-committing checks. ");
			}

			this.PerformPreCommittingChecks(RootObjectName, null);
		}

		/// <summary>
		/// Adds a pre-committing handler to the system.
		/// The path supports using the Minus (-) character to indicate no depth check is to be made, 
		/// and * for wildcards. 
		/// 
		/// If a handler already exists for the path, it is replaced. 
		/// </summary>
		/// <param name="pathPattern"></param>
		/// <param name="callback"></param>
		internal void RegisterPrecommittingHandler(string pathPattern, onPrecommitting callback)
		{
			if (pathPattern == null)
			{
				throw new ArgumentNullException("pathPattern");
			}

			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}

			// replace any existing handler for the same path
			if (PrecommittingFunctions.ContainsKey(pathPattern))
				PrecommittingFunctions.Remove(pathPattern);

			PrecommittingFunctions[pathPattern] = callback;
		}

		/// <summary>
		/// Deletes a pre-comitting handler.
		/// </summary>
		/// <param name="pathPattern"></param>
		internal void DeregisterPrecommittingHandler(string pathPattern)
		{
			if (PrecommittingFunctions.ContainsKey(pathPattern))
				PrecommittingFunctions.Remove(pathPattern);
		}

		/// <summary>
		/// Removes all pre-committing business rules from the TransactionManager.
		/// </summary>
		internal void DeregisterAllPrecommittingHandlers()
		{
			PrecommittingFunctions.Clear();
		}

		internal void PerformPreCommittingChecks(string path, Record transactionRecord)
		{
			if (PrecommittingFunctions.Count == 0)
				return;

			List<string> theOriginalPattern;

			AomPathParser.SplitPath(AomPathParser.ConvertToPatternPath(path), out theOriginalPattern);

			List<string> theOriginalPath;

			AomPathParser.SplitPath(path, out theOriginalPath);

			// we have to walk up the path descending from the longest to the shortest to ensure we catch
			// all possibilities
			for (int i = 0; i < theOriginalPattern.Count; i++)
			{
				string thePartialPath = AomPathParser.JoinPath(theOriginalPattern, ".", theOriginalPattern.Count - i);

				onPrecommitting handler = null;

				if (PrecommittingFunctions.TryGetValue(thePartialPath, out handler))
				{
					// construct the full path now to the correct depth and send it into the call to the handler. 
					string theFullPath = AomPathParser.JoinPath(theOriginalPath, ".", theOriginalPattern.Count - i);

					handler(this, theFullPath, transactionRecord);

					// you cannot apply multiple rules to the same path (since rule lookup is a dict) existing rules are replaced but it still applies directly
					// in the instance that the rule path is the same as the transaction path. thus we should break here. 
					break;
				}
			}
		}

		#region Business Logic

		/// <summary>
		/// This function checks to see whether or not all the business rules are completed for the current configuration,and returns
		/// a list of pending business rules and where they are in the configuration tree.
		/// </summary>
		/// <returns></returns>
		public BusinessRuleViolations DetermineBusinessRuleViolations()
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			if (this.OperationalState == OperationalState.CallingInternalValidated)
			{
				throw new InvalidOperationException("ERROR: You can only call DetermineBusinessLogic whilst a transaction is in the Precommitting, Committing, Rolling back, Redoing or Validated state. ");
			}

			BusinessRuleViolations retVal = new BusinessRuleViolations();

			PerformBusinessLogicChecks(RootObjectName, retVal);

			return retVal;
		}

		/// <summary>
		/// this function adds a business rule to the system.
		/// </summary>
		/// <param name="path">the path to trigger business rules on </param>
		/// <param name="callback">the callback method to trigger. </param>
		internal void RegisterBusinessLogicHandler(string path, onExecuteBusinessLogic callback)
		{
			if (BusinessLogicFunctions.ContainsKey(path))
				BusinessLogicFunctions.Remove(path);

			BusinessLogicFunctions.Add(path, callback);
		}

		/// <summary>
		/// Deletes a business rule handler.
		/// </summary>
		/// <param name="path"></param>
		internal void DeregisterBusinessLogicHandler(string path)
		{
			if (BusinessLogicFunctions.ContainsKey(path))
				BusinessLogicFunctions.Remove(path);
		}

		/// <summary>
		/// Removes all business rules from the TransactionManager.
		/// </summary>
		internal void DeregisterAllBusinessLogicHandlers()
		{
			BusinessLogicFunctions.Clear();
		}

		/// <summary>
		/// Calls the most specific business rule handler registered for the path.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="violations"></param>
		internal void PerformBusinessLogicChecks(string path, BusinessRuleViolations violations)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			if (violations == null)
				throw new ArgumentNullException("violations");

			if (BusinessLogicFunctions.Count == 0)
				return;

			List<string> theOriginalPattern;

			AomPathParser.SplitPath(AomPathParser.ConvertToPatternPath(path), out theOriginalPattern);

			List<string> theOriginalPath;

			AomPathParser.SplitPath(path, out theOriginalPath);

			// we have to walk up the path descending from the longest to the shortest to ensure we catch
			// all possibilities
			for (int i = 0; i < theOriginalPattern.Count; i++)
			{
				string thePartialPath = AomPathParser.JoinPath(theOriginalPattern, ".", theOriginalPattern.Count - i);

				onExecuteBusinessLogic handler = null;

				if (BusinessLogicFunctions.TryGetValue(thePartialPath, out handler))
				{
					// construct the full path now to the correct depth and send it into the call to the handler. 
					string theFullPath = AomPathParser.JoinPath(theOriginalPath, ".", theOriginalPattern.Count - i);

					handler(this, theFullPath, violations);
					return;
				}
			}
		}

		#endregion

		/// <summary>
		/// Registers the specified object.
		/// </summary>
		/// <param name="theObject">The object.</param>
		public void Register(AomObjectBase theObject)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			ManagedObject value;
			if (ObjectBag.TryGetValue(theObject, out value))
			{
				throw new InvalidOperationException("ERROR: You have tried to register an object with the transaction manager twice. ");
			}
			ObjectBag[theObject] = new ManagedObject(theObject, theObject.Owner);

			string path = theObject.QueryPath();

			IAomMap theAomMap = theObject as IAomMap;

			// see if this is a reference collection
			ReferenceResolverCollection rrCollection = null;
			foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
			{
				ReferenceResolverCollection rrBase = kvp.Value as ReferenceResolverCollection;

				if (rrBase != null && rrBase.Path.CompareTo(path) == 0)
				{
					rrCollection = rrBase;
					break;
				}
			}

			if (theAomMap == null)
			{
				IAomInternalArray theAomArray = theObject as IAomInternalArray ;
				if (theAomArray != null)
					theAomMap = theAomArray.IndexMap;
			}

			// if we have an IAomMap, and there is one or more pinned collection items, then
			// pinEm in as required. 
			if (theAomMap != null && rrCollection != null && rrCollection.PinnedItemDictionary.Count > 0)
			{
				foreach (KeyValuePair<string, AomObjectBase> kvp in rrCollection.PinnedItemDictionary)
				{
					// if it's not there, pin it in. remembering we cant rely on TM events since we're not registered and it wouldn't be an assert to do that. 
					if (!theAomMap.Exists(kvp.Key))
					{
						// pin this guy in. we have to by-pass the AomArray events and invoke the internal IAomMap ones.
						// Thats why this routine only works on IAomInternalMaps, nothing else. 
						IAomInternalMap internalMap = theAomMap as IAomInternalMap;
						if (internalMap != null)
							internalMap.Add(kvp.Value.Clone(), null);
					}
				}
			}
		}

		/// <summary>
		/// Unregisters the specified object.
		/// </summary>
		/// <param name="theObject">The object.</param>
		public void Unregister(AomObjectBase theObject)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			ManagedObject value;
			if (!ObjectBag.TryGetValue(theObject, out value))
			{
				throw new InvalidOperationException("ERROR: You have tried to unregister and object with the Transaction Manager but that object is not registed. ");
			}
			ObjectBag.Remove(theObject);
		}

		#endregion

		#region Debug Methods

		/// <summary>
		/// Causes the Transaction Manager to emit debug information on Trace.WriteLine
		/// </summary>
		public void DebugDump()
		{
#if TRACE
			Trace.WriteLine("Output Dump:");
			Trace.WriteLine("------------");
			Trace.WriteLine("Root Object Name: " + Convert.ToString(RootObjectName));
			foreach (KeyValuePair<AomObjectBase, ManagedObject> kvp in ObjectBag)
			{
				Trace.WriteLine("Path: " + kvp.Key.AomObjectIdentifier + ", " + kvp.Key.QueryPath());
			}

			Trace.WriteLine("");
			Trace.WriteLine("One-To-Many References:");
			Trace.WriteLine("-----------------------");
			foreach (KeyValuePair<AomObjectBase, Dictionary<AomObjectBase, string>> kvp in OneToManyReferences)
			{
				Trace.WriteLine("Parent Object: " + kvp.Key.AomObjectIdentifier + ", " + kvp.Key.QueryPath());
				foreach (KeyValuePair<AomObjectBase, string> kvp2 in kvp.Value)
				{
					Trace.WriteLine("             : " + kvp2.Key.AomObjectIdentifier + ", " + kvp2.Key.QueryPath());
				}
			}

			Trace.WriteLine("");
			Trace.WriteLine("Many-To-One References:");
			Trace.WriteLine("-----------------------");
			foreach (KeyValuePair<AomObjectBase, Dictionary<AomObjectBase, string>> kvp in ManyToOneReferences)
			{
				Trace.WriteLine("Child Object : " + kvp.Key.AomObjectIdentifier + ", " + kvp.Key.QueryPath());
				foreach (KeyValuePair<AomObjectBase, string> kvp2 in kvp.Value)
				{
					Trace.WriteLine("             : " + kvp2.Key.AomObjectIdentifier + ", " + kvp2.Key.QueryPath());
				}
			}
#endif

		}

		/// <summary>
		/// Debugs the extreme integrity check.
		/// </summary>
		public void DebugExtremeIntegrityCheck()
		{
#if TRACE
			bool violation = false;

			Trace.WriteLine("Violations:");
			Trace.WriteLine("-----------");
#endif
			// goes throug hthe ObjectBag and sees if there are any objects directly attached to the TransactionManager. 
			foreach (KeyValuePair<AomObjectBase, ManagedObject> kvp in ObjectBag)
			{
				if (kvp.Key.Owner == null)
				{
#if TRACE
					Trace.WriteLine("Owner is Null: " + kvp.Key.QueryPath());
#endif
				}
			}

			// goes through the onetomany references and see if the reverse is the case:
			// false violation: you will get this "error" if you are sneaky and in the "PropertyChanged/PropertyChanging"
			// callback you change the value of the referenced object back to what it was before the PropertyChanging callback...
			// then of course there was no change at all and so no ManyToOne will be setup so everything is sweet.  ha ha.
			foreach (KeyValuePair<AomObjectBase, Dictionary<AomObjectBase, string>> kvp in OneToManyReferences)
			{
				foreach (KeyValuePair<AomObjectBase, string> kvp2 in kvp.Value)
				{
					if (!ManyToOneReferences.ContainsKey(kvp2.Key))
					{
#if TRACE
						violation = true;
						Trace.WriteLine("MTOREF: Object: " + kvp.Key.AomObjectIdentifier);
#endif
					}
				}
			}

			// goes through each many to onereference and see if the reference exists this way in the one to many updates
			foreach (KeyValuePair<AomObjectBase, Dictionary<AomObjectBase, string>> kvp in ManyToOneReferences)
			{
				foreach (KeyValuePair<AomObjectBase, string> kvp2 in kvp.Value)
				{
					if (!OneToManyReferences.ContainsKey(kvp2.Key))
					{
#if TRACE
						violation = true;
						Trace.WriteLine("OTMREF: Object: " + kvp.Key.AomObjectIdentifier);
#endif
					}
				}

				if (kvp.Value.Count == 0)
				{
#if TRACE
					violation = true;
					Trace.WriteLine("OTMMT:  Object: " + kvp.Key.AomObjectIdentifier);
#endif
				}
			}
#if TRACE
			Trace.WriteLine("<<EndOfViolations>>");
#endif
		}

		#endregion

		/// <summary>
		/// Returns a list of objects that reference the current object. 
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns>Returns an IList of AomObjectBase</returns>
		public IList ReferencingObjects(AomObjectBase theObject)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			Dictionary<AomObjectBase, string> referencingObjects;

			if (!OneToManyReferences.TryGetValue(theObject, out referencingObjects))
			{
				return null;
			}

			List<AomObjectBase> retVal = new List<AomObjectBase>();

			foreach (KeyValuePair<AomObjectBase, string> kvp in referencingObjects)
			{
				retVal.Add(kvp.Key);
			}

			return retVal;
		}

		/// <summary>
		/// Returns a list of objects that are referenced by the current object. 
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns>Returns an IList of AomObjectBase</returns>
		public IList ReferencedObjects(AomObjectBase theObject)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			Dictionary<AomObjectBase, string> referencingObjects;

			if (!ManyToOneReferences.TryGetValue(theObject, out referencingObjects))
			{
				return null;
			}

			List<AomObjectBase> retVal = new List<AomObjectBase>();

			foreach (KeyValuePair<AomObjectBase, string> kvp in referencingObjects)
			{
				retVal.Add(kvp.Key);
			}

			return retVal;
		}

		public AomObjectBase ResolveReference(string wellKnownName, string attributeName, AomObjectBase source)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			ReferenceResolverBase referenceResolver;

			if (!ReferenceResolvers.TryGetValue(wellKnownName, out referenceResolver))
			{
				throw new InvalidOperationException("In the schema you are using the 'referenceresolver' for a resolver that has not been set on the Transaction Manager with AddReferenceResolver. ");
			}

			ReferenceResolverCollection referenceResolverCollection = referenceResolver as ReferenceResolverCollection;

			if (null == referenceResolverCollection)
				return null;

            AomObjectBase objectAtPath = RetrieveObjectAtPath(referenceResolverCollection.Path);
            object attributeValue = source.QueryAttribute(attributeName);

			IAomMap theAomMap = objectAtPath as IAomMap;
			if (theAomMap == null)
			{
				IAomInternalArray theAomArray = objectAtPath as IAomInternalArray;
				if (theAomArray != null)
					theAomMap = theAomArray.IndexMap;
			}

			AomObjectBase item = theAomMap.Item(attributeValue);

			if (item == null)
			{
				Trace.WriteLine("Unresolved Reference: Attribute=" + attributeName.ToString() + ", keyValue=" + attributeValue.ToString());
			}

			return item;
		}

		public ValroTro.Aom.Generic.IAomMap GetResolveReferenceCollection(String strResolverName)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			ReferenceResolverBase referenceResolver;
			if (!ReferenceResolvers.TryGetValue(strResolverName, out referenceResolver))
			{
				throw new ArgumentException("ERROR: The resolved called '" + strResolverName + "' is not known. ");
			}
			ReferenceResolverCollection referenceResolverCollection = referenceResolver as ReferenceResolverCollection;
			AomObjectBase objectAtPath = RetrieveObjectAtPath(referenceResolverCollection.Path);
			
			IAomMap theAomMap = objectAtPath as IAomMap;
			if (theAomMap == null)
			{
				IAomInternalArray theAomArray = objectAtPath as IAomInternalArray;
				if (theAomArray != null)
					theAomMap = theAomArray.IndexMap;
			}

			return theAomMap;
		}

		internal bool UpdateReferencesForReplacedKeyedItem(AomObjectBase oldInsertObject, AomObjectBase newInsertObject)
		{
			Dictionary<AomObjectBase, string> referees;

			if (!OneToManyReferences.TryGetValue(oldInsertObject, out referees))
				return false;

			foreach(KeyValuePair<AomObjectBase, string> kvp in referees)
			{
				Dictionary<AomObjectBase, string> source;

				ManyToOneReferences.TryGetValue(kvp.Key, out source);

				// remove the ref bnetween the value and the source
				source.Remove(oldInsertObject);

				// and add it in with the new key
				source.Add(newInsertObject, "");
			}

			// then remove the ref between the source and the value. this engenders complete removal of the old value
			OneToManyReferences.Remove(oldInsertObject);

			OneToManyReferences[newInsertObject] = referees;

			return true;
		}

		internal Dictionary<AomObjectBase, string> BuildReferences(ManagedObjects objectsToCheckReferencesFor)
		{
			Dictionary<AomObjectBase, string> objectsToDelete = new Dictionary<AomObjectBase, string>();

			// go through the ManagedObjects looking for resolved references
			foreach(KeyValuePair<AomObjectBase, ManagedObject> kvpObj in objectsToCheckReferencesFor)
			{
				// the object in this instance could/should be a MULTI object.
				// as a MULTI object also is a configuration
				// but is a properties object too
				AomObjectBase theObject = kvpObj.Key;

				string schemaClassName = theObject.AomSchemaClassName;

				AomReferenceMap references = SchemaDefinition.GetStaticSchema().Classes[schemaClassName].AllReferences;
				if (references.Count != 0)
				{
					int unresolvedCount = 0;

					foreach (KeyValuePair<string, AomReference> kvp in references)
					{
						AomReference reference = kvp.Value;
						// what about properties directly attached to a configuration?
						
						// load the attribute in case it is not loaded in
						theObject.QueryAttribute(reference.AttributeName);

						AomObjectBase item = ResolveReference(reference.ReferenceResolver, reference.AttributeName, theObject);

						if (null == item)
							unresolvedCount++;
					}

					if( (unresolvedCount != references.Count && unresolvedCount > 0) || unresolvedCount == references.Count)
					{
						// it has some unresolved references, so must have died: return it for deleting... 
						objectsToDelete.Add(theObject, "");
					}
					else
					{
						foreach (KeyValuePair<string, AomReference> kvp in references)
						{
							AomReference reference = kvp.Value;

							// load the attribute in case it is not loaded in
							theObject.QueryAttribute(reference.AttributeName);

							AomObjectBase item = ResolveReference(reference.ReferenceResolver, reference.AttributeName, theObject);
					
							if (null != item)
							{
#if TRACE
								Trace.WriteLine("Reference:  Dependent = " + theObject.AomObjectIdentifier + ", " + theObject.QueryPath());
								Trace.WriteLine("            Parent    = " + item.AomObjectIdentifier + ", " + item.QueryPath());
#endif
								// add it to tbe OneToMany 
								Dictionary<AomObjectBase, string> objectsWithAReferenceOnThisObject;

								if (!OneToManyReferences.ContainsKey(item))
								{
									objectsWithAReferenceOnThisObject = new Dictionary<AomObjectBase, string>();
									OneToManyReferences[item] = objectsWithAReferenceOnThisObject;
								}
								else
								{
									objectsWithAReferenceOnThisObject = OneToManyReferences[item];
								}

								objectsWithAReferenceOnThisObject.Add(theObject, "");

								// add it to ManyToOne
								Dictionary<AomObjectBase, string> oneRefs;
								if (!ManyToOneReferences.TryGetValue(theObject, out oneRefs))
								{
									oneRefs = new Dictionary<AomObjectBase, string>();
								}

								oneRefs.Add(item, "");
								ManyToOneReferences[theObject] = oneRefs;
							}
						}
					}
				}
			}

			foreach (KeyValuePair<AomObjectBase, string> kvp in objectsToDelete)
			{
				System.Diagnostics.Trace.WriteLine("objectsToDelete: " + kvp.Key.AomObjectIdentifier);
			}

			return objectsToDelete;
		}

		/// <summary>
		/// go from a path of the format SomeThing.a.b.c to something, then c, then b then a
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		internal AomObjectBase RetrieveObjectAtPath(string path)
		{
			string[] parts = path.Split('.');
			AomObjectBase theObject = RootObject;

			for (int i = 1; i < parts.Length; i++)
			{
				theObject = theObject.QueryObject(parts[i]);
			}

			return theObject;
		}

		/// <summary>
		/// Gets the first object in the collection of the named resolver.
		/// </summary>
		/// <param name="resolverName">The resolver name.</param>
		/// <returns></returns>
		public AomObjectBase GetAnyValidReferenceFor(string resolverName)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			ReferenceResolverBase resolver = ReferenceResolvers[resolverName];

			if (resolver == null)
				throw new ArgumentException("ERROR: resolverName is not known. ");

			if (resolver.ReferenceResolverType != ReferenceResolverType.Collection)
				throw new InvalidOperationException("ERROR: The only currently supported resolver type is a collection. ");

			ReferenceResolverCollection rrCollection = (ReferenceResolverCollection)resolver;

			IAomMap theAomMap = RetrieveObjectAtPath(rrCollection.Path) as IAomMap;

			if (theAomMap == null)
			{
				IAomInternalArray theAomArray = RetrieveObjectAtPath(rrCollection.Path) as IAomInternalArray;
				if (theAomArray != null)
					theAomMap = theAomArray.IndexMap;
			}

			if (theAomMap.Count == 0)
				return null;
			else
			{
				// find the first valid object in the collection. 
				return (theAomMap.ArrayView as IAomArray).GetAt(0) as AomObjectBase;
			}
		}

		public ReferenceResolverCollection GetReferenceResolverForMap(IAomMap theMap)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			if (theMap == null)
				return null;

			AomObjectBase mapAsObject = theMap as AomObjectBase;
			if (mapAsObject == null)
				mapAsObject = theMap.ArrayView;

			if (mapAsObject == null)
				return null;

			// find the rralreadyexists with the path as theMap.path
			string pathToMap = mapAsObject.QueryPath();

			foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
			{
				ReferenceResolverCollection collection = kvp.Value as ReferenceResolverCollection;
				if (collection != null && collection.Path.ToUpper().CompareTo(pathToMap.ToUpper()) == 0)
					return collection;
			}

			return null;
		}

		/// <summary>
		/// Returns whether or not the item is pinned. 
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns>true if the collection is pinned by the map, false if not</returns>
		public bool IsPinned(AomObjectBase theObject)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			if (theObject == null)
				return false;

			// firstly figure out if the object is owned by a map or not
			string pathToCheck = theObject.QueryPath().ToUpper();

			// find the rralreadyexists with the path as theMap.path
			foreach (KeyValuePair<string, ReferenceResolverBase> kvp in this.ReferenceResolvers)
			{
				if (kvp.Value.ReferenceResolverType == ReferenceResolverType.Collection)
				{
					ReferenceResolverCollection collection = kvp.Value as ReferenceResolverCollection;
					if (collection != null)
					{
						foreach (KeyValuePair<string, AomObjectBase> kvp2 in collection.PinnedItemDictionary)
						{
							string pinnedItemPath = collection.Path + ".Item(\"" + ValroTro.Aom.Xml.Helpers.EncodeXMLCompatibleString(kvp2.Key.ToString()) + "\")";
							AomObjectBase item = AomWalker.GetObjectAtPath(collection.Path, RootObject, true);

							IAomArray theArray = item as IAomArray;
							if (theArray != null)
							{
								IAomInternalArray theInternalArray = item as IAomInternalArray;
								if (theInternalArray != null)
								{
									IAomMap theAomMap = theInternalArray.IndexMap;
									if (theAomMap != null)
									{
										pinnedItemPath = collection.Path + ".Item(" + ((IList)theArray).IndexOf(theAomMap.Item(kvp2.Key)).ToString() + ")";
									}
								}
							}
							pinnedItemPath = pinnedItemPath.ToUpper();

							if (pathToCheck.CompareTo(pinnedItemPath) == 0)
								return true;
						}
					}
				}
			}

			// OK, so it wasn't a FULL pin (where its in the IAomMp, its footer may be
			// so try that next
			AomObjectBase owner = theObject.Owner ;
			if (owner != null)
			{
				IAomArray theEntireArray = owner as IAomArray;
				if (theEntireArray != null)
				{
					string entireArrayPath = owner.QueryPath();

					// this makes the path generically the same since it retaps all the indexes to TransactionManager.ArrayPinnedItemKey
					entireArrayPath = AomPathParser.ConvertToPatternPath(entireArrayPath);
					if (SemiPinnedArrayItems.ContainsKey(entireArrayPath))
					{
						ArrayPinnedItemRecord info = SemiPinnedArrayItems[entireArrayPath];

						string propertyValue = "";

						// get the property value
						try
						{
							propertyValue = AomWalker.GetValueAtPath(info.PropertyName, theObject) as String;

							// firstly check if the property names(values) matchyup
							if (info.PropertyValue.ToUpper().CompareTo(propertyValue.ToUpper()) == 0)
							{
								// this is the last one. 
								// we know we are pinned if we are the last item in the array too
								if (theEntireArray.GetAt(theEntireArray.Count - 1) == theObject)
									return true;
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a dictionary of key/value strings on the map it is provided, that are pinned
		/// Example:
		///		Rule One
		///		Rule Zero
		///		
		///		Provided in the aom defintion with Rule Zero as pinned, this function would return, when relevant (i.e. if you are passing it the TM.ConfigurationSecurity()....
		///		KeyValuePair<string, AomObjectBase>(ObjectBase.KeyProperty as string, ...) 
		///		i.e. 
		///		<Rule Zero> as the Key
		///		the actual instance of Rule zero on the <Rule Zero> property as the value. 
		/// </summary>
		/// <param name="theMap"></param>
		/// <returns></returns>
		public Dictionary<string, AomObjectBase> GetPinnedItemsForMap(IAomMap theMap)
		{
			if (m_rootObject == null)
			{
				throw new InvalidOperationException("ERROR: You have not initialized the TransactionManager. ");
			}

			Dictionary<string, AomObjectBase> thePinnedItems = new Dictionary<string, AomObjectBase>();
			
			if (theMap == null)
				return thePinnedItems;

			ReferenceResolverCollection theRRMap = GetReferenceResolverForMap(theMap);
			if (theRRMap == null)
				return thePinnedItems;

			// find the root object via the path
            AomObjectBase array = AomWalker.GetObjectAtPath(theRRMap.Path, RootObject, true);

			IAomArray theAomArray = array as IAomArray;
			if (theAomArray != null)
			{
				if (theAomArray is IAomInternalArray)
				{
					for (int i = 0; i < theAomArray.Count; i++)
					{
						if ((theAomArray.GetAt(i) as AomObjectBase).Pinned)
						{
							string indexValue = theAomArray.GetIndexPropertyValue(theAomArray.GetAt(i)).ToString();

							thePinnedItems[indexValue] = theAomArray.GetAt(i) as AomObjectBase;
						}
					}
				}
			}
			else
			{
				IAomArray theEntireArray = theMap.ArrayView as IAomArray;
				if (theEntireArray == null)
					return thePinnedItems;

				for (int i = 0; i < theEntireArray.Count; i++)
				{
					if ((theEntireArray.GetAt(i) as AomObjectBase).Pinned)
					{
						string indexValue = ((theEntireArray.GetAt(i) as AomObjectBase).QueryAttribute(theMap.Key)).ToString();

							thePinnedItems[indexValue] = theEntireArray.GetAt(i) as AomObjectBase;
					}
				}
			}

			return thePinnedItems;
		}

		internal void AddPinnedDictionaryItem(ReferenceResolverCollection rrCollection, AomObjectBase aomObject)
		{
			if (rrCollection == null)
				throw new ArgumentNullException("rrCollection", "You must pass in the reference resolver to the collection you want to pin an item in. ");

			if(aomObject == null)
				throw new ArgumentNullException("aomObject", "You must provide the object you want to pin. ");

			AomObjectBase theCollection = AomWalker.GetObjectAtPath(rrCollection.Path, RootObject, true);

			if (theCollection == null)
                throw new ArgumentNullException("ERROR: Unable to find reference resolver collection as " + rrCollection.Path) ;

			IAomMap theMap = theCollection as IAomMap;

			if(theMap == null)
				throw new ArgumentNullException("ERROR: The object at path " + rrCollection.Path + " is not a collection that implements IAomMap") ;

			string theKeyValue = aomObject.QueryAttribute(theMap.Key).ToString();

			rrCollection.PinnedItemDictionary[theKeyValue] = aomObject;
		}

		internal void AddSemiPinnedArrayItem(ArrayPinnedItemRecord record)
		{
			if (record == null)
				throw new ArgumentNullException("record");

			if (SemiPinnedArrayItems.ContainsKey(record.PathPattern))
				SemiPinnedArrayItems.Remove(record.PathPattern);

			SemiPinnedArrayItems[record.PathPattern] = record;
		}

		/// <summary>
		/// Adds an InternalValidating handler with the specified callback and path. 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="callback"></param>
		public void AddInternalValidatedHandler(string path, onInternalValidated callback)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			if (callback == null)
				throw new ArgumentNullException("callback");

			InternalValidatedRecord record = new InternalValidatedRecord(path, callback);

			// finally add it, will replace the existing values if it already exists
			AddInternalValidatedHandler(record);
		}

		/// <summary>
		/// Removes an InternalValidating handler with the specified path. 
		/// </summary>
		/// <param name="path"></param>
		/// <returns>Returns the record that got removed, or null if none was removed. </returns>
		public InternalValidatedRecord RemoveInternalValidatedHandler(string path)
		{
			if (InternalValidatedRecords.ContainsKey(path))
			{
				InternalValidatedRecord removedRecord = InternalValidatedRecords[path];

				InternalValidatedRecords.Remove(path);

				return removedRecord;
			}

			return null;
		}

		/// <summary>
		/// Removes all the InternalValidating handlers. 
		/// </summary>
		public void ClearInternalValidatedHandlers()
		{
			InternalValidatedRecords.Clear();
		}

		/// <summary>
		/// Adds the specified record to the internal validating record set. 
		/// </summary>
		/// <param name="record"></param>
		protected internal void AddInternalValidatedHandler(InternalValidatedRecord record)
		{
			InternalValidatedRecords[record.Path] = record;
		}
		#region Public Methods

		/// <summary>
		/// Calls the Translate Undo Redo Description event handler. 
		/// </summary>
		/// <param name="args"></param>
		public void OnTranslateUndoRedoDescription(Transactions.UndoRedo.TranslateUndoRedoDescriptionArgs args)
		{
			if (TranslateUndoRedoDescription != null)
				TranslateUndoRedoDescription(this, args);
		}

		public void ResetStack()
		{
			if (!this.CanModify)
			{
				throw new InvalidOperationException("ERROR: The TransactionManager is in the " + this.OperationalState.ToString() + " state so operations cannot Reset the Stack.. ");
			}

			UndoTransactions.Clear();
			RedoTransactions.Clear();

			OnPropertyChanged("UndoCount");
			OnPropertyChanged("RedoCount");
			Dirty = false;
		}

		protected void OnFatalError(Exception e)
		{
			if (FatalError != null)
				FatalError(this, new FatalErrorArgs(this, e));
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// A stack of transactions that can be undone. 
		/// </summary>
		public Records UndoTransactions
		{
			get { return m_undoTransactionHistory; }
		}

		public Records UndoTransactionsInStackOrder
		{
			get
			{
				Records records = new Records();

				for (int i = m_undoTransactionHistory.Count - 1; i >= 0; i--)
				{
					records.Add(m_undoTransactionHistory[i]);
				}

				return records;
			}
		}
		/// <summary>
		/// A stack of transactions that cab be redone. 
		/// </summary>
		public Records RedoTransactions
		{
			get { return m_redoTransactionHistory; }
		}

		public Records RedoTransactionsInStackOrder
		{
			get
			{
				Records records = new Records();

				for (int i = m_redoTransactionHistory.Count - 1; i >= 0; i--)
				{
					records.Add(m_redoTransactionHistory[i]);
				}

				return records;
			}
		}
		#endregion

		#region Committing and Transactions

		// this returns the current state of the manager in regards to committing and rolling back
		public OperationalState OperationalState
		{
			get { return m_operationalState; }
			internal set
			{
				m_operationalState = value;
				OnPropertyChanged("OperationalState");
			}
		}

        protected int UndoCountThatSignifiesClean = 0;
        protected bool ExplicitlyDirty = false;

		/// <summary>
		/// Returns whether or not the TransactionManagers tree is clean or not.
		/// The undo transactions count is used to determine dirtiness. 
		/// </summary>
		public bool Dirty
		{
			get { return (ExplicitlyDirty || !(UndoCount == UndoCountThatSignifiesClean)); }
			set 
			{
				ExplicitlyDirty = value; 
				
				if (value == false)
					UndoCountThatSignifiesClean = UndoTransactions.Count;

				OnPropertyChanged("Dirty");
			}
		}

		/// <summary>
		/// Returns whether or not the TransactionManager is within a transaction or not. 
		/// </summary>
		public bool IsInTransaction
		{
			get
			{
				if (CurrentTransaction == null)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is TransacationEmpty.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is TransactionEmpty; otherwise, <c>false</c>.
		/// </value>
		public bool IsTransactionEmpty
		{
			get
			{
				if (!IsInTransaction)
					throw new InvalidOperationException("You can only call IsTransactionEmpty is you are not in a transaction. ");

				return (CurrentTransaction.Events.Count == 0); 
			}
		}
		#endregion

		#region Delegates

		public delegate void onCustomEventDelegate(object sender, CustomArgs customArgs);

		public delegate void onExecuteBusinessLogic(Manager transactionManager, string path, BusinessRuleViolations violations);

		public delegate void onFatalError(object sender, FatalErrorArgs args);

		public delegate void onInternalValidated(object sender, InternalValidatedEventArgs eventArgs);

		public delegate bool onPerformedBusinessLogicDelegate(object sender, BusinessRuleViolations violations);

		public delegate void onPrecommitting(Manager transactionManager, string path, Record transactionRecord);

		public delegate void onRegistryNotification(object sender, ValroTro.Aom.Transactions.Debugging.AomObjectRegistrationRecord record);

		public delegate void onResumedSuspended(object sender);

		public delegate void onTransactionHistoryModificationDelegate(object sender, CompletionEventArgs eventArgs);

		public delegate void onTranslateUndoRedoDescriptionDelegate(object sender, Transactions.UndoRedo.TranslateUndoRedoDescriptionArgs args);

		public delegate void onValidatedDelegate(Manager transactionManager, string path, string originalPath, Record transaction);

		public delegate void onValidatingDelegate(Manager transactionManager);

		#endregion
	}
}
