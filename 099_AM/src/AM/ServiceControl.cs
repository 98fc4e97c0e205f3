#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Reflection;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;


namespace AM
{
/// <summary>
/// Class ServiceControl.
/// </summary>
[Serializable]
[AomXmlClassAttribute(FullyQualifiedName="AM.ServiceControl")]
public class ServiceControl : SystemControl
{

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset().
    /// </summary>
    protected ServiceControl() : base() { }

    /// <summary>
    /// Factory method used to construct instances of this class. This must be used instead of the constructors.
    /// </summary>
    public static new ServiceControl ManufactureInstance()
    {
        // When SubClassAssembly and a non-empty SubClassName are both set, the instance comes from
        // that type's own static ManufactureInstance, so a subclass can replace every
        // ServiceControl this model creates.
        ServiceControl l_theObject = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            // GetType returns null for a name the assembly does not hold, and the InvokeMember
            // call on the next line would then throw a NullReferenceException rather than the
            // AomApplicationException below.
            Type l_theType = SubClassAssembly.GetType(SubClassName);
            // The as cast yields null when the subclass factory returns something that is not a
            // ServiceControl, and that null is caught by the check that follows.
            l_theObject = l_theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ServiceControl;
        }
        else
        {
            l_theObject = new ServiceControl();
        }
        if (l_theObject == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class ServiceControl");
        }
        // Reset runs here and not in the protected constructor, so code that calls the constructor
        // directly gets an object that has not been reset.
        l_theObject.Reset();
        return l_theObject;
    }

    /// <summary>
    /// Indicates that the instances are manufactured in a derived class who name is containd in this field.
    /// </summary>
    public static Assembly SubClassAssembly;

    /// <summary>
    /// Indicates that the instances are manufactured in a derived class who name is containd in this field.
    /// </summary>
    public static string SubClassName;

    /// <summary>
    /// Gets the static schema class name of this class.
    /// </summary>
    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
        get
        {
            return "AM.ServiceControl";
        }
    }

    /// <summary>
    /// Gets the <see cref="ValroTro.Aom.Schema.Definition" /> of the schema in which this class is defined.
    /// </summary>
    [Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get
      {
          return @AMSchema.Definition;
      }
    }

    /// <summary>
    /// 
    /// Defines the name of the custom attribute inside m_attributes for ServiceControl.ServiceDisplayName
    /// </summary>
    public const string ServiceDisplayNameSchemaName = "ServiceDisplayName";

    /// <summary>
    /// Gets the actual value of attribute ServiceControl.ServiceDisplayName.
    /// </summary>
    [AomXmlAttributeAttribute]
    public virtual string ServiceDisplayName 
    { 
	    get
	    {
	        object l_theAttributeValue;
	        // A value stored in m_attributes takes precedence; only an attribute that was never
	        // set falls back to the schema default.
	        if (m_attributes.TryGetValue(ServiceDisplayNameSchemaName, out l_theAttributeValue))
	        {
	            return Convert.ToString(l_theAttributeValue);
	        }
	        else
	        {
	            AomAttribute l_theSchemaAttribute;
	            // The getter throws if the schema lacks this attribute, so renaming the attribute
	            // in the schema without regenerating this string breaks every read of an unset
	            // value.
	            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out l_theSchemaAttribute))
	            {
	                return Convert.ToString(l_theSchemaAttribute.Default);
	            }
	            else
	            {
	                throw new ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceDisplayName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
	            }
	        }
	    }
        set 
        {
            // Get the old value and the IsNull state.
            object l_theOldValue;
            bool l_isOldValueNull = false;
            // When nothing is stored yet, the schema default becomes the reported old value and
            // l_isOldValueNull records that it was never set, so listeners can tell a default from
            // an explicit value.
            if (m_attributes.TryGetValue(ServiceDisplayNameSchemaName, out l_theOldValue) == false)
            {
                AomAttribute l_theSchemaAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out l_theSchemaAttribute))
                {
                    l_theOldValue = Convert.ToString(l_theSchemaAttribute.Default);
                    l_isOldValueNull = true;   
                }
            }
            PropertyArgs l_theEvent = new PropertyArgs(this, ServiceDisplayNameSchemaName, true, value, l_theOldValue, l_isOldValueNull);
            // OnChanging runs before the store, so a handler that throws here leaves m_attributes
            // untouched and no transaction is opened.
            OnChanging(this,l_theEvent);
            // Set the new value and store the old value in the transaction manager
            m_attributes[ServiceDisplayNameSchemaName] = value;
        	Manager l_theTransactionManager = TransactionManager;
            try
            {
                // A null TransactionManager means the change is applied and announced with no
                // transaction to commit or roll back.
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
     			l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
	            OnChanged(this,l_theEvent);
	            OnPropertyChanged(ServiceDisplayNameSchemaName);
	            if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.Commit();
                }
	        }
	        catch (Exception e)
            {
                // A business rule violation raised by a change handler leads to Undo, while any
                // other failure leads to Rollback; in both cases the exception is rethrown to the
                // caller.
                if (e is AomBusinessRuleViolationException)
                {
                    if (l_theTransactionManager != null)
                    {
                        l_theTransactionManager.Undo();
                    }

                }
                else
                {
                    if (l_theTransactionManager != null)
                    {
                        l_theTransactionManager.Rollback();
                    }

                }
				// Writing throw e resets the stack trace to this line, so the original throw site
				// is lost from the trace.
				throw e;
			}
		}
	}

    /// <summary>
    /// 
    /// Defines the name of the custom attribute inside m_attributes for ServiceControl.ServiceName
    /// </summary>
    public const string ServiceNameSchemaName = "ServiceName";

    /// <summary>
    /// Gets the actual value of attribute ServiceControl.ServiceName.
    /// </summary>
    [AomXmlAttributeAttribute]
    public virtual string ServiceName 
    { 
	    get
	    {
	        object l_theAttributeValue;
	        if (m_attributes.TryGetValue(ServiceNameSchemaName, out l_theAttributeValue))
	        {
	            return Convert.ToString(l_theAttributeValue);
	        }
	        else
	        {
	            AomAttribute l_theSchemaAttribute;
	            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out l_theSchemaAttribute))
	            {
	                return Convert.ToString(l_theSchemaAttribute.Default);
	            }
	            else
	            {
	                throw new ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
	            }
	        }
	    }
        set 
        {
            // Get the old value and the IsNull state.
            object l_theOldValue;
            bool l_isOldValueNull = false;
            // This setter follows the same order as ServiceDisplayName: it records the old value
            // or the schema default, raises OnChanging, stores the value, then commits, undoes or
            // rolls back.
            if (m_attributes.TryGetValue(ServiceNameSchemaName, out l_theOldValue) == false)
            {
                AomAttribute l_theSchemaAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out l_theSchemaAttribute))
                {
                    l_theOldValue = Convert.ToString(l_theSchemaAttribute.Default);
                    l_isOldValueNull = true;   
                }
            }
            PropertyArgs l_theEvent = new PropertyArgs(this, ServiceNameSchemaName, true, value, l_theOldValue, l_isOldValueNull);
            OnChanging(this,l_theEvent);
            // Set the new value and store the old value in the transaction manager
            m_attributes[ServiceNameSchemaName] = value;
        	Manager l_theTransactionManager = TransactionManager;
            try
            {
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
     			l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
	            OnChanged(this,l_theEvent);
	            OnPropertyChanged(ServiceNameSchemaName);
	            if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.Commit();
                }
	        }
	        catch (Exception e)
            {
                if (e is AomBusinessRuleViolationException)
                {
                    if (l_theTransactionManager != null)
                    {
                        l_theTransactionManager.Undo();
                    }

                }
                else
                {
                    if (l_theTransactionManager != null)
                    {
                        l_theTransactionManager.Rollback();
                    }

                }
				throw e;
			}
		}
	}

	/// <summary>
	/// Overrides the default ToString to makes sure it displays the value of the Xml property.
	/// </summary>
	/// <returns>String. The value of the Xml property.</returns>
	public override string ToString()
	{
	    return Xml;
	}

    /// <summary>
    /// Defines the static schema class name AM.ServiceControl as a static variable. This variable is used throughout the object model this class belongs to.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.ServiceControl";

}

/// <summary>
/// Class ServiceControlDictionary.
/// </summary>
[Serializable]
[AomXmlClassAttribute(FullyQualifiedName="AM.ServiceControlDictionary")]
public class ServiceControlDictionary : AomMap<string, ServiceControl>
{
    /// <summary>
    /// Sets the value of the Key.
    /// </summary>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
        ((ServiceControl)o).Path = (string)value;
    }

    /// <summary>
    /// Gets the value of the Key.
    /// </summary>
    protected override object GetKeyProperty(AomObjectBase o)
    {
        // The dictionary is keyed on Path, which ServiceControl does not declare here, so it has
        // to come from SystemControl or one of its bases.
        return ((ServiceControl)o).Path;
    }

    /// <summary>
    /// Constructs a new instance of the element class, which in case this class is this subclass.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
        return ServiceControl.ManufactureInstance();
    }

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset().
    /// </summary>
    protected ServiceControlDictionary()
    {
        // SetKey names the element property that holds the key; it has to match the property used
        // by SetKeyProperty and GetKeyProperty.
        SetKey("Path");
    }

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset() and with a given comparer.
    /// </summary>
    public ServiceControlDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
    {
        SetKey("Path");
    }

    /// <summary>
    /// Factory method used to construct instances of this class. This must be used instead of the constructors.
    /// </summary>
    public static ServiceControlDictionary ManufactureInstance()
    {
        ServiceControlDictionary l_theObject = null;
        // A subclass factory is invoked with the single argument false, so the subclass has to
        // declare a static ManufactureInstance that takes one parameter.
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type l_theType = SubClassAssembly.GetType(SubClassName);
            l_theObject = l_theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as ServiceControlDictionary;
        }
        else
        {
            // Keys are compared with InvariantCultureIgnoreCase, so two paths that differ only in
            // letter case count as the same key.
            l_theObject = new ServiceControlDictionary(StringComparer.InvariantCultureIgnoreCase);
        }
        if (l_theObject == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class ServiceControlDictionary");
        }
        // Reset comes before the ArrayView is attached, so any reset logic runs while the
        // dictionary has no array view.
        l_theObject.Reset();
        AomArray<ServiceControl> l_theArray = null;
                // A fresh AomArray is created for each dictionary, so no two dictionaries share an
                // ArrayView.
                l_theArray = AomArray<ServiceControl>.ManufactureInstance(true);
        l_theObject.ArrayView = l_theArray;
        return l_theObject;
    }

    /// <summary>
    /// Indicates that the instances are manufactured in a derived class who name is containd in this field.
    /// </summary>
    public static Assembly SubClassAssembly;

    /// <summary>
    /// Gets the static schema class name of this class. This property only exists in the <see cref="ValroTro.Aom.Schema.Definition" /> metaclass inside the schema definition class. <see cref="ValroTro.Aom.Schema.Definition(AomObjectBase)" />
    /// </summary>
    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
        get
        {
            return "AM.ServiceControlDictionary";
        }
    }

    /// <summary>
    /// Gets the <see cref="ValroTro.Aom.Schema.Definition" /> of the schema in which this class is defined.
    /// </summary>
    [Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get
      {
          return @AMSchema.Definition;
      }
    }

    /// <summary>
    /// Resets the naming server service counter.
    /// </summary>
    protected override void ResetNamingServiceCounter()
    {
        // Generated names start at "New Item (1)" again after a reset.
        NamingServiceCounter = 1;
    }
    /// <summary>
    /// The * is replaced by the counter, so a counter of 3 gives "New Item (3)".
    /// </summary>
    public static string NamingServicePattern = "New Item (*)";

    /// <summary>
    /// Indicates that the instances are manufactured in a derived class who name is containd in this field.
    /// </summary>
    public static string SubClassName;
    protected ulong NamingServiceCounter;

    /// <summary>
    /// Gets the next available key automatically.
    /// </summary>
    protected override string NextKey()
    {
	    // For example, with the counter at 1 and "New Item (1)" already taken, the loop asks
	    // AomMapNamingServiceString for the next name and bumps the counter to 2; the counter ends
	    // at 3 once the free name is returned.
	    string l_theKey = NamingServicePattern;
	    l_theKey = l_theKey.Replace("*", NamingServiceCounter.ToString());
	    // ContainsKey uses the dictionary's comparer, so under the default comparer a name taken
	    // in a different letter case still counts as a clash.
	    while (m_collection.ContainsKey(l_theKey))
	    {
	        l_theKey = AomMapNamingServiceString.Next(l_theKey, NamingServicePattern);
    	    NamingServiceCounter++;
	    }
	    // The counter advances even when the first candidate is free, so the next call starts from
	    // a higher number and does not retest the name just issued.
	    NamingServiceCounter++;
	    return l_theKey;
    }

	/// <summary>
	/// Overrides the default ToString to makes sure it displays the value of the Xml property.
	/// </summary>
	/// <returns>String. The value of the Xml property.</returns>
	public override string ToString()
	{
	    return Xml;
	}

    /// <summary>
    /// Defines the static schema class name AM.ServiceControlDictionary as a static variable. This variable is used throughout the object model this class belongs to.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.ServiceControlDictionary";

}

}
