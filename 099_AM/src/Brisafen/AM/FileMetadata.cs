/*
 * Defines a schema-backed object that keeps twenty settings (version bounds, a few name and
 * description strings, and boolean enabled and use-regular-expression flags) as entries in the
 * inherited m_attributes dictionary rather than in fields. Every getter reads the dictionary
 * first, then falls back to the default recorded for "AM.FileMetadata.<name>" in
 * AMSchema.Definition.Static, and throws if neither exists. Every setter fires OnChanging, stores
 * the value, and then fires OnChanged and OnPropertyChanged inside a transaction when
 * TransactionManager is set, undoing or rolling back on failure. Instances come from
 * ManufactureInstance, which can build a configured subclass by reflection and always calls Reset
 * before returning it.
 */
using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;




namespace Brisafen.AM
{
	/// <summary>
	/// FullyQualifiedName here, AomStaticSchemaClassName and the AomSchemaClassName override all
	/// hold "AM.FileMetadata", and the getters build their schema keys from the same prefix, so
	/// renaming the schema class means changing all of these together.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.FileMetadata")]
	public class FileMetadata : AomObject
	{
		//-------------------------------------------------------
		// Interface Properties
		//-------------------------------------------------------
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// SubClassName and SubClassAssembly are static, so setting them once sends every later
		/// ManufactureInstance call in the process to the subclass. Both must be set and the name
		/// must be non-empty, or the factory quietly builds a plain FileMetadata.
		/// </summary>
		public static string SubClassName = null;
		
		
		//-------------------------------------------------------
		// Property Names
		//-------------------------------------------------------
		public const string ProductVersionMaximumEnabledSchemaName = "ProductVersionMaximumEnabled";
		/// <summary>
		/// Each of these constants serves three roles: the key in m_attributes, the property name
		/// passed to PropertyArgs, and the name raised through OnPropertyChanged. The schema
		/// lookups use a different key, the same name prefixed with "AM.FileMetadata.", so a
		/// constant and its schema string must be renamed together.
		/// </summary>
		public const string ProductVersionMaximumSchemaName = "ProductVersionMaximum";
		/// <summary>
		/// This key and its partner ProductVersionMinimum are stored and read independently, and no
		/// code in this class checks that the two agree or that a minimum is below a maximum.
		/// </summary>
		public const string ProductVersionMinimumEnabledSchemaName = "ProductVersionMinimumEnabled";
		public const string ProductVersionMinimumSchemaName = "ProductVersionMinimum";
		/// <summary>
		/// The setter for this key stores the flag on its own; it neither clears nor validates
		/// FileVersionMaximum when the flag changes.
		/// </summary>
		public const string FileVersionMaximumEnabledSchemaName = "FileVersionMaximumEnabled";
		public const string FileVersionMaximumSchemaName = "FileVersionMaximum";
		public const string FileVersionMinimumEnabledSchemaName = "FileVersionMinimumEnabled";
		public const string FileVersionMinimumSchemaName = "FileVersionMinimum";
		/// <summary>
		/// Of the four string settings, three (VendorName, ProductName, CompanyName,
		/// FileDescription share the pattern) come with an Enabled and a UseRegularExpression key;
		/// the version strings have only an Enabled key.
		/// </summary>
		public const string VendorNameEnabledSchemaName = "VendorNameEnabled";
		public const string VendorNameSchemaName = "VendorName";
		/// <summary>
		/// The value stored under this key is only a flag; no regular expression is built or
		/// matched anywhere in this class.
		/// </summary>
		public const string VendorNameUseRegularExpressionSchemaName = "VendorNameUseRegularExpression";
		public const string ProductNameEnabledSchemaName = "ProductNameEnabled";
		public const string ProductNameSchemaName = "ProductName";
		public const string ProductNameUseRegularExpressionSchemaName = "ProductNameUseRegularExpression";
		public const string CompanyNameEnabledSchemaName = "CompanyNameEnabled";
		public const string CompanyNameSchemaName = "CompanyName";
		public const string CompanyNameUseRegularExpressionSchemaName = "CompanyNameUseRegularExpression";
		public const string FileDescriptionEnabledSchemaName = "FileDescriptionEnabled";
		public const string FileDescriptionSchemaName = "FileDescription";
		public const string FileDescriptionUseRegularExpressionSchemaName = "FileDescriptionUseRegularExpression";

		
		//-------------------------------------------------------
		// Constructors
		//-------------------------------------------------------
		protected FileMetadata() : base()
		{
		}

		/// <summary>
		/// Returns a ready instance in one of two ways. With SubClassAssembly and a non-empty
		/// SubClassName set, the named type's parameterless ManufactureInstance is invoked by
		/// reflection; otherwise the protected constructor is used directly. Whichever path runs,
		/// the result gets Reset before it is returned, so callers never receive an instance that
		/// skipped it.
		/// </summary>
		public static FileMetadata ManufactureInstance()
		{
			// Starts null so that the check further down catches a reflected call that produced
			// nothing usable.
			FileMetadata l_Instance = null;
			
			// Both configuration fields must be set together; a set assembly with a null or empty
			// name falls through to the plain constructor rather than failing.
			if(SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0)
			{
				// SubClassName has to be a type name that this assembly can resolve, because the
				// result is used straight away as the target of InvokeMember.
				Type l_ObjType = SubClassAssembly.GetType(SubClassName);
				// The target object and the argument list are both null, so the member named
				// ManufactureInstance on the subclass is invoked with no arguments and no
				// instance, which only a static method can satisfy. The "as" cast turns any result
				// that is not a FileMetadata into null instead of throwing here.
				l_Instance = l_ObjType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as FileMetadata;
			}
			else
			{
				// The constructor is protected, so this line and derived classes are the only ways
				// to create the type; outside code has to go through this factory.
				l_Instance = new FileMetadata();		
			}
	
			// This is reached with null only from the reflection path, for example when the
			// subclass method returns null or an object of an unrelated type.
			if(l_Instance==null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class FileMetadata");
			}
			
			// Reset runs even on an instance a subclass factory already prepared, so the subclass
			// sees it twice: once in its own method, if it calls it there, and once here.
			l_Instance.Reset();

			return(l_Instance);
		}

		/// <summary>
		/// This static field carries the same text that AomSchemaClassName returns, but it is a
		/// mutable public field; reassigning it does not change the override, which returns its own
		/// literal.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.FileMetadata";
		
		
		//--------------------------------------------------
		// Abstract Properties
		//--------------------------------------------------
		#region AbstractPropertyOverrides
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName  
		{
			get 
			{
				// The literal must stay identical to the FullyQualifiedName on the class attribute
				// and to the prefix of every schema key used below.
				return "AM.FileMetadata";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition  
		{
			get 
			{
				// All instances share the one AMSchema.Definition; the getters and setters reach
				// into its Static attribute table directly instead of going through this property.
				return AMSchema.Definition;
			}
		}
		#endregion		

		//--------------------------------------------------
		// Concrete Class Specific Properties
		//--------------------------------------------------
		
		[AomXmlAttribute()]
		public virtual bool ProductVersionMaximumEnabled 
		{
			// Resolution order is: a value stored on this instance, then the static schema
			// default, then an exception. Nothing is written back to m_attributes on the fallback
			// path, so the default is looked up again on every read until a setter stores a value.
			get 
			{
				object l_Value;
				// The dictionary holds plain objects, so Convert.ToBoolean does the typing: a
				// stored bool returns as is, a stored null gives false, a string "True" or "false"
				// parses regardless of case, and a string such as "yes" throws a FormatException.
				if(m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				// The dictionary is keyed by the short name while the schema table is keyed by the
				// fully qualified "AM.FileMetadata.ProductVersionMaximumEnabled"; mixing the two
				// forms makes the lookup miss.
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				// Reached only when the instance holds no value and the static schema has no entry
				// for this attribute, so a correct schema makes the getter total.
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximumEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The setter compares nothing: assigning the value already stored still fires
			// OnChanging, OnChanged and OnPropertyChanged and opens and commits a transaction.
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				// Finds the value being replaced so handlers can see it. On a fresh instance the
				// dictionary misses, the schema default is used and l_ValueIsDefault becomes true;
				// after this setter has run once, the next call finds the stored value and the
				// flag stays false.
				if(m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					// Unlike the getter, a missing schema entry does not throw here: l_OldValue
					// stays null (TryGetValue leaves it at its default) and l_ValueIsDefault stays
					// false, and the write still goes ahead.
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductVersionMaximumEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				// OnChanging runs before the write and outside the try block, so if a handler
				// throws, the value is never stored and no transaction is begun, undone or rolled
				// back.
				OnChanging(this, l_Args);
				
				// The new value is in the dictionary before any transaction begins, so OnChanged
				// handlers and anything they call read the new value through the getter.
				m_attributes[ProductVersionMaximumEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				// The manager is read once into a local, so Begin, Commit, Undo and Rollback all
				// go to the same manager even if TransactionManager changes while handlers run.
				try
				{
					// With no manager, the events still fire but nothing is committed, undone or
					// rolled back; an exception from a handler simply propagates with the value
					// already stored.
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					// The same PropertyArgs object built for OnChanging is reused, with only its
					// Type switched to AttributeCommit, so both notifications carry the same old
					// value, new value and default flag.
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					// OnPropertyChanged runs after OnChanged, inside the transaction; an exception
					// from either one lands in the catch below.
					OnPropertyChanged(ProductVersionMaximumEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						// Commit is the last step in the try block, so it is reached only when
						// both notifications returned normally.
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// Failures are split in two: a business rule violation leads to Undo, and any
					// other exception, including one thrown by BeginTransaction or Commit, leads
					// to Rollback.
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					// The caught exception is always thrown on after the manager call, so a failed
					// assignment never looks like a success to the caller.
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// String settings are not virtual, unlike the boolean flags, so a subclass built by
		/// ManufactureInstance can override the flags but not this accessor.
		/// </summary>
		[AomXmlAttribute()]
		public string ProductVersionMaximum 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out l_Value)==true)
				{
					// The stored object goes through Convert.ToString(object), so a stored null
					// comes back as an empty string rather than the schema default: after
					// ProductVersionMaximum = null the key exists, TryGetValue succeeds and the
					// getter returns "".
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out l_Schema)==true)
				{	
					// The schema default is converted the same way on each read, so a null default
					// also reads as an empty string.
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximum' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				// When the key is already present with a null value, the old value passed to
				// handlers is that null, not the schema default, and l_ValueIsDefault stays false.
				if(m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductVersionMaximumSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				// The text is stored exactly as given; no version parsing, trimming or range check
				// happens in this setter.
				m_attributes[ProductVersionMaximumSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductVersionMaximumSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The lower-bound flag is independent of the upper-bound flag; either can be true while
		/// the other is false.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool ProductVersionMinimumEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out l_Value)==true)
				{
					// A value put into m_attributes by something other than this setter is still
					// converted, so any stored object that Convert.ToBoolean rejects makes this
					// getter throw rather than fall back to the default.
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimumEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductVersionMinimumEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				// Handlers receive the old value already converted to bool when it came from the
				// schema, and as the raw stored object when it came from the dictionary.
				OnChanging(this, l_Args);
				
				m_attributes[ProductVersionMinimumEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductVersionMinimumEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Stored as text, for example "1.2.3" reads back as "1.2.3"; nothing here compares it with
		/// ProductVersionMaximum.
		/// </summary>
		[AomXmlAttribute()]
		public string ProductVersionMinimum 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimum' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				// The third PropertyArgs argument is the constant true in every setter of this
				// class, for string and boolean settings alike.
				PropertyArgs l_Args = new PropertyArgs(this, ProductVersionMinimumSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[ProductVersionMinimumSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					// The Type assignment happens inside the try, so an OnChanging handler always
					// saw the args with their constructor-chosen Type, and only the committed
					// notifications see AttributeCommit.
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductVersionMinimumSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Virtual like the other flags; an override that does not call this base setter skips the
		/// event and transaction sequence.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool FileVersionMaximumEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximumEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				// A subclass override of the getter is not consulted here: the setter reads
				// m_attributes and the schema directly to find the old value.
				if(m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, FileVersionMaximumEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileVersionMaximumEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileVersionMaximumEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The upper file version bound is kept as text under FileVersionMaximumSchemaName and
		/// nowhere else on the object.
		/// </summary>
		[AomXmlAttribute()]
		public string FileVersionMaximum 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileVersionMaximumSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximum' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileVersionMaximumSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				// The value passed along is exactly what the caller assigned, including null or an
				// empty string; neither is turned into the schema default.
				PropertyArgs l_Args = new PropertyArgs(this, FileVersionMaximumSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileVersionMaximumSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileVersionMaximumSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Reads and writes of this flag touch only its own key, so toggling it leaves
		/// FileVersionMinimum unchanged.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool FileVersionMinimumEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimumEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				// Because l_OldValue is computed before OnChanging, a handler that reads this
				// property through the getter sees the same value that the args carry as old.
				PropertyArgs l_Args = new PropertyArgs(this, FileVersionMinimumEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileVersionMinimumEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileVersionMinimumEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Like the other strings, the lower file version bound returns "" when null was stored and
		/// the schema default only when nothing was stored.
		/// </summary>
		[AomXmlAttribute()]
		public string FileVersionMinimum 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileVersionMinimumSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimum' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileVersionMinimumSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, FileVersionMinimumSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileVersionMinimumSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						// BeginTransaction sits inside the try, so a failure starting the
						// transaction is handled by the Rollback branch with the value already
						// stored.
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileVersionMinimumSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// A plain stored flag; the VendorName value is kept and returned whether this flag is true
		/// or false.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool VendorNameEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(VendorNameEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(VendorNameEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, VendorNameEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				// An OnChanging handler that rejects the change by throwing leaves the previous
				// stored value, or the lack of one, untouched.
				OnChanging(this, l_Args);
				
				m_attributes[VendorNameEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(VendorNameEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The vendor text is kept verbatim and returned without regard to
		/// VendorNameUseRegularExpression.
		/// </summary>
		[AomXmlAttribute()]
		public string VendorName 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(VendorNameSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(VendorNameSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, VendorNameSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				// Indexer assignment either adds the key or replaces an existing entry, so
				// repeated sets never grow the dictionary past one entry for this name.
				m_attributes[VendorNameSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(VendorNameSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Stores whether VendorName is to be read as a pattern; the string itself is never
		/// compiled or checked here, so an invalid pattern is accepted.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool VendorNameUseRegularExpression 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameUseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, VendorNameUseRegularExpressionSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				// The flag is written without looking at VendorName, so it can be true while the
				// vendor text is empty.
				m_attributes[VendorNameUseRegularExpressionSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(VendorNameUseRegularExpressionSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Same resolution as the other flags: stored value, then schema default, then exception.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool ProductNameEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductNameEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(ProductNameEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductNameEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				// No transaction exists yet at this point, so changes a changing-handler makes on
				// its own are not covered by the Undo or Rollback below.
				OnChanging(this, l_Args);
				
				m_attributes[ProductNameEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductNameEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The product name follows the string rule: stored null reads as "", missing key reads as
		/// the converted schema default.
		/// </summary>
		[AomXmlAttribute()]
		public string ProductName 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductNameSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(ProductNameSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductNameSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[ProductNameSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					// The args object handed to OnChanged is the one OnChanging may already have
					// examined, so anything a changing-handler changed on it is visible here.
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductNameSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Pairs with ProductName in the same way VendorNameUseRegularExpression pairs with
		/// VendorName; nothing in this class links the two entries.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool ProductNameUseRegularExpression 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameUseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, ProductNameUseRegularExpressionSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[ProductNameUseRegularExpressionSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(ProductNameUseRegularExpressionSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							// Undo is chosen only for AomBusinessRuleViolationException or a type
							// derived from it, since the check uses "is".
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The company name flag has the same boolean conversion rules as every other flag in this
		/// class.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool CompanyNameEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, CompanyNameEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				// From this write on, GetValue for this key hits the dictionary, so the schema
				// default is never consulted again for this instance unless the entry is removed
				// elsewhere.
				m_attributes[CompanyNameEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(CompanyNameEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The company name string; like the others it has no length or format check anywhere in
		/// the setter.
		/// </summary>
		[AomXmlAttribute()]
		public string CompanyName 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(CompanyNameSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(CompanyNameSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, CompanyNameSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[CompanyNameSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					// The name raised here is the short schema name, which matches the C# property
					// name, so bindings listening by property name pick it up.
					OnPropertyChanged(CompanyNameSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The last of the three pattern flags; its default comes from the
		/// "AM.FileMetadata.CompanyNameUseRegularExpression" schema entry until a value is stored.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool CompanyNameUseRegularExpression 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameUseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, CompanyNameUseRegularExpressionSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[CompanyNameUseRegularExpressionSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(CompanyNameUseRegularExpressionSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							// Undo is called even if BeginTransaction was what failed, as long as
							// the exception was a business rule violation.
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Enables the description check by storing a flag; FileDescription keeps its text either
		/// way.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool FileDescriptionEnabled 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, FileDescriptionEnabledSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				// Stored as the boxed bool; a later read converts it back with Convert.ToBoolean,
				// which returns it unchanged.
				m_attributes[FileDescriptionEnabledSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileDescriptionEnabledSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The description text, read and written through FileDescriptionSchemaName with the same
		/// null-to-empty reading rule as the other strings.
		/// </summary>
		[AomXmlAttribute()]
		public string FileDescription 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileDescriptionSchemaName, out l_Value)==true)
				{
					return( Convert.ToString(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out l_Schema)==true)
				{	
					return(Convert.ToString(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescription' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileDescriptionSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToString(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, FileDescriptionSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileDescriptionSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						// This transaction covers only the change notifications; the dictionary
						// write just above it happened earlier and outside it.
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileDescriptionSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Last generated accessor; it uses the same stored-then-default-then-throw reading as all
		/// the others, keyed by "AM.FileMetadata.FileDescriptionUseRegularExpression" in the
		/// schema.
		/// </summary>
		[AomXmlAttribute()]
		public virtual bool FileDescriptionUseRegularExpression 
		{
			get 
			{
				object l_Value;
				if(m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out l_Value)==true)
				{
					return( Convert.ToBoolean(l_Value) );
				}
				AomAttribute l_Schema;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out l_Schema)==true)
				{	
					return(Convert.ToBoolean(l_Schema.Default));
				}
				
				throw new ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionUseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object l_OldValue;
				bool l_ValueIsDefault = false;
				if(m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out l_OldValue)==false)
				{
					AomAttribute l_Schema;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out l_Schema)==true)
					{	
						l_OldValue = Convert.ToBoolean(l_Schema.Default);
						l_ValueIsDefault = true;
					}
				}
				PropertyArgs l_Args = new PropertyArgs(this, FileDescriptionUseRegularExpressionSchemaName, true, value, l_OldValue, l_ValueIsDefault);
				OnChanging(this, l_Args);
				
				m_attributes[FileDescriptionUseRegularExpressionSchemaName] = value;

				// now pass the event though the event chain
				Manager l_TransactionManager = TransactionManager;
				try
				{
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.BeginTransaction();
					}
					
					l_Args.Type = ValroTro.Aom.Events.Action.AttributeCommit;
					OnChanged(this, l_Args);
					OnPropertyChanged(FileDescriptionUseRegularExpressionSchemaName);
					
					if(l_TransactionManager!=null)
					{
						l_TransactionManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(l_TransactionManager!=null)
						{
							l_TransactionManager.Undo();
						}
					}
					else
					{
						if(l_TransactionManager!=null)
						{
							// Rollback handles every failure other than a business rule violation,
							// including exceptions from Commit itself.
							l_TransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		
		#region ToString
		/// <summary>
		/// Returns the inherited Xml property, so calling ToString, for instance in string
		/// concatenation or a debugger view, produces the object's XML form, not a short name.
		/// </summary>
		public override string ToString()
		{
			return(Xml);
		}
		#endregion
	}
}
