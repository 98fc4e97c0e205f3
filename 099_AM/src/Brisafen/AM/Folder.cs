/*
 * Defines a folder rule item. Its scalar settings live in the inherited m_attributes dictionary
 * and its child objects live in m_objects. The static AM schema supplies the default for any
 * attribute never set. Instances come from ManufactureInstance, which may build a configured
 * subclass by reflection and calls Reset before returning. Every setter follows one order: build
 * PropertyArgs with the old value, raise OnChanging, store the new value, then inside a
 * transaction raise OnChanged and OnPropertyChanged and commit. The AccessTimes and Metadata
 * getters create and subscribe to their child on first read, so reading them changes m_objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Brisafen.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.Folder")]
	public partial class Folder : RuleItem
	{
		/// <summary>
		/// Optionally specify a Sub Class dertived from the auto-generated class.
		/// </summary>
		/// <remarks>
		/// Usage: Parent.SubClassAssembly = Assembly.Load("ProductBuild2003");  Parent.SubClassName = ""Product2003.TestConfigParent"";
		/// </remarks>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// ManufactureInstance builds the named type instead of Folder only when this and
		/// SubClassAssembly are both set and the name is non-empty; an empty string falls back to
		/// the plain class.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Protected so outside callers go through ManufactureInstance, which adds the subclass
		/// switch and the Reset call.
		/// </summary>
		protected Folder(): base()
		{
		}

		/// <summary>
		/// FolderCollection.ManufactureElementInstance calls this, so setting SubClassName also
		/// changes which element type that collection creates.
		/// </summary>
		public static new Folder ManufactureInstance()
		{
			Folder theTempObject = null;		

			if (Folder.SubClassAssembly != null && Folder.SubClassName != null && Folder.SubClassName.Length > 0)
			{
				// Create an instance of the specified Sub class
				System.Type theObjectType = Folder.SubClassAssembly.GetType(Folder.SubClassName);
				// Calls the subclass's own static parameterless ManufactureInstance. If that
				// returns something that is not a Folder, the as cast yields null and the check
				// below throws.
				theTempObject = theObjectType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Folder;
			}
			else
			{
				// Create an instance of the vanilla class
				theTempObject = new Folder();
			}

			// Last resort, if we didn't find our new object this is a FATAL error
			if (theTempObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Folder");
			}
			
			// Clear the object
			theTempObject.Reset();
			
			// Reset has run on both the subclass path and the plain path before the object is
			// handed out.
			return theTempObject;
		}

		#region Standard Attributes

		#region AomSchemaClassName

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Must stay equal to AomStaticSchemaClassName. The attribute accessors use
				// hard-coded schema keys with this same prefix, such as "AM.Folder.Recursive", so
				// renaming one without the others breaks default lookup.
				return "AM.Folder";
			}
		}

		/// <summary>
		/// Static copy of the schema class name, readable without an instance; unlike the
		/// overridden property, it is a writable field.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Folder";

		#endregion

		#region AomSchemaDefinition

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Every class in these files returns the same shared AMSchema.Definition, whose
				// Static.Attributes table is where attribute defaults are looked up.
				return AMSchema.Definition;
			}
		}

		#endregion
		#endregion

		#region Attributes		
		#region ItemKey
		/// <summary>
		/// Key into m_attributes. It differs from the schema key "AM.Folder.ItemKey", which is used
		/// only to find the default.
		/// </summary>
		public const string ItemKeySchemaName = "ItemKey";

		[AomXmlAttribute()]
		public virtual string ItemKey
		{
			get
			{
				object theTempValue;
				if (m_attributes.TryGetValue(Folder.ItemKeySchemaName, out theTempValue))
				{
					// A stored null comes back from Convert.ToString as an empty string rather
					// than falling through to the schema default, because the key still exists in
					// m_attributes.
					return Convert.ToString(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ItemKey", out theTempSchema))
					{
						return Convert.ToString(theTempSchema.Default);
					}
					else
					{
						// Reached only when nothing was stored and the schema has no entry. The
						// setter does not throw in the same situation.
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.ItemKey' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				// Tells listeners whether theOldValue is the schema default rather than a stored
				// value. It stays false when the schema has no entry, in which case theOldValue
				// stays null.
				bool theIsDefault = false;
				if (!m_attributes.TryGetValue(Folder.ItemKeySchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ItemKey", out theTempSchema))
					{
						theOldValue = Convert.ToString(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, Folder.ItemKeySchemaName, true, value, theOldValue, theIsDefault);

				// Raised before the store and outside the try, so a listener that throws here
				// leaves m_attributes unchanged and starts no transaction.
				this.OnChanging(this, e);
										
				// Stored before the transaction begins, so the new value is already in
				// m_attributes while OnChanged runs.
				m_attributes[Folder.ItemKeySchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					// With a null TransactionManager the change events still fire, but nothing is
					// begun, committed, undone or rolled back.
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					this.OnPropertyChanged("ItemKey");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					// A business-rule violation raised during OnChanged is undone, and any other
					// exception is rolled back. Either way the exception is rethrown to the
					// caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#region ApplyAccessTimes
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";

		[AomXmlAttribute()]
		public bool ApplyAccessTimes
		{
			get
			{
				object theTempValue;
				if (m_attributes.TryGetValue(Folder.ApplyAccessTimesSchemaName, out theTempValue))
				{
					// A stored value may be any type Convert.ToBoolean accepts, such as a bool or
					// the string "True"; other strings make it throw.
					return Convert.ToBoolean(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out theTempSchema))
					{
						return Convert.ToBoolean(theTempSchema.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.ApplyAccessTimes' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				bool theIsDefault = false;
				if (!m_attributes.TryGetValue(Folder.ApplyAccessTimesSchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out theTempSchema))
					{
						// The default is converted to bool here too, so listeners see the same old
						// value the getter would have returned.
						theOldValue = Convert.ToBoolean(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, Folder.ApplyAccessTimesSchemaName, true, value, theOldValue, theIsDefault);

				this.OnChanging(this, e);
										
				m_attributes[Folder.ApplyAccessTimesSchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					// Listeners bound by property name receive "ApplyAccessTimes", which equals
					// ApplyAccessTimesSchemaName.
					this.OnPropertyChanged("ApplyAccessTimes");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#region TrustedOwnershipChecking
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";

		[AomXmlAttribute()]
		public bool TrustedOwnershipChecking
		{
			get
			{
				object theTempValue;
				if (m_attributes.TryGetValue(Folder.TrustedOwnershipCheckingSchemaName, out theTempValue))
				{
					return Convert.ToBoolean(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out theTempSchema))
					{
						return Convert.ToBoolean(theTempSchema.Default);
					}
					else
					{
						// Same rule as the other attributes: reading TrustedOwnershipChecking when
						// it is unset and the schema has no entry throws.
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.TrustedOwnershipChecking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				bool theIsDefault = false;
				if (!m_attributes.TryGetValue(Folder.TrustedOwnershipCheckingSchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out theTempSchema))
					{
						theOldValue = Convert.ToBoolean(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, Folder.TrustedOwnershipCheckingSchemaName, true, value, theOldValue, theIsDefault);

				this.OnChanging(this, e);
										
				m_attributes[Folder.TrustedOwnershipCheckingSchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					this.OnPropertyChanged("TrustedOwnershipChecking");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// The Undo on a rule violation and the Rollback on other errors apply to
						// the transaction opened just above, not to OnChanging, which ran outside
						// it.
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#region Recursive
		public const string RecursiveSchemaName = "Recursive";

		[AomXmlAttribute()]
		public bool Recursive
		{
			get
			{
				object theTempValue;
				if (m_attributes.TryGetValue(Folder.RecursiveSchemaName, out theTempValue))
				{
					return Convert.ToBoolean(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out theTempSchema))
					{
						return Convert.ToBoolean(theTempSchema.Default);
					}
					else
					{
						// Reading an unset Recursive relies on the schema entry
						// "AM.Folder.Recursive"; removing that entry turns every such read into
						// this exception.
						throw new ApplicationException("ERROR: The attribute 'AM.Folder.Recursive' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				bool theIsDefault = false;
				if (!m_attributes.TryGetValue(Folder.RecursiveSchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out theTempSchema))
					{
						theOldValue = Convert.ToBoolean(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, Folder.RecursiveSchemaName, true, value, theOldValue, theIsDefault);

				this.OnChanging(this, e);
										
				m_attributes[Folder.RecursiveSchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					this.OnPropertyChanged("Recursive");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#endregion
		
		#region Objects		
		#region AccessTimes
		/// <summary>
		/// Key into m_objects. It is also passed to SubscribeToChildObject and
		/// UnsubscribeFromChildObject to identify this child.
		/// </summary>
		public const string AccessTimesSchemaName = "AccessTimes";		
		
		[AomXmlObject()]
		[Browsable(false)]
		public AccessTimes AccessTimes
		{
			get
			{
				object theTempObject;
				if (m_objects.TryGetValue(Folder.AccessTimesSchemaName, out theTempObject))
				{
					return (AccessTimes)theTempObject;
				}			
				else
				{
					// Manufacture the object
					AccessTimes theTempNewObject = Brisafen.AM.AccessTimes.ManufactureInstance();
					// The first read creates the child, stores it and subscribes to it, so a plain
					// getter call changes m_objects. A null result is returned without being
					// stored.
					if (theTempNewObject != null)
					{
						m_objects[Folder.AccessTimesSchemaName] = theTempNewObject;
						this.SubscribeToChildObject(Folder.AccessTimesSchemaName, theTempNewObject);						
					}
					return theTempNewObject;
				}
			}
			set
			{
				// Checked before any event fires: a value that is already owned is rejected with
				// AomObjectAlreadyOwnedException, and nothing is changed.
				if (value != null && (value).IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}						

				object theOldValue;
				bool theIsNull = false;

				m_objects.TryGetValue(Folder.AccessTimesSchemaName, out theOldValue);
				// For objects, the last PropertyArgs argument comes from IsObjectNull rather than
				// from a schema default.
				theIsNull = this.IsObjectNull(Folder.AccessTimesSchemaName);

				PropertyArgs e = new PropertyArgs(this, Folder.AccessTimesSchemaName, true, value, theOldValue, theIsNull);

				this.OnChanging(this, e);

				if (theOldValue != null)
				{
					// Drops the subscription held for the old child before the slot is
					// overwritten; the new child is subscribed only after it is stored.
					this.UnsubscribeFromChildObject(Folder.AccessTimesSchemaName);	
				}	

				m_objects[Folder.AccessTimesSchemaName] = value;

				if (value == null)
				{
					// Assigning null removes the key instead of keeping a null entry, so the next
					// read of AccessTimes manufactures a fresh child.
					m_objects.Remove(Folder.AccessTimesSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(Folder.AccessTimesSchemaName, value);
				}

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											
					
					this.OnChanged(this, e);
					this.OnPropertyChanged("AccessTimes");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}				
			}
		}
		#endregion
		#region Metadata
		public const string MetadataSchemaName = "Metadata";		
		
		[AomXmlObject()]
		[Browsable(false)]
		public FileMetadata Metadata
		{
			get
			{
				object theTempObject;
				if (m_objects.TryGetValue(Folder.MetadataSchemaName, out theTempObject))
				{
					return (FileMetadata)theTempObject;
				}			
				else
				{
					// Manufacture the object
					FileMetadata theTempNewObject = FileMetadata.ManufactureInstance();
					if (theTempNewObject != null)
					{
						m_objects[Folder.MetadataSchemaName] = theTempNewObject;
						// Same lazy creation as AccessTimes, using
						// FileMetadata.ManufactureInstance and the Metadata key.
						this.SubscribeToChildObject(Folder.MetadataSchemaName, theTempNewObject);						
					}
					return theTempNewObject;
				}
			}
			set
			{
				if (value != null && (value).IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}						

				object theOldValue;
				bool theIsNull = false;

				m_objects.TryGetValue(Folder.MetadataSchemaName, out theOldValue);
				theIsNull = this.IsObjectNull(Folder.MetadataSchemaName);

				PropertyArgs e = new PropertyArgs(this, Folder.MetadataSchemaName, true, value, theOldValue, theIsNull);

				this.OnChanging(this, e);

				if (theOldValue != null)
				{
					this.UnsubscribeFromChildObject(Folder.MetadataSchemaName);	
				}	

				m_objects[Folder.MetadataSchemaName] = value;

				if (value == null)
				{
					// For example, setting Metadata to null and then reading it returns a new
					// FileMetadata, not null.
					m_objects.Remove(Folder.MetadataSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(Folder.MetadataSchemaName, value);
				}

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											
					
					this.OnChanged(this, e);
					this.OnPropertyChanged("Metadata");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}				
			}
		}
		#endregion
		#endregion

		#region ToString
		/// <summary>
		/// Convenience ToString() override which returns the object as Xml.
		/// </summary>
		public override string ToString()
		{
			// Returns the Xml property from the base class, so printing a Folder shows its
			// serialized form.
			return this.Xml;
		}
		#endregion
	}
}
