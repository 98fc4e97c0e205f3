/*
 * Holds one string attribute, Policy, that names a URMPolicy, and turns it into the policy object
 * through a named resolver. A read returns the stored value or, when none is stored, the default
 * from AMSchema's static definition. A write raises Changing and stores the value. It then raises
 * Changed and PropertyChanged inside a transaction when a transaction manager is present, and
 * undoes or rolls that transaction back if a handler throws. ManufactureInstance builds the
 * object, optionally through a configured subclass, and resets it before use.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace AM
{
	[System.SerializableAttribute]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPolicyReference")]
	public class URMPolicyReference : AomObject
	{
		#region Fields and Constants
		public static string AomStaticSchemaClassName = "AM.URMPolicyReference";
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Key under which Policy is stored in m_attributes, and the name carried by its change
		/// events and its reference lookup.
		/// </summary>
		public const String PolicySchemaName = "Policy";
		#endregion Fields and Constants

		#region Construction
		protected URMPolicyReference()
		{
		}
		#endregion Construction

		#region Factory Methods

		public static URMPolicyReference ManufactureInstance()
		{
			URMPolicyReference o = null;

			// The subclass route needs both settings and a non-empty name. The named type's static
			// ManufactureInstance is called with no arguments. A result of any other type becomes
			// null, which the check below turns into an AomApplicationException.
			if ((SubClassAssembly != null) &&
				(SubClassName != null) &&
				(SubClassName.Length > 0))
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				o = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as URMPolicyReference;
			}
			else
			{
				o = new URMPolicyReference();
			}

			if (o == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReference");
			}

			o.Reset();

			return o;
		}

		#endregion Factory Methods

		#region Schema Definition Helpers

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPolicyReference";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion Schema Definition Helpers

		#region Attribute Properties
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.String Policy
		{
			get
			{
				object o;

				// A stored value takes priority over the schema default, even when the stored
				// value is null; Convert.ToString turns null into an empty string.
				if (m_attributes.TryGetValue(PolicySchemaName, out o))
				{
					return Convert.ToString(o);
				}
				AomAttribute attrSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out attrSchema))
				{
					return Convert.ToString(attrSchema.Default);
				}
				// Reached only when there is neither a stored value nor a schema entry for this
				// attribute.
				throw new ApplicationException("ERROR: The attribute 'AM.URMPolicyReference.Policy' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oOldValue;
				bool defaultOld = false;

				// Old value for the event is the stored one, or else the schema default with
				// defaultOld set to true. If neither exists, the old value stays null.
				if (!m_attributes.TryGetValue(PolicySchemaName, out oOldValue))
				{
					AomAttribute attrSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out attrSchema))
					{
						oOldValue = Convert.ToString(attrSchema.Default);
						defaultOld = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, PolicySchemaName, true, value, oOldValue, defaultOld);
				// Changing fires before the write, so a handler that throws here leaves
				// m_attributes unchanged and no transaction is begun.
				OnChanging(this, e);

				// The value is stored before the transaction begins, so Changed and
				// PropertyChanged handlers already read the new value.
				m_attributes[PolicySchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					// If we're under transaction control then we need to broadcast the fact
					// that the write operation is starting first.
					if (tm != null)
					{
						tm.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.Changed;

					//
					// Dispatch the change to any subscribers
					//
					OnChanged(this, e);

					//
					// Fire the property changed event
					//
					OnPropertyChanged(PolicySchemaName);

					//
					// Now that all has gone well, and all the above code fragments completed
					// without exceptions being thrown then we can kill the transaction and
					// commit the changes that were actually made. If all did not go well
					// then all changes for this transaction will be rolled back.
					//
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business-rule violation is undone and any other failure is rolled back;
					// either way the exception still reaches the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		#endregion Attribute Properties

		#region Object Reference Properties
		[AomObjectReference(ReferenceResolver = "AM.URMPolicies.Resolver", ReferenceType = "AM.URMPolicy", AttributeName="Policy")]
		[Browsable(false)]
		public URMPolicy PolicyObject
		{
			get
			{
				// Resolution goes through the manager's "AM.URMPolicies.Resolver", passing the
				// Policy attribute name and this object. A result that is not a URMPolicy comes
				// back as null.
				URMPolicy target = m_transactionManager.ResolveReference("AM.URMPolicies.Resolver", PolicySchemaName, this) as URMPolicy;
				return target;
			}
			set
			{
			}
		}
		#endregion Object Reference Properties

		#region Utility Methods
		public override String ToString()
		{
			return Xml;
		}

		#endregion Utility Methods
	}
}
