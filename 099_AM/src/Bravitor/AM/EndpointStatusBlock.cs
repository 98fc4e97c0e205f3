using System;
using System.Xml;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	/// <summary>
	/// Status block inside a report, stored as schema-keyed attribute and enum dictionaries and
	/// always created through ManufactureInstance so that Reset runs before first use.
	/// </summary>
	[ Serializable()]
	[ AomXmlClassAttribute( FullyQualifiedName="AM.EndpointStatusBlock" ) ]

	public class EndpointStatusBlock : AomObject
	{
		//****************************************************************
		// NON-USER CODE SECTION
		// Start of Auto-Generation
		//****************************************************************
		
		#region Class constructors and static information
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock";
		
		/// <summary>
		/// Protected constructor to prevent another mechanism for instantiating
		/// </summary>
		protected EndpointStatusBlock()
		{
			// do nothing
		}

		/// <summary>
		/// Use this static factory method to manufacture an instance of this class
		/// </summary>
		/// <returns>
		/// An instance of this class
		/// </returns>
		public static EndpointStatusBlock ManufactureInstance()
		{
			// attempt to manufacture an instance of a sub class
			EndpointStatusBlock instance = null;
			// When a subclass is registered, its own static ManufactureInstance is called by
			// reflection with no arguments. GetType returns null for an unknown name, so a wrong
			// SubClassName fails here with a null reference and never reaches the fallback.
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				// The "as" cast yields null when the subclass factory returns something that is
				// not an EndpointStatusBlock. Despite the comment below, the code does not fall
				// back to the base class; it throws further down.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as EndpointStatusBlock;
				if ( instance == null )
				{
					// invalid sub class - report and fall through to create an instance
					// of this class
				}
			}
			else
			{
				// instantiate the base class
				instance = new EndpointStatusBlock();
			}

			// check we have an instance
			if ( instance == null )
			{
				// Only reached when a registered subclass factory returned null or the wrong type.
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusBlock" );
			}

			// reset
			instance.Reset();

			// return the instance
			return instance;
		}
		#endregion

		#region AomObjectBase overrides

		/// <summary>
		/// Gets the AOM schema (class name) of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlock";
			}
		}

		/// <summary>
		/// Gets the static AOM definition of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")] 
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Attributes
		public const string ProgressSchemaName = "Progress";

		/// <summary>
		/// An unset Progress is not stored. Reads fall back to the schema default until the first
		/// assignment writes a value into m_attributes.
		/// </summary>
		[ AomXmlAttribute() ]
		public int Progress
		{
			get
			{
				// if the attribute is set, then return it
				object value;
				if ( m_attributes.TryGetValue( ProgressSchemaName, out value ) )
				{
					// The stored value is boxed as object, so it is converted back on every read.
					return Convert.ToInt32( value );
				}

				// the attribute spec must exist, because the code is
				// generated with a static key to access it
				ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.Progress", out attrSpec ) )
				{
					return Convert.ToInt32( attrSpec.Default );
				}

				// this indicates a serious problem with the generator
				// (or maybe they hand edited the schema?)
				throw new System.ApplicationException( "ERROR: The attribute 'AM.EndpointStatusBlock.Progress' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			// Each setter follows the same order: range check, Changing event, store, then Changed
			// inside a transaction. A Changing handler that throws stops the update before
			// anything is stored.
			set
			{
				// check range
				if ( value < 0 || value > 100 )
				{
					AomMinMaxValueOutOfRangeException ex =
					  new AomMinMaxValueOutOfRangeException(this, ProgressSchemaName, value );
					throw ex;
				}

				// if the attribute has been set, then take the old value from there
				// otherwise, we need to take the old value from the attribute spec
				// and mark the change as being from a default value.
				bool isOldValueFromDefault = false;
				object oldValue;
				// If the schema has no entry either, oldValue stays null and isOldValueFromDefault
				// stays false.
				if ( ! m_attributes.TryGetValue( ProgressSchemaName, out oldValue ) )
				{
					// we need to find the attribute spec, since there was no existing value
					ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.Progress", out attrSpec ) )
					{
						oldValue = Convert.ToInt32( attrSpec.Default );
						isOldValueFromDefault = true;
					}
				}

				// set up event arguments - The value has to be determined after
				// you setup in the type conversion
				PropertyArgs args = new PropertyArgs(this,	ProgressSchemaName/*attribute*/,	true /*isSet*/,	value /*newValue*/,
										oldValue /*oldValue*/, isOldValueFromDefault	/*old value from default */ );

				// raise the changing event
				base.OnChanging( this, args );

				// now set the variable
				m_attributes[ProgressSchemaName] = value;

				// start the transaction manager
				Manager tm = base.TransactionManager;

				// catch any problems during the changed event
				try
				{
					// the TM does nothing if the manager is suspended
					if ( tm != null )
					{
						tm.BeginTransaction();
					}

					// Now raise the changed event
					args.Type = ValroTro.Aom.Events.Action.Set;
					base.OnChanged( this, args );


					// raise the propertychnaged event for the control type properties
					base.OnPropertyChanged( ProgressSchemaName );

					// commit the transaction manager
					if ( tm != null )
					{
						tm.Commit();
					}
				}
				catch ( System.Exception ex )
				{
					// undo any change with a business violation
					// rollback any change with a runtime exception
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( tm != null ) tm.Undo();
					}
					else
					{
						if ( tm != null ) tm.Rollback();
					}

					// allow the caller to catch and handle the exception
					throw ex;
				}
			}
		}

		public const string UserDataSchemaName = "UserData";

		[ AomXmlAttribute() ]
		public string UserData
		{
			get
			{
				// if the attribute is set, then return it
				object value;
				if ( m_attributes.TryGetValue( UserDataSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}

				// the attribute spec must exist, because the code is
				// generated with a static key to access it
				ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.UserData", out attrSpec ) )
				{
					return Convert.ToString( attrSpec.Default );
				}

				// this indicates a serious problem with the generator
				// (or maybe they hand edited the schema?)
				throw new System.ApplicationException( "ERROR: The attribute 'AM.EndpointStatusBlock.UserData' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			// UserData has no validation, so null and empty strings are stored as they are. A
			// stored null reads back as an empty string through Convert.ToString.
			set
			{
				// if the attribute has been set, then take the old value from there
				// otherwise, we need to take the old value from the attribute spec
				// and mark the change as being from a default value.
				bool isOldValueFromDefault = false;
				object oldValue;
				if ( ! m_attributes.TryGetValue( UserDataSchemaName, out oldValue ) )
				{
					// we need to find the attribute spec, since there was no existing value
					ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusBlock.UserData", out attrSpec ) )
					{
						oldValue = Convert.ToString( attrSpec.Default );
						isOldValueFromDefault = true;
					}
				}

				// set up event arguments - The value has to be determined after
				// you setup in the type conversion
				PropertyArgs args = new PropertyArgs(this,	UserDataSchemaName/*attribute*/,	true /*isSet*/,	value /*newValue*/,
										oldValue /*oldValue*/, isOldValueFromDefault	/*old value from default */ );

				// raise the changing event
				base.OnChanging( this, args );

				// now set the variable
				m_attributes[UserDataSchemaName] = value;

				// start the transaction manager
				Manager tm = base.TransactionManager;

				// catch any problems during the changed event
				try
				{
					// the TM does nothing if the manager is suspended
					if ( tm != null )
					{
						tm.BeginTransaction();
					}

					// Now raise the changed event
					args.Type = ValroTro.Aom.Events.Action.Set;
					base.OnChanged( this, args );


					// raise the propertychnaged event for the control type properties
					base.OnPropertyChanged( UserDataSchemaName );

					// commit the transaction manager
					if ( tm != null )
					{
						tm.Commit();
					}
				}
				catch ( System.Exception ex )
				{
					// undo any change with a business violation
					// rollback any change with a runtime exception
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( tm != null ) tm.Undo();
					}
					else
					{
						if ( tm != null ) tm.Rollback();
					}

					// allow the caller to catch and handle the exception
					throw ex;
				}
			}
		}

		#endregion

		#region Enums
		public const string StatusTypeSchemaName = "StatusType";

		[AomXmlEnumAttribute(Type="Integer")]
		public Bravitor.AM.EndpointStatusType StatusType
		{
			// StatusType is stored in m_enums rather than m_attributes and parsed back from its
			// string form on each read.
			get
			{
				// if the value has been set, return it
				object value ;
				if ( m_enums.TryGetValue( StatusTypeSchemaName, out value ) )
				{
					// Parsing the ToString form accepts either a member name or its numeric text.
					return (Bravitor.AM.EndpointStatusType)Enum.Parse( typeof(Bravitor.AM.EndpointStatusType), value.ToString () ) ;
				}

				// get the enum definition from schema
				AomEnum enumSpec ;
				if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.EndpointStatusBlock.StatusType", out enumSpec ) )
				{
					// return the schema value
					return (Bravitor.AM.EndpointStatusType)Enum.Parse( typeof(Bravitor.AM.EndpointStatusType), enumSpec.Value.ToString () ) ;
				}

				throw new System.ApplicationException( "ERROR: The enum 'AM.EndpointStatusBlock.StatusType' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// It is a business rule validation error to try to set this enum
				// to a value outside the defined enumerated values
				if ( ! Bravitor.AM.EndpointStatusTypeHelpers.IsValid( value ) )
				{
					throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + Bravitor.AM.EndpointStatusTypeHelpers.AllowedValues ) ;
				}

				// if the value has been set, take the old value from there
				// otherwise get it from the schema
				bool isOldValueFromDefault = false;
				object oldValue ;
				if ( ! m_enums.TryGetValue( StatusTypeSchemaName, out oldValue ) )
				{
					// get the enum definition from schema
					AomEnum enumSpec ;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.EndpointStatusBlock.StatusType", out enumSpec ) )
					{
						isOldValueFromDefault = true ;
						oldValue = (Bravitor.AM.EndpointStatusType)Enum.Parse( typeof(Bravitor.AM.EndpointStatusType), enumSpec.Value.ToString () ) ;
					}
				}

				// set up event arguments - The value has to be determined after
				// you setup in the type conversion
				PropertyArgs args = new PropertyArgs(this,
					StatusTypeSchemaName,
					true,                                               /*isSet*/
					value,                                              /*newValue*/
					oldValue,                                           /*oldValue*/
					isOldValueFromDefault	                            /*old value from default */
				);

				// raise the changing event
				base.OnChanging( this, args );

				// now set the variable
				m_enums[StatusTypeSchemaName] = value ;

				// start the transaction manager
				Manager tm = base.TransactionManager;

				// catch any problems during the changed event
				try
				{
					// the TM does nothing if the manager is suspended
					if ( tm != null )
					{
						tm.BeginTransaction();
					}

					// Now raise the changed event
					args.Type = ValroTro.Aom.Events.Action.Set;
					base.OnChanged( this, args );


					// raise the propertychnaged event for the control type properties
					base.OnPropertyChanged( StatusTypeSchemaName );

					// commit the transaction manager
					if ( tm != null )
					{
						tm.Commit();
					}
				}
				catch ( System.Exception ex )
				{
					// undo any change with a business violation
					// rollback any change with a runtime exception
					if ( ex is AomBusinessRuleViolationException )
					{
						if ( tm != null ) tm.Undo();
					}
					else
					{
						if ( tm != null ) tm.Rollback();
					}

					// allow the caller to catch and handle the exception
					throw ex;
				}
			}
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// ToString serialises the whole object to XML, so calling it costs a full serialisation.
		/// </summary>
		public override string ToString()
		{
			// simply call the XML generator
			return this.Xml ;
		}

		#endregion
		//****************************************************************
		// End of Auto-Generation
		// NON-USER CODE SECTION
		//**************************************************************** 
	}
}
