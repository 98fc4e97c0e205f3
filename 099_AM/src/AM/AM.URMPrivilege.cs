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
	/// <summary>
	/// One privilege entry with a Name, an Action and a system Privilege constant. Action and
	/// Privilege are stored as enums and written to XML as integers.
	/// </summary>
	[System.SerializableAttribute]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPrivilege")]
	public class URMPrivilege : AomObject
	{
		#region Fields and Constants
		public static string AomStaticSchemaClassName = "AM.URMPrivilege";
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public const String NameSchemaName = "Name";
		public const String ActionSchemaName = "Action";
		public const String PrivilegeSchemaName = "Privilege";
		#endregion Fields and Constants

		#region Construction
		protected URMPrivilege()
		{
		}
		#endregion Construction

		#region Factory Methods

		/// <summary>
		/// This factory follows the same subclass rules as the others, called with no arguments.
		/// Reset runs before the instance is returned.
		/// </summary>
		public static URMPrivilege ManufactureInstance()
		{
			URMPrivilege o = null;

			if ((SubClassAssembly != null) &&
				(SubClassName != null) &&
				(SubClassName.Length > 0))
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				o = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as URMPrivilege;
			}
			else
			{
				o = new URMPrivilege();
			}

			if (o == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilege");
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
				return "AM.URMPrivilege";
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
		public System.String Name
		{
			get
			{
				object o;

				if (m_attributes.TryGetValue(NameSchemaName, out o))
				{
					return Convert.ToString(o);
				}
				AomAttribute attrSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out attrSchema))
				{
					return Convert.ToString(attrSchema.Default);
				}
				throw new ApplicationException("ERROR: The attribute 'AM.URMPrivilege.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Order is Changing, store, then begin, Changed, PropertyChanged and Commit. Changed
			// handlers therefore run inside the transaction and can cause a rollback.
			set
			{
				object oOldValue;
				bool defaultOld = false;

				if (!m_attributes.TryGetValue(NameSchemaName, out oOldValue))
				{
					AomAttribute attrSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out attrSchema))
					{
						oOldValue = Convert.ToString(attrSchema.Default);
						defaultOld = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, NameSchemaName, true, value, oOldValue, defaultOld);
				OnChanging(this, e);

				m_attributes[NameSchemaName] = value;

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
					OnPropertyChanged(NameSchemaName);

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

		#region Enum Properties
		[ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type="Integer")]
		public URMPrivilegeAction Action
		{
			// A stored enum is round-tripped through its string and Enum.Parse, which accepts
			// either a name or a number. Without a stored value, the schema's enum default is
			// used.
			get
			{
				object o;

				if (m_enums.TryGetValue(ActionSchemaName, out o))
				{
					return (URMPrivilegeAction) Enum.Parse(typeof(URMPrivilegeAction), o.ToString());
				}
				AomEnum enumSchema;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out enumSchema))
				{
					return (URMPrivilegeAction) Enum.Parse(typeof(URMPrivilegeAction), enumSchema.Value.ToString());
				}
				throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Action' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Values outside 0 to 3 are rejected before any event fires, so nothing has changed
			// when the exception is thrown.
			set
			{
				if (!URMPrivilegeActionHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeActionHelpers.AllowedValues);
				}

				object oOldValue;
				bool defaultOld = false;

				// If Action was never set, the schema default is reported as the old value and
				// defaultOld is set.
				if (!m_enums.TryGetValue(ActionSchemaName, out oOldValue))
				{
					AomEnum enumSchema;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out enumSchema))
					{
						defaultOld = true;
						oOldValue = (URMPrivilegeAction) Enum.Parse(typeof(URMPrivilegeAction), enumSchema.Value.ToString());
					}
				}

				PropertyArgs e = new PropertyArgs(this, ActionSchemaName, true, value, oOldValue, defaultOld);
				OnChanging(this, e);

				m_enums[ActionSchemaName] = value;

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
					OnPropertyChanged(ActionSchemaName);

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
		#endregion Enum Properties

		#region Enum Properties
		[ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type="Integer")]
		public URMPrivilegeConstant Privilege
		{
			// Reads the stored constant, or else the schema default. It throws if the schema lacks
			// the Privilege entry.
			get
			{
				object o;

				if (m_enums.TryGetValue(PrivilegeSchemaName, out o))
				{
					return (URMPrivilegeConstant) Enum.Parse(typeof(URMPrivilegeConstant), o.ToString());
				}
				AomEnum enumSchema;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out enumSchema))
				{
					return (URMPrivilegeConstant) Enum.Parse(typeof(URMPrivilegeConstant), enumSchema.Value.ToString());
				}
				throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Privilege' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Only 0 to 34 pass validation, and the check runs before the Changing event.
			set
			{
				if (!URMPrivilegeConstantHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeConstantHelpers.AllowedValues);
				}

				object oOldValue;
				bool defaultOld = false;

				// Looks up the schema default to report as the old value when Privilege was never
				// set.
				if (!m_enums.TryGetValue(PrivilegeSchemaName, out oOldValue))
				{
					AomEnum enumSchema;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out enumSchema))
					{
						defaultOld = true;
						oOldValue = (URMPrivilegeConstant) Enum.Parse(typeof(URMPrivilegeConstant), enumSchema.Value.ToString());
					}
				}

				PropertyArgs e = new PropertyArgs(this, PrivilegeSchemaName, true, value, oOldValue, defaultOld);
				OnChanging(this, e);

				m_enums[PrivilegeSchemaName] = value;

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
					OnPropertyChanged(PrivilegeSchemaName);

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
		#endregion Enum Properties

		#region Utility Methods
		public override String ToString()
		{
			return Xml;
		}

		#endregion Utility Methods
	}
}
