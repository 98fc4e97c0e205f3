/*
 * Holds one file request as an AOM object: an identifier, a re-check frequency, a hash, and three
 * child objects for the file data, its owning account and its certificate GUIDs. Scalar values
 * live in m_attributes and fall back to the static AMSchema defaults when absent. Child objects
 * live in m_objects and are created and subscribed to the first time they are read. Each setter
 * raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * transaction when a transaction manager exists, undoing or rolling back and rethrowing on
 * failure. Callers obtain instances through ManufactureInstance, which can delegate to a
 * configured subclass and calls Reset before returning.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
namespace Bravitor.AM
{
	/// <remarks>
	/// Contains information about a file sent as an EPA policy File Request to client to gain execution permition
	/// </remarks>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EPAFileRequest")]
	public class EPAFileRequest : AomObject {

		#region Statics

		/// <summary>
		/// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance builds
		/// that subclass by reflection instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#endregion

		#region Schema

		/// <summary>
		/// Returned by AomSchemaClassName and quoted in the subclass failure message of
		/// ManufactureInstance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EPAFileRequest";

		/// <summary>
		/// These names are the keys into m_attributes and m_objects and the property names carried
		/// by the change events; EPAFileRequestCollection also uses EPAFileIdentifierSchemaName as
		/// its map key.
		/// </summary>
		public const string EPAFileIdentifierSchemaName = "EPAFileIdentifier";
		public const string FrequencySchemaName = "Frequency";
		public const string HashSchemaName = "Hash";
		public const string FileDataSchemaName = "FileData";
		public const string FileOwnerSchemaName = "FileOwner";
		public const string CertificateGuidsSchemaName = "CertificateGuids";
		#endregion

		#region Constructors

		/// <summary>
		/// Protected to prevent 'accidental' construction of object. To instantiate use the ManufactureInstance call. 
		/// </summary>
		protected EPAFileRequest() {}
		#endregion

		#region ManufactureInstance Methods

		/// <summary>
		/// Uses the subclass's own static parameterless ManufactureInstance when one is configured,
		/// otherwise the protected constructor; either way the result is Reset, and a null result
		/// ends in AomApplicationException.
		/// </summary>
		public static EPAFileRequest ManufactureInstance() {
			EPAFileRequest theInstance = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				// The result is cast with "as", so a subclass factory that returns something other
				// than an EPAFileRequest yields null here.
				theInstance = theType.InvokeMember("ManufactureInstance", 
				                        BindingFlags.InvokeMethod,
				                        null /* default binder */, 
				                        null /* no target for static call*/,
				                        null /* no arguments, must match method exactly with no optionals*/
				                        ) as EPAFileRequest;
				
				// Debug.Fail only acts in debug builds; in release builds a null instance falls
				// through to the exception below.
				if (theInstance == null) {
					System.Diagnostics.Debug.Fail("The specified subclass [" + SubClassAssembly.GetName().Name + "." + SubClassName +"] failed to materialize an instance of [" + EPAFileRequest.AomStaticSchemaClassName + "].");
				}
			}
			else
			{					
				theInstance = new EPAFileRequest();
			}
			
			if(theInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequest");
				
			// Reset runs on both the subclass and the direct path, so every returned instance
			// starts from the same state.
			theInstance.Reset();
			return theInstance;
		}
		
		#endregion

		#region Schema Accessors

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return AomStaticSchemaClassName; }
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}		
		
		#endregion

		#region Properties

		/// <summary>
		///  unique identity of the-<br/>
		/// The type of this value is [System.String]
		/// </summary>
		[AomXmlAttribute]
		public string EPAFileIdentifier		
		{
			// A stored value wins; otherwise the schema default is normalized to a GUID string and
			// cached in m_attributes, so the first read writes to the dictionary without raising
			// any change event.
			get	
			{
				object __value;
				if(m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out __value)) {
					return (string)__value;
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out __attribute)) {
					System.String __str;
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(__attribute.Default, out __str);
					m_attributes[EPAFileIdentifierSchemaName] = __str;
					return (string)__str;
				}
				
				// Reached only when neither a stored value nor a schema attribute named
				// AM.EPAFileRequest.EPAFileIdentifier exists.
				throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.EPAFileIdentifier' is not defined in the static schema Bravitor.AMSchema.Definition.Static. " +
				                                      "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set	
			{
				string __str;
				// The incoming value is normalized by CreateGUIDStringFromString, and only the
				// normalized __str is passed to the events and stored, never the raw value.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out __str);
				
				object __oldvalue;
				bool __isdefault = false;
				// With nothing stored yet, the schema default stands in as the old value and
				// __isdefault tells listeners the previous value was a default rather than an
				// assignment.
				if(!m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out __oldvalue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out __attribute)) {
						__oldvalue = __attribute.Default;
						__isdefault = true;
					}
				}

				PropertyArgs a = new PropertyArgs(this, EPAFileIdentifierSchemaName, true, __str, __oldvalue, __isdefault);
				// Raised before the value is stored and outside the transaction, so an exception
				// from a handler here leaves m_attributes unchanged.
				this.OnChanging(this, a);

				// Stored before the transaction begins, so OnChanged and OnPropertyChanged
				// handlers already read the new value.
				m_attributes[EPAFileIdentifierSchemaName] = __str;
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					// The args are marked as a value change only after OnChanging, just before
					// OnChanged sees them.
					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(EPAFileIdentifierSchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					// A business-rule violation from a handler undoes the transaction; any other
					// exception rolls it back; both paths rethrow to the caller.
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		/// <summary>
		///  How often to re-check (0 is valid and means never check again)<br/>
		/// The type of this value is [System.Int32]
		/// </summary>
		[AomXmlAttribute]
		public int Frequency		
		{
			get	
			{
				// Unlike EPAFileIdentifier, the schema default is converted with Convert.ToInt32
				// on each read and not cached, so m_attributes stays empty until a set.
				object __value;
				if(m_attributes.TryGetValue(FrequencySchemaName, out __value)) {
					return System.Convert.ToInt32(__value);
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out __attribute)) {
					// A default that Convert.ToInt32 cannot parse throws here on every read.
					return System.Convert.ToInt32(__attribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Frequency' is not defined in the static schema Bravitor.AMSchema.Definition.Static. " +
				                                      "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set	
			{
				object __oldvalue;
				bool __isdefault = false;
				if(!m_attributes.TryGetValue(FrequencySchemaName, out __oldvalue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out __attribute)) {
						// The default is converted to int so the old and new values in the event
						// args have the same type.
						__oldvalue = System.Convert.ToInt32(__attribute.Default);
						__isdefault = true;
					}
				}

				PropertyArgs a = new PropertyArgs(this, FrequencySchemaName, true, value, __oldvalue, __isdefault);
				this.OnChanging(this, a);

				// Stored as a boxed int, which the getter's Convert.ToInt32 passes straight
				// through.
				m_attributes[FrequencySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(FrequencySchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		/// <summary>
		///  Hash of the file. If HashFile is false, this will be an empty string. Format<br/>
		/// The type of this value is [System.String]
		/// </summary>
		[AomXmlAttribute]
		public string Hash		
		{
			get	
			{
				object __value;
				if(m_attributes.TryGetValue(HashSchemaName, out __value)) {
					// Convert.ToString turns a stored null into an empty string, so this getter
					// never returns null for a stored value.
					return System.Convert.ToString(__value);
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out __attribute)) {
					return System.Convert.ToString(__attribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Hash' is not defined in the static schema Bravitor.AMSchema.Definition.Static. " +
				                                      "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set	
			{
				object __oldvalue;
				bool __isdefault = false;
				if(!m_attributes.TryGetValue(HashSchemaName, out __oldvalue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute __attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out __attribute)) {
						__oldvalue = System.Convert.ToString(__attribute.Default);
						__isdefault = true;
					}
				}

				PropertyArgs a = new PropertyArgs(this, HashSchemaName, true, value, __oldvalue, __isdefault);
				this.OnChanging(this, a);

				// Stored unchanged; assigning null keeps a null entry, which the getter then reads
				// back as an empty string.
				m_attributes[HashSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(HashSchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		/// <summary>
		///  The actual file. If the file size is greater than ValroTro.Policy.ExchangeObjects.FileDataSizeLimit, this will be an empty byte array<br/>
		/// The type of this value is [AM.File]
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public File FileData		
		{
			// Reading never leaves the slot empty while File.ManufactureInstance returns an
			// object: a missing child is created, stored and subscribed to, with no change event
			// raised.
			get	
			{
				object __value;
				if(m_objects.TryGetValue(FileDataSchemaName, out __value)) {
					return (File)__value;
				}
				
				File __object = File.ManufactureInstance();
				if(__object != null) {
					m_objects[FileDataSchemaName] = __object;
					// Register for events on the child object
					SubscribeToChildObject(FileDataSchemaName, __object);
				}
				return (File)__object;
			}
			set	
			{
				// A child already owned elsewhere is rejected before any event fires or state
				// changes.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object __oldvalue;
				bool __isnull = false;
				m_objects.TryGetValue(FileDataSchemaName, out __oldvalue);
				// IsObjectNull fills the slot that the scalar setters use for __isdefault, telling
				// listeners whether the previous child was null.
				__isnull = IsObjectNull(FileDataSchemaName);
				PropertyArgs a = new PropertyArgs(this, FileDataSchemaName, true, value, __oldvalue, __isnull);
				this.OnChanging(this, a);
				
				// The old child is unsubscribed before replacement so its events stop reaching
				// this object.
				if(__oldvalue != null)
					UnsubscribeFromChildObject(FileDataSchemaName);
				
				m_objects[FileDataSchemaName] = value;		
				
				// Assigning null removes the key, so the next read of FileData manufactures and
				// subscribes a fresh File.
				if(value == null)
					m_objects.Remove(FileDataSchemaName);				
				
				// Only a non-null child is subscribed, keyed by the same schema name used for the
				// unsubscribe above.
				if(value != null)
					SubscribeToChildObject(FileDataSchemaName, value);
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(FileDataSchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		/// <summary>
		///  The person who owns the file. Specified in AM server<br/>
		/// The type of this value is [AM.Account]
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Account FileOwner		
		{
			get	
			{
				object __value;
				if(m_objects.TryGetValue(FileOwnerSchemaName, out __value)) {
					return (Account)__value;
				}
				
				// Same lazy creation as FileData: a missing Account is manufactured, stored and
				// subscribed to on first read.
				Account __object = Account.ManufactureInstance();
				if(__object != null) {
					m_objects[FileOwnerSchemaName] = __object;
					// Register for events on the child object
					SubscribeToChildObject(FileOwnerSchemaName, __object);
				}
				return (Account)__object;
			}
			set	
			{
				// Same ownership check, unsubscribe, null removal and transaction handling as the
				// FileData setter.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object __oldvalue;
				bool __isnull = false;
				m_objects.TryGetValue(FileOwnerSchemaName, out __oldvalue);
				__isnull = IsObjectNull(FileOwnerSchemaName);
				PropertyArgs a = new PropertyArgs(this, FileOwnerSchemaName, true, value, __oldvalue, __isnull);
				this.OnChanging(this, a);
				
				if(__oldvalue != null)
					UnsubscribeFromChildObject(FileOwnerSchemaName);
				
				m_objects[FileOwnerSchemaName] = value;		
				
				if(value == null)
					m_objects.Remove(FileOwnerSchemaName);				
				
				if(value != null)
					SubscribeToChildObject(FileOwnerSchemaName, value);
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(FileOwnerSchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		/// <summary>
		///  If the file is signed, all the certificates used to sign the file will be specified here<br/>
		/// The type of this value is [AM.EPACertificateGuids]
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public EPACertificateGuids CertificateGuids		
		{
			get	
			{
				object __value;
				if(m_objects.TryGetValue(CertificateGuidsSchemaName, out __value)) {
					return (EPACertificateGuids)__value;
				}
				
				// Same lazy creation as FileData, here for the certificate GUID container.
				EPACertificateGuids __object = EPACertificateGuids.ManufactureInstance();
				if(__object != null) {
					m_objects[CertificateGuidsSchemaName] = __object;
					// Register for events on the child object
					SubscribeToChildObject(CertificateGuidsSchemaName, __object);
				}
				return (EPACertificateGuids)__object;
			}
			set	
			{
				// Same ownership check, unsubscribe, null removal and transaction handling as the
				// FileData setter.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object __oldvalue;
				bool __isnull = false;
				m_objects.TryGetValue(CertificateGuidsSchemaName, out __oldvalue);
				__isnull = IsObjectNull(CertificateGuidsSchemaName);
				PropertyArgs a = new PropertyArgs(this, CertificateGuidsSchemaName, true, value, __oldvalue, __isnull);
				this.OnChanging(this, a);
				
				if(__oldvalue != null)
					UnsubscribeFromChildObject(CertificateGuidsSchemaName);
				
				m_objects[CertificateGuidsSchemaName] = value;		
				
				if(value == null)
					m_objects.Remove(CertificateGuidsSchemaName);				
				
				if(value != null)
					SubscribeToChildObject(CertificateGuidsSchemaName, value);
				
				ValroTro.Aom.Transactions.Manager tM = this.TransactionManager;
				try {
					if (tM != null)
						tM.BeginTransaction();

					a.Type = ValroTro.Aom.Events.Action.Value;
					this.OnChanged(this, a);
					this.OnPropertyChanged(CertificateGuidsSchemaName);
				
					if (tM != null) 
						tM.Commit();
				}
				catch (System.Exception e) {
					if(e is AomBusinessRuleViolationException) {
						if (tM != null)
							tM.Undo();
					}
					else {
					 	if (tM != null)
							tM.Rollback();
					}

					throw e;
				}
			}
		}

		#endregion
				
		#region ToString
		
		/// <summary>
		/// The string form is the object's Xml serialization.
		/// </summary>
		public override string ToString() {
			return this.Xml;
		}		
		#endregion		
	}
}
