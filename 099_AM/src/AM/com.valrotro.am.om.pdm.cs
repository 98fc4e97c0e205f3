using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM {

	/// <summary>
	/// PDMComputerNameMachineFilterCollection with full support for serialization and de-serialization.
	///<p>This is a schema defined group of PDMComputerNameMachineFilterCollection objects. It provides serialization and de-serialization facilities, a metadata store for this schema item, and public methods and properties as specified by the schema.</p>
	///</summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.PDMComputerNameMachineFilterCollection")]
	public class PDMComputerNameMachineFilterCollection : AomMap<string,PDMComputerNameMachineFilter> {
		 
		
	
		/// <summary>
		/// When this is set together with SubClassName, ManufactureInstance builds that subclass
		/// instead of this class.
		/// </summary>
		public static  System.Reflection.Assembly SubClassAssembly = null;
	   
		
		public static  string              SubClassName = null;	
		
		/// <summary>
		/// Schema defined name of the class PDMComputerNameMachineFilterCollection
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilterCollection";
		
		/// <summary>
		/// Naming Service Pattern used when creating an instance of PDMComputerNameMachineFilterCollection
		/// </summary>
		public  static string NamingServicePattern = "New Item (*)";
		
		
		/// <summary>
		/// Used only to build the next candidate key in NextKey.
		/// </summary>
		protected ulong  NamingServiceCounter = 0;
#region Aom Internal
		protected PDMComputerNameMachineFilterCollection() : base() { 
			// ComputerName is the map key. SetKeyProperty and GetKeyProperty read and write that
			// property on each element.
			SetKey("ComputerName");
		
		}
				
		
		/// <summary>
		/// The element's ComputerName is overwritten with the map key, so the key and the property
		/// stay in step.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((PDMComputerNameMachineFilter)(o)).ComputerName = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o) { 
			return ((PDMComputerNameMachineFilter)(o)).ComputerName;
		}

		
		protected override AomObjectBase ManufactureElementInstance() { 
			return PDMComputerNameMachineFilter.ManufactureInstance();
		}
		public PDMComputerNameMachineFilterCollection(IEqualityComparer<string>  theComparer) : base(theComparer) { 
			SetKey("ComputerName");
		
		}
		
		#endregion	// Aom Internal
		
		/// <summary>
		/// Creates an instance of PDMComputerNameMachineFilterCollection.
		/// </summary>
		public static PDMComputerNameMachineFilterCollection ManufactureInstance() {
			PDMComputerNameMachineFilterCollection obj = null;
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 ) { 
				System.Type AomObjectSubClassType = SubClassAssembly.GetType(SubClassName);
				
				
				
				
				
				// The subclass must expose a static ManufactureInstance taking a single bool. If
				// it returns something that is not this type, obj stays null and the check below
				// throws.
				obj = AomObjectSubClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as PDMComputerNameMachineFilterCollection;
				if( obj == null ) { 
					// Cannot create an instance of the defined subclass for the class, it must break the contract and derive from the required interface
					
					
				}
			}
			else
			{ 
				// Keys are compared with InvariantCultureIgnoreCase, so computer names differing
				// only in case count as duplicates.
				obj = new PDMComputerNameMachineFilterCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			
			if( obj == null ) { 
				  throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilterCollection");			
			}
			
			// Reset runs first, and then a fresh array view is attached, so every instance starts
			// empty whichever path created it.
			obj.Reset();
			AomArray<PDMComputerNameMachineFilter> newArray = AomArray<PDMComputerNameMachineFilter>.ManufactureInstance(true);
			obj.ArrayView = newArray;
			return obj;
		}
		
		
		/// <summary>Returns the Schema defined name of the class PDMComputerNameMachineFilterCollection. <see cref="ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute"/></summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string           AomSchemaClassName 
		{
			get { return "AM.PDMComputerNameMachineFilterCollection"; }

		}
		
		
		/// <summary>Returns the Schema (if present) that relates to this class, else null <see cref="ValroTro.Aom.Schema.Definition"/></summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		
		
		
		protected override void  ResetNamingServiceCounter()
		{
			// The counter restarts at 1, so the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// Produces a key not yet in the map, built from NamingServicePattern. For example, if the
		/// counter is 1 and "New Item (1)" already exists, the candidate is advanced by
		/// AomMapNamingServiceString.Next, and the counter is incremented once per collision and
		/// once more at the end.
		/// </summary>
		protected override string NextKey() {
			string candidateKey = NamingServicePattern;
			candidateKey = candidateKey.Replace("*",NamingServiceCounter.ToString());
			
			// Loops until a free key is found. The counter tracks the probes, so the next call
			// starts past the keys already tried.
			while( m_collection.ContainsKey(candidateKey) ){ 
				candidateKey = AomMapNamingServiceString.Next(candidateKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			
			return candidateKey;
		}
		
		/// <summary>Returns the string Xml representation of this object.</summary>
		public override string ToString() { 
			return Xml;
		}
	}	// PDMComputerNameMachineFilterCollection
	
	/// <summary>
	/// PDMConfigurationInfo with full support for serialization and de-serialization.
	///<p>This is a schema defined group of PDMConfigurationInfo objects. It provides serialization and de-serialization facilities, a metadata store for this schema item, and public methods and properties as specified by the schema.</p>
	///</summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.PDMConfigurationInfo")]
	public class PDMConfigurationInfo : AomObject {
		 
#region Constructors
	
		public static  System.Reflection.Assembly SubClassAssembly = null;
	   
		
		public static  string              SubClassName = null;	
		
		/// <summary>
		/// Schema defined name of the class PDMConfigurationInfo
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.PDMConfigurationInfo";
		
		protected PDMConfigurationInfo()  { 
		
		}
		
		#endregion	// Constructors
		
		/// <summary>
		/// Creates an instance of PDMConfigurationInfo.
		/// </summary>
		public static PDMConfigurationInfo ManufactureInstance() {
			PDMConfigurationInfo  obj = null;
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 ) { 
				System.Type AomObjectSubClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is invoked with no arguments, unlike the collection's
				// factory, which passes a single bool.
				obj = AomObjectSubClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as PDMConfigurationInfo;
				if( obj == null ) { 
					// Cannot create an instance of the defined subclass for the class, it must break the contract and derive from the required interface
					
					
				}
			}
			else
			{ 
				obj = new PDMConfigurationInfo();
			}
			
			if( obj == null ) { 
				  throw new AomApplicationException("ERROR: Failed to create an instance of class PDMConfigurationInfo");			
			}
			
			obj.Reset();
			return obj;
		}
		
		
		/// <summary>Returns the Schema defined name of the class PDMConfigurationInfo. <see cref="ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute"/></summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string           AomSchemaClassName 
		{
			get { return "AM.PDMConfigurationInfo"; }

		}
		
		
		/// <summary>Returns the Schema (if present) that relates to this class, else null <see cref="ValroTro.Aom.Schema.Definition"/></summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		
		/// <summary>
		/// Name of RightsDiscoveryEnabled element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>Attribute defines if right discovery is enabled or not</p>
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.RightsDiscoveryEnabled for additional information. See <see cref="AM.PDMConfigurationInfo.RightsDiscoveryEnabled"/></p>
		///</summary>
		public const string RightsDiscoveryEnabledSchemaName = "RightsDiscoveryEnabled";
	
		/// <summary>
		/// Attribute defines if right discovery is enabled or not
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.RightsDiscoveryEnabled for additional information. See <see cref="AM.PDMConfigurationInfo.RightsDiscoveryEnabledSchemaName"/></p>
		///</summary>
	
		[AomXmlAttribute]
	public bool RightsDiscoveryEnabled
		
{
			
			

			
			
			get {
				object tempObj;
				// An explicitly set value takes priority. Otherwise the static schema default is
				// returned without being stored, so an unset attribute keeps reporting isDefault
				// on its first set.
				if( m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out tempObj) ){
					return Convert.ToBoolean(tempObj);
				}
				else {
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attrib) ){
						// Dynamic so no manufacture
						return Convert.ToBoolean(attrib.Default);
					}
					else {
						// Thrown only when the attribute is missing from the static schema. It
						// cannot be caught and replaced with a default.
						throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.RightsDiscoveryEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			
			
			
			set{
				object tempObj;
				bool isDefault = false;
				if( !m_attributes.TryGetValue(RightsDiscoveryEnabledSchemaName, out tempObj) ) {
					// Fallen back to use static schema default as no item created
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out attrib) ){
						// Dynamic so no manufacture
						tempObj = Convert.ToBoolean(attrib.Default);
						isDefault = true;
					}
				}

				// The old value passed is the schema default when nothing has been stored yet, and
				// isDefault records that fact for listeners. If the schema also lacks the
				// attribute, tempObj stays null.
				PropertyArgs args = new PropertyArgs(this, RightsDiscoveryEnabledSchemaName, true,value, tempObj, isDefault);
				// OnChanging runs before the store, so a handler that throws leaves the old value
				// in place and no transaction is begun.
				OnChanging(this, args);
				// The new value is stored before the transaction begins. On failure, restoring it
				// is left to Undo or Rollback.
				m_attributes[RightsDiscoveryEnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(RightsDiscoveryEnabledSchemaName);
					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception e) { 
					// A business rule violation is undone, while any other failure is rolled back.
					// Both are then rethrown, and throw e resets the stack trace to this frame.
					if( e is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw e;
				}
			}
			
			 
} // RightsDiscoveryEnabled

		/// <summary>
		/// Name of EndDateTime element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>The End data should be specified in UTC Time</p>
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.EndDateTime for additional information. See <see cref="AM.PDMConfigurationInfo.EndDateTime"/></p>
		///</summary>
		public const string EndDateTimeSchemaName = "EndDateTime";
	
		/// <summary>
		/// The End data should be specified in UTC Time
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.EndDateTime for additional information. See <see cref="AM.PDMConfigurationInfo.EndDateTimeSchemaName"/></p>
		///</summary>
	
		[AomXmlAttribute]
	public DateTime EndDateTime
		
{
			
			

			
			
			get {
				object tempObj;
				if( m_attributes.TryGetValue(EndDateTimeSchemaName, out tempObj) ){
					return (DateTime)tempObj;
				}
				else {
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.EndDateTime", out attrib) ){
						// Dynamic so no manufacture
						DateTime retVal = AomDateTime.ReadDateTime(attrib.Default);
						// Unlike the other attributes, the parsed default is cached in
						// m_attributes on first read. After that, a later set sees this cached
						// value as its old value and passes isDefault false rather than true.
						m_attributes[EndDateTimeSchemaName] = retVal;
						return retVal;
					}
					else {
						throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.EndDateTime' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			
			
			
			set{

				// Only UTC values are stored, so EndDateTimeAsLocalTime can convert in both
				// directions without ambiguity. A Local or Unspecified value is rejected here,
				// before any event fires, so listeners never see it.
				if ( value.Kind !=  DateTimeKind.Utc) {
					throw new ArgumentException("ERROR: The DateTime object passed in MUST be in UTC Time. ");
				}

				object tempObj;
				bool isDefault = false;
				if( !m_attributes.TryGetValue(EndDateTimeSchemaName, out tempObj) ) {
					// Fallen back to use static schema default as no item created
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.EndDateTime", out attrib) ){
						// Dynamic so no manufacture
						tempObj = AomDateTime.ReadDateTime(attrib.Default);
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, EndDateTimeSchemaName, true,value, tempObj, isDefault);
				OnChanging(this, args);
				m_attributes[EndDateTimeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(EndDateTimeSchemaName);
					// The derived string and local-time views read EndDateTime, so bindings to
					// them must be told that they changed too.
					OnPropertyChanged("EndDateTimeAsString");
							OnPropertyChanged("EndDateTimeAsLocalTime");

					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception e) { 
					if( e is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw e;
				}
			}
			
			 
}	// EndDateTime
		/// <summary>
		/// Returns attribute EndDateTime as a string
		///<p>The End data should be specified in UTC Time</p>
		///<p>This method may throw a ValroTro.Aom.AomInvalidValueInStringException if the string given cannot convert into the value required.</p>
		///</summary>
		public string EndDateTimeAsString
		{
			get {
				return AomDateTime.WriteDateTime(EndDateTime);
			 }
		
			set {
				// The parsed value must come back with Kind Utc, or the EndDateTime setter throws
				// ArgumentException.
				DateTime temp = AomDateTime.ReadDateTime(value);
				EndDateTime = temp;
			}
		}
			
		/// <summary>
		/// Returns attribute EndDateTime as Local Time
		///<p>The End data should be specified in UTC Time</p>
		///</summary>
		public DateTime EndDateTimeAsLocalTime
		{
			get {
				// Converts the stored UTC value to the machine's local zone. The stored value
				// itself is not changed, and no events are raised.
				DateTime temp = EndDateTime.ToLocalTime();
				return temp; 
			 }
		
			set { 
				// ToUniversalTime yields Kind Utc, which passes the check in EndDateTime. A value
				// that is already Utc is returned unchanged, and an Unspecified value is treated
				// as local time.
				DateTime temp = value.ToUniversalTime();
				EndDateTime = temp; 
			}
		}

		/// <summary>
		/// Name of MachineFiltersEnabled element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>Attribute defines if machine filters are enabled or not</p>
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.MachineFiltersEnabled for additional information. See <see cref="AM.PDMConfigurationInfo.MachineFiltersEnabled"/></p>
		///</summary>
		public const string MachineFiltersEnabledSchemaName = "MachineFiltersEnabled";
	
		/// <summary>
		/// Attribute defines if machine filters are enabled or not
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.MachineFiltersEnabled for additional information. See <see cref="AM.PDMConfigurationInfo.MachineFiltersEnabledSchemaName"/></p>
		///</summary>
	
		[AomXmlAttribute]
	public bool MachineFiltersEnabled
		
{
			
			

			
			
			get {
				object tempObj;
				if( m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out tempObj) ){
					return Convert.ToBoolean(tempObj);
				}
				else {
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.MachineFiltersEnabled", out attrib) ){
						// Dynamic so no manufacture
						return Convert.ToBoolean(attrib.Default);
					}
					else {
						throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.MachineFiltersEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			
			
			
			set{
				object tempObj;
				bool isDefault = false;
				if( !m_attributes.TryGetValue(MachineFiltersEnabledSchemaName, out tempObj) ) {
					// Fallen back to use static schema default as no item created
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.MachineFiltersEnabled", out attrib) ){
						// Dynamic so no manufacture
						tempObj = Convert.ToBoolean(attrib.Default);
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, MachineFiltersEnabledSchemaName, true,value, tempObj, isDefault);
				OnChanging(this, args);
				m_attributes[MachineFiltersEnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(MachineFiltersEnabledSchemaName);
					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception e) { 
					if( e is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw e;
				}
			}
			
			 
} // MachineFiltersEnabled

		/// <summary>
		/// Name of UpdateFrequency element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>Sets how often the process discovery system will upload the collected discovery points from machines to the process discovery service. Measured in hours.</p>
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.UpdateFrequency for additional information. See <see cref="AM.PDMConfigurationInfo.UpdateFrequency"/></p>
		///</summary>
		public const string UpdateFrequencySchemaName = "UpdateFrequency";
	
		/// <summary>
		/// Sets how often the process discovery system will upload the collected discovery points from machines to the process discovery service. Measured in hours.
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.UpdateFrequency for additional information. See <see cref="AM.PDMConfigurationInfo.UpdateFrequencySchemaName"/></p>
		///</summary>
	
		[AomXmlAttribute]
	public UInt16 UpdateFrequency
		
{
			
			

			
			
			get {
				object tempObj;
				if( m_attributes.TryGetValue(UpdateFrequencySchemaName, out tempObj) ){
					// Stored values pass through Convert, so a value held in m_attributes as
					// another numeric type still reads back as UInt16. A value outside 0 to 65535
					// would throw OverflowException.
					return Convert.ToUInt16(tempObj);
				}
				else {
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.UpdateFrequency", out attrib) ){
						// Dynamic so no manufacture
						return Convert.ToUInt16(attrib.Default);
					}
					else {
						throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.UpdateFrequency' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			
			
			
			set{
				
				// Zero is the only UInt16 value below 1, so this is the only value rejected. It
				// throws before OnChanging, so no events fire and the stored value is unchanged.
				// An hourly interval of 0 would never be valid.
				if ( value < 1) {
					AomMinValueOutOfRangeException e = new AomMinValueOutOfRangeException(this, UpdateFrequencySchemaName, value);
					throw e;
				}
				object tempObj;
				bool isDefault = false;
				if( !m_attributes.TryGetValue(UpdateFrequencySchemaName, out tempObj) ) {
					// Fallen back to use static schema default as no item created
					ValroTro.Aom.Schema.Structures.AomAttribute attrib;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.PDMConfigurationInfo.UpdateFrequency", out attrib) ){
						// Dynamic so no manufacture
						tempObj = Convert.ToUInt16(attrib.Default);
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, UpdateFrequencySchemaName, true,value, tempObj, isDefault);
				OnChanging(this, args);
				m_attributes[UpdateFrequencySchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(UpdateFrequencySchemaName);
					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception ex) { 
					if( ex is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw ex;
				}
			}
			
			 
}	// UpdateFrequency Minimum Constraint
		/// <summary>
		/// Name of ReportingServer element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.ReportingServer for additional information. See <see cref="AM.PDMConfigurationInfo.ReportingServer"/></p>
		///</summary>
		public const string ReportingServerSchemaName = "ReportingServer";
	
		
		/// <summary>
		/// The object stored by the object model as an attribute.
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.ReportingServer. See <see cref="AM.PDMConfigurationInfo.ReportingServerSchemaName"/></p>
		///</summary>
	
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public PDMReportingServer ReportingServer
	{
			
			
		

			
			
			get {
				object tempObj;
				if( m_objects.TryGetValue(ReportingServerSchemaName, out tempObj) ){
					return (PDMReportingServer)tempObj;
				}
				else {
					// Note any manufacture exception is thrown to the caller.
					PDMReportingServer Obj = PDMReportingServer.ManufactureInstance();
					if( Obj != null ) { 
						m_objects[ReportingServerSchemaName] = Obj;
						this.SubscribeToChildObject(ReportingServerSchemaName, Obj);
					}
					return Obj;
				}
			}
			
			
			set {
				// A child object can have only one owner, so an object already attached elsewhere
				// must be detached before it is assigned here.
				if( value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException();
				}

				object tempObj;
				bool isNull = false;
				m_objects.TryGetValue(ReportingServerSchemaName, out tempObj);
				// isNull is read before the slot is replaced, so the args describe the state as it
				// was before the change.
				isNull = IsObjectNull(ReportingServerSchemaName);

				PropertyArgs args = new PropertyArgs(this, ReportingServerSchemaName, true,value, tempObj, isNull);
				OnChanging(this, args);

				// The old child is unsubscribed before the slot is overwritten, so that object's
				// events no longer reach this parent.
				if( tempObj != null ) { 
					UnsubscribeFromChildObject(ReportingServerSchemaName);
				}

				m_objects[ReportingServerSchemaName] = value;

				// Assigning null removes the key entirely rather than storing null. The next get
				// then manufactures a fresh empty instance instead of returning null.
				if( value == null ) { 
					m_objects.Remove(ReportingServerSchemaName);
				}


				if( value != null ) { 
					SubscribeToChildObject(ReportingServerSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(ReportingServerSchemaName);
					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception e) { 
					if( e is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw e;
				}
			 
			}
		
		}
			
		/// <summary>
		/// Name of MachineNameFilters element in AM.AMSchema.Definition.Static of AM.PDMConfigurationInfo.
		///<p>See the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.MachineNameFilters for additional information. See <see cref="AM.PDMConfigurationInfo.MachineNameFilters"/></p>
		///</summary>
		public const string MachineNameFiltersSchemaName = "MachineNameFilters";
	
		
		/// <summary>
		/// The object stored by the object model as an attribute.
		///<p>This aom attribute is associated with the schema element <see cref="ValroTro.Aom.Schema.Structures.AomAttribute"/> AM.PDMConfigurationInfo.MachineNameFilters. See <see cref="AM.PDMConfigurationInfo.MachineNameFiltersSchemaName"/></p>
		///</summary>
	
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public PDMComputerNameMachineFilterCollection MachineNameFilters
	{
			
			
		

			
			
			get {
				object tempObj;
				if( m_objects.TryGetValue(MachineNameFiltersSchemaName, out tempObj) ){
					return (PDMComputerNameMachineFilterCollection)tempObj;
				}
				else {
					// Note any manufacture exception is thrown to the caller.
					PDMComputerNameMachineFilterCollection Obj = PDMComputerNameMachineFilterCollection.ManufactureInstance();
					if( Obj != null ) { 
						m_objects[MachineNameFiltersSchemaName] = Obj;
						this.SubscribeToChildObject(MachineNameFiltersSchemaName, Obj);
					}
					return Obj;
				}
			}
			
			
			set {
				if( value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException();
				}

				object tempObj;
				bool isNull = false;
				m_objects.TryGetValue(MachineNameFiltersSchemaName, out tempObj);
				isNull = IsObjectNull(MachineNameFiltersSchemaName);

				PropertyArgs args = new PropertyArgs(this, MachineNameFiltersSchemaName, true,value, tempObj, isNull);
				OnChanging(this, args);

				if( tempObj != null ) { 
					UnsubscribeFromChildObject(MachineNameFiltersSchemaName);
				}

				m_objects[MachineNameFiltersSchemaName] = value;

				if( value == null ) { 
					m_objects.Remove(MachineNameFiltersSchemaName);
				}


				if( value != null ) { 
					SubscribeToChildObject(MachineNameFiltersSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try {
					if( tm != null ) { 
						tm.BeginTransaction();
					}
					args.Type = Action.SET;
					OnChanged(this, args);
					OnPropertyChanged(MachineNameFiltersSchemaName);
					if( tm != null ) { 
						tm.Commit();
					}
				}catch(Exception e) { 
					if( e is AomBusinessRuleViolationException ) { 
						if( tm != null ) { 
							tm.Undo();
						}
					}else { 
						if( tm != null ) { 
							tm.Rollback();
						}
					}
					throw e;
				}
			 
			}
		
		}	// MachineNameFilters

		/// <summary>Returns the string Xml representation of this object.</summary>
		public override string ToString() { 
			// Reading Xml serializes the whole object, including child objects, so this can be
			// costly on large filter lists.
			return Xml;
		}
	}	// PDMConfigurationInfo
}	// Namespace AM
