/*
 * Defines three schema-bound object types, RunAsUserItem, RunAsUserLibrary and
 * RunConditionReference, each deriving from AomObject and keeping its values in the base
 * dictionaries m_attributes and m_objects under its SchemaName keys. Instances come from each
 * class's static ManufactureInstance, which can hand creation to a registered subclass and calls
 * Reset on every instance it returns. Getters fall back to defaults from the shared static schema
 * when a key is missing. Setters raise OnChanging, store the value, then run OnChanged and
 * OnPropertyChanged inside an optional transaction that is committed, undone or rolled back. The
 * library owns a lazily created RunAsUserCollection child, and the condition reference resolves a
 * Branch from its stored attribute.
 */
namespace UEM
{
	using System;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization.Attributes;
	using System.Xml.Serialization;

	/// <summary>
	/// Holds five schema attributes, all kept in m_attributes: four strings and TimeStamp, an
	/// unsigned 64-bit number.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.RunAsUserItem")]
	public class RunAsUserItem : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Together with SubClassName, this redirects ManufactureInstance to another type; both are
		/// static, so setting them affects every later call for this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// The following are schema property names defined for the class
		/// </summary>
		public const string OriginIDSchemaName = "OriginID";
		/// <summary>
		/// Like OriginIDSchemaName, each SchemaName constant is the bare key used in m_attributes
		/// and in PropertyArgs; the static schema is searched with the "UEM.RunAsUserItem."
		/// prefixed form instead.
		/// </summary>
		public const string FriendlyNameSchemaName = "FriendlyName";
		public const string UsernameSchemaName = "Username";
		public const string EncryptedPasswordSchemaName = "EncryptedPassword";
		public const string TimeStampSchemaName = "TimeStamp";
		/// <summary>
		/// Static counterpart of AomSchemaClassName, readable without an instance; it is a mutable
		/// field while the override returns a literal, so the two agree only while this field is
		/// unchanged.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.RunAsUserItem";
		/// <summary>
		/// constructors
		/// </summary>
		protected RunAsUserItem() : base()
		{
		}
		// static manufacture method
		public static RunAsUserItem ManufactureInstance()
		{
			// Builds the instance through the registered subclass only when the assembly is set
			// and the name is non-empty; otherwise the protected constructor is used directly.
			RunAsUserItem newInstance = null;
			System.Type subClassType;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass type must expose its own ManufactureInstance; the result is cast
				// with as, so an object that is not a RunAsUserItem becomes null and triggers the
				// exception below.
				newInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as RunAsUserItem;
			}
			else
			{
				newInstance = new RunAsUserItem();
			}
			// Guards the reflection path, since the direct constructor never yields null.
			if(newInstance == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class RunAsUserItem");
			}
			// Reset is applied to every returned instance, including one the subclass factory
			// already built, so it runs after whatever that factory did.
			newInstance.Reset();
			return newInstance;
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Literal name matching the AomXmlClass FullyQualifiedName and the prefix of this
			// class's schema attribute keys.
			get{ return "UEM.RunAsUserItem"; }
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All three classes return this same shared definition; its Static.Attributes table
			// supplies the defaults their getters and setters read.
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; } 
		}
		/// <summary>
		/// Class attributes
		/// </summary>
		[AomXmlAttribute()]
		public string OriginID 
		{ 
			// Returns the stored value if present, else the schema default through
			// Convert.ToString; the default is not written back, so the key stays absent and a
			// later set still reports bValueNotSet. A stored null reads back as an empty string,
			// since Convert.ToString of a null object returns String.Empty.
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(OriginIDSchemaName, out objVal))
 					return System.Convert.ToString(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.OriginID", out schAtt))
					return System.Convert.ToString(schAtt.Default);
				// Reached only when neither the instance nor the static schema has the attribute,
				// so a mismatch between this class and the schema surfaces on the first read.
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserItem.OriginID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Order is: capture the old value, raise OnChanging, store, then notify inside a
			// transaction. Because OnChanging runs before the store, an exception from it leaves
			// m_attributes untouched and opens no transaction.
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				// When the key is absent, the old value reported is the schema default and
				// bValueNotSet becomes true; if the schema also lacks the attribute, oldVal stays
				// null and the flag stays false.
				if(!m_attributes.TryGetValue(OriginIDSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.OriginID", out attDef))
					{
						oldVal = System.Convert.ToString(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, OriginIDSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				// The indexer adds the key on the first set and overwrites it afterwards; this
				// write happens before the transaction begins and outside the try block.
				m_attributes[OriginIDSchemaName] = value;
 				// TransactionManager may be null, in which case the notifications run without a
 				// transaction and any exception simply propagates.
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(OriginIDSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					// A business-rule violation raised by a handler is answered with Undo and any
					// other exception with Rollback; in both cases the exception is rethrown to
					// the caller.
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// Same read and write pattern as OriginID, keyed by FriendlyNameSchemaName and the
		/// UEM.RunAsUserItem.FriendlyName schema entry.
		/// </summary>
		[AomXmlAttribute()]
		public string FriendlyName 
		{ 
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(FriendlyNameSchemaName, out objVal))
 					return System.Convert.ToString(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.FriendlyName", out schAtt))
					return System.Convert.ToString(schAtt.Default);
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserItem.FriendlyName' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(FriendlyNameSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.FriendlyName", out attDef))
					{
						oldVal = System.Convert.ToString(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FriendlyNameSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				m_attributes[FriendlyNameSchemaName] = value;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(FriendlyNameSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// Same pattern again, keyed by UsernameSchemaName and the UEM.RunAsUserItem.Username
		/// schema entry.
		/// </summary>
		[AomXmlAttribute()]
		public string Username 
		{ 
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(UsernameSchemaName, out objVal))
 					return System.Convert.ToString(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.Username", out schAtt))
					return System.Convert.ToString(schAtt.Default);
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserItem.Username' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(UsernameSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.Username", out attDef))
					{
						oldVal = System.Convert.ToString(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, UsernameSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				m_attributes[UsernameSchemaName] = value;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(UsernameSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// The value is stored and returned as given; nothing in this class transforms it between
		/// set and get.
		/// </summary>
		[AomXmlAttribute()]
		public string EncryptedPassword 
		{ 
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(EncryptedPasswordSchemaName, out objVal))
 					return System.Convert.ToString(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.EncryptedPassword", out schAtt))
					return System.Convert.ToString(schAtt.Default);
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserItem.EncryptedPassword' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(EncryptedPasswordSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.EncryptedPassword", out attDef))
					{
						oldVal = System.Convert.ToString(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, EncryptedPasswordSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				m_attributes[EncryptedPasswordSchemaName] = value;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(EncryptedPasswordSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// Numeric variant: reads use Convert.ToUInt64, so a stored string "42" reads as 42, while
		/// a stored negative number throws OverflowException and a non-numeric string throws
		/// FormatException.
		/// </summary>
		[AomXmlAttribute()]
		public ulong TimeStamp 
		{ 
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(TimeStampSchemaName, out objVal))
 					return System.Convert.ToUInt64(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.TimeStamp", out schAtt))
					return System.Convert.ToUInt64(schAtt.Default);
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserItem.TimeStamp' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(TimeStampSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserItem.TimeStamp", out attDef))
					{
						// The default is converted to ulong here, so handlers get a numeric old
						// value even when nothing was set; a default that cannot convert throws
						// before OnChanging runs.
						oldVal = System.Convert.ToUInt64(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TimeStampSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				// Stores the boxed ulong, so later reads convert it back without loss.
				m_attributes[TimeStampSchemaName] = value;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(TimeStampSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// Methods
		/// </summary>
		public override string ToString()
		{
			// Returns the base Xml property's text rather than the type name, so string
			// concatenation and debugger views show that content.
			return Xml;
		}
	}
}
namespace UEM
{
	using System;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Attributes;
	using ValroTro.Aom.Serialization.Attributes;
	using System.Xml.Serialization;

	/// <summary>
	/// Pairs a RunAsUserLibraryID attribute, normalized through CreateGUIDStringFromString, with an
	/// owned RunAsUserCollection child kept in m_objects rather than m_attributes.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.RunAsUserLibrary")]
	public class RunAsUserLibrary : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Independent of RunAsUserItem's fields of the same name; each class keeps its own static
		/// redirection.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// The following are schema property names defined for the class
		/// </summary>
		public const string RunAsUserLibraryIDSchemaName = "RunAsUserLibraryID";
		/// <summary>
		/// Key into m_objects, not m_attributes, and also the property name passed to the
		/// subscription methods.
		/// </summary>
		public const string RunAsUserCollectionSchemaName = "RunAsUserCollection";
		public static string AomStaticSchemaClassName = "UEM.RunAsUserLibrary";
		/// <summary>
		/// constructors
		/// </summary>
		protected RunAsUserLibrary() : base()
		{
		}
		// static manufacture method
		public static RunAsUserLibrary ManufactureInstance()
		{
			// Same factory flow as RunAsUserItem.ManufactureInstance, with the reflective result
			// cast to RunAsUserLibrary.
			RunAsUserLibrary newInstance = null;
			System.Type subClassType;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				subClassType = SubClassAssembly.GetType(SubClassName);
				newInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as RunAsUserLibrary;
			}
			else
			{
				newInstance = new RunAsUserLibrary();
			}
			if(newInstance == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class RunAsUserLibrary");
			}
			newInstance.Reset();
			return newInstance;
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "UEM.RunAsUserLibrary"; }
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; } 
		}
		/// <summary>
		/// Class attributes
		/// </summary>
		[AomXmlAttribute()]
		public string RunAsUserLibraryID 
		{ 
			// Unlike the other attribute getters, a missing ID is filled from the schema default
			// passed through CreateGUIDStringFromString and written back, so the first read fixes
			// the value later reads return, without raising any change events.
			get
			{
				object objVal;
				if (m_attributes.TryGetValue(RunAsUserLibraryIDSchemaName, out objVal))
					return((string)objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute attDef;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserLibrary.RunAsUserLibraryID", out attDef))
				{
					string newGUID;
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(attDef.Default, out newGUID);
					m_attributes[RunAsUserLibraryIDSchemaName] = newGUID;
					return newGUID;
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunAsUserLibrary.RunAsUserLibraryID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// check to make sure the user has entered a valid GUID
				string newGUID;
				// The normalized newGUID, not the raw value, is what gets stored and passed to the
				// handlers as the new value.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out newGUID);
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(RunAsUserLibraryIDSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunAsUserLibrary.RunAsUserLibraryID", out attDef))
					{
						// The raw schema default is reported as the old value here, without the
						// normalization the getter applies before storing it.
						oldVal = attDef.Default;
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, RunAsUserLibraryIDSchemaName, true, newGUID, oldVal, bValueNotSet);
				OnChanging(this, args);
				m_attributes[RunAsUserLibraryIDSchemaName] = newGUID;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(RunAsUserLibraryIDSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public RunAsUserCollection RunAsUserCollection 
		{
			// Creates the child on first read through RunAsUserCollection.ManufactureInstance,
			// stores it and subscribes to it, so later reads return that same object; no change
			// events are raised for this creation.
			get
			{
				object objVal;
				if(m_objects.TryGetValue(RunAsUserCollectionSchemaName, out objVal))
 					return (RunAsUserCollection)objVal;
				RunAsUserCollection newObj = global::UEM.RunAsUserCollection.ManufactureInstance();
				if(newObj != null)
				{
 					m_objects[RunAsUserCollectionSchemaName] = newObj;
					SubscribeToChildObject(RunAsUserCollectionSchemaName, newObj);
				} 
				return newObj;
			}
			// Only null or a collection that is not yet owned can be assigned; the old child is
			// unsubscribed before the new one is stored and subscribed, so one child at most
			// carries this object's subscription.
			set
			{
				// prevent cross linking of objects, throws an exception if the object is owned
 				if (value != null && value.IsOwned) throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
 				object oldVal;
 				bool bValueNotSet = false;
 				m_objects.TryGetValue(RunAsUserCollectionSchemaName, out oldVal);
				bValueNotSet = IsObjectNull(RunAsUserCollectionSchemaName);
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, RunAsUserCollectionSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				// Unsubscribing goes by the key alone and happens before the entry is replaced.
				if(oldVal != null) UnsubscribeFromChildObject(RunAsUserCollectionSchemaName);
 				m_objects[RunAsUserCollectionSchemaName] = value;
 				// A null assignment removes the entry, so the next read creates and subscribes a
 				// fresh collection instead of returning null.
 				if (value == null) m_objects.Remove(RunAsUserCollectionSchemaName);  // remove it from the collection if its null
				if(value != null) SubscribeToChildObject(RunAsUserCollectionSchemaName, value);
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(RunAsUserCollectionSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}		/// <summary>
		/// Methods
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
namespace UEM
{
	using System;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization.Attributes;
	using System.Xml.Serialization;
	using ValroTro.Aom.Attributes;

	/// <summary>
	/// Holds one string attribute naming a reusable condition node and exposes the Branch it points
	/// to through a named resolver.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.RunConditionReference")]
	public class RunConditionReference : ValroTro.Aom.Generic.AomObject
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// The following are schema property names defined for the class
		/// </summary>
		public const string ReusableConditionNodeSchemaName = "ReusableConditionNode";
		public static string AomStaticSchemaClassName = "UEM.RunConditionReference";
		/// <summary>
		/// constructors
		/// </summary>
		protected RunConditionReference() : base()
		{
		}
		// static manufacture method
		public static RunConditionReference ManufactureInstance()
		{
			RunConditionReference newInstance = null;
			System.Type subClassType;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				subClassType = SubClassAssembly.GetType(SubClassName);
				newInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as RunConditionReference;
			}
			else
			{
				newInstance = new RunConditionReference();
			}
			if(newInstance == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class RunConditionReference");
			}
			newInstance.Reset();
			return newInstance;
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "UEM.RunConditionReference"; }
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; } 
		}
		/// <summary>
		/// Class attributes
		/// </summary>
		[AomXmlAttribute()]
		public string ReusableConditionNode 
		{ 
			// Follows the same default fallback as the string attributes of RunAsUserItem.
			get
			{
				object objVal;
				if(m_attributes.TryGetValue(ReusableConditionNodeSchemaName, out objVal))
 					return System.Convert.ToString(objVal);
				ValroTro.Aom.Schema.Structures.AomAttribute schAtt;
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunConditionReference.ReusableConditionNode", out schAtt))
					return System.Convert.ToString(schAtt.Default);
				throw new System.ApplicationException("ERROR: The attribute 'UEM.RunConditionReference.ReusableConditionNode' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal;
 				bool bValueNotSet = false;
				if(!m_attributes.TryGetValue(ReusableConditionNodeSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute  attDef;
 					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunConditionReference.ReusableConditionNode", out attDef))
					{
						oldVal = System.Convert.ToString(attDef.Default);
 						bValueNotSet = true;
					}
				}
 				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ReusableConditionNodeSchemaName, true, value, oldVal, bValueNotSet);
				OnChanging(this, args);
				// Changing this string changes which Branch RunConditionNode resolves to, because
				// that property reads through this attribute.
				m_attributes[ReusableConditionNodeSchemaName] = value;
 				ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
				try
				{
 					if (transaction != null) transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Value;	
					OnChanged(this, args);
					OnPropertyChanged(ReusableConditionNodeSchemaName);
 					if (transaction != null) transaction.Commit();
				}
				catch(System.Exception exception)
				{
					if(exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
 						if (transaction != null) transaction.Undo();
					}
					else
					{
 						if (transaction != null) transaction.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// Class object references
		/// </summary>
		[AomObjectReference(ReferenceResolver="UEM.RunCondition.Resolver", ReferenceType="UEM.Branch", AttributeName="ReusableConditionNode")]
		[System.ComponentModel.Browsable(false)]
		public Branch RunConditionNode 
		{
			get
			{
 				// Resolution goes to m_transactionManager with the resolver name and this
 				// attribute's key on each read, with no caching here; the as cast yields null when
 				// the resolved object is not a Branch.
 				Branch objVal = m_transactionManager.ResolveReference("UEM.RunCondition.Resolver", ReusableConditionNodeSchemaName, this) as Branch;
				return objVal;
			} 
			set
			{
				// cannot set a reference without setting the attribute referencing other public variables and functions
			} 
		}
		/// <summary>
		/// Methods
		/// </summary>
		public override string ToString()
		{
			// Same as the other classes: the base Xml text stands in for the object's string form.
			return Xml;
		}
	}
}
