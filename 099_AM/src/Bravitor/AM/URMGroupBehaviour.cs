/*
 * Holds one group-membership entry: a display name, an SID and a URMGroupAction. Each getter
 * returns the value stored on the object, else the default from AMSchema.Definition.Static, and
 * throws if the schema lacks the entry. Each setter reports the old value and whether it was the
 * schema default, raises OnChanging, stores the new value, and then raises OnChanged and
 * OnPropertyChanged inside a TransactionManager transaction when one exists. Instances come from
 * ManufactureInstance, which URMGroupBehaviourDictionary calls for new elements; that dictionary
 * keys entries by DisplayName.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using AT = ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
namespace Bravitor.AM
{
	#region URMGroupBehaviour
	[System.SerializableAttribute()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.URMGroupBehaviour")]
	public class URMGroupBehaviour : ValroTro.Aom.Generic.AomObject
	{
	
	public static string AomStaticSchemaClassName = "AM.URMGroupBehaviour";

	/// <summary>
	/// These are static, so they affect every call. When both are set and the name is non-empty,
	/// ManufactureInstance builds the named subclass instead of this class.
	/// </summary>
	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	// Attribute names
	public const string DisplayNameSchemaName = "DisplayName";
	/// <summary>
	/// These short names key m_attributes and m_enums and name the property in change events.
	/// Schema lookups use the class-qualified form, such as "AM.URMGroupBehaviour.SID".
	/// </summary>
	public const string SIDSchemaName = "SID";
	
	// Enum names
	public const string ActionSchemaName = "Action";

	#region Constructor

	/// <summary>
	///  Creates a new URMGroupBehaviour
	/// </summary>
	protected URMGroupBehaviour() {}

	/// <summary>
	/// Manufactures a new URMGroupBehaviour ready for use.
	/// </summary>
	/// <returns>A new URMGroupBehaviour</returns>
	public static URMGroupBehaviour ManufactureInstance()
	{
		URMGroupBehaviour value = null;
		//Update code to support subclassing
		if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		{
			Type sub_class_type = SubClassAssembly.GetType(SubClassName);
			// The subclass must expose a ManufactureInstance with no parameters that can run
			// without a target object. If its result is not a URMGroupBehaviour, the as-cast gives
			// null and the check below throws.
			value = sub_class_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMGroupBehaviour;
		}
		else
		{
			value = new URMGroupBehaviour();
		}
		if(value == null)
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviour");
		}
		// Reset runs on both paths, so an object returned by a subclass factory is also reset
		// before use.
		value.Reset();
		return value;
	}

	#endregion

	#region AomObject Implementation

	/// <summary>
	/// The fully qualified name of the class this object represents
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
		return "AM.URMGroupBehaviour";
		}
	}

	/// <summary>
	/// The AOM schema definition for this class AM.URMGroupBehaviour
	/// </summary>
	[Category("Aom Schema Definition")]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
		get
		{
			return AMSchema.Definition;
		}
	}

	/// <summary>
	/// Summary description for aom_DisplayName.
	/// </summary>
	[AomXmlAttributeAttribute]
	public string DisplayName
	{
		get
		{
			object value;					
			// Read order is the stored value, then the schema default, then an exception.
			// Convert.ToString turns a null into an empty string, so after DisplayName = null the
			// getter returns "".
			if(m_attributes.TryGetValue(URMGroupBehaviour.DisplayNameSchemaName, out value))
				return Convert.ToString(value);
			
			AT.AomAttribute attr;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out attr))
				return Convert.ToString(attr.Default);
			
			throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.DisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			string strValue = value;
			object oldValue;
			bool oldIsDefault = false;
			// With nothing stored yet, listeners get the schema default as the old value and
			// oldIsDefault is true. If the schema has no entry either, oldValue stays null and
			// oldIsDefault false.
			if(!m_attributes.TryGetValue(URMGroupBehaviour.DisplayNameSchemaName, out oldValue))
			{
				AT.AomAttribute attr;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out attr))
				{
					oldValue = Convert.ToString(attr.Default);
					oldIsDefault = true;
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMGroupBehaviour.DisplayNameSchemaName, true, value, oldValue, oldIsDefault);
			// OnChanging runs before the store, so a listener that throws here leaves the stored
			// value unchanged and no transaction is begun.
			OnChanging(this, e);
			// The value is stored before the transaction opens, so only the notifications run
			// inside it. Type becomes Modify only after OnChanging listeners have seen the
			// arguments.
			m_attributes[URMGroupBehaviour.DisplayNameSchemaName] = strValue;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMGroupBehaviour.DisplayNameSchemaName);
			if(t != null) t.Commit();
			}
			catch(Exception x)
			{
				// A business-rule violation from a listener makes the manager Undo, and any other
				// exception makes it Rollback; both are rethrown. With no TransactionManager the
				// events still fire, but nothing is begun or reverted.
				if(x is AomBusinessRuleViolationException)
				{
					if (t != null) t.Undo();
				}
				else
				{
					if(t != null) t.Rollback();
				}
				throw x;
			}
		}
	}

	/// <summary>
	/// Summary description for aom_SID.
	/// </summary>
	[AomXmlAttributeAttribute]
	public string SID
	{
		get
		{
			object value;					
			if(m_attributes.TryGetValue(URMGroupBehaviour.SIDSchemaName, out value))
				return Convert.ToString(value);
			
			AT.AomAttribute attr;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out attr))
				return Convert.ToString(attr.Default);
			
			throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.SID' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			string strValue = value;
			object oldValue;
			bool oldIsDefault = false;
			if(!m_attributes.TryGetValue(URMGroupBehaviour.SIDSchemaName, out oldValue))
			{
				AT.AomAttribute attr;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out attr))
				{
					oldValue = Convert.ToString(attr.Default);
					oldIsDefault = true;
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMGroupBehaviour.SIDSchemaName, true, value, oldValue, oldIsDefault);
			OnChanging(this, e);
			m_attributes[URMGroupBehaviour.SIDSchemaName] = strValue;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMGroupBehaviour.SIDSchemaName);
			if(t != null) t.Commit();
			}
			catch(Exception x)
			{
				if(x is AomBusinessRuleViolationException)
				{
					if (t != null) t.Undo();
				}
				else
				{
					if(t != null) t.Rollback();
				}
				throw x;
			}
		}
	}

	/// <summary>
	/// Summary description for aom_Action.
	/// </summary>
	[AomXmlEnumAttribute(Type="Integer")]
	public URMGroupAction Action
	{
		get
		{
			object value;					
			// The setter stores the enum value itself, so ToString gives its name and Enum.Parse
			// turns it back. Enum.Parse also accepts a numeric string.
			if(m_enums.TryGetValue(URMGroupBehaviour.ActionSchemaName, out value))
				return (URMGroupAction) Enum.Parse(typeof(URMGroupAction), value.ToString());
			
			AT.AomEnum attr;
			// Enum defaults come from the schema's Enums table and are read from Value, not from
			// Default as for attributes.
			if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out attr))
				return (URMGroupAction) Enum.Parse(typeof(URMGroupAction), attr.Value.ToString());
				
			throw new ApplicationException("ERROR: The enum 'AM.URMGroupBehaviour.Action' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// This check runs before any event, so a rejected value throws with no notification
			// and no change.
			if(!value.IsValid())
				throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMGroupActionHelpers.AllowedValues);
			
			object oldValue;
			bool oldIsDefault = false;
			if(!m_enums.TryGetValue(URMGroupBehaviour.ActionSchemaName, out oldValue))
			{
				AT.AomEnum attr;
				if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out attr))
				{
					oldIsDefault = true;
					// The default is parsed to URMGroupAction, so listeners get the same type as
					// the new value.
					oldValue = (URMGroupAction)Enum.Parse(typeof(URMGroupAction), attr.Value.ToString());
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMGroupBehaviour.ActionSchemaName, true, value, oldValue, oldIsDefault);
			OnChanging(this, e);
			m_enums[URMGroupBehaviour.ActionSchemaName] = value;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMGroupBehaviour.ActionSchemaName);
			if(t != null) t.Commit();
			}
			catch(Exception x)
			{
				if(x is AomBusinessRuleViolationException)
				{
					if (t != null) t.Undo();
				}
				else
				{
					if(t != null) t.Rollback();
				}
				throw x;
			}
		}
	}

	/// <summary>
	/// Returns Xml.
	/// </summary>
	public override string ToString()
	{
		// String conversion yields the inherited Xml text.
		return Xml;
	}
	
	#endregion

	}
	#endregion
}
