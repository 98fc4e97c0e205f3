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
	[Serializable, AomXmlClass(FullyQualifiedName="AM.SignatureFile")]
	public class SignatureFile : RuleItemWithArguments 
	{
		///		<summary>
		///		    Gets and sets the value of the xml attribute 'SHA1Hash'.
		///	</summary>
		///		<remarks>
		///		    If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlAttributeAttribute]
		public virtual string SHA1Hash
		{
		
			// Same order as the other attribute setters: raise changing, store, then raise changed
			// inside a transaction.
			set
			{
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the schema.)
				object oldValue;
				bool isSchemaDefault = false;
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the static schema.)
				if (
					!m_attributes.TryGetValue(SHA1HashSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out var schemaAttribute)
				)
				{
					// An unset hash reports the schema default as the previous value.
					oldValue = Convert.ToString(schemaAttribute.Default);
					isSchemaDefault = true;
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, SHA1HashSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// A throwing handler prevents the store.
				OnChanging(this, atEvent);
				
				// Set the value
				
				m_attributes[SHA1HashSchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The hash is already stored here; a failure is reverted only through the
				// transaction manager.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(SHA1HashSchemaName);
					
					// Commit the transaction
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception e)
				{
					// Undo for business rule violations, Rollback otherwise; the exception is
					// rethrown either way.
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
				
				if (m_attributes.TryGetValue(SHA1HashSchemaName, out var result))
				{
					// A stored null yields an empty string instead of the schema default.
					return Convert.ToString(result);
				}
				
				// Return the default value from the schema if it has one
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out var definition))
				{
					return Convert.ToString(definition.Default);
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		///	<summary>
		///		Gets and sets the value of the xml attribute 'Version'.
		///	</summary>
		///		<remarks>
		///		If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlAttributeAttribute]
		public string Version
		{
		
			// Unlike SHA1Hash, this property is not virtual, so subclasses cannot override it.
			set
			{
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the schema.)
				object oldValue;
				bool isSchemaDefault = false;
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the static schema.)
				if (
					!m_attributes.TryGetValue(VersionSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out var schemaAttribute)
				)
				{
					// The schema default stands in as the old value for a never-set Version.
					oldValue = Convert.ToString(schemaAttribute.Default);
					isSchemaDefault = true;
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, VersionSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// Rejection here leaves Version unchanged.
				OnChanging(this, atEvent);
				
				// Set the value
				
				m_attributes[VersionSchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// Changed events run after the store, inside a transaction when a manager is
				// present.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(VersionSchemaName);
					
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
				
				if (m_attributes.TryGetValue(VersionSchemaName, out var result))
				{
					// Stored values are converted with Convert.ToString on every read.
					return Convert.ToString(result);
				}
				
				// Return the default value from the schema if it has one
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out var definition))
				{
					return Convert.ToString(definition.Default);
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		///	<summary>
		///		Gets and sets the value of the xml attribute 'ApplyAccessTimes'.
		///	</summary>
		///		<remarks>
		///		If the attribute is not set, then the value of the default property is returned.
		///	</remarks>
		[AomXmlAttributeAttribute]
		public bool ApplyAccessTimes
		{
		
			// The boolean is boxed into m_attributes and converted back with Convert.ToBoolean on
			// read.
			set
			{
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the schema.)
				object oldValue;
				bool isSchemaDefault = false;
				
				// Get the current value of the property (if no value is currently defined,
				// use the default value from the static schema.)
				if (
					!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out var schemaAttribute)
				)
				{
					// The schema default is converted to bool so it has the same type as the new
					// value in the event.
					oldValue = Convert.ToBoolean(schemaAttribute.Default);
					isSchemaDefault = true;
				}
				
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, ApplyAccessTimesSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// Rejection here leaves ApplyAccessTimes unchanged.
				OnChanging(this, atEvent);
				
				// Set the value
				
				m_attributes[ApplyAccessTimesSchemaName] = value;
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The flag is already stored; reverting it relies on the transaction manager.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(ApplyAccessTimesSchemaName);
					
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
				
				if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out var result))
				{
					// Convert.ToBoolean accepts a stored bool or the strings "True" and "False";
					// other text throws a FormatException.
					return Convert.ToBoolean(result);
				}
				
				// Return the default value from the schema if it has one
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out var definition))
				{
					// The schema default goes through the same conversion as a stored value.
					return Convert.ToBoolean(definition.Default);
				}
				
				// This exception can only occur if there is an error in the code generator or manual
				// modification of the generated code has been performed incorrectly (or maliciously.)
				throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}
		
		
		///	<summary>
		///		Gets and sets the value of the xml property 'AccessTimes'.
		///	</summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public AccessTimes AccessTimes
		{
		
			// The child object is owned by this item; an object already owned elsewhere is
			// rejected before any event is raised.
			set
			{
				// If trying to set to a non-null object, make sure that object is not already owned
				// by another object
				if (value != null)
				{
					// Throwing here keeps one AccessTimes instance from belonging to two parents.
					if (value.IsOwned)
						throw new AomObjectAlreadyOwnedException();
				}
				
				// Get the current value of the property.
					object oldValue;
					// oldValue stays null when no child exists yet.
					m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
					// The absence of a child object counts as the schema default.
					bool isSchemaDefault = IsObjectNull(AccessTimesSchemaName);
					
				// Fire the changing event. Throw any business rule violations immediately.
				PropertyArgs atEvent =
					new PropertyArgs(this, AccessTimesSchemaName, true, (object) value, oldValue, isSchemaDefault);
				// Raised before the old child is unsubscribed, so a rejection leaves the current
				// child fully attached.
				OnChanging(this, atEvent);
				
				// Remove existing object
				if (oldValue != null)
				{
					// Stops forwarding events from the replaced child before the new one is
					// stored.
					UnsubscribeFromChildObject(AccessTimesSchemaName);
				}
				
				// Add new object (or assign to null)
				m_objects[AccessTimesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(AccessTimesSchemaName);
				}
				if (value != null)
				{
					// Subscribing makes the child's changes propagate through this object.
					SubscribeToChildObject(AccessTimesSchemaName, value);
				}
				
				// Fire the changed event. Exceptions are non-fatal at this point.
				Manager transactionManager = TransactionManager;
				// The swap is already done; reverting it depends on the transaction manager.
				try
				{
					// Start the transaction
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					
					atEvent.Type = Action.VALUECHANGED;
					OnChanged(this, atEvent);
					OnPropertyChanged(AccessTimesSchemaName);
					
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
			
			
			// The getter never returns a stored null; a missing child is created and attached on
			// first read.
			get
			{
				// Return the current object if it exists
				
				if (m_objects.TryGetValue(AccessTimesSchemaName, out var result))
				{
					return (AccessTimes)result;
				}
				
				// Manufacture a new object and assign it into the property
				
				AccessTimes retVal =
					AccessTimes.ManufactureInstance();
				// Reading creates and stores a child silently, with no changing or changed event
				// and no transaction.
				if (retVal != null)
				{
					m_objects[AccessTimesSchemaName] = retVal;
					SubscribeToChildObject(AccessTimesSchemaName, retVal);
				}
				
				return retVal;
			}
		}
		
		
		
		///		<summary>
		///		The protected constructor of SignatureFile.  
		///		</summary>
		///	<remarks>
		///		For internal use only.
		///	</remarks>
		protected SignatureFile() : base() {}
		
		
		///		<summary>
		///		The creator for SignatureFile.  
		///		Do not call this method directly - it is used internally by the framework.
		///		</summary>
		public static SignatureFile ManufactureInstance()
		{
			// Same subclass-aware creation as the other types.
			SignatureFile result = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Use the sub class manufacturing mechanism
				
				Type t = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called with no arguments; a wrong type becomes null.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null,
					null) as SignatureFile;
			}
			else
			{
				// Use the standard object manufacturing mechanism
				result = new SignatureFile();
			}

			// Covers a subclass factory returning null or an unrelated type.
			if (result == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an " +
				                                   "instance of class SignatureFile");
			}
			

			// Every instance is reset before use.
			result.Reset();
			
			
			return result;
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {return "AM.SignatureFile";}
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		
		/// <summary>
		/// These names key m_attributes and m_objects and are passed in property events.
		/// </summary>
		public const string SHA1HashSchemaName = "SHA1Hash";
		public const string VersionSchemaName = "Version";
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
		public const string AccessTimesSchemaName = "AccessTimes";
		
		
		///		<summary>
		///		The .NET Assembly that contains the sub class of SignatureFile.
		///		</summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		///		<summary>
		///		String containing the fully qualified name of the .NET Type that is
		///		the sub class of SignatureFile. This should
		///		be compiled into a .NET Assembly.
		///		</summary>
		public static string SubClassName;
		
		public static string AomStaticSchemaClassName = "AM.SignatureFile";
		
		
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
