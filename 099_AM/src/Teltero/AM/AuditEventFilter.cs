using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

// Auto generated AOM code. Do not edit unless you know what you are doing.
namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass( FullyQualifiedName = "AM.AuditEventFilter" )]
	public partial class AuditEventFilter : AomObject
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		// event handler type definitions

		// class member name definitions

		// local fields
			
		// class constructor
		protected AuditEventFilter()
		{
		}

		// instance factory
		public static AuditEventFilter ManufactureInstance()
		{
			AuditEventFilter _newInstance = null;

			if ( SubClassAssembly != (System.Reflection.Assembly)null && SubClassName != null && SubClassName.Length > 0 )
			{
				System.Type _subClass = SubClassAssembly.GetType( SubClassName );
				_newInstance = _subClass.InvokeMember( "ManufactureInstance",
							System.Reflection.BindingFlags.InvokeMethod,
							null,
							null,
							null ) as AuditEventFilter;
			}
			else
			{
				_newInstance = new AuditEventFilter();
			}

			if ( _newInstance == (AuditEventFilter)null )
				throw new AomApplicationException( "ERROR: Failed to create an instance of class AuditEventFilter" );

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
        		return "AM.AuditEventFilter";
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
	
		// property File
		public const string FileSchemaName = "File";

		/// <summary>
		/// The file name or full path to which events are written.
		/// If no path is specified the original working directory of the console will be used.
		/// Environment variables are used if specified e.g. %LOGFILE% would refer to the environment variable LOGFILE.
		/// </summary>
		[AomXmlAttribute]
		public string File
		{
			get
			{
				object attr;
				if( m_attributes.TryGetValue( FileSchemaName, out attr ) )
					return Convert.ToString( attr );

				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
				if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFilter.File", out schemaAttr ) )
					return Convert.ToString( schemaAttr.Default );

				throw new ApplicationException( "ERROR: The attribute 'AM.AuditEventFilter.File' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object attr;
				bool hasDefaults = false;
				if( !m_attributes.TryGetValue( FileSchemaName, out attr ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
					if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFilter.File", out schemaAttr ) )
					{
						attr = Convert.ToString( schemaAttr.Default );
						hasDefaults = true;
					}
				}

				PropertyArgs _previous = new PropertyArgs(this, FileSchemaName, true, value, attr, hasDefaults );

				// let aom know that we are about to set a value
				this.OnChanging(this, _previous);

				// set the property
				m_attributes[FileSchemaName] = value;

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

					this.OnPropertyChanged(FileSchemaName);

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

		// property Events
		public const string EventsSchemaName = "Events";

		/// <summary>
		/// A comma (,) separated list of one or more of the following:
		/// LOGON: user logon.
		/// LOGOFF: user logoff (AppSpace Workspace only).
		/// RECONNECT: Citrix reconnect (AppSpace Workspace only).
		/// DISCONNECT: Citrix disconnect (AppSpace Workspace only).
		/// RUNAS: Workspace started as user.
		/// LAUNCH: application / process started.
		/// RELAUNCH: application / process reused (previous instance closed, same application launched again).
		/// EXIT: application / process exited.
		/// ENFORCESTART: enforcement started.
		/// ENFORCESTOP: enforcement stopped.
		/// ACTIONLOGREPORT: automatic action log report (Workspace only).
		/// ACTIONLOGCONSOLE: action log messages from console manager.
		/// ACTIONLOGSERVICE: action log messages from production service.
		/// PERSONALITYDIFF: differences in personalisation settings have been found (comparator).
		/// PERSONALITYDIFFSELECTED: task selected to be performed (comparator).
		/// MIGRATIONADD: a new Desktop Migrations settings file has been created.
		/// MIGRATIONDEL: a Desktop Migrations settings file has been deleted.
		/// MIGRATIONNEW: a new Desktop Migrations has been backed up.
		/// MIGRATIONSET: Desktop Migrations settings have been restored.
		/// MIGRATIONFIX: Desktop Migrations fixes settings.
		/// AUDITID: audit the production machines hardware id (machine id).
		/// ERROR: error occurred (production service).
		/// WARNING: warning occurred (production service).
		/// UEMMODE: Switching UEM Controlled Mode on the Workspace.
		/// NOTIFICATIONS: User Notifications - Prompting a user to accept or reject an action from a message dialog.
		/// UACTION: User Actions - Performing a pre-defined action in response to an Action request from Management Server (Sent to update Application Manager Logs)
		/// START:Tray startup
		/// STOP:Tray stopping
		/// PH_ITEM_CHANGED:ELA item personalised
		/// PH_USE_CHANGED:ELA useage switched on or off
		/// PH_DOWNLOAD:ELA file downloaded from package
		/// 
		/// Any other word will be treated as an application / process name for which to log events.
		/// </summary>
		[AomXmlAttribute]
		public string Events
		{
			get
			{
				object attr;
				if( m_attributes.TryGetValue( EventsSchemaName, out attr ) )
					return Convert.ToString( attr );

				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
				if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFilter.Events", out schemaAttr ) )
					return Convert.ToString( schemaAttr.Default );

				throw new ApplicationException( "ERROR: The attribute 'AM.AuditEventFilter.Events' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object attr;
				bool hasDefaults = false;
				if( !m_attributes.TryGetValue( EventsSchemaName, out attr ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttr;
					if( Teltero.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.AuditEventFilter.Events", out schemaAttr ) )
					{
						attr = Convert.ToString( schemaAttr.Default );
						hasDefaults = true;
					}
				}

				PropertyArgs _previous = new PropertyArgs(this, EventsSchemaName, true, value, attr, hasDefaults );

				// let aom know that we are about to set a value
				this.OnChanging(this, _previous);

				// set the property
				m_attributes[EventsSchemaName] = value;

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

					this.OnPropertyChanged(EventsSchemaName);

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

		public static string AomStaticSchemaClassName = "AM.AuditEventFilter";
	}
}
