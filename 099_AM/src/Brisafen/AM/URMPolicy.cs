/*
 * Models a policy as an Aom object with two string attributes (Name, Description), one enum
 * (PolicyType) and two child dictionaries (GroupMembershipActions and PrivilegeActions). Values
 * live in the base class's m_attributes, m_enums and m_objects maps, keyed by the SchemaName
 * constants. Getters fall back to defaults in Brisafen.AMSchema.Definition.Static, and the
 * dictionary getters create their child on first read. Every setter raises OnChanging before
 * storing the value, then raises OnChanged and OnPropertyChanged inside an optional transaction,
 * committing on success and undoing or rolling back on failure. Instances come from
 * ManufactureInstance, which can hand creation to a registered subclass.
 */
#pragma warning disable CS1591
namespace Brisafen.AM
{
	/// <summary>
	/// A policy holding group membership and privilege actions
	/// </summary>
	[global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName="AM.URMPolicy")]
	public class URMPolicy : global::ValroTro.Aom.Generic.AomObject
	{
		// ====================================================================================================
		// Static Aom Definition
		// ====================================================================================================
		#region Static Aom Definition

		/// <summary>
		/// The .Net assembly that contains the class which 
		/// inherits from this class. If this property is not set then 
		/// this class will be manufactured.
		/// </summary>
		/// <remarks>
		/// Typically this class will be manufactured however you can inherit 
		/// from these classes and set this property so that it points at your 
		/// new .Net class. When the ManufactureInstance function is called the 
		/// new class will be manufactured rather than this class.
		/// </remarks>
		public static global::System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// The name of the .Net class which derives from this class. 
		/// If this property is not set then this class will be manufactured.
		/// </summary>
		/// <remarks>
		/// Typically this class will be manufactured however you can inherit 
		/// from these classes and set this property so that it points at your 
		/// new .Net class. When the ManufactureInstance function is called the 
		/// new class will be manufactured rather than this class.
		/// </remarks>
  		public static string SubClassName;

		/// <summary>
		/// The name of this class as in the schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMPolicy";

		/// <summary>
		/// Protected so that outside code gets instances through ManufactureInstance, which also
		/// calls Reset, rather than with new.
		/// </summary>
		protected URMPolicy()
		{
		}
 		/// <summary>
 		/// Uses the subclass only when SubClassAssembly is set and SubClassName is non-empty, and
 		/// calls that type's static ManufactureInstance with no arguments. The result is cast with
 		/// as, so a type that does not derive from URMPolicy yields null and the
 		/// AomApplicationException below.
 		/// </summary>
 		public static URMPolicy ManufactureInstance()
		{
			URMPolicy theInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
			    // If SubClassName is not found in the assembly, GetType returns null and the
			    // InvokeMember call that follows throws instead of reaching the null check.
			    global::System.Type subclassType = SubClassAssembly.GetType( SubClassName);
			    theInstance = subclassType.InvokeMember( "ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as URMPolicy;
			}
			else
			{
			    theInstance = new URMPolicy();
			}
			if (theInstance == null)
			{
			    throw new global::ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMPolicy");
			}
			// Reset runs on whichever instance was produced, including one returned by a subclass
			// factory.
			theInstance.Reset();
			return theInstance;
		}

		/// <summary>
		/// The name of this class in the schema
		/// </summary>
  		[global::System.ComponentModel.Category( "Aom Schema Definition")]
		public override string AomSchemaClassName
		{
		    get
			{
				// Must match AomStaticSchemaClassName and the FullyQualifiedName in the
				// AomXmlClass attribute.
				return "AM.URMPolicy";
			}
		}

		/// <summary>
		/// The .Net class's Aom schema definition
		/// </summary>
  		[global::System.ComponentModel.Category( "Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
		    get
			{
				// All AM classes share this one schema definition, which is also where the getters
				// below look up defaults.
				return global::Brisafen.AMSchema.Definition;
			}
		}
		#endregion

		// ====================================================================================================
		// Static Aom Attributes
		// ====================================================================================================
 		public const string NameSchemaName = "Name";
		/// <summary>
		/// Display name
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public string Name
		{
			get
			{
		    	// Lookup order is the stored instance value, then the schema default under
		    	// "AM.URMPolicy.Name", and otherwise an exception.
		    	object attributeValue;
		        if (this.m_attributes.TryGetValue( NameSchemaName, out attributeValue
		            ))
		        {
		            // Convert.ToString turns a stored null into an empty string, so after Name =
		            // null this getter returns "" rather than null.
		            return global::System.Convert.ToString(attributeValue);
		        }
		        global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
		        if (global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMPolicy.Name", out theAttribute))
		        {
		            return global::System.Convert.ToString(theAttribute.Default);
		        }
		        throw new global::System.ApplicationException("ERROR: The attribute 'AM.URMPolicy.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
				// There is no equality check, so assigning the current value again still raises
				// both change events and runs a transaction.
				bool isDefaultValue = false;
    			object oldValue;
    			// The old value reported in the event is the stored value if there is one,
    			// otherwise the schema default with isDefaultValue set to true. If neither exists,
    			// oldValue stays null and isDefaultValue stays false.
    			if ( !this.m_attributes.TryGetValue( NameSchemaName, out oldValue) )
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
        			if ( global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMPolicy.Name", out theAttribute) )
        			{
        			    oldValue = global::System.Convert.ToString(theAttribute.Default);
        			    isDefaultValue = true;
        			}
    			}
				// The same args object is reused for OnChanged after its Type is set to Set below.
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, NameSchemaName, true, value, oldValue, isDefaultValue); // Pre change
				// This runs before the store, so a listener that throws here leaves the previous
				// value in place and no transaction is started.
				this.OnChanging( this, eventArgs);
    			// The value is already stored when the transaction begins. Undo and Rollback are
    			// the only steps in the catch that deal with a failure after this point.
    			this.m_attributes[ NameSchemaName] = value;
				// When no transaction manager is attached, the events still fire and a failure is
				// simply rethrown.
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( NameSchemaName); // Notify all external parties that might be interested in changes to this object.

    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    // A business-rule violation raised by a change listener leads to Undo, while
    			    // any other exception leads to Rollback. In both cases the exception is
    			    // rethrown to the caller.
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            theTransactionManager.Undo();
    			        }
    			    }
    			    else if (theTransactionManager != null)
    			    {
    			        theTransactionManager.Rollback();
    			    }
    			    throw theException;
    			}
			}
		}

 		public const string DescriptionSchemaName = "Description";
		/// <summary>
		/// Description
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public string Description
		{
			get
			{
		    	object attributeValue;
		        if (this.m_attributes.TryGetValue( DescriptionSchemaName, out attributeValue
		            ))
		        {
		            // Stored null comes back as "", in the same way as Name.
		            return global::System.Convert.ToString(attributeValue);
		        }
		        global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
		        // The fallback key is the fully qualified "AM.URMPolicy.Description", unlike
		        // DescriptionSchemaName, which is used only for the instance map.
		        if (global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMPolicy.Description", out theAttribute))
		        {
		            return global::System.Convert.ToString(theAttribute.Default);
		        }
		        throw new global::System.ApplicationException("ERROR: The attribute 'AM.URMPolicy.Description' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
				bool isDefaultValue = false;
    			object oldValue;
    			if ( !this.m_attributes.TryGetValue( DescriptionSchemaName, out oldValue) )
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
        			if ( global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMPolicy.Description", out theAttribute) )
        			{
        			    oldValue = global::System.Convert.ToString(theAttribute.Default);
        			    isDefaultValue = true;
        			}
    			}
				// Built with the same pre-change flag and old-value rules as Name, so a first
				// assignment reports the schema default as the old value.
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, DescriptionSchemaName, true, value, oldValue, isDefaultValue); // Pre change
				this.OnChanging( this, eventArgs);
    			// Stored unconditionally, so setting the same text twice still notifies listeners
    			// twice.
    			this.m_attributes[ DescriptionSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( DescriptionSchemaName); // Notify all external parties that might be interested in changes to this object.

    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            theTransactionManager.Undo();
    			        }
    			    }
    			    else if (theTransactionManager != null)
    			    {
    			        theTransactionManager.Rollback();
    			    }
    			    throw theException;
    			}
			}
		}

    	// ---------------- 	
 		public const string PolicyTypeSchemaName = "PolicyType";
		/// <summary>
		/// Type of policy.
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type = "Integer")]
		public URMPolicyType PolicyType
		{
			get
			{
    			// Lookup order is the stored value, then the schema enum default, and otherwise an
    			// exception.
    			object enumValue;
    			
    			if (this.m_enums.TryGetValue( PolicyTypeSchemaName, out enumValue))
    			{
    			    // The stored value is round-tripped through ToString and Enum.Parse. This
    			    // works for a boxed URMPolicyType as well as for a name or number held as
    			    // text.
    			    return (URMPolicyType) global::System.Enum.Parse( typeof (URMPolicyType), enumValue.ToString());
    			}
    			global::ValroTro.Aom.Schema.Structures.AomEnum theEnum;
    			if (global::Brisafen.AMSchema.Definition.Static.Enums.TryGetValue( "AM.URMPolicy.PolicyType", out theEnum))
    			{
    			    // The schema default is also parsed from text, so a default whose text is not
    			    // a URMPolicyType name or number makes Enum.Parse throw here.
    			    return (URMPolicyType) global::System.Enum.Parse( typeof( URMPolicyType), theEnum.Value.ToString());
    			}
    			throw new global::System.ApplicationException("ERROR: The enum 'AM.URMPolicy.PolicyType' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
			    // Validation comes first, so a rejected value throws ArgumentOutOfRangeException
			    // before any event is raised or anything is stored.
			    if ( !URMPolicyTypeHelpers.IsValid( value))
			    {
			    	throw new global::System.ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + URMPolicyTypeHelpers.AllowedValues);
			    }
				bool isDefaultValue = false;
    			object oldValue;
    			if ( !this.m_enums.TryGetValue( PolicyTypeSchemaName, out oldValue))
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomEnum theEnum;
        			if ( global::Brisafen.AMSchema.Definition.Static.Enums.TryGetValue( "AM.URMPolicy.PolicyType", out theEnum))
        			{
        			    isDefaultValue = true;
        			    // Unlike the string attributes, the default old value here is parsed into
        			    // a URMPolicyType rather than kept as text.
        			    oldValue = (URMPolicyType) global::System.Enum.Parse( typeof( URMPolicyType), theEnum.Value.ToString());;
        			}
    			}
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, PolicyTypeSchemaName, true, value, oldValue, isDefaultValue);
				this.OnChanging( this, eventArgs);
	    		// The enum itself is stored in boxed form in m_enums, not as an integer or a
	    		// string.
	    		this.m_enums[ PolicyTypeSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null) 
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					// The action type is set only after the transaction has begun, so OnChanged
					// listeners see Set while OnChanging listeners saw the initial state.
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( PolicyTypeSchemaName); // Notify all external parties that might be interested in changes to this object.
	    			
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            theTransactionManager.Undo();
    			        }
    			    }
    			    else if (theTransactionManager != null)
    			    {
    			        theTransactionManager.Rollback();
    			    }
    			    throw theException;
    			}
			}
		}

		// ====================================================================================================
		// Static Aom Objects
		// ====================================================================================================
 		public const string GroupMembershipActionsSchemaName = "GroupMembershipActions";
		/// <summary>
		/// GroupMembershipActions
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public URMGroupBehaviourDictionary GroupMembershipActions
		{
			get
			{
		    	object objectValue;
		        // The first read creates an empty dictionary, stores it and subscribes to it. It
		        // raises no change events and opens no transaction.
		        if (this.m_objects.TryGetValue( GroupMembershipActionsSchemaName, out objectValue))
		        {
		            return ( URMGroupBehaviourDictionary) objectValue;
		        }
		        
		        // Shown in URMGroupBehaviourDictionary, this builds a map keyed by DisplayName
		        // with InvariantCultureIgnoreCase comparison, so "Admins" and "admins" are the
		        // same key.
		        URMGroupBehaviourDictionary result = global::Brisafen.AM.URMGroupBehaviourDictionary.ManufactureInstance();
                if( result != null)
                {
					this.m_objects[ GroupMembershipActionsSchemaName] = result;
                    this.SubscribeToChildObject( GroupMembershipActionsSchemaName, result);
                }
				return result;
			}
			set
			{
				// A dictionary that reports IsOwned is rejected before any event fires. Null is
				// allowed and clears the property.
				if ((value != null) && value.IsOwned)
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				
				object oldValue;
				bool isDefaultValue = false;
				// oldValue stays null when no dictionary has been created or assigned yet.
				this.m_objects.TryGetValue( GroupMembershipActionsSchemaName, out oldValue);
				// For this object property, the default flag comes from IsObjectNull rather than
				// from a schema lookup.
				isDefaultValue = this.IsObjectNull( GroupMembershipActionsSchemaName);
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, GroupMembershipActionsSchemaName, true, value, oldValue, isDefaultValue);
				this.OnChanging( this, eventArgs);
				// The old child is unsubscribed before it is replaced, so its changes stop
				// reaching this policy.
				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject( GroupMembershipActionsSchemaName);
				}
				// Assigning null first writes null and then removes the entry. The next read then
				// finds nothing and creates a fresh empty dictionary, so the getter does not
				// return null afterwards.
				this.m_objects[ GroupMembershipActionsSchemaName] = value;
				if (value == null)
				{
				    this.m_objects.Remove( GroupMembershipActionsSchemaName);
				}
				if (value != null)
				{
					// The new child is subscribed before the transaction begins, so it is attached
					// even if a listener later throws.
					this.SubscribeToChildObject( GroupMembershipActionsSchemaName, value);
				}
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					// Listeners see Set even when the new value is null.
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( GroupMembershipActionsSchemaName); // Notify all external parties that might be interested in changes to this object.

    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            theTransactionManager.Undo();
    			        }
    			    }
    			    else if (theTransactionManager != null)
    			    {
    			        theTransactionManager.Rollback();
    			    }
    			    throw theException;
    			}
			}
		}

 		public const string PrivilegeActionsSchemaName = "PrivilegeActions";
		/// <summary>
		/// PrivilegeActions
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public URMPrivilegeDictionary PrivilegeActions
		{
			get
			{
		    	object objectValue;
		        // Follows the same lazy pattern as GroupMembershipActions, so the first read has
		        // the side effect of creating and subscribing a child.
		        if (this.m_objects.TryGetValue( PrivilegeActionsSchemaName, out objectValue))
		        {
		            return ( URMPrivilegeDictionary) objectValue;
		        }
		        
		        // Creation is delegated to URMPrivilegeDictionary's own factory, so any subclass
		        // registered on that type is honoured here.
		        URMPrivilegeDictionary result = global::Brisafen.AM.URMPrivilegeDictionary.ManufactureInstance();
                if( result != null)
                {
					this.m_objects[ PrivilegeActionsSchemaName] = result;
                    this.SubscribeToChildObject( PrivilegeActionsSchemaName, result);
                }
				return result;
			}
			set
			{
				// Applies the same ownership rule as GroupMembershipActions: an owned dictionary
				// is refused and null is accepted.
				if ((value != null) && value.IsOwned)
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				
				object oldValue;
				bool isDefaultValue = false;
				this.m_objects.TryGetValue( PrivilegeActionsSchemaName, out oldValue);
				// isDefaultValue reflects whether the slot was empty before this assignment, as
				// reported by IsObjectNull.
				isDefaultValue = this.IsObjectNull( PrivilegeActionsSchemaName);
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, PrivilegeActionsSchemaName, true, value, oldValue, isDefaultValue);
				this.OnChanging( this, eventArgs);
				if (oldValue != null)
				{
					// Unsubscribing happens only when an old dictionary was actually stored.
					this.UnsubscribeFromChildObject( PrivilegeActionsSchemaName);
				}
				// As with the other dictionary, null is written and then removed, so a later read
				// recreates an empty dictionary.
				this.m_objects[ PrivilegeActionsSchemaName] = value;
				if (value == null)
				{
				    this.m_objects.Remove( PrivilegeActionsSchemaName);
				}
				if (value != null)
				{
					this.SubscribeToChildObject( PrivilegeActionsSchemaName, value);
				}
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					// Events fire after the swap, so OnChanged listeners read the new dictionary
					// through the getter.
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( PrivilegeActionsSchemaName); // Notify all external parties that might be interested in changes to this object.

    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            theTransactionManager.Undo();
    			        }
    			    }
    			    else if (theTransactionManager != null)
    			    {
    			        theTransactionManager.Rollback();
    			    }
    			    throw theException;
    			}
			}
		}
		// ====================================================================================================
		// Static Aom Object
		// ====================================================================================================
		public override string ToString()
		{
			// Returns the base class's Xml text rather than Name, so string formatting or logging
			// a policy yields its Xml form.
			return this.Xml;
		}
	}
}
#pragma warning restore CS1591
