/*
 * Holds one schema-backed record with two text attributes and one enum attribute, storing values
 * in the base class's m_attributes and m_enums dictionaries under the schema-name constants. Reads
 * return the stored value if present, else the default from the static AM schema, and throw if the
 * schema lacks the entry. Each write raises a changing event, stores the value, then raises
 * changed and property-changed notifications inside a transaction that commits, or is undone on a
 * business-rule violation and rolled back on any other error. Instances come from
 * ManufactureInstance, which can hand creation to a configured subclass and always resets the
 * result.
 */
using System;
using System.CodeDom.Compiler;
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
// Class: URMGroupBehaviour
////////////////////////////////////////
namespace Eltator.AM
{
	/// <summary>
	/// Schema: [AM.URMGroupBehaviour]
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.URMGroupBehaviour")]
	[Serializable]
	public class URMGroupBehaviour : AomObject
	{
		/// <summary>
		/// Used together with SubClassName: when both are set and the name is non-empty,
		/// ManufactureInstance creates the named type from this assembly instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly;

		public static string SubClassName;

		/// <summary>
		/// Holds the same text that AomSchemaClassName returns; the two must stay in step.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMGroupBehaviour";

		/// Name of attribute 'DisplayName'.
		public const string DisplayNameSchemaName = "DisplayName";

		/// Name of attribute 'SID'.
		public const string SIDSchemaName = "SID";

		/// Name of attribute 'Action'.
		public const string ActionSchemaName = "Action";

		/// <summary>
		/// Protected so outside code creates instances only through ManufactureInstance, which also
		/// calls Reset.
		/// </summary>
		protected URMGroupBehaviour(){
		}

		#region Manufacture
		/// <summary>
		/// Create a new instance of Class URMGroupBehaviour.
		/// </summary>
		public static URMGroupBehaviour ManufactureInstance()
		{
			URMGroupBehaviour anInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type aClass = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's static ManufactureInstance with no arguments; the `as` cast
				// turns a result of any other type into null, which the check below reports as an
				// error.
				anInstance = aClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMGroupBehaviour;
			}
			else
			{
				anInstance = new URMGroupBehaviour();
			}
			
			if (anInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviour");
			
			// Runs on both paths, so a subclass-made instance is reset here even if its own
			// factory already did so.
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
			get{return "AM.URMGroupBehaviour";}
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
		/// Property for attribute 'DisplayName'.
		/// </summary>		
		[AomXmlAttribute]		
		public string DisplayName
		{		
			get			
			{
				object anObject;
				// A stored entry wins even if it holds null; Convert.ToString then returns an
				// empty string rather than falling back to the schema default.
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out anObject))
					return Convert.ToString(anObject);
				AomAttribute theAttribute = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out theAttribute))
					return Convert.ToString(theAttribute.Default);
				throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.DisplayName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set
			{
				object anOldValue;		
				bool useDefault = false;
				// With no stored value, the change event reports the schema default as the old
				// value and sets useDefault; if the schema has no entry either, the old value
				// stays null and useDefault false.
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out anOldValue))
				{
					AomAttribute theAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out theAttribute))
					{
						anOldValue = Convert.ToString(theAttribute.Default);
						useDefault = true;
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, DisplayNameSchemaName,  true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_attributes[DisplayNameSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					// With no transaction manager the value is still stored and the changed events
					// still fire, only without commit, undo or rollback.
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(DisplayNameSchemaName);
					
					if (aManager != null)
						aManager.Commit();
				}
				catch (Exception exc)
				{
					// A business-rule violation raised by a changed-event handler leads to Undo;
					// any other exception leads to Rollback. In both cases the exception is thrown
					// again to the caller.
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
		/// Property for attribute 'SID'.
		/// </summary>		
		[AomXmlAttribute]		
		public string SID
		{		
			get			
			{
				object anObject;
				// Uses the same lookup order as DisplayName: stored value, then schema default,
				// then an exception when the schema has no entry.
				if (m_attributes.TryGetValue(SIDSchemaName, out anObject))
					return Convert.ToString(anObject);
				AomAttribute theAttribute = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out theAttribute))
					return Convert.ToString(theAttribute.Default);
				throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.SID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set
			{
				object anOldValue;		
				bool useDefault = false;
				// Same old-value rules as DisplayName: the schema default is reported only when
				// nothing is stored yet.
				if (!m_attributes.TryGetValue(SIDSchemaName, out anOldValue))
				{
					AomAttribute theAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out theAttribute))
					{
						anOldValue = Convert.ToString(theAttribute.Default);
						useDefault = true;
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, SIDSchemaName,  true, value, anOldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_attributes[SIDSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					// Runs inside the transaction, so an exception from a property-changed
					// listener also leads to Undo or Rollback.
					OnPropertyChanged(SIDSchemaName);
					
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
		/// Property for attribute 'Action'.
		/// </summary>		
		[AomXmlEnum(Type="Integer")]		
		public URMGroupAction Action
		{		
			get			
			{
				object anObject;
				// The stored value is turned into text and parsed back, so either a URMGroupAction
				// or its text form can be read; text that names no member makes Enum.Parse throw.
				if (m_enums.TryGetValue(ActionSchemaName, out anObject))
					return (URMGroupAction) Enum.Parse(typeof(URMGroupAction), anObject.ToString());
				else
				{
					AomEnum theEnum = null;
					// The enum's default comes from the value of the matching static-schema entry,
					// parsed the same way.
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out theEnum))
						return (URMGroupAction) Enum.Parse(typeof(URMGroupAction), theEnum.Value.ToString());
					throw new ApplicationException("ERROR: The enum 'AM.URMGroupBehaviour.Action' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			
			set
			{
				// Validation comes first, so a value the helper rejects throws before any event
				// fires or anything is stored; the message lists
				// URMGroupActionHelpers.AllowedValues.
				if (!URMGroupActionHelpers.IsValid(value))
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMGroupActionHelpers.AllowedValues);
				
				object oldValue;		
				bool useDefault = false;
				if (!m_enums.TryGetValue(ActionSchemaName, out oldValue))
				{
					AomEnum theEnum;
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out theEnum))
					{
						useDefault = true;
						// The schema default is parsed into a URMGroupAction so the event reports
						// a typed old value, just as a stored value would be.
						oldValue = (URMGroupAction) Enum.Parse(typeof(URMGroupAction), theEnum.Value.ToString());
					}
				}
				PropertyArgs theEventArgs = new PropertyArgs(this, ActionSchemaName,  true, value, oldValue, useDefault);
				
				// Notify interested listeners that we have a changing value.
				OnChanging(this, theEventArgs);
				
				// set the actual value.
				m_enums[ActionSchemaName] = value;

				// Register the action in the transaction manager.
				Manager aManager = TransactionManager;
				
				try
				{
					if (aManager != null)
						aManager.BeginTransaction();
					
					theEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, theEventArgs);
					
					OnPropertyChanged(ActionSchemaName);
					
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

		#region ToString
		#region Override
		/// <summary>
		/// To String.
		/// </summary>
		public override string ToString()
		{
			// Returns the object's Xml form rather than the type name, so logs and debug views
			// show the serialized content.
			return Xml;
		}
		#endregion	
		#endregion
	}
}
