#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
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
/// Class SignatureAlgorithmHelpers.
/// </summary>
public class SignatureAlgorithmHelpers
{ 
    /// <summary>
    /// A value is valid only when its integer, wrapped in pipes, appears in this list; the pipes
    /// stop "1" from matching inside "12".
    /// </summary>
    public static String AllowedValues = "|0|1|2|";
    public static String AllowedValuesDescription = "|0 (SHA1)|1 (SHA256)|2 (Adler32)|";

    /// <summary>
    /// Any value outside 0, 1 and 2 returns false, including an int cast to SignatureAlgorithm that
    /// the enum does not name.
    /// </summary>
    public static bool IsValid(SignatureAlgorithm theValue)
    {
        string allowed = "|" + Convert.ToString((int)theValue) + "|";
        if (AllowedValues.IndexOf(allowed) == -1)
        {
            return false;
        }
        return true;
    }

        /// <summary>
        /// The description returned is the enum member's name from Convert.ToString, not the text
        /// in AllowedValuesDescription.
        /// </summary>
        public static String GetDescriptionOf(SignatureAlgorithm theValue)
    {
        if (IsValid(theValue) == false)
        {
            throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
        }
        return Convert.ToString(theValue);
    }
}

/// <summary>
/// Class SignatureFile.
/// </summary>
[Serializable]
[AomXmlClassAttribute(FullyQualifiedName="AM.SignatureFile")]
public class SignatureFile : RuleItemWithArguments
{

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset().
    /// </summary>
    protected SignatureFile() : base() { }

    /// <summary>
    /// Factory method used to construct instances of this class. This must be used instead of the constructors.
    /// </summary>
    public static new SignatureFile ManufactureInstance()
    {
        // As with ServiceControl, a set SubClassAssembly and SubClassName hand construction to
        // that type's parameterless static ManufactureInstance.
        SignatureFile l_theObject = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type l_theType = SubClassAssembly.GetType(SubClassName);
            l_theObject = l_theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureFile;
        }
        else
        {
            l_theObject = new SignatureFile();
        }
        if (l_theObject == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFile");
        }
        // Reset is applied here and not by the protected constructor, so every instance built
        // through this factory is reset before use.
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
            return "AM.SignatureFile";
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
    /// Defines the name of the custom attribute inside m_attributes for SignatureFile.SHA1Hash
    /// </summary>
    public const string SHA1HashSchemaName = "SHA1Hash";

    /// <summary>
    /// Gets the actual value of attribute SignatureFile.SHA1Hash.
    /// </summary>
    [AomXmlAttributeAttribute]
    public virtual string SHA1Hash 
    { 
	    get
	    {
	        object l_theAttributeValue;
	        if (m_attributes.TryGetValue(SHA1HashSchemaName, out l_theAttributeValue))
	        {
	            return Convert.ToString(l_theAttributeValue);
	        }
	        else
	        {
	            AomAttribute l_theSchemaAttribute;
	            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out l_theSchemaAttribute))
	            {
	                return Convert.ToString(l_theSchemaAttribute.Default);
	            }
	            else
	            {
	                throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
	            }
	        }
	    }
        set 
        {
            // Get the old value and the IsNull state.
            object l_theOldValue;
            bool l_isOldValueNull = false;
            // When no hash is stored, the schema default is reported as the old value with
            // l_isOldValueNull set, so listeners can tell an unset hash from one that was set.
            if (m_attributes.TryGetValue(SHA1HashSchemaName, out l_theOldValue) == false)
            {
                AomAttribute l_theSchemaAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out l_theSchemaAttribute))
                {
                    l_theOldValue = Convert.ToString(l_theSchemaAttribute.Default);
                    l_isOldValueNull = true;   
                }
            }
            PropertyArgs l_theEvent = new PropertyArgs(this, SHA1HashSchemaName, true, value, l_theOldValue, l_isOldValueNull);
            OnChanging(this,l_theEvent);
            // Set the new value and store the old value in the transaction manager
            m_attributes[SHA1HashSchemaName] = value;
        	Manager l_theTransactionManager = TransactionManager;
            try
            {
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
     			l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
	            OnChanged(this,l_theEvent);
	            OnPropertyChanged(SHA1HashSchemaName);
	            if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.Commit();
                }
	        }
	        catch (Exception e)
            {
                // A business rule violation leads to Undo and any other exception leads to
                // Rollback; either way the exception is passed to the caller.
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
    /// 
    /// Defines the name of the custom attribute inside m_attributes for SignatureFile.Version
    /// </summary>
    public const string VersionSchemaName = "Version";

    /// <summary>
    /// Gets the actual value of attribute SignatureFile.Version.
    /// </summary>
    [AomXmlAttributeAttribute]
    public string Version 
    { 
	    // Version is not virtual, unlike SHA1Hash, so a subclass from SubClassName cannot override
	    // it.
	    get
	    {
	        object l_theAttributeValue;
	        if (m_attributes.TryGetValue(VersionSchemaName, out l_theAttributeValue))
	        {
	            return Convert.ToString(l_theAttributeValue);
	        }
	        else
	        {
	            AomAttribute l_theSchemaAttribute;
	            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out l_theSchemaAttribute))
	            {
	                return Convert.ToString(l_theSchemaAttribute.Default);
	            }
	            else
	            {
	                throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
	            }
	        }
	    }
        set 
        {
            // Get the old value and the IsNull state.
            object l_theOldValue;
            bool l_isOldValueNull = false;
            if (m_attributes.TryGetValue(VersionSchemaName, out l_theOldValue) == false)
            {
                AomAttribute l_theSchemaAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out l_theSchemaAttribute))
                {
                    l_theOldValue = Convert.ToString(l_theSchemaAttribute.Default);
                    l_isOldValueNull = true;   
                }
            }
            PropertyArgs l_theEvent = new PropertyArgs(this, VersionSchemaName, true, value, l_theOldValue, l_isOldValueNull);
            OnChanging(this,l_theEvent);
            // Set the new value and store the old value in the transaction manager
            m_attributes[VersionSchemaName] = value;
        	Manager l_theTransactionManager = TransactionManager;
            try
            {
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
     			l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
	            OnChanged(this,l_theEvent);
	            OnPropertyChanged(VersionSchemaName);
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
    /// 
    /// Defines the name of the custom attribute inside m_attributes for SignatureFile.ApplyAccessTimes
    /// </summary>
    public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";

    /// <summary>
    /// Gets the actual value of attribute SignatureFile.ApplyAccessTimes.
    /// </summary>
    [AomXmlAttributeAttribute]
    public bool ApplyAccessTimes 
    { 
	    get
	    {
	        object l_theAttributeValue;
	        if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out l_theAttributeValue))
	        {
	            // Convert.ToBoolean throws FormatException when the stored value is a string other
	            // than "True" or "False".
	            return Convert.ToBoolean(l_theAttributeValue);
	        }
	        else
	        {
	            AomAttribute l_theSchemaAttribute;
	            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out l_theSchemaAttribute))
	            {
	                return Convert.ToBoolean(l_theSchemaAttribute.Default);
	            }
	            else
	            {
	                throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
	            }
	        }
	    }
        set 
        {
            // Get the old value and the IsNull state.
            object l_theOldValue;
            bool l_isOldValueNull = false;
            if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out l_theOldValue) == false)
            {
                AomAttribute l_theSchemaAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out l_theSchemaAttribute))
                {
                    // The old value is kept as a bool here, not a string as in the string
                    // properties, so change listeners get the same type for old and new values.
                    l_theOldValue = Convert.ToBoolean(l_theSchemaAttribute.Default);
                    l_isOldValueNull = true;   
                }
            }
            PropertyArgs l_theEvent = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, l_theOldValue, l_isOldValueNull);
            OnChanging(this,l_theEvent);
            // Set the new value and store the old value in the transaction manager
            m_attributes[ApplyAccessTimesSchemaName] = value;
        	Manager l_theTransactionManager = TransactionManager;
            try
            {
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
     			l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
	            OnChanged(this,l_theEvent);
	            OnPropertyChanged(ApplyAccessTimesSchemaName);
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
    /// 
    /// Defines the name of the custom autogenerated object <see cref="AccessTimes" /> for <see cref="SignatureFile.AccessTimes" />
    /// </summary>
    public const string AccessTimesSchemaName = "AccessTimes";

    /// <summary>
    /// Gets child object of type <see cref="AccessTimes" />
    /// </summary>
    [AomXmlObjectAttribute]
    [Browsable(false)]
    public AccessTimes AccessTimes
    {
	    get
	    {
	        object l_theObject;
	        // The getter creates the child on first read and stores it, so merely reading
	        // AccessTimes adds an AccessTimes object to m_objects.
	        if (m_objects.TryGetValue(AccessTimesSchemaName, out l_theObject))
	        {
	            return (AccessTimes)l_theObject;
	        }
	        else
	        {
	            AccessTimes l_newObject = AccessTimes.ManufactureInstance();
	            if (l_newObject != null)
	            {
	                m_objects[AccessTimesSchemaName] = l_newObject;
	                // Subscribing means changes inside the new child are passed up through this
	                // object.
	                SubscribeToChildObject(AccessTimesSchemaName, l_newObject);
	            }
	            return l_newObject;
	        }
	    }

		set
		{
		    // A child owned by another parent is rejected, so one AccessTimes instance cannot
		    // belong to two parents; a null value is allowed and removes the child.
		    if (value != null && value.IsOwned)
		    {
		        throw new AomObjectAlreadyOwnedException();
		    }

		    object l_theOldValue;
		    bool l_isOldValueNull = false;
	        m_objects.TryGetValue(AccessTimesSchemaName, out l_theOldValue);
	        // The null flag comes from IsObjectNull and not from the lookup, since the two can
	        // differ.
	        l_isOldValueNull = IsObjectNull(AccessTimesSchemaName);

		    PropertyArgs l_theEvent = new PropertyArgs(this, AccessTimesSchemaName, true, value, l_theOldValue, l_isOldValueNull);
		    OnChanging(this,l_theEvent);
            // The old child is unsubscribed before the swap, so a replaced child no longer raises
            // events through this object.
            if (l_theOldValue != null)
            {
                UnsubscribeFromChildObject(AccessTimesSchemaName);
            }
			m_objects[AccessTimesSchemaName] = value;
			// Assigning null removes the entry, so the next read of the getter creates a new
			// default AccessTimes.
			if (value == null)
			{
				m_objects.Remove(AccessTimesSchemaName);
			}
            if (value != null) 
            {
                SubscribeToChildObject(AccessTimesSchemaName, value);
            }
			// The child is swapped and subscribed before the transaction begins; Undo or Rollback
			// have to reverse that swap from what the transaction manager recorded.
			Manager l_theTransactionManager = TransactionManager;
			try 
			{
                if (l_theTransactionManager != null)
                {
                    l_theTransactionManager.BeginTransaction();
                }
  				// A change of the child object is reported with Action.Attribute, the same type as
  				// a plain attribute change.
  				l_theEvent.Type = ValroTro.Aom.Events.Action.Attribute;
			    OnChanged(this,l_theEvent);
				OnPropertyChanged(AccessTimesSchemaName);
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
    /// Defines the static schema class name AM.SignatureFile as a static variable. This variable is used throughout the object model this class belongs to.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.SignatureFile";

}

/// <summary>
/// Class SignatureFileCollection.
/// </summary>
[Serializable]
[AomXmlClassAttribute(FullyQualifiedName="AM.SignatureFileCollection")]
public class SignatureFileCollection : AomMap<string, SignatureFile>
{
    /// <summary>
    /// Sets the value of the Key.
    /// </summary>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
        ((SignatureFile)o).CommandLine = (string)value;
    }

    /// <summary>
    /// Gets the value of the Key.
    /// </summary>
    protected override object GetKeyProperty(AomObjectBase o)
    {
        // The collection is keyed on CommandLine, which SignatureFile does not declare here, so it
        // has to come from RuleItemWithArguments or one of its bases.
        return ((SignatureFile)o).CommandLine;
    }

    /// <summary>
    /// Constructs a new instance of the element class, which in case this class is this subclass.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
        return SignatureFile.ManufactureInstance();
    }

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset().
    /// </summary>
    protected SignatureFileCollection()
    {
        SetKey("CommandLine");
    }

    /// <summary>
    /// Constructs a new instance of this class, same as ManufactureInstance() only without the Reset() and with a given comparer.
    /// </summary>
    public SignatureFileCollection(IEqualityComparer<string> theComparer) : base(theComparer)
    {
        SetKey("CommandLine");
    }

    /// <summary>
    /// Factory method used to construct instances of this class. This must be used instead of the constructors.
    /// </summary>
    public static SignatureFileCollection ManufactureInstance()
    {
        SignatureFileCollection l_theObject = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type l_theType = SubClassAssembly.GetType(SubClassName);
            // A subclass factory is called with the single argument false and has to return a
            // SignatureFileCollection, or the null check below throws.
            l_theObject = l_theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as SignatureFileCollection;
        }
        else
        {
            // Keys are compared with InvariantCultureIgnoreCase, so command lines that differ only
            // in letter case count as the same entry.
            l_theObject = new SignatureFileCollection(StringComparer.InvariantCultureIgnoreCase);
        }
        if (l_theObject == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFileCollection");
        }
        l_theObject.Reset();
        AomArray<SignatureFile> l_theArray = null;
                // Each collection gets its own AomArray for its ArrayView, attached after Reset.
                l_theArray = AomArray<SignatureFile>.ManufactureInstance(true);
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
            return "AM.SignatureFileCollection";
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
        // Generated names start again at "New Item (1)" after a reset.
        NamingServiceCounter = 1;
    }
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
	    // For example, with the counter at 2 and "New Item (2)" free, this returns "New Item (2)"
	    // and leaves the counter at 3.
	    string l_theKey = NamingServicePattern;
	    l_theKey = l_theKey.Replace("*", NamingServiceCounter.ToString());
	    while (m_collection.ContainsKey(l_theKey))
	    {
	        l_theKey = AomMapNamingServiceString.Next(l_theKey, NamingServicePattern);
    	    NamingServiceCounter++;
	    }
	    // The counter also steps when the first candidate is free, so a later call does not retry
	    // a name that was just handed out.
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
    /// Defines the static schema class name AM.SignatureFileCollection as a static variable. This variable is used throughout the object model this class belongs to.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";

}

}
