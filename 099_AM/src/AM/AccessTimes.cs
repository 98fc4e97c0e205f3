/*
 * Holds seven TimeRangeCollection children on an AomObject, one per weekday from Monday to Sunday,
 * stored in the inherited m_objects dictionary under the schema-name constants. Instances come
 * from ManufactureInstance, which either calls a registered subclass factory through reflection or
 * the protected constructor, then calls Reset before returning. Each day's getter creates and
 * caches a collection on first read through TimeRangeCollection.ManufactureInstance, so callers
 * normally get an object rather than null. Each setter rejects an already owned collection, raises
 * a changing event, swaps the stored child and its subscription, then raises changed and
 * property-changed notifications, inside a transaction when TransactionManager is set.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace AM 
{
	/// <summary>
	/// Class    : AccessTimes.cs
	/// Summary  : AccessTimes control class definition file.
    /// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.AccessTimes")]
	public class AccessTimes : AomObject
	{
		#region Sub class constructor implementation
		/// <summary>
		/// Together with SubClassName, selects the type whose static ManufactureInstance is called
		/// instead of the plain constructor. Both fields are static, so setting them affects every
		/// later ManufactureInstance call on this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Full type name looked up in SubClassAssembly. A null or empty string makes
		/// ManufactureInstance fall back to new AccessTimes().
		/// </summary>
		public static string SubClassName;
		#endregion

		/// <summary>
		/// Static counterpart of AomSchemaClassName, readable without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.AccessTimes";

		#region Object attribute schema names
		/// <summary>
		/// Each constant is both the key into m_objects and the property name passed to the change
		/// events. The getter, setter and subscription calls for a day all use the same constant,
		/// so renaming one changes where that day's child is stored.
		/// </summary>
		public const string MondayTimeRangeCollectionSchemaName = "MondayTimeRangeCollection";
		public const string TuesdayTimeRangeCollectionSchemaName = "TuesdayTimeRangeCollection";
		public const string WednesdayTimeRangeCollectionSchemaName = "WednesdayTimeRangeCollection";
		public const string ThursdayTimeRangeCollectionSchemaName = "ThursdayTimeRangeCollection";
		public const string FridayTimeRangeCollectionSchemaName = "FridayTimeRangeCollection";
		public const string SaturdayTimeRangeCollectionSchemaName = "SaturdayTimeRangeCollection";
		public const string SundayTimeRangeCollectionSchemaName = "SundayTimeRangeCollection";
		#endregion

		#region Static class constructor(s)
		#endregion

		#region Class constructor
		/// <exclude />
		protected AccessTimes() : base()
		{
		}
		#endregion

		#region Factory methods
		/// <exclude />
		public static AccessTimes ManufactureInstance()
		{
			// Built either by a registered subclass factory or by the protected constructor. For
			// example, with SubClassAssembly set but SubClassName equal to an empty string, the
			// Length check fails and the constructor branch runs.
			AccessTimes aomObject = null;

			// Check whether to use the subclass constructor function or not
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Extract the type information about the subclass constructor
				Type constructorType = SubClassAssembly.GetType(SubClassName);

				// Invoke the constructor function in the subclass
				aomObject =
					constructorType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as AccessTimes;
			}
			else
			{
				// Create a standard object instance of the regular class            
				aomObject = new AccessTimes();
			}

			// The as cast turns a subclass factory result that is not an AccessTimes into null.
			// That case and a factory that returns null both end here with
			// AomApplicationException.
			if (aomObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class AccessTimes");
			}

			// Initialise the value of all of the attributes in this object instance to their default
			aomObject.Reset();

			// The instance is returned only after Reset has run on it, whichever branch built it.
			return aomObject;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns a literal rather than reading AomStaticSchemaClassName, so reassigning that
		/// static field does not change this value.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.AccessTimes";
			}
		}

		/// <summary>
		/// Schema lookups for this class go through the shared AMSchema.Definition, the same object
		/// Account returns.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region XmlObject attribute members
		/// <summary>
		/// Monday's child collection. The getter never stores null, and the setter treats null as
		/// removal. So after MondayTimeRangeCollection = null, the next read manufactures and
		/// caches a new collection.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection MondayTimeRangeCollection
		{
			get
			{
				object objectValue;

				// A cached entry is returned directly, without creating anything or raising
				// events.
				if (m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					// First read for this day: a collection is created, cached and registered
					// through SubscribeToChildObject, just as the setter does for an assigned
					// value. No Changing or Changed event is raised for this lazy creation.
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					// If the factory yields null, nothing is cached. This read then returns null,
					// and the next read tries the factory again.
					if (aomObject != null)
					{
						m_objects[MondayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				// Checked before any event fires or any state changes, so a collection whose
				// IsOwned is true is refused with nothing altered. Null passes this check.
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				// The previous child, or null when none is stored, is captured for the event
				// arguments and to decide whether to unsubscribe.
				m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out objectValue);

				// Read before the store changes, so the flag describes the old value, not the new
				// one.
				objectIsNull = IsObjectNull(MondayTimeRangeCollectionSchemaName);

				// The same PropertyArgs object goes to OnChanging and then, with Type switched to
				// Changed, to OnChanged, so both handlers see the same new and old values.
				PropertyArgs eventArgs = new PropertyArgs(this, MondayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				// Raised before anything is altered. If a handler throws here, the exception
				// leaves the setter with the stored child and subscriptions unchanged and no
				// transaction begun.
				OnChanging(this, eventArgs);

				// Only an existing child is unsubscribed; a day that had no stored entry skips
				// this call.
				if (objectValue != null)
				{
					UnsubscribeFromChildObject(MondayTimeRangeCollectionSchemaName);
				}

				// The value is assigned first and then removed if it is null, so a null assignment
				// leaves no key at all, which the getter treats as never set.
				m_objects[MondayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(MondayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, value);
				}

				// Read once, so the same manager is used for begin, commit and undo or rollback.
				// When it is null, the notifications still fire, but without a transaction.
				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						// The transaction starts after the new child is already stored and
						// subscribed, so it encloses only the Changed and PropertyChanged
						// notifications.
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(MondayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					// A business-rule violation from a handler calls Undo, and any other exception
					// calls Rollback. In both cases the exception is rethrown to the caller, with
					// the new child already stored.
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Tuesday's child, with the same lazy-create getter and guarded transactional setter as
		/// Monday, keyed by TuesdayTimeRangeCollectionSchemaName. Each day keeps its own entry in
		/// m_objects, so changing one day never touches another.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection TuesdayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						// Cached under Tuesday's key only, so a first read of Tuesday creates
						// exactly one collection, whatever the state of the other days.
						m_objects[TuesdayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(TuesdayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, TuesdayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				// As for Monday, a handler that throws here stops the assignment before the old
				// child is unsubscribed.
				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(TuesdayTimeRangeCollectionSchemaName);
				}

				m_objects[TuesdayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(TuesdayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, value);
				}

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(TuesdayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Wednesday's child, following the same pattern. Assigning a collection already owned
		/// elsewhere, including one currently held by another day of this object, fails only if its
		/// IsOwned is true at that moment.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection WednesdayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						m_objects[WednesdayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(WednesdayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, WednesdayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(WednesdayTimeRangeCollectionSchemaName);
				}

				// Store, then remove on null: the same two-step assignment as the other days.
				m_objects[WednesdayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(WednesdayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, value);
				}

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(WednesdayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Thursday's child. Reading it is enough to create and keep a collection, so simply
		/// reading a day leaves an entry in m_objects.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection ThursdayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						m_objects[ThursdayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(ThursdayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, ThursdayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(ThursdayTimeRangeCollectionSchemaName);
				}

				m_objects[ThursdayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(ThursdayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, value);
				}

				// Without a TransactionManager, a handler failure skips both Undo and Rollback and
				// only rethrows.
				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(ThursdayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Friday's child, keyed by FridayTimeRangeCollectionSchemaName, with the same ownership
		/// check, event order and transaction handling as the other days.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection FridayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						m_objects[FridayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(FridayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, FridayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(FridayTimeRangeCollectionSchemaName);
				}

				m_objects[FridayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(FridayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, value);
				}

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					// Type is switched on the shared arguments object, so any handler that kept a
					// reference from OnChanging now sees Changed.
					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(FridayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Saturday's child, same lazy creation and transactional assignment as the other weekdays.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection SaturdayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						m_objects[SaturdayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(SaturdayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, SaturdayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(SaturdayTimeRangeCollectionSchemaName);
				}

				// After this line and the removal below, m_objects holds either the new non-null
				// child or no Saturday key.
				m_objects[SaturdayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(SaturdayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, value);
				}

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(SaturdayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}

		/// <summary>
		/// Sunday's child, the last of the seven day properties, built the same way as Monday's.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public TimeRangeCollection SundayTimeRangeCollection
		{
			get
			{
				object objectValue;

				if (m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out objectValue))
				{
					return (TimeRangeCollection)objectValue;
				}
				else
				{
					TimeRangeCollection aomObject = TimeRangeCollection.ManufactureInstance();
					if (aomObject != null)
					{
						m_objects[SundayTimeRangeCollectionSchemaName] = aomObject;
						SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, aomObject);
					}
					return aomObject;
				}
			}
			set
			{
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objectValue;
				bool objectIsNull = false;

				m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out objectValue);

				objectIsNull = IsObjectNull(SundayTimeRangeCollectionSchemaName);

				PropertyArgs eventArgs = new PropertyArgs(this, SundayTimeRangeCollectionSchemaName, true, value, objectValue, objectIsNull);

				OnChanging(this, eventArgs);

				if (objectValue != null)
				{
					UnsubscribeFromChildObject(SundayTimeRangeCollectionSchemaName);
				}

				// For example, assigning null on Sunday stores null, removes the key, skips
				// subscription, and then raises Changed with the old child as the previous value.
				m_objects[SundayTimeRangeCollectionSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(SundayTimeRangeCollectionSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, value);
				}

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(SundayTimeRangeCollectionSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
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

					throw error;
				}
			}
		}
		#endregion

		#region XmlAttribute attribute members
		#endregion

		#region XmlLink attribute members
		#endregion

		#region XmlString attribute members
		#endregion

		#region XmlObjectList members
		#endregion

		#region XmlObjectDictionary members
		#endregion
		
		#region XmlLinkList members
		#endregion

        #region XmlLinkDictionary members
        #endregion

        #region XmlStringList members
        #endregion

        #region ToString() method
        /// <exclude/>
        public override string ToString()
		{
			// Returns the inherited Xml property's value instead of the type name.
			return Xml;
		}
        #endregion	
    }
}
