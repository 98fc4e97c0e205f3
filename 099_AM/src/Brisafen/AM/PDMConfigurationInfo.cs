#pragma warning disable 0168
#pragma warning disable 0414
#pragma warning disable 0649
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.DirectoryServices.AccountManagement;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.PDMConfigurationInfo")]
	public class PDMConfigurationInfo
	:
		AomObject
	{
		// If any classes inherit from this one then use the below to override the type of the object
		// instance that Manufacture() methods return. If not defined than instances returned will be of
		// this type.
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// The schema class name and attribute keys here must match the entries in
		/// AMSchema.Definition.Static, since getters and setters look attributes up by
		/// "AM.PDMConfigurationInfo." plus the name.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.PDMConfigurationInfo";
		public const string RightsDiscoveryEnabledSchemaName = "RightsDiscoveryEnabled";
		public const string EndDateTimeSchemaName = "EndDateTime";
		public const string MachineFiltersEnabledSchemaName = "MachineFiltersEnabled";
		public const string UpdateFrequencySchemaName = "UpdateFrequency";
		public const string ReportingServerSchemaName = "ReportingServer";
		public const string MachineNameFiltersSchemaName = "MachineNameFilters";

		/******************************************
		 * Object Construction
		 ******************************************/
		protected PDMConfigurationInfo() : base() {}

		/// <summary>
		/// Factory for new instances. When both SubClassAssembly and a non-empty SubClassName are
		/// set, it calls the static ManufactureInstance of that type by reflection. The result must
		/// be assignable to this class, or the "as" cast yields null and the method throws.
		/// </summary>
		public static new PDMConfigurationInfo ManufactureInstance()
		{
			PDMConfigurationInfo result = null;

			// Determine if we have a [SubClassName] set up.
			if(PDMConfigurationInfo.SubClassAssembly != null
			&& PDMConfigurationInfo.SubClassName != null
			&& PDMConfigurationInfo.SubClassName.Length > 0)
			{
				// GetType returns null for an unknown name, and the following InvokeMember call
				// then throws a NullReferenceException instead of the application exception below.
				Type type = PDMConfigurationInfo.SubClassAssembly.GetType(PDMConfigurationInfo.SubClassName);
				result = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMConfigurationInfo;
			}
			else
			{
				// No sub class is set up, so manufacture an object of this type.
				result = new PDMConfigurationInfo();
			}

			// Fail if we have not created any object.
			if(result == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PDMConfigurationInfo");
			}

			// Init default values.
			result.Reset();

			// Return the new object.
			return result;
		}

		/******************************************
		 * Schema Defintion
		 *****************************************/
		[global::System.ComponentModel.Category(@"Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMConfigurationInfo";
			}
		}

		[global::System.ComponentModel.Category(@"Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/******************************************
		 * Attributes
		 *****************************************/

		/// <summary>Property for attribute RightsDiscoveryEnabled</summary>
		[AomXmlAttribute]
		public bool RightsDiscoveryEnabled
		{
			get
			{
				// Check to see if the value has been loaded.
				object result;
				// Values held in m_attributes win; otherwise the schema default is returned
				// without being cached, so reads leave the property counted as default.
				if(m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out result))
				{
					return System.Convert.ToBoolean(result);
				}

				// Get hold of this attribute.
				AomAttribute attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attribute))
				{
					return System.Convert.ToBoolean(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute " +
						"\'AM.PDMConfigurationInfo.RightsDiscoveryEnabled\' is not defined in the static schema " +
						"Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem " +
						"with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if(!m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out oldValue))
				{
					// Get hold of this attribute.
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attribute))
					{
						oldValue = System.Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}

				// The old value is the stored value, or the schema default when none is stored, in
				// which case the args are flagged as default. If the schema lacks the attribute,
				// oldValue stays null and is still reported as not default.
				PropertyArgs eventArgs = new PropertyArgs(this, "RightsDiscoveryEnabled", true, value, oldValue, oldValueIsDefault);
				// Changing is raised before the value is stored, so a handler that throws here
				// leaves the attribute untouched and no transaction is opened.
				this.OnChanging(this, eventArgs);

				// Set the new value.
				m_attributes[RightsDiscoveryEnabledSchemaName] = value;

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				// The transaction only spans the Changed and PropertyChanged events. The value was
				// written before BeginTransaction, so reverting it depends on Undo or Rollback.
				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(RightsDiscoveryEnabledSchemaName);

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation raised by a Changed handler is reverted with Undo,
					// while any other exception uses Rollback; either way the new value is already
					// stored and the exception is rethrown.
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					// Rethrowing with "throw ex" resets the stack trace to this line, so callers
					// see the setter rather than the event handler that failed.
					throw ex;
				}
			}
		}

		/// <summary>Property for attribute EndDateTime</summary>
		[AomXmlAttribute]
		public System.DateTime EndDateTime
		{
			get
			{
				// Check to see if the value has been loaded.
				object result;
				if(m_attributes.TryGetValue(EndDateTimeSchemaName, out result))
				{
					return (System.DateTime)result;
				}

				// Get hold of this attribute.
				AomAttribute attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out attribute))
				{
					// Unlike the other getters, this one caches the parsed default into
					// m_attributes. After the first read the attribute counts as loaded, and a
					// later set sees it as not default.
					System.DateTime dateTime = AomDateTime.ReadDateTime(attribute.Default);
					m_attributes[EndDateTimeSchemaName] = dateTime;
					return dateTime;
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute " +
						"\'AM.PDMConfigurationInfo.EndDateTime\' is not defined in the static schema " +
						"Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem " +
						"with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Verify Correct DateTimeKind
				if(value.Kind != System.DateTimeKind.Utc)
				{
					throw new System.ArgumentException("ERROR: The DateTime object passed in MUST be in UTC Time. ");
				}

				object oldValue;
				bool oldValueIsDefault = false;
				if(!m_attributes.TryGetValue(EndDateTimeSchemaName, out oldValue))
				{
					// Get hold of this attribute.
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out attribute))
					{
						oldValue = AomDateTime.ReadDateTime(attribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, "EndDateTime", true, value, oldValue, oldValueIsDefault);
				this.OnChanging(this, eventArgs);

				// Set the new value.
				m_attributes[EndDateTimeSchemaName] = value;

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this, eventArgs);
					// Besides the schema name, the change events are also raised for the two
					// derived views, so bindings to the string and local time forms refresh too.
					this.OnPropertyChanged(EndDateTimeSchemaName);
							// Write DateTime attribute as String Event
							this.OnPropertyChanged("EndDateTimeAsString");
							// Write DateTime attribute as Local Time Event
							this.OnPropertyChanged("EndDateTimeAsLocalTime");

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

			/// <summary>
			/// Property for returning the DateTime attribute EndDateTime in String format.
			/// </summary>
			public string EndDateTimeAsString
			{
				get
				{
					return AomDateTime.WriteDateTime( this.EndDateTime );
				}
				set
				{
					// The parsed value still goes through the EndDateTime setter, so a string that
					// yields a non-UTC kind is rejected there.
					System.DateTime dateTime = AomDateTime.ReadDateTime( value );
					this.EndDateTime = dateTime;
				}
			}

			/// <summary>
			/// Property for returning the DateTime attribute EndDateTime in local Time. This is useful for clients that want to display the DateTime.
			/// </summary>
			public System.DateTime EndDateTimeAsLocalTime
			{
				get
				{
					System.DateTime dateTime = this.EndDateTime.ToLocalTime();
					return dateTime;
				}
				set
				{
					// ToUniversalTime treats an Unspecified kind as local time. For example, with
					// a zone one hour ahead of UTC, 10:00 Unspecified is stored as 09:00 UTC.
					System.DateTime dateTime = value.ToUniversalTime();
					this.EndDateTime = dateTime;
				}
			}

		/// <summary>Property for attribute MachineFiltersEnabled</summary>
		[AomXmlAttribute]
		public bool MachineFiltersEnabled
		{
			get
			{
				// Check to see if the value has been loaded.
				object result;
				if(m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out result))
				{
					return System.Convert.ToBoolean(result);
				}

				// Get hold of this attribute.
				AomAttribute attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out attribute))
				{
					return System.Convert.ToBoolean(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute " +
						"\'AM.PDMConfigurationInfo.MachineFiltersEnabled\' is not defined in the static schema " +
						"Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem " +
						"with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if(!m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out oldValue))
				{
					// Get hold of this attribute.
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out attribute))
					{
						oldValue = System.Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, "MachineFiltersEnabled", true, value, oldValue, oldValueIsDefault);
				this.OnChanging(this, eventArgs);

				// Set the new value.
				m_attributes[MachineFiltersEnabledSchemaName] = value;

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(MachineFiltersEnabledSchemaName);

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		/// <summary>Property for attribute UpdateFrequency</summary>
		[AomXmlAttribute]
		public ushort UpdateFrequency
		{
			get
			{
				// Check to see if the value has been loaded.
				object result;
				if(m_attributes.TryGetValue(UpdateFrequencySchemaName, out result))
				{
					return System.Convert.ToUInt16(result);
				}

				// Get hold of this attribute.
				AomAttribute attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out attribute))
				{
					return System.Convert.ToUInt16(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute " +
						"\'AM.PDMConfigurationInfo.UpdateFrequency\' is not defined in the static schema " +
						"Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem " +
						"with the code generator or you have manually modified the code. ");
				}
			}
			set
			{

				// Check to see if the value is smaller than the smallest value allowed...
				if(value < ((ushort)1))
				{
					AomMinValueOutOfRangeException ex = new AomMinValueOutOfRangeException(this, UpdateFrequencySchemaName, value);

					throw ex;
				}

				object oldValue;
				bool oldValueIsDefault = false;
				if(!m_attributes.TryGetValue(UpdateFrequencySchemaName, out oldValue))
				{
					// Get hold of this attribute.
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out attribute))
					{
						oldValue = System.Convert.ToUInt16(attribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, "UpdateFrequency", true, value, oldValue, oldValueIsDefault);
				this.OnChanging(this, eventArgs);

				// Set the new value.
				m_attributes[UpdateFrequencySchemaName] = value;

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(UpdateFrequencySchemaName);

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Property for class object ReportingServer.
		/// Note: This structural link CAN be NULL
		/// </summary>
		[AomXmlObject]
		[global::System.ComponentModel.Browsable(false)]
		public global::Brisafen.AM.PDMReportingServer ReportingServer
		{
			get
			{
				// Check to see if the object exists.
				object result;
				// Reading this property creates, stores and subscribes to a new child if none
				// exists. A plain read can therefore add an entry, and it raises no change events.
				if(m_objects.TryGetValue(ReportingServerSchemaName, out result))
				{
					return (global::Brisafen.AM.PDMReportingServer)result;
				}

				// We create the object if it is not there.
				PDMReportingServer value = global::Brisafen.AM.PDMReportingServer.ManufactureInstance();

				// The object may not be able to be created because, for example,
				// its a specialize link.
				if(value != null)
				{
					// Save the link object into the child object array...
					m_objects[ReportingServerSchemaName] = value;

					// Subscribe to it.
					this.SubscribeToChildObject(ReportingServerSchemaName, value);
				}

				return value;
			}
			set
			{
				// Checks...
				if(value != null && value.IsOwned)
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object currentValue;
				m_objects.TryGetValue(ReportingServerSchemaName, out currentValue);
				// IsObjectNull is called before the new value is stored, so the flag describes the
				// link being replaced.
				bool currentValueIsDefault = IsObjectNull(ReportingServerSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, "ReportingServer", true, value, currentValue, currentValueIsDefault);
				this.OnChanging(this,eventArgs);

				// The outgoing child is unsubscribed before being overwritten, so it stops
				// forwarding events to this object.
				if(currentValue != null)
				{
					// Un-subscribe from events..
					this.UnsubscribeFromChildObject(ReportingServerSchemaName);
				}

				// Save the link object into the child object array...
				m_objects[ReportingServerSchemaName] = value;

				// Clear an m_object entry if the value is null.
				if(value == null)
				{
					// Remove the entry so IsDefault is true for this property.
					m_objects.Remove(ReportingServerSchemaName);
				}
               
				if (value != null)
				{
					// Subscribe to events
					this.SubscribeToChildObject(ReportingServerSchemaName, value);
				}

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this,eventArgs);
					this.OnPropertyChanged(ReportingServerSchemaName);

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;
				}

			}
		}

		/// <summary>
		/// Property for class object MachineNameFilters.
		/// Note: This structural link CAN be NULL
		/// </summary>
		[AomXmlObject]
		[global::System.ComponentModel.Browsable(false)]
		public global::Brisafen.AM.PDMComputerNameMachineFilterCollection MachineNameFilters
		{
			get
			{
				// Check to see if the object exists.
				object result;
				// Reading this property creates, stores and subscribes to a new collection if none
				// exists, so a plain read can add an entry without raising change events.
				if(m_objects.TryGetValue(MachineNameFiltersSchemaName, out result))
				{
					return (global::Brisafen.AM.PDMComputerNameMachineFilterCollection)result;
				}

				// We create the object if it is not there.
				PDMComputerNameMachineFilterCollection value = global::Brisafen.AM.PDMComputerNameMachineFilterCollection.ManufactureInstance();

				// The object may not be able to be created because, for example,
				// its a specialize link.
				if(value != null)
				{
					// Save the link object into the child object array...
					m_objects[MachineNameFiltersSchemaName] = value;

					// Subscribe to it.
					this.SubscribeToChildObject(MachineNameFiltersSchemaName, value);
				}

				return value;
			}
			set
			{
				// Checks...
				if(value != null && value.IsOwned)
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object currentValue;
				m_objects.TryGetValue(MachineNameFiltersSchemaName, out currentValue);
				// IsObjectNull is called before the new value is stored, so the flag describes the
				// link being replaced.
				bool currentValueIsDefault = IsObjectNull(MachineNameFiltersSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, "MachineNameFilters", true, value, currentValue, currentValueIsDefault);
				this.OnChanging(this,eventArgs);

				if(currentValue != null)
				{
					// Un-subscribe from events..
					this.UnsubscribeFromChildObject(MachineNameFiltersSchemaName);
				}

				// Save the link object into the child object array...
				m_objects[MachineNameFiltersSchemaName] = value;

				// Clear an m_object entry if the value is null.
				if(value == null)
				{
					// Remove the entry so IsDefault is true for this property.
					m_objects.Remove(MachineNameFiltersSchemaName);
				}
               
				if (value != null)
				{
					// Subscribe to events
					this.SubscribeToChildObject(MachineNameFiltersSchemaName, value);
				}

				// Start a Transaction.
				Manager manager = this.TransactionManager;

				try
				{
					if(manager != null)
					{
						manager.BeginTransaction();
					}

					// Trigger events.
					eventArgs.Type = global::ValroTro.Aom.Events.Action.Property;
					this.OnChanged(this,eventArgs);
					this.OnPropertyChanged(MachineNameFiltersSchemaName);

					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else 
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;
				}

			}
		}

		public override string ToString()
		{
			// Returns the Xml property, so ToString gives the XML form of the object.
			return this.Xml;
		}
	}
}
