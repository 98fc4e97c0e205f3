using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
#region NetworkConnection

/// <summary>Defines the <see cref="NetworkConnection" /> class
///   The data relating to any network connection rule.
/// </summary>
[Serializable]
[AomXmlClass( FullyQualifiedName="AM.NetworkConnection" )]
public class NetworkConnection : RuleItem
{
    #region Public Initialisation
    /// <summary>The assembly in which the subclass of <see cref="NetworkConnection" /> resides (if specified).</summary>
    public static Assembly    SubClassAssembly = null;
    /// <summary>The name of the subclass of <see cref="NetworkConnection" /> (if specified).</summary>
    public static string      SubClassName = null;

    /// <summary>The name of the Address attribute as used by the schema.</summary>
    public const string AddressSchemaName = "Address";
    /// <summary>The name of the Resource attribute as used by the schema.</summary>
    public const string ResourceSchemaName = "Resource";
    /// <summary>The name of the Port attribute as used by the schema.</summary>
    public const string PortSchemaName = "Port";
    /// <summary>The name of the UseWildcards attribute as used by the schema.</summary>
    public const string UseWildcardsSchemaName = "UseWildcards";
    /// <summary>The name of the Recursive attribute as used by the schema.</summary>
    public const string RecursiveSchemaName = "Recursive";
    /// <summary>The name of the AddressType attribute as used by the schema.</summary>
    public const string AddressTypeSchemaName = "AddressType";
    /// <summary>'Safe-For-Initialising' instances of this class.<p>
    /// All objects manufactured in this way should be deleted when no longer used with the Delete method.
    /// </summary>

    // Remember to create your object in an try..finally block and delete it there.
    protected NetworkConnection()
    {
	} // End Constructor
   
    /// <summary>
    /// Manufactures a new instance of this type.<br />
    /// <br />
    /// NOTE:  There should only ever be a single representation of any object instance.<br />
    /// If you use the same instance elsewhere DO NOT call Delete on this instance.<p>
    /// All objects manufactured in this way should be deleted when no longer used with the Delete method.
    /// </summary>
    /// <returns>The instance created.</returns>
    public static NetworkConnection ManufactureInstance()
    {
        // A subclass is only used when both the assembly and a non-empty name are set; otherwise
        // the base type is built directly.
        NetworkConnection theInstance = null;
        if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
        {
           // GetType returns null for an unknown name, so a wrong SubClassName makes the next call
           // throw a NullReferenceException rather than fall back.
           Type subClassObject = SubClassAssembly.GetType( SubClassName );

            // The subclass must expose a static ManufactureInstance taking no arguments; the "as"
            // cast turns a result of any other type into null, which is caught below.
            theInstance = subClassObject.InvokeMember( "ManufactureInstance",
                                                         BindingFlags.InvokeMethod,
                                                         /* (Binder) */ null,
                                                         /* (target) */ null,
                                                         /* (args[]) */ null ) as NetworkConnection;
        }
        else
        {
            theInstance = new NetworkConnection();
        }

        // Guards against a subclass factory that returned null or an object that is not a
        // NetworkConnection.
        if( theInstance == null )
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnection");
        }

        // Reset is applied to every instance, including those a subclass factory already built, so
        // callers always get a freshly reset object.
        theInstance.Reset();

        return theInstance;
    } // End ManufactureInstance (static)
    #endregion

    #region Public Attributes
    /// <summary>
    /// Gets the class name in the schema which relates to this object.
    /// </summary>
    [CategoryAttribute("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
        get { return "AM.NetworkConnection"; }
    }

    /// <summary>
    /// Gets the schema definition of this object.
    /// </summary>
    [CategoryAttribute("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
        get { return AMSchema.Definition; }
    }

    /// <summary>The name of a Address attribute.<p>
    /// Instance definition:
    /// The address of the resource to be protected. The address can be a HostAddress, IPAddress or an UNCPath.Attribute type of BranchType:
    /// RuleGroup
    /// Attribute transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>A Address attribute.</returns>
    [AomXmlAttribute()]
    public string Address
    {
        get 
        { 
            object theValue;

            // See if we are storing an attribute for this.
            // We may not be if it has never been assigned or has been changed back to it's default.
            if( m_attributes.TryGetValue( AddressSchemaName, out theValue ) )
            {
                // A stored null converts to an empty string here, so a property set to null reads
                // back as empty rather than falling through to the schema default.
                return Convert.ToString(theValue);
            }

            // If we get this far then we are not store an entry for this attribute, the value is therefore the same as the default.

            AomAttribute theAttribute;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Address", out theAttribute ) )
            {
                return Convert.ToString(theAttribute.Default);
            }

            // Reached only when neither a stored value nor a schema default exists; the getter
            // never returns a value in that case.
            throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            // Stays false when a stored value was found, and also when no schema default exists,
            // in which case the old value passed on is null.
            bool allFromDefaults = false;

            // Check to see if an entry exists for this attribute - may not if is has never been assigned or has been changed back to it's default.
            if( !m_attributes.TryGetValue(AddressSchemaName, out theOldValue) )
            {
                AomAttribute theAttribute;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Address", out theAttribute ) )
                {
                    theOldValue = Convert.ToString(theAttribute.Default);
                    allFromDefaults = true;
                }
            }

            // The args carry both the new and the previous value so listeners and the undo
            // mechanism can restore the earlier state.
            PropertyArgs args = new PropertyArgs(this, AddressSchemaName, true, value, theOldValue, allFromDefaults);

            // OnChanging runs before the value is stored and outside the try block, so an
            // exception here leaves the attribute untouched and starts no transaction.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_attributes[AddressSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is already stored before this block; a failure below relies on Undo or
            // Rollback to put the old value back.
            try
            {
                // Without a transaction manager the change is kept but cannot be reverted if
                // OnChanged throws.
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                // OnChanged fires inside the transaction so business-rule handlers can veto the
                // change.
                OnChanged(this, args);
                OnPropertyChanged(AddressSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // A business-rule violation is undone, while any other failure is rolled back;
                // both paths rethrow afterwards.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null )
                    {
                        trans.Rollback();
                    }
                }

                // "throw e" resets the stack trace to this line, so the original throw site of a
                // handler's exception is not kept.
                throw e;
            }
        }
    }

    /// <summary>The name of a Resource attribute.<p>
    /// Instance definition:
    /// The resource to which this process or file network connection refers to.&#10; This can contain system variables in the form &quot;%ENVVARNAME%&quot; before the resource name.Attribute type of BranchType:
    /// RuleGroup
    /// Attribute transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>A Resource attribute.</returns>
    [AomXmlAttribute()]
    public string Resource
    {
        get 
        { 
            object theValue;

            // See if we are storing an attribute for this.
            // We may not be if it has never been assigned or has been changed back to it's default.
            if( m_attributes.TryGetValue( ResourceSchemaName, out theValue ) )
            {
                // As with Address, a stored null reads back as an empty string.
                return Convert.ToString(theValue);
            }

            // If we get this far then we are not store an entry for this attribute, the value is therefore the same as the default.

            AomAttribute theAttribute;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Resource", out theAttribute ) )
            {
                return Convert.ToString(theAttribute.Default);
            }

            // Reached only when no stored value and no schema default exist.
            throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            bool allFromDefaults = false;

            // Check to see if an entry exists for this attribute - may not if is has never been assigned or has been changed back to it's default.
            if( !m_attributes.TryGetValue(ResourceSchemaName, out theOldValue) )
            {
                AomAttribute theAttribute;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Resource", out theAttribute ) )
                {
                    theOldValue = Convert.ToString(theAttribute.Default);
                    allFromDefaults = true;
                }
            }

            // Old value comes from the store, or from the schema default with allFromDefaults set,
            // or is null when neither exists.
            PropertyArgs args = new PropertyArgs(this, ResourceSchemaName, true, value, theOldValue, allFromDefaults);

            // Runs before the store and outside the try, so a failure here changes nothing.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_attributes[ResourceSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is stored before this block; Undo or Rollback below restores it on
            // failure.
            try
            {
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                OnChanged(this, args);
                OnPropertyChanged(ResourceSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // Business-rule violations are undone; every other exception is rolled back, then
                // rethrown.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null )
                    {
                        trans.Rollback();
                    }
                }

                throw e;
            }
        }
    }

    /// <summary>The name of a Port attribute.<p>
    /// Instance definition:
    /// The server port to connect to or wildcard for any port.Attribute type of BranchType:
    /// RuleGroup
    /// Attribute transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>A Port attribute.</returns>
    [AomXmlAttribute()]
    public string Port
    {
        get 
        { 
            object theValue;

            // See if we are storing an attribute for this.
            // We may not be if it has never been assigned or has been changed back to it's default.
            if( m_attributes.TryGetValue( PortSchemaName, out theValue ) )
            {
                // Port is held as a string, so a wildcard as well as a number can be stored; a
                // stored null reads back as empty.
                return Convert.ToString(theValue);
            }

            // If we get this far then we are not store an entry for this attribute, the value is therefore the same as the default.

            AomAttribute theAttribute;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Port", out theAttribute ) )
            {
                return Convert.ToString(theAttribute.Default);
            }

            // Reached only when no stored value and no schema default exist.
            throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            bool allFromDefaults = false;

            // Check to see if an entry exists for this attribute - may not if is has never been assigned or has been changed back to it's default.
            if( !m_attributes.TryGetValue(PortSchemaName, out theOldValue) )
            {
                AomAttribute theAttribute;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Port", out theAttribute ) )
                {
                    theOldValue = Convert.ToString(theAttribute.Default);
                    allFromDefaults = true;
                }
            }

            // Old value is the stored one, the schema default with allFromDefaults set, or null.
            PropertyArgs args = new PropertyArgs(this, PortSchemaName, true, value, theOldValue, allFromDefaults);

            // Runs before the store and outside the try, so a failure here changes nothing.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_attributes[PortSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is stored before this block; Undo or Rollback below restores it on
            // failure.
            try
            {
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                OnChanged(this, args);
                OnPropertyChanged(PortSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // Business-rule violations are undone; every other exception is rolled back, then
                // rethrown.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null )
                    {
                        trans.Rollback();
                    }
                }

                throw e;
            }
        }
    }

    /// <summary>The name of a UseWildcards attribute.<p>
    /// Instance definition:
    /// A boolean indicating if the address is either a file or folder resource that can contain wildcard characters within the address. eg "c:\users\*".Attribute type of BranchType:
    /// RuleGroup
    /// Attribute transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>A UseWildcards attribute.</returns>
    [AomXmlAttribute()]
    public bool UseWildcards
    {
        get 
        { 
            object theValue;

            // See if we are storing an attribute for this.
            // We may not be if it has never been assigned or has been changed back to it's default.
            if( m_attributes.TryGetValue( UseWildcardsSchemaName, out theValue ) )
            {
                // Convert.ToBoolean accepts a bool, a number or "True"/"False" text; other text
                // throws a FormatException here.
                return Convert.ToBoolean(theValue);
            }

            // If we get this far then we are not store an entry for this attribute, the value is therefore the same as the default.

            AomAttribute theAttribute;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.UseWildcards", out theAttribute ) )
            {
                return Convert.ToBoolean(theAttribute.Default);
            }

            // Reached only when no stored value and no schema default exist.
            throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            bool allFromDefaults = false;

            // Check to see if an entry exists for this attribute - may not if is has never been assigned or has been changed back to it's default.
            if( !m_attributes.TryGetValue(UseWildcardsSchemaName, out theOldValue) )
            {
                AomAttribute theAttribute;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.UseWildcards", out theAttribute ) )
                {
                    // The default is converted to bool so the old value has the same type as the
                    // new one in the change args.
                    theOldValue = Convert.ToBoolean(theAttribute.Default);
                    allFromDefaults = true;
                }
            }

            PropertyArgs args = new PropertyArgs(this, UseWildcardsSchemaName, true, value, theOldValue, allFromDefaults);

            // Runs before the store and outside the try, so a failure here changes nothing.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_attributes[UseWildcardsSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is stored before this block; Undo or Rollback below restores it on
            // failure.
            try
            {
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                OnChanged(this, args);
                OnPropertyChanged(UseWildcardsSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // Business-rule violations are undone; every other exception is rolled back, then
                // rethrown.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null )
                    {
                        trans.Rollback();
                    }
                }

                throw e;
            }
        }
    }

    /// <summary>The name of a Recursive attribute.<p>
    /// Instance definition:
    /// A boolean indicating if all the sub folders of a folder resource should be included.Attribute type of BranchType:
    /// RuleGroup
    /// Attribute transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>A Recursive attribute.</returns>
    [AomXmlAttribute()]
    public bool Recursive
    {
        get 
        { 
            object theValue;

            // See if we are storing an attribute for this.
            // We may not be if it has never been assigned or has been changed back to it's default.
            if( m_attributes.TryGetValue( RecursiveSchemaName, out theValue ) )
            {
                // Same conversion rules as UseWildcards: text other than "True"/"False" throws a
                // FormatException.
                return Convert.ToBoolean(theValue);
            }

            // If we get this far then we are not store an entry for this attribute, the value is therefore the same as the default.

            AomAttribute theAttribute;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Recursive", out theAttribute ) )
            {
                return Convert.ToBoolean(theAttribute.Default);
            }

            // Reached only when no stored value and no schema default exist.
            throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            bool allFromDefaults = false;

            // Check to see if an entry exists for this attribute - may not if is has never been assigned or has been changed back to it's default.
            if( !m_attributes.TryGetValue(RecursiveSchemaName, out theOldValue) )
            {
                AomAttribute theAttribute;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.NetworkConnection.Recursive", out theAttribute ) )
                {
                    // Converted to bool so the old and new values in the change args share a type.
                    theOldValue = Convert.ToBoolean(theAttribute.Default);
                    allFromDefaults = true;
                }
            }

            PropertyArgs args = new PropertyArgs(this, RecursiveSchemaName, true, value, theOldValue, allFromDefaults);

            // Runs before the store and outside the try, so a failure here changes nothing.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_attributes[RecursiveSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is stored before this block; Undo or Rollback below restores it on
            // failure.
            try
            {
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                OnChanged(this, args);
                OnPropertyChanged(RecursiveSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // Business-rule violations are undone; every other exception is rolled back, then
                // rethrown.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null )
                    {
                        trans.Rollback();
                    }
                }

                throw e;
            }
        }
    }

    /// <summary>The name of a AddressType enum.<p>
    /// The type of address the property represents.<p>
    /// Instance definition:
    /// The type of address being supplied with this rule.Enum type of BranchType:
    /// RuleGroup
    /// Enum transaction type of:
    /// RetriableCommitted
    ///  </summary>
    /// <returns>The AddressType of this instance.</returns>
    [AomXmlEnumAttribute( Type="Integer" )]
    public NetworkConnectionType AddressType
    {
        get 
        { 
            object theValue;

            // See if we are storing an enum for this. We may not be if it has not been assigned yet.
            if( m_enums.TryGetValue( "AddressType", out theValue ) )
            {
                // The stored value may be the enum itself or its text or number; parsing its
                // string form handles each, e.g. "UNCPath" or "2" both give UNCPath.
                return (NetworkConnectionType) Enum.Parse( typeof(NetworkConnectionType), theValue.ToString() );
            }

            // If we get this far then we are not store an entry for this enum, the value is therefore the same as the default.
            AomEnum schemaEnum;

            // Get the default value from the schema definition.
            if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.NetworkConnection.AddressType", out schemaEnum ) )
            {
                // The schema default goes through the same parse, so it must name or number a
                // defined member.
                return (NetworkConnectionType) Enum.Parse( typeof(NetworkConnectionType), schemaEnum.Value.ToString() );
            }

            throw new System.ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set 
        {
            // Validation comes first, so an out-of-range value throws before any event fires or
            // state changes.
            if( !NetworkConnectionTypeHelpers.IsValid( value ) )
            {
                throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: "+NetworkConnectionTypeHelpers.AllowedValues);
            }

            // Remember the old value in case something goes wrong and we need to rollback/undo.
            object theOldValue;

            bool allFromDefaults = false;

            // Check to see if an entry exists for this enum - may not if is has never been assigned.
            if( !m_enums.TryGetValue("AddressType", out theOldValue) )
            {
                AomEnum schemaEnum;

                // Get the default value from the schema definition.
                if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.NetworkConnection.AddressType", out schemaEnum ) )
                {
                    allFromDefaults = true;
                    // The old value is stored as the enum type, matching the type of the new value
                    // in the change args.
                    theOldValue = (NetworkConnectionType) Enum.Parse( typeof(NetworkConnectionType), schemaEnum.Value.ToString() );
                }
            }

            PropertyArgs args = new PropertyArgs(this, AddressTypeSchemaName, true, value, theOldValue, allFromDefaults);

            // Runs before the store and outside the try, so a failure here changes nothing.
            OnChanging(this, args);

            // Store the attribute for future reference.
            m_enums[AddressTypeSchemaName] = value;

            // Is there a transaction in progess?
            Manager trans = TransactionManager;

            // The value is stored before this block; Undo or Rollback below restores it on
            // failure.
            try
            {
                if( trans != null)
                {
                    trans.BeginTransaction();
                }

                // This is now an update rather than an insert as the attribute has changed.
                args.Type = Action.Update;

                OnChanged(this, args);
                OnPropertyChanged(AddressTypeSchemaName);

                if( trans != null)
                {
                    trans.Commit();
                }
            }
            catch(Exception e)
            {
                // Business-rule violations are undone; every other exception is rolled back, then
                // rethrown.
                if( e is AomBusinessRuleViolationException )
                {
                    if( trans != null)
                    {
                        trans.Undo();
                    }
                }
                else
                {
                    if( trans != null)
                    {
                        trans.Rollback();
                    }
                }

                throw e;
            }
        }
    }

    #endregion Public Attributes
    #region Public Methods

    /// <summary>Returns a string of XML representing this object and its descendants or a diagnostic string if there is no summary.</summary>
    /// <returns>An XML summary or a diagnostic string.</returns>
    public override string ToString()
    {
        // Returns the Xml property, so ToString costs as much as serialising the object.
        return Xml;
    }
    #endregion
    #region Public Representation of Underlying Schema definition
    /// <summary>
    /// The definition of the class in the XML schema.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.NetworkConnection";
    #endregion
} // End Class NetworkConnection

#endregion // End Class NetworkConnection

}
