#region Compiler Directives

using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

#endregion

namespace Bravitor.AM
{
	/// <summary>
	/// A System Control that allows the retrieval of information from the Windows Eventlog
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EventlogControl")]
	public class EventlogControl : SystemControl
	{
		#region Public Members
		#region Manufacture Support
		/// <summary>
		/// Set both SubClassAssembly and SubClassName to make ManufactureInstance build the named
		/// subclass instead of this class; a non-empty name is required.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion
		#region AOM Object Schema Constants
		public const string LogNameSchemaName = "LogName";
		#endregion
		#endregion
		#region Internal Optimisation Members
		#endregion
		#region Implementation
		#region Creation And Destruction
		protected EventlogControl()
		{
		}
		#region Manufacture Methods
		/// <summary>
		/// Creates an instance and resets it. Throws AomApplicationException when no object
		/// results, for example when the subclass factory returns something that is not an
		/// EventlogControl.
		/// </summary>
		public static EventlogControl ManufactureInstance()
		{
			EventlogControl theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if the subclass assembly is registered and try and manufacture an instance using the subclass specified in the schema
				System.Type theSubClassType = SubClassAssembly.GetType(SubClassName);
				// Calls a static ManufactureInstance on the subclass with no arguments. If GetType
				// finds no such type, theSubClassType is null and this line throws.
				theObject = theSubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EventlogControl;
				
				// If an exception is not throw then most likely the subclass implementation is deficient
				if (theObject == null)
				{
				}
			}
			else
			{
				// Manufacture an instance of the Object
				theObject = new EventlogControl();
			}

			if (theObject == null)
			{
                throw new AomApplicationException("ERROR: Failed to create an instance of class EventlogControl");
			}

			// Reset runs on every instance, including subclass ones, so callers always receive an
			// object in its starting state.
			theObject.Reset();

			return theObject;
		}
		#endregion
		#endregion
		#region AOM Object Meta-information
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EventlogControl";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Object Attributes
		/// <summary>
		/// The name of the log to use.
		/// </summary>
		[AomXmlAttribute]
		public virtual string LogName
		{
			get
			{
				// See if the attribute has been previously set and return it
				object theValue;
				// Only values set explicitly are stored in m_attributes; an unset LogName falls
				// through to the schema default.
				if (m_attributes.TryGetValue(LogNameSchemaName, out theValue) == true)
				{
					return System.Convert.ToString(theValue);
				}
				else
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out theAttributeSchema))
					{
						return System.Convert.ToString(theAttributeSchema.Default);
					}
					// Reaching this means the static schema has no entry for this attribute, so
					// there is no default to return.
					throw new ApplicationException("ERROR: The attribute 'AM.EventlogControl.LogName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// When nothing is stored yet, the schema default stands in as the old value, and
				// isDefault marks the change as leaving the default.
				if (!(m_attributes.TryGetValue(LogNameSchemaName, out oldValue)))
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out theAttributeSchema))
					{
						oldValue = System.Convert.ToString(theAttributeSchema.Default);
						isDefault = true;
					}
				}

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, LogNameSchemaName, true, value, oldValue, isDefault);
				// OnChanging runs before the value is stored, so a handler that throws here leaves
				// the attribute unchanged.
				OnChanging(this, e);

				// Set the value
				m_attributes[LogNameSchemaName] = value;

				// The manager is read once, so begin, commit, undo and rollback all act on the
				// same manager.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(LogNameSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					// A business-rule violation raised by a Changed handler is undone; any other
					// exception is rolled back. Either way the exception propagates to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		#endregion
		#region Object References
		#endregion
		#region Queries
		/// <summary>
		/// Returns the XML form of the object, not a short display name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		#region AOM Schema Names
		public static string AomStaticSchemaClassName = "AM.EventlogControl";
		#endregion
		#endregion
	}
}
