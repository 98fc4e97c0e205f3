/*
 * Represents a policy with a name, a description, a URMPolicyType, and two child collections:
 * group membership actions and privilege actions. Scalar properties read the stored value, else
 * the schema default, else throw. Their setters raise OnChanging, store the value, and run
 * OnChanged and OnPropertyChanged inside an optional transaction. Each child collection is created
 * lazily on first read, stored in m_objects and subscribed with SubscribeToChildObject. Assigning
 * a child rejects objects that are already owned, unsubscribes the previous child, and then either
 * stores and subscribes the new one or drops the entry when given null.
 */
using System;
using System.Collections.Generic;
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
	#region URMPolicy
	[System.SerializableAttribute()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.URMPolicy")]
	public class URMPolicy : ValroTro.Aom.Generic.AomObject
	{
	
	public static string AomStaticSchemaClassName = "AM.URMPolicy";

	/// <summary>
	/// These are static, so they affect every call. When both are set and the name is non-empty,
	/// ManufactureInstance builds the named subclass instead.
	/// </summary>
	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	// Attribute names
	public const string NameSchemaName = "Name";
	public const string DescriptionSchemaName = "Description";
	
	// Enum names
	public const string PolicyTypeSchemaName = "PolicyType";
	
	// Object names
	public const string GroupMembershipActionsSchemaName = "GroupMembershipActions";
	/// <summary>
	/// Object names key m_objects and name the property in change events for the two child
	/// collections.
	/// </summary>
	public const string PrivilegeActionsSchemaName = "PrivilegeActions";

	#region Constructor

	/// <summary>
	///  Creates a new URMPolicy
	/// </summary>
	protected URMPolicy() {}

	/// <summary>
	/// Manufactures a new URMPolicy ready for use.
	/// </summary>
	/// <returns>A new URMPolicy</returns>
	public static URMPolicy ManufactureInstance()
	{
		URMPolicy value = null;
		//Update code to support subclassing
		if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		{
			Type sub_class_type = SubClassAssembly.GetType(SubClassName);
			// The subclass needs a ManufactureInstance with no parameters that runs without a
			// target. A result that is not a URMPolicy becomes null and fails the check below.
			value = sub_class_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPolicy;
		}
		else
		{
			value = new URMPolicy();
		}
		if(value == null)
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicy");
		}
		// Reset runs on both paths, including on an object built by a subclass factory.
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
		return "AM.URMPolicy";
		}
	}

	/// <summary>
	/// The AOM schema definition for this class AM.URMPolicy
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
	/// Summary description for aom_Name.
	/// </summary>
	[AomXmlAttributeAttribute]
	public string Name
	{
		get
		{
			object value;					
			// Like the other attributes, a stored or default null comes back as an empty string
			// through Convert.ToString.
			if(m_attributes.TryGetValue(URMPolicy.NameSchemaName, out value))
				return Convert.ToString(value);
			
			AT.AomAttribute attr;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out attr))
				return Convert.ToString(attr.Default);
			
			throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			string strValue = value;
			object oldValue;
			bool oldIsDefault = false;
			// If no value is stored yet, the schema default becomes the reported old value with
			// oldIsDefault true. Otherwise oldValue is the stored value and the flag stays false.
			if(!m_attributes.TryGetValue(URMPolicy.NameSchemaName, out oldValue))
			{
				AT.AomAttribute attr;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out attr))
				{
					oldValue = Convert.ToString(attr.Default);
					oldIsDefault = true;
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMPolicy.NameSchemaName, true, value, oldValue, oldIsDefault);
			// Listeners see the change before it is stored; an exception here aborts the set with
			// nothing changed.
			OnChanging(this, e);
			m_attributes[URMPolicy.NameSchemaName] = strValue;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMPolicy.NameSchemaName);
			if(t != null) t.Commit();
			}
			catch(Exception x)
			{
				// Business-rule violations are undone and other failures rolled back, then
				// rethrown. Without a TransactionManager, the value stays stored even when a
				// listener throws.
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
	/// Summary description for aom_Description.
	/// </summary>
	[AomXmlAttributeAttribute]
	public string Description
	{
		get
		{
			object value;					
			if(m_attributes.TryGetValue(URMPolicy.DescriptionSchemaName, out value))
				return Convert.ToString(value);
			
			AT.AomAttribute attr;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out attr))
				return Convert.ToString(attr.Default);
			
			throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Description' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			string strValue = value;
			object oldValue;
			bool oldIsDefault = false;
			if(!m_attributes.TryGetValue(URMPolicy.DescriptionSchemaName, out oldValue))
			{
				AT.AomAttribute attr;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out attr))
				{
					oldValue = Convert.ToString(attr.Default);
					oldIsDefault = true;
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMPolicy.DescriptionSchemaName, true, value, oldValue, oldIsDefault);
			OnChanging(this, e);
			m_attributes[URMPolicy.DescriptionSchemaName] = strValue;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMPolicy.DescriptionSchemaName);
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
	/// Summary description for aom_PolicyType.
	/// </summary>
	[AomXmlEnumAttribute(Type="Integer")]
	public URMPolicyType PolicyType
	{
		get
		{
			object value;					
			// The setter stores the enum itself, so its ToString name parses back. Numeric strings
			// parse as well.
			if(m_enums.TryGetValue(URMPolicy.PolicyTypeSchemaName, out value))
				return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), value.ToString());
			
			AT.AomEnum attr;
			if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out attr))
				return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), attr.Value.ToString());
				
			throw new ApplicationException("ERROR: The enum 'AM.URMPolicy.PolicyType' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Validation comes first, so a rejected value raises ArgumentOutOfRangeException
			// before any event and leaves the policy unchanged.
			if(!value.IsValid())
				throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPolicyTypeHelpers.AllowedValues);
			
			object oldValue;
			bool oldIsDefault = false;
			if(!m_enums.TryGetValue(URMPolicy.PolicyTypeSchemaName, out oldValue))
			{
				AT.AomEnum attr;
				if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out attr))
				{
					oldIsDefault = true;
					// Unlike attributes, the enum default is read from Value and converted to
					// URMPolicyType for listeners.
					oldValue = (URMPolicyType)Enum.Parse(typeof(URMPolicyType), attr.Value.ToString());
				}
			}
			PropertyArgs e = new PropertyArgs(this, URMPolicy.PolicyTypeSchemaName, true, value, oldValue, oldIsDefault);
			OnChanging(this, e);
			m_enums[URMPolicy.PolicyTypeSchemaName] = value;
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMPolicy.PolicyTypeSchemaName);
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
	/// Summary description for aom_GroupMembershipActions.
	/// </summary>
	[AomXmlObjectAttribute]
	[Browsable(false)]
	public URMGroupBehaviourDictionary GroupMembershipActions
	{
		get
		{
			object value;
			if(m_objects.TryGetValue(URMPolicy.GroupMembershipActionsSchemaName, out value))
				return (URMGroupBehaviourDictionary) value;
			
			// On a fresh policy this read creates an empty dictionary, stores it and subscribes
			// it, with no change event and no transaction. Without a configured subclass, its keys
			// compare with InvariantCultureIgnoreCase, so "Admins" and "admins" are the same key.
			URMGroupBehaviourDictionary obj = URMGroupBehaviourDictionary.ManufactureInstance();
			if(obj != null)
			{
				m_objects[URMPolicy.GroupMembershipActionsSchemaName] = obj;
				this.SubscribeToChildObject(URMPolicy.GroupMembershipActionsSchemaName, obj);
			}
			return obj;
		}
		set
		{
			// The ownership check runs before any event, so an owned value throws
			// AomObjectAlreadyOwnedException with nothing changed.
			if(value != null && value.IsOwned) {
				throw new AomObjectAlreadyOwnedException();
			}
			object oldValue;
			bool oldIsNull = false;
			// The lookup result is ignored, so oldValue is null when no child is stored yet.
			// IsObjectNull fills the slot that scalar setters use for oldIsDefault.
			m_objects.TryGetValue(URMPolicy.GroupMembershipActionsSchemaName, out oldValue);
			oldIsNull = IsObjectNull(URMPolicy.GroupMembershipActionsSchemaName);
			PropertyArgs e = new PropertyArgs(this, URMPolicy.GroupMembershipActionsSchemaName, true, value, oldValue, oldIsNull);
			// OnChanging runs while the old child is still attached, so a listener that throws
			// leaves the previous collection in place and subscribed.
			OnChanging(this, e);
			// The previous child is unsubscribed before it is replaced, so its later changes are
			// no longer tracked by this policy.
			if(oldValue != null)
			{
				this.UnsubscribeFromChildObject(URMPolicy.GroupMembershipActionsSchemaName);
			}
			// A null value is removed straight after being written, so no null entry is kept. The
			// next read of GroupMembershipActions then creates a fresh, empty dictionary.
			m_objects[URMPolicy.GroupMembershipActionsSchemaName] = value;
			if(value == null)
				m_objects.Remove(URMPolicy.GroupMembershipActionsSchemaName);

			// The new child is subscribed under the same name, ready for the next unsubscribe when
			// it is replaced.
			if(value != null)
				this.SubscribeToChildObject(URMPolicy.GroupMembershipActionsSchemaName,(AomObjectBase) value);
			//Final step
			Manager t = TransactionManager;
			// The swap and resubscription are already done here, so the transaction covers only
			// the OnChanged and OnPropertyChanged notifications.
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMPolicy.GroupMembershipActionsSchemaName);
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
	/// Summary description for aom_PrivilegeActions.
	/// </summary>
	[AomXmlObjectAttribute]
	[Browsable(false)]
	public URMPrivilegeDictionary PrivilegeActions
	{
		get
		{
			object value;
			if(m_objects.TryGetValue(URMPolicy.PrivilegeActionsSchemaName, out value))
				return (URMPrivilegeDictionary) value;
			
			// Same lazy pattern as GroupMembershipActions: the first read creates, stores and
			// subscribes a privilege dictionary without raising change events.
			URMPrivilegeDictionary obj = URMPrivilegeDictionary.ManufactureInstance();
			if(obj != null)
			{
				m_objects[URMPolicy.PrivilegeActionsSchemaName] = obj;
				this.SubscribeToChildObject(URMPolicy.PrivilegeActionsSchemaName, obj);
			}
			return obj;
		}
		set
		{
			// Same ownership rule as GroupMembershipActions: a collection already owned elsewhere
			// is refused before any event.
			if(value != null && value.IsOwned) {
				throw new AomObjectAlreadyOwnedException();
			}
			object oldValue;
			bool oldIsNull = false;
			m_objects.TryGetValue(URMPolicy.PrivilegeActionsSchemaName, out oldValue);
			oldIsNull = IsObjectNull(URMPolicy.PrivilegeActionsSchemaName);
			PropertyArgs e = new PropertyArgs(this, URMPolicy.PrivilegeActionsSchemaName, true, value, oldValue, oldIsNull);
			OnChanging(this, e);
			if(oldValue != null)
			{
				this.UnsubscribeFromChildObject(URMPolicy.PrivilegeActionsSchemaName);
			}
			// As above, storing then removing a null leaves no entry, so a later read recreates
			// the collection.
			m_objects[URMPolicy.PrivilegeActionsSchemaName] = value;
			if(value == null)
				m_objects.Remove(URMPolicy.PrivilegeActionsSchemaName);

			if(value != null)
				this.SubscribeToChildObject(URMPolicy.PrivilegeActionsSchemaName,(AomObjectBase) value);
			//Final step
			Manager t = TransactionManager;
			try
			{
				if(t != null) t.BeginTransaction();
				e.Type = ValroTro.Aom.Events.Action.Modify;
				OnChanged(this, e);
				OnPropertyChanged(URMPolicy.PrivilegeActionsSchemaName);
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
