/*
 * Holds a set of file-matching criteria as a schema-driven object: upper and lower product and
 * file versions, a vendor name, product name, company name and file description, each paired with
 * a Boolean on/off flag, and the four name fields also paired with a flag that marks the text as a
 * regular expression. Every value lives in the inherited m_attributes dictionary under its short
 * schema name. Getters fall back to the default recorded under "AM.FileMetadata.<Name>" in
 * AMSchema.Definition.Static, and throw if neither exists. Every setter raises OnChanging, stores
 * the value, then raises OnChanged and OnPropertyChanged inside a transaction from
 * TransactionManager and commits it, calling Undo or Rollback on failure. Instances come from
 * ManufactureInstance, which can build a subclass named by two static fields and calls Reset
 * before returning.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Common.Auditing;

namespace Bravitor.AM
{
	// Class should be flagged as serializable so it can be passed between AppDomains.
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.FileMetadata" )]
	public class FileMetadata : AomObject
	{
		/// <summary>
		/// Defines the .NET assembly version of the class that good be used by overriding classes.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Defines the .NET class name that good be used by overriding classes.
		/// </summary>
		public static System.String SubClassName;

		/// <summary>
		/// Defines the schema name of the attribute ProductVersionMaximumEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductVersionMaximumEnabledSchemaName = "ProductVersionMaximumEnabled";

		/// <summary>
		/// Defines the schema name of the attribute ProductVersionMaximum on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductVersionMaximumSchemaName = "ProductVersionMaximum";

		/// <summary>
		/// Defines the schema name of the attribute ProductVersionMinimumEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductVersionMinimumEnabledSchemaName = "ProductVersionMinimumEnabled";

		/// <summary>
		/// Defines the schema name of the attribute ProductVersionMinimum on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductVersionMinimumSchemaName = "ProductVersionMinimum";

		/// <summary>
		/// Defines the schema name of the attribute FileVersionMaximumEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileVersionMaximumEnabledSchemaName = "FileVersionMaximumEnabled";

		/// <summary>
		/// Defines the schema name of the attribute FileVersionMaximum on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileVersionMaximumSchemaName = "FileVersionMaximum";

		/// <summary>
		/// Defines the schema name of the attribute FileVersionMinimumEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileVersionMinimumEnabledSchemaName = "FileVersionMinimumEnabled";

		/// <summary>
		/// Defines the schema name of the attribute FileVersionMinimum on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileVersionMinimumSchemaName = "FileVersionMinimum";

		/// <summary>
		/// Defines the schema name of the attribute VendorNameEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string VendorNameEnabledSchemaName = "VendorNameEnabled";

		/// <summary>
		/// Defines the schema name of the attribute VendorName on 
		/// the class FileMetadata.
		/// </summary>
		public const string VendorNameSchemaName = "VendorName";

		/// <summary>
		/// Defines the schema name of the attribute VendorNameUseRegularExpression on 
		/// the class FileMetadata.
		/// </summary>
		public const string VendorNameUseRegularExpressionSchemaName = "VendorNameUseRegularExpression";

		/// <summary>
		/// Defines the schema name of the attribute ProductNameEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductNameEnabledSchemaName = "ProductNameEnabled";

		/// <summary>
		/// Defines the schema name of the attribute ProductName on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductNameSchemaName = "ProductName";

		/// <summary>
		/// Defines the schema name of the attribute ProductNameUseRegularExpression on 
		/// the class FileMetadata.
		/// </summary>
		public const string ProductNameUseRegularExpressionSchemaName = "ProductNameUseRegularExpression";

		/// <summary>
		/// Defines the schema name of the attribute CompanyNameEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string CompanyNameEnabledSchemaName = "CompanyNameEnabled";

		/// <summary>
		/// Defines the schema name of the attribute CompanyName on 
		/// the class FileMetadata.
		/// </summary>
		public const string CompanyNameSchemaName = "CompanyName";

		/// <summary>
		/// Defines the schema name of the attribute CompanyNameUseRegularExpression on 
		/// the class FileMetadata.
		/// </summary>
		public const string CompanyNameUseRegularExpressionSchemaName = "CompanyNameUseRegularExpression";

		/// <summary>
		/// Defines the schema name of the attribute FileDescriptionEnabled on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileDescriptionEnabledSchemaName = "FileDescriptionEnabled";

		/// <summary>
		/// Defines the schema name of the attribute FileDescription on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileDescriptionSchemaName = "FileDescription";

		/// <summary>
		/// Defines the schema name of the attribute FileDescriptionUseRegularExpression on 
		/// the class FileMetadata.
		/// </summary>
		public const string FileDescriptionUseRegularExpressionSchemaName = "FileDescriptionUseRegularExpression";

		/// <summary>
		/// Runs only the base AomObject constructor and sets no attributes. Objects made through
		/// ManufactureInstance also get a Reset call, which a subclass constructor calling this one
		/// does not get by itself.
		/// </summary>
		protected FileMetadata() : base()
		{			
		} // Protected constructor to prevent direct instances of a non-abstract class.
		
		/// <summary>
		/// Marked new to hide an inherited static member of the same name. Static methods cannot be
		/// overridden, so the type named in the call decides which factory runs, and only calls
		/// through FileMetadata reach the subclass switch below.
		/// </summary>
		new 
		public static FileMetadata ManufactureInstance()
		{
			// Stays null until one of the two branches fills it; a null left here is what raises
			// the exception further down.
			FileMetadata result = null;
			
			// The subclass route is taken only when both static fields are set and the name is
			// non-empty. For example, an assembly with a SubClassName of "" falls through to a
			// plain FileMetadata. The fields are static, so setting them changes what every later
			// call in the same AppDomain returns.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Assembly.GetType returns null when the assembly has no type with this full name,
				// and InvokeMember on the next line then cannot be called on it and throws.
				System.Type t = SubClassAssembly.GetType( SubClassName );
				// Invokes a member named ManufactureInstance by reflection with no target object
				// and no arguments, so the subclass must provide it as a parameterless static
				// method. The as cast turns a result of any other type into null instead of
				// throwing.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as FileMetadata;
			}
			else
			{
				// Default route, open here because the protected constructor is reachable from
				// inside the class.
				result = new FileMetadata();
			}
			
			// A null can only reach this check from the reflection route, when the subclass
			// factory returned null or an object that is not a FileMetadata.
			if ( result == null )
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class FileMetadata");
			}

			// Reset runs on every instance returned, including one built by a subclass factory, so
			// it always runs after whatever that factory did.
			result.Reset();
			
			return result;			
		}
		
		#region AOM Schema properties
		/// <summary>
		/// The same class name appears in the AomXmlClass attribute, in AomStaticSchemaClassName at
		/// the end of the class and as the prefix of every schema key used by the getters. Renaming
		/// it means changing all of them together.
		/// </summary>
		[ CategoryAttribute("Aom Schema Definition") ]
		public override System.String AomSchemaClassName
		{   
			get
			{ 
				return "AM.FileMetadata"; 
			}
		}
		
		[ CategoryAttribute("Aom Schema Definition") ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{ 
				// Returns the shared schema definition. Its Static.Attributes table supplies the
				// fallback defaults used by every getter and setter below.
				return AMSchema.Definition; 
			}
		}
		
		/// <summary>
		/// On/off flag for the ProductVersionMaximum bound. It is virtual, like every Boolean
		/// attribute in this class, so a subclass from ManufactureInstance can override it. The
		/// string attributes are not virtual.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean ProductVersionMaximumEnabled
		{
			get 
			{
				object result;
				
				// Lookup order: first the value stored on this object under the short key
				// "ProductVersionMaximumEnabled", then the schema default under the qualified key
				// "AM.FileMetadata.ProductVersionMaximumEnabled", otherwise an
				// ApplicationException. A stored null reads back as false, because
				// Convert.ToBoolean(object) maps null to false.
				if (m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximumEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// Finds the old value to report in the change events: the stored value if one
				// exists, else the schema default, with isDefault set to true. Because of the &&,
				// the schema table is read only when nothing is stored. If neither exists,
				// currentValue stays null and isDefault stays false, and, unlike the getter, the
				// setter carries on without throwing.
				if( m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				// One args object serves both OnChanging and OnChanged. Only its Type is changed
				// between them, so OnChanged handlers see the same new value, old value and
				// default flag.
				PropertyArgs args = new PropertyArgs(this, ProductVersionMaximumEnabledSchemaName, true, value, currentValue, isDefault);
				// OnChanging runs before anything is stored and before any transaction begins. If
				// a handler throws here, the attribute keeps its old value and neither Undo nor
				// Rollback is called.
				OnChanging(this, args );
				// The write happens before the try block and before BeginTransaction. Nothing
				// compares value with currentValue, so assigning the same value again still raises
				// both events and opens a transaction.
				m_attributes[ProductVersionMaximumEnabledSchemaName] = value;
				// TransactionManager may be null. Every use of mgr below checks for that, and with
				// no manager the events still fire but nothing is committed, undone or rolled
				// back.
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						// The transaction opens after the value is already in m_attributes, so
						// what runs inside it is the two notifications and any changes their
						// handlers make.
						mgr.BeginTransaction();
					}
					// Switches the shared args from the before-change phase to AttributeChanged
					// ahead of the after-change event.
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					// Raised after OnChanged with the short schema name. That name equals the C#
					// property name, so listeners that bind by name see
					// "ProductVersionMaximumEnabled".
					OnPropertyChanged(ProductVersionMaximumEnabledSchemaName);
					if( mgr != null )
					{
						// Commit is reached only when both notifications and BeginTransaction
						// returned without throwing.
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					// A business-rule violation leads to Undo, and any other exception leads to
					// Rollback. This setter does not write currentValue back into m_attributes in
					// either case, so restoring the old value is left to the manager. With no
					// manager, the new value stays stored.
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					// Rethrows the same exception object after the Undo or Rollback, so the caller
					// still gets the original business-rule violation or other error. Using throw
					// with the variable restarts its stack trace at this line.
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Upper product-version bound, held as free text. Nothing in this class parses it as a
		/// version or links it to ProductVersionMaximumEnabled, so it can be set and read while
		/// that flag is false.
		/// </summary>
		[AomXmlAttribute()]
		public System.String ProductVersionMaximum
		{
			get 
			{
				object result;
				
				// Same lookup order as the flags, converted with Convert.ToString. A stored null
				// reads back as an empty string, because Convert.ToString(object) returns
				// String.Empty for null.
				if (m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximum' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// When nothing has been stored yet, the old value handed to handlers is the schema
				// default converted to text, and isDefault tells them it came from the schema and
				// not from an earlier set.
				if( m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				// value may be null. It is passed to the events and stored as it is, so the
				// dictionary can hold a null that later reads back as an empty string.
				PropertyArgs args = new PropertyArgs(this, ProductVersionMaximumSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// The indexer adds the key on the first set and replaces the value afterwards, so
				// each attribute has at most one stored entry.
				m_attributes[ProductVersionMaximumSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(ProductVersionMaximumSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Flag for the lower product-version bound. Its starting value comes from the schema key
		/// "AM.FileMetadata.ProductVersionMinimumEnabled", not from a C# initializer, so a new
		/// object reports the schema default until the first set.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean ProductVersionMinimumEnabled
		{
			get 
			{
				object result;
				
				// When the stored value or the default is text, Convert.ToBoolean accepts only
				// "True" or "False", in any letter case and with surrounding white space. Other
				// text, such as "1", throws FormatException.
				if (m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimumEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// Example: on a fresh object with nothing stored, setting this to true reports the
				// schema default as the old value with isDefault true. A second set reports the
				// true stored by the first, with isDefault false.
				if( m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, ProductVersionMinimumEnabledSchemaName, true, value, currentValue, isDefault);
				// args still carries whatever Type the PropertyArgs constructor gave it. Only
				// OnChanged sees AttributeChanged.
				OnChanging(this, args );
				m_attributes[ProductVersionMinimumEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(ProductVersionMinimumEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					// BeginTransaction and Commit are inside the try as well, so an exception from
					// either also leads to Undo or Rollback, chosen by its type like a handler's
					// exception.
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Lower product-version bound as text. Nothing orders it against ProductVersionMaximum, so
		/// "2.0" as minimum together with "1.0" as maximum is accepted.
		/// </summary>
		[AomXmlAttribute()]
		public System.String ProductVersionMinimum
		{
			get 
			{
				object result;
				
				// Two key forms are used. The dictionary uses the short
				// ProductVersionMinimumSchemaName, while the schema fallback uses the literal with
				// the "AM.FileMetadata." prefix. Changing one without the other breaks either the
				// stored lookup or the fallback.
				if (m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimum' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// The default branch is skipped once any value, even null, has been stored,
				// because TryGetValue then succeeds.
				if( m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, ProductVersionMinimumSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// From here on the getter returns this stored value ahead of the schema default.
				// No member of this class removes the entry to bring back the default.
				m_attributes[ProductVersionMinimumSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(ProductVersionMinimumSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// On/off flag for the upper file-version bound. It is stored apart from the bound itself,
		/// so switching it off leaves FileVersionMaximum as it was.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean FileVersionMaximumEnabled
		{
			get 
			{
				object result;
				
				// Only a missing key goes on to the schema. A key that is present wins even when
				// its value is null, which converts to false.
				if (m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximumEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// currentValue is typed object, so for this flag it holds either the stored object
				// or a boxed Boolean made from the schema default.
				if( m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileVersionMaximumEnabledSchemaName, true, value, currentValue, isDefault);
				// OnChanging and OnChanged are inherited from AomObject and are called directly,
				// with this object as the sender.
				OnChanging(this, args );
				m_attributes[FileVersionMaximumEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					// Only the attribute name travels with this notification. The old and new
					// values are carried in args, which goes only to OnChanging and OnChanged.
					OnPropertyChanged(FileVersionMaximumEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Upper file-version bound as text. Unlike the flags it is not virtual, so a subclass
		/// cannot replace its getter or setter.
		/// </summary>
		[AomXmlAttribute()]
		public System.String FileVersionMaximum
		{
			get 
			{
				object result;
				
				// Convert.ToString formats the default with the current culture, so a default held
				// as a number becomes its culture-formatted text. A default held as a string is
				// returned unchanged.
				if (m_attributes.TryGetValue(FileVersionMaximumSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximum' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// The schema default is converted here only so it can be reported as the old
				// value. It is not written into m_attributes.
				if( m_attributes.TryGetValue(FileVersionMaximumSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileVersionMaximumSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// From this line the getter returns the new text, even if a later handler throws
				// while no transaction manager is present.
				m_attributes[FileVersionMaximumSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(FileVersionMaximumSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					// The check uses is, so AomBusinessRuleViolationException and any type derived
					// from it go to Undo. Every other type goes to Rollback.
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Flag for the lower file-version bound. It is paired with FileVersionMinimum by name
		/// only, and no code here links the two.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean FileVersionMinimumEnabled
		{
			get 
			{
				object result;
				
				// When nothing is stored and the schema has no entry for
				// "AM.FileMetadata.FileVersionMinimumEnabled", the getter throws a plain
				// ApplicationException, not the Aom exception type that ManufactureInstance uses.
				if (m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimumEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// If the schema entry is missing, this setter still succeeds and reports a null
				// old value, so after the first set the getter no longer throws for this
				// attribute.
				if( m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileVersionMinimumEnabledSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[FileVersionMinimumEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(FileVersionMinimumEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					// With a manager present, each failure inside the try ends in exactly one call
					// to Undo or Rollback before the exception leaves the setter.
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Lower file-version bound as text, independent of FileVersionMinimumEnabled and of
		/// FileVersionMaximum.
		/// </summary>
		[AomXmlAttribute()]
		public System.String FileVersionMinimum
		{
			get 
			{
				object result;
				
				// A stored string comes back through Convert.ToString unchanged. Only a stored
				// null is turned into an empty string.
				if (m_attributes.TryGetValue(FileVersionMinimumSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimum' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(FileVersionMinimumSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				// isDefault is true only when nothing was stored and the schema lists the
				// attribute, as on the first assignment to a fresh object.
				PropertyArgs args = new PropertyArgs(this, FileVersionMinimumSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[FileVersionMinimumSchemaName] = value;
				// TransactionManager is read once per set, so every later step of this set uses
				// this same manager, even if a handler changes TransactionManager.
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(FileVersionMinimumSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Switch for vendor-name matching. VendorName holds the text and
		/// VendorNameUseRegularExpression says how the text is to be read.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean VendorNameEnabled
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(VendorNameEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// Example: the first set to false on an object whose schema default is true
				// produces args with new value false, old value true and isDefault true.
				if( m_attributes.TryGetValue(VendorNameEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, VendorNameEnabledSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// The Boolean is stored boxed as an object, and the getter converts it back with
				// Convert.ToBoolean.
				m_attributes[VendorNameEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(VendorNameEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Vendor name text, stored as entered. This class does not compile or check it as a
		/// pattern, so any text is accepted whatever VendorNameUseRegularExpression says.
		/// </summary>
		[AomXmlAttribute()]
		public System.String VendorName
		{
			get 
			{
				object result;
				
				// Returns the stored text, else the schema default as text, else throws. A stored
				// empty string is returned as it is and is not replaced by the default.
				if (m_attributes.TryGetValue(VendorNameSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorName' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(VendorNameSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, VendorNameSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// After this write, an OnChanged handler that reads VendorName already gets the
				// new text.
				m_attributes[VendorNameSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(VendorNameSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Says whether VendorName is to be read as a pattern. Like the other flags, its starting
		/// value comes from the schema key "AM.FileMetadata.VendorNameUseRegularExpression".
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean VendorNameUseRegularExpression
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameUseRegularExpression' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, VendorNameUseRegularExpressionSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[VendorNameUseRegularExpressionSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(VendorNameUseRegularExpressionSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					// With no manager, the exception goes straight back to the caller after
					// OnChanging, the write and any handler side effects have already happened.
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Switch for product-name matching, the second of the name, on/off flag and pattern-flag
		/// groups, laid out like the vendor group.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean ProductNameEnabled
		{
			get 
			{
				object result;
				
				// A stored non-Boolean value goes through the same conversion. For example, a
				// stored integer 0 reads as false and any non-zero integer as true.
				if (m_attributes.TryGetValue(ProductNameEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// The schema lookup here uses the qualified key, while the store and the events
				// use ProductNameEnabledSchemaName. Both must name the same attribute for the old
				// value reported to match what the getter would have returned.
				if( m_attributes.TryGetValue(ProductNameEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, ProductNameEnabledSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[ProductNameEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					// Listeners get the notification only after OnChanged handlers have run, and
					// they are told "ProductNameEnabled".
					OnPropertyChanged(ProductNameEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Product-name text. For example, with ProductNameUseRegularExpression true, "^abc.*$" is
		/// stored and returned unchanged; interpreting it is left to code that reads these
		/// attributes.
		/// </summary>
		[AomXmlAttribute()]
		public System.String ProductName
		{
			get 
			{
				object result;
				
				// The string getter never throws for a stored value. Only a missing key combined
				// with a missing schema entry reaches the exception.
				if (m_attributes.TryGetValue(ProductNameSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductName' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(ProductNameSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, ProductNameSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// The store is keyed by the constant, so the getter and setter share one entry. A
				// caller that writes m_attributes["ProductName"] directly would reach the same
				// entry without raising any events.
				m_attributes[ProductNameSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(ProductNameSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							// Undo runs only for business-rule violations. Afterwards the
							// violation is still rethrown, so the caller learns the set was
							// refused even when the manager restored state.
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Pattern flag for ProductName, read and written exactly like
		/// VendorNameUseRegularExpression but under its own keys.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean ProductNameUseRegularExpression
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameUseRegularExpression' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				// For this flag, new and old values in args are Booleans, apart from an old value
				// left null when the schema has no entry for the attribute.
				PropertyArgs args = new PropertyArgs(this, ProductNameUseRegularExpressionSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[ProductNameUseRegularExpressionSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(ProductNameUseRegularExpressionSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Switch for company-name matching, the third name group, with CompanyName and
		/// CompanyNameUseRegularExpression as its partners.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean CompanyNameEnabled
		{
			get 
			{
				object result;
				
				// Convert.ToBoolean(object) works through IConvertible, so a stored value of a
				// type that does not implement it, other than null, throws InvalidCastException
				// here.
				if (m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, CompanyNameEnabledSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[CompanyNameEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					// Type is assigned after BeginTransaction inside the try. If opening the
					// transaction throws, the catch runs with args still in its before-change
					// state and OnChanged is never raised.
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(CompanyNameEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Company-name text, with the same storage, fallback and event rules as VendorName and
		/// ProductName.
		/// </summary>
		[AomXmlAttribute()]
		public System.String CompanyName
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(CompanyNameSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyName' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				// Example: a fresh object set to "abc" reports the schema default as the old value
				// with isDefault true. Setting it to "abd" next reports "abc" with isDefault
				// false.
				if( m_attributes.TryGetValue(CompanyNameSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, CompanyNameSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[CompanyNameSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(CompanyNameSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Pattern flag for CompanyName. Like every flag here it is virtual, so a subclass may
		/// derive its value differently while still using the same stored key.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean CompanyNameUseRegularExpression
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameUseRegularExpression' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, CompanyNameUseRegularExpressionSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[CompanyNameUseRegularExpressionSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					// Raised even when the new value equals the old one, because the setter never
					// compares them.
					OnPropertyChanged(CompanyNameUseRegularExpressionSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Switch for file-description matching, the last of the four name groups.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean FileDescriptionEnabled
		{
			get 
			{
				object result;
				
				// The qualified key in this branch must match an entry in
				// AMSchema.Definition.Static.Attributes. Otherwise a fresh object throws here on
				// its first read.
				if (m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileDescriptionEnabledSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				m_attributes[FileDescriptionEnabledSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					// The property name given here is the schema-name constant, which matches this
					// C# property's name.
					OnPropertyChanged(FileDescriptionEnabledSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// File-description text. It is checked and stored like the other name fields, with no
		/// length or content limits applied in this class.
		/// </summary>
		[AomXmlAttribute()]
		public System.String FileDescription
		{
			get 
			{
				object result;
				
				// Example: with nothing stored, the schema default for
				// "AM.FileMetadata.FileDescription" is returned as text; after a set to "abc",
				// "abc" is returned.
				if (m_attributes.TryGetValue(FileDescriptionSchemaName, out result))
					return System.Convert.ToString(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToString(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescription' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(FileDescriptionSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToString(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileDescriptionSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// No lock guards m_attributes or the events in this setter, so concurrent sets on
				// the same object rely on callers to order them.
				m_attributes[FileDescriptionSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(FileDescriptionSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		/// <summary>
		/// Pattern flag for FileDescription and the last attribute in the class. It follows the
		/// same read, write and recovery steps as every flag above.
		/// </summary>
		[AomXmlAttribute()]
		public virtual System.Boolean FileDescriptionUseRegularExpression
		{
			get 
			{
				object result;
				
				if (m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out result))
					return System.Convert.ToBoolean(result);
				else
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
					return System.Convert.ToBoolean(attribute.Default);
				else
					throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionUseRegularExpression' is not defined in the static schema Bravitor.AMSchema.Definition.Static" + 
						". This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			

			set
			{
				object currentValue;
				System.Boolean isDefault = false;
				if( m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out currentValue)==false && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out ValroTro.Aom.Schema.Structures.AomAttribute attribute))
				{
					currentValue = System.Convert.ToBoolean(attribute.Default);
					isDefault = true;
				}
				PropertyArgs args = new PropertyArgs(this, FileDescriptionUseRegularExpressionSchemaName, true, value, currentValue, isDefault);
				OnChanging(this, args );
				// Stored under FileDescriptionUseRegularExpressionSchemaName, the key the getter
				// reads first.
				m_attributes[FileDescriptionUseRegularExpressionSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
					if( mgr != null )
					{
						mgr.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;
					OnChanged(this, args );

					OnPropertyChanged(FileDescriptionUseRegularExpressionSchemaName);
					if( mgr != null )
					{
						mgr.Commit();
					}	
				}
				catch( System.Exception exc )
				{
					if( exc is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( mgr != null )
						{
							mgr.Undo();
						}
					}
					else
					{
						if( mgr != null )
						{
							mgr.Rollback();
						}						
					}
					// The exception reaching the caller is always the one caught, whichever
					// recovery call ran before it.
					throw( exc );
				}

			} // End of  Set to Attributemethod		
		}
        
		#endregion // AOM Schema properties

        /// <summary>
        /// String form of the object is the inherited Xml member, not a list of these attributes,
        /// so string formatting and debugger displays show that XML.
        /// </summary>
        public override string ToString()
        {
			return Xml;
        }        

		/// <summary>
		/// Holds the same "AM.FileMetadata" text as AomSchemaClassName, so code can get the schema
		/// class name without an instance. It is a plain static field, and assigning it does not
		/// change the instance property.
		/// </summary>
		public static System.String AomStaticSchemaClassName = "AM.FileMetadata";

	} // End of class: FileMetadata

} // End Of Namespace: Bravitor.AM
