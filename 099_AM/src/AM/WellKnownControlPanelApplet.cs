/*
 * Represents one rule item whose two enum properties, PolicyAction and ControlPanelId, are kept in
 * the inherited m_enums dictionary under their schema names rather than in fields. A getter
 * returns the stored value if there is one, else the default from AMSchema's static enum table,
 * and throws if neither exists. A setter validates the value, raises OnChanging and stores it. It
 * then raises OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is
 * present, undoing or rolling back before rethrowing on failure. Because the constructor is
 * protected, outside code creates instances through ManufactureInstance.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.Security.Cryptography;
using System.DirectoryServices;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.ComponentModel;

namespace AM {
	/// <summary>
	/// Class Version: 15.0.154.0
	/// Schema Version: 15.0.154.0
	/// </summary>
	[System.Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.WellKnownControlPanelApplet")]
	public class  WellKnownControlPanelApplet : RuleItem
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelApplet";
		/// <summary>
		/// These names are the m_enums keys and the property names passed to change events; the
		/// schema table instead uses the fully qualified form
		/// "AM.WellKnownControlPanelApplet.&lt;name&gt;".
		/// </summary>
		public const string PolicyActionSchemaName = "PolicyAction";
		public const string ControlPanelIdSchemaName = "ControlPanelId";
		 protected   WellKnownControlPanelApplet() {}
		 public static WellKnownControlPanelApplet ManufactureInstance() {
			WellKnownControlPanelApplet ReturnObject = null;
			// A non-empty SubClassName in SubClassAssembly takes precedence over direct
			// construction; either way the object is Reset before it is returned.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type asmType = SubClassAssembly.GetType(SubClassName);
				ReturnObject = asmType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as WellKnownControlPanelApplet;
				if(ReturnObject == null)
				{
				}
			}
			else
			{
				ReturnObject = new WellKnownControlPanelApplet();
			}
			if(ReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class WellKnownControlPanelApplet");
			}
			ReturnObject.Reset();
			return ReturnObject;
		}
		[System.ComponentModel.Category("Aom Schema Definition")] public override string AomSchemaClassName {get {return "AM.WellKnownControlPanelApplet";}}
		[System.ComponentModel.Category("Aom Schema Definition")] public override Definition AomSchemaDefinition {get {return AMSchema.Definition;}}
		[AomXmlEnum(Type="Integer")] public ControlPanelURMPolicy PolicyAction {
			get {
				// Check the object's dynamic collection first
				if (m_enums.TryGetValue(PolicyActionSchemaName, out var value))
				{
					// Parsing value.ToString() accepts either a stored enum member name or its
					// integer text, so the stored object need not be a ControlPanelURMPolicy.
					return (ControlPanelURMPolicy)(Enum.Parse(typeof(ControlPanelURMPolicy), value.ToString()));
				}
				// Then try the schema static collection
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out var schemaValue))
				{
					return (ControlPanelURMPolicy)(Enum.Parse(typeof(ControlPanelURMPolicy), schemaValue.Value.ToString()));
				}
				// The value is not defined in either the static or dynamic collections
				throw new ApplicationException("ERROR: The enum 'AM.WellKnownControlPanelApplet.PolicyAction' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				// Validation comes first, so an invalid value raises no events and leaves m_enums
				// untouched.
				if (!ControlPanelURMPolicyHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
				}

				// Get the current value. If it doesn't exist in the dynamic
				// collection, then get the default value from the static schema
				object oldValue;
				bool oldValueIsDefaultSchemaValue = false;
				// If neither collection has a value, oldValue stays null and the default flag
				// stays false, so listeners see no previous value.
				if (!m_enums.TryGetValue(PolicyActionSchemaName, out oldValue))
				{
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out var schemaValue))
					{
						oldValueIsDefaultSchemaValue = true;
						oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), schemaValue.Value.ToString());
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, PolicyActionSchemaName, true, value,
					oldValue, oldValueIsDefaultSchemaValue);

				// OnChanging runs before the store, so an exception it throws leaves the previous
				// value in place; the CHANGED notification follows only after the new value is
				// written.
				OnChanging(this, args);

				// Add the new value to the dynamic collection
				m_enums[PolicyActionSchemaName] = value;

				// The new value is already in m_enums before the transaction begins; the
				// transaction brackets only the CHANGED and property-changed notifications.
				Manager xact = TransactionManager;
				try
				{
					if (xact != null)
					{
						xact.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);
					OnPropertyChanged(PolicyActionSchemaName);

					if (xact != null)
					{
						xact.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation triggers Undo and any other exception triggers
					// Rollback; in both cases the exception propagates to the caller.
					if (e is AomBusinessRuleViolationException){if (xact != null){xact.Undo();}}
					else{if (xact != null){xact.Rollback();}}
					throw e;
				}
			}
		}

		/// <summary>
		/// Follows the same lookup, validation, event and transaction steps as PolicyAction, using
		/// URMControlPanelConstant and its helpers.
		/// </summary>
		[AomXmlEnum(Type="Integer")] public URMControlPanelConstant ControlPanelId {
			get {
				// Check the object's dynamic collection first
				if (m_enums.TryGetValue(ControlPanelIdSchemaName, out var value))
				{
					return (URMControlPanelConstant)(Enum.Parse(typeof(URMControlPanelConstant), value.ToString()));
				}
				// Then try the schema static collection
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out var schemaValue))
				{
					return (URMControlPanelConstant)(Enum.Parse(typeof(URMControlPanelConstant), schemaValue.Value.ToString()));
				}
				// The value is not defined in either the static or dynamic collections
				throw new ApplicationException("ERROR: The enum 'AM.WellKnownControlPanelApplet.ControlPanelId' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				if (!URMControlPanelConstantHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMControlPanelConstantHelpers.AllowedValues);
				}

				// Get the current value. If it doesn't exist in the dynamic
				// collection, then get the default value from the static schema
				object oldValue;
				bool oldValueIsDefaultSchemaValue = false;
				// As with PolicyAction, a value missing from both collections leaves oldValue
				// null.
				if (!m_enums.TryGetValue(ControlPanelIdSchemaName, out oldValue))
				{
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out var schemaValue))
					{
						oldValueIsDefaultSchemaValue = true;
						oldValue = (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), schemaValue.Value.ToString());
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, ControlPanelIdSchemaName, true, value,
					oldValue, oldValueIsDefaultSchemaValue);

				OnChanging(this, args);

				// Add the new value to the dynamic collection
				m_enums[ControlPanelIdSchemaName] = value;

				Manager xact = TransactionManager;
				try
				{
					if (xact != null)
					{
						xact.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);
					OnPropertyChanged(ControlPanelIdSchemaName);

					if (xact != null)
					{
						xact.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException){if (xact != null){xact.Undo();}}
					else{if (xact != null){xact.Rollback();}}
					throw e;
				}
			}
		}
		/// <summary>
		/// ToString returns the object's Xml form rather than a type name.
		/// </summary>
		public override String ToString() { return Xml;}
	} // end class WellKnownControlPanelApplet
} // end namespace AM
