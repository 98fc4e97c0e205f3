using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;                      // For AomApplicationException
using ValroTro.Aom.Events;               // For PropertyArgs
using ValroTro.Aom.Schema;               // For Definition,GUID
using ValroTro.Aom.Generic;              // For AomObject, AomIndex
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes; // For AomXmlAttribute, AomXmlObject		
using ValroTro.Aom.Schema.Structures;    // For AomCommonBase,AomAttribute

namespace AM
{

	//---------------------------------
#region Persistent Classes

/// <summary>
///  Persistent Aom Class: EngineeringKey
///  
///  Full Name :	AM.EngineeringKey
///  General   :	 An engineering key
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EngineeringKey")]
public class EngineeringKey : AomObject
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EngineeringKey"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the persistent object is defined.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EngineeringKey";

	public const string NameSchemaName = "Name";

	public const string ValueSchemaName = "Value";

	/// <summary>
	/// Constructor for the EngineeringKey class.
	/// This class cannot be instantiated by its public constructor.
	/// To create an instance call it's static ManufactureInstance() method.
	/// </summary>
	protected EngineeringKey ()
	{	
	}

	/// <summary>
	/// Factory method for the manufacture of instances of the EngineeringKey class.
	/// Instances will be dynamically created at runtime.
	/// </summary>
	public static EngineeringKey ManufactureInstance ()
	{
		EngineeringKey instance = null;		
		// A subclass replaces this class only when both SubClassAssembly and SubClassName are set
		// and the name is non-empty. Otherwise the base class is built directly.
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			// The subclass's static ManufactureInstance is called by reflection with no arguments.
			// A result that is not an EngineeringKey becomes null through the as cast and ends in
			// the exception below.
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EngineeringKey;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EngineeringKey();
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKey");
		}

		// Every instance, from either path, is Reset before it is handed out, so callers always
		// receive an object in its initial state.
		instance.Reset();
		return instance;
	}

	/// <summary>
	/// This is the Attribute "Name". 
	/// 
	/// Name:	Name
	/// Title:	Name
	/// Desc.:	Name is a singular attribute of type string.
	/// </summary>
	[AomXmlAttribute]
	public string Name
	{
		// A stored value wins. Otherwise the static schema default is returned without being
		// stored, so repeated reads of an unset Name leave m_attributes unchanged.
		get{  if ( m_attributes.ContainsKey( NameSchemaName ) )
			{
				return Convert.ToString( m_attributes[ NameSchemaName] );
			}
			else if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EngineeringKey.Name"))
			{
				return Convert.ToString( AMSchema.Definition.Static.Attributes["AM.EngineeringKey.Name"].Default );
			}
			else
			{
				// This is reached only when the attribute is neither set on the object nor defined
				// in the static schema.
				throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}			 }
		set{
				object oldValue; bool wasDefaulted = false;
				// When the attribute was never set, the schema default is reported as the old
				// value and wasDefaulted is true, so listeners can tell a first assignment from a
				// real change.
				if (!m_attributes.TryGetValue(NameSchemaName,out oldValue ) )
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out AomAttribute attributeSchemaStatic1 ))
					{
						oldValue = Convert.ToString( attributeSchemaStatic1.Default);
						wasDefaulted = true;
					}
				}

				PropertyArgs evtargs = new PropertyArgs( this, NameSchemaName, true, value, oldValue, wasDefaulted);

				// OnChanging fires before the store, so a handler that throws prevents the
				// assignment and no transaction is started.
				OnChanging(this, evtargs);
				m_attributes[NameSchemaName] = value;
				// The transaction only wraps the change notifications; the store above has already
				// happened. With no transaction manager, a failing handler leaves the new value in
				// place.
				ValroTro.Aom.Transactions.Manager txnManager = this.TransactionManager;
				try {
					if (txnManager != null ) {
						txnManager.BeginTransaction();
					}
					evtargs.Type = ValroTro.Aom.Events.Action.UPDATE;
					OnChanged(this, evtargs);
					OnPropertyChanged(NameSchemaName);
					if (txnManager != null ) {
						txnManager.Commit();
					}
				}
				catch( Exception exc ) {
					// A business rule violation is reverted with Undo and any other failure with
					// Rollback, then the exception is rethrown in both cases.
					if ( exc is AomBusinessRuleViolationException )	{	
                        if (txnManager != null ) {
							txnManager.Undo();
						}
					}
					else if (txnManager != null ) {
						txnManager.Rollback();
					}
					throw exc;
				}
		}
	}

	/// <summary>
	/// This is the Attribute "Value". 
	/// 
	/// Name:	Value
	/// Title:	Value
	/// Desc.:	Value is a singular attribute of type string.
	/// </summary>
	[AomXmlAttribute]
	public string Value
	{
		get{  if ( m_attributes.ContainsKey( ValueSchemaName ) )
			{
				return Convert.ToString( m_attributes[ ValueSchemaName] );
			}
			else if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EngineeringKey.Value"))
			{
				return Convert.ToString( AMSchema.Definition.Static.Attributes["AM.EngineeringKey.Value"].Default );
			}
			else
			{
				throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Value' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}			 }
		set{
				object oldValue; bool wasDefaulted = false;
				// Same defaulting rule as Name: an unset Value reports the schema default as the
				// old value, with wasDefaulted set to true.
				if (!m_attributes.TryGetValue(ValueSchemaName,out oldValue ) )
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out AomAttribute attributeSchemaStatic1 ))
					{
						oldValue = Convert.ToString( attributeSchemaStatic1.Default);
						wasDefaulted = true;
					}
				}

				PropertyArgs evtargs = new PropertyArgs( this, ValueSchemaName, true, value, oldValue, wasDefaulted);

				OnChanging(this, evtargs);
				// The value is stored before the transaction starts and is reverted only through
				// the transaction manager if a handler fails.
				m_attributes[ValueSchemaName] = value;
				ValroTro.Aom.Transactions.Manager txnManager = this.TransactionManager;
				try {
					if (txnManager != null ) {
						txnManager.BeginTransaction();
					}
					evtargs.Type = ValroTro.Aom.Events.Action.UPDATE;
					OnChanged(this, evtargs);
					OnPropertyChanged(ValueSchemaName);
					if (txnManager != null ) {
						txnManager.Commit();
					}
				}
				catch( Exception exc ) {
					if ( exc is AomBusinessRuleViolationException )	{	
                        if (txnManager != null ) {
							txnManager.Undo();
						}
					}
					else if (txnManager != null ) {
						txnManager.Rollback();
					}
					throw exc;
				}
		}
	}

	/// <summary>
	/// ToString returns the XML form of the object, so logging an instance writes its full
	/// serialised content.
	/// </summary>
	public override string ToString() {
		return Xml;
	}
}
#endregion

#region AomCollection Classes
/// <summary>
/// The persistent Aom collection class for the EngineeringKey class.
/// Collection:   EngineeringKeyCollection
/// Element Name: EngineeringKey 
/// Element Type: EngineeringKey 
/// Description:    An array of Engineering Keys
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EngineeringKeyCollection")]
public class EngineeringKeyCollection : AomArray< EngineeringKey >
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName. 
	/// The AomSchemaClassName provides the fully qualified name of the Aom class.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EngineeringKeyCollection"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the Aom collection's elements are specified.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";

	/// <summary>
	/// Constructor for the EngineeringKeyCollection class.
	/// This class cannot be instantiated by its public constructor.
	/// To create an instance call it's static ManufactureInstance() method.
	/// </summary>
	protected EngineeringKeyCollection( bool isViewArray ) : base( isViewArray )
	{
		// Each collection owns a new, empty list, so instances never share elements.
		this.m_collection = new List< EngineeringKey >();
	}//end constructor

	/// <summary>
	/// Factory method for the manufacture of instances of the EngineeringKeyCollection class.
	/// Instances will be dynamically created at runtime.
	/// </summary>
	public static EngineeringKeyCollection ManufactureInstance ()
	{
		EngineeringKeyCollection instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			// The subclass factory is called with a single false argument, which selects its
			// overload taking isViewArray.
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EngineeringKeyCollection;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EngineeringKeyCollection(false);
			if ( instance != null )
			{
				string indexProperty = "";
				if ( indexProperty.Length > 0 )
				{
					
					AomCommonBase indexedAomSchemaObject = null;
					AMSchema.Definition.IsIndexInInheritanceHierarchy( "AM.EngineeringKey" , "", out indexedAomSchemaObject);
					PropertyInfo pi = typeof(EngineeringKey).GetProperty( "");			
					instance.Indexes[ "" ] = new AomIndex( "", pi.PropertyType, (IAomArray)instance, indexedAomSchemaObject);
					instance.m_indexProperty = indexProperty;
				}
			}
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
		}

		// Reset runs on every new collection before it is returned.
		instance.Reset();
		return instance;
	}


	/// <summary>
	/// Factory method for the manufacture of instances of the EngineeringKeyCollection class.
	/// </summary>
	public static EngineeringKeyCollection ManufactureInstance( bool isViewArray )
	{
		EngineeringKeyCollection instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			// isViewArray is passed unchanged to the subclass factory or to the constructor.
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EngineeringKeyCollection;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EngineeringKeyCollection(isViewArray);
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
		}

		instance.Reset();
		return instance;
	}

	protected override AomObjectBase ManufactureElementInstance()
	{
		// Elements created by the collection go through EngineeringKey.ManufactureInstance, so a
		// registered EngineeringKey subclass is also used for elements.
		return EngineeringKey.ManufactureInstance();
	}

	public EngineeringKey this[ int index ]
	{
		// The indexer reads and writes the list directly. Setting an element here raises no change
		// event and starts no transaction in this class. An index outside the list throws
		// ArgumentOutOfRangeException.
		get { return this.m_collection[ index ]; }
		set { this.m_collection[ index ] = value; }
	}//end property this

	public override string ToString() {
		return Xml;
	}
}//end class

#endregion


//---------------------------------
#region Persistent Classes

/// <summary>
///  Persistent Aom Class: EPACertificate
///  
///  Full Name :	AM.EPACertificate
///  Labels    :	[IsAbstract=False]
///  General   :	 An EPA
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EPACertificate")]
public class EPACertificate : AomObject
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EPACertificate"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the persistent object is defined.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EPACertificate";

	public const string EPACertIdentifierSchemaName = "EPACertIdentifier";

	public const string CertificateSchemaName = "Certificate";

	/// <summary>
	/// Constructor for the EPACertificate class.
	/// This class cannot be instantiated by its public constructor.
	/// To create an instance call it's static ManufactureInstance() method.
	/// </summary>
	protected EPACertificate ()
	{	
	}

	/// <summary>
	/// Factory method for the manufacture of instances of the EPACertificate class.
	/// Instances will be dynamically created at runtime.
	/// </summary>
	public static EPACertificate ManufactureInstance ()
	{
		EPACertificate instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPACertificate;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EPACertificate();
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificate");
		}

		instance.Reset();
		return instance;
	}

	/// <summary>
	/// This is the Attribute "EPACertIdentifier". 
	/// 
	/// Name:	EPACertIdentifier
	/// Title:	EPACertIdentifier
	/// Desc.:	EPACertIdentifier is a singular attribute of type guid.
	/// </summary>
	[AomXmlAttribute]
	public string EPACertIdentifier
	{
		get{ 	
			if ( m_attributes.ContainsKey( EPACertIdentifierSchemaName ) )
			{	
				return (string) m_attributes[ EPACertIdentifierSchemaName];
			}
			else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out AomAttribute attributeSchemaStatic1 ))
			{
				// Reading a missing identifier normalises the schema default and writes it into
				// m_attributes, so the first read changes the stored state without raising
				// OnChanging, OnChanged or a transaction. After that the attribute counts as set,
				// and a later setter call reports wasDefaulted as false.
				GUID.CreateGUIDStringFromString( attributeSchemaStatic1.Default, out string strGUID);
				m_attributes[EPACertIdentifierSchemaName] = strGUID;
				return strGUID;
			}
			else
			{
				throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificate.EPACertIdentifier' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
		}
		set{

				// Every assignment is first passed through CreateGUIDStringFromString, and that
				// normalised form is what is stored and reported as the new value in the event
				// args.
				GUID.CreateGUIDStringFromString( value, out string strGUID );
				bool wasDefaulted = false;
				if (!m_attributes.TryGetValue(EPACertIdentifierSchemaName, out object oldValue ) )
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out AomAttribute attributeSchemaStatic1 ))
					{
						// The old value reported for a defaulted attribute is the raw schema
						// default, not normalised, unlike the value the getter would return for
						// it.
						oldValue = attributeSchemaStatic1.Default;
						wasDefaulted = true;
					}
				}

				PropertyArgs evtargs = new PropertyArgs( this, EPACertIdentifierSchemaName, true, strGUID, oldValue, wasDefaulted);

				// OnChanging runs before the new value is stored, so handlers still see the old
				// value in the object and can throw to veto the change with nothing modified.
				OnChanging(this, evtargs);
				// The normalised string is stored, not the raw input, so the getter and the map
				// key always return the form produced by CreateGUIDStringFromString.
				m_attributes[EPACertIdentifierSchemaName] = strGUID;
				ValroTro.Aom.Transactions.Manager txnManager = this.TransactionManager;
				// The value is already in m_attributes before the transaction begins. A failure in
				// OnChanged or OnPropertyChanged is reverted only through the transaction manager;
				// when TransactionManager is null, the new value stays in place and the exception
				// still propagates.
				try {
					if (txnManager != null ) {
						txnManager.BeginTransaction();
					}
					evtargs.Type = ValroTro.Aom.Events.Action.UPDATE;
					OnChanged(this, evtargs);
					OnPropertyChanged(EPACertIdentifierSchemaName);
					if (txnManager != null ) {
						txnManager.Commit();
					}
				}
				catch( Exception exc ) {
					if ( exc is AomBusinessRuleViolationException )	{	
                        if (txnManager != null ) {
							txnManager.Undo();
						}
					}
					else if (txnManager != null ) {
						txnManager.Rollback();
					}
					throw exc;
				}
		}
	}

	/// <summary>
	/// This is the Object "Certificate". 
	/// 
	/// Name:	Certificate
	/// Title:	Certificate
	/// Desc.:	The Certificate property represents an Aom object of non-collection type DigitalCertificate.
	/// </summary>
	[AomXmlObject]
	[Browsable(false)]
	public DigitalCertificate Certificate
	{
		get{
			// The first read of Certificate with no stored object creates a DigitalCertificate,
			// stores it and subscribes to it. A getter call is therefore never null unless
			// ManufactureInstance returns null, and reading alone adds a child object.
			if ( m_objects.ContainsKey( CertificateSchemaName ) )
			{
				return (DigitalCertificate) m_objects[ CertificateSchemaName ];
			}
			else 
			{
				DigitalCertificate instance = DigitalCertificate.ManufactureInstance( );
				if ( instance != null )
				{
					m_objects[ CertificateSchemaName ] = instance;
					SubscribeToChildObject ( CertificateSchemaName, (AomObjectBase)instance );
				}
				return instance;
			}		
		}
		set{
				// An object that already has an owner is rejected before any event fires. It must
				// be detached from its current parent first. Null is allowed and clears the slot.
				if ( value != null && value.IsOwned )
				{
					// Error: The object cannot be inserted, because it is already owned.
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object oldValue; bool wasDefaulted = false;
				m_objects.TryGetValue( CertificateSchemaName, out oldValue);
				// wasDefaulted comes from IsObjectNull, not from the lookup above, so it can be
				// true even when an entry exists in m_objects.
				wasDefaulted = IsObjectNull( CertificateSchemaName);
				PropertyArgs evtargs = new PropertyArgs( this, CertificateSchemaName, true, value, oldValue, wasDefaulted);
				OnChanging(this, evtargs);
				// The old child is unsubscribed before the replacement is stored, so change
				// notifications from the previous certificate no longer reach this object.
				if ( oldValue != null )
				{
					UnsubscribeFromChildObject ( CertificateSchemaName );
				}
				m_objects[ CertificateSchemaName ] = value;
				// Assigning null leaves no key behind in m_objects, so the next getter call
				// manufactures a fresh certificate instead of returning null.
				if ( value == null )
				{
					m_objects.Remove( CertificateSchemaName );
				}
				if ( value != null )
				{
					// The new child is subscribed before OnChanged fires, so handlers that react
					// to the update already see it wired into this object.
					SubscribeToChildObject ( CertificateSchemaName, (AomObjectBase)value );
				}
				ValroTro.Aom.Transactions.Manager txnManager = this.TransactionManager;
				try {
					if (txnManager != null ) {
						txnManager.BeginTransaction();
					}
					evtargs.Type = ValroTro.Aom.Events.Action.UPDATE;
					OnChanged(this, evtargs);
					OnPropertyChanged(CertificateSchemaName);
					if (txnManager != null ) {
						txnManager.Commit();
					}
				}
				catch( Exception exc ) {
					if ( exc is AomBusinessRuleViolationException )	{	
                        if (txnManager != null ) {
							txnManager.Undo();
						}
					}
					else if (txnManager != null ) {
						txnManager.Rollback();
					}
					throw exc;
				}
		}
	}

	public override string ToString() {
		return Xml;
	}
}
#endregion

#region AomCollection Classes
/// <summary>
/// The persistent Aom collection class for the EPACertificate class.
/// Collection:   EPACertificateCollection
/// Element Name: EPACertificate 
/// Element Type: EPACertificate 
/// Description:    A collection of EPA Certificates
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EPACertificateCollection")]
public class EPACertificateCollection : AomMap< string, EPACertificate >
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName. 
	/// The AomSchemaClassName provides the fully qualified name of the Aom class.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EPACertificateCollection"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the Aom collection's elements are specified.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EPACertificateCollection";

	protected EPACertificateCollection() : base()
	{
		// The map key is the EPACertIdentifier attribute, so each certificate in the map is looked
		// up by its normalised GUID string.
		base.SetKey( "EPACertIdentifier" );
	}
	/// <summary>
	/// Writing the key goes through the EPACertIdentifier setter, so a key assigned by the map is
	/// normalised and raises the same change events and transaction as a direct assignment.
	/// </summary>
	protected override void SetKeyProperty( AomObjectBase o, object value )
	{
		((EPACertificate)o).EPACertIdentifier = (string)value;
	}
	protected override object GetKeyProperty( AomObjectBase o )
	{
		return ((EPACertificate)o).EPACertIdentifier;
	}
	/// <summary>
	/// Map elements are created through EPACertificate.ManufactureInstance, so a registered
	/// subclass also applies inside the map.
	/// </summary>
	protected override AomObjectBase ManufactureElementInstance()
	{
		return EPACertificate.ManufactureInstance();
	}
	/// <summary>
	/// The comparer supplied here decides which identifiers count as the same key. The factory
	/// below always passes a case-insensitive one.
	/// </summary>
	public EPACertificateCollection ( IEqualityComparer< string > theComparer ) : base( theComparer ) 
	{ 
		base.SetKey( "EPACertIdentifier" );
	}//end constructor

	public static EPACertificateCollection ManufactureInstance() 
	{
		EPACertificateCollection instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EPACertificateCollection;
			if ( instance == null )
			{
			}
		}
		else
		{
			// Keys compare with InvariantCultureIgnoreCase, so two identifiers that differ only in
			// letter case are treated as the same key.
			instance = new EPACertificateCollection( StringComparer.InvariantCultureIgnoreCase );
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateCollection");
		}

		// Reset runs before ArrayView is attached, so the new map starts empty and the view array
		// is not reset with it.
		instance.Reset();
		// The array view is created with isViewArray set to true and gives array-style access to
		// the map's elements.
		AomArray< EPACertificate > _Ary = AomArray< EPACertificate >.ManufactureInstance( true );
		instance.ArrayView = _Ary;
		return instance;
	}

	public override string ToString() {
		return Xml;
	}

	/// <summary>
	/// Set the next "keyname" of the map.
	/// </summary>
	protected override string NextKey()
	{
			// Keys generated by the map come from the GUID naming service, so a certificate added
			// without an identifier gets a GUID key rather than a counter.
			return AomMapNamingServiceGuid.Next();
	}

}//end class

#endregion


//---------------------------------
#region Persistent Classes

/// <summary>
///  Persistent Aom Class: EPACertificateGuid
///  
///  Full Name :	AM.EPACertificateGuid
///  Labels    :	[IsAbstract=False]
///  General   :	 A GUID that represents an EPA certificate.
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EPACertificateGuid")]
public class EPACertificateGuid : AomObject
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EPACertificateGuid"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the persistent object is defined.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EPACertificateGuid";

	public const string IdentifierSchemaName = "Identifier";

	/// <summary>
	/// Constructor for the EPACertificateGuid class.
	/// This class cannot be instantiated by its public constructor.
	/// To create an instance call it's static ManufactureInstance() method.
	/// </summary>
	protected EPACertificateGuid ()
	{	
	}

	/// <summary>
	/// Factory method for the manufacture of instances of the EPACertificateGuid class.
	/// Instances will be dynamically created at runtime.
	/// </summary>
	public static EPACertificateGuid ManufactureInstance ()
	{
		EPACertificateGuid instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPACertificateGuid;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EPACertificateGuid();
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuid");
		}

		instance.Reset();
		return instance;
	}

	/// <summary>
	/// This is the Attribute "Identifier". 
	/// 
	/// Name:	Identifier
	/// Title:	Identifier
	/// Desc.:	Identifier is a singular attribute of type string.
	/// </summary>
	[AomXmlAttribute]
	public string Identifier
	{
		get{  if ( m_attributes.ContainsKey( IdentifierSchemaName ) )
			{
				return Convert.ToString( m_attributes[ IdentifierSchemaName] );
			}
			else if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EPACertificateGuid.Identifier"))
			{
				return Convert.ToString( AMSchema.Definition.Static.Attributes["AM.EPACertificateGuid.Identifier"].Default );
			}
			else
			{
				throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificateGuid.Identifier' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}			 }
		set{
				object oldValue; bool wasDefaulted = false;
				// An unset Identifier reports the schema default as its old value, with
				// wasDefaulted set to true.
				if (!m_attributes.TryGetValue(IdentifierSchemaName,out oldValue ) )
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out AomAttribute attributeSchemaStatic1 ))
					{
						oldValue = Convert.ToString( attributeSchemaStatic1.Default);
						wasDefaulted = true;
					}
				}

				PropertyArgs evtargs = new PropertyArgs( this, IdentifierSchemaName, true, value, oldValue, wasDefaulted);

				OnChanging(this, evtargs);
				// The plain string is stored as given. Unlike EPACertIdentifier, this setter
				// applies no GUID normalisation.
				m_attributes[IdentifierSchemaName] = value;
				ValroTro.Aom.Transactions.Manager txnManager = this.TransactionManager;
				try {
					if (txnManager != null ) {
						txnManager.BeginTransaction();
					}
					evtargs.Type = ValroTro.Aom.Events.Action.UPDATE;
					OnChanged(this, evtargs);
					OnPropertyChanged(IdentifierSchemaName);
					if (txnManager != null ) {
						txnManager.Commit();
					}
				}
				catch( Exception exc ) {
					if ( exc is AomBusinessRuleViolationException )	{	
                        if (txnManager != null ) {
							txnManager.Undo();
						}
					}
					else if (txnManager != null ) {
						txnManager.Rollback();
					}
					throw exc;
				}
		}
	}

	public override string ToString() {
		return Xml;
	}
}
#endregion

#region AomCollection Classes
/// <summary>
/// The persistent Aom collection class for the EPACertificateGuid class.
/// Collection:   EPACertificateGuids
/// Element Name: EPACertificateGuid 
/// Element Type: EPACertificateGuid 
/// Description:    An array of EPACertificateGuid
/// </summary>
[Serializable()]
[AomXmlClass(FullyQualifiedName="AM.EPACertificateGuids")]
public class EPACertificateGuids : AomArray< EPACertificateGuid >
{
	/// <summary>
	/// This is the Aom property AomSchemaClassName. 
	/// The AomSchemaClassName provides the fully qualified name of the Aom class.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName { get { return "AM.EPACertificateGuids"; } }

	/// <summary>
	/// This is the Aom property AomSchemaDefinition. 
	/// The AomSchemaDefinition provides detailed information about the Schema
	/// where the Aom collection's elements are specified.
	/// </summary>
	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	public static string AomStaticSchemaClassName = "AM.EPACertificateGuids";

	/// <summary>
	/// Constructor for the EPACertificateGuids class.
	/// This class cannot be instantiated by its public constructor.
	/// To create an instance call it's static ManufactureInstance() method.
	/// </summary>
	protected EPACertificateGuids( bool isViewArray ) : base( isViewArray )
	{
		this.m_collection = new List< EPACertificateGuid >();
	}//end constructor

	/// <summary>
	/// Factory method for the manufacture of instances of the EPACertificateGuids class.
	/// Instances will be dynamically created at runtime.
	/// </summary>
	public static EPACertificateGuids ManufactureInstance ()
	{
		EPACertificateGuids instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EPACertificateGuids;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EPACertificateGuids(false);
			if ( instance != null )
			{
				string indexProperty = "";
				if ( indexProperty.Length > 0 )
				{
					
					AomCommonBase indexedAomSchemaObject = null;
					AMSchema.Definition.IsIndexInInheritanceHierarchy( "AM.EPACertificateGuid" , "", out indexedAomSchemaObject);
					PropertyInfo pi = typeof(EPACertificateGuid).GetProperty( "");			
					instance.Indexes[ "" ] = new AomIndex( "", pi.PropertyType, (IAomArray)instance, indexedAomSchemaObject);
					instance.m_indexProperty = indexProperty;
				}
			}
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
		}

		instance.Reset();
		return instance;
	}


	/// <summary>
	/// Factory method for the manufacture of instances of the EPACertificateGuids class.
	/// </summary>
	public static EPACertificateGuids ManufactureInstance( bool isViewArray )
	{
		EPACertificateGuids instance = null;		
		if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0  )
		{
			Type t = SubClassAssembly.GetType( SubClassName );
			instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EPACertificateGuids;
			if ( instance == null )
			{
			}
		}
		else
		{
			instance = new EPACertificateGuids(isViewArray);
		}
		if ( instance == null )
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
		}

		instance.Reset();
		return instance;
	}

	protected override AomObjectBase ManufactureElementInstance()
	{
		// Elements are created through EPACertificateGuid.ManufactureInstance and therefore honour
		// its subclass registration.
		return EPACertificateGuid.ManufactureInstance();
	}

	public EPACertificateGuid this[ int index ]
	{
		// Direct list access: no change events or transactions, and an index outside the list
		// throws ArgumentOutOfRangeException.
		get { return this.m_collection[ index ]; }
		set { this.m_collection[ index ] = value; }
	}//end property this

	public override string ToString() {
		return Xml;
	}
}//end class

#endregion

}//end namespace AM
