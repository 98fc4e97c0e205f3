/*
 * Defines a configuration object whose values live in two dictionaries from AomObject: plain
 * values in m_attributes, child objects in m_objects. Instances come only from
 * ManufactureInstance, which may hand creation to a subclass named at run time and calls Reset
 * before returning. Value getters read the stored entry first and otherwise fall back to the
 * default in the static schema AMSchema.Definition. Child-object getters create and attach a child
 * on first read. Each setter builds PropertyArgs with old and new values, calls OnChanging,
 * stores, then raises OnChanged and OnPropertyChanged inside a transaction that commits on success
 * and is undone or rolled back on failure.
 */
namespace Eltator.AM
{
	/// <summary>
	/// The XML class name given here matches AomSchemaClassName and AomStaticSchemaClassName below,
	/// so all three must change together.
	/// </summary>
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.PDMConfigurationInfo")]
	[global::System.Serializable]
	public class PDMConfigurationInfo : global::ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Shared by the whole process together with SubClassName; when both are set, every later
		/// ManufactureInstance call builds the named subclass instead of this class.
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Must be a type name that SubClassAssembly.GetType can resolve; null or an empty string
		/// leaves creation with this class.
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// Protected so that outside code goes through ManufactureInstance, which also runs Reset
		/// on the new object.
		/// </summary>
		protected PDMConfigurationInfo()
		{
		}
		/// <summary>
		/// Picks the subclass path only when an assembly is set and the name is non-empty;
		/// otherwise it constructs this class directly. Either way the object is Reset before it is
		/// handed out.
		/// </summary>
		public static global::Eltator.AM.PDMConfigurationInfo ManufactureInstance()
		{
			global::Eltator.AM.PDMConfigurationInfo instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				global::System.Type subclass = SubClassAssembly.GetType(SubClassName);
				// Calls a static, parameterless ManufactureInstance on the subclass by reflection;
				// the "as" cast turns a result of any other type into null, which the check below
				// turns into an exception.
				instance = subclass.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as global::Eltator.AM.PDMConfigurationInfo;
			} else {
				instance = new global::Eltator.AM.PDMConfigurationInfo();
			}
			// Reached on the subclass path when the call returned null or an object that is not a
			// PDMConfigurationInfo.
			if (instance == null) {
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class PDMConfigurationInfo");
			}
			// Runs on both paths, so a subclass factory's object is Reset here even if that
			// factory already reset it.
			instance.Reset();
			return instance;
		}
		
		/// <summary>
		/// The schema-qualified class name; its "AM." prefix is also the prefix of every attribute
		/// key looked up in the static schema below.
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get {
				return "AM.PDMConfigurationInfo";
			}
		}
		/// <summary>
		/// Points at the same AMSchema.Definition whose Static attributes supply the defaults read
		/// by the getters and setters.
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get {
				return AMSchema.Definition;
			}
		}
		
		/// <summary>
		/// Key in m_attributes; the static schema is searched with the qualified form
		/// "AM.PDMConfigurationInfo.RightsDiscoveryEnabled" instead.
		/// </summary>
		public const string RightsDiscoveryEnabledSchemaName = "RightsDiscoveryEnabled";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool RightsDiscoveryEnabled
		{
			get
			{
				object value;
				// A stored value wins; Convert.ToBoolean accepts whatever object type was stored,
				// so a value placed by deserialization need not already be a bool.
				if (m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName, out value)) {
					return global::System.Convert.ToBoolean(value);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				// With nothing stored, the schema default is converted and returned but not
				// written back, so the entry stays absent.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attributeSchema)) {
					return global::System.Convert.ToBoolean(attributeSchema.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.RightsDiscoveryEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
		// When nothing is stored yet, the schema default becomes the old value and
		// oldValueIsDefault is set; if the schema has no entry, the old value stays null and the
		// flag stays false.
		set
		{
			object oldValue;
			bool oldValueIsDefault = false;
			if ( !m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName, out oldValue) ) {
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attributeSchema) ) {
					oldValue = global::System.Convert.ToBoolean(attributeSchema.Default);
					oldValueIsDefault = true;
				}
			} 
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName, true, value, oldValue, oldValueIsDefault);
			// Runs before the store, so an exception thrown here leaves m_attributes unchanged and
			// starts no transaction.
			OnChanging(this, args);
			// The new value is stored before the transaction begins, so OnChanged handlers already
			// read the new value.
			m_attributes[global::Eltator.AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName] = value;
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName);
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				// A business-rule violation ends in Undo; any other exception ends in Rollback. In
				// both cases the exception is rethrown to the caller.
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}
	
		/// <summary>
		/// Key in m_attributes for the UTC end time; EndDateTimeAsString and EndDateTimeAsLocalTime
		/// both read and write through this same entry.
		/// </summary>
		public const string EndDateTimeSchemaName = "EndDateTime";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public global::System.DateTime EndDateTime
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName, out value)) {
					// Cast directly rather than converted, so the stored object must already be a
					// DateTime.
					return (global::System.DateTime)value;
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out attributeSchema)) {
					// Unlike the bool and ushort getters, this one writes the parsed schema
					// default into m_attributes, so later reads take the stored path without
					// parsing again.
					global::System.DateTime result = global::ValroTro.Aom.AomDateTime.ReadDateTime(attributeSchema.Default);
					m_attributes[global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName] = result;
					return result;
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.EndDateTime' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
		set
		{
			// Only DateTimeKind.Utc passes; a Local or Unspecified value throws before OnChanging
			// runs and before anything is stored.
			if (value.Kind != global::System.DateTimeKind.Utc) {
				throw new global::System.ArgumentException("ERROR: The DateTime object passed in MUST be in UTC Time. ");
			}
			object oldValue;
			bool oldValueIsDefault = false;
			if ( !m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName, out oldValue) ) {
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out attributeSchema) ) {
					oldValue = global::ValroTro.Aom.AomDateTime.ReadDateTime(attributeSchema.Default);
					oldValueIsDefault = true;
				}
			} 
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName, true, value, oldValue, oldValueIsDefault);
			OnChanging(this, args);
			m_attributes[global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName] = value;
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.EndDateTimeSchemaName);
				// The two derived views are notified as well, since both are computed from this
				// one stored value.
				OnPropertyChanged("EndDateTimeAsString");
				OnPropertyChanged("EndDateTimeAsLocalTime");
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}
			/// <summary>
			/// String view of EndDateTime; the setter parses with ReadDateTime and passes the
			/// result through the EndDateTime setter, so a parsed value whose Kind is not Utc is
			/// rejected there.
			/// </summary>
			public string EndDateTimeAsString
			{
				get
				{
					return global::ValroTro.Aom.AomDateTime.WriteDateTime(EndDateTime);
				}
			set
			{
				global::System.DateTime objectValue = global::ValroTro.Aom.AomDateTime.ReadDateTime(value);
				EndDateTime = objectValue;
			}
		}
			/// <summary>
			/// Local-time view of EndDateTime. For example, in a UTC+2 zone, setting 10:00 local
			/// stores 08:00 UTC, and reading converts it back to 10:00.
			/// </summary>
			public global::System.DateTime EndDateTimeAsLocalTime
			{
				get
				{
					global::System.DateTime objectValue = EndDateTime.ToLocalTime();
					return objectValue;
				}
			set
			{
				// ToUniversalTime yields Kind Utc, so this path always passes the UTC check; an
				// Unspecified input is treated as local time during the conversion.
				global::System.DateTime objectValue = value.ToUniversalTime();
				EndDateTime = objectValue;
			}
		}
	
		/// <summary>
		/// Key in m_attributes; the getter and setter follow the same default fallback and
		/// transaction steps as RightsDiscoveryEnabled.
		/// </summary>
		public const string MachineFiltersEnabledSchemaName = "MachineFiltersEnabled";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool MachineFiltersEnabled
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName, out value)) {
					return global::System.Convert.ToBoolean(value);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out attributeSchema)) {
					return global::System.Convert.ToBoolean(attributeSchema.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.MachineFiltersEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
		set
		{
			object oldValue;
			bool oldValueIsDefault = false;
			if ( !m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName, out oldValue) ) {
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out attributeSchema) ) {
					oldValue = global::System.Convert.ToBoolean(attributeSchema.Default);
					oldValueIsDefault = true;
				}
			} 
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName, true, value, oldValue, oldValueIsDefault);
			OnChanging(this, args);
			m_attributes[global::Eltator.AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName] = value;
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName);
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}
	
		/// <summary>
		/// Key in m_attributes for a ushort value; the setter accepts only 1 through 65535.
		/// </summary>
		public const string UpdateFrequencySchemaName = "UpdateFrequency";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public ushort UpdateFrequency
		{
			get
			{
				object value;
				// Convert.ToUInt16 throws OverflowException if a stored numeric value lies outside
				// 0 to 65535.
				if (m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName, out value)) {
					return global::System.Convert.ToUInt16(value);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out attributeSchema)) {
					return global::System.Convert.ToUInt16(attributeSchema.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.UpdateFrequency' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
		set
		{
			// Zero is the only ushort below 1; setting 0 throws AomMinValueOutOfRangeException
			// before OnChanging, so no event fires and nothing is stored.
			if (value < (ushort)1) {
				global::ValroTro.Aom.AomMinValueOutOfRangeException ex = new global::ValroTro.Aom.AomMinValueOutOfRangeException(this, global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName, value);
				throw ex;
			}
			object oldValue;
			bool oldValueIsDefault = false;
			if ( !m_attributes.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName, out oldValue) ) {
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeSchema;
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out attributeSchema) ) {
					oldValue = global::System.Convert.ToUInt16(attributeSchema.Default);
					oldValueIsDefault = true;
				}
			} 
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName, true, value, oldValue, oldValueIsDefault);
			OnChanging(this, args);
			m_attributes[global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName] = value;
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.UpdateFrequencySchemaName);
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}
	
		/// <summary>
		/// Key in m_objects for a single owned child object rather than a plain value.
		/// </summary>
		public const string ReportingServerSchemaName = "ReportingServer";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
			[global::System.ComponentModel.Browsable(false)]
		public global::Eltator.AM.PDMReportingServer ReportingServer
		{
			get {
				object obj;
				// The first read with no stored child manufactures one, stores it and subscribes
				// to it, so reads do not return null while ManufactureInstance returns an object.
				if (m_objects.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName, out obj)) {
					return (global::Eltator.AM.PDMReportingServer)obj;
				}
				global::Eltator.AM.PDMReportingServer newObject = global::Eltator.AM.PDMReportingServer.ManufactureInstance();
				if (newObject != null) {
					m_objects[global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName] = newObject;
					SubscribeToChildObject(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName, newObject);
				}
				return newObject;
			}
		set
		{
			// An object that reports IsOwned is refused, so one child instance cannot be attached
			// here while it is owned elsewhere.
			if (value != null && value.IsOwned) {
				throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
			}
			object oldObject;
			bool oldObjectIsDefault = false;
			m_objects.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName, out oldObject);
			// The default flag comes from IsObjectNull on the current key, not from whether
			// TryGetValue found an entry.
			oldObjectIsDefault = IsObjectNull(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName);
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName, true, value, oldObject, oldObjectIsDefault);
			OnChanging(this, args);
			// The old child is unsubscribed before being replaced so its events no longer reach
			// this parent.
			if (oldObject != null) {
				UnsubscribeFromChildObject(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName);
			}
			m_objects[global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName] = value;
			// Setting null leaves the key absent; the next read then manufactures and attaches a
			// fresh child, so reading right after clearing returns a new default object, not null.
			if (value == null) { // do not store a null in the reference, remove it entirely
				m_objects.Remove(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName);
			}
			// The new child is subscribed before OnChanged runs inside the transaction.
			if (value != null) {
				SubscribeToChildObject(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName, value);
			}
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.ReportingServerSchemaName);
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}
	
		/// <summary>
		/// Key in m_objects for the filter collection; get and set follow the same lazy creation,
		/// ownership check and subscription steps as ReportingServer.
		/// </summary>
		public const string MachineNameFiltersSchemaName = "MachineNameFilters";
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
			[global::System.ComponentModel.Browsable(false)]
		public global::Eltator.AM.PDMComputerNameMachineFilterCollection MachineNameFilters
		{
			get {
				object obj;
				if (m_objects.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName, out obj)) {
					return (global::Eltator.AM.PDMComputerNameMachineFilterCollection)obj;
				}
				global::Eltator.AM.PDMComputerNameMachineFilterCollection newObject = global::Eltator.AM.PDMComputerNameMachineFilterCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName] = newObject;
					SubscribeToChildObject(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName, newObject);
				}
				return newObject;
			}
		set
		{
			if (value != null && value.IsOwned) {
				throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
			}
			object oldObject;
			bool oldObjectIsDefault = false;
			m_objects.TryGetValue(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName, out oldObject);
			oldObjectIsDefault = IsObjectNull(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName);
			global::ValroTro.Aom.Events.PropertyArgs args = new global::ValroTro.Aom.Events.PropertyArgs(this, global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName, true, value, oldObject, oldObjectIsDefault);
			OnChanging(this, args);
			if (oldObject != null) {
				UnsubscribeFromChildObject(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName);
			}
			m_objects[global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName] = value;
			if (value == null) { // do not store a null in the reference, remove it entirely
				m_objects.Remove(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName);
			}
			if (value != null) {
				SubscribeToChildObject(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName, value);
			}
			global::ValroTro.Aom.Transactions.Manager transactions = TransactionManager;
			try
			{
				if (transactions != null)
				{
					transactions.BeginTransaction();
				}
				args.Type = global::ValroTro.Aom.Events.Action.Set;
				this.OnChanged(this, args);
				OnPropertyChanged(global::Eltator.AM.PDMConfigurationInfo.MachineNameFiltersSchemaName);
				if (transactions != null)
				{
					transactions.Commit();
				}
			}
			catch (global::System.Exception ex)
			{
				if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
				{
					if (transactions != null)
					{
						transactions.Undo();
					}
				}
				else if (transactions != null)
				{
					transactions.Rollback();
				}
				throw;
			}
		}
	}

		/// <summary>
		/// Returns the Xml property inherited from AomObject, so printing or logging the object
		/// yields that text.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		
		/// <summary>
		/// Static copy of the name returned by AomSchemaClassName, readable without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.PDMConfigurationInfo";
	}
}
