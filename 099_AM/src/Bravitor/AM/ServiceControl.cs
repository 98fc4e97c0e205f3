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
	[Serializable, AomXmlClass(FullyQualifiedName="AM.ServiceControl")]
	public class ServiceControl : SystemControl 
	{
		///		<summary>
		///		    Gets and sets the value of the xml attribute 'ServiceDisplayName'.
		///	</summary>
		///		<remarks>
		///		    If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlAttributeAttribute]
		public virtual string ServiceDisplayName
		{
		
			// The changing event is raised before the store, so a handler that throws leaves the
			// stored value untouched and no transaction is opened.
			set
			{
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the schema.)
				object oldValue;
				bool isSchemaDefault = false;
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the static schema.)
				if (
					!m_attributes.TryGetValue(ServiceDisplayNameSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out var schemaAttribute)
				)
				{
					// The schema default is reported as the old value so listeners see the
					// effective value even when the attribute was never set.
					oldValue = Convert.ToString(schemaAttribute.Default);
					// Tells listeners the old value came from the schema rather than from a stored
					// attribute.
					isSchemaDefault = true;
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, ServiceDisplayNameSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// An exception here propagates before the store, so a rejected value never reaches
				// m_attributes.
				OnChanging(this, atEvent);
				
				// Set the value
				
				m_attributes[ServiceDisplayNameSchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The new value is already stored when this block runs; a failure here relies on
				// Undo or Rollback to revert it, and with no transaction manager the new value
				// stays in place.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					// The same event object is reused so the changed event carries the same old
					// and new values as the changing event.
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(ServiceDisplayNameSchemaName);
					
					// Commit the transaction
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception e)
				{
					// Business rule violations are undone, while any other exception rolls the
					// transaction back; both are rethrown to the caller.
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
			
			
			// A stored value always wins over the schema default, even when it equals the default.
			get
			{
				// Return the current value if it exists
				
				if (m_attributes.TryGetValue(ServiceDisplayNameSchemaName, out var result))
				{
					// A stored null converts to an empty string here rather than falling back to
					// the schema default.
					return Convert.ToString(result);
				}
				
				// Return the default value from the schema if it has one
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out var definition))
				{
					return Convert.ToString(definition.Default);
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceDisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		///		<summary>
		///		    Gets and sets the value of the xml attribute 'ServiceName'.
		///	</summary>
		///		<remarks>
		///		    If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlAttributeAttribute]
		public virtual string ServiceName
		{
		
			// Same order as ServiceDisplayName: validate via the changing event, store, then raise
			// the changed events inside a transaction.
			set
			{
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the schema.)
				object oldValue;
				bool isSchemaDefault = false;
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the static schema.)
				if (
					!m_attributes.TryGetValue(ServiceNameSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out var schemaAttribute)
				)
				{
					// Reports the schema default as the previous value when ServiceName was never
					// set.
					oldValue = Convert.ToString(schemaAttribute.Default);
					isSchemaDefault = true;
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, ServiceNameSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// A throwing handler stops the assignment before the attribute is written.
				OnChanging(this, atEvent);
				
				// Set the value
				
				m_attributes[ServiceNameSchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The value is stored before the transaction begins, so reverting it depends on
				// Undo or Rollback.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(ServiceNameSchemaName);
					
					// Commit the transaction
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception e)
				{
					// Both branches rethrow; only the kind of reversal differs.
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
			
			
			// Returns the stored value first, then the schema default, and throws only when the
			// schema lacks the attribute.
			get
			{
				// Return the current value if it exists
				
				if (m_attributes.TryGetValue(ServiceNameSchemaName, out var result))
				{
					return Convert.ToString(result);
				}
				
				// Return the default value from the schema if it has one
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out var definition))
				{
					return Convert.ToString(definition.Default);
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		
		///		<summary>
		///		The protected constructor of ServiceControl.  
		///		</summary>
		///	<remarks>
		///		For internal use only.
		///	</remarks>
		protected ServiceControl() : base() {}
		
		
		///		<summary>
		///		The creator for ServiceControl.  
		///		Do not call this method directly - it is used internally by the framework.
		///		</summary>
		public static ServiceControl ManufactureInstance()
		{
			// Creation goes through a registered subclass when one is configured, otherwise
			// through this type's constructor.
			ServiceControl result = null;

			// Both the assembly and a non-empty type name are required; otherwise the base type is
			// created.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Use the sub class manufacturing mechanism
				
				Type t = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's static ManufactureInstance with no arguments; a result that
				// is not a ServiceControl becomes null through the "as" cast.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null,
					null) as ServiceControl;
			}
			else
			{
				// Use the standard object manufacturing mechanism
				result = new ServiceControl();
			}

			// Covers a subclass factory that returned null or an object of the wrong type.
			if (result == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an " +
				                                   "instance of class ServiceControl");
			}
			

			// Reset runs on every instance, including subclass-made ones, before it is handed out.
			result.Reset();
			
			
			return result;
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {return "AM.ServiceControl";}
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		
		/// <summary>
		/// These names are the keys into m_attributes and the names passed in property events.
		/// </summary>
		public const string ServiceDisplayNameSchemaName = "ServiceDisplayName";
		public const string ServiceNameSchemaName = "ServiceName";
		
		
		///		<summary>
		///		The .NET Assembly that contains the sub class of ServiceControl.
		///		</summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		///		<summary>
		///		String containing the fully qualified name of the .NET Type that is
		///		the sub class of ServiceControl. This should
		///		be compiled into a .NET Assembly.
		///		</summary>
		public static string SubClassName;
		
		/// <summary>
		/// Must match AomSchemaClassName and the AomXmlClass name.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ServiceControl";
		
		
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
