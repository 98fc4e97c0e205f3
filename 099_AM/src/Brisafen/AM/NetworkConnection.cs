using System;
using System.Collections.Generic;

//Import schema class namespaces - used for class cohersion
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
    /// <summary>
    /// Implements the class <c>NetworkConnection</c> as defined in the <c>AM</c> layer or package.
    /// </summary>
    /// <seealso cref="RuleItem">RuleItem</seealso>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.NetworkConnection")]
    public class NetworkConnection : RuleItem
    {
        /// <summary>Defines which assembly should be used when ManufactureInstance is called (normaly null/empty to indicate the current assembly should be used)</summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>Defines the name of the class that should be manufactured if ManufactureInstance is called. Normally null/empty to indicate that the current class should be ued.</summary>
        /// <seealso cref="ManufactureInstance()">ManufactureInstance()</seealso>
        public static System.String SubClassName;
        /// <summary>Returns the static schema class name. </summary>
        public static System.String AomStaticSchemaClassName = "AM.NetworkConnection";
        /// <summary>String constant that represents the name of the attribute <c>Address</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String AddressSchemaName = "Address";
        /// <summary>String constant that represents the name of the attribute <c>Resource</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String ResourceSchemaName = "Resource";
        /// <summary>String constant that represents the name of the attribute <c>Port</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String PortSchemaName = "Port";
        /// <summary>String constant that represents the name of the attribute <c>UseWildcards</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String UseWildcardsSchemaName = "UseWildcards";
        /// <summary>String constant that represents the name of the attribute <c>Recursive</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String RecursiveSchemaName = "Recursive";
        /// <summary>String constant that represents the name of the attribute <c>AddressType</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String AddressTypeSchemaName = "AddressType";

        /// <summary>
        /// Initializes a new instance of the <c>NetworkConnection</c> class.
        /// </summary>
        protected NetworkConnection()
        {
            return;
        }

        /// <summary>
        /// Static method used to manufacture instances of sub-classes. Used by static code in the parent to instantiate sub-class instances when the developer is adding sub-classes onto an extisting schema which has linkages specified. 
        /// By default, it will look for a class namespace and class name that defines which manufacturing method to call. (parent and child classes can override this)
        /// </summary>
        /// <returns>Returns an instance of a <c>NetworkConnection</c> class on the client.</returns>		
        public static NetworkConnection ManufactureInstance()
        {
            // Returns null only when the sub-class factory is used and hands back something that
            // is not a NetworkConnection; the null check below turns that into an exception.
            NetworkConnection theInstance = null;
            // The sub-class route is taken only when both the assembly and a non-empty class name
            // are set; either one alone falls back to the plain constructor.
            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                System.Type cType = SubClassAssembly.GetType(SubClassName);
                // Calls the static ManufactureInstance of the named type with no arguments. The
                // "as" cast gives null when that type returns something that is not a
                // NetworkConnection.
                theInstance = cType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as NetworkConnection;

                if (theInstance == null)
                {
                }
            }
            else
            {
                theInstance = new NetworkConnection();
            }

            // One check covers both routes, so callers never get null back: they get an instance
            // or an AomApplicationException.
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnection");
            }

            // Reset runs on every instance, including sub-class ones, so each returned object
            // starts from the same baseline whichever factory built it.
            theInstance.Reset();
            return theInstance;
        }

        /// <summary>
        /// Returns the name of the type of schema used by the class 'NetworkConnection'.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.NetworkConnection"; }
        }

        /// <summary>
        /// Returns the <c>Definition</c> object that defines the schema structure.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        ///	<summary>
        /// This atttribute is defined as <c>Address</c> 
        /// The purpose of this definition is defined as <c>Address</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.String Address
        {
            get
            {
                object attributeValue;
                // A key that is missing from m_attributes means the value was never set, so the
                // schema default is returned instead. Once the key is set, even a stored null wins
                // over the default.
                if(m_attributes.TryGetValue(AddressSchemaName, out attributeValue))
                {
                    return System.Convert.ToString(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    // The schema lookup uses the qualified name "AM.NetworkConnection.Address",
                    // not the short AddressSchemaName. Both names must match the schema.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out staticAttribute))
                    {
                        return System.Convert.ToString(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                // The original value is worked out before the write so that change events can
                // report what was there. isDefault tells listeners that the old value came from
                // the schema, not from a stored entry.
                if (!m_attributes.TryGetValue(AddressSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out staticAttribute))
                    {
                        originalValue = System.Convert.ToString(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, AddressSchemaName, newAttribValue, value, originalValue, isDefault);
                // OnChanging fires before the store is written, so a handler can throw and leave
                // m_attributes untouched.
                OnChanging(this, eventArgs);
				// The write happens before the transaction begins. If a handler throws after this
				// point, only Undo or Rollback can restore the old value; the catch block does not
				// write it back itself.
				m_attributes[AddressSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    // The same args object is reused, so Changing and Changed listeners see the
                    // same old and new values; only Type differs.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(AddressSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // A business-rule violation is undone, while any other failure is rolled back.
                    // Both paths then rethrow, so the caller still sees the exception.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // "throw ex" resets the stack trace to this line.
                    throw ex;
                }
            }
        }

        ///	<summary>
        /// This atttribute is defined as <c>Resource</c> 
        /// The purpose of this definition is defined as <c>Resource</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.String Resource
        {
            get
            {
                object attributeValue;
                if(m_attributes.TryGetValue(ResourceSchemaName, out attributeValue))
                {
                    return System.Convert.ToString(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out staticAttribute))
                    {
                        return System.Convert.ToString(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                // Same pattern as Address: a missing key means the schema default stands as the
                // original value for the event.
                if (!m_attributes.TryGetValue(ResourceSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out staticAttribute))
                    {
                        originalValue = System.Convert.ToString(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, ResourceSchemaName, newAttribValue, value, originalValue, isDefault);
                OnChanging(this, eventArgs);
				// The stored value is set before the transaction begins. A failing Changed handler
				// depends on Undo or Rollback to restore it.
				m_attributes[ResourceSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ResourceSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Business-rule failures are undone and other failures rolled back. In both
                    // cases the exception is rethrown.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        ///	<summary>
        /// This atttribute is defined as <c>Port</c> 
        /// The purpose of this definition is defined as <c>Port</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.String Port
        {
            get
            {
                object attributeValue;
                if(m_attributes.TryGetValue(PortSchemaName, out attributeValue))
                {
                    return System.Convert.ToString(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out staticAttribute))
                    {
                        return System.Convert.ToString(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                // Same pattern: the original value comes from the store, or else from the schema
                // default with isDefault set.
                if (!m_attributes.TryGetValue(PortSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out staticAttribute))
                    {
                        originalValue = System.Convert.ToString(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, PortSchemaName, newAttribValue, value, originalValue, isDefault);
                OnChanging(this, eventArgs);
				// Port is kept as a string. Nothing here checks that it is numeric or within a
				// range.
				m_attributes[PortSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PortSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        ///	<summary>
        /// This atttribute is defined as <c>UseWildcards</c> 
        /// The purpose of this definition is defined as <c>UseWildcards</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.Boolean UseWildcards
        {
            get
            {
                object attributeValue;
                if(m_attributes.TryGetValue(UseWildcardsSchemaName, out attributeValue))
                {
                    return System.Convert.ToBoolean(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out staticAttribute))
                    {
                        return System.Convert.ToBoolean(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(UseWildcardsSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out staticAttribute))
                    {
                        // The default is converted to Boolean so that the event's original value
                        // has the same type as the new value.
                        originalValue = System.Convert.ToBoolean(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, UseWildcardsSchemaName, newAttribValue, value, originalValue, isDefault);
                OnChanging(this, eventArgs);
				// The bool is boxed into the shared object store. The getter reads it back through
				// Convert.ToBoolean.
				m_attributes[UseWildcardsSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UseWildcardsSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        ///	<summary>
        /// This atttribute is defined as <c>Recursive</c> 
        /// The purpose of this definition is defined as <c>Recursive</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.Boolean Recursive
        {
            get
            {
                object attributeValue;
                if(m_attributes.TryGetValue(RecursiveSchemaName, out attributeValue))
                {
                    return System.Convert.ToBoolean(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out staticAttribute))
                    {
                        return System.Convert.ToBoolean(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(RecursiveSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out staticAttribute))
                    {
                        originalValue = System.Convert.ToBoolean(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, RecursiveSchemaName, newAttribValue, value, originalValue, isDefault);
                OnChanging(this, eventArgs);
				// Written before the transaction begins; see Address for how a failure is rolled
				// back.
				m_attributes[RecursiveSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(RecursiveSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        ///	<summary>
        /// This atttribute is defined as <c>AddressType</c> 
        /// The purpose of this definition is defined as <c>AddressType</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
	    /// <p>A type indicating what the address type is. Valid values are:<br/>
	    ///  <c>HostAddress(0)</c>, <c>IPAddress(1)</c>, <c>UNCPath(2)</c>
        /// </p>
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public NetworkConnectionType AddressType
        {
            get
            {
                object attributeValue;
                // Enums live in m_enums, not m_attributes, and are stored as the enum value.
                // Reading one back goes through its string form and Enum.Parse.
                if(m_enums.TryGetValue(AddressTypeSchemaName, out attributeValue))
                {
                    return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType),attributeValue.ToString());
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out staticEnum))
                    {
                        // The schema holds the enum default in Value, not Default.
                        return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), staticEnum.Value.ToString());
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Checking comes before any event or write, so an out-of-range value changes
                // nothing. For example, (NetworkConnectionType)3 gives "|3|", which is not found
                // in "|0|1|2|".
                if(NetworkConnectionTypeHelpers.IsValid(value) == false)
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + NetworkConnectionTypeHelpers.AllowedValues);
                }
                object originalValue;
                bool isDefault = false;
                if (!m_enums.TryGetValue(AddressTypeSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out staticEnum))
                    {
                        isDefault = true;
                        originalValue = (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), staticEnum.Value.ToString());
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, AddressTypeSchemaName, true, value, originalValue, isDefault);
                OnChanging(this, eventArgs);
                // The write goes to m_enums; writing it to m_attributes would leave the getter
                // returning the old value.
                m_enums[AddressTypeSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(AddressTypeSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Business-rule failures are undone and others rolled back, as with the
                    // attribute setters.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Returns the String representation of the object
        /// </summary>
        public override String ToString()
        {
            return this.Xml;
        }
    }

    /// <summary>Implements that collection class <c>NetworkConnectionCollection</c> as defined in the <c>AM</c> schema.</summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.NetworkConnectionCollection")]
    public class NetworkConnectionCollection : ValroTro.Aom.Generic.AomMap<string, NetworkConnection>
    {
        /// <summary>Defines which assembly should be used when ManufactureInstance is called (normaly null/empty to indicate the current assembly should be used)</summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>Defines the name of the class that should be manufactured if ManufactureInstance is called. Normally null/empty to indicate that the current class should be ued.</summary>
        /// <seealso cref="ManufactureInstance()">ManufactureInstance()</seealso>
        public static System.String SubClassName;
        /// <summary>Returns the static schema class name. This is usefull for aspects of defining and type checks. </summary>
        public static System.String AomStaticSchemaClassName = "AM.NetworkConnectionCollection";

        /// <summary>Contains the counter for automatic new object key generation (when using naming services)</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected System.UInt64 NamingServiceCounter;
        /// <summary>This is a string setting that may be used by developers to customize the namibng service behaviour. It defaults to "New Item (*)" but may be overriden to provide more specialised key naming behaviours. This value is only used when "CanUseNamingService" is set to TRUE.</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        public static System.String NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Initialises the collection on the client.
        /// </summary>
        protected NetworkConnectionCollection() : base()
        {
            // Elements are keyed by their Path property. This must match the property used by
            // SetKeyProperty and GetKeyProperty.
            this.SetKey("Path");
            return;
        }

        /// <summary>This method allows a client to set which property in the generic collection should be the key as this is not explicitly defined in the schema. If the key is defined in the schema it will have been set by now by the constructors so this protected method provides an explicit contract</summary>
        /// <param name="o">This is the object's whose key is going to be set</param>
        /// <param name="value">This is the value on of the key property to assign to the specifeid object</param>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, System.Object value)
        {
            ((NetworkConnection)o).Path = (System.String)value;
        }
        /// <summary>This method allows a client to get the value of the key property for an object of this type. This method allows type-safe/explict checks to be performed and is an explicit contract.</summary>
        /// <param name="o">This is the object from which the key value is required to be returned</param>
        protected override System.Object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            // The key is read from Path. Changing an element's Path after it is added does not
            // rekey it here.
            return ((NetworkConnection)o).Path;
        }

        /// <summary>Manufactures an instance of a collection element</summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return NetworkConnection.ManufactureInstance();
        }

        /// <summary>Initialises the collection.</summary>
        /// <param name="theComparer">Comparer used</param>
        public NetworkConnectionCollection(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            this.SetKey("Path");
            return;
        }

        /// <summary>
        /// Creates an instance of the calling class
        /// </summary>
        public static NetworkConnectionCollection ManufactureInstance()
        {
            NetworkConnectionCollection theInstance = null;

            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                //	Create child collection instance using sub-class name
                System.Type cType = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factory, the sub-class collection factory receives one
                // argument, false. The sub-class must expose a static ManufactureInstance that
                // accepts it.
                theInstance = cType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]
				{
					(bool)false
				})
                as NetworkConnectionCollection;
                if (theInstance == null)
                {
                }
            }
            else
            {
                //	Create new collection instance
                theInstance = new NetworkConnectionCollection(System.StringComparer.InvariantCultureIgnoreCase);
            }


            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnectionCollection");
            }
            // The array view is attached after Reset, so Reset cannot clear it.
            theInstance.Reset();
            ValroTro.Aom.Generic.AomArray<NetworkConnection> theArray = ValroTro.Aom.Generic.AomArray<NetworkConnection>.ManufactureInstance(true);
            theInstance.ArrayView = theArray;
            return theInstance;
        }

        /// <summary>Returns the name of the type of schema used by the class 'NetworkConnectionCollection'.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.NetworkConnectionCollection"; }
        }

        /// <summary>Returns the <c>Definition</c> object that defines the schema structure.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        /// <summary>Resets the naming service counter</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected override void ResetNamingServiceCounter()
        {
            // The counter starts at 1, so the first generated key is "New Item (1)".
            this.NamingServiceCounter = 1;
        }

        /// <summary>Gets the next key for the naming service counter</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected override string NextKey()
        {
            //Generate a new key name
            string nextKey = NamingServicePattern;
            // Each "*" in the pattern is replaced by the counter. A pattern with no "*" yields the
            // same key every time, and the collision loop below must then move it on.
            nextKey = nextKey.Replace("*", this.NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(nextKey))
            {
                //In the odd case this key has already been used, iterate
                nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
                // The counter advances once for each key that was already taken, which keeps it
                // ahead of keys already in use.
                this.NamingServiceCounter++;
            }

            // It advances again for the key being returned. For example, if "New Item (1)" exists,
            // the call returns the next name and the counter ends at 3.
            this.NamingServiceCounter++;

            //Return new key name
            return nextKey;
        }

        /// <summary>
        /// Returns the String representation of the object (will be the Aom Xml).
        /// </summary>
        public override String ToString()
        {
            return this.Xml;
        }
    }

    /// <summary>
    /// This is a helper class for the enum NetworkConnectionType. This class avoids
    /// hard-coding-in of numbers and provides a mechanism to work with the enums through names.
    /// </summary>
    public class NetworkConnectionTypeHelpers
    {
        /// <summary>String pattern of allowed values.</summary>
        public static String AllowedValues = "|0|1|2|";
        /// <summary>String pattern of allowed values.</summary>
        public static String AllowedValuesDescription = "|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";

        /// <summary>
        /// Checks to see if the value for an enum is valid (within range).
        /// </summary>
        /// <returns>Returns true if the specified enum value is valid.</returns>
        public static bool IsValid(NetworkConnectionType theValue)
        {
            // The delimiters stop partial matches; "|1|" cannot match within "|12|".
            String valueStr = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(valueStr) == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the enum value description (really only useful for UI display purposes).
        /// </summary>
        /// <returns>Returns the enum value description (really only useful for UI display purposes).</returns>
        public static String GetDescriptionOf(NetworkConnectionType theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // Returns the enum member name, such as "IPAddress", not the text in
            // AllowedValuesDescription.
            return Convert.ToString(theValue);
        }
    }

}
