/*
 * Holds the on-demand config change settings: three strings (MailToAddress, HelpDeskPhoneNumber,
 * SharedKey) in the base class's m_attributes map, and one
 * OnDemandConfigChangeUserInteractionSetup child in m_objects. A string that was never set is read
 * from its default in AMSchema.Definition.Static. Instances come from ManufactureInstance, which
 * can pass creation to a subclass and calls Reset before returning. Each setter raises OnChanging,
 * stores the value, then raises OnChanged and OnPropertyChanged inside a transaction when
 * TransactionManager is non-null. A business-rule violation ends with Undo, any other failure with
 * Rollback, and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using System.ComponentModel;
using System.Reflection;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
    [AomXmlClass(FullyQualifiedName = "AM.OnDemandConfigChangeSettings")]
    [Serializable()]
    public class OnDemandConfigChangeSettings : AomObject
    { 

		#region " Schema Specific Code Additions "

		/// <summary>
		/// When this and SubClassName are both set and the name is non-empty, ManufactureInstance
		/// calls the named type's own ManufactureInstance instead of the constructor. Leaving
		/// either one null, or the name empty, keeps this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// These constants are the keys into m_attributes and m_objects and the property names
		/// carried by change events. The static schema keys add the class prefix, e.g.
		/// "AM.OnDemandConfigChangeSettings.MailToAddress".
		/// </summary>
		public const string MailToAddressSchemaName = "MailToAddress";
		public const string HelpDeskPhoneNumberSchemaName = "HelpDeskPhoneNumber";
		public const string SharedKeySchemaName = "SharedKey";
		public const string RequestMethodsSchemaName = "RequestMethods";

		#endregion

		#region " Constructors "
        /// <summary>
        /// Protected so that callers go through ManufactureInstance, which also runs Reset.
        /// </summary>
        protected OnDemandConfigChangeSettings()	: base() 
		{
		}

		public static OnDemandConfigChangeSettings ManufactureInstance()
		{
			OnDemandConfigChangeSettings instance = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subType = SubClassAssembly.GetType(SubClassName);
				// The subtype's factory is invoked with no target and no arguments. If it returns
				// something that is not an OnDemandConfigChangeSettings, the as-cast yields null
				// and the check below throws.
				instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as OnDemandConfigChangeSettings;
			}
			else
			{
				instance = new OnDemandConfigChangeSettings();
			}
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeSettings");
			}
			// Reset runs on every returned instance, whether it was built here or by a subclass
			// factory.
			instance.Reset();
			return instance;
		}

		#endregion

		#region " Property Definitions "	

		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName
		{
			get 
			{
				// Must stay equal to AomStaticSchemaClassName, the AomXmlClass name and the prefix
				// of the schema keys used in the accessors below.
				return "AM.OnDemandConfigChangeSettings";
			}
		}


		[Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
		{
			get 
			{
				return AMSchema.Definition;
			}
		}

		public static string AomStaticSchemaClassName = "AM.OnDemandConfigChangeSettings";
		[AomXmlAttribute()]
		public string MailToAddress
		{
			get
			{
object baseValue;
// A stored value wins. Otherwise the schema default is returned but not stored, so an unset
// attribute keeps following the schema. Convert.ToString turns a null stored value or default into
// an empty string, so setting null and reading back gives "".
if(m_attributes.TryGetValue(MailToAddressSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    // Reached only when neither this instance nor the static schema holds the attribute.
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.MailToAddress' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
// Finds the old value for the change events: the stored value with isDefault false, or else the
// schema default with isDefault true. If the schema lacks the key too, oldValue stays null and
// isDefault stays false.
if(!m_attributes.TryGetValue(MailToAddressSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, MailToAddressSchemaName, true, (object)value, oldValue, isDefault);
// OnChanging runs before the map is written, so an exception from it leaves the stored value and
// any transaction untouched.
OnChanging(this, changingEventArgs);
// The value is stored before a transaction begins; the transaction wraps only the OnChanged and
// OnPropertyChanged notifications and the commit.
m_attributes[MailToAddressSchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(MailToAddressSchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	// A business-rule violation is answered with Undo, any other exception with Rollback, and in
	// both cases the exception still reaches the caller.
	if(ex is AomBusinessRuleViolationException)
	{
		if(transMgr != null)
		{
			transMgr.Undo();
		}
	}
	else
	{
		if(transMgr != null)
		{
			transMgr.Rollback();
		}
	}
	throw ex;
}
			}
		}
		

		[AomXmlAttribute()]
		public string HelpDeskPhoneNumber
		{
			get
			{
object baseValue;
if(m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
if(!m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, HelpDeskPhoneNumberSchemaName, true, (object)value, oldValue, isDefault);
OnChanging(this, changingEventArgs);
m_attributes[HelpDeskPhoneNumberSchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(HelpDeskPhoneNumberSchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	if(ex is AomBusinessRuleViolationException)
	{
		if(transMgr != null)
		{
			transMgr.Undo();
		}
	}
	else
	{
		if(transMgr != null)
		{
			transMgr.Rollback();
		}
	}
	throw ex;
}
			}
		}
		

		[AomXmlAttribute()]
		public string SharedKey
		{
			get
			{
object baseValue;
if(m_attributes.TryGetValue(SharedKeySchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.SharedKey' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
if(!m_attributes.TryGetValue(SharedKeySchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, SharedKeySchemaName, true, (object)value, oldValue, isDefault);
OnChanging(this, changingEventArgs);
m_attributes[SharedKeySchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(SharedKeySchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	if(ex is AomBusinessRuleViolationException)
	{
		if(transMgr != null)
		{
			transMgr.Undo();
		}
	}
	else
	{
		if(transMgr != null)
		{
			transMgr.Rollback();
		}
	}
	throw ex;
}
			}
		}
		

		[AomXmlObject()]
		[Browsable(false)]
		public OnDemandConfigChangeUserInteractionSetup RequestMethods
		{
			get
			{
object feet;
// On the first read the child is built by its ManufactureInstance, cached in m_objects and
// subscribed, so later reads return that same instance.
if(m_objects.TryGetValue(RequestMethodsSchemaName, out feet))
{
 return (OnDemandConfigChangeUserInteractionSetup)feet;
}
else
{
   OnDemandConfigChangeUserInteractionSetup propertyValue = OnDemandConfigChangeUserInteractionSetup.ManufactureInstance();
   if(propertyValue != null)
   {
		m_objects[RequestMethodsSchemaName] = (object)propertyValue;
		SubscribeToChildObject(RequestMethodsSchemaName, propertyValue);
   }
   return propertyValue;
}
			}

			set
			{
				// A child that already reports IsOwned is refused; null is accepted and clears the
				// property.
				if(value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
object oldValue;
bool isDefault = false;
m_objects.TryGetValue(RequestMethodsSchemaName, out oldValue);
				// IsObjectNull is called before the map changes, so isDefault describes the state
				// before this assignment.
				isDefault = IsObjectNull(RequestMethodsSchemaName);
PropertyArgs changingEventArgs = new PropertyArgs(this, RequestMethodsSchemaName, true, value, oldValue, isDefault);
OnChanging(this, changingEventArgs);
// The previous child is unsubscribed before it is replaced, so only the current child stays
// subscribed.
if (oldValue != null)
{
	UnsubscribeFromChildObject(RequestMethodsSchemaName);
}
m_objects[RequestMethodsSchemaName] = (object)value;
// Null removes the key rather than storing null, so the next read of RequestMethods manufactures a
// fresh default child.
if (value == null)
{
	m_objects.Remove(RequestMethodsSchemaName);
}
if (value != null)
{
	SubscribeToChildObject(RequestMethodsSchemaName, value);
}
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(RequestMethodsSchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	if(ex is AomBusinessRuleViolationException)
	{
		if(transMgr != null)
		{
			transMgr.Undo();
		}
	}
	else
	{
		if(transMgr != null)
		{
			transMgr.Rollback();
		}
	}
	throw ex;
}
			}
		}
		

		#endregion

		#region " ToString Method "
		public override string ToString()
        {
            return Xml;
        }
		#endregion

    }


}
