using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// AOM object class inheriting from <see cref='ValroTro.Aom.AomObjectBase'/>  
	/// </summary>
	[Serializable, AomXmlClass(FullyQualifiedName="AM.SystemControl")]
	public class SystemControl : RuleItem 
	{
		///		<summary>
		///		    Gets and sets the value of the xml attribute 'Policy'.
		///	</summary>
		///		<remarks>
		///		    If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlEnum(Type="Integer")]
		public ControlPanelURMPolicy Policy
		{
		
			// Enum values are range-checked before any event fires, so an invalid value never
			// reaches listeners.
			set
			{
				// Make sure the value that is being set is a valid value for the enumeration.
				if (!ControlPanelURMPolicyHelpers.IsValid(value))
				{
					// The message lists the allowed values from
					// ControlPanelURMPolicyHelpers.AllowedValues.
					throw new System.ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " +
						ControlPanelURMPolicyHelpers.AllowedValues);
				}
				
				// Get the current value of the property (if no value is currently defined,
				// use the default from the schema.
				object oldValue;
				bool isSchemaDefault = false;
				// Enums live in m_enums, separate from attributes and child objects.
				if (!m_enums.TryGetValue(PolicySchemaName, out oldValue))
				{
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out var schemaEnum))
					{
						isSchemaDefault = true;
						// The schema default is parsed by name or number into the enum so the
						// event's old value is typed.
						oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), schemaEnum.Value.ToString());
					}
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, PolicySchemaName, true, (object) value, oldValue, isSchemaDefault);
				// Rejection here leaves Policy unchanged.
				OnChanging(this, atEvent);
				
				// Set the value
				m_enums[PolicySchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The new policy is stored before the transaction; reverting relies on Undo or
				// Rollback.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(PolicySchemaName);
					
					// Commit the transaction
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Error from business rule, undo the transaction without recording the
						// events into the transaction manager.
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						// Other error, cause a rollback.
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					
					// Once the transaction has been rolled back or undone,
					// throw the exception to the caller.
					throw e;
				}
				
			}
			
			
			get
			{
				// Return the current value if it exists
				
				if (m_enums.TryGetValue(PolicySchemaName, out var result))
					{
					// Parsed through its string form, so a stored enum or a stored numeric string
					// both read back.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), result.ToString());
				}
	
				// Return the default value from the schema if it has one
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out var definition))
				{
					// Unset policies fall back to the schema enum default.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), definition.Value.ToString());
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The enum 'AM.SystemControl.Policy' is not defined " +
					"in the static schema Bravitor.AMSchema.Definition.Static. This can only " +
					"happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		
		///		<summary>
		///		The protected constructor of SystemControl.  
		///		</summary>
		///	<remarks>
		///		For internal use only.
		///	</remarks>
		protected SystemControl() : base() {}
		
		
		///		<summary>
		///		The creator for SystemControl.  
		///		Do not call this method directly - it is used internally by the framework.
		///		</summary>
		public static SystemControl ManufactureInstance()
		{
			SystemControl result = null;

			// Subclass creation requires both an assembly and a non-empty type name.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Use the sub class manufacturing mechanism
				
				Type t = SubClassAssembly.GetType(SubClassName);
				// The subclass factory takes no arguments; a wrong type becomes null.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null,
					null) as SystemControl;
			}
			else
			{
				// Use the standard object manufacturing mechanism
				result = new SystemControl();
			}

			// Covers a null or mistyped subclass result.
			if (result == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an " +
				                                   "instance of class SystemControl");
			}
			

			// Reset runs before the instance is returned.
			result.Reset();
			
			
			return result;
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {return "AM.SystemControl";}
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		
		/// <summary>
		/// Key into m_enums and the name passed in property events.
		/// </summary>
		public const string PolicySchemaName = "Policy";
		
		
		///		<summary>
		///		The .NET Assembly that contains the sub class of SystemControl.
		///		</summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		///		<summary>
		///		String containing the fully qualified name of the .NET Type that is
		///		the sub class of SystemControl. This should
		///		be compiled into a .NET Assembly.
		///		</summary>
		public static string SubClassName;
		
		public static string AomStaticSchemaClassName = "AM.SystemControl";
		
		
		/// <summary>
		/// Returns the aom xml version of the object.
		/// </summary>
		/// <returns>
		/// The aom xml of the object as a string.
		/// </returns>
		public override string ToString()
		{
			return this.Xml;
		}
	}
}
