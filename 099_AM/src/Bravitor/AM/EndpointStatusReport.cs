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
	/// Report for one source, holding a Source and Timestamp string and an owned collection of
	/// status blocks.
	/// </summary>
	[ Serializable()]
	[ AomXmlClassAttribute( FullyQualifiedName="AM.EndpointStatusReport" ) ]

	public class EndpointStatusReport : AomObject
	{
		//****************************************************************
		// NON-USER CODE SECTION
		// Start of Auto-Generation
		//****************************************************************
		
		#region Class constructors and static information
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReport";
		
		/// <summary>
		/// Protected constructor to prevent another mechanism for instantiating
		/// </summary>
		protected EndpointStatusReport()
		{
			// do nothing
		}

		/// <summary>
		/// Use this static factory method to manufacture an instance of this class
		/// </summary>
		/// <returns>
		/// An instance of this class
		/// </returns>
		public static EndpointStatusReport ManufactureInstance()
		{
			// attempt to manufacture an instance of a sub class
			EndpointStatusReport instance = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as EndpointStatusReport;
				if ( instance == null )
				{
					// invalid sub class - report and fall through to create an instance
					// of this class
				}
			}
			else
			{
				// instantiate the base class
				instance = new EndpointStatusReport();
			}

			// check we have an instance
			if ( instance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusReport" );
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
				return "AM.EndpointStatusReport";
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
		public const string SourceSchemaName = "Source";

		[ AomXmlAttribute() ]
		public string Source
		{
			// Source also serves as the dictionary key (see EndpointStatusReportDictionary).
			// Changing it here does not re-key any dictionary the report already sits in.
			get
			{
				// if the attribute is set, then return it
				object value;
				if ( m_attributes.TryGetValue( SourceSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}

				// the attribute spec must exist, because the code is
				// generated with a static key to access it
				ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Source", out attrSpec ) )
				{
					return Convert.ToString( attrSpec.Default );
				}

				// this indicates a serious problem with the generator
				// (or maybe they hand edited the schema?)
				throw new System.ApplicationException( "ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// if the attribute has been set, then take the old value from there
				// otherwise, we need to take the old value from the attribute spec
				// and mark the change as being from a default value.
				bool isOldValueFromDefault = false;
				object oldValue;
				if ( ! m_attributes.TryGetValue( SourceSchemaName, out oldValue ) )
				{
					// we need to find the attribute spec, since there was no existing value
					ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Source", out attrSpec ) )
					{
						oldValue = Convert.ToString( attrSpec.Default );
						isOldValueFromDefault = true;
					}
				}

				// set up event arguments - The value has to be determined after
				// you setup in the type conversion
				PropertyArgs args = new PropertyArgs(this,	SourceSchemaName/*attribute*/,	true /*isSet*/,	value /*newValue*/,
										oldValue /*oldValue*/, isOldValueFromDefault	/*old value from default */ );

				// raise the changing event
				base.OnChanging( this, args );

				// now set the variable
				m_attributes[SourceSchemaName] = value;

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
					base.OnPropertyChanged( SourceSchemaName );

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

		public const string TimestampSchemaName = "Timestamp";

		/// <summary>
		/// Timestamp is kept as free text. No format or parsing is enforced.
		/// </summary>
		[ AomXmlAttribute() ]
		public string Timestamp
		{
			get
			{
				// if the attribute is set, then return it
				object value;
				if ( m_attributes.TryGetValue( TimestampSchemaName, out value ) )
				{
					return Convert.ToString( value );
				}

				// the attribute spec must exist, because the code is
				// generated with a static key to access it
				ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Timestamp", out attrSpec ) )
				{
					return Convert.ToString( attrSpec.Default );
				}

				// this indicates a serious problem with the generator
				// (or maybe they hand edited the schema?)
				throw new System.ApplicationException( "ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// if the attribute has been set, then take the old value from there
				// otherwise, we need to take the old value from the attribute spec
				// and mark the change as being from a default value.
				bool isOldValueFromDefault = false;
				object oldValue;
				if ( ! m_attributes.TryGetValue( TimestampSchemaName, out oldValue ) )
				{
					// we need to find the attribute spec, since there was no existing value
					ValroTro.Aom.Schema.Structures.AomAttribute attrSpec;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EndpointStatusReport.Timestamp", out attrSpec ) )
					{
						oldValue = Convert.ToString( attrSpec.Default );
						isOldValueFromDefault = true;
					}
				}

				// set up event arguments - The value has to be determined after
				// you setup in the type conversion
				PropertyArgs args = new PropertyArgs(this,	TimestampSchemaName/*attribute*/,	true /*isSet*/,	value /*newValue*/,
										oldValue /*oldValue*/, isOldValueFromDefault	/*old value from default */ );

				// raise the changing event
				base.OnChanging( this, args );

				// now set the variable
				m_attributes[TimestampSchemaName] = value;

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
					base.OnPropertyChanged( TimestampSchemaName );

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

		#region Objects

		/// <summary>
		/// WARNING: Do not modify the settable accessors for object properties. If you wish to
		///             create new objects, see the constructor methods
		/// </summary>
		public const string StatusesSchemaName = "Statuses";
		[ AomXmlObjectAttribute() ]
		[System.ComponentModel.Browsable( false )]
		public Bravitor.AM.EndpointStatusBlockCollection Statuses
		{
			// Getting Statuses is not read-only: the first read creates an empty collection,
			// stores it and subscribes to it. After that, the object counts as set.
			get
			{
				// if the object has been set, return it now
				object obj;
				if ( m_objects.TryGetValue( StatusesSchemaName, out obj ) )
				{
					return (Bravitor.AM.EndpointStatusBlockCollection)obj;
				}

				// The aggregate object has not been manufactured, so manufacture a new instance and
				// return it. However, only attach the t if the new instance is not null since we can't
				// access the aggregated schema unless we can manufacture the object.
				Bravitor.AM.EndpointStatusBlockCollection newObj = Bravitor.AM.EndpointStatusBlockCollection.ManufactureInstance();
				if ( newObj != null )
				{
					// Attach the child object
					m_objects[ StatusesSchemaName ] = newObj;
					this.SubscribeToChildObject( StatusesSchemaName, newObj );
				}

				// return the manufactured object
				return newObj ;
			}
			// A collection already owned by another parent is rejected. Passing null detaches the
			// current one, and the next read then creates a fresh empty collection.
			set
			{
				// if the object belongs to something else already,
				// throw an exception
				if ( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

				// Get the current value for the event
				object oldValue ;
				bool isOldValueFromDefault = false;
				m_objects.TryGetValue( StatusesSchemaName, out oldValue );
				// The default flag comes from IsObjectNull rather than from whether a stored entry
				// was found.
				isOldValueFromDefault = this.IsObjectNull(StatusesSchemaName);

				// set up event arguments
				PropertyArgs args = new PropertyArgs(this, //source
				StatusesSchemaName,						// attribute name
				true,										// is set
				 value,										// new value
				 oldValue,									// old value
				 isOldValueFromDefault						// old value from default
				 );

				 // raise the changing event
				 base.OnChanging( this, args );

				// remove object from parent
				if ( oldValue != null )
				{
					// The old child is unsubscribed before the new value replaces it, so events
					// from the old collection stop reaching this report.
					this.UnsubscribeFromChildObject( StatusesSchemaName );
				}

				// assign object
				m_objects[ StatusesSchemaName ] = value;

				// remove from dictionary if setting to null
				if ( value == null )
				{
					m_objects.Remove( StatusesSchemaName );
				}

				// Attach the object if it was not null
				if ( value != null )
				{
					this.SubscribeToChildObject( StatusesSchemaName, value );
				}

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
					base.OnPropertyChanged( StatusesSchemaName );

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
