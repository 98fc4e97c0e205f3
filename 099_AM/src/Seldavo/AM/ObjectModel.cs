namespace Seldavo.AM
{
#pragma warning disable 1591

	using System;
	using System.Reflection;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Security.Principal;
	using System.Net.Mail;
	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Transactions;
	using Common.Auditing;
	using Action = ValroTro.Aom.Events.Action;




#pragma warning restore 1591



#region AM.EndpointStatusBlock class

	/// <summary>
	/// This class was auto-generated. It should not be edited. All changes will be lost when the code is regenerated.
	/// </summary>
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusBlock" )]
	public class EndpointStatusBlock : AomObject
	{
		#region Attribute Names

		/// <summary>
		/// Property name constant for the 'Progress' attribute.
		/// </summary>
		public const string ProgressSchemaName = "Progress";

		/// <summary>
		/// Property name constant for the 'UserData' attribute.
		/// </summary>
		public const string UserDataSchemaName = "UserData";

		#endregion

		#region Enum Names

		/// <summary>
		/// Property name constant for the 'StatusType' enum.
		/// </summary>
		public const string StatusTypeSchemaName = "StatusType";

		#endregion

		#region DLLHost Activator Data
		/// <summary>
		/// DLLHost activation information: Assembly required for DLLHost activation of the converter.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// DLLHost activation information: Full name of the converter class required for DLLHost activation of the converter.
		/// </summary>
		public static string SubClassName = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor - creates a view instance
		/// </summary>
		protected EndpointStatusBlock()
		{
		}

		#endregion

		#region Manufacture

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the EndpointStatusBlock class.
		/// </summary>
		public static EndpointStatusBlock ManufactureInstance()
		{
			EndpointStatusBlock theInstance = null;
			// If we are required to use an object of a different class
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// If SubClassName names a type that is not in SubClassAssembly, GetType returns
				// null and InvokeMember throws NullReferenceException.
				Type theType = SubClassAssembly.GetType( SubClassName );
				// A static ManufactureInstance with no parameters is called on the subclass. If it
				// returns anything other than an EndpointStatusBlock, the 'as' cast gives null and
				// the check below throws.
				theInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as EndpointStatusBlock;
				if( theInstance == null )
				{
				}
			}
			else
			{
				theInstance = new EndpointStatusBlock();
			}
			// Both ways of creating the instance end at this check, so a failed creation always
			// ends in an exception and never returns null.
			if( theInstance == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlock");
			}
			// Reset is applied to every new instance, including one supplied by a subclass, before
			// it is returned.
			theInstance.Reset();
			return( theInstance );
		}

		#endregion

		#region Schema Definition Association

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock" ;

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlock";
			}
		}

		/// <summary>
		/// The schema definition object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Explicit Attributes

		/// <summary>
		/// Attribute 'AM.EndpointStatusBlock.Progress' .
		/// </summary>
		[AomXmlAttribute()]
		public int Progress
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ProgressSchemaName, out value ) )
				{
					// Stored values go through Convert.ToInt32, so a value stored as another
					// numeric type or as a numeric string is still read back as an int.
					return Convert.ToInt32( value );
				}
				AomAttribute attribute;
				// When the attribute was never set, the schema default is returned. If the schema
				// does not define the attribute at all, the getter throws.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.Progress", out attribute ) )
				{
					return Convert.ToInt32( attribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.EndpointStatusBlock.Progress' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// Trap out of bound values
				if ( value < 0 || value > 100 )
				{
					AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException( this, ProgressSchemaName, value );
					throw ex;
				}

				bool isNull = false;
				object oldValue;
				// When the attribute was never set, the schema default is reported as the old
				// value and isNull is set to true. This tells listeners the attribute was
				// previously unset rather than holding that value.
				if ( !m_attributes.TryGetValue( ProgressSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.Progress", out attribute ) )
					{
						oldValue = Convert.ToInt32( attribute.Default );
						isNull = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, ProgressSchemaName, true, value, oldValue, isNull );

				// OnChanging runs before the value is stored, so an exception from a listener here
				// leaves the stored value unchanged. No transaction is open yet at this point.
				OnChanging( this, args );

				// The new value is stored before the transaction begins. If a listener throws,
				// only Undo or Rollback can restore the old value; this code does not put it back
				// itself.
				m_attributes[ProgressSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( ProgressSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					// A business-rule violation is reverted with Undo, and any other failure with
					// Rollback. Either way the exception is rethrown to the caller. With no
					// transaction manager, nothing is reverted and the new value stays stored.
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Attribute 'AM.EndpointStatusBlock.UserData' .
		/// </summary>
		[AomXmlAttribute()]
		public string UserData
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( UserDataSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.UserData", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.EndpointStatusBlock.UserData' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				bool isNull = false;
				object oldValue;
				if ( !m_attributes.TryGetValue( UserDataSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.UserData", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						isNull = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, UserDataSchemaName, true, value, oldValue, isNull );

				OnChanging( this, args );

				m_attributes[UserDataSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( UserDataSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}

		#endregion

		#region Explicit Enums

		/// <summary>
		/// Enum 'AM.EndpointStatusBlock.StatusType' .
		/// </summary>
		[AomXmlEnum( Type="Integer" )]
		public EndpointStatusType StatusType
		{
			get
			{
				object value;
				if ( m_enums.TryGetValue( StatusTypeSchemaName, out value ) )
				{
					// The stored value is turned back into the enum through its string form, so
					// both a member name and a number string are accepted.
					return ( EndpointStatusType )Enum.Parse( typeof( EndpointStatusType ), value.ToString() );
				}
				AomEnum theEnum;
				if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.EndpointStatusBlock.StatusType", out theEnum ) )
				{
					return ( EndpointStatusType )Enum.Parse( typeof( EndpointStatusType ), theEnum.Value.ToString() );
				}
				throw new ApplicationException( "ERROR: The enum 'AM.EndpointStatusBlock.StatusType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// Values cast from an integer that is not declared in EndpointStatusType are
				// rejected here, before any event is raised.
				if( !EndpointStatusTypeHelpers.IsValid( value ) )
				{
					throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + EndpointStatusTypeHelpers.AllowedValues );
				}

				bool isNull = false;
				object oldValue;
				if ( !m_enums.TryGetValue( StatusTypeSchemaName, out oldValue ) )
				{
					AomEnum theEnum;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.EndpointStatusBlock.StatusType", out theEnum ) )
					{
						isNull = true;
						oldValue = ( EndpointStatusType )Enum.Parse( typeof( EndpointStatusType ), theEnum.Value.ToString() );
					}
				}
				PropertyArgs args = new PropertyArgs( this, StatusTypeSchemaName, true, value, oldValue, isNull );
				
				OnChanging( this, args );
				m_enums[StatusTypeSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( StatusTypeSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}

		#endregion

		#region Explicit References

		#endregion

		#region Explicit Children

		#endregion

		#region Override ToString

		/// <summary>
		/// Overrides the ToString() method and returns the XML for this object.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion
	}

#endregion



#region AM.EndpointStatusBlockCollection class

	/// <summary>
	/// This class was auto-generated. It should not be edited. All changes will be lost when the code is regenerated.
	/// </summary>
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusBlockCollection" )]
	public class EndpointStatusBlockCollection : AomArray<EndpointStatusBlock>
	{
		#region DLLHost Activator Data
		/// <summary>
		/// DLLHost activation information: Assembly required for DLLHost activation of the converter.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// DLLHost activation information: Full name of the converter class required for DLLHost activation of the converter.
		/// </summary>
		public static string SubClassName = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor - creates an instance of the array based on whether it is to be used for views or persistent objects.
		/// </summary>
		/// <param name="isViewArray">When true the index is created to maintain a View array - ie a subset collection of another array.</param>
		protected EndpointStatusBlockCollection( bool isViewArray ) : base( isViewArray )
		{
			m_collection = new List<EndpointStatusBlock>();
		}

		#endregion

		#region Manufacture

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the EndpointStatusBlockCollection class.
		/// </summary>
		public static EndpointStatusBlockCollection ManufactureInstance()
		{
			EndpointStatusBlockCollection theInstance = null;
			// If we are required to use an object of a different class
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type theType = SubClassAssembly.GetType( SubClassName );
				// The subclass's ManufactureInstance is called with false, so it gets a non-view
				// collection, the same as the default path.
				theInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ false } ) as EndpointStatusBlockCollection;
				if( theInstance == null )
				{
				}
			}
			else
			{
				theInstance = new EndpointStatusBlockCollection( false );

				if( theInstance != null )
				{
					// The index property name is empty, so this block never runs and the
					// collection is created without an index.
					string _indexProperty = "";
					if( _indexProperty.Length > 0 )
					{
						AomCommonBase indexAttribute = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy( "Seldavo.AM.EndpointStatusBlock", "", out indexAttribute);
						PropertyInfo p = typeof( EndpointStatusBlock ).GetProperty( "" );
						theInstance.Indexes[""] = new AomIndex( "", p.PropertyType, theInstance, indexAttribute );

						theInstance.m_indexProperty = _indexProperty;
					}
				}
			}
			if( theInstance == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
			}
			theInstance.Reset();
			return( theInstance );
		}

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the EndpointStatusBlockCollection class.
		/// </summary>
		/// <param name="isViewArray">When true the index is created to maintain a View array - ie a subset collection of another array.</param>
		public static EndpointStatusBlockCollection ManufactureInstance( bool isViewArray )
		{
			EndpointStatusBlockCollection theInstance = null;
			// If we are required to use an object of a different class
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type theType = SubClassAssembly.GetType( SubClassName );
				theInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ isViewArray } ) as EndpointStatusBlockCollection;
				if( theInstance == null )
				{
				}
			}
			else
			{
				theInstance = new EndpointStatusBlockCollection( isViewArray );
			}
			if( theInstance == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
			}
			theInstance.Reset();
			return( theInstance );
		}

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the Seldavo.AM.EndpointStatusBlockCollection.EndpointStatusBlock class.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are created through EndpointStatusBlock.ManufactureInstance, so a subclass
			// registered there also applies to items this collection creates.
			return EndpointStatusBlock.ManufactureInstance();
		}

		#endregion

		#region Schema Definition Association

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection" ;

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlockCollection";
			}
		}

		/// <summary>
		/// The schema definition object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region Explicit Indexers

		/// <summary>
		/// Indexer for the 'AM.EndpointStatusBlockCollection' collection of objects.
		/// </summary>
		public EndpointStatusBlock this[int index]
		{
			get
			{
				// Indexing goes straight to the list. An index out of range throws
				// ArgumentOutOfRangeException, and assigning here raises no change events and
				// opens no transaction.
				return m_collection[ index ];
			}
			set
			{
				m_collection[ index ] = value;
			}
		}

		#endregion

		#region Override ToString

		/// <summary>
		/// Overrides the ToString() method and returns the XML for this object.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion
	}

#endregion


#region AM.EndpointStatusReport class

	/// <summary>
	/// This class was auto-generated. It should not be edited. All changes will be lost when the code is regenerated.
	/// </summary>
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusReport" )]
	public class EndpointStatusReport : AomObject
	{
		#region Attribute Names

		/// <summary>
		/// Property name constant for the 'Source' attribute.
		/// </summary>
		public const string SourceSchemaName = "Source";

		/// <summary>
		/// Property name constant for the 'Timestamp' attribute.
		/// </summary>
		public const string TimestampSchemaName = "Timestamp";

		#endregion

		#region Object Names

		/// <summary>
		/// Property name constant for the contained 'Statuses' object.
		/// </summary>
		public const string StatusesSchemaName = "Statuses";

		#endregion

		#region DLLHost Activator Data
		/// <summary>
		/// DLLHost activation information: Assembly required for DLLHost activation of the converter.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// DLLHost activation information: Full name of the converter class required for DLLHost activation of the converter.
		/// </summary>
		public static string SubClassName = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor - creates a view instance
		/// </summary>
		protected EndpointStatusReport()
		{
		}

		#endregion

		#region Manufacture

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the EndpointStatusReport class.
		/// </summary>
		public static EndpointStatusReport ManufactureInstance()
		{
			EndpointStatusReport theInstance = null;
			// If we are required to use an object of a different class
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type theType = SubClassAssembly.GetType( SubClassName );
				theInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as EndpointStatusReport;
				if( theInstance == null )
				{
				}
			}
			else
			{
				theInstance = new EndpointStatusReport();
			}
			if( theInstance == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReport");
			}
			theInstance.Reset();
			return( theInstance );
		}

		#endregion

		#region Schema Definition Association

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReport" ;

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusReport";
			}
		}

		/// <summary>
		/// The schema definition object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Explicit Attributes

		/// <summary>
		/// Attribute 'AM.EndpointStatusReport.Source' .
		/// </summary>
		[AomXmlAttribute()]
		public string Source
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SourceSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Source", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				bool isNull = false;
				object oldValue;
				if ( !m_attributes.TryGetValue( SourceSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Source", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						isNull = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, SourceSchemaName, true, value, oldValue, isNull );

				OnChanging( this, args );

				m_attributes[SourceSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( SourceSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Attribute 'AM.EndpointStatusReport.Timestamp' .
		/// </summary>
		[AomXmlAttribute()]
		public string Timestamp
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TimestampSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Timestamp", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				bool isNull = false;
				object oldValue;
				if ( !m_attributes.TryGetValue( TimestampSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Timestamp", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						isNull = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, TimestampSchemaName, true, value, oldValue, isNull );

				OnChanging( this, args );

				m_attributes[TimestampSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( TimestampSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}

		#endregion

		#region Explicit References

		#endregion

		#region Explicit Children

		/// <summary>
		/// Child import 'Statuses' of type 'AM.EndpointStatusBlockCollection'.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public EndpointStatusBlockCollection Statuses
		{
			get
			{
				object value;
				if ( m_objects.TryGetValue( StatusesSchemaName, out value ) )
				{
					return ( EndpointStatusBlockCollection )value;
				}
				// The first read creates an empty collection, stores it and subscribes to it, so
				// this getter never returns null. Because of this, reading Statuses changes the
				// object, but it raises no change event and opens no transaction.
				EndpointStatusBlockCollection item = EndpointStatusBlockCollection.ManufactureInstance();
				if ( item != null )
				{
					m_objects[StatusesSchemaName] = item;
					SubscribeToChildObject( StatusesSchemaName, item );
				}
				return item;
			}
			set
			{
				// A collection that already has an owner is refused, so one collection can never
				// belong to two reports.
				if( value != null && ( value.IsOwned ) )
				{
					throw new AomObjectAlreadyOwnedException();
				}
				bool isNull = false;
				object oldValue;
				// oldValue stays null when no collection has been stored yet, and in that case
				// there is nothing to unsubscribe from below.
				m_objects.TryGetValue( StatusesSchemaName, out oldValue );
				isNull = IsObjectNull( StatusesSchemaName );
				PropertyArgs args = new PropertyArgs( this, StatusesSchemaName, true, value, oldValue, isNull );

				OnChanging( this, args );
				// The old child is detached before the new one is stored, so events from the
				// replaced collection no longer reach this report.
				if( oldValue != null )
				{
					UnsubscribeFromChildObject( StatusesSchemaName );
				}

				m_objects[StatusesSchemaName] = value;
				// Assigning null removes the entry entirely rather than storing null. The next
				// read of Statuses then creates a fresh empty collection.
				if( value == null )
				{
					m_objects.Remove(StatusesSchemaName );
				}

				if( value != null )
				{
					SubscribeToChildObject( StatusesSchemaName, value );
				}

				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = Action.Update;
					OnChanged( this, args );
					OnPropertyChanged( StatusesSchemaName );
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception ex )
				{
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw;
				}
			}
		}
		#endregion

		#region Override ToString

		/// <summary>
		/// Overrides the ToString() method and returns the XML for this object.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion
	}

#endregion



#region AM.EndpointStatusReportDictionary class

	/// <summary>
	/// This class was auto-generated. It should not be edited. All changes will be lost when the code is regenerated.
	/// </summary>
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusReportDictionary" )]
	public class EndpointStatusReportDictionary : AomMap<string,EndpointStatusReport>
	{
		#region Naming Service Support

		/// <summary>
		/// The naming service pattern for the dictionary.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		/// This holds the number that NextKey puts in place of the '*' in NamingServicePattern.
		/// </summary>
		protected ulong NamingServiceCounter;

		#endregion

		#region DLLHost Activator Data
		/// <summary>
		/// DLLHost activation information: Assembly required for DLLHost activation of the converter.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// DLLHost activation information: Full name of the converter class required for DLLHost activation of the converter.
		/// </summary>
		public static string SubClassName = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor - creates a view instance
		/// </summary>
		protected EndpointStatusReportDictionary() : base(  )
		{
			// The map is keyed on the Source attribute of each report. SetKeyProperty and
			// GetKeyProperty below read and write that same property.
			SetKey("Source");
		}

		/// <summary>
		/// This writes the map key back into the report's Source. It goes through the Source
		/// setter, so it raises change events and runs in a transaction like any other edit. The
		/// value is cast to string, so a key of any other type throws InvalidCastException.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			( ( Seldavo.AM.EndpointStatusReport )o ).Source = ( string ) value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return( ( Seldavo.AM.EndpointStatusReport )o ).Source;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EndpointStatusReport.ManufactureInstance();
		}

		public EndpointStatusReportDictionary( IEqualityComparer<string> theComparer ) : base( theComparer )
		{
			SetKey("Source");
		}

		#endregion

		#region Manufacture

		/// <summary>
		/// Manufactures (i.e. creates) an instance of the EndpointStatusReportDictionary class.
		/// </summary>
		public static EndpointStatusReportDictionary ManufactureInstance()
		{
			EndpointStatusReportDictionary theInstance = null;
			// If we are required to use an object of a different class
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type theType = SubClassAssembly.GetType( SubClassName );
				// The subclass's ManufactureInstance is called with a single false argument, so it
				// must accept one bool parameter. If the type name is not found, GetType returns
				// null and the next call throws NullReferenceException. If the result is not an
				// EndpointStatusReportDictionary, it becomes null and the check below throws.
				theInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ false } ) as EndpointStatusReportDictionary;
				if( theInstance == null )
				{
				}
			}
			else
			{
				// Keys are compared with InvariantCultureIgnoreCase, so two reports whose Source
				// differs only in letter case share one key. The subclass path does not pass a
				// comparer here, so its key comparison depends on that subclass.
				theInstance = new EndpointStatusReportDictionary( StringComparer.InvariantCultureIgnoreCase);
			}
			if( theInstance == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReportDictionary");
			}
			// Reset runs before the view array is attached, so the view is only assigned once the
			// map is in its reset state.
			theInstance.Reset();
			// This is a view array, created with isViewArray true, that is attached to the map as
			// its ArrayView. It is made fresh on every call, including when the instance came from
			// a subclass.
			AomArray<EndpointStatusReport> theView = AomArray<EndpointStatusReport>.ManufactureInstance( true );
			theInstance.ArrayView = theView;
			return( theInstance );
		}

		#endregion

		#region Schema Definition Association

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary" ;

		/// <summary>
		/// The fully qualified name of the type as defined in the applicable schema.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusReportDictionary";
			}
		}

		/// <summary>
		/// The schema definition object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Object Name Services



        protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1, so after a reset the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string newKey = NamingServicePattern;
			newKey = newKey.Replace("*", NamingServiceCounter.ToString());

			// The first candidate comes straight from the counter. If that key is already in the
			// map, the loop keeps stepping the name with AomMapNamingServiceString.Next and
			// advancing the counter until a free key is found. The counter moves in step with each
			// candidate so that the next call starts after the names already taken.
			while (m_collection.ContainsKey(newKey))
			{
				newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter is advanced past the key being returned, so the next call does not offer
			// that same name again. With the counter at 1 and no clash, this returns "New Item
			// (1)" and leaves the counter at 2.
			NamingServiceCounter++;

			return newKey;
		}


		#endregion

		#region Implicit children

		#endregion

		#region Override ToString

		/// <summary>
		/// Overrides the ToString() method and returns the XML for this object.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion
	}

#endregion




#pragma warning disable 1591


	[Serializable()]
	[AomXmlEnum( Type="Integer" )]
	public enum EndpointStatusType {
		ConnectionStatus = 0,
		RulesAnalyzerLoggingStatus = 1,
		EpaApplicationUsageStatus = 2,
		EpaInstalledAppsStatus = 3,
		AgentRunning = 4,
		AgentLicensed = 5,
		AgentVersion = 6,
		AgentUptime = 7
	};

	public class EndpointStatusTypeHelpers
	{
		public static bool IsValid( EndpointStatusType theValue )
		{
			// Both ends are wrapped in '|' so that only a whole number in the list matches. For
			// example, 1 becomes "|1|" and matches only the second entry, never the "1" inside a
			// longer number such as 10 or 11. A value cast from an integer outside the declared
			// members, such as 8, gives "|8|", is not found and fails.
			string currentValue = "|" + Convert.ToString((Int64)theValue)+ "|";
			if( AllowedValues.IndexOf( currentValue ) == -1 )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// This returns the member name, such as "AgentRunning" for 4, and throws for any
		/// undeclared value.
		/// </summary>
		public static string GetDescriptionOf( EndpointStatusType theValue )
		{
			if( !IsValid( theValue ) )
			{
				throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			}
			return( Convert.ToString( theValue ) );
		}
		/// <summary>
		/// This list is the only thing IsValid checks against. A member added to EndpointStatusType
		/// must also be added here, and to AllowedValuesDescription, or every setter that validates
		/// will reject it.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|4|5|6|7|";
		public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";
	}
#pragma warning restore 1591
}
