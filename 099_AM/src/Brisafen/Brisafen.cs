/*
 * Maps schema class names such as "AM.AccessTimes" to CLR types in this namespace and builds
 * instances of them. It also defines two schema classes whose properties read and write the
 * inherited m_objects and m_attributes stores. AMSchemaHelper prefixes the namespace, caches the
 * resolved Type and reflectively calls that type's static ManufactureInstance, which optionally
 * delegates to a configured subclass and then calls Reset. AccessTimes holds one
 * TimeRangeCollection child per weekday, created on first read; Account holds two string
 * attributes that fall back to defaults from the static schema. Every setter raises Changing,
 * updates the store, then raises Changed and PropertyChanged inside a transaction, undoing or
 * rolling back and rethrowing on failure.
 */
namespace Brisafen
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using System.Security;
	using System.Xml;
	using System.Xml.Serialization;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Generic;


	public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
	{
		
		/// <summary>
		/// Resolves a full type name through a static cache shared by every AMSchemaHelper
		/// instance. Type.GetType with a name that is not assembly-qualified searches only the
		/// calling assembly and the core library, so schema classes are found only if they sit in
		/// this assembly. A name that does not resolve is cached as null, so "Brisafen.AM.Missing"
		/// costs one lookup and later calls return null straight from the dictionary.
		/// </summary>
		private System.Type GetType(string name)
		{
			System.Type type;
			// The lock covers both the lookup and the insert, so concurrent callers cannot
			// interleave between TryGetValue and the indexer write on the shared Dictionary.
			lock (m_typeCache)
			if (m_typeCache.TryGetValue(name, out type))
			{
				return type;
			}else{
				type = System.Type.GetType(name);
				m_typeCache[name] = type;
				return type;
			}
		}
		/// <summary>
		/// Turns a schema class name into a new object, or returns null when no matching type
		/// exists. A null className throws here instead of silently becoming the lookup name
		/// "Brisafen.".
		/// </summary>
		public override AomObjectBase ManufactureInstance(string className)
		{
			if (className == null) {
				throw new System.ArgumentNullException("className");
			}
			System.Type type;
			string name = null;
			object instance = null;
			// Schema class names are relative to this namespace. For example, "AM.Account" becomes
			// "Brisafen.AM.Account".
			name = "Brisafen." + className;
			type = GetType(name);
			if (type == null) {
				return null;
			} else {
				// Calls the found type's static, parameterless ManufactureInstance by name with no
				// target object, so creation goes through the class's own factory, including
				// subclass redirection and Reset, rather than its protected constructor. A type
				// without that method makes InvokeMember throw MissingMethodException; a result
				// that is not an AomObjectBase becomes null through the "as" cast.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);
				AomObjectBase obj = instance as AomObjectBase;
				return obj;
			}			
		}
		
		private static Dictionary<string, System.Type> m_typeCache = new Dictionary<string, System.Type>();
	}
	
	
	/// <summary>
	/// Holds the schema definition object that both classes here return from AomSchemaDefinition,
	/// so they share one AMSchemaHelper.
	/// </summary>
	[Serializable]
	public class AMSchema
	{
		public AMSchema()
		{
		}
		/// <summary>
		/// Read on every AomSchemaDefinition call, so the classes report whatever object this field
		/// currently holds.
		/// </summary>
		public static AMSchemaHelper Definition = new AMSchemaHelper();
	}
	
	
	namespace AM
	{
		/// <summary>
		/// FullyQualifiedName carries the same schema name as AomStaticSchemaClassName and
		/// AomSchemaClassName. It is also the name AMSchemaHelper.ManufactureInstance receives to
		/// locate this class.
		/// </summary>
		[Serializable]
		[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.AccessTimes")]
		public class AccessTimes : ValroTro.Aom.Generic.AomObject
		{
			/// <summary>
			/// Static copy of the schema name, readable without an instance; AomSchemaClassName
			/// returns the same literal.
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.AccessTimes";
	
			/// <summary>
			/// Protected, so code outside the class hierarchy gets instances only from
			/// ManufactureInstance, which calls Reset on each one.
			/// </summary>
			protected AccessTimes()
			{
			}
	
			// Dynamic Factory
			public static System.Reflection.Assembly SubClassAssembly;
			public static string SubClassName;
			/// <summary>
			/// When SubClassAssembly and a non-empty SubClassName are both set, creation is
			/// redirected to that type's own static ManufactureInstance. This lets a derived class
			/// stand in wherever AccessTimes is manufactured, including the AMSchemaHelper path.
			/// </summary>
			public static AccessTimes ManufactureInstance()
			{
				AccessTimes instance = null;
	
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					System.Type type = SubClassAssembly.GetType(SubClassName);
					// If the subclass factory returns something that is not an AccessTimes, the
					// "as" cast gives null, and the check below turns that into an
					// AomApplicationException.
					instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as AccessTimes;
				}
				else
				{
					instance = new AccessTimes();
				}
	
				if (instance == null)
				{
					throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AccessTimes");
				}
	
				// Reset runs whichever path produced the object, so a subclass factory's result is
				// also reset here before being returned.
				instance.Reset();
				return instance;
			} // ManufactureInstance
	        
			#region Schema Information
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return "AM.AccessTimes"; }
			}
			/// <summary>
			/// Returns the one shared helper rather than a per-instance definition.
			/// </summary>
			[Category("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get { return AMSchema.Definition; }
			}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// Matches the dictionary key and the property name passed to the change events below.
			/// The literal is repeated rather than referenced, so a rename must change every
			/// occurrence.
			/// </summary>
			public const string MondayTimeRangeCollectionSchemaName = "MondayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection MondayTimeRangeCollection
			{
				// A read never leaves the slot empty while the factory succeeds. The first read
				// manufactures an empty TimeRangeCollection, stores it, subscribes to it and
				// raises no Changing or Changed event. A read after assigning null therefore
				// yields a new empty collection, not null.
				get
				{
					object obj;
					// A present entry is cast directly; any other type stored under this key would
					// throw InvalidCastException here.
					if (m_objects.TryGetValue("MondayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						// Only a non-null result is cached and subscribed. A null from the factory
						// is returned without being stored, so the next read tries again.
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["MondayTimeRangeCollection"] = temp;
							SubscribeToChildObject("MondayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				// Replaces the Monday child. A value that already reports IsOwned is rejected
				// before anything is captured or changed, so an object owned elsewhere cannot be
				// attached here.
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("MondayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("MondayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "MondayTimeRangeCollection", true, value, oldValue, wasNull);
			  	// OnChanging runs before the store is touched. An exception thrown from it leaves
			  	// the old child in place and still subscribed.
			  	OnChanging(this, objectInfo);
						// Unsubscribing first stops the replaced child's events from reaching this
						// parent.
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("MondayTimeRangeCollection");
						}
						m_objects["MondayTimeRangeCollection"] = value;
						// Setting null removes the key instead of keeping a null entry, which is
						// why the next read manufactures a fresh collection. The subscription
						// below happens only for a real object.
						if (value == null)
						{
							m_objects.Remove("MondayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("MondayTimeRangeCollection", value);
						}
	
				// The store already holds the new child at this point, and the transaction wraps
				// the Changed notifications. With no TransactionManager, the events are raised
				// outside any transaction and exceptions simply propagate.
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			// objectInfo is the same object given to OnChanging with only its
					 			// Type switched, so handlers of both events see identical old and
					 			// new values.
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("MondayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					// A business rule violation is reverted with Undo, while any other exception
					// is rolled back. In both cases the same exception is rethrown to the caller.
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Tuesday slot follows the Monday rules exactly: lazy creation on read, ownership
			/// check, Changing before the store update, and transactional Changed.
			/// </summary>
			public const string TuesdayTimeRangeCollectionSchemaName = "TuesdayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection TuesdayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("TuesdayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["TuesdayTimeRangeCollection"] = temp;
							SubscribeToChildObject("TuesdayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("TuesdayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("TuesdayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "TuesdayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("TuesdayTimeRangeCollection");
						}
						m_objects["TuesdayTimeRangeCollection"] = value;
						if (value == null)
						{
							// After a null assignment the Tuesday key is gone, so IsObjectNull and
							// TryGetValue see it as never set.
							m_objects.Remove("TuesdayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("TuesdayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("TuesdayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Wednesday slot uses the same pattern, keyed by "WednesdayTimeRangeCollection".
			/// </summary>
			public const string WednesdayTimeRangeCollectionSchemaName = "WednesdayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection WednesdayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("WednesdayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						// Each weekday getter manufactures its own collection, so first reads of
						// two days yield two separate objects.
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["WednesdayTimeRangeCollection"] = temp;
							SubscribeToChildObject("WednesdayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("WednesdayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("WednesdayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "WednesdayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("WednesdayTimeRangeCollection");
						}
						m_objects["WednesdayTimeRangeCollection"] = value;
						if (value == null)
						{
							m_objects.Remove("WednesdayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("WednesdayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("WednesdayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Thursday slot uses the same pattern; its key appears in the getter, setter and
			/// event arguments and must stay equal to this constant.
			/// </summary>
			public const string ThursdayTimeRangeCollectionSchemaName = "ThursdayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection ThursdayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("ThursdayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["ThursdayTimeRangeCollection"] = temp;
							SubscribeToChildObject("ThursdayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("ThursdayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("ThursdayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "ThursdayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("ThursdayTimeRangeCollection");
						}
						m_objects["ThursdayTimeRangeCollection"] = value;
						if (value == null)
						{
							m_objects.Remove("ThursdayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("ThursdayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("ThursdayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Friday slot uses the same pattern, keyed by "FridayTimeRangeCollection".
			/// </summary>
			public const string FridayTimeRangeCollectionSchemaName = "FridayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection FridayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("FridayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["FridayTimeRangeCollection"] = temp;
							SubscribeToChildObject("FridayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("FridayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("FridayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "FridayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("FridayTimeRangeCollection");
						}
						m_objects["FridayTimeRangeCollection"] = value;
						if (value == null)
						{
							m_objects.Remove("FridayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("FridayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("FridayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Saturday slot uses the same pattern, keyed by "SaturdayTimeRangeCollection".
			/// </summary>
			public const string SaturdayTimeRangeCollectionSchemaName = "SaturdayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection SaturdayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("SaturdayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["SaturdayTimeRangeCollection"] = temp;
							SubscribeToChildObject("SaturdayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("SaturdayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("SaturdayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "SaturdayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("SaturdayTimeRangeCollection");
						}
						m_objects["SaturdayTimeRangeCollection"] = value;
						if (value == null)
						{
							m_objects.Remove("SaturdayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("SaturdayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("SaturdayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region Access Methods for XML Child Objects
			/// <summary>
			/// The Sunday slot uses the same pattern, keyed by "SundayTimeRangeCollection".
			/// </summary>
			public const string SundayTimeRangeCollectionSchemaName = "SundayTimeRangeCollection";
			[AomXmlObject]
			[Browsable(false)]
			public new TimeRangeCollection SundayTimeRangeCollection
			{
				get
				{
					object obj;
					if (m_objects.TryGetValue("SundayTimeRangeCollection", out obj))
					{
						 return (TimeRangeCollection)obj;
					}else
					{
						TimeRangeCollection temp = TimeRangeCollection.ManufactureInstance();
						if (temp != null)
						{
							
							m_objects["SundayTimeRangeCollection"] = temp;
							SubscribeToChildObject("SundayTimeRangeCollection", temp);
						}
						return temp;
					}
				}
				set
				{	
				if (value != null && value.IsOwned)
			  	{
			  		throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
			  	}
			  	object oldValue;
			  	bool wasNull = false;
				m_objects.TryGetValue("SundayTimeRangeCollection", out oldValue);
			  	wasNull = IsObjectNull("SundayTimeRangeCollection");
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "SundayTimeRangeCollection", true, value, oldValue, wasNull);
			  	OnChanging(this, objectInfo);
						if (oldValue != null)
						{
							UnsubscribeFromChildObject("SundayTimeRangeCollection");
						}
						m_objects["SundayTimeRangeCollection"] = value;
						if (value == null)
						{
							m_objects.Remove("SundayTimeRangeCollection");
						}
						if (value != null)
						{
							SubscribeToChildObject("SundayTimeRangeCollection", value);
						}
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("SundayTimeRangeCollection");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion
	        
			#region ToString()
			/// <summary>
			/// Delegates to the inherited Xml property instead of the default type-name output.
			/// </summary>
			public override string ToString()
			{
				return Xml;
			}
			#endregion
		} // AccessTimes
	} // AM
	
	namespace AM
	{
		/// <summary>
		/// Uses the same factory and schema plumbing as AccessTimes, but its data are string
		/// attributes in m_attributes rather than child objects.
		/// </summary>
		[Serializable]
		[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.Account")]
		public class Account : ValroTro.Aom.Generic.AomObject
		{
			public static string AomStaticSchemaClassName = "AM.Account";
	
			protected Account()
			{
			}
	
			// Dynamic Factory
			public static System.Reflection.Assembly SubClassAssembly;
			public static string SubClassName;
			/// <summary>
			/// Mirrors AccessTimes.ManufactureInstance with its own SubClassAssembly and
			/// SubClassName, so redirecting one class leaves the other unchanged.
			/// </summary>
			public static Account ManufactureInstance()
			{
				Account instance = null;
	
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					System.Type type = SubClassAssembly.GetType(SubClassName);
					instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Account;
				}
				else
				{
					instance = new Account();
				}
	
				if (instance == null)
				{
					throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Account");
				}
	
				instance.Reset();
				return instance;
			} // ManufactureInstance
	        
			#region Schema Information
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return "AM.Account"; }
			}
			[Category("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get { return AMSchema.Definition; }
			}
			#endregion
	
			#region Access Methods for Attributes
	
			#region DisplayName Attribute 
			/// <summary>
			/// The store key is "DisplayName", but the schema lookup below uses
			/// "AM.Account.DisplayName".
			/// </summary>
			public const string DisplayNameSchemaName = "DisplayName";
			[AomXmlAttribute]
			public string DisplayName
			{
				get
				{
					object obj;
	
					// Any stored entry goes through Convert.ToString. A null stored by the setter
					// therefore reads back as an empty string, not as the schema default.
					if (m_attributes.TryGetValue("DisplayName", out obj))
					{
						return Convert.ToString(obj);
					}
					else
					{
						AomAttribute attributeDef;
						// With no stored entry, the schema default is returned but not written
						// back, so the attribute stays absent from m_attributes until set.
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attributeDef))
						 {
						  return Convert.ToString(attributeDef.Default);
						 }
                    	// Reached only when the static schema has no entry for this attribute. A
                    	// read of an unset attribute then throws instead of returning null.
                    	throw new System.ApplicationException("ERROR: The attribute 'AM.Account.DisplayName' is not defined in "+
               			"the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there "+
                        	"is a problem with the code generator or you have manually modified the code. ");
					}
				}
				// Unlike the child-object setters, this has no ownership check, and null is stored
				// as a value instead of removing the key.
				set
				{	
				object oldValue;
			    	bool wasNull = false;
			    	// When nothing is stored yet, the schema default becomes oldValue and wasNull
			    	// is set, so handlers see a first assignment as a change from the default. If
			    	// the schema lacks the entry, oldValue stays null and wasNull stays false.
			    	if (!m_attributes.TryGetValue("DisplayName", out oldValue))
			    	{
			    		AomAttribute attributeDef;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attributeDef))
						{
						 	oldValue = Convert.ToString(attributeDef.Default);
						 	wasNull = true;
						}
			     	}
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "DisplayName", true, value, oldValue, wasNull);
			    	OnChanging(this, objectInfo);
					// The new value is written before the transaction begins, as in the
					// child-object setters.
					m_attributes["DisplayName"] = value;
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("DisplayName");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion 
	        
			#region SID Attribute 
			/// <summary>
			/// SID works the same way as DisplayName, with store key "SID" and schema key
			/// "AM.Account.SID".
			/// </summary>
			public const string SIDSchemaName = "SID";
			[AomXmlAttribute]
			public string SID
			{
				get
				{
					object obj;
	
					if (m_attributes.TryGetValue("SID", out obj))
					{
						return Convert.ToString(obj);
					}
					else
					{
						AomAttribute attributeDef;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attributeDef))
						 {
						  return Convert.ToString(attributeDef.Default);
						 }
                    	throw new System.ApplicationException("ERROR: The attribute 'AM.Account.SID' is not defined in "+
               			"the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there "+
                        	"is a problem with the code generator or you have manually modified the code. ");
					}
				}
				set
				{	
				object oldValue;
			    	bool wasNull = false;
			    	if (!m_attributes.TryGetValue("SID", out oldValue))
			    	{
			    		AomAttribute attributeDef;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attributeDef))
						{
						 	oldValue = Convert.ToString(attributeDef.Default);
						 	wasNull = true;
						}
			     	}
					ValroTro.Aom.Events.PropertyArgs objectInfo = new ValroTro.Aom.Events.PropertyArgs(this, "SID", true, value, oldValue, wasNull);
			    	OnChanging(this, objectInfo);
					// A null value is kept under "SID" and reads back as an empty string.
					m_attributes["SID"] = value;
	
				ValroTro.Aom.Transactions.Manager am = TransactionManager;
				try
				{
				if (am !=null){
					am.BeginTransaction();}
					 			objectInfo.Type = ValroTro.Aom.Events.Action.Changed;
					 			OnChanged(this, objectInfo);
								OnPropertyChanged("SID");
				if (am != null){
					am.Commit();
				}
				 }	catch (Exception mX) {
					if (mX is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (am != null) {
						 		am.Undo();
					  	}
					} else {
						if (am != null) {
					 		am.Rollback();
					  }
						}
						throw mX;
						}
					}
				}
			#endregion 
	
			#endregion
	        
			#region ToString()
			/// <summary>
			/// Same as AccessTimes.ToString.
			/// </summary>
			public override string ToString()
			{
				return Xml;
			}
			#endregion
		} // Account
	} // AM
}
