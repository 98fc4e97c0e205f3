/*
 * Holds three boolean trigger flags as a schema-backed AomObject, the type used for the Triggers
 * child of ApplicationTerminationSettings. The values live in the inherited m_attributes
 * dictionary, and each getter falls back to the default stored under
 * AM.ApplicationTerminationTriggers plus the property name in AMSchema.Definition.Static. Setters
 * raise OnChanging, store the value, and then raise OnChanged and OnPropertyChanged inside a
 * TransactionManager transaction. They undo on a business-rule violation and roll back on any
 * other exception. Instances come from ManufactureInstance, which may delegate to a named subclass
 * and resets the result.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

using System;
using System.ComponentModel;
using System.Reflection;

using Action = ValroTro.Aom.Events.Action;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationTriggers")]
	public class ApplicationTerminationTriggers : AomObject 
	{ 
		/// <summary>
		/// When both are set, ManufactureInstance builds this subclass instead; being static, the
		/// choice covers every later call.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// These names are the keys in m_attributes and the property names passed to the change
		/// events.
		/// </summary>
		public const string TerminateOnConfigurationChangeSchemaName = "TerminateOnConfigurationChange";
		public const string TerminateOnComputerIPAddressChangedSchemaName = "TerminateOnComputerIPAddressChanged";
		public const string TerminateOnConnectingDeviceChangedSchemaName = "TerminateOnConnectingDeviceChanged";

		/// <summary>
		/// Protected, so creation goes through ManufactureInstance and its Reset call.
		/// </summary>
		protected ApplicationTerminationTriggers()
		{
		}

		public static ApplicationTerminationTriggers ManufactureInstance()
		{ 
			ApplicationTerminationTriggers instance = null;

			// Delegation happens only with an assembly and a non-empty type name; otherwise the
			// base class is constructed.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// A result that is not an ApplicationTerminationTriggers becomes null through the
				// as cast and is reported by the exception below.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationTerminationTriggers;
			}
			else
			{
				instance = new ApplicationTerminationTriggers();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationTriggers");
			}

			// Both creation paths end in Reset before the instance is returned.
			instance.Reset();

			return instance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Matches the AomXmlClass FullyQualifiedName and the key prefix used for the
				// schema lookups.
				return "AM.ApplicationTerminationTriggers";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{ 
			get
			{
				return AMSchema.Definition;
			}
		} 

		public static string AomStaticSchemaClassName = "AM.ApplicationTerminationTriggers";

		[AomXmlAttribute()]
		public bool TerminateOnConfigurationChange
		{ 
			get
			{    
				object value;

				// A stored value wins; the schema default is only read, never written into
				// m_attributes, so the flag stays unset until assigned.
				if (m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						// Thrown only when the static schema has no entry for this key.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				// With nothing stored, the schema default becomes the old value and defaulted is
				// set; with no schema entry, oldValue stays null and defaulted stays false.
				if (!m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, TerminateOnConfigurationChangeSchemaName, true, value, oldValue, defaulted);

				// An exception from OnChanging stops the setter before the store, so the flag
				// keeps its previous value.
				OnChanging(this, args);

				// The store precedes the transaction and sits outside the try, so any reversal
				// after a handler fails rests on Undo or Rollback.
				m_attributes[TerminateOnConfigurationChangeSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(TerminateOnConfigurationChangeSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                // Business-rule violations lead to Undo and other exceptions to Rollback, and
	                // each is thrown on; with no manager, the exception still propagates.
	                if (exception is AomBusinessRuleViolationException) 
					{
						if (manager != null)
						{
		                    manager.Undo();
						}
					}
					else 
					{
						if (manager != null)
						{
		                    manager.Rollback();
						}
					}
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Uses the same get-with-default and transactional-set pattern as
		/// TerminateOnConfigurationChange, keyed by its own schema name.
		/// </summary>
		[AomXmlAttribute()]
		public bool TerminateOnComputerIPAddressChanged
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, TerminateOnComputerIPAddressChangedSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[TerminateOnComputerIPAddressChangedSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(TerminateOnComputerIPAddressChangedSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
					{
						if (manager != null)
						{
		                    manager.Undo();
						}
					}
					else 
					{
						if (manager != null)
						{
		                    manager.Rollback();
						}
					}
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Uses the same pattern again, keyed by TerminateOnConnectingDeviceChangedSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool TerminateOnConnectingDeviceChanged
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, TerminateOnConnectingDeviceChangedSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[TerminateOnConnectingDeviceChangedSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(TerminateOnConnectingDeviceChangedSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
					{
						if (manager != null)
						{
		                    manager.Undo();
						}
					}
					else 
					{
						if (manager != null)
						{
		                    manager.Rollback();
						}
					}
	                throw exception;
	            }
			}
		} 

		public override string ToString()
		{
			// Returns the object's Xml text.
			return Xml;
		}
	}
}
