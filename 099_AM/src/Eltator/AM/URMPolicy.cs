using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Eltator.AM;

////////////////////////////////////////
// Class: URMPolicy
////////////////////////////////////////
namespace Eltator.AM
{
	/// <summary>
	/// Schema: [AM.URMPolicy]
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.URMPolicy")]
	[Serializable]
	public class URMPolicy : AomObject
	{
		/// <summary>
		/// Same subclass hook as in URMGroupBehaviour, called without arguments.
		/// </summary>
		public static Assembly SubClassAssembly;

		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.URMPolicy";

		/// Name of attribute 'Name'.
		public const string NameSchemaName = "Name";

		/// Name of attribute 'Description'.
		public const string DescriptionSchemaName = "Description";

		/// Name of attribute 'PolicyType'.
		public const string PolicyTypeSchemaName = "PolicyType";

		/// Name of object 'GroupMembershipActions'.
		public const string GroupMembershipActionsSchemaName = "GroupMembershipActions";

		/// Name of object 'PrivilegeActions'.
		public const string PrivilegeActionsSchemaName = "PrivilegeActions";

		protected URMPolicy(){
		}

		#region Manufacture
		/// <summary>
		/// Create a new instance of Class URMPolicy.
		/// </summary>
		public static URMPolicy ManufactureInstance()
		{
			URMPolicy anInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type aClass = SubClassAssembly.GetType(SubClassName);
				anInstance = aClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPolicy;
			}
			else
			{
				anInstance = new URMPolicy();
			}
			
			if (anInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicy");
			
			anInstance.Reset();
			return anInstance;
		}
		#endregion

		#region Class Properties
		#region AomSchemaClassName
		/// <summary>
		/// Get the AomSchemaClassName
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{return "AM.URMPolicy";}
		}                
		#endregion

		#region AomSchemaDefinition
		/// <summary>
		/// Get the AomSchemaDefinition
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get{return AMSchema.Definition;}
		}
		#endregion
		#endregion

		#region Attributes & Enums
		/// <summary>
		/// Property for attribute 'Name'.
		/// </summary>		
		[AomXmlAttribute]		
		public string Name
		{		
			get			
			{
				object anObject;
				// The stored value wins over the schema default; only a missing schema entry makes
				// the getter throw.
				if (m_attributes.TryGetValue(NameSchemaName, out anObject))
					return Convert.ToString(anObject);
				AomAttribute theAttribute = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out theAttribute))
					return Convert.ToString(theAttribute.Default);
				throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set
			{
				object anOldValue;		
				bool useDefault = false;
				if (!m_attributes.TryGetValue(NameSchemaName, out anOldValue))
				{
					AomAttribute theAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out theAttribute))
					{
						anOldValue = Convert.ToString(theAttribute.Default);
						useDefault = true;
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, NameSchemaName,  true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_attributes[NameSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(NameSchemaName);
					
					if (aManager != null)
						aManager.Commit();
				}
				catch (Exception exc)
				{
					if (exc is AomBusinessRuleViolationException)
					{
						// Violation of a business rule - just undo the current set of actions.
						if (aManager != null)
							aManager.Undo();
					}
					else
					{
						if (aManager != null)
							aManager.Rollback();
					}
					
					throw exc;
				}
			}
		}

		/// <summary>
		/// Property for attribute 'Description'.
		/// </summary>		
		[AomXmlAttribute]		
		public string Description
		{		
			get			
			{
				object anObject;
				if (m_attributes.TryGetValue(DescriptionSchemaName, out anObject))
					return Convert.ToString(anObject);
				AomAttribute theAttribute = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out theAttribute))
					return Convert.ToString(theAttribute.Default);
				throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Description' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set
			{
				object anOldValue;		
				bool useDefault = false;
				if (!m_attributes.TryGetValue(DescriptionSchemaName, out anOldValue))
				{
					AomAttribute theAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out theAttribute))
					{
						anOldValue = Convert.ToString(theAttribute.Default);
						useDefault = true;
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, DescriptionSchemaName,  true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_attributes[DescriptionSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(DescriptionSchemaName);
					
					if (aManager != null)
						aManager.Commit();
				}
				catch (Exception exc)
				{
					if (exc is AomBusinessRuleViolationException)
					{
						// Violation of a business rule - just undo the current set of actions.
						if (aManager != null)
							aManager.Undo();
					}
					else
					{
						if (aManager != null)
							aManager.Rollback();
					}
					
					throw exc;
				}
			}
		}

		/// <summary>
		/// Property for attribute 'PolicyType'.
		/// </summary>		
		[AomXmlEnum(Type="Integer")]		
		public URMPolicyType PolicyType
		{		
			get			
			{
				object anObject;
				if (m_enums.TryGetValue(PolicyTypeSchemaName, out anObject))
					return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), anObject.ToString());
				else
				{
					AomEnum theEnum = null;
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out theEnum))
						return (URMPolicyType) Enum.Parse(typeof(URMPolicyType), theEnum.Value.ToString());
					throw new ApplicationException("ERROR: The enum 'AM.URMPolicy.PolicyType' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			
			set
			{
				// Values outside URMPolicyType throw before OnChanging, so listeners never see
				// them.
				if (!URMPolicyTypeHelpers.IsValid(value))
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPolicyTypeHelpers.AllowedValues);
				
				object oldValue;		
				bool useDefault = false;
				if (!m_enums.TryGetValue(PolicyTypeSchemaName, out oldValue))
				{
					AomEnum theEnum;
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out theEnum))
					{
						useDefault = true;
						oldValue = (URMPolicyType) Enum.Parse(typeof(URMPolicyType), theEnum.Value.ToString());
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, PolicyTypeSchemaName,  true, value, oldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_enums[PolicyTypeSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(PolicyTypeSchemaName);
					
					if (aManager != null)
						aManager.Commit();
				}
				catch (Exception exc)
				{
					if (exc is AomBusinessRuleViolationException)
					{
						// Violation of a business rule - just undo the current set of actions.
						if (aManager != null)
							aManager.Undo();
					}
					else
					{
						if (aManager != null)
							aManager.Rollback();
					}
					
					throw exc;
				}
			}
		}
		#endregion

		/// <summary>
		/// This property contains the object value for subelement 'GroupMembershipActions'.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMGroupBehaviourDictionary GroupMembershipActions
		{
			get
			{
				object anObject;
				// Reading this property when nothing is stored creates an empty dictionary, stores
				// it and subscribes to it, so a getter can add a child object.
				if (m_objects.TryGetValue(GroupMembershipActionsSchemaName, out anObject))
					return (URMGroupBehaviourDictionary) anObject;

				URMGroupBehaviourDictionary theReferenceObject = URMGroupBehaviourDictionary.ManufactureInstance();
				// Without this check, a null result from a subclass factory would be stored and
				// subscribed to.
				if (theReferenceObject != null)
				{
					m_objects[GroupMembershipActionsSchemaName] = theReferenceObject;
					SubscribeToChildObject(GroupMembershipActionsSchemaName, theReferenceObject);  // Subscribe to an owned object's events.
				}
				
				return theReferenceObject;
			}
			
			set
			{
				// Only Objects that are not yet owned by another AOM Object can be saved as a subobject value.
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();

				// Objects we need in this scope.
				object anOldValue;
				bool useDefault = false;
				// The old value stays null when nothing was stored; useDefault comes from
				// IsObjectNull rather than from the schema.
				m_objects.TryGetValue(GroupMembershipActionsSchemaName, out anOldValue);
				useDefault = IsObjectNull(GroupMembershipActionsSchemaName);
				PropertyArgs theEventArgs = new PropertyArgs(this, GroupMembershipActionsSchemaName, true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// Unsubscribe to events if we are resetting our value.
				if (anOldValue != null)
				{
					// The old child is unsubscribed before the new one is stored, so its events
					// stop reaching this policy.
					UnsubscribeFromChildObject(GroupMembershipActionsSchemaName);
				}

				// set the actual value.
				m_objects[GroupMembershipActionsSchemaName] = value;
				// Assigning null removes the entry. The next read then creates a fresh empty
				// dictionary rather than returning null.
				if (value == null)
					m_objects.Remove(GroupMembershipActionsSchemaName);
				
				if (value != null)
				{
					SubscribeToChildObject(GroupMembershipActionsSchemaName, value);
				}

				// Register the action in the transaction manager.
				Manager theManager = TransactionManager;
				
				// The child is already swapped and subscribed when the transaction starts; a
				// listener failure undoes or rolls back only through the manager.
				try
				{
					if (theManager != null)
						theManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(GroupMembershipActionsSchemaName);
					
					if (theManager != null)
						theManager.Commit();
				}
				catch (Exception exc)
				{
					if (exc is AomBusinessRuleViolationException)
					{
						// Violation of a business rule - just undo the current set of actions.
						if (theManager != null)
							theManager.Undo();
					}
					else
					{
						if (theManager != null)
							theManager.Rollback();
					}
					
					throw exc;
				}
			}
		}

		/// <summary>
		/// This property contains the object value for subelement 'PrivilegeActions'.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMPrivilegeDictionary PrivilegeActions
		{
			get
			{
				object anObject;
				// Lazily creates, stores and subscribes to an empty privilege dictionary in the
				// same way as GroupMembershipActions.
				if (m_objects.TryGetValue(PrivilegeActionsSchemaName, out anObject))
					return (URMPrivilegeDictionary) anObject;

				URMPrivilegeDictionary theReferenceObject = URMPrivilegeDictionary.ManufactureInstance();
				if (theReferenceObject != null)
				{
					m_objects[PrivilegeActionsSchemaName] = theReferenceObject;
					SubscribeToChildObject(PrivilegeActionsSchemaName, theReferenceObject);  // Subscribe to an owned object's events.
				}
				
				return theReferenceObject;
			}
			
			set
			{
				// Only Objects that are not yet owned by another AOM Object can be saved as a subobject value.
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();

				// Objects we need in this scope.
				object anOldValue;
				bool useDefault = false;
				m_objects.TryGetValue(PrivilegeActionsSchemaName, out anOldValue);
				useDefault = IsObjectNull(PrivilegeActionsSchemaName);
				PropertyArgs theEventArgs = new PropertyArgs(this, PrivilegeActionsSchemaName, true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// Unsubscribe to events if we are resetting our value.
				if (anOldValue != null)
				{
					UnsubscribeFromChildObject(PrivilegeActionsSchemaName);
				}

				// set the actual value.
				m_objects[PrivilegeActionsSchemaName] = value;
				// Null clears the entry, so the getter builds a new empty dictionary on the next
				// access.
				if (value == null)
					m_objects.Remove(PrivilegeActionsSchemaName);
				
				if (value != null)
				{
					SubscribeToChildObject(PrivilegeActionsSchemaName, value);
				}

				// Register the action in the transaction manager.
				Manager theManager = TransactionManager;
				
				try
				{
					if (theManager != null)
						theManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(PrivilegeActionsSchemaName);
					
					if (theManager != null)
						theManager.Commit();
				}
				catch (Exception exc)
				{
					if (exc is AomBusinessRuleViolationException)
					{
						// Violation of a business rule - just undo the current set of actions.
						if (theManager != null)
							theManager.Undo();
					}
					else
					{
						if (theManager != null)
							theManager.Rollback();
					}
					
					throw exc;
				}
			}
		}

		#region ToString
		#region Override
		/// <summary>
		/// To String.
		/// </summary>
		public override string ToString()
		{
			// ToString returns the XML serialization, not a short label.
			return Xml;
		}
		#endregion	
		#endregion
	}
}
