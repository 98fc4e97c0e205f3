/*
 * Holds one AM.FileMetadata schema object: a set of bool flags, string values and one unsigned
 * number, each kept as an entry in the inherited attribute store m_attributes under its short
 * schema name. Callers get instances from ManufactureInstance, because the constructor is
 * protected. ManufactureInstance can build a subclass named by the static SubClassAssembly and
 * SubClassName fields, and it calls Reset on whatever it returns. Each getter reads the stored
 * entry first, then the default declared in AMSchema.Definition.Static under the name prefixed
 * with AM.FileMetadata, and throws if neither exists. Each setter raises OnChanging, writes the
 * store, then raises OnChanged and OnPropertyChanged inside a transaction of the inherited
 * TransactionManager when there is one, reversing that transaction if a handler throws.
 */
using System;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	/// <summary>
	/// The AomXmlClass name, the AomSchemaClassName getter and the AomStaticSchemaClassName field
	/// each hold the text AM.FileMetadata as a separate literal, so a rename has to touch all
	/// three, plus the prefixed keys used in every schema lookup below.
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.FileMetadata" )]
	public class FileMetadata : AomObject
	{
		/// <summary>
		/// Assembly that ManufactureInstance searches for a subclass type. The field is static, so
		/// one setting applies to every caller, and it has an effect only when SubClassName is also
		/// non-empty.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Passed to Assembly.GetType, which expects the type's full name including its namespace.
		/// A null or empty value (Length 0) sends ManufactureInstance down the plain FileMetadata
		/// path.
		/// </summary>
		public static string SubClassName;
		
		/// <summary>
		/// The attribute schema name supporting the property ProductVersionMaximumEnabled.
		/// </summary>
		public const string ProductVersionMaximumEnabledSchemaName = "ProductVersionMaximumEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductVersionMaximum.
		/// </summary>
		public const string ProductVersionMaximumSchemaName = "ProductVersionMaximum";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductVersionMinimumEnabled.
		/// </summary>
		public const string ProductVersionMinimumEnabledSchemaName = "ProductVersionMinimumEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductVersionMinimum.
		/// </summary>
		public const string ProductVersionMinimumSchemaName = "ProductVersionMinimum";
		
		/// <summary>
		/// The attribute schema name supporting the property FileVersionMaximumEnabled.
		/// </summary>
		public const string FileVersionMaximumEnabledSchemaName = "FileVersionMaximumEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property FileVersionMaximum.
		/// </summary>
		public const string FileVersionMaximumSchemaName = "FileVersionMaximum";
		
		/// <summary>
		/// The attribute schema name supporting the property FileVersionMinimumEnabled.
		/// </summary>
		public const string FileVersionMinimumEnabledSchemaName = "FileVersionMinimumEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property FileVersionMinimum.
		/// </summary>
		public const string FileVersionMinimumSchemaName = "FileVersionMinimum";
		
		/// <summary>
		/// The attribute schema name supporting the property VendorNameEnabled.
		/// </summary>
		public const string VendorNameEnabledSchemaName = "VendorNameEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property VendorName.
		/// </summary>
		public const string VendorNameSchemaName = "VendorName";
		
		/// <summary>
		/// The attribute schema name supporting the property VendorNameUseRegularExpression.
		/// </summary>
		public const string VendorNameUseRegularExpressionSchemaName = "VendorNameUseRegularExpression";
		
		/// <summary>
		/// The attribute schema name supporting the property VerifyTrustEnabled.
		/// </summary>
		public const string VerifyTrustEnabledSchemaName = "VerifyTrustEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property VerifyTrustEnforceExpiryDate.
		/// </summary>
		public const string VerifyTrustEnforceExpiryDateSchemaName = "VerifyTrustEnforceExpiryDate";
		
		/// <summary>
		/// The attribute schema name supporting the property VerifyTrustErrorIgnoreFlags.
		/// </summary>
		public const string VerifyTrustErrorIgnoreFlagsSchemaName = "VerifyTrustErrorIgnoreFlags";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductNameEnabled.
		/// </summary>
		public const string ProductNameEnabledSchemaName = "ProductNameEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductName.
		/// </summary>
		public const string ProductNameSchemaName = "ProductName";
		
		/// <summary>
		/// The attribute schema name supporting the property ProductNameUseRegularExpression.
		/// </summary>
		public const string ProductNameUseRegularExpressionSchemaName = "ProductNameUseRegularExpression";
		
		/// <summary>
		/// The attribute schema name supporting the property CompanyNameEnabled.
		/// </summary>
		public const string CompanyNameEnabledSchemaName = "CompanyNameEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property CompanyName.
		/// </summary>
		public const string CompanyNameSchemaName = "CompanyName";
		
		/// <summary>
		/// The attribute schema name supporting the property CompanyNameUseRegularExpression.
		/// </summary>
		public const string CompanyNameUseRegularExpressionSchemaName = "CompanyNameUseRegularExpression";
		
		/// <summary>
		/// The attribute schema name supporting the property FileDescriptionEnabled.
		/// </summary>
		public const string FileDescriptionEnabledSchemaName = "FileDescriptionEnabled";
		
		/// <summary>
		/// The attribute schema name supporting the property FileDescription.
		/// </summary>
		public const string FileDescriptionSchemaName = "FileDescription";
		
		/// <summary>
		/// The attribute schema name supporting the property FileDescriptionUseRegularExpression.
		/// </summary>
		public const string FileDescriptionUseRegularExpressionSchemaName = "FileDescriptionUseRegularExpression";
		
		/// <summary>
		/// Prevents a default instance of the FileMetadata class from being created.
		/// </summary>
		protected FileMetadata() 
		{
			// does nothing
		}

		/// <summary>
		/// Creates an instance of the class in a manner that supports object model subclassing
		/// </summary>
		public static FileMetadata ManufactureInstance()
		{
			// Starts as null, so the single check after the branch catches both a subclass path
			// that produced nothing usable and any other path that leaves it unset.
			FileMetadata returnValue = null;

			// All three conditions must hold for the subclass path. For example, with
			// SubClassAssembly set but SubClassName equal to "", the Length test fails and a plain
			// FileMetadata is built instead.
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Assembly.GetType returns null when the assembly holds no type with that full
				// name.
				System.Type type = SubClassAssembly.GetType( SubClassName );

				// Calls the subclass's own static ManufactureInstance by name, with no target
				// object and no arguments. The `as` cast turns any result that is not a
				// FileMetadata into null, and the check below then reports that as a failure.
				returnValue = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as FileMetadata;
			}
			else
			{
				// The protected constructor can be called here because this code is inside the
				// class itself.
				returnValue = new FileMetadata();
			}//if

			// Reached on both paths, so a null result from the subclass factory surfaces here as
			// an AomApplicationException rather than as a later null dereference.
			if ( returnValue == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class FileMetadata" );
			}//if

			// Reset runs on the object from either path, after any setup the subclass factory
			// already did. Whatever Reset changes is therefore changed again on a subclass
			// instance.
			returnValue.Reset();

			return returnValue;
		}//ManufactureInstance

		/// <summary>
		/// Gets the fully qualified AOM class name for this object.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			// Returns its own literal rather than AomStaticSchemaClassName. Assigning a new value
			// to that static field does not change what instances report here.
			get
			{ 
				return "AM.FileMetadata";
			}
		}


		/// <summary>
		/// Gets the AomSchemaDefinition of this object.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override Definition AomSchemaDefinition
		{
			get
			{
				// All instances share the one AMSchema.Definition. Every getter and setter below
				// looks up its default in the Static part of that definition.
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Virtual, like every bool property in this class, so a subclass built through
		/// ManufactureInstance can override it. The string and uint properties are not virtual.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductVersionMaximumEnabled
		{
			get
			{
				object returnValue;

				// The store is keyed by the short schema name, while the schema lookup further
				// down uses the same name prefixed with AM.FileMetadata. Both spellings must stay
				// in step.
				if ( m_attributes.TryGetValue( ProductVersionMaximumEnabledSchemaName, out returnValue ) )
				{
					// Convert.ToBoolean returns a stored bool as is and parses a string such as
					// "True" or "false". A stored null gives false, and a string such as "1"
					// throws FormatException out of the getter.
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				// Reached only when nothing is stored under the key. An instance whose store lacks
				// this entry therefore reports the schema default.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMaximumEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				// Thrown only when both the store and the static schema lack the attribute. A
				// getter never returns a made-up value.
				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximumEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				// The old value is gathered before anything changes, so the change events can
				// carry both the old and the new value.
				object oldValue;

				// Stays false when the old value came from the store. It is set to true only when
				// the schema default had to stand in for a missing entry.
				bool oldValueUsedDefault = false;

				// When the attribute is neither stored nor declared in the schema, the setter does
				// not throw as the getter does. oldValue stays null and oldValueUsedDefault stays
				// false, and the set goes ahead.
				if ( ! m_attributes.TryGetValue( ProductVersionMaximumEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMaximumEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				// The event is built without the Modified type. That type is assigned only after
				// the new value has been stored.
				PropertyArgs eventArgs = new PropertyArgs( this, ProductVersionMaximumEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				// Raised before the store is written and before any transaction starts. An
				// exception from a handler here leaves the stored value unchanged and needs no
				// Undo or Rollback.
				OnChanging( this, eventArgs );

				// The indexer adds the key on the first set and replaces the value on later sets.
				// From here on, the getter returns this value instead of the schema default.
				m_attributes[ ProductVersionMaximumEnabledSchemaName ] = value;

				// Read once into a local, so the same manager object is used for BeginTransaction
				// and for the matching Commit, Undo or Rollback.
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					// With no manager, OnChanged and OnPropertyChanged still fire, just with no
					// transaction around them.
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					// The same eventArgs object that OnChanging received is reused here. A
					// reference that an OnChanging handler kept will therefore now show Type
					// Modified.
					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					// OnChanged gets both values and the default flag, while OnPropertyChanged
					// gets only the name. Both run after BeginTransaction and before Commit.
					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductVersionMaximumEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					// A business-rule violation is answered with Undo, and every other exception
					// with Rollback. In both cases the exception is then thrown on to the caller.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					// The new value was written to the store before the transaction began, and
					// this setter does not put oldValue back itself. Any reversal of the stored
					// value is left to Undo or Rollback, and with no manager the new value stays
					// stored after the exception.
					throw e;
				}//catch
			}//setAomAttribute
		}//ProductVersionMaximumEnabled

		/// <summary>
		/// String-valued and not virtual. Nothing here parses or compares the text, so a
		/// well-formed version and any other string are stored alike.
		/// </summary>
		[AomXmlAttribute]
		public string ProductVersionMaximum
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductVersionMaximumSchemaName, out returnValue ) )
				{
					// Convert.ToString on a stored null returns an empty string. After setting
					// ProductVersionMaximum to null, the getter returns "", and the schema default
					// is not consulted because the key now exists.
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMaximum", out attributeInfo ) )
				{
					// If the schema default is not a string, Convert.ToString formats it with the
					// current culture.
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximum' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductVersionMaximumSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMaximum", out attributeInfo ) )
					{
						// Only the schema default is converted for the event. An old value found
						// in the store by TryGetValue goes into the event exactly as stored, so a
						// handler can see null where the getter would report "".
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductVersionMaximumSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Storing null is allowed. It creates or keeps the key, which hides the schema
				// default from every later read.
				m_attributes[ ProductVersionMaximumSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductVersionMaximumSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductVersionMaximum

		/// <summary>
		/// A flag stored separately from ProductVersionMinimum. This class neither checks nor
		/// changes one of the two when the other is set.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductVersionMinimumEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductVersionMinimumEnabledSchemaName, out returnValue ) )
				{
					// Because the store is read first, an explicitly stored false wins over a
					// schema default of true.
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				// This literal key must match the attribute name in AMSchema.Definition.Static. If
				// it does not, reading a flag that was never set throws the exception below.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMinimumEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimumEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductVersionMinimumEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMinimumEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductVersionMinimumEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				// While OnChanging handlers run, the getter still returns the old value, because
				// the store is written only on the next statement.
				OnChanging( this, eventArgs );

				m_attributes[ ProductVersionMinimumEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductVersionMinimumEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							// Same split as in every setter here: Undo for rule violations,
							// Rollback for anything else.
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductVersionMinimumEnabled

		/// <summary>
		/// Lower-bound text paired by name with ProductVersionMaximum. No check here keeps it below
		/// the maximum, so a minimum of "5" with a maximum of "2" is stored without complaint.
		/// </summary>
		[AomXmlAttribute]
		public string ProductVersionMinimum
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductVersionMinimumSchemaName, out returnValue ) )
				{
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				// Reached only when the store lacks the key. The default is read fresh from the
				// schema on every such call and is not cached.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMinimum", out attributeInfo ) )
				{
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimum' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductVersionMinimumSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductVersionMinimum", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductVersionMinimumSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Any string, including an empty one, is stored as given, with no trimming or
				// validation.
				m_attributes[ ProductVersionMinimumSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					// OnPropertyChanged receives the short schema name, the same text used as the
					// store key. Listeners can therefore match on ProductVersionMinimumSchemaName.
					OnPropertyChanged( ProductVersionMinimumSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductVersionMinimum

		/// <summary>
		/// Enable flag for FileVersionMaximum, kept under its own key. Convert.ToBoolean also
		/// accepts stored numbers: 0 reads as false and any other number as true.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileVersionMaximumEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileVersionMaximumEnabledSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMaximumEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileVersionMaximumEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileVersionMaximumEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMaximumEnabled", out attributeInfo ) )
					{
						// Converting the default means a schema default stored as text such as
						// "False" reaches handlers as the bool false.
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileVersionMaximumEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				m_attributes[ FileVersionMaximumEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						// BeginTransaction runs after the new value is already in the store, so
						// the transaction covers only the change notifications and their handlers.
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileVersionMaximumEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileVersionMaximumEnabled

		/// <summary>
		/// Upper-bound text for file versions. Like ProductVersionMaximum, it is kept as an
		/// unparsed string.
		/// </summary>
		[AomXmlAttribute]
		public string FileVersionMaximum
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileVersionMaximumSchemaName, out returnValue ) )
				{
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMaximum", out attributeInfo ) )
				{
					// A null schema default gives "" here, because Convert.ToString treats a null
					// object as empty.
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileVersionMaximum' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileVersionMaximumSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMaximum", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileVersionMaximumSchemaName, true, value, oldValue, oldValueUsedDefault );

				// Throwing from an OnChanging handler rejects a value before it is stored. Such an
				// exception reaches the caller directly, with no Undo or Rollback.
				OnChanging( this, eventArgs );

				m_attributes[ FileVersionMaximumSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileVersionMaximumSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileVersionMaximum

		/// <summary>
		/// Enable flag for FileVersionMinimum. It is read and written the same way as the other
		/// bool flags, under its own key.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileVersionMinimumEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileVersionMinimumEnabledSchemaName, out returnValue ) )
				{
					// A stored string such as "yes" makes Convert.ToBoolean throw FormatException
					// here, and the getter does not catch it.
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMinimumEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileVersionMinimumEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileVersionMinimumEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMinimumEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileVersionMinimumEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Writing the same value that is already stored still raises every event and runs
				// a full transaction, because no equality check comes first.
				m_attributes[ FileVersionMinimumEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileVersionMinimumEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							// Undo is chosen only for AomBusinessRuleViolationException itself and
							// its subclasses; any other exception type goes to Rollback.
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileVersionMinimumEnabled

		/// <summary>
		/// Lower-bound text for file versions. Nothing here compares it with FileVersionMaximum.
		/// </summary>
		[AomXmlAttribute]
		public string FileVersionMinimum
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileVersionMinimumSchemaName, out returnValue ) )
				{
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMinimum", out attributeInfo ) )
				{
					// The returned string is whatever the schema default converts to. The default
					// itself is left unchanged.
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileVersionMinimum' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileVersionMinimumSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileVersionMinimum", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileVersionMinimumSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// After this write, FileVersionMinimumEnabled is unaffected; each attribute has
				// its own key in the shared store.
				m_attributes[ FileVersionMinimumSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					// If a handler of OnChanged throws, OnPropertyChanged is skipped for this set,
					// because both calls sit in the same try block.
					OnPropertyChanged( FileVersionMinimumSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileVersionMinimum

		/// <summary>
		/// Enable flag for VendorName. It only records a setting; no vendor data is read here.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VendorNameEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VendorNameEnabledSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				// A missing schema entry matters only when nothing is stored. Once
				// VendorNameEnabled has been set, the getter no longer depends on the schema.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorNameEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VendorNameEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VendorNameEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorNameEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VendorNameEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// The bool value is boxed into the store, so a later read converts it back with
				// Convert.ToBoolean, which returns it unchanged.
				m_attributes[ VendorNameEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( VendorNameEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VendorNameEnabled

		/// <summary>
		/// Free-text value. Whether it is used literally or as a pattern is recorded separately in
		/// VendorNameUseRegularExpression.
		/// </summary>
		[AomXmlAttribute]
		public string VendorName
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VendorNameSchemaName, out returnValue ) )
				{
					// Stored strings come back unchanged, including case and surrounding spaces.
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorName", out attributeInfo ) )
				{
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VendorName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VendorNameSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorName", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VendorNameSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// The string is stored without checking it against VendorNameUseRegularExpression,
				// so a pattern that would not compile is still accepted.
				m_attributes[ VendorNameSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( VendorNameSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VendorName

		/// <summary>
		/// Only records whether VendorName is meant as a pattern. No regular expression is built or
		/// checked in this class.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VendorNameUseRegularExpression
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VendorNameUseRegularExpressionSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorNameUseRegularExpression", out attributeInfo ) )
				{
					// A schema default that is not bool-like, for example the text "maybe", makes
					// this conversion throw FormatException.
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VendorNameUseRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VendorNameUseRegularExpressionSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VendorNameUseRegularExpression", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VendorNameUseRegularExpressionSchemaName, true, value, oldValue, oldValueUsedDefault );

				// Handlers can compare eventArgs' old and new values, for example false and true,
				// to react only when this flag actually flips.
				OnChanging( this, eventArgs );

				m_attributes[ VendorNameUseRegularExpressionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( VendorNameUseRegularExpressionSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VendorNameUseRegularExpression

		/// <summary>
		/// A flag for the trust check. Its companions VerifyTrustEnforceExpiryDate and
		/// VerifyTrustErrorIgnoreFlags are separate attributes, and none of them is checked against
		/// the others here.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VerifyTrustEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VerifyTrustEnabledSchemaName, out returnValue ) )
				{
					// An explicit stored value always takes precedence over the schema default;
					// there is no way to fall back to the default except through whatever Reset
					// does.
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VerifyTrustEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VerifyTrustEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VerifyTrustEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// The new flag is visible to any reader, including OnChanged handlers, before
				// Commit runs.
				m_attributes[ VerifyTrustEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( VerifyTrustEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VerifyTrustEnabled

		/// <summary>
		/// Another independent bool flag. It is stored even when VerifyTrustEnabled is false.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VerifyTrustEnforceExpiryDate
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VerifyTrustEnforceExpiryDateSchemaName, out returnValue ) )
				{
					// The conversion result is not written back, so a stored string such as "True"
					// stays a string in the store.
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustEnforceExpiryDate", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VerifyTrustEnforceExpiryDate' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VerifyTrustEnforceExpiryDateSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustEnforceExpiryDate", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VerifyTrustEnforceExpiryDateSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Store write happens outside the try block, so a failure in the write itself
				// skips the transaction entirely.
				m_attributes[ VerifyTrustEnforceExpiryDateSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( VerifyTrustEnforceExpiryDateSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VerifyTrustEnforceExpiryDate

		/// <summary>
		/// Unsigned 32-bit setting, not virtual. Reads go through Convert.ToUInt32, so the stored
		/// object need not already be a uint.
		/// </summary>
		[AomXmlAttribute]
		public uint VerifyTrustErrorIgnoreFlags
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( VerifyTrustErrorIgnoreFlagsSchemaName, out returnValue ) )
				{
					// A stored int 5 or the string "12" converts to 5 or 12, and a stored null
					// gives 0. A value outside the uint range, such as -1 or 4294967296, throws
					// OverflowException.
					return Convert.ToUInt32( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustErrorIgnoreFlags", out attributeInfo ) )
				{
					// The default passes through the same conversion, so a schema default written
					// as text still yields a number.
					return Convert.ToUInt32( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.VerifyTrustErrorIgnoreFlags' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				if ( value < 0 )
				{
					AomMinValueOutOfRangeException ex = new AomMinValueOutOfRangeException( this, VerifyTrustErrorIgnoreFlagsSchemaName, value );

					throw ex;
				}

				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( VerifyTrustErrorIgnoreFlagsSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.VerifyTrustErrorIgnoreFlags", out attributeInfo ) )
					{
						// Here the default reaches the event as a uint, so handlers comparing old
						// and new values see two numbers of the same type.
						oldValue = Convert.ToUInt32( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, VerifyTrustErrorIgnoreFlagsSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// The uint is boxed as stored, so a later read converts it back without change;
				// for example, 7 is stored and read back as 7.
				m_attributes[ VerifyTrustErrorIgnoreFlagsSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					// Listeners get the short name VerifyTrustErrorIgnoreFlags, so they can match
					// it against VerifyTrustErrorIgnoreFlagsSchemaName.
					OnPropertyChanged( VerifyTrustErrorIgnoreFlagsSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//VerifyTrustErrorIgnoreFlags

		/// <summary>
		/// Enable flag for ProductName. It is held under its own key, separate from
		/// ProductNameUseRegularExpression.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductNameEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductNameEnabledSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				// The fully qualified key here is AM.FileMetadata.ProductNameEnabled, while the
				// store key is only ProductNameEnabled.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductNameEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductNameEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductNameEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductNameEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductNameEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// No transaction is open yet when this write happens; BeginTransaction is called a
				// few lines later.
				m_attributes[ ProductNameEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductNameEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductNameEnabled

		/// <summary>
		/// Product name text, stored as given. Null reads back as "".
		/// </summary>
		[AomXmlAttribute]
		public string ProductName
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductNameSchemaName, out returnValue ) )
				{
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductName", out attributeInfo ) )
				{
					// If the schema declares a string default, it is returned as is.
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductNameSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductName", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductNameSchemaName, true, value, oldValue, oldValueUsedDefault );

				// OnChanging gets a value of null here if the caller sets null. Handlers that
				// inspect the new value must allow for that.
				OnChanging( this, eventArgs );

				m_attributes[ ProductNameSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductNameSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductName

		/// <summary>
		/// Pattern flag for ProductName, recorded only. Matching, if any, is done outside this
		/// class.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductNameUseRegularExpression
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( ProductNameUseRegularExpressionSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductNameUseRegularExpression", out attributeInfo ) )
				{
					// Each read of an unset flag repeats the schema lookup, so changes to the
					// static schema's default are seen immediately.
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.ProductNameUseRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( ProductNameUseRegularExpressionSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.ProductNameUseRegularExpression", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, ProductNameUseRegularExpressionSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				m_attributes[ ProductNameUseRegularExpressionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					// OnChanged runs with Type already Modified, unlike OnChanging, which saw the
					// event before that field was set.
					OnChanged( this, eventArgs );

					OnPropertyChanged( ProductNameUseRegularExpressionSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//ProductNameUseRegularExpression

		/// <summary>
		/// Enable flag for CompanyName, kept apart from CompanyNameUseRegularExpression and
		/// CompanyName itself.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool CompanyNameEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( CompanyNameEnabledSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyNameEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.CompanyNameEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( CompanyNameEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyNameEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, CompanyNameEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Setting this flag leaves CompanyName untouched, so a disabled company name keeps
				// its stored text.
				m_attributes[ CompanyNameEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( CompanyNameEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//CompanyNameEnabled

		/// <summary>
		/// Company name text. Like the other name values, it is paired by name with an enable flag
		/// and a pattern flag that are stored under separate keys.
		/// </summary>
		[AomXmlAttribute]
		public string CompanyName
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( CompanyNameSchemaName, out returnValue ) )
				{
					// Conversion of a stored non-string, such as a number, uses its
					// culture-sensitive ToString.
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyName", out attributeInfo ) )
				{
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.CompanyName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( CompanyNameSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyName", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, CompanyNameSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Replaces any earlier value for this key in place; earlier values are not kept in
				// this store.
				m_attributes[ CompanyNameSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( CompanyNameSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//CompanyName

		/// <summary>
		/// Pattern flag for CompanyName. Nothing here compiles or tests the pattern.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool CompanyNameUseRegularExpression
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( CompanyNameUseRegularExpressionSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyNameUseRegularExpression", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.CompanyNameUseRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( CompanyNameUseRegularExpressionSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.CompanyNameUseRegularExpression", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, CompanyNameUseRegularExpressionSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// The flag is stored as a boxed bool under CompanyNameUseRegularExpression.
				m_attributes[ CompanyNameUseRegularExpressionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( CompanyNameUseRegularExpressionSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//CompanyNameUseRegularExpression

		/// <summary>
		/// Enable flag for FileDescription. Reads fall back to the schema default while no value is
		/// stored.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileDescriptionEnabled
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileDescriptionEnabledSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescriptionEnabled", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileDescriptionEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileDescriptionEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescriptionEnabled", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileDescriptionEnabledSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// After this write, the getter returns the new flag even if a later exception
				// leads to Undo or Rollback, unless the transaction manager changes the store.
				m_attributes[ FileDescriptionEnabledSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileDescriptionEnabledSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileDescriptionEnabled

		/// <summary>
		/// Free-text description, stored as given with no length or format limits applied here.
		/// </summary>
		[AomXmlAttribute]
		public string FileDescription
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileDescriptionSchemaName, out returnValue ) )
				{
					// Reads do not raise any events; only the setter notifies listeners.
					return Convert.ToString( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescription", out attributeInfo ) )
				{
					return Convert.ToString( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileDescription' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileDescriptionSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescription", out attributeInfo ) )
					{
						oldValue = Convert.ToString( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileDescriptionSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// Both the events and the store use FileDescriptionSchemaName, so renaming that
				// constant changes the store key and the notified name together.
				m_attributes[ FileDescriptionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileDescriptionSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileDescription

		/// <summary>
		/// Pattern flag for FileDescription. It is stored and read exactly like the other bool
		/// flags.
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileDescriptionUseRegularExpression
		{
			get
			{
				object returnValue;

				if ( m_attributes.TryGetValue( FileDescriptionUseRegularExpressionSchemaName, out returnValue ) )
				{
					return Convert.ToBoolean( returnValue );
				}

				AomAttribute attributeInfo;

				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescriptionUseRegularExpression", out attributeInfo ) )
				{
					return Convert.ToBoolean( attributeInfo.Default );
				}

				throw new System.ApplicationException( "ERROR: The attribute 'AM.FileMetadata.FileDescriptionUseRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}//getAomAttribute

			set
			{
				object oldValue;

				bool oldValueUsedDefault = false;

				if ( ! m_attributes.TryGetValue( FileDescriptionUseRegularExpressionSchemaName, out oldValue ) )
				{
					AomAttribute attributeInfo;

					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.FileMetadata.FileDescriptionUseRegularExpression", out attributeInfo ) )
					{
						oldValue = Convert.ToBoolean( attributeInfo.Default );

						oldValueUsedDefault = true;
					}//if
				}//if

				PropertyArgs eventArgs = new PropertyArgs( this, FileDescriptionUseRegularExpressionSchemaName, true, value, oldValue, oldValueUsedDefault );

				OnChanging( this, eventArgs );

				// This is the final write path for this attribute; the XML form returned by
				// ToString is built elsewhere from the stored state.
				m_attributes[ FileDescriptionUseRegularExpressionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}//if

					eventArgs.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, eventArgs );

					OnPropertyChanged( FileDescriptionUseRegularExpressionSchemaName );

					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}//if
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}//if
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}//if
					}//if

					throw e;
				}//catch
			}//setAomAttribute
		}//FileDescriptionUseRegularExpression

		/// <summary>
		/// Returns the representation of the class based upon its xml.
		/// </summary>
		/// <returns>The string representation of the class.</returns>
		public override string ToString()
		{
			// Returns the inherited Xml text, so string formatting or concatenation of an instance
			// produces its XML form rather than the type name.
			return Xml;
		}//ToString
		/// <summary>
		/// The fully qualified AOM class name for this object.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.FileMetadata"; 
		
	}//FileMetadata
}//AM
