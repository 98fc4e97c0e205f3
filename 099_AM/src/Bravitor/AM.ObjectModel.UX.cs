/*
 * Resolves schema class names such as "AM.Account" to types in the Bravitor namespace and builds
 * instances through each type's static ManufactureInstance factory, caching type lookups in a
 * static dictionary shared under a lock. AccessTimes keeps seven child TimeRangeCollection
 * objects, one per weekday, in the inherited m_objects map keyed by schema name, and creates each
 * one the first time it is read. Account keeps two string attributes in the inherited m_attributes
 * map and falls back to defaults from AMSchema.Definition.Static when nothing is stored. Every
 * setter runs the same sequence: build PropertyArgs holding the old value and a default flag,
 * raise OnChanging, store the value, then raise OnChanged and OnPropertyChanged inside an optional
 * transaction that commits on success and otherwise undoes or rolls back. Each class's factory can
 * be redirected to a subclass through its static SubClassAssembly and SubClassName fields.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
namespace Bravitor
{
	#region Aom Schema Helper Class
	/// <summary>
	/// Provides schema information about the AM Schema.
	/// <br></br>The schema definition defines the limits imposed by data storage mechanisms. This allows DataCentre to be decoupled from the actual data source, such as Active Directory, SQL Database or a specific formatted XML file.
	/// </summary>
	/// <remarks>It also specifies the template for end-user customisable properties.</remarks>
	public partial class AMSchemaHelper : Definition
	{
		#region Public Member Functions
		/// <summary>
		///		Manufacture an instance of the specified AOM class.
		/// </summary>
		/// <param name="className">The generic name of the AomClass</param>
		/// <returns>An instance of the object of the specified class type.</returns>
		public override AomObjectBase ManufactureInstance(String className)
		{
			// A null name throws here, before the namespace prefix is added. Otherwise the prefix
			// alone would be looked up as a type name.
			if (className == null) { throw new ArgumentNullException("className"); }
			// Schema class names are relative to this namespace, so "AM.Account" resolves to
			// "Bravitor.AM.Account".
			String classType = "Bravitor." + className;
			// Goes through the memoising lookup below. A bare name passed to Type.GetType is
			// searched only in the calling assembly and the core library, so a class defined
			// anywhere else resolves to null.
			Type type = GetType(classType);

			// An unknown class name returns null instead of throwing, so callers must check the
			// result before using it.
			if (type == null) { return null; }

			// The null target makes this a static call to the type's parameterless
			// ManufactureInstance, which is how AccessTimes and Account apply their subclass
			// redirection and Reset. If the type has no such member, InvokeMember throws instead
			// of returning.
			Object o = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);
			// The as-cast turns a result that is not an AomObjectBase into null rather than an
			// exception.
			return o as AomObjectBase;
		}
		#endregion

		#region Private Member Functions
		/// <summary>
		/// Memoises Type.GetType for each name, misses included. A name that failed once is stored
		/// with a null value, and later calls return that null without trying to resolve it again.
		/// </summary>
		Type GetType(String name)
		{
			Type type = null;
			// The cache is static and shared by every helper instance, so access is serialized.
			// Without braces, the lock covers the whole if statement that follows, both the lookup
			// and the insert.
			lock (m_typeCache)
			if (!m_typeCache.TryGetValue(name, out type))
			{
				type = Type.GetType(name);
				// The indexer stores a null Type as well, which is what makes failed lookups
				// sticky.
				m_typeCache[name] = type;
			}
			return type;
		}
		#endregion

		#region Private Member Variables
		/// <summary>
		/// Process-wide map from a full type name to its resolved Type, or to null. It grows by one
		/// entry for each distinct name requested and is not cleared anywhere here.
		/// </summary>
		static Dictionary<String, Type> m_typeCache = new Dictionary<String, Type>();
		#endregion
	}
	#endregion

	#region Global Object to access the SchemaDefinition
	/// <summary>
	/// Schema Definition Container for DataObjectGenericSchema.
	/// </summary>
	[Serializable]
	public class AMSchema
	{
		/// <summary>
		/// Static Instance of the SchemaHelper class.
		/// </summary>
		public static AMSchemaHelper Definition = new AMSchemaHelper();
	}
	#endregion
}

namespace Bravitor.AM
{
	#region Aom Class AccessTimes
	/// <summary>
	/// Create collections of access times for each day of the week.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.AccessTimes")]
	public class AccessTimes : AomObject
	{
		#region Special Constructs

		/// <summary>
		/// Class Constructor.
		/// </summary>
		protected AccessTimes()
		{
		}
		#endregion

		#region Public Member Functions
		/// <summary>
		/// Returns an instance of the AomClass.
		/// </summary>
		/// <returns>An instance of the associated class.</returns>
		public static AccessTimes ManufactureInstance()
		{
			// When a subclass is registered, that subclass's own ManufactureInstance builds the
			// object. Otherwise the protected constructor is called directly.
			AccessTimes aomObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// If the subclass factory returns something that is not an AccessTimes, the
				// as-cast yields null and the check below raises AomApplicationException.
				aomObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AccessTimes;
			}
			else
			{
				aomObject = new AccessTimes();
			}

			if (aomObject == null) { throw new AomApplicationException("ERROR: Failed to create an instance of class AccessTimes"); }
			// Reset runs on every new instance, whichever path created it, before the instance is
			// returned.
			aomObject.Reset();
			return aomObject;
		}

		/// <summary>
		/// Converts this object to a string representation.
		/// </summary>
		/// <returns>XML string representation of the base object.</returns>
		public override string ToString()
		{
			// Returns the inherited Xml property, so string concatenation or logging of this
			// object produces its XML form.
			return Xml;
		}
		#endregion

		#region Class Metadata
		/// <summary>
		/// Static class name.
		/// </summary>
		public static new String AomStaticSchemaClassName = "AM.AccessTimes";

		/// <summary>
		/// Generic defined class name.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName { get { return "AM.AccessTimes"; } }

		/// <summary>
		/// Defines the global definition of this AomClass.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		#endregion

		#region Serialization
		/// <summary>
		/// Subclassed assembly for serialization/deserialization purposes.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Customized fully qualified class name.
		/// </summary>
		public static String SubClassName;
		#endregion
		#region Objects



		/// <summary>
		/// Schema name for MondayTimeRangeCollection object.
		/// </summary>
		public const String MondayTimeRangeCollectionSchemaName = "MondayTimeRangeCollection";

		/// <summary>
		/// Schema name for TuesdayTimeRangeCollection object.
		/// </summary>
		public const String TuesdayTimeRangeCollectionSchemaName = "TuesdayTimeRangeCollection";

		/// <summary>
		/// Schema name for WednesdayTimeRangeCollection object.
		/// </summary>
		public const String WednesdayTimeRangeCollectionSchemaName = "WednesdayTimeRangeCollection";

		/// <summary>
		/// Schema name for ThursdayTimeRangeCollection object.
		/// </summary>
		public const String ThursdayTimeRangeCollectionSchemaName = "ThursdayTimeRangeCollection";

		/// <summary>
		/// Schema name for FridayTimeRangeCollection object.
		/// </summary>
		public const String FridayTimeRangeCollectionSchemaName = "FridayTimeRangeCollection";

		/// <summary>
		/// Schema name for SaturdayTimeRangeCollection object.
		/// </summary>
		public const String SaturdayTimeRangeCollectionSchemaName = "SaturdayTimeRangeCollection";

		/// <summary>
		/// Schema name for SundayTimeRangeCollection object.
		/// </summary>
		public const String SundayTimeRangeCollectionSchemaName = "SundayTimeRangeCollection";

		/// <summary>
		/// Provide access to instances of the MondayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection MondayTimeRangeCollection
		{
			// Creates the collection on first read, then stores it and subscribes to it, so later
			// reads return the same instance. If a setter assigned null, the key is gone and the
			// next read manufactures a fresh collection.
			get
			{
				Object o;
				// The direct cast expects that only TimeRangeCollection values are ever stored
				// under this key.
				if (m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				// Creating a child on read raises no change events and opens no transaction,
				// unlike assigning one through the setter.
				if (obj != null) { m_objects[MondayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Replaces the child collection. The sequence is: ownership check, change-notification
			// arguments, OnChanging, swapping subscriptions and storage, then change notifications
			// under an optional transaction.
			set
			{
				// Rejects a value whose IsOwned is true. Null passes this check and clears the
				// slot.
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out oldValue);
				// Unlike the Account attribute setters, the default flag here comes from
				// IsObjectNull rather than from whether the key was present.
				oldValueIsDefault = IsObjectNull(MondayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, MondayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				// OnChanging runs before anything is altered, so an exception thrown from a
				// handler leaves the stored child and its subscription as they were.
				OnChanging(this, e);
				// Drops the old child's subscription before it is replaced, so events from the
				// detached collection stop reaching this object.
				if (oldValue != null) { UnsubscribeFromChildObject(MondayTimeRangeCollectionSchemaName); }
				m_objects[MondayTimeRangeCollectionSchemaName] = value;
				// Writing the key and then removing it for null leaves no entry behind. The getter
				// then treats the slot as never set.
				if (value == null) { m_objects.Remove(MondayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, value); }
				// The transaction manager may be null, and every call on it below is guarded, so
				// the change still applies when there is no manager.
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					// The transaction begins only after the new child is already stored and
					// subscribed. It therefore wraps the OnChanged and OnPropertyChanged
					// notifications, not the storage step.
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(MondayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					// A business-rule violation from a handler leads to Undo, and any other
					// exception leads to Rollback. In both cases the exception is rethrown to the
					// caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the TuesdayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection TuesdayTimeRangeCollection
		{
			// Follows the same create-on-read pattern as MondayTimeRangeCollection, keyed by
			// TuesdayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[TuesdayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Follows the same ownership check, subscription swap and transactional notification
			// as the Monday setter.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(TuesdayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, TuesdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(TuesdayTimeRangeCollectionSchemaName); }
				m_objects[TuesdayTimeRangeCollectionSchemaName] = value;
				// Assigning null removes Tuesday's key, so the next read builds a new collection.
				if (value == null) { m_objects.Remove(TuesdayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(TuesdayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the WednesdayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection WednesdayTimeRangeCollection
		{
			// Same create-on-read getter, keyed by WednesdayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[WednesdayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Same transactional setter sequence, applied to the Wednesday slot.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(WednesdayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, WednesdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(WednesdayTimeRangeCollectionSchemaName); }
				m_objects[WednesdayTimeRangeCollectionSchemaName] = value;
				if (value == null) { m_objects.Remove(WednesdayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(WednesdayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					// Business-rule violations lead to Undo and other failures to Rollback, as in
					// the other weekday setters.
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the ThursdayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection ThursdayTimeRangeCollection
		{
			// Same create-on-read getter, keyed by ThursdayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[ThursdayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Same transactional setter sequence, applied to the Thursday slot.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(ThursdayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, ThursdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(ThursdayTimeRangeCollectionSchemaName); }
				m_objects[ThursdayTimeRangeCollectionSchemaName] = value;
				if (value == null) { m_objects.Remove(ThursdayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(ThursdayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the FridayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection FridayTimeRangeCollection
		{
			// Same create-on-read getter, keyed by FridayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[FridayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Same transactional setter sequence, applied to the Friday slot.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(FridayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, FridayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(FridayTimeRangeCollectionSchemaName); }
				m_objects[FridayTimeRangeCollectionSchemaName] = value;
				if (value == null) { m_objects.Remove(FridayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(FridayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the SaturdayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection SaturdayTimeRangeCollection
		{
			// Same create-on-read getter, keyed by SaturdayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[SaturdayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Same transactional setter sequence, applied to the Saturday slot.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(SaturdayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, SaturdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(SaturdayTimeRangeCollectionSchemaName); }
				m_objects[SaturdayTimeRangeCollectionSchemaName] = value;
				if (value == null) { m_objects.Remove(SaturdayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(SaturdayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provide access to instances of the SundayTimeRangeCollection Aom Object.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public TimeRangeCollection SundayTimeRangeCollection
		{
			// Same create-on-read getter, keyed by SundayTimeRangeCollectionSchemaName.
			get
			{
				Object o;
				if (m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out o)) { return (TimeRangeCollection)o; }
				TimeRangeCollection obj = TimeRangeCollection.ManufactureInstance();
				if (obj != null) { m_objects[SundayTimeRangeCollectionSchemaName] = obj; SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, obj); }
				return obj;
			}
			// Same transactional setter sequence, applied to the Sunday slot.
			set
			{
				if (value != null && value.IsOwned == true) { throw new AomObjectAlreadyOwnedException(); }
				Object oldValue;
				Boolean oldValueIsDefault = false;
				m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(SundayTimeRangeCollectionSchemaName);
				PropertyArgs e = new PropertyArgs(this, SundayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, e);
				if (oldValue != null) { UnsubscribeFromChildObject(SundayTimeRangeCollectionSchemaName); }
				m_objects[SundayTimeRangeCollectionSchemaName] = value;
				if (value == null) { m_objects.Remove(SundayTimeRangeCollectionSchemaName); }
				if (value != null) { SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, value); }
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(SundayTimeRangeCollectionSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}


		#endregion
	}
	#endregion
	#region Aom Class Account
	/// <summary>
	/// Create a reference to the current user.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.Account")]
	public class Account : AomObject
	{
		#region Special Constructs

		/// <summary>
		/// Class Constructor.
		/// </summary>
		protected Account()
		{
		}
		#endregion

		#region Public Member Functions
		/// <summary>
		/// Returns an instance of the AomClass.
		/// </summary>
		/// <returns>An instance of the associated class.</returns>
		public static Account ManufactureInstance()
		{
			// Uses the same subclass redirection as AccessTimes.ManufactureInstance, with its own
			// SubClassAssembly and SubClassName fields.
			Account aomObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				aomObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Account;
			}
			else
			{
				aomObject = new Account();
			}

			// Also covers a subclass factory whose result is not an Account, since the as-cast
			// above yields null in that case.
			if (aomObject == null) { throw new AomApplicationException("ERROR: Failed to create an instance of class Account"); }
			// Reset runs on every new instance before it is returned.
			aomObject.Reset();
			return aomObject;
		}

		/// <summary>
		/// Converts this object to a string representation.
		/// </summary>
		/// <returns>XML string representation of the base object.</returns>
		public override string ToString()
		{
			// String formatting of an Account yields its XML representation.
			return Xml;
		}
		#endregion

		#region Class Metadata
		/// <summary>
		/// Static class name.
		/// </summary>
		public static new String AomStaticSchemaClassName = "AM.Account";

		/// <summary>
		/// Generic defined class name.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName { get { return "AM.Account"; } }

		/// <summary>
		/// Defines the global definition of this AomClass.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		#endregion

		#region Serialization
		/// <summary>
		/// Subclassed assembly for serialization/deserialization purposes.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Customized fully qualified class name.
		/// </summary>
		public static String SubClassName;
		#endregion
		#region Attributes


		/// <summary>
		/// Schema name for DisplayName attribute.
		/// </summary>
		public const String DisplayNameSchemaName = "DisplayName";

		/// <summary>
		/// Used to store the user's display name.
		/// </summary>
		[AomXmlAttribute]
		public String DisplayName
		{
			// Returns the stored value if one exists, and otherwise the default declared in the
			// static schema. It throws only if the schema has no such attribute.
			get
			{
				Object o;
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out o))
				{
					// Convert.ToString turns a stored null into an empty string. For example,
					// after DisplayName = null, a read returns "" and not the schema default.
					return Convert.ToString(o);
				}
				AomAttribute attr;
				// The static schema is keyed by the fully qualified name "AM.Account.DisplayName",
				// not by the short DisplayNameSchemaName key used in m_attributes.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attr))
				{
					return Convert.ToString(attr.Default);
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.Account.DisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// The setter always stores the value and raises notifications. It does not compare the
			// new value with the old one.
			set
			{
				Object oldValue;
				Boolean oldValueIsDefault = false;
				// When nothing is stored yet, listeners receive the schema default as the old
				// value, flagged as a default. If the schema lacks the attribute, oldValue stays
				// null and the flag stays false.
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue))
				{
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attr))
					{
						oldValue = Convert.ToString(attr.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, e);
				// Unlike the child-object setters, null is stored as-is rather than removing the
				// key, so the schema default stops applying to later reads.
				m_attributes[DisplayNameSchemaName] = value;
				// Uses the same optional transaction around OnChanged and OnPropertyChanged as the
				// AccessTimes setters.
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(DisplayNameSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					// A business-rule violation leads to Undo and any other failure to Rollback.
					// The value already written to m_attributes is not restored by this code.
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}



		#endregion
		#region Attributes


		/// <summary>
		/// Schema name for SID attribute.
		/// </summary>
		public const String SIDSchemaName = "SID";

		/// <summary>
		/// Stores how to fetch the user's SID.
		/// </summary>
		[AomXmlAttribute]
		public String SID
		{
			// Same stored-then-default lookup as DisplayName, keyed by "SID" locally and by
			// "AM.Account.SID" in the static schema.
			get
			{
				Object o;
				if (m_attributes.TryGetValue(SIDSchemaName, out o))
				{
					// A stored null reads back as an empty string, as with DisplayName.
					return Convert.ToString(o);
				}
				AomAttribute attr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attr))
				{
					return Convert.ToString(attr.Default);
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.Account.SID' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// Follows the same sequence as the DisplayName setter: work out the old value or
			// default, raise OnChanging, store, then notify inside the optional transaction.
			set
			{
				Object oldValue;
				Boolean oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue))
				{
					AomAttribute attr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attr))
					{
						oldValue = Convert.ToString(attr.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, e);
				// Null is stored under the key rather than removed, so later reads skip the schema
				// default.
				m_attributes[SIDSchemaName] = value;
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					if (t != null) { t.BeginTransaction(); }

					e.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, e);
					OnPropertyChanged(SIDSchemaName);

					if (t != null) { t.Commit(); }
				}
				catch (Exception ex)
				{
					// As in the other setters, business-rule violations are undone and other
					// exceptions rolled back before being rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (t != null) { t.Undo(); }
					}
					else
					{
						if (t != null) { t.Rollback(); }
					}
					throw ex;
				}
			}
		}

		#endregion
	}
	#endregion

}
