using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Validation;

using Seldavo.AM;

namespace Seldavo.AM
{
	/**<summary>
	Represents a User Privileges Policy referenced by a user.
	</summary>**/
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.URMPolicy" )]
	public class URMPolicy : AomObject
	{
		#region Subclass Macros

		/// <summary>
		/// When both SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance
		/// builds the named type through its own static ManufactureInstance instead of this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    	
		#endregion
		
		#region Attribute Name Declarations

		public const string NameSchemaName = "Name";
		public const string DescriptionSchemaName = "Description";

		#endregion

		#region Enum Field Name Declarations

		public const string PolicyTypeSchemaName = "PolicyType";

		#endregion

		#region Object Field Name Declarations

		public const string GroupMembershipActionsSchemaName = "GroupMembershipActions";
		public const string PrivilegeActionsSchemaName = "PrivilegeActions";

		#endregion

		#region Construction and ManufactureInstance

		/**<summary>
		Protected constructor, instances should be created using 
		the <see cref="ManufactureInstance">ManufactureInstance</see> static method.
		</summary>**/
		protected URMPolicy()
		{
		}
		/**<summary>
		Constructs a new instance of <see cref="URMPolicy">URMPolicy</see> and returns it. Note the object is owned by the caller.
		</summary>**/
		public static URMPolicy ManufactureInstance()
		{
			URMPolicy instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{	
				System.Type type = SubClassAssembly.GetType( SubClassName );
				// The subclass factory is invoked with no arguments; a missing type makes GetType
				// return null and the call throws, while a result that is not a URMPolicy becomes
				// null and is rejected below.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as URMPolicy;        	
				if (instance == null)
				{
				}
			}
			else
			{
					instance = new URMPolicy();
			}
			if (instance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMPolicy" );

			// Reset runs on every new instance, whichever path created it, so both paths hand back
			// an object in the same starting state.
			instance.Reset();
			return instance;
		}

		#endregion

		#region Metadata properties

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.URMPolicy"; }
		}
		
		public static string AomStaticSchemaClassName = "AM.URMPolicy";
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get { return AMSchema.Definition; }
		}

		#endregion

		//<summary>Attribute Name.<br/>
		// <b>Description:</b><br/>
		// Name of the policy.<br/>
		// <b>Graphical user interface values for the two space constrained attributes in the specification:</b><br/>
		// <br/><b>English (United Kingdom)</b><br/>
		// Caption: <b>Name</b><br/>
		// Tooltip: <b>Name of the policy.</b><br/>
		// <br/><b>Industry standard name:</b><br/>
		// Name
		// </summary>
		[AomXmlAttribute]
		public string Name
		{
			get
			{
				object temp;
				// A name never assigned falls back to the schema default rather than null, so
				// reading it has no side effects.
				if ( m_attributes.TryGetValue( NameSchemaName, out temp ) == true )
					return Convert.ToString( temp );
				else
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out aomAttribute) )
						return System.Convert.ToString( aomAttribute.Default );	
					else
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMPolicy.Name' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}	
			}
			set
			{
				object oldValue;
				bool isOldNull = false;

				// When no value is stored yet, the schema default is reported as the old value and
				// isOldNull is set, so listeners can tell a first assignment from a real change.
				if ( m_attributes.TryGetValue( NameSchemaName, out oldValue ) == false )
				{
  	      		    AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out aomAttribute) )
					{
						oldValue = System.Convert.ToString( aomAttribute.Default );	// No existing value, must be transient - get default
						isOldNull = true;
					}		
				}	
				PropertyArgs args = new PropertyArgs( this, NameSchemaName, true, value, oldValue, isOldNull );
				// OnChanging runs before the store so a handler can still see the previous value
				// and veto by throwing, leaving the attribute untouched.
				OnChanging( this, args );
				// The new value is stored before the transaction starts so the change events and
				// transaction log record it rather than the old one.
				m_attributes[ NameSchemaName ] = value;	// set on change, else OnChanging will go straigh to xml, omitting new values from transaction logs
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					// Without a transaction manager the change events still fire but nothing is
					// committed, undone or rolled back.
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( NameSchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					// A business rule violation is undone while any other failure is rolled back;
					// either way the exception is rethrown, which resets its stack trace to this
					// point.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}

		//<summary>Attribute Description.<br/>
		// <b>Description:</b><br/>
		// Description of the policy.<br/>
		// <b>Graphical user interface values for the two space constrained attributes in the specification:</b><br/>
		// <br/><b>English (United Kingdom)</b><br/>
		// Caption: <b>Description</b><br/>
		// Tooltip: <b>Description of the policy.</b><br/>
		// <br/><b>Industry standard name:</b><br/>
		// Description
		// </summary>
		[AomXmlAttribute]
		public string Description
		{
			get
			{
				object temp;
				// Reads behave like Name: a missing value yields the schema default and an absent
				// schema entry throws.
				if ( m_attributes.TryGetValue( DescriptionSchemaName, out temp ) == true )
					return Convert.ToString( temp );
				else
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out aomAttribute) )
						return System.Convert.ToString( aomAttribute.Default );	
					else
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMPolicy.Description' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}	
			}
			set
			{
				object oldValue;
				bool isOldNull = false;

				// Follows the same event, store and transaction order as Name, including the
				// default old value on first assignment.
				if ( m_attributes.TryGetValue( DescriptionSchemaName, out oldValue ) == false )
				{
  	      		    AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out aomAttribute) )
					{
						oldValue = System.Convert.ToString( aomAttribute.Default );	// No existing value, must be transient - get default
						isOldNull = true;
					}		
				}	
				PropertyArgs args = new PropertyArgs( this, DescriptionSchemaName, true, value, oldValue, isOldNull );
				OnChanging( this, args );
				m_attributes[ DescriptionSchemaName ] = value;	// set on change, else OnChanging will go straigh to xml, omitting new values from transaction logs
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( DescriptionSchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}

		//<summary>Enumeration for user privilege policy type.<br/>
		// <b>Description:</b><br/>
		// This specifies whether the user privilege policy is a built in Elevate as Administrator privilege policy or is user defined<br/>
		// BuuiltinElevateAdmin is reserved for use by "Elevate as Administrator" URM profile<br/>
		// </summary>
		[AomXmlEnum(Type = "Integer")]
		public URMPolicyType PolicyType
		{
			get
			{
				object temp;
				// The stored enum is converted through its string form, so an integer or an enum
				// value both parse to URMPolicyType.
				if ( m_enums.TryGetValue( PolicyTypeSchemaName, out temp ) )
					return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), temp.ToString() );
				else
				{
					AomEnum aomEnum;
					if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out aomEnum) )
						return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), aomEnum.Value.ToString() );
					else
						throw new System.ApplicationException ("ERROR: The enum 'AM.URMPolicy.PolicyType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}	
			}
			set
			{
				// Values outside 0 and 1 are rejected before any event fires, so an invalid type
				// never reaches the store or the transaction.
				if ( URMPolicyTypeHelpers.IsValid(value) == false )
					throw new ArgumentOutOfRangeException ( "value", "The 'value' parameter is invalid. It must be one of the following: " + URMPolicyTypeHelpers.AllowedValues);
				
				object oldValue;
				bool isOldNull = false;

				if ( m_enums.TryGetValue( PolicyTypeSchemaName, out oldValue ) == false )
				{
	                AomEnum aomEnum;
					if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out aomEnum) )
					{
						isOldNull = true;
						// The default is parsed to URMPolicyType here so old and new values in the
						// change arguments share one type.
						oldValue = (URMPolicyType) Enum.Parse(typeof(URMPolicyType), aomEnum.Value.ToString() );	// No existing value, must be transient - get default
					}		
				}	
				PropertyArgs args = new PropertyArgs( this, PolicyTypeSchemaName, true, value, oldValue, isOldNull );
				OnChanging( this, args );
				m_enums[ PolicyTypeSchemaName ] = value;	// set on change, else OnChanging will go straigh to xml, omitting new values from transaction logs
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( PolicyTypeSchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}

		//<summary>Group membership actions<br/>
		// <b>Description:</b><br/>
		// Dictionary of AM.URMGroupBehaviour ojects that are used for policy adjustment. Keyed by name.<br/>
		// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMGroupBehaviourDictionary GroupMembershipActions
		{
			get
			{
				object temp;
				// The first read creates, stores and subscribes to an empty dictionary, so this
				// getter never returns null and does change the object's contents.
				if ( m_objects.TryGetValue( GroupMembershipActionsSchemaName, out temp ) )
					return ( URMGroupBehaviourDictionary ) temp;
				
				URMGroupBehaviourDictionary newObject = URMGroupBehaviourDictionary.ManufactureInstance( );
				if ( newObject != null )
				{
					m_objects[ GroupMembershipActionsSchemaName ] = newObject;
					SubscribeToChildObject( GroupMembershipActionsSchemaName, newObject );
				}
				return newObject;
			}
			set 
			{
				// A child can have only one owner; assigning a dictionary that another object
				// already owns throws before anything changes.
				if (value != null && value.IsOwned)
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				
				object oldValue;
				bool isOldNull  = false;

                m_objects.TryGetValue( GroupMembershipActionsSchemaName, out oldValue );
                // isOldNull comes from IsObjectNull rather than from the lookup, because a stored
                // child can still count as null.
                isOldNull = IsObjectNull(GroupMembershipActionsSchemaName);

				PropertyArgs args = new PropertyArgs( this, GroupMembershipActionsSchemaName, true, value, oldValue, isOldNull );
				OnChanging( this, args );	

				// The old child is unsubscribed before it is replaced so it stops raising events
				// into this policy.
				if (oldValue != null)
					UnsubscribeFromChildObject(GroupMembershipActionsSchemaName);
				
				m_objects[GroupMembershipActionsSchemaName] = value;
				
                // Assigning null removes the entry entirely, so the next read of the getter makes
                // a fresh empty dictionary.
                if (value == null)
					m_objects.Remove(GroupMembershipActionsSchemaName);

				if (value != null)
					SubscribeToChildObject(GroupMembershipActionsSchemaName, value);
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
						
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( GroupMembershipActionsSchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}

		//<summary>Privilege actions<br/>
		// <b>Description:</b><br/>
		// Dictionary of AM.URMPrivilege ojects that are used for policy adjustment. Keyed by name.<br/>
		// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMPrivilegeDictionary PrivilegeActions
		{
			get
			{
				object temp;
				// Created and subscribed lazily on first read, in the same way as
				// GroupMembershipActions.
				if ( m_objects.TryGetValue( PrivilegeActionsSchemaName, out temp ) )
					return ( URMPrivilegeDictionary ) temp;
				
				URMPrivilegeDictionary newObject = URMPrivilegeDictionary.ManufactureInstance( );
				if ( newObject != null )
				{
					m_objects[ PrivilegeActionsSchemaName ] = newObject;
					SubscribeToChildObject( PrivilegeActionsSchemaName, newObject );
				}
				return newObject;
			}
			set 
			{
				// Follows the ownership, unsubscribe, store and transaction order of the
				// GroupMembershipActions setter.
				if (value != null && value.IsOwned)
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				
				object oldValue;
				bool isOldNull  = false;

                m_objects.TryGetValue( PrivilegeActionsSchemaName, out oldValue );
                isOldNull = IsObjectNull(PrivilegeActionsSchemaName);

				PropertyArgs args = new PropertyArgs( this, PrivilegeActionsSchemaName, true, value, oldValue, isOldNull );
				OnChanging( this, args );	

				if (oldValue != null)
					UnsubscribeFromChildObject(PrivilegeActionsSchemaName);
				
				m_objects[PrivilegeActionsSchemaName] = value;
				
                if (value == null)
					m_objects.Remove(PrivilegeActionsSchemaName);

				if (value != null)
					SubscribeToChildObject(PrivilegeActionsSchemaName, value);
				
				
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
						
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged( this, args );
					OnPropertyChanged( PrivilegeActionsSchemaName );				
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)	//#8.4 Business rule violation, rollback transaction
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
						
					throw ex;
				}
			}
		}
	
		public override string ToString()
		{
			// ToString returns the XML serialisation, which can be large for a policy with many
			// actions.
			return Xml;
		}
	}
}
