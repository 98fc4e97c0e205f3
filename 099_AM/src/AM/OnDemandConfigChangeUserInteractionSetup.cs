/*
 * Holds three display strings (AMDeniedLinkText, ShellMenuText, DesktopIconText) for an on-demand
 * config change. They are kept in the base class's m_attributes map, and missing ones are read
 * from AMSchema.Definition.Static defaults. ManufactureInstance is the way in: it builds the
 * object, possibly through a registered subclass, and runs Reset. Every setter follows the same
 * order: OnChanging, store, then OnChanged and OnPropertyChanged followed by a commit when a
 * TransactionManager exists. On failure it calls Undo or Rollback and rethrows.
 */
using System;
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
    [AomXmlClass(FullyQualifiedName = "AM.OnDemandConfigChangeUserInteractionSetup")]
    [Serializable()]
    public class OnDemandConfigChangeUserInteractionSetup : AomObject
    { 

		#region " Schema Specific Code Additions "

		/// <summary>
		/// Registering a subclass here and in SubClassName makes ManufactureInstance return that
		/// subclass. Both fields are static and shared by every caller in the process.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Keys into m_attributes and the property names in change events. The schema lookup key is
		/// "AM.OnDemandConfigChangeUserInteractionSetup." plus one of these.
		/// </summary>
		public const string AMDeniedLinkTextSchemaName = "AMDeniedLinkText";
		public const string ShellMenuTextSchemaName = "ShellMenuText";
		public const string DesktopIconTextSchemaName = "DesktopIconText";

		#endregion

		#region " Constructors "
        /// <summary>
        /// Not public, so instances are created only through ManufactureInstance.
        /// </summary>
        protected OnDemandConfigChangeUserInteractionSetup()	: base() 
		{
		}

		public static OnDemandConfigChangeUserInteractionSetup ManufactureInstance()
		{
			OnDemandConfigChangeUserInteractionSetup instance = null;
			// All three conditions must hold: with an empty SubClassName the plain class is built
			// even when an assembly is set.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subType = SubClassAssembly.GetType(SubClassName);
				instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as OnDemandConfigChangeUserInteractionSetup;
			}
			else
			{
				instance = new OnDemandConfigChangeUserInteractionSetup();
			}
			// Catches a subclass factory whose result fails the as-cast, since the direct
			// constructor path cannot yield null.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeUserInteractionSetup");
			}
			// Reset runs before the instance is handed out, on both creation paths.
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
				// Must match AomStaticSchemaClassName and the AomXmlClass name, because the same
				// text prefixes the schema attribute keys.
				return "AM.OnDemandConfigChangeUserInteractionSetup";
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

		public static string AomStaticSchemaClassName = "AM.OnDemandConfigChangeUserInteractionSetup";
		[AomXmlAttribute()]
		public string AMDeniedLinkText
		{
			get
			{
object baseValue;
// If no value was stored, the schema default is returned and not written back. For example, an
// unset ShellMenuText reads the default under
// "AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText". A null stored value comes back as
// an empty string via Convert.ToString.
if(m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
// The change events get either the stored value (isDefault false) or the schema default (isDefault
// true). When neither exists, oldValue is null and isDefault false.
if(!m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, AMDeniedLinkTextSchemaName, true, (object)value, oldValue, isDefault);
// Runs before the assignment, so a handler that throws here prevents the write.
OnChanging(this, changingEventArgs);
m_attributes[AMDeniedLinkTextSchemaName] = (object)value;
// Without a TransactionManager the notifications run with no transaction, and failures are only
// rethrown.
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(AMDeniedLinkTextSchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	// AomBusinessRuleViolationException leads to Undo and every other exception to Rollback;
	// either way the exception is rethrown to the caller.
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
		public string ShellMenuText
		{
			get
			{
object baseValue;
if(m_attributes.TryGetValue(ShellMenuTextSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
if(!m_attributes.TryGetValue(ShellMenuTextSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, ShellMenuTextSchemaName, true, (object)value, oldValue, isDefault);
OnChanging(this, changingEventArgs);
m_attributes[ShellMenuTextSchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(ShellMenuTextSchemaName);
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
		public string DesktopIconText
		{
			get
			{
object baseValue;
if(m_attributes.TryGetValue(DesktopIconTextSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
if(!m_attributes.TryGetValue(DesktopIconTextSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, DesktopIconTextSchemaName, true, (object)value, oldValue, isDefault);
OnChanging(this, changingEventArgs);
m_attributes[DesktopIconTextSchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(DesktopIconTextSchemaName);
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
