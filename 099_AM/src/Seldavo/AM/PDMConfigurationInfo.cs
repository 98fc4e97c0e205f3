/*
 * Holds a configuration record in the AOM object model: four scalar attributes (two flags, a UTC
 * end time and an update frequency) and two owned child objects, kept in the base class
 * dictionaries m_attributes and m_objects. Instances are built by ManufactureInstance, which can
 * hand creation to a subclass named through static fields and always calls Reset before returning.
 * Attribute getters return the stored value or else the default from AMSchema.Definition.Static.
 * Setters raise OnChanging, store the value, then raise OnChanged and OnPropertyChanged inside an
 * optional TransactionManager transaction, undoing or rolling back on failure before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace Seldavo.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.PDMConfigurationInfo")]
	public class PDMConfigurationInfo: AomObject
	{
		/// <summary>
		/// Process-wide hooks shared by every caller of ManufactureInstance: only when both are
		/// set, and the name is non-empty, is creation redirected to the named type in this
		/// assembly.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#region Constructors
		/// <summary>
		/// Protected so outside code goes through ManufactureInstance, which also runs Reset;
		/// subclasses can still chain to it.
		/// </summary>
		protected PDMConfigurationInfo(): base()
		{
		}
		#endregion
		#region Manufacture Instance
		public static PDMConfigurationInfo ManufactureInstance()
		{
			PDMConfigurationInfo result = null;
			// An empty SubClassName counts as unset, so creation falls back to this class itself.
			if(SubClassAssembly!=null && SubClassName!=null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Calls a static ManufactureInstance on the subclass type, with no target and no
				// arguments; "as" turns a result of any other type into null, which the check
				// below reports.
				result = subClassType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as PDMConfigurationInfo;
			}
			else
			{
				result = new PDMConfigurationInfo();
			}
			if (result == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class PDMConfigurationInfo");
			// Runs on every path, including subclass-created instances, so each returned object
			// starts from a reset state.
			result.Reset();
			return result;
		}
		#endregion
		#region Schema Definition
		[ Category("Aom Schema Definition") ]
		public override string AomSchemaClassName
		{
			get { return "AM.PDMConfigurationInfo"; }
		}
		[ Category("Aom Schema Definition") ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Every instance shares the one AMSchema definition, which is also where the attribute
			// defaults below are looked up.
			get { return AMSchema.Definition; }
		}
		public static string AomStaticSchemaClassName = "AM.PDMConfigurationInfo";
		#endregion
		#region Attributes

		#region RightsDiscoveryEnabled
		public const string RightsDiscoveryEnabledSchemaName = "RightsDiscoveryEnabled";
		[AomXmlAttribute]
		public bool RightsDiscoveryEnabled
		{
			// Reading never writes: when no value is stored, the schema default is converted and
			// returned each time without being cached in m_attributes.
			get
			{
				object attributeValue = null;
				if(m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out attributeValue))
				{
					return Convert.ToBoolean(attributeValue);
				}
				else
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out aomAttribute))
					{
						return Convert.ToBoolean(aomAttribute.Default);
					}
				}
				// Reached only when the attribute is neither stored nor listed in the static
				// schema.
				throw new ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.RightsDiscoveryEnabled' is not defined in the static " +
						"schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
						"manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool defaultValue = false;
				// When nothing is stored yet, the schema default stands in as the old value and
				// defaultValue is set to true, so handlers can tell a first assignment from an
				// overwrite.
				if(!m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						defaultValue = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, RightsDiscoveryEnabledSchemaName, true, value, oldValue, defaultValue);
				// Raised before the store, so a handler that throws here leaves m_attributes
				// unchanged and no transaction is begun.
				OnChanging(this, eventArgs);
				// The value is stored before the transaction begins; OnChanged handlers therefore
				// already see the new value.
				m_attributes[RightsDiscoveryEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					// Transactions are optional: with no TransactionManager the events still fire,
					// just without commit, undo or rollback.
					if(tm!=null) tm.BeginTransaction();
					eventArgs.Type = Action.Add;
					OnChanged(this, eventArgs);
					OnPropertyChanged(RightsDiscoveryEnabledSchemaName);
					if(tm!=null) tm.Commit();
				}
				catch (Exception e)
				{
					// Business-rule violations raised by change handlers are undone, while any
					// other exception rolls the transaction back; in both cases the exception
					// propagates to the caller.
					if(e is AomBusinessRuleViolationException) 
					{ 
						if(tm!=null) tm.Undo(); 
					}
					else 
					{
						if(tm!=null) tm.Rollback();
					}

					throw e;
				}
			}
		}
		#endregion

		#region EndDateTime
		public const string EndDateTimeSchemaName = "EndDateTime";
		[AomXmlAttribute]
		public DateTime EndDateTime
		{
			get
			{
				object attributeValue = null;
				if(m_attributes.TryGetValue(EndDateTimeSchemaName, out attributeValue))
				{
					// A direct cast, so anything stored under this key must already be a boxed
					// DateTime, not a string or another type.
					return (DateTime)attributeValue;
				}
				else
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out aomAttribute))
					{
						DateTime result = AomDateTime.ReadDateTime(aomAttribute.Default);
						// Unlike the other attributes, the default is cached on first read, so a
						// later setter finds it stored and reports defaultValue as false.
						m_attributes[EndDateTimeSchemaName] = result;
						return result;
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.EndDateTime' is not defined in the static " +
						"schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
						"manually modified the code. ");
			}
			set
			{
				// Checked before any event or store: a Local or Unspecified DateTime is rejected
				// outright, so the stored end time is always UTC.
				if(value.Kind != DateTimeKind.Utc)
					throw new ArgumentException("ERROR: The DateTime object passed in MUST be in UTC Time. ");

				object oldValue = null;
				bool defaultValue = false;
				if(!m_attributes.TryGetValue(EndDateTimeSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out aomAttribute))
					{
						oldValue = AomDateTime.ReadDateTime(aomAttribute.Default);
						defaultValue = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, EndDateTimeSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, eventArgs);
				m_attributes[EndDateTimeSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if(tm!=null) tm.BeginTransaction();
					eventArgs.Type = Action.Add;
					OnChanged(this, eventArgs);
					OnPropertyChanged(EndDateTimeSchemaName);
					// The string and local-time views derive from this value, so their listeners
					// are notified as well.
					OnPropertyChanged("EndDateTimeAsString");
					OnPropertyChanged("EndDateTimeAsLocalTime");
					if(tm!=null) tm.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException) 
					{ 
						if(tm!=null) tm.Undo(); 
					}
					else 
					{
						if(tm!=null) tm.Rollback();
					}

					throw e;
				}
			}
		}
		/// <summary>
		/// A text view of EndDateTime in AomDateTime's format; the setter parses and then goes
		/// through the EndDateTime setter, so the UTC rule and events still apply.
		/// </summary>
		public string EndDateTimeAsString
		{
			get 
			{ 
				return AomDateTime.WriteDateTime(EndDateTime); 
			}
			set 
			{
				DateTime utcTime = AomDateTime.ReadDateTime(value);
				EndDateTime = utcTime;
			}
		}
		public DateTime EndDateTimeAsLocalTime
		{
			get 
			{ 
				// Converts the stored UTC value to the machine's local zone on every read; nothing
				// local is stored.
				DateTime localTime = EndDateTime.ToLocalTime();
				return localTime;
			}
			set 
			{
				// ToUniversalTime returns a Utc-kind value, so this path always passes the UTC
				// check; an Unspecified input is treated as local time before conversion.
				DateTime utcTime = value.ToUniversalTime();
				EndDateTime = utcTime;
			}
		}
		#endregion

		#region MachineFiltersEnabled
		public const string MachineFiltersEnabledSchemaName = "MachineFiltersEnabled";
		[AomXmlAttribute]
		public bool MachineFiltersEnabled
		{
			get
			{
				object attributeValue = null;
				if(m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out attributeValue))
				{
					return Convert.ToBoolean(attributeValue);
				}
				else
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out aomAttribute))
					{
						return Convert.ToBoolean(aomAttribute.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.MachineFiltersEnabled' is not defined in the static " +
						"schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
						"manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool defaultValue = false;
				if(!m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						defaultValue = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, MachineFiltersEnabledSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, eventArgs);
				m_attributes[MachineFiltersEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if(tm!=null) tm.BeginTransaction();
					eventArgs.Type = Action.Add;
					OnChanged(this, eventArgs);
					OnPropertyChanged(MachineFiltersEnabledSchemaName);
					if(tm!=null) tm.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException) 
					{ 
						if(tm!=null) tm.Undo(); 
					}
					else 
					{
						if(tm!=null) tm.Rollback();
					}

					throw e;
				}
			}
		}
		#endregion

		#region UpdateFrequency
		public const string UpdateFrequencySchemaName = "UpdateFrequency";
		[AomXmlAttribute]
		public UInt16 UpdateFrequency
		{
			get
			{
				object attributeValue = null;
				if(m_attributes.TryGetValue(UpdateFrequencySchemaName, out attributeValue))
				{
					// Convert.ToUInt16 accepts any convertible stored type, but throws if the
					// stored number lies outside 0 to 65535.
					return Convert.ToUInt16(attributeValue);
				}
				else
				{
					AomAttribute aomAttribute = null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out aomAttribute))
					{
						return Convert.ToUInt16(aomAttribute.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.UpdateFrequency' is not defined in the static " +
						"schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
						"manually modified the code. ");
			}
			set
			{
				// Minimum is 1: assigning 0 throws AomMinValueOutOfRangeException before any event
				// or store, while 1 through 65535 are accepted.
				if(value < (ushort)1)
				{
					AomMinValueOutOfRangeException aomRuleException = new AomMinValueOutOfRangeException(this, UpdateFrequencySchemaName, value);
					throw aomRuleException;
				}
				else
				{
					object oldValue = null;
					bool defaultValue = false;
					if(!m_attributes.TryGetValue(UpdateFrequencySchemaName, out oldValue))
					{
						AomAttribute aomAttribute = null;
						if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out aomAttribute))
						{
							oldValue = Convert.ToUInt16(aomAttribute.Default);
							defaultValue = true;
						}
					}
					PropertyArgs eventArgs = new PropertyArgs(this, UpdateFrequencySchemaName, true, value, oldValue, defaultValue);
					OnChanging(this, eventArgs);
					m_attributes[UpdateFrequencySchemaName] = value;

					Manager tm = TransactionManager;
					try
					{
						if(tm!=null) tm.BeginTransaction();
						eventArgs.Type = Action.Add;
						OnChanged(this, eventArgs);
						OnPropertyChanged(UpdateFrequencySchemaName);
						if(tm!=null) tm.Commit();
					}
					catch (Exception e)
					{
						if(e is AomBusinessRuleViolationException) 
						{ 
							if(tm!=null) tm.Undo(); 
						}
						else 
						{
							if(tm!=null) tm.Rollback();
						}

						throw e;
					}
				}
			}
		}
		#endregion


		#endregion
		#region Objects		
		#region ReportingServer
		public const string ReportingServerSchemaName = "ReportingServer";
		[AomXmlObject]
		[Browsable(false)]
		public PDMReportingServer ReportingServer
		{
			// Lazily creates the child: the first read manufactures a PDMReportingServer, stores
			// it and subscribes to it, so later reads return that same instance.
			get
			{
				object aomObject = null;
				PDMReportingServer newAomObject = null;

				if(m_objects.TryGetValue(ReportingServerSchemaName, out aomObject))
				{
					return (PDMReportingServer)aomObject;
				}
				newAomObject = PDMReportingServer.ManufactureInstance();
				if(newAomObject != null)
				{
					m_objects[ReportingServerSchemaName] = newAomObject;
					SubscribeToChildObject(ReportingServerSchemaName, newAomObject);
				}
				return newAomObject;
			}
			set
			{
				// A child may have only one owner, so an object already owned elsewhere is refused
				// before any state changes.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				object currentValue = null;
				bool defaultValue = false;
				m_objects.TryGetValue(ReportingServerSchemaName, out currentValue);
				// Marks whether the slot held no object before this assignment, passed on to
				// handlers like the attribute defaultValue flag.
				defaultValue = IsObjectNull(ReportingServerSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerSchemaName, true, value, currentValue, defaultValue);
				OnChanging(this, eventArgs);
				// Detaches from the old child before replacing it, so its events no longer reach
				// this object.
				if (currentValue != null)
				{
					UnsubscribeFromChildObject(ReportingServerSchemaName);
				}
				m_objects[ReportingServerSchemaName] = value;
				if (value == null)
				{
					// Assigning null removes the key instead of storing null, so the next read
					// manufactures and subscribes a fresh default child.
					m_objects.Remove(ReportingServerSchemaName);
				}
				if (value != null)
				{
					// Subscribes to the new child so its changes are routed through this object.
					SubscribeToChildObject(ReportingServerSchemaName, value);
				}
				Manager tm = TransactionManager;
				try
				{
					if(tm!=null) tm.BeginTransaction();
					eventArgs.Type = Action.Add;
					OnChanged(this, eventArgs);
					OnPropertyChanged(ReportingServerSchemaName);
					if(tm!=null) tm.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException) 
					{ 
						if(tm!=null) tm.Undo(); 
					}
					else 
					{
						if(tm!=null) tm.Rollback();
					}

					throw e;
				}
			}
		}
		#endregion
		#region MachineNameFilters
		public const string MachineNameFiltersSchemaName = "MachineNameFilters";
		[AomXmlObject]
		[Browsable(false)]
		public PDMComputerNameMachineFilterCollection MachineNameFilters
		{
			get
			{
				object aomObject = null;
				PDMComputerNameMachineFilterCollection newAomObject = null;

				if(m_objects.TryGetValue(MachineNameFiltersSchemaName, out aomObject))
				{
					return (PDMComputerNameMachineFilterCollection)aomObject;
				}
				// Same lazy pattern as ReportingServer: a read never returns an empty slot,
				// because a missing collection is manufactured, stored and subscribed on first
				// access.
				newAomObject = PDMComputerNameMachineFilterCollection.ManufactureInstance();
				if(newAomObject != null)
				{
					m_objects[MachineNameFiltersSchemaName] = newAomObject;
					SubscribeToChildObject(MachineNameFiltersSchemaName, newAomObject);
				}
				return newAomObject;
			}
			set
			{
				// Same ownership rule as ReportingServer: a collection owned by another object
				// cannot be attached here.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				object currentValue = null;
				bool defaultValue = false;
				m_objects.TryGetValue(MachineNameFiltersSchemaName, out currentValue);
				defaultValue = IsObjectNull(MachineNameFiltersSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, MachineNameFiltersSchemaName, true, value, currentValue, defaultValue);
				OnChanging(this, eventArgs);
				if (currentValue != null)
				{
					UnsubscribeFromChildObject(MachineNameFiltersSchemaName);
				}
				// Storing and then removing on null leaves no key behind, so IsObjectNull and a
				// later lazy read both see an empty slot.
				m_objects[MachineNameFiltersSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(MachineNameFiltersSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(MachineNameFiltersSchemaName, value);
				}
				Manager tm = TransactionManager;
				try
				{
					if(tm!=null) tm.BeginTransaction();
					eventArgs.Type = Action.Add;
					OnChanged(this, eventArgs);
					OnPropertyChanged(MachineNameFiltersSchemaName);
					if(tm!=null) tm.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException) 
					{ 
						if(tm!=null) tm.Undo(); 
					}
					else 
					{
						if(tm!=null) tm.Rollback();
					}

					throw e;
				}
			}
		}
		#endregion
		#endregion
		#region ToString
		public override string ToString()
		{
			// Returns the base class Xml property, so printing the object yields its serialized
			// form.
			return Xml;
		}
		#endregion		
	}
}
