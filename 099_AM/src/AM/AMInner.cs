using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using Action = ValroTro.Aom.Events.Action;

namespace AM {
	#region AM.Folder Class


	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.Folder")]
	public class Folder : RuleItem {

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#region 'user extensible' attributes

		// Constructor is protected for 'subclassing' to work correctly
		protected Folder() : base() {}

		/// <summary>
		/// Manufactures an instance of AM.Folder.
		/// If the method <see cref="AM.Folder.SubClassName"/> has been assigned, then 
		/// the method will create an instance of that class.  Otherwise, it will create
		/// a new instance of AM.Folder.
		/// </summary>
		/// <returns>A new instance of AM.Folder.</returns>
		public static Folder ManufactureInstance() {

			Folder result = null;
			// Check whether a derived assembly should be used instead
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Create an instance of the sub class by 
				// invoking the static ManufactureInstance on the subclass
				Type type = SubClassAssembly.GetType(SubClassName, false);

				// The subclass must declare a static parameterless ManufactureInstance; a result
				// that is not a Folder becomes null through the "as" cast and is reported by the
				// check below.
				result = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as Folder;

				if (result == null)
				{
					// Problem: the "dynamic loading" facility is probably not set
					// correctly, and the result is null because the requested sub class
					// has not be loaded
				}
			}
			else
			{
				result = new Folder();
			}

			if (result == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class Folder"));
			}

			// Reset runs on every instance, including subclass ones, before it is handed out.
			result.Reset();
			return result;
		}

		#endregion


		#region Aom 'user extensible' Schema properties

		/// <summary>
		/// Returns the fully qualified schema class name for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaClassName property.
		/// This property is used to return the runtime schema class for this class e.g.:
		/// TtyTstSchema.Definition.Domain("TtyTstSchema.Domain.Class").
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}


		/// <summary>
		/// Returns the schema definition for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaDefinition property.
		/// This property is used to return the runtime schema for this class 
		/// e.g. TtyTstSchema.Definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}

		#endregion


		#region 'Aom Schema Attribute' properties


		#region ApplyAccessTimes attribute: bool

		//
		// Attribute strings
		//
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'ApplyAccessTimes' attribute
		/// </summary>
		[AomXmlAttribute()]



		public bool ApplyAccessTimes
		{
			// 'get' property
			get
			{
				object backingObject;
				// A value stored on this object wins; otherwise the schema default is returned,
				// and a missing schema entry is treated as a broken static schema.
				if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out backingObject))
				{
					return Convert.ToBoolean(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + ApplyAccessTimesSchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToBoolean(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.ApplyAccessTimes' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'ApplyAccessTimes' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				// When no value was stored yet, the schema default is reported as the old value
				// and the change is flagged as an override of that default.
				if (!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + ApplyAccessTimesSchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToBoolean(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				// OnChanging is raised before the stored value changes, so a handler that throws
				// leaves the attribute untouched.
				OnChanging(this, args);
				// The value is stored before the transaction begins, so a later Undo or Rollback
				// is what must restore it.
				m_attributes[ApplyAccessTimesSchemaName] = value;

				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(ApplyAccessTimesSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business-rule violation is undone, any other failure rolled back; either
					// way the exception is rethrown to the caller.
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}



		#endregion



		#region TrustedOwnershipChecking attribute: bool

		//
		// Attribute strings
		//
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'TrustedOwnershipChecking' attribute
		/// </summary>
		[AomXmlAttribute()]



		public bool TrustedOwnershipChecking
		{
			// 'get' property
			get
			{
				object backingObject;
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out backingObject))
				{
					return Convert.ToBoolean(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + TrustedOwnershipCheckingSchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToBoolean(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.TrustedOwnershipChecking' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'TrustedOwnershipChecking' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + TrustedOwnershipCheckingSchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToBoolean(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				OnChanging(this, args);
				m_attributes[TrustedOwnershipCheckingSchemaName] = value;

				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}



		#endregion



		#region Recursive attribute: bool

		//
		// Attribute strings
		//
		public const string RecursiveSchemaName = "Recursive";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'Recursive' attribute
		/// </summary>
		[AomXmlAttribute()]



		public bool Recursive
		{
			// 'get' property
			get
			{
				object backingObject;
				if (m_attributes.TryGetValue(RecursiveSchemaName, out backingObject))
				{
					return Convert.ToBoolean(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + RecursiveSchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToBoolean(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.Recursive' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'Recursive' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				if (!m_attributes.TryGetValue(RecursiveSchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + RecursiveSchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToBoolean(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, RecursiveSchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				OnChanging(this, args);
				m_attributes[RecursiveSchemaName] = value;

				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(RecursiveSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}



		#endregion



		#endregion

		#region ItemKey ('Aom Schema Attribute') property

		//
		// Attribute strings
		//
		public const string ItemKeySchemaName = "ItemKey";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'ItemKey' attribute
		/// </summary>
		[AomXmlAttribute()]




		public virtual string ItemKey
		{
			// 'get' property
			get
			{
				object backingObject;
				if (m_attributes.TryGetValue(ItemKeySchemaName, out backingObject))
				{
					return Convert.ToString(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + ItemKeySchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToString(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.ItemKey' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'ItemKey' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				if (!m_attributes.TryGetValue(ItemKeySchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.Folder.AomStaticSchemaClassName + "." + ItemKeySchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToString(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ItemKeySchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				OnChanging(this, args);
				m_attributes[ItemKeySchemaName] = value;
				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(ItemKeySchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}




		#endregion


		#region 'Aom Schema Object' properties

		#region AccessTimes object: AM.AccessTimes

		//
		// Object strings
		//
		public const string AccessTimesSchemaName = "AccessTimes";



		//
		// Property method (get)
		//
		/// <summary>
		/// 'get' property for 'AccessTimes' object
		/// </summary>
		//
		// The 'serialization' definitions allow the property to be automatically
		// serialized when the owner of the property is serialized
		//
		[AomXmlObject()]


		// The 'browsable' definition prevents the field from being
		// displayed in grids

		//
		// 'get' property
		//

		[Browsable(false)]

		public AccessTimes AccessTimes
		{
			//
			//	Auto-create:True
			//
			get
			{

				// Auto-create: reading this property when nothing is stored creates, stores and
				// subscribes to a new AccessTimes, so a read can change the object.
				if (m_objects.TryGetValue(AccessTimesSchemaName, out object result))
				{
					return (AccessTimes) result;
				}
				else
				{
					AccessTimes localNewAccessTimes = AM.AccessTimes.ManufactureInstance();
					if (localNewAccessTimes != null)
					{
						m_objects[AccessTimesSchemaName] = localNewAccessTimes;
						SubscribeToChildObject(AccessTimesSchemaName, localNewAccessTimes);
					}
					return localNewAccessTimes;
				}
			}

			//
			// 'set' property
			//
			/// <summary>
			/// set property for AccessTimes (AM.AccessTimes) object
			/// </summary>

			set
			{
				//
				// Before we can add the value into this container, check that
				// it is not already owned by another owner. If it is, throw an
				// assertion exception.
				//
				if ((value != null) && (value.IsOwned))
				{
					throw (new AomObjectAlreadyOwnedException());
				}

				//
				// This sequence of code raises the "changed events" both in the container
				// object (by calling OnChanged()) and also actually sets the object value
				//
				object oldValue;
				bool propertyIsAnOverride = false;
				m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
				// The change counts as an override when no child object is present yet.
				propertyIsAnOverride = IsObjectNull(AccessTimesSchemaName);
				PropertyArgs args = new PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, propertyIsAnOverride);
				OnChanging(this, args);
				// The old child is unsubscribed before being replaced so it no longer forwards
				// changes to this folder.
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(AccessTimesSchemaName);
				}

				m_objects[AccessTimesSchemaName] = value;

				//
				// Ensure that the AomObject is removed if it is set to null
				//
				if (value == null)
				{
					// Assigning null removes the entry, so the next read auto-creates a fresh
					// object.
					m_objects.Remove(AccessTimesSchemaName);
				}

				//
				// Subscribe to the new child object
				//
				if (value != null)
				{
					SubscribeToChildObject(AccessTimesSchemaName, value);
				}

				//
				// Call the changed event handler and have it
				// invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}

					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(AccessTimesSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		#endregion

		#region Metadata object: AM.FileMetadata

		//
		// Object strings
		//
		public const string MetadataSchemaName = "Metadata";



		//
		// Property method (get)
		//
		/// <summary>
		/// 'get' property for 'Metadata' object
		/// </summary>
		//
		// The 'serialization' definitions allow the property to be automatically
		// serialized when the owner of the property is serialized
		//
		[AomXmlObject()]


		// The 'browsable' definition prevents the field from being
		// displayed in grids

		//
		// 'get' property
		//

		[Browsable(false)]

		public FileMetadata Metadata
		{
			//
			//	Auto-create:True
			//
			get
			{

				// Auto-create: as with AccessTimes, reading when nothing is stored creates and
				// subscribes to a new FileMetadata.
				if (m_objects.TryGetValue(MetadataSchemaName, out object result))
				{
					return (FileMetadata) result;
				}
				else
				{
					FileMetadata localNewFileMetadata = FileMetadata.ManufactureInstance();
					if (localNewFileMetadata != null)
					{
						m_objects[MetadataSchemaName] = localNewFileMetadata;
						SubscribeToChildObject(MetadataSchemaName, localNewFileMetadata);
					}
					return localNewFileMetadata;
				}
			}

			//
			// 'set' property
			//
			/// <summary>
			/// set property for Metadata (AM.FileMetadata) object
			/// </summary>

			set
			{
				//
				// Before we can add the value into this container, check that
				// it is not already owned by another owner. If it is, throw an
				// assertion exception.
				//
				if ((value != null) && (value.IsOwned))
				{
					throw (new AomObjectAlreadyOwnedException());
				}

				//
				// This sequence of code raises the "changed events" both in the container
				// object (by calling OnChanged()) and also actually sets the object value
				//
				object oldValue;
				bool propertyIsAnOverride = false;
				m_objects.TryGetValue(MetadataSchemaName, out oldValue);
				propertyIsAnOverride = IsObjectNull(MetadataSchemaName);
				PropertyArgs args = new PropertyArgs(this, MetadataSchemaName, true, value, oldValue, propertyIsAnOverride);
				OnChanging(this, args);
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(MetadataSchemaName);
				}

				m_objects[MetadataSchemaName] = value;

				//
				// Ensure that the AomObject is removed if it is set to null
				//
				if (value == null)
				{
					// A null assignment removes the entry; the next read creates a new
					// FileMetadata.
					m_objects.Remove(MetadataSchemaName);
				}

				//
				// Subscribe to the new child object
				//
				if (value != null)
				{
					SubscribeToChildObject(MetadataSchemaName, value);
				}

				//
				// Call the changed event handler and have it
				// invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}

					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(MetadataSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		#endregion

		#endregion

		#region 'ToString' and 'AomStaticSchemaClassName' static property

		//
		// the literal string that specifies the name of the
		// class in the schema
		//
		/// <summary>
		/// Static member that is a constant string name of the schema.
		/// This property is for internal AOM use and should not be called by developers.
		/// Developers should call the AomSchemaClassName property instead.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Folder";

		/// <summary>
		/// Overrides the standard ToString() to provide a sensible string for this item
		/// </summary>
		/// <returns>String describing this item</returns>
		public override string ToString()
		{

			// ToString returns the XML form of the object.
			return Xml;
		}

		#endregion
	}


	#endregion

	#region AM.FolderCollection Class


	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.FolderCollection")]
	public class FolderCollection : AomMap<string, Folder> {

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		// 'user extensible' definitions: ManufactureInstance method and constructor
		#region 'user extensible' attributes

		/// <summary>
		/// The counter used to build the next key.  This is used when upserting new values to
		/// determine what the next key may be.
		/// </summary>
		/// <remarks>Must be set to 1 when resetting</remarks>
		protected ulong NamingServiceCounter;


		// Constructor is protected for 'subclassing' to work correctly
		protected FolderCollection() : base() {
			// Items are keyed by their ItemKey attribute; SetKeyProperty and GetKeyProperty below
			// must use the same property.
			SetKey(Folder.ItemKeySchemaName);
		}
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((Folder)o).ItemKey = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o) {
			return ((Folder)o).ItemKey;
		}
		protected override AomObjectBase ManufactureElementInstance() {
			return AM.Folder.ManufactureInstance();
		}






		// Constructor taking the comparer used for the keys
		public FolderCollection(IEqualityComparer<string> theComparer) : base(theComparer) {
			SetKey(Folder.ItemKeySchemaName);
		}

		/// <summary>
		/// Manufactures an instance of AM.FolderCollection.
		/// If the method <see cref="AM.FolderCollection.SubClassName"/> has been assigned, then 
		/// the method will create an instance of that class.  Otherwise, it will create
		/// a new instance of AM.FolderCollection.
		/// </summary>
		/// <returns>A new instance of AM.FolderCollection.</returns>
		public static FolderCollection ManufactureInstance() {

			FolderCollection result = null;
			// Check whether a derived assembly should be used instead
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Create an instance of the sub class by 
				// invoking the static ManufactureInstance on the subclass
				Type type = SubClassAssembly.GetType(SubClassName, false);

				// The subclass's static ManufactureInstance is called with one argument, false, so
				// the subclass must declare a matching static method; with no such type, GetType
				// returns null and this call throws a NullReferenceException rather than reaching
				// the null check below.
				result = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object[] { false }) as FolderCollection;

				if (result == null)
				{
					// Problem: the "dynamic loading" facility is probably not set
					// correctly, and the result is null because the requested sub class
					// has not be loaded
				}
			}
			else
			{

				// The case-insensitive comparer makes item keys that differ only in letter case
				// collide, which the naming service relies on when it checks for existing keys.
				result = new FolderCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (result == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class FolderCollection"));
			}

			result.Reset();
			// The array view is attached after Reset so that Reset does not act on it; every
			// collection made here carries one.
			AomArray<Folder> arrayView = AomArray<Folder>.ManufactureInstance(true);
			result.ArrayView = arrayView;

			return result;
		}

		#endregion

		#region 'Aom Schema Definition' properties




		/// <summary>
		/// Returns the schema definition for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaDefinition property.
		/// This property is used to return the runtime schema for this class 
		/// e.g. TtyTstSchema.Definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}


		/// <summary>
		/// Returns the fully qualified schema class name for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaClassName property.
		/// This property is used to return the runtime schema class for this class e.g.:
		/// TtyTstSchema.Definition.Domain("TtyTstSchema.Domain.Class").
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}



		#endregion

		#region 'ToString' static property

		//
		// the literal string that specifies the name of the
		// class in the schema
		//
		/// <summary>
		/// Static member that is a constant string name of the schema.
		/// This property is for internal AOM use and should not be called by developers.
		/// Developers should call the AomSchemaClassName property instead.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.FolderCollection";

		/// <summary>
		/// Overrides the standard ToString() to provide a sensible string for this item
		/// </summary>
		/// <returns>String describing this item</returns>
		public override string ToString()
		{

			return Xml;
		}

		#endregion

		#region NamingService

		/// <summary>
		/// The single "*" is replaced by the counter value; the pattern is static, so changing it
		/// affects every FolderCollection.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		protected override void ResetNamingServiceCounter()
		{
			// The counter starts at 1, so the first key produced from the pattern "New Item (*)"
			// is "New Item (1)".
			NamingServiceCounter = 1;
		}

		protected override String NextKey()
		{
			string result = NamingServicePattern;

			// Replace the wildcard * with the counter
			result = result.Replace("*", NamingServiceCounter.ToString());

			// Keys are compared case-insensitively when the map was built by ManufactureInstance,
			// so "new item (1)" already blocks "New Item (1)". The loop steps both the candidate
			// string and the counter until a free key is found, e.g. with "New Item (1)" and "New
			// Item (2)" taken and the counter at 1, the result is the next free name and the
			// counter ends past it.
			while (m_collection.ContainsKey(result))
			{
				result = AomMapNamingServiceString.Next(result, NamingServicePattern);
				NamingServiceCounter++;
			}

			// The counter is advanced once more after a free key is chosen, so the next call
			// starts from a number after the one just handed out rather than retrying it.
			NamingServiceCounter++;
			return result;
		}

		#endregion
	}


	#endregion

	#region AM.GroupRule Class


	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRule")]
	public class GroupRule : Rule {

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#region 'user extensible' attributes

		// Constructor is protected for 'subclassing' to work correctly
		protected GroupRule() : base() {}

		/// <summary>
		/// Manufactures an instance of AM.GroupRule.
		/// If the method <see cref="AM.GroupRule.SubClassName"/> has been assigned, then 
		/// the method will create an instance of that class.  Otherwise, it will create
		/// a new instance of AM.GroupRule.
		/// </summary>
		/// <returns>A new instance of AM.GroupRule.</returns>
		public static GroupRule ManufactureInstance() {

			GroupRule result = null;
			// Check whether a derived assembly should be used instead
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Create an instance of the sub class by 
				// invoking the static ManufactureInstance on the subclass
				Type type = SubClassAssembly.GetType(SubClassName, false);

				// The subclass must declare a static parameterless ManufactureInstance returning a
				// GroupRule, or the "as" cast yields null and the check below throws.
				result = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as GroupRule;

				if (result == null)
				{
					// Problem: the "dynamic loading" facility is probably not set
					// correctly, and the result is null because the requested sub class
					// has not be loaded
				}
			}
			else
			{
				result = new GroupRule();
			}

			if (result == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class GroupRule"));
			}

			result.Reset();
			return result;
		}

		#endregion


		#region Aom 'user extensible' Schema properties

		/// <summary>
		/// Returns the fully qualified schema class name for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaClassName property.
		/// This property is used to return the runtime schema class for this class e.g.:
		/// TtyTstSchema.Definition.Domain("TtyTstSchema.Domain.Class").
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}


		/// <summary>
		/// Returns the schema definition for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaDefinition property.
		/// This property is used to return the runtime schema for this class 
		/// e.g. TtyTstSchema.Definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}

		#endregion


		#region 'Aom Schema Attribute' properties


		#region DisplayName attribute: string

		//
		// Attribute strings
		//
		public const string DisplayNameSchemaName = "DisplayName";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'DisplayName' attribute
		/// </summary>
		[AomXmlAttribute()]



		public string DisplayName
		{
			// 'get' property
			get
			{
				object backingObject;
				// A stored value wins; otherwise the schema default is returned.
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out backingObject))
				{
					return Convert.ToString(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.GroupRule.AomStaticSchemaClassName + "." + DisplayNameSchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToString(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.DisplayName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'DisplayName' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.GroupRule.AomStaticSchemaClassName + "." + DisplayNameSchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToString(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				OnChanging(this, args);
				m_attributes[DisplayNameSchemaName] = value;

				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(DisplayNameSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}



		#endregion



		#region SID attribute: string

		//
		// Attribute strings
		//
		public const string SIDSchemaName = "SID";




		//
		// Property method (get)
		//
		/// <summary>
		/// get property for 'SID' attribute
		/// </summary>
		[AomXmlAttribute()]



		public string SID
		{
			// 'get' property
			get
			{
				object backingObject;
				// A stored SID wins; otherwise the schema default is returned, and a missing
				// definition throws.
				if (m_attributes.TryGetValue(SIDSchemaName, out backingObject))
				{
					return Convert.ToString(backingObject);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.GroupRule.AomStaticSchemaClassName + "." + SIDSchemaName, out AomAttribute attributeDefinition))
					{
						return Convert.ToString(attributeDefinition.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.SID' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			//
			// Property method (set)
			//
			/// <summary>
			/// set property for 'SID' attribute
			/// </summary>
			set
			{
				object oldBackingObject;
				bool propertyIsAnOverride = false;
				if (!m_attributes.TryGetValue(SIDSchemaName, out oldBackingObject))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AM.GroupRule.AomStaticSchemaClassName + "." + SIDSchemaName, out AomAttribute attributeDefinition))
					{
						oldBackingObject = Convert.ToString(attributeDefinition.Default);
						propertyIsAnOverride = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, oldBackingObject, propertyIsAnOverride);
				OnChanging(this, args);
				m_attributes[SIDSchemaName] = value;

				//
				//	Call the changed event handler and have it
				//	invoke the event to the AomObject if necessary
				//
				Manager currentTransactionManager = TransactionManager;
				try
				{
					if( currentTransactionManager != null)
					{
						currentTransactionManager.BeginTransaction();	// No need to test the result because the transaction is
																		// already started if the manager returned non-null.
					}


					args.Type = Action.Attribute;
					OnChanged(this, args);
					OnPropertyChanged(SIDSchemaName);
					if (currentTransactionManager != null)
					{
						currentTransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if (currentTransactionManager != null)
						{
							currentTransactionManager.Undo();
						}
					}
					else
					{
						if( currentTransactionManager != null)
						{
							currentTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}



		#endregion



		#endregion

		#region 'ToString' and 'AomStaticSchemaClassName' static property

		//
		// the literal string that specifies the name of the
		// class in the schema
		//
		/// <summary>
		/// Static member that is a constant string name of the schema.
		/// This property is for internal AOM use and should not be called by developers.
		/// Developers should call the AomSchemaClassName property instead.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.GroupRule";

		/// <summary>
		/// Overrides the standard ToString() to provide a sensible string for this item
		/// </summary>
		/// <returns>String describing this item</returns>
		public override string ToString()
		{

			return Xml;
		}

		#endregion
	}


	#endregion

	#region AM.GroupRuleDictionary Class


	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRuleDictionary")]
	public class GroupRuleDictionary : AomMap<string, GroupRule> {

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		// 'user extensible' definitions: ManufactureInstance method and constructor
		#region 'user extensible' attributes

		/// <summary>
		/// The counter used to build the next key.  This is used when upserting new values to
		/// determine what the next key may be.
		/// </summary>
		/// <remarks>Must be set to 1 when resetting</remarks>
		protected ulong NamingServiceCounter;


		// Constructor is protected for 'subclassing' to work correctly
		protected GroupRuleDictionary() : base() {
			// Group rules are keyed by their Name; the key accessors below read and write that
			// same property.
			SetKey(GroupRule.NameSchemaName);
		}
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((GroupRule)o).Name = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o) {
			return ((GroupRule)o).Name;
		}
		protected override AomObjectBase ManufactureElementInstance() {
			return AM.GroupRule.ManufactureInstance();
		}






		// Constructor taking the comparer used for the keys
		public GroupRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer) {
			SetKey(GroupRule.NameSchemaName);
		}

		/// <summary>
		/// Manufactures an instance of AM.GroupRuleDictionary.
		/// If the method <see cref="AM.GroupRuleDictionary.SubClassName"/> has been assigned, then 
		/// the method will create an instance of that class.  Otherwise, it will create
		/// a new instance of AM.GroupRuleDictionary.
		/// </summary>
		/// <returns>A new instance of AM.GroupRuleDictionary.</returns>
		public static GroupRuleDictionary ManufactureInstance() {

			GroupRuleDictionary result = null;
			// Check whether a derived assembly should be used instead
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Create an instance of the sub class by 
				// invoking the static ManufactureInstance on the subclass
				Type type = SubClassAssembly.GetType(SubClassName, false);

				// Same contract as the folder collection: the subclass must expose a static
				// ManufactureInstance that accepts a single bool.
				result = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object[] { false }) as GroupRuleDictionary;

				if (result == null)
				{
					// Problem: the "dynamic loading" facility is probably not set
					// correctly, and the result is null because the requested sub class
					// has not be loaded
				}
			}
			else
			{

				// Group rule names are keys compared case-insensitively, so two rules whose names
				// differ only by case cannot coexist.
				result = new GroupRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (result == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class GroupRuleDictionary"));
			}

			result.Reset();
			// Attached after Reset, as in the folder collection, so each dictionary returned has
			// an array view.
			AomArray<GroupRule> arrayView = AomArray<GroupRule>.ManufactureInstance(true);
			result.ArrayView = arrayView;

			return result;
		}

		#endregion

		#region 'Aom Schema Definition' properties




		/// <summary>
		/// Returns the schema definition for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaDefinition property.
		/// This property is used to return the runtime schema for this class 
		/// e.g. TtyTstSchema.Definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}


		/// <summary>
		/// Returns the fully qualified schema class name for this object.
		/// For user extensible classes this will be the same as the AomStaticSchemaClassName property.
		/// This property is used to return the runtime schema class for this class e.g.:
		/// TtyTstSchema.Definition.Domain("TtyTstSchema.Domain.Class").
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}



		#endregion

		#region 'ToString' static property

		//
		// the literal string that specifies the name of the
		// class in the schema
		//
		/// <summary>
		/// Static member that is a constant string name of the schema.
		/// This property is for internal AOM use and should not be called by developers.
		/// Developers should call the AomSchemaClassName property instead.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.GroupRuleDictionary";

		/// <summary>
		/// Overrides the standard ToString() to provide a sensible string for this item
		/// </summary>
		/// <returns>String describing this item</returns>
		public override string ToString()
		{

			return Xml;
		}

		#endregion

		#region NamingService

		/// <summary>
		/// Static pattern shared by every GroupRuleDictionary; "*" stands for the counter.
		/// </summary>
		public static string NamingServicePattern = "Group Rule (*)";

		protected override void ResetNamingServiceCounter()
		{
			// Resetting to 1 makes the first generated key "Group Rule (1)".
			NamingServiceCounter = 1;
		}

		protected override String NextKey()
		{
			string result = NamingServicePattern;

			// Replace the wildcard * with the counter
			result = result.Replace("*", NamingServiceCounter.ToString());

			// Same search as the folder collection: with the counter at 1 and "Group Rule (1)"
			// present, the candidate and counter both advance until the map has no such key,
			// compared case-insensitively for maps made by ManufactureInstance.
			while (m_collection.ContainsKey(result))
			{
				result = AomMapNamingServiceString.Next(result, NamingServicePattern);
				NamingServiceCounter++;
			}

			// Moves the counter past the key being returned so the following call does not begin
			// from a name it has already produced.
			NamingServiceCounter++;
			return result;
		}

		#endregion
	}


	#endregion
}
