/*
 * Extends Rule with four child collections, for files, signature files, folders and
 * application-group references, kept in the inherited m_objects dictionary under the schema names
 * declared here. Each getter creates a collection through its factory on first read, caches it and
 * subscribes to its events. Each setter refuses a value whose IsOwned is true and raises
 * OnChanging. It then moves the event subscription from the old child to the new one and raises
 * OnChanged and OnPropertyChanged inside a TransactionManager transaction, calling Undo on
 * business-rule violations and Rollback otherwise. Instances come from ManufactureInstance, which
 * can delegate to a subclass named at run time.
 */
using System;
using System.Xml;

using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	// ------------------------------------------------------------------------------------------------------------
	// CLASS: ProcessRule 
	// ------------------------------------------------------------------------------------------------------------
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.ProcessRule")]
	public class ProcessRule : Rule
	{
		/// <summary>
		/// Public and assignable, and holds the same string that the AomSchemaClassName property
		/// returns.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ProcessRule";
		/// <summary>
		/// When this is set and SubClassName is non-empty, ManufactureInstance builds that subclass
		/// instead of ProcessRule.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// Keys into m_objects and the property names carried in change and property-changed
		/// events.
		/// </summary>
		public const string FileProcessItemsSchemaName = "FileProcessItems";
		public const string SignatureProcessItemsSchemaName = "SignatureProcessItems";
		public const string FolderProcessItemsSchemaName = "FolderProcessItems";
		public const string ApplicationGroupProcessItemsSchemaName = "ApplicationGroupProcessItems";

		/// <summary>
		/// Protected, so instances are made through ManufactureInstance, which calls Reset, or by
		/// subclasses.
		/// </summary>
		protected ProcessRule()
		{
		}

		/// <summary>
		/// Instantiates <code>ProcessRule</code>
		/// </summary>
		public static ProcessRule ManufactureInstance()
		{
			ProcessRule instance = null;

			// Is this class customer extensible
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// If the reflected factory returns null, or an object that is not a ProcessRule,
				// the cast yields null and the check below throws.
				instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ProcessRule;
			}
			else
			{
				instance = new ProcessRule();
			}
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRule");
			}
			instance.Reset();

			return instance;
		}

		/// <summary>
		/// Returns the fully qualified schema class name related to this object.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return	"AM.ProcessRule";
			}
		}
	
		/// <summary>
		/// Returns the schema definition of this object.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public FileCollection FileProcessItems
		{
			// Reading caches rather than returning null: if nothing is stored,
			// FileCollection.ManufactureInstance supplies a collection, which is stored and
			// subscribed so its events reach this rule. If that factory returns null, null is
			// returned and nothing is cached.
			get
			{
				object val;
				if((m_objects.TryGetValue(FileProcessItemsSchemaName, out val))==true)
				{
					return (FileCollection)val;
				}
				FileCollection instance = FileCollection.ManufactureInstance();
				if(instance != null)
				{
					m_objects[FileProcessItemsSchemaName] = instance;
					SubscribeToChildObject(FileProcessItemsSchemaName, instance);
				}
				return instance;
			}
			// A value whose IsOwned is true throws before any event fires or any state changes.
			// Null is accepted and clears the slot.
			set
			{
				if(value != null && value.IsOwned)
				{	
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool bUsingDefault = false;
				
				m_objects.TryGetValue(FileProcessItemsSchemaName, out oldValue);
				// bUsingDefault comes from IsObjectNull for this slot, and the false assigned just
				// above is always overwritten.
				bUsingDefault = this.IsObjectNull(FileProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this,
					FileProcessItemsSchemaName,
					true,
					value,
					oldValue,
					bUsingDefault);
				base.OnChanging(this, eventArgs);
				
				// handle any currently existing objects
				if(oldValue != null)
				{
					// Unsubscribing happens only after OnChanging returns, so if a handler throws,
					// the old child stays stored and subscribed.
					UnsubscribeFromChildObject(FileProcessItemsSchemaName);
				}

				// set the new object value.
				m_objects[FileProcessItemsSchemaName] = value;
				
				// delete reference to old object value from cached storage
				if(value == null)
				{
					// Null removes the key instead of caching null, so the next read manufactures
					// a new collection. For example, setting FileProcessItems to null and then
					// reading it returns a new FileCollection rather than null.
					m_objects.Remove(FileProcessItemsSchemaName);
				}
				
				// subscribe to the new object's child AomObject events
				if(value != null)
				{
					SubscribeToChildObject(FileProcessItemsSchemaName, value);
				}

				// persist
				Manager manager = this.TransactionManager;
				// The children are already swapped before the transaction begins. On failure, Undo
				// or Rollback is called and the exception rethrown; this method itself does not
				// restore the old child or its subscription.
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(FileProcessItemsSchemaName);
				
					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same lazy creation and swap sequence as FileProcessItems, for a SignatureFileCollection.
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public SignatureFileCollection SignatureProcessItems
		{
			get
			{
				object val;
				if((m_objects.TryGetValue(SignatureProcessItemsSchemaName, out val))==true)
				{
					return (SignatureFileCollection)val;
				}
				SignatureFileCollection instance = SignatureFileCollection.ManufactureInstance();
				if(instance != null)
				{
					m_objects[SignatureProcessItemsSchemaName] = instance;
					SubscribeToChildObject(SignatureProcessItemsSchemaName, instance);
				}
				return instance;
			}
			set
			{
				if(value != null && value.IsOwned)
				{	
					// Checked first, so a rejected value causes no event and no subscription
					// change.
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool bUsingDefault = false;
				
				m_objects.TryGetValue(SignatureProcessItemsSchemaName, out oldValue);
				bUsingDefault = this.IsObjectNull(SignatureProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this,
					SignatureProcessItemsSchemaName,
					true,
					value,
					oldValue,
					bUsingDefault);
				base.OnChanging(this, eventArgs);
				
				// handle any currently existing objects
				if(oldValue != null)
				{
					UnsubscribeFromChildObject(SignatureProcessItemsSchemaName);
				}

				// set the new object value.
				m_objects[SignatureProcessItemsSchemaName] = value;
				
				// delete reference to old object value from cached storage
				if(value == null)
				{
					m_objects.Remove(SignatureProcessItemsSchemaName);
				}
				
				// subscribe to the new object's child AomObject events
				if(value != null)
				{
					SubscribeToChildObject(SignatureProcessItemsSchemaName, value);
				}

				// persist
				Manager manager = this.TransactionManager;
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(SignatureProcessItemsSchemaName);
				
					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same pattern for a FolderCollection.
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public FolderCollection FolderProcessItems
		{
			get
			{
				object val;
				if((m_objects.TryGetValue(FolderProcessItemsSchemaName, out val))==true)
				{
					return (FolderCollection)val;
				}
				FolderCollection instance = FolderCollection.ManufactureInstance();
				if(instance != null)
				{
					m_objects[FolderProcessItemsSchemaName] = instance;
					SubscribeToChildObject(FolderProcessItemsSchemaName, instance);
				}
				return instance;
			}
			set
			{
				if(value != null && value.IsOwned)
				{	
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool bUsingDefault = false;
				
				m_objects.TryGetValue(FolderProcessItemsSchemaName, out oldValue);
				bUsingDefault = this.IsObjectNull(FolderProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this,
					FolderProcessItemsSchemaName,
					true,
					value,
					oldValue,
					bUsingDefault);
				base.OnChanging(this, eventArgs);
				
				// handle any currently existing objects
				if(oldValue != null)
				{
					UnsubscribeFromChildObject(FolderProcessItemsSchemaName);
				}

				// set the new object value.
				m_objects[FolderProcessItemsSchemaName] = value;
				
				// delete reference to old object value from cached storage
				if(value == null)
				{
					// As with the other slots, clearing to null lets the getter create a fresh
					// FolderCollection on the next read.
					m_objects.Remove(FolderProcessItemsSchemaName);
				}
				
				// subscribe to the new object's child AomObject events
				if(value != null)
				{
					SubscribeToChildObject(FolderProcessItemsSchemaName, value);
				}

				// persist
				Manager manager = this.TransactionManager;
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(FolderProcessItemsSchemaName);
				
					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same pattern for an ApplicationGroupReferenceDictionary. The getter caches its first
		/// result, so repeated reads return the same instance until the setter replaces it.
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public ApplicationGroupReferenceDictionary ApplicationGroupProcessItems
		{
			get
			{
				object val;
				if((m_objects.TryGetValue(ApplicationGroupProcessItemsSchemaName, out val))==true)
				{
					return (ApplicationGroupReferenceDictionary)val;
				}
				ApplicationGroupReferenceDictionary instance = ApplicationGroupReferenceDictionary.ManufactureInstance();
				if(instance != null)
				{
					m_objects[ApplicationGroupProcessItemsSchemaName] = instance;
					SubscribeToChildObject(ApplicationGroupProcessItemsSchemaName, instance);
				}
				return instance;
			}
			set
			{
				if(value != null && value.IsOwned)
				{	
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool bUsingDefault = false;
				
				m_objects.TryGetValue(ApplicationGroupProcessItemsSchemaName, out oldValue);
				bUsingDefault = this.IsObjectNull(ApplicationGroupProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this,
					ApplicationGroupProcessItemsSchemaName,
					true,
					value,
					oldValue,
					bUsingDefault);
				base.OnChanging(this, eventArgs);
				
				// handle any currently existing objects
				if(oldValue != null)
				{
					UnsubscribeFromChildObject(ApplicationGroupProcessItemsSchemaName);
				}

				// set the new object value.
				m_objects[ApplicationGroupProcessItemsSchemaName] = value;
				
				// delete reference to old object value from cached storage
				if(value == null)
				{
					m_objects.Remove(ApplicationGroupProcessItemsSchemaName);
				}
				
				// subscribe to the new object's child AomObject events
				if(value != null)
				{
					SubscribeToChildObject(ApplicationGroupProcessItemsSchemaName, value);
				}

				// persist
				Manager manager = this.TransactionManager;
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(ApplicationGroupProcessItemsSchemaName);
				
					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business-rule violation is undone and anything else rolled back, before
					// the exception is rethrown.
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns the XML form of the object instance 
		/// </summary>
		public override string ToString()
		{
			// Returns the Xml form, so string conversion shows the serialized rule and its
			// collections.
			return this.Xml;
		}

	}
}
