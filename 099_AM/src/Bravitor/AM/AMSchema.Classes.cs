using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using System.Xml;
using System.Xml.Schema;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Actions = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	///<summary>
	/// A class that represents ApplicationTerminationSettings in the schema AM.
    //</summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationTerminationSettings")]
	public class ApplicationTerminationSettings : AomObject
	{
		// Overridable static class variables...
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// When both SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance
		/// builds the named type instead of this class. Both must be assigned before the first
		/// instance is made.
		/// </summary>
		public static System.String SubClassName = null;

		// Static information...
		public static System.String AomStaticSchemaClassName = "AM.ApplicationTerminationSettings";

	 	// Constant schema member constants...
		public const System.String EnabledSchemaName = "Enabled";
		public const System.String DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		public const System.String CloseApplicationSchemaName = "CloseApplication";
		public const System.String TerminateApplicationSchemaName = "TerminateApplication";
		public const System.String WaitTimeSchemaName = "WaitTime";
		public const System.String TriggersSchemaName = "Triggers";
		
		// Construct function...
		protected ApplicationTerminationSettings()
		{			
		}
					
		// Factory function...
		public static ApplicationTerminationSettings ManufactureInstance()
		{
			// Factory for this class. Callers use it because the constructor is protected and
			// because it applies the subclass override and Reset.
			ApplicationTerminationSettings __newObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The named type must be in SubClassAssembly and must have its own static
				// parameterless ManufactureInstance. InvokeMember is called with no target, so
				// only a static method can answer.
				Type __subType = SubClassAssembly.GetType(SubClassName);
				// The result is cast with "as". A subtype whose factory returns something other
				// than an ApplicationTerminationSettings yields null here and ends in the
				// exception below, not an invalid cast.
				__newObject = __subType.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as ApplicationTerminationSettings;
			}
			else
			{
				__newObject = new ApplicationTerminationSettings();
			}
			// Callers of ManufactureInstance never receive null. A failed creation always surfaces
			// as AomApplicationException.
			if (__newObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationSettings");
			}
			// Reset runs after construction on both the subclass path and the direct path, so
			// every instance leaves the factory in the same reset state.
			__newObject.Reset();//reset after the constructor has been called
			return __newObject;
		}

		/// <summary>
		/// Gets the name of the class as it is defined in the data model.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// This name must match AomStaticSchemaClassName and the FullyQualifiedName in the
				// class attribute. The getters and setters also build their schema lookup keys
				// from this same prefix.
				return "AM.ApplicationTerminationSettings";
			}
		}

		/// <summary>
		/// Gets the static AOM schema definition for this object.
		/// </summary>
		 /// <seealso cref="Definition">Definition</seealso>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

	 	/// <summary>
		/// Gets or sets the value of the Enabled attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean Enabled
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// A stored value always wins over the schema default, even when it equals the
				// default. Once set, the attribute counts as explicitly held.
				if (m_attributes.TryGetValue(ApplicationTerminationSettings.EnabledSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				// Nothing has been stored yet, so the default comes from the static schema. The
				// lookup key is the class name plus the member name, for example
				// "AM.ApplicationTerminationSettings.Enabled".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.Enabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The setter never compares old and new values. Assigning the current value still
			// raises Changing and Changed and still stores the value explicitly.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				// The old value reported to handlers is the stored value if there is one,
				// otherwise the schema default. If neither exists it stays null.
				if (!m_attributes.TryGetValue(EnabledSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// This flag tells handlers that the old value was only the schema default
						// and was never stored on this object.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, EnabledSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[EnabledSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// OnChanging runs before the value is written. A handler that throws there leaves
				// the stored value untouched, and no transaction has been started yet.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						// The value is already in m_attributes before the transaction begins. With
						// no TransactionManager, the change is kept without any transaction.
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(EnabledSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						// Commit runs only after Changed and the container notification have both
						// returned without throwing.
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// A business rule violation calls Undo, and any other failure calls
						// Rollback. In both cases the exception is rethrown to the caller.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					// The setter never swallows a failure. Callers see the original exception
					// after the transaction has been handled.
					throw ex;
				}
								
			} // end set value
		} // end Enabled property


	 	/// <summary>
		/// Gets or sets the value of the DisplayInitialWarningMessage attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean DisplayInitialWarningMessage
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Same lookup order as Enabled: the stored value first, then the schema default,
				// otherwise an exception.
				if (m_attributes.TryGetValue(ApplicationTerminationSettings.DisplayInitialWarningMessageSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.DisplayInitialWarningMessage' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Same sequence as Enabled: old value, Changing, store, then Changed inside a
			// transaction.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[DisplayInitialWarningMessageSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The write above has already happened when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(DisplayInitialWarningMessageSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end DisplayInitialWarningMessage property


	 	/// <summary>
		/// Gets or sets the value of the CloseApplication attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean CloseApplication
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Same lookup order as Enabled: the stored value first, then the schema default.
				if (m_attributes.TryGetValue(ApplicationTerminationSettings.CloseApplicationSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.CloseApplication' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Setting CloseApplication does not clear TerminateApplication. The two flags are
			// stored independently.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, CloseApplicationSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[CloseApplicationSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The transaction covers only the Changed event, the container notification and
				// the commit.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(CloseApplicationSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end CloseApplication property


	 	/// <summary>
		/// Gets or sets the value of the TerminateApplication attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean TerminateApplication
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Same lookup order as Enabled: the stored value first, then the schema default.
				if (m_attributes.TryGetValue(ApplicationTerminationSettings.TerminateApplicationSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.TerminateApplication' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Setting TerminateApplication does not clear CloseApplication. The two flags are
			// stored independently.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[TerminateApplicationSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The transaction covers only the Changed event, the container notification and
				// the commit.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(TerminateApplicationSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end TerminateApplication property


	 	/// <summary>
		/// Gets or sets the value of the WaitTime attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Int32 WaitTime
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Convert.ToInt32 turns whatever was stored into an int. Only this setter's range
				// check bounds values written through the property.
				if (m_attributes.TryGetValue(ApplicationTerminationSettings.WaitTimeSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToInt32(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				// The schema default is returned as it is. The range check below does not apply to
				// it.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToInt32(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.WaitTime' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Both bounds are inclusive. For example, 2 and 9999 are accepted, while 1 and 10000
			// throw.
			set
			{
				         
				// issue validation event...
				if ((value < 2) || (value > 9999))
				{
					// The range check runs before any event or write. A rejected value raises no
					// Changing event and leaves the stored value unchanged.
					AomMinMaxValueOutOfRangeException oEx = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					throw oEx;
				}
				
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				// The old value is the stored value if there is one, otherwise the schema default.
				if (!m_attributes.TryGetValue(WaitTimeSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToInt32(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, WaitTimeSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[WaitTimeSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The write above has already happened when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(WaitTimeSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end WaitTime property


	 	/// <summary>
		/// Gets or sets the value of the Triggers object.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ApplicationTerminationTriggers Triggers
		{
			get
			{
				// return the existing child if there is one...
				object __existingChild;
				// Reading Triggers creates the child on first access. Even a read-only caller
				// therefore leaves a stored, subscribed child behind.
				if (m_objects.TryGetValue(ApplicationTerminationSettings.TriggersSchemaName, out __existingChild))
				{
					// The stored child is returned as the same instance each time, not rebuilt.
					return (ApplicationTerminationTriggers)__existingChild;
				}
				
				// create a new one...
				ApplicationTerminationTriggers __value = ApplicationTerminationTriggers.ManufactureInstance();
				
				// if we could not create an instance, return null...
				if (__value == null)
				{
					// This branch is reached only if ManufactureInstance returns null, which its
					// own check turns into an exception instead.
					return null;
				}
				// otherwise, setup and return the new value...
				else
				{
					// The new child is stored before the subscription, so it is in m_objects by
					// the time it is subscribed.
					m_objects[ApplicationTerminationSettings.TriggersSchemaName] = __value;
				
					// subscribe to the new child...
					SubscribeToChildObject(ApplicationTerminationSettings.TriggersSchemaName, __value);
				
					// The lazily created child raises no Changing or Changed event on this object.
					return __value;
				}
			}			
			// A child may have only one owner. An already-owned object must be detached from its
			// current owner before it can be assigned here.
			set
			{
				// issue validation event...
				if ((value != null) && value.IsOwned)
				{
					// If the object is already owned then we should throw the exception...
					throw new AomObjectAlreadyOwnedException();
				}
				
				// check to see if we have an old value...
				object __oldValue;
				bool __isDefault = false;
				// TryGetValue leaves the old value null when no child is stored. In that case the
				// unsubscribe step below is skipped.
				m_objects.TryGetValue(ApplicationTerminationSettings.TriggersSchemaName, out __oldValue);
				// For an object member, isDefault comes from IsObjectNull and not from a schema
				// default.
				__isDefault = this.IsObjectNull(ApplicationTerminationSettings.TriggersSchemaName);
				
				
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, TriggersSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);
					
				// so unsubscribe from existing...
				if (__oldValue != null)
				{
					// The old child is unsubscribed before being replaced, so it stops notifying
					// this object. This happens after OnChanging, so a throwing handler leaves the
					// old child still subscribed.
					UnsubscribeFromChildObject(ApplicationTerminationSettings.TriggersSchemaName);
				}
				
				// set new schema member value...
				m_objects[ApplicationTerminationSettings.TriggersSchemaName] = value;

				// a null value clears the stored object...
				if (value == null)
				{
					// Assigning null leaves no key at all, not a null entry. The getter then
					// creates a fresh child on the next read.
					m_objects.Remove(ApplicationTerminationSettings.TriggersSchemaName);
				}
					
				// so subscribe to the new object...
				if (value != null)
				{
					// subscribe...
					SubscribeToChildObject(ApplicationTerminationSettings.TriggersSchemaName, value);
				}					
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The subscription has already changed when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(TriggersSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end Triggers object...
				
		public override string ToString()
		{
			// ToString returns the object's XML form, so printing or logging an instance shows its
			// serialized content.
			return this.Xml;
		}

	} //end ApplicationTerminationSettings class

	///<summary>
	/// A class that represents ApplicationTerminationTriggers in the schema AM.
    //</summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationTerminationTriggers")]
	public class ApplicationTerminationTriggers : AomObject
	{
		// Overridable static class variables...
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Same subclass override as ApplicationTerminationSettings. Both fields must be set for
		/// ManufactureInstance to use the named type.
		/// </summary>
		public static System.String SubClassName = null;

		// Static information...
		public static System.String AomStaticSchemaClassName = "AM.ApplicationTerminationTriggers";

	 	// Constant schema member constants...
		public const System.String TerminateOnConfigurationChangeSchemaName = "TerminateOnConfigurationChange";
		public const System.String TerminateOnComputerIPAddressChangedSchemaName = "TerminateOnComputerIPAddressChanged";
		public const System.String TerminateOnConnectingDeviceChangedSchemaName = "TerminateOnConnectingDeviceChanged";
		
		// Construct function...
		protected ApplicationTerminationTriggers()
		{			
		}
					
		// Factory function...
		public static ApplicationTerminationTriggers ManufactureInstance()
		{
			// Factory for this class. Callers use it because the constructor is protected and
			// because it applies the subclass override and Reset.
			ApplicationTerminationTriggers __newObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The named type needs its own static parameterless ManufactureInstance, because
				// InvokeMember is called with no target.
				Type __subType = SubClassAssembly.GetType(SubClassName);
				// A result that is not an ApplicationTerminationTriggers becomes null through "as"
				// and is rejected below.
				__newObject = __subType.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as ApplicationTerminationTriggers;
			}
			else
			{
				__newObject = new ApplicationTerminationTriggers();
			}
			// Callers of ManufactureInstance never receive null. The Triggers getter relies on
			// this.
			if (__newObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationTriggers");
			}
			// Reset runs on both creation paths before the object is returned.
			__newObject.Reset();//reset after the constructor has been called
			return __newObject;
		}

		/// <summary>
		/// Gets the name of the class as it is defined in the data model.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Schema lookups in this class use this prefix, for example
				// "AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange".
				return "AM.ApplicationTerminationTriggers";
			}
		}

		/// <summary>
		/// Gets the static AOM schema definition for this object.
		/// </summary>
		 /// <seealso cref="Definition">Definition</seealso>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

	 	/// <summary>
		/// Gets or sets the value of the TerminateOnConfigurationChange attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean TerminateOnConfigurationChange
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// A stored value wins over the schema default. The default is read only while
				// nothing has been stored.
				if (m_attributes.TryGetValue(ApplicationTerminationTriggers.TerminateOnConfigurationChangeSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// No equality check is made. Reassigning the same value still raises both events.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, TerminateOnConfigurationChangeSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[TerminateOnConfigurationChangeSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The new value is already stored when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(TerminateOnConfigurationChangeSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end TerminateOnConfigurationChange property


	 	/// <summary>
		/// Gets or sets the value of the TerminateOnComputerIPAddressChanged attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean TerminateOnComputerIPAddressChanged
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Same lookup order: the stored value first, then the schema default, otherwise an
				// exception.
				if (m_attributes.TryGetValue(ApplicationTerminationTriggers.TerminateOnComputerIPAddressChangedSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Same sequence as the other setters: old value, Changing, store, then Changed inside
			// a transaction.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, TerminateOnComputerIPAddressChangedSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[TerminateOnComputerIPAddressChangedSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The new value is already stored when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(TerminateOnComputerIPAddressChangedSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end TerminateOnComputerIPAddressChanged property


	 	/// <summary>
		/// Gets or sets the value of the TerminateOnConnectingDeviceChanged attribute.
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean TerminateOnConnectingDeviceChanged
		{
			get
			{
				// return value if it has been set...
				System.Object __value;
				// Same lookup order: the stored value first, then the schema default, otherwise an
				// exception.
				if (m_attributes.TryGetValue(ApplicationTerminationTriggers.TerminateOnConnectingDeviceChangedSchemaName, out __value))
				{
					// return value as the type...
					return Convert.ToBoolean(__value);
				}
				// otherwise look for the default in the static schema definition...
				AomAttribute __staticDefinition;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out __staticDefinition))
				{		  	
					// Found the definition so return the default value...
					return Convert.ToBoolean(__staticDefinition.Default);
				}
				// otherwise, throw exception...
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Same sequence as the other setters: old value, Changing, store, then Changed inside
			// a transaction.
			set
			{
				// check to see if we have an old value...
				System.Object __oldValue;
				bool __isDefault = false;
				if (!m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out __oldValue))
				{
					// otherwise look for the attribute in the static schema definition...
					AomAttribute __staticDefinition;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out __staticDefinition))
					{
						// Found the attribute definition - so use the default value as the old value...
						__oldValue = Convert.ToBoolean(__staticDefinition.Default);
						// Marks the old value as the schema default, not a stored one.
						__isDefault = true;
					} // else, could not find attribute in the static schema... SO OldValue = null...
				}						
								
				// Create the event arg...
				PropertyArgs __args = new PropertyArgs(this, TerminateOnConnectingDeviceChangedSchemaName, true, value, __oldValue, __isDefault);
						
				// Call the pre-save event...
				OnChanging(this, (AomEventArgsBase)__args);

				// set the attribute value...
				m_attributes[TerminateOnConnectingDeviceChangedSchemaName] = value;
				
				// SAVE THE CHANGES...
				Manager __transactionManager = this.TransactionManager;
				// The new value is already stored when the transaction starts.
				try
				{
					// start a managed transaction if we are not in one...
					if(__transactionManager != null) 
					{
						__transactionManager.BeginTransaction();
					}
					
					// Set the event to post-save...
					__args.Type = Actions.Changed;

					// Call OnChanged()
					OnChanged(this, (AomEventArgsBase)__args);

                    // call the additional delegate to notify the container that a child has changed.
                    OnPropertyChanged(TerminateOnConnectingDeviceChangedSchemaName);

					// COMMIT TRANSACTION...
					if(__transactionManager != null) 
					{
						__transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// if its a buniess rule violation, just undo the transaction...
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException goes through Undo. Every other
						// exception goes through Rollback.
						if (__transactionManager != null) __transactionManager.Undo();
					}
					else
						if(__transactionManager != null) __transactionManager.Rollback();
                                        
					throw ex;
				}
								
			} // end set value
		} // end TerminateOnConnectingDeviceChanged property


		public override string ToString()
		{
			// ToString returns the object's XML form, not a type name.
			return this.Xml;
		}

	} //end ApplicationTerminationTriggers class

}
