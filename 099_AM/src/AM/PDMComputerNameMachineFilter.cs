/*
 * Holds a single ComputerName string in the base class's m_attributes map, with the default taken
 * from AMSchema.Definition.Static when unset. ManufactureInstance creates it, optionally through a
 * registered subclass, and resets it. The setter raises change events around the store and
 * commits, undoes or rolls back through TransactionManager when one is present.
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
    [AomXmlClass(FullyQualifiedName = "AM.PDMComputerNameMachineFilter")]
    [Serializable()]
    public class PDMComputerNameMachineFilter : AomObject
    { 

		#region " Schema Specific Code Additions "

		/// <summary>
		/// Setting this and a non-empty SubClassName sends ManufactureInstance to the subclass's
		/// own factory; the fields are static, so the choice applies process-wide.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Key in m_attributes and name in change events; the schema key is
		/// "AM.PDMComputerNameMachineFilter.ComputerName".
		/// </summary>
		public const string ComputerNameSchemaName = "ComputerName";

		#endregion

		#region " Constructors "
        protected PDMComputerNameMachineFilter()	: base() 
		{
		}

		public static PDMComputerNameMachineFilter ManufactureInstance()
		{
			PDMComputerNameMachineFilter instance = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subType = SubClassAssembly.GetType(SubClassName);
				// A subclass factory result that is not a PDMComputerNameMachineFilter becomes
				// null here and triggers the exception below.
				instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMComputerNameMachineFilter;
			}
			else
			{
				instance = new PDMComputerNameMachineFilter();
			}
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilter");
			}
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
				return "AM.PDMComputerNameMachineFilter";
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

		public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilter";
		[AomXmlAttribute()]
		public string ComputerName
		{
			get
			{
object baseValue;
// A stored value is returned first; an unset name falls back to the schema default without storing
// it. A null either way reads as "".
if(m_attributes.TryGetValue(ComputerNameSchemaName, out baseValue))
{
  return Convert.ToString(baseValue);
}
else
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out attributeSchema))
    {
	  return Convert.ToString(attributeSchema.Default);
    }
    throw new ApplicationException("ERROR: The attribute 'AM.PDMComputerNameMachineFilter.ComputerName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
}
			}

			set
			{
object oldValue;
bool isDefault = false;
// isDefault is true only when the old value came from the schema default instead of the map.
if(!m_attributes.TryGetValue(ComputerNameSchemaName, out oldValue))
{
    AomAttribute attributeSchema;
    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out attributeSchema))
    {
        oldValue = Convert.ToString(attributeSchema.Default);
	    isDefault = true;
    }
}
   PropertyArgs changingEventArgs = new PropertyArgs(this, ComputerNameSchemaName, true, (object)value, oldValue, isDefault);
// The change notice comes before the store, while OnChanged and the commit come after it inside
// the transaction.
OnChanging(this, changingEventArgs);
m_attributes[ComputerNameSchemaName] = (object)value;
Manager transMgr = TransactionManager;
try
{
	if(transMgr != null)
	{
		transMgr.BeginTransaction();
	}
		changingEventArgs.Type = Action.Update;		OnChanged(this, changingEventArgs);
		OnPropertyChanged(ComputerNameSchemaName);
	if(transMgr != null)
	{
		transMgr.Commit();
	}
}
catch(Exception ex)
{
	// Business-rule violations are undone and other failures rolled back before the exception is
	// rethrown.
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
