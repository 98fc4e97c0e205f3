/*
 * Defines three schema-bound object model nodes: Startup, which extends Trigger; Trigger; and
 * User. Each is created by a static ManufactureInstance factory. The factory can hand creation to
 * a subclass in another assembly through SubClassAssembly and SubClassName, and it calls Reset
 * before returning the instance. Trigger and User each keep one child object in the inherited
 * m_objects dictionary. The child is created on first read and subscribed to. Their setters raise
 * a changing notification and swap the child and its subscription. They then raise the changed
 * notifications inside a transaction when a manager exists, and undo or roll it back if a handler
 * throws.
 */
namespace UEM
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Xml;
	using System;
	using System.Reflection;

	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Comparison;
	using ValroTro.Aom.Transactions;
	using UEMObjects.Schema;

	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName = "UEM.Startup" )]
	public class Startup : Trigger
	{
		/// <summary>
		/// Being protected, the constructor keeps outside code from bypassing ManufactureInstance
		/// and the Reset call it makes.
		/// </summary>
		protected Startup()
		{

			return;
		}

		/// <summary>
		/// These statics are shared process-wide and belong to Startup alone; setting
		/// Trigger.SubClassName does not redirect Startup.ManufactureInstance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Manufactures instances of AOM Node <code>Startup</code>.
		/// </summary>
		/// <returns>
		/// Instance of <code>Startup</code>.
		/// </returns>
		public static Startup ManufactureInstance()
		{
			Startup i = null;
			// Redirection needs both fields set and a non-empty name; for example, SubClassName =
			// "" falls through to the plain constructor.
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				// Calls the named type's own ManufactureInstance with no target and no arguments,
				// so it must be static; the "as" cast gives null when the result is not a Startup,
				// which the check below turns into an AomApplicationException.
				i = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Startup;
			}
			else
			{
				i = new Startup();
			}
			if ( i == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Startup" );
			}
			// Reset runs on both branches, so an instance from a subclass factory is reset here as
			// well.
			i.Reset();
			return i;
		}

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.Startup";

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			// Returns a literal rather than AomStaticSchemaClassName, so reassigning that public
			// static field does not change this value.
			get { return "UEM.Startup"; }
		}

		/// <summary>
		/// The schema definition object for referencing meta data about the AOM Node.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All three classes return this same definition object.
			get { return UEMObjectsSchema.Definition; }
		}

		public override string ToString()
		{
			// String conversion, including debugger display and concatenation, yields the node's
			// serialized Xml.
			return Xml;
		}
	}

	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName = "UEM.Trigger" )]
	public class Trigger : NodeBase
	{
		protected Trigger()
		{

			return;
		}

		/// <summary>
		/// Separate from Startup's fields of the same name; each class reads only its own pair.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Manufactures instances of AOM Node <code>Trigger</code>.
		/// </summary>
		/// <returns>
		/// Instance of <code>Trigger</code>.
		/// </returns>
		public static Trigger ManufactureInstance()
		{
			Trigger i = null;
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				i = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Trigger;
			}
			else
			{
				i = new Trigger();
			}
			if ( i == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Trigger" );
			}
			i.Reset();
			return i;
		}

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.Trigger";

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get { return "UEM.Trigger"; }
		}

		/// <summary>
		/// The schema definition object for referencing meta data about the AOM Node.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjectsSchema.Definition; }
		}

		/// <summary>
		/// Schema name for property <code>PreTrigger</code>.
		/// </summary>
		public const string PreTriggerSchemaName = "PreTrigger";

		/// <summary>
		/// PreTrigger
		/// </summary>
		[AomXmlObject]
		[Browsable( false )]
		public Branch PreTrigger
		{
			get
			{
				object tempobject;
				// A read of an unset property creates, stores and subscribes a new Branch, so even
				// a read can add an entry to m_objects.
				if ( m_objects.TryGetValue( PreTriggerSchemaName, out tempobject ) )
				{
					return (Branch) tempobject;
				}
				else
				{
					Branch tempobject2 = Branch.ManufactureInstance();
					// Only a non-null Branch is stored; if the factory returns null, that null is
					// passed back without caching.
					if ( tempobject2 != null )
					{
						m_objects[PreTriggerSchemaName] = tempobject2;
						SubscribeToChildObject( PreTriggerSchemaName, tempobject2 );
					}
					return tempobject2;
				}
			}
			set
			{
				// A node that already has an owner is refused, so one child cannot sit under two
				// parents; null is accepted and clears the property.
				if ( ( value != null ) && ( value.IsOwned ) )
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool empty = false;
				m_objects.TryGetValue( PreTriggerSchemaName, out oldValue );
				empty = IsObjectNull( PreTriggerSchemaName );
				// The args capture the new value, the old value and the emptiness flag before
				// anything changes. OnChanging runs first, so a handler that throws leaves the
				// property untouched.
				PropertyArgs args = new PropertyArgs( this, PreTriggerSchemaName, true, value, oldValue, empty );
				OnChanging( this, args );

				// The old child's events are cut off before it is replaced, so they stop reaching
				// this parent.
				if ( oldValue != null )
				{
					UnsubscribeFromChildObject( PreTriggerSchemaName );
				}
					
				// Null is stored and then removed, so a cleared property has no key and the next
				// read builds a fresh Branch. For example, setting PreTrigger = null and then
				// reading PreTrigger returns a new, subscribed Branch.
				m_objects[PreTriggerSchemaName] = value;
				if ( value == null )
				{
					m_objects.Remove( PreTriggerSchemaName );
				}

				if ( value != null )
				{
					SubscribeToChildObject( PreTriggerSchemaName, value );
				}
				// The dictionary swap has already happened, so the transaction brackets only the
				// Changed and PropertyChanged notifications.
				Manager transactionManager = TransactionManager;
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					// The type is Added for every assignment, including clearing to null.
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged( this, args );
					OnPropertyChanged( PreTriggerSchemaName );
					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{
					// A business rule violation from a handler leads to Undo; any other exception
					// leads to Rollback. Both paths then rethrow to the caller.
					if ( e is AomBusinessRuleViolationException )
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
					throw (e);
				}
			}
		}

		public override string ToString()
		{
			return Xml;
		}
	}

	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName = "UEM.User" )]
	public class User : ValroTro.Aom.Generic.AomObject
	{
		protected User()
		{

			return;
		}

		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Manufactures instances of AOM Node <code>User</code>.
		/// </summary>
		/// <returns>
		/// Instance of <code>User</code>.
		/// </returns>
		public static User ManufactureInstance()
		{
			User i = null;
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				i = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as User;
			}
			else
			{
				i = new User();
			}
			if ( i == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class User" );
			}
			i.Reset();
			return i;
		}

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.User";

		/// <summary>
		/// The fully qualified AOM schema class name.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get { return "UEM.User"; }
		}

		/// <summary>
		/// The schema definition object for referencing meta data about the AOM Node.
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjectsSchema.Definition; }
		}

		/// <summary>
		/// Schema name for property <code>Events</code>.
		/// </summary>
		public const string EventsSchemaName = "Events";

		/// <summary>
		/// The user's logon and logoff eventing history
		/// </summary>
		[AomXmlObject]
		[Browsable( false )]
		public UserEvents Events
		{
			// Follows the same pattern as PreTrigger: the first read creates, stores and
			// subscribes a UserEvents instance.
			get
			{
				object tempobject;
				if ( m_objects.TryGetValue( EventsSchemaName, out tempobject ) )
				{
					return (UserEvents) tempobject;
				}
				else
				{
					UserEvents tempobject2 = UserEvents.ManufactureInstance();
					if ( tempobject2 != null )
					{
						m_objects[EventsSchemaName] = tempobject2;
						SubscribeToChildObject( EventsSchemaName, tempobject2 );
					}
					return tempobject2;
				}
			}
			set
			{
				// The ownership check, change notifications and transaction handling below mirror
				// the PreTrigger setter, keyed by EventsSchemaName.
				if ( ( value != null ) && ( value.IsOwned ) )
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool empty = false;
				m_objects.TryGetValue( EventsSchemaName, out oldValue );
				empty = IsObjectNull( EventsSchemaName );
				PropertyArgs args = new PropertyArgs( this, EventsSchemaName, true, value, oldValue, empty );
				OnChanging( this, args );

				if ( oldValue != null )
				{
					UnsubscribeFromChildObject( EventsSchemaName );
				}
					
				// Assigning null removes the key, so a later read of Events manufactures a new
				// empty UserEvents.
				m_objects[EventsSchemaName] = value;
				if ( value == null )
				{
					m_objects.Remove( EventsSchemaName );
				}

				if ( value != null )
				{
					SubscribeToChildObject( EventsSchemaName, value );
				}
				Manager transactionManager = TransactionManager;
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged( this, args );
					OnPropertyChanged( EventsSchemaName );
					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{
					// Undo is used for rule violations and Rollback for everything else; the
					// exception is always rethrown.
					if ( e is AomBusinessRuleViolationException )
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
					throw (e);
				}
			}
		}

		public override string ToString()
		{
			return Xml;
		}
	}
}
