using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// Rule item for a well-known control panel applet, holding a policy action and an applet
	/// identifier as enums kept by schema name.
	/// </summary>
	[Serializable][AomXmlClass(FullyQualifiedName = "AM.WellKnownControlPanelApplet")]
	public class WellKnownControlPanelApplet
		: RuleItem
	{

		// AOM Schema Members

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public new const string AomStaticSchemaClassName = "AM.WellKnownControlPanelApplet";

		// Schema property names
		public const string PolicyActionSchemaName = "PolicyAction";
		public const string ControlPanelIdSchemaName = "ControlPanelId";
	
		protected WellKnownControlPanelApplet()
		{
		}

		public static WellKnownControlPanelApplet ManufactureInstance()
		{
			WellKnownControlPanelApplet o = null;
			
			// The subclass path is taken only when both the assembly and a non-empty class name
			// are set; its ManufactureInstance is called with no arguments.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				o = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as WellKnownControlPanelApplet;
				if (o == null)
				{
				}
			}
			else
			
				o = new WellKnownControlPanelApplet();
			
			if (o == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class WellKnownControlPanelApplet");

			o.Reset();

			return o;

		}
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return AomStaticSchemaClassName;
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		// Property Accessors

		[AomXmlEnum(Type = "Integer")]
		public ControlPanelURMPolicy PolicyAction
		{

			get
			{
				object backValue;
				if (m_enums.TryGetValue(PolicyActionSchemaName, out backValue))
				{
					// Stored values are parsed back through their string form, so a stored value
					// must be a member name or number that Enum.Parse accepts.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), backValue.ToString());
				}

				// We do not allow unset enums without a default value to be returned.
				AomEnum aomEnum;
				// When unset, the schema default is returned; if the schema has no entry the
				// getter throws rather than return an unset value.
				if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out aomEnum))
				{
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), (String)aomEnum.Value.ToString());
				}
				// The enum was not found in the schema.
				throw new ApplicationException("ERROR: The enum 'AM.WellKnownControlPanelApplet.PolicyAction' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{


				// Values outside ControlPanelURMPolicyHelpers' allowed set are rejected before any
				// event fires or state changes.
				if (!ControlPanelURMPolicyHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
				}

				object backValue;
				bool backValueIsSchemaDefault = false;

				// Attempt to get the backing field. If not found, use the schema default if available
				if (!m_enums.TryGetValue(PolicyActionSchemaName, out backValue))
				{
					AomEnum schemaEnum;
					if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out schemaEnum))
					{
						// Marks that the old value in the event args is the schema default rather
						// than a stored value; if the schema has no entry, the old value stays
						// null and the flag stays false.
						backValueIsSchemaDefault = true;
						backValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), (String)schemaEnum.Value.ToString());
					}
				}

				// The args start as a pre-change notification; the same object is reused for the
				// changed event once its Type is switched.
				PropertyArgs args = new PropertyArgs(this, WellKnownControlPanelApplet.PolicyActionSchemaName, true, (object)value, backValue, backValueIsSchemaDefault);

				// Firstly, let everyone know that the property is about to change
				this.OnChanging(this, args);

				// Set the new backting field value. We do this in all cases, even when backValueIsSchemaDefault is true.
				m_enums[WellKnownControlPanelApplet.PolicyActionSchemaName] = (object)value;

				// Start a transaction for the property set operation
				Manager tm = this.TransactionManager;
				// The new value is already stored before the transaction begins, so a failure here
				// relies on Undo or Rollback to restore it.
				try
				{
					if (tm != null)
					{
						// some other object might be in the middle of a transaction, so make sure we don't dispose of theirs
						tm.BeginTransaction();
					}

					// By this point the property has changed, so we create a new event with the correct action
					args.Type = Action.PropertyValueSet;

					// Invoke a changed event.
					this.OnChanged(this, args);
					this.OnPropertyChanged(WellKnownControlPanelApplet.PolicyActionSchemaName);

					// finish off the transaction
					if (tm != null)
						tm.Commit();
				}
				catch (Exception e)
				{
					// Business rule violations are undone, any other failure is rolled back, and
					// the exception is rethrown in both cases.
					if (e is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					// throw(e) rethrows the same object but resets its stack trace to this point.
					throw(e);
				}
				finally
				{
				}



			}
		}

		/// <summary>
		/// Follows the same get and set rules as PolicyAction, with URMControlPanelConstantHelpers
		/// as the allowed set.
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public URMControlPanelConstant ControlPanelId
		{

			get
			{
				object backValue;
				if (m_enums.TryGetValue(ControlPanelIdSchemaName, out backValue))
				{
					// Stored values are parsed back through their string form, so a stored value
					// must be a member name or number that Enum.Parse accepts.
					return (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), backValue.ToString());
				}

				// We do not allow unset enums without a default value to be returned.
				AomEnum aomEnum;
				// When unset, the schema default is returned; if the schema has no entry the
				// getter throws.
				if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out aomEnum))
				{
					return (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), (String)aomEnum.Value.ToString());
				}
				// The enum was not found in the schema.
				throw new ApplicationException("ERROR: The enum 'AM.WellKnownControlPanelApplet.ControlPanelId' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{


				// Invalid identifiers are rejected before any event fires or state changes.
				if (!URMControlPanelConstantHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMControlPanelConstantHelpers.AllowedValues);
				}

				object backValue;
				bool backValueIsSchemaDefault = false;

				// Attempt to get the backing field. If not found, use the schema default if available
				if (!m_enums.TryGetValue(ControlPanelIdSchemaName, out backValue))
				{
					AomEnum schemaEnum;
					if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out schemaEnum))
					{
						backValueIsSchemaDefault = true;
						backValue = (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), (String)schemaEnum.Value.ToString());
					}
				}

				PropertyArgs args = new PropertyArgs(this, WellKnownControlPanelApplet.ControlPanelIdSchemaName, true, (object)value, backValue, backValueIsSchemaDefault);

				// Firstly, let everyone know that the property is about to change
				this.OnChanging(this, args);

				// Set the new backting field value. We do this in all cases, even when backValueIsSchemaDefault is true.
				m_enums[WellKnownControlPanelApplet.ControlPanelIdSchemaName] = (object)value;

				// Start a transaction for the property set operation
				Manager tm = this.TransactionManager;
				// The new value is already stored before the transaction begins, so a failure
				// relies on Undo or Rollback to restore it.
				try
				{
					if (tm != null)
					{
						// some other object might be in the middle of a transaction, so make sure we don't dispose of theirs
						tm.BeginTransaction();
					}

					// By this point the property has changed, so we create a new event with the correct action
					args.Type = Action.PropertyValueSet;

					// Invoke a changed event.
					this.OnChanged(this, args);
					this.OnPropertyChanged(WellKnownControlPanelApplet.ControlPanelIdSchemaName);

					// finish off the transaction
					if (tm != null)
						tm.Commit();
				}
				catch (Exception e)
				{
					// Business rule violations are undone, other failures rolled back, and the
					// exception is rethrown in both cases.
					if (e is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					throw(e);
				}
				finally
				{
				}



			}
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
