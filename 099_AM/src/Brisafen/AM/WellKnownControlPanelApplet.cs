/*
 * Holds two enum settings for a rule item, a policy action and a control panel id, each kept in
 * the inherited m_enums map under its schema-name constant. A getter returns the stored value, or
 * the default from the static AM schema when none has been set, and throws when neither exists. A
 * setter checks the value, captures the old one, raises the changing event, stores the new value,
 * and then raises the changed and property-changed notifications inside a transaction that is
 * committed, undone or rolled back. Instances come from ManufactureInstance, which may pass
 * creation to a configured subclass and resets whatever it returns.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AM;
namespace Brisafen.AM
{
	[ Serializable( )]
	[ AomXmlClass( FullyQualifiedName = "AM.WellKnownControlPanelApplet" )]
	public class WellKnownControlPanelApplet : RuleItem
	{
		/// <summary>
		/// Creation is passed to a subclass by reflection only when this and a non-empty
		/// SubClassName are both set; otherwise the protected constructor is used.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		protected WellKnownControlPanelApplet( ) 
		{
		}
		public static WellKnownControlPanelApplet ManufactureInstance( )
		{
			WellKnownControlPanelApplet managedObject =  null;
			if ( (SubClassAssembly != null) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type t = SubClassAssembly.GetType( SubClassName);
				// The subclass's static ManufactureInstance is called with no arguments, and a
				// result of another type becomes null through as and raises the exception below.
				managedObject = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as WellKnownControlPanelApplet;
			}
			else
			{
				managedObject = new WellKnownControlPanelApplet( );
			}
			if ( managedObject == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class WellKnownControlPanelApplet" );
			}
			managedObject.Reset( );

			return( managedObject );
		}
		/// <summary>
		/// These constants are both the m_enums keys and the property names carried in change
		/// events and property-changed notifications.
		/// </summary>
		public const string PolicyActionSchemaName = "PolicyAction";
		public const string ControlPanelIdSchemaName = "ControlPanelId";
		[ System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get 
			{
				return "AM.WellKnownControlPanelApplet";
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				return AMSchema.Definition;
			}
		}
		[ AomXmlEnum( Type = "Integer")]
		public ControlPanelURMPolicy PolicyAction
		{ 
			get
			{
				object value;
				if ( m_enums.TryGetValue( PolicyActionSchemaName, out value ) )
				{
					// The stored value goes through ToString and Enum.Parse, which accepts a
					// member name or a numeric string, so values and schema defaults held in
					// either form convert.
					return ( ControlPanelURMPolicy ) Enum.Parse( typeof( ControlPanelURMPolicy ), value.ToString() );
				}
				else
				{
					AomEnum theEnumObject;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.WellKnownControlPanelApplet.PolicyAction", out theEnumObject ) )
					{
						return ( ControlPanelURMPolicy ) Enum.Parse( typeof( ControlPanelURMPolicy ), theEnumObject.Value.ToString() );
					}
					throw new System.ApplicationException( "ERROR: The enum 'AM.WellKnownControlPanelApplet.PolicyAction' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set 
			{
				// Checking happens before anything else, so an out-of-range value throws without
				// raising events or touching m_enums.
				if ( !ControlPanelURMPolicyHelpers.IsValid ( value ) )
				{
					throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues );
				}
				object oldValue;
				bool retrievedFromSchema = false;
				// The old value is the stored one if present, else the schema default with
				// retrievedFromSchema set to true in the event args; if both lookups fail the flag
				// stays false.
				if ( !m_enums.TryGetValue( PolicyActionSchemaName, out oldValue ) )
				{
					AomEnum theEnumObject;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.WellKnownControlPanelApplet.PolicyAction", out theEnumObject ) )
					{
						retrievedFromSchema = true;
						oldValue = ( ControlPanelURMPolicy ) Enum.Parse( typeof( ControlPanelURMPolicy ), theEnumObject.Value.ToString() );
					}
				}
				PropertyArgs changingArgs = new PropertyArgs( this, PolicyActionSchemaName, true, value, oldValue, retrievedFromSchema );
			// OnChanging fires before m_enums is written, so an exception from a changing handler
			// leaves the stored value as it was.
			OnChanging( this, changingArgs );
				m_enums[ PolicyActionSchemaName ] = value;
				Manager ts = TransactionManager;
				// Only the changed notifications run inside the transaction: commit on success,
				// Undo for a business-rule violation, Rollback for any other exception, and the
				// exception is rethrown either way. When TransactionManager is null, the
				// notifications run with no transaction.
				try
				{
					if ( ts != null ) ts.BeginTransaction();
					changingArgs.Type = ValroTro.Aom.Events.Action.ChangedEventFiring;
			OnChanged( this, changingArgs );
					OnPropertyChanged( PolicyActionSchemaName );
					if ( ts != null ) ts.Commit();
				}
				catch ( Exception ex )
				{

			      if ( ex is AomBusinessRuleViolationException )
			      {
				     if ( ts != null )  ts.Undo();
			      }
			      else
			      {
				     // The exception killed the AOM
				     // Rollback all the changes that were made by this object
				     if ( ts != null ) ts.Rollback();
			      }

				  throw ex;
				}
			}
		}
		/// <summary>
		/// Follows the same storage, schema fallback, validation, event and transaction sequence as
		/// PolicyAction, keyed by ControlPanelIdSchemaName and validated by
		/// URMControlPanelConstantHelpers.
		/// </summary>
		[ AomXmlEnum( Type = "Integer")]
		public URMControlPanelConstant ControlPanelId
		{ 
			get
			{
				object value;
				if ( m_enums.TryGetValue( ControlPanelIdSchemaName, out value ) )
				{
					return ( URMControlPanelConstant ) Enum.Parse( typeof( URMControlPanelConstant ), value.ToString() );
				}
				else
				{
					AomEnum theEnumObject;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.WellKnownControlPanelApplet.ControlPanelId", out theEnumObject ) )
					{
						return ( URMControlPanelConstant ) Enum.Parse( typeof( URMControlPanelConstant ), theEnumObject.Value.ToString() );
					}
					throw new System.ApplicationException( "ERROR: The enum 'AM.WellKnownControlPanelApplet.ControlPanelId' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set 
			{
				if ( !URMControlPanelConstantHelpers.IsValid ( value ) )
				{
					throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + URMControlPanelConstantHelpers.AllowedValues );
				}
				object oldValue;
				bool retrievedFromSchema = false;
				// The schema default stands in as the old value only when nothing has been stored
				// yet for this property.
				if ( !m_enums.TryGetValue( ControlPanelIdSchemaName, out oldValue ) )
				{
					AomEnum theEnumObject;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.WellKnownControlPanelApplet.ControlPanelId", out theEnumObject ) )
					{
						retrievedFromSchema = true;
						oldValue = ( URMControlPanelConstant ) Enum.Parse( typeof( URMControlPanelConstant ), theEnumObject.Value.ToString() );
					}
				}
				PropertyArgs changingArgs = new PropertyArgs( this, ControlPanelIdSchemaName, true, value, oldValue, retrievedFromSchema );
			OnChanging( this, changingArgs );
				// The new value is stored before the transaction begins, after OnChanging has
				// returned.
				m_enums[ ControlPanelIdSchemaName ] = value;
				Manager ts = TransactionManager;
				try
				{
					if ( ts != null ) ts.BeginTransaction();
					changingArgs.Type = ValroTro.Aom.Events.Action.ChangedEventFiring;
			OnChanged( this, changingArgs );
					OnPropertyChanged( ControlPanelIdSchemaName );
					if ( ts != null ) ts.Commit();
				}
				catch ( Exception ex )
				{

			      if ( ex is AomBusinessRuleViolationException )
			      {
				     if ( ts != null )  ts.Undo();
			      }
			      else
			      {
				     // The exception killed the AOM
				     // Rollback all the changes that were made by this object
				     if ( ts != null ) ts.Rollback();
			      }

				  throw ex;
				}
			}
		}
		public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelApplet";
		/// <summary>
		/// Returns the object's Xml serialization rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
