/*
 * Defines a settings object whose values live in the base class's m_attributes and m_objects maps,
 * keyed by the SchemaName constants. A getter falls back to the default in
 * AMSchema.Definition.Static when a key has no stored value. Instances come from
 * ManufactureInstance, which can hand construction to a subclass chosen through reflection and
 * then calls Reset. Every setter follows the same order: build PropertyArgs from the old and new
 * values, raise OnChanging, store the value, then raise OnChanged and OnPropertyChanged inside a
 * transaction when TransactionManager is present. On failure the setter undoes or rolls back that
 * transaction and rethrows.
 */
namespace Bravitor.AM
{
	using System;
	using System.Reflection;
	using System.ComponentModel;

	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;

	/// <summary>
	/// The FullyQualifiedName given here matches the string returned by AomSchemaClassName and held
	/// in AomStaticSchemaClassName, and it is the prefix of every key looked up in the static
	/// schema below.
	/// </summary>
	[AomXmlClassAttribute(FullyQualifiedName="AM.OnDemandConfigChangeSettings")]
	[Serializable]
	public class OnDemandConfigChangeSettings : AomObject
	{
		/// <summary>
		/// These static fields are shared by every caller in the process. When both this and
		/// SubClassName are set before ManufactureInstance runs, every later call builds the
		/// subclass instead of this type.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Looked up with Assembly.GetType, so it must be the type's full name within
		/// SubClassAssembly. A null or empty value makes ManufactureInstance ignore
		/// SubClassAssembly.
		/// </summary>
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.OnDemandConfigChangeSettings";
		/// <summary>
		/// Each of these names is used three ways: as the key into m_attributes or m_objects, as
		/// the property name passed to OnPropertyChanged, and, after
		/// "AM.OnDemandConfigChangeSettings.", as the key into the static schema's attribute table.
		/// </summary>
		public const string OnDemandEnabledSchemaName = "OnDemandEnabled";
		public const string EmailRequestsEnabledSchemaName = "EmailRequestsEnabled";
		public const string MailToAddressSchemaName = "MailToAddress";
		public const string EmergencyRequestsEnabledSchemaName = "EmergencyRequestsEnabled";
		public const string HelpDeskPhoneNumberSchemaName = "HelpDeskPhoneNumber";
		public const string SharedKeySchemaName = "SharedKey";
		/// <summary>
		/// Unlike the other names, this one keys the child-object map m_objects rather than
		/// m_attributes.
		/// </summary>
		public const string RequestMethodsSchemaName = "RequestMethods";

		/// <summary>
		/// Being protected, the constructor leaves ManufactureInstance or a subclass as the only
		/// ways to create an instance.
		/// </summary>
		protected OnDemandConfigChangeSettings()
			: base()
		{
		}

		/// <summary>
		/// With both subclass settings present, the type's static ManufactureInstance is invoked by
		/// reflection with no target and no arguments. Its result is cast with 'as', so a result of
		/// another type becomes null and leads to the exception below.
		/// </summary>
		public static OnDemandConfigChangeSettings ManufactureInstance()
		{
			OnDemandConfigChangeSettings newInstance = null;

			// If the sub class assembly has been set then look for the sub class name
			if (SubClassAssembly != null && String.IsNullOrEmpty(SubClassName) == false)
			{
				// Test for the existence of the class in the sub class assembly
				Type newInstanceType = SubClassAssembly.GetType(SubClassName);

				newInstance = newInstanceType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as OnDemandConfigChangeSettings;
			}
			else
			{
				newInstance = new OnDemandConfigChangeSettings();
			}
				 
			// Reached when the reflected factory returned null or an object that is not an
			// OnDemandConfigChangeSettings.
			if (newInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeSettings");
			}

			// Reset runs on every path, including the subclass path, so the object is returned in
			// whatever state Reset leaves it.
			newInstance.Reset();
			return newInstance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Returns the same literal as AomStaticSchemaClassName. The two must be kept in step
			// if the schema name changes.
			get 
			{ 
				return "AM.OnDemandConfigChangeSettings"; 
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{ 
				// All instances share the single AMSchema.Definition object.
				return AMSchema.Definition; 
			}
		}

		/// <summary>
		/// Getter order: a stored value wins; otherwise the schema default is used; otherwise the
		/// getter throws. A stored object goes through Convert.ToBoolean, so a stored null reads as
		/// false and a stored string must be "True" or "False" (any case), or the conversion
		/// throws.
		/// </summary>
		[AomXmlAttribute]
		public bool OnDemandEnabled
		{
			get
			{
				object value = null;

				if (m_attributes.TryGetValue(OnDemandEnabledSchemaName, out value) == true)
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					// This lookup is reached only when the map holds no entry for the key. Once
					// any value has been set, the schema default is no longer consulted.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.OnDemandEnabled", out AomAttribute attributeObject) == true)
					{
						return Convert.ToBoolean(attributeObject.Default);
					}
				}
				// Reached only when both the instance map and the static schema lack this
				// attribute.
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.OnDemandEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Old-value rule: if the map has no entry, oldValue becomes the schema default and
			// oldDefault is true. If the schema also lacks the attribute, oldValue stays null and
			// oldDefault stays false. For example, on a fresh instance whose schema default is
			// false, setting true produces PropertyArgs with new true, old false and oldDefault
			// true.
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(OnDemandEnabledSchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.OnDemandEnabled", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToBoolean(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, OnDemandEnabledSchemaName, true, value, oldValue, oldDefault);

				// OnChanging runs before the map is written and outside any transaction. An
				// exception thrown here leaves m_attributes unchanged and skips the Undo or
				// Rollback handling below.
				OnChanging(this, propertyArgs);

				// The new value is already stored by the time the transaction begins, so OnChanged
				// handlers read the new value through the getter.
				m_attributes[OnDemandEnabledSchemaName] = value;

				Manager transactionManager = TransactionManager;

				// Without a TransactionManager the events still fire, but nothing is committed,
				// undone or rolled back.
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(OnDemandEnabledSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					// A business-rule violation is answered with Undo and any other exception with
					// Rollback. In both cases the exception is then thrown again to the caller.
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// Follows the same getter fallback and setter order as OnDemandEnabled.
		/// </summary>
		[AomXmlAttribute]
		public bool EmailRequestsEnabled
		{
			get
			{
				object value = null;

				if (m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out value) == true)
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmailRequestsEnabled", out AomAttribute attributeObject) == true)
					{
						return Convert.ToBoolean(attributeObject.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.EmailRequestsEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmailRequestsEnabled", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToBoolean(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, EmailRequestsEnabledSchemaName, true, value, oldValue, oldDefault);

				OnChanging(this, propertyArgs);

				m_attributes[EmailRequestsEnabledSchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(EmailRequestsEnabledSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// String properties follow the same pattern, but they convert with Convert.ToString, so a
		/// stored null or a null schema default reads as an empty string rather than null.
		/// </summary>
		[AomXmlAttribute]
		public string MailToAddress
		{
			get
			{
				object value = null;

				// A value that was set to null is still stored under its key. It therefore reads
				// back as an empty string, not as the schema default.
				if (m_attributes.TryGetValue(MailToAddressSchemaName, out value) == true)
				{
					return Convert.ToString(value);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out AomAttribute attributeObject) == true)
					{
						return Convert.ToString(attributeObject.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.MailToAddress' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(MailToAddressSchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToString(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, MailToAddressSchemaName, true, value, oldValue, oldDefault);

				OnChanging(this, propertyArgs);

				m_attributes[MailToAddressSchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(MailToAddressSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// Boolean flag with the same storage, default and transaction behaviour as
		/// OnDemandEnabled.
		/// </summary>
		[AomXmlAttribute]
		public bool EmergencyRequestsEnabled
		{
			get
			{
				object value = null;

				if (m_attributes.TryGetValue(EmergencyRequestsEnabledSchemaName, out value) == true)
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled", out AomAttribute attributeObject) == true)
					{
						return Convert.ToBoolean(attributeObject.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(EmergencyRequestsEnabledSchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToBoolean(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, EmergencyRequestsEnabledSchemaName, true, value, oldValue, oldDefault);

				OnChanging(this, propertyArgs);

				m_attributes[EmergencyRequestsEnabledSchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(EmergencyRequestsEnabledSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// String value stored and defaulted like MailToAddress.
		/// </summary>
		[AomXmlAttribute]
		public string HelpDeskPhoneNumber
		{
			get
			{
				object value = null;

				if (m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out value) == true)
				{
					return Convert.ToString(value);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out AomAttribute attributeObject) == true)
					{
						return Convert.ToString(attributeObject.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToString(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, HelpDeskPhoneNumberSchemaName, true, value, oldValue, oldDefault);

				OnChanging(this, propertyArgs);

				m_attributes[HelpDeskPhoneNumberSchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(HelpDeskPhoneNumberSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// Kept in the same attribute map as the other strings and carried by PropertyArgs to every
		/// OnChanging and OnChanged handler as old and new values.
		/// </summary>
		[AomXmlAttribute]
		public string SharedKey
		{
			get
			{
				object value = null;

				if (m_attributes.TryGetValue(SharedKeySchemaName, out value) == true)
				{
					return Convert.ToString(value);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out AomAttribute attributeObject) == true)
					{
						return Convert.ToString(attributeObject.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.SharedKey' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldDefault = false;

				if (m_attributes.TryGetValue(SharedKeySchemaName, out oldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out AomAttribute attributeObject) == true)
					{
						oldValue = Convert.ToString(attributeObject.Default);
						oldDefault = true;
					}
				}

				PropertyArgs propertyArgs = new PropertyArgs(this, SharedKeySchemaName, true, value, oldValue, oldDefault);

				OnChanging(this, propertyArgs);

				m_attributes[SharedKeySchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					propertyArgs.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, propertyArgs);

					OnPropertyChanged(SharedKeySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{																
						if (transactionManager != null)
						{							
							transactionManager.Undo();						
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// This child object is kept in m_objects, so it has no schema default. Null Browsable
		/// hides it from property grids, and the AomXmlObject attribute marks it for XML
		/// serialization as an object rather than an attribute.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public OnDemandConfigChangeUserInteractionSetup RequestMethods
		{
			// Reading the property never returns a missing child if the factory succeeds. The
			// first read with no entry manufactures a child, caches it and subscribes to it, and
			// later reads return that same cached instance.
			get
			{
				object objectValue;
				if (m_objects.TryGetValue(RequestMethodsSchemaName, out objectValue) == true)
				{
					return (OnDemandConfigChangeUserInteractionSetup) objectValue;
				}
				else
				{
					OnDemandConfigChangeUserInteractionSetup returnObject = OnDemandConfigChangeUserInteractionSetup.ManufactureInstance();
				
					// If the child's factory yields null, nothing is cached, so the next read
					// tries to manufacture a child again.
					if (returnObject != null)
					{
						m_objects[RequestMethodsSchemaName] = returnObject;
						SubscribeToChildObject(RequestMethodsSchemaName, returnObject);
					}
					return returnObject;
				}
			}
			set
			{
				// A child that already has an owner is refused before any event or state change.
				// Null passes this check and clears the slot.
				if ( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}
				
				object oldObjectValue;
				
				bool oldIsNull = false;
				
				// oldObjectValue stays null when no child has been stored. The separate
				// IsObjectNull result is what PropertyArgs receives as its old-is-null flag.
				m_objects.TryGetValue(RequestMethodsSchemaName, out oldObjectValue);

				oldIsNull = IsObjectNull(RequestMethodsSchemaName);
				
				PropertyArgs eventArgs = new PropertyArgs(this, RequestMethodsSchemaName, true, value as object, oldObjectValue, oldIsNull);

				OnChanging(this, eventArgs);

				// The old child is unsubscribed before the replacement is stored, so this object
				// stops receiving events from it.
				if ( oldObjectValue != null ) UnsubscribeFromChildObject(RequestMethodsSchemaName);
				m_objects[RequestMethodsSchemaName] = value;
				// Assigning null stores and then removes the key. A later read therefore finds no
				// entry and manufactures a fresh child through the getter.
				if (value == null)
				{
					m_objects.Remove(RequestMethodsSchemaName);
				}
				// Subscription follows storage, matching the order used by the lazy getter.
				if ( value != null ) SubscribeToChildObject(RequestMethodsSchemaName, value);

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}
					// Same transaction and exception handling as the attribute setters, so an Undo
					// or Rollback here runs after the child has already been swapped and
					// resubscribed.
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					
					OnChanged(this, eventArgs);

					OnPropertyChanged(RequestMethodsSchemaName);
					
					if ( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception exception )
				{
					if (exception is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		/// <summary>
		/// Returns the base class's Xml text, so the string form is the serialized object.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
