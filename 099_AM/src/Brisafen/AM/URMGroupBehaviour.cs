#pragma warning disable CS1591
namespace Brisafen.AM
{
	/// <summary>
	/// A group membership action applied to a group identified by its SID.
	/// </summary>
	[global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName="AM.URMGroupBehaviour")]
	public class URMGroupBehaviour : global::ValroTro.Aom.Generic.AomObject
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
		public static string AomStaticSchemaClassName = "AM.URMGroupBehaviour";

		/// <summary>
		/// Protected so that instances come from ManufactureInstance, which can swap in a
		/// registered subclass and always calls Reset before handing the object out.
		/// </summary>
		protected URMGroupBehaviour()
		{
		}
 		/// <summary>
 		/// Builds a new group membership action. When both SubClassAssembly and a non-empty
 		/// SubClassName are set, the subclass's own static ManufactureInstance is invoked by
 		/// reflection with no arguments. Otherwise this class is created directly.
 		/// </summary>
 		public static URMGroupBehaviour ManufactureInstance()
		{
			URMGroupBehaviour theInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
			    // GetType returns null for a name the assembly does not contain, so InvokeMember
			    // on the next line would then throw rather than fall back to this class.
			    global::System.Type subclassType = SubClassAssembly.GetType( SubClassName);
			    // The cast uses "as", so a subclass whose ManufactureInstance returns something
			    // that is not a URMGroupBehaviour yields null here and is reported by the check
			    // below.
			    theInstance = subclassType.InvokeMember( "ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as URMGroupBehaviour;
			}
			else
			{
			    theInstance = new URMGroupBehaviour();
			}
			// Covers both a failed reflective creation and a subclass factory that returned null.
			if (theInstance == null)
			{
			    throw new global::ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMGroupBehaviour");
			}
			// Reset runs on every path, including the subclass path, so the caller always receives
			// an object in its initial state.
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
				return "AM.URMGroupBehaviour";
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
				return global::Brisafen.AMSchema.Definition;
			}
		}
		#endregion

		// ====================================================================================================
		// Static Aom Attributes
		// ====================================================================================================
 		public const string DisplayNameSchemaName = "DisplayName";
		/// <summary>
		/// Display Name
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public string DisplayName
		{
			// Read order is the stored value first, then the schema default, then an exception. A
			// property that was never set therefore reads as the schema default, not as null.
			get
			{
		    	object attributeValue;
		        if (this.m_attributes.TryGetValue( DisplayNameSchemaName, out attributeValue
		            ))
		        {
		            // Convert.ToString turns a stored null into an empty string, so this getter
		            // never returns null for a stored entry.
		            return global::System.Convert.ToString(attributeValue);
		        }
		        global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
		        if (global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMGroupBehaviour.DisplayName", out theAttribute))
		        {
		            return global::System.Convert.ToString(theAttribute.Default);
		        }
		        // Reached only when there is no stored value and the static schema has no entry
		        // named "AM.URMGroupBehaviour.DisplayName". The key string must match the schema
		        // exactly.
		        throw new global::System.ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.DisplayName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
				// isDefaultValue tells listeners whether the old value came from the schema
				// default rather than from a value that had been set.
				bool isDefaultValue = false;
    			object oldValue;
    			if ( !this.m_attributes.TryGetValue( DisplayNameSchemaName, out oldValue) )
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
        			if ( global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMGroupBehaviour.DisplayName", out theAttribute) )
        			{
        			    oldValue = global::System.Convert.ToString(theAttribute.Default);
        			    isDefaultValue = true;
        			}
    			}
				// The true argument together with OnChanging marks this as the pre-change
				// notification. Listeners see both the new value and the old value before the
				// store is updated.
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, DisplayNameSchemaName, true, value, oldValue, isDefaultValue); // Pre change
				// A listener that throws here aborts the set before the value is stored and before
				// any transaction is opened.
				this.OnChanging( this, eventArgs);
    			// The value is stored before the transaction begins, so listeners called by
    			// OnChanged read the new value through this getter.
    			this.m_attributes[ DisplayNameSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					// The same args object is reused, retyped from the pre-change notice to a Set
					// action for the post-change listeners.
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( DisplayNameSchemaName); // Notify all external parties that might be interested in changes to this object.

    				// The commit happens only after both the internal and the external
    				// notifications have completed without throwing.
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    // A business rule violation raised by a listener is undone through the
    			    // transaction manager. Any other exception is rolled back instead. Either way
    			    // the exception is rethrown to the caller.
    			    if (theException is global::ValroTro.Aom.AomBusinessRuleViolationException)
    			    {
    			        if (theTransactionManager != null)
    			        {
    			            // With no transaction manager, neither Undo nor Rollback runs, so the
    			            // stored value stays set even though the exception still propagates.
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

 		/// <summary>
 		/// SID follows the same rules as DisplayName: stored value, then schema default, then an
 		/// exception, with notification and a transaction around each set.
 		/// </summary>
 		public const string SIDSchemaName = "SID";
		/// <summary>
		/// Security identifier
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public string SID
		{
			get
			{
		    	object attributeValue;
		        if (this.m_attributes.TryGetValue( SIDSchemaName, out attributeValue
		            ))
		        {
		            return global::System.Convert.ToString(attributeValue);
		        }
		        global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
		        // The schema key "AM.URMGroupBehaviour.SID" must match the static schema entry
		        // exactly, or reading an unset SID throws.
		        if (global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMGroupBehaviour.SID", out theAttribute))
		        {
		            return global::System.Convert.ToString(theAttribute.Default);
		        }
		        throw new global::System.ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.SID' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
				bool isDefaultValue = false;
    			object oldValue;
    			if ( !this.m_attributes.TryGetValue( SIDSchemaName, out oldValue) )
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomAttribute theAttribute;
        			if ( global::Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.URMGroupBehaviour.SID", out theAttribute) )
        			{
        			    oldValue = global::System.Convert.ToString(theAttribute.Default);
        			    isDefaultValue = true;
        			}
    			}
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, SIDSchemaName, true, value, oldValue, isDefaultValue); // Pre change
				this.OnChanging( this, eventArgs);
    			// Stored before the transaction opens, so listeners observe the new SID.
    			this.m_attributes[ SIDSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( SIDSchemaName); // Notify all external parties that might be interested in changes to this object.

    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    // Business rule violations are undone and other failures are rolled back. The
    			    // exception is rethrown in both cases.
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
 		public const string ActionSchemaName = "Action";
		/// <summary>
		/// Action to be performed for affected group.
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type = "Integer")]
		public URMGroupAction Action
		{
			get
			{
    			object enumValue;
    			
    			// Enums live in m_enums, separate from the string attributes. The stored value is
    			// round-tripped through its string form via Enum.Parse, which accepts either a
    			// member name or a numeric string.
    			if (this.m_enums.TryGetValue( ActionSchemaName, out enumValue))
    			{
    			    return (URMGroupAction) global::System.Enum.Parse( typeof (URMGroupAction), enumValue.ToString());
    			}
    			global::ValroTro.Aom.Schema.Structures.AomEnum theEnum;
    			if (global::Brisafen.AMSchema.Definition.Static.Enums.TryGetValue( "AM.URMGroupBehaviour.Action", out theEnum))
    			{
    			    // With nothing stored, the schema enum's Value supplies the default. It must
    			    // parse as a URMGroupAction, or Enum.Parse throws.
    			    return (URMGroupAction) global::System.Enum.Parse( typeof( URMGroupAction), theEnum.Value.ToString());
    			}
    			throw new global::System.ApplicationException("ERROR: The enum 'AM.URMGroupBehaviour.Action' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");;
			}
			set
			{
			    // Validation happens before any event or store, so an invalid value leaves the
			    // object and the listeners untouched.
			    if ( !URMGroupActionHelpers.IsValid( value))
			    {
			    	throw new global::System.ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + URMGroupActionHelpers.AllowedValues);
			    }
				bool isDefaultValue = false;
    			object oldValue;
    			if ( !this.m_enums.TryGetValue( ActionSchemaName, out oldValue))
    			{
    			    global::ValroTro.Aom.Schema.Structures.AomEnum theEnum;
        			if ( global::Brisafen.AMSchema.Definition.Static.Enums.TryGetValue( "AM.URMGroupBehaviour.Action", out theEnum))
        			{
        			    isDefaultValue = true;
        			    // The default old value is parsed into the enum type, while a previously
        			    // stored old value is passed as it was stored.
        			    oldValue = (URMGroupAction) global::System.Enum.Parse( typeof( URMGroupAction), theEnum.Value.ToString());;
        			}
    			}
				global::ValroTro.Aom.Events.PropertyArgs eventArgs = new global::ValroTro.Aom.Events.PropertyArgs( this, ActionSchemaName, true, value, oldValue, isDefaultValue);
				this.OnChanging( this, eventArgs);
	    		// The enum value is stored before the transaction begins, matching the attribute
	    		// setters.
	    		this.m_enums[ ActionSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
    			try
    			{
    				if (theTransactionManager != null) 
    				{
    				    theTransactionManager.BeginTransaction();
    				}
					eventArgs.Type = ( global::ValroTro.Aom.Events.Action) global::ValroTro.Aom.Events.Action.Set;
					this.OnChanged( this, eventArgs); // Invoke any internal listeners to this object.
					this.OnPropertyChanged( ActionSchemaName); // Notify all external parties that might be interested in changes to this object.
	    			
    				if (theTransactionManager != null)
    				{
    				    theTransactionManager.Commit();
    				}
    			}
    			catch(global::System.Exception theException)
    			{
    			    // The failure handling is the same as for the attribute setters: business rule
    			    // violations are undone, other exceptions are rolled back, and the exception
    			    // is rethrown.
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
			// ToString returns the object's XML form, so logging or debugging output shows the
			// full serialized state.
			return this.Xml;
		}
	}
}
#pragma warning restore CS1591
