using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

// Auto generated AOM code. Do not edit unless you know what you are doing.
namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass( FullyQualifiedName = "AM.AuditEventFiltering" )]
	public partial class AuditEventFiltering : AomObject
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		// event handler type definitions

		// class member name definitions

		// local fields
			
		// class constructor
		protected AuditEventFiltering()
		{
		}

		// instance factory
		public static AuditEventFiltering ManufactureInstance()
		{
			AuditEventFiltering _newInstance = null;

			if ( SubClassAssembly != (System.Reflection.Assembly)null && SubClassName != null && SubClassName.Length > 0 )
			{
				System.Type _subClass = SubClassAssembly.GetType( SubClassName );
				_newInstance = _subClass.InvokeMember( "ManufactureInstance",
							System.Reflection.BindingFlags.InvokeMethod,
							null,
							null,
							null ) as AuditEventFiltering;
			}
			else
			{
				_newInstance = new AuditEventFiltering();
			}

			if ( _newInstance == (AuditEventFiltering)null )
				throw new AomApplicationException( "ERROR: Failed to create an instance of class AuditEventFiltering" );

			// Reset the instance's data to defaults
			_newInstance.Reset();
			
			// ready to go..
			return _newInstance;
		}

		// attribute accessors
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
        	get
        	{
        		return "AM.AuditEventFiltering";
        	}
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
            	return Teltero.AMSchema.Definition;
            }
        }
	
		// property Enabled
		public const string EnabledSchemaName = "Enabled";

		/// <summary>
		/// Enable Audit event filtering configuration
		/// </summary>
		[AomXmlAttribute]
		public bool Enabled
		{
			get
			{
				object attr;
				if( m_attributes.TryGetValue( EnabledSchemaName, out attr ) )
					return Convert.ToBoolean( attr );

				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
				if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFiltering.Enabled", out schemaAttr ) )
					return Convert.ToBoolean( schemaAttr.Default );

				throw new ApplicationException( "ERROR: The attribute 'AM.AuditEventFiltering.Enabled' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object attr;
				bool hasDefaults = false;
				if( !m_attributes.TryGetValue( EnabledSchemaName, out attr ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
					if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFiltering.Enabled", out schemaAttr ) )
					{
						attr = Convert.ToBoolean( schemaAttr.Default );
						hasDefaults = true;
					}
				}

				PropertyArgs _previous = new PropertyArgs(this, EnabledSchemaName, true, value, attr, hasDefaults );

				// let aom know that we are about to set a value
				this.OnChanging(this, _previous);

				// set the property
				m_attributes[EnabledSchemaName] = value;

				// firstly decide if we need to start a transaction
				Manager transactionManager = this.TransactionManager;
				try
				{				
					// if there is no current transaction, start one
					if( transactionManager != (Manager)null )
						transactionManager.BeginTransaction();

					// tell aom that the change was successful
					_previous.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, _previous);

					this.OnPropertyChanged(EnabledSchemaName);

					// if the transaction is still valid, commit any changes
					if( transactionManager != (Manager)null )
						transactionManager.Commit();
				}
				catch( Exception e )
				{
					// the exception may just have been a business rule violation
					if( e is AomBusinessRuleViolationException )
					{
						// change was disallowed by client (business rule)
						if( transactionManager != (Manager)null )
							transactionManager.Undo();
					}
					else
					{
						// something unexpected happened, we should undo this change and all the ones before
						if( transactionManager != (Manager)null )
							transactionManager.Rollback();
					}
					
					// allow the error to propagate up to the client
					throw e;
				}
			}
		}

		// property Files
		public const string FilesSchemaName = "Files";

		/// <summary>
		/// Audit Event Filter configuration
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable( false )]
		public AuditEventFilterDictionary Files
		{
			get
			{
				object attr;
				if (m_objects.TryGetValue( FilesSchemaName, out attr ) )
					return (AuditEventFilterDictionary)(AomObjectBase)attr;

				AuditEventFilterDictionary _object = AuditEventFilterDictionary.ManufactureInstance();
				if( _object != (AuditEventFilterDictionary)null )
				{
					m_objects[ FilesSchemaName ] = _object;
					this.SubscribeToChildObject( FilesSchemaName, _object );
				}

				return _object;
			}
			set
			{
				// can only insert a non-owned object
				if( value != (AuditEventFilterDictionary)null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				object attr;
				bool hasDefaults = false;
				m_objects.TryGetValue( FilesSchemaName, out attr );

				hasDefaults = IsObjectNull( FilesSchemaName );

				PropertyArgs _previous = new PropertyArgs(this, FilesSchemaName, true, value, attr, hasDefaults );

				// let aom know that we are about to set a value
				this.OnChanging(this, _previous);

				// otherwise we must unsubscribe from the old object as its number will no longer be needed
				if( attr != (AuditEventFilterDictionary)null )
					this.UnsubscribeFromChildObject( FilesSchemaName );


				// set the property
				m_objects[FilesSchemaName] = value;
				if( value == (AuditEventFilterDictionary)null )
					m_objects.Remove( FilesSchemaName );

				// do any nescessary clean ups
				if( value != (AuditEventFilterDictionary)null )
					this.SubscribeToChildObject( FilesSchemaName, value );

				// firstly decide if we need to start a transaction
				Manager transactionManager = this.TransactionManager;
				try
				{				
					// if there is no current transaction, start one
					if( transactionManager != (Manager)null )
						transactionManager.BeginTransaction();

					// tell aom that the change was successful
					_previous.Type = ValroTro.Aom.Events.Action.Set;
					this.OnChanged(this, _previous);

					this.OnPropertyChanged(FilesSchemaName);

					// if the transaction is still valid, commit any changes
					if( transactionManager != (Manager)null )
						transactionManager.Commit();
				}
				catch( Exception e )
				{
					// the exception may just have been a business rule violation
					if( e is AomBusinessRuleViolationException )
					{
						// change was disallowed by client (business rule)
						if( transactionManager != (Manager)null )
							transactionManager.Undo();
					}
					else
					{
						// something unexpected happened, we should undo this change and all the ones before
						if( transactionManager != (Manager)null )
							transactionManager.Rollback();
					}
					
					// allow the error to propagate up to the client
					throw e;
				}
			}
		}



		// collection accessors

		// object accessors

		// custom code here
		// Do not modify this comment, custom code is inserted in place of it. It is used to identify if custom code has been added to the file.

		// overridable methods

		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";
	}
}
