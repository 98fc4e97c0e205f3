using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
	/// <summary>
	///   Class containing static information about the .NET
	///   implementation of ADEPT AM.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPACertificate")]
	[Serializable]
	public class EPACertificate : 
		AomObject
	{
		protected EPACertificate()
			: base()
		{

		}

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificate 
		///     object, that is for subclasses of EPACertificate.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificate 
		///     object, that is for subclasses of EPACertificate.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPACertificate";

		/// <summary>
		///   <para>Static factory method for creating an instance of this class.</para>
		///   </summary>
		public static EPACertificate ManufactureInstance()
		{
			EPACertificate result = null;

			// A subclass is built by reflection only when both SubClassAssembly and a non-empty
			// SubClassName are set. The type must expose a static parameterless
			// ManufactureInstance. If the type is not found, GetType returns null and the call
			// below throws a NullReferenceException.
			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						null) as EPACertificate;
			}
			else
			{
				result = new EPACertificate();
			}

			// This is reached when the subclass factory returned null or an object that is not an
			// EPACertificate.
			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPACertificate");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

			// Return the object instance
			return result;
		}

		/// <summary>
		///   <para>The fully qualified schema class name for this class.  This name
		///   is the fully qualified .NET class name specified when the class was
		///   generated.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificate";
			}
		}

		/// <summary>
		///   <para>Gets the schema definition.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get
			{ 
				return AMSchema.Definition; 
			}
		}

		public const string EPACertIdentifierSchemaName = "EPACertIdentifier";

		[AomXmlAttribute]
		public string EPACertIdentifier
		{ 
			get 
			{ 
				object result = null; 
				if (m_attributes.TryGetValue(EPACertIdentifierSchemaName, out result)) 
				{
					return (string)result; 
				}
				 
				AomAttribute tempObj;
				// When nothing is stored, the schema default is normalised to GUID form and cached
				// in m_attributes. Later reads then return the same string without going back to
				// the schema.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out tempObj)) 
				{ 
					string formattedGuid;
					GUID.CreateGUIDStringFromString(tempObj.Default, out formattedGuid); 
					m_attributes[EPACertIdentifierSchemaName] = formattedGuid; 
					return Convert.ToString(formattedGuid); 
				} 
				
				// This is reached only when the static schema has no entry for this attribute;
				// there is no fallback value.
				throw new ApplicationException(
					"ERROR: The attribute 'AM.EPACertificate.EPACertIdentifier' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set 
			{
				// Enforce GUID types.
				string formattedGuid;
				// Every assigned value goes through the GUID formatter, so the stored key and the
				// key given in the event args are in the same form whatever form the caller used.
				GUID.CreateGUIDStringFromString(value, out formattedGuid);
				
				// Setup the new event args
				object oldValue = null; bool oldValueIsDefault = false;
				// Only an unstored value is reported as the schema default; once the attribute is
				// in m_attributes its stored value is passed as the old value.
				if (   !m_attributes.TryGetValue(EPACertIdentifierSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out AomAttribute tempObj)) 
				{ 
					oldValue = tempObj.Default;
					oldValueIsDefault = true;
				}
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ EPACertIdentifierSchemaName, true, formattedGuid, oldValue, oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);
				
				// Update the object's attributes
				m_attributes[EPACertIdentifierSchemaName] = formattedGuid;
				
				// The manager is read once into a local so that Begin, Commit, Undo and Rollback
				// all go to the same manager even if the property changes during the event
				// handlers. When it is null, the change is applied and the events fire with no
				// transaction.
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(EPACertIdentifierSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					// A business rule violation is undone through the transaction manager, and any
					// other exception is rolled back. The exception is rethrown in both cases, so
					// the caller still sees the failure.
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		public const string CertificateSchemaName = "Certificate";

		[AomXmlObject]
		[Browsable(false)]
		public DigitalCertificate Certificate
		{ 
			get 
			{ 
				if (m_objects.TryGetValue(CertificateSchemaName, out object result) )
				{ 
					return (DigitalCertificate)result; 
				}
				
				// A missing child is created on first read and cached, so reading Certificate
				// never returns null while the factory succeeds. Because the child is subscribed
				// as well, a plain read adds it to the object tree.
				DigitalCertificate result2 = DigitalCertificate.ManufactureInstance();

				// Ensure that an empty AomObject cannot be put into the cache, because of the
				// wierd cascade that happens on the constructor.
				if (result2 != null)
				{ 
					m_objects[CertificateSchemaName] = result2; 
					SubscribeToChildObject(CertificateSchemaName, result2);
				}
				
				return result2;
			}
			
			set 
			{
				// Check and Set the Owner of the object
				if (value != null && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				// Cache the old child
				m_objects.TryGetValue(CertificateSchemaName, out object oldChild);
				
				// Setup the args that will be sent to the callbackr
				bool oldValueIsDefault = false;
				// This is taken before the map is changed so the event reports whether the slot
				// was empty beforehand.
				oldValueIsDefault = IsObjectNull(CertificateSchemaName);
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ CertificateSchemaName, true, /* value */ value, /* oldValue */ oldChild, /* oldIsDefault */ oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);

				// Unsubscribe from the old child
				if (oldChild != null) UnsubscribeFromChildObject(CertificateSchemaName);
				
				// Update the object's member objects.
				m_objects[CertificateSchemaName] = value;

				// A null assignment removes the key altogether. The next read therefore creates a
				// fresh default certificate instead of returning null.
				if (value == null)
				{
					m_objects.Remove(CertificateSchemaName);
				}

				// Subscribe to the new child
				if (value != null) SubscribeToChildObject(CertificateSchemaName, value);
				
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(CertificateSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		/// <summary>
		///   <para>Serializes 'this' object into an XML fragment
		///   and returns it as a string.</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
	
	/// <summary>
	///   Class containing static information about the .NET
	///   implementation of ADEPT AM.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPACertificateCollection")]
	[Serializable]
	public class EPACertificateCollection : 
		AomMap<string, EPACertificate>
	{
		protected EPACertificateCollection()
			: base()
		{
			// Certificates are keyed by their EPACertIdentifier. The key property overrides below
			// read and write that property, so a key assigned by the map is GUID-normalised
			// through its setter.
			SetKey("EPACertIdentifier");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((EPACertificate)o).EPACertIdentifier = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((EPACertificate)o).EPACertIdentifier;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EPACertificate.ManufactureInstance();
		}

		public EPACertificateCollection(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey("EPACertIdentifier");
		}
		
		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificate 
		///     object, that is for subclasses of EPACertificate.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificate 
		///     object, that is for subclasses of EPACertificate.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPACertificateCollection";

		/// <summary>
		///   <para>Static factory method for creating an instance of this class.</para>
		///   </summary>
		public static EPACertificateCollection ManufactureInstance()
		{
			EPACertificateCollection result = null;

			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				// A subclass factory is called with a single bool argument of false, so it must
				// accept one bool parameter.
				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						new object[] {
							false}
						) as EPACertificateCollection;
			}
			else
			{
				// Keys are compared without regard to case, so GUID strings that differ only in
				// letter case refer to the same certificate.
				result = new EPACertificateCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPACertificateCollection");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

            // Recursively Create the ArrayVew Map.
            AomArray<EPACertificate> arrayView = AomArray<EPACertificate>.ManufactureInstance(true);
            result.ArrayView = arrayView;

			// Return the object instance
			return result;
		}

		/// <summary>
		///   <para>The fully qualified schema class name for this class.  This name
		///   is the fully qualified .NET class name specified when the class was
		///   generated.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateCollection";
			}
		}

		/// <summary>
		///   <para>Gets the schema definition.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get 
			{ 
				return AMSchema.Definition; 
			}
		}

        /// <summary>
        /// New keys come from the GUID naming service, so generated keys match the GUID format that
        /// the EPACertIdentifier setter enforces.
        /// </summary>
        protected override string NextKey()
        {
            return AomMapNamingServiceGuid.Next();
        }

		/// <summary>
		///   <para>Serializes 'this' object into an XML fragment
		///   and returns it as a string.</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
	
	/// <summary>
	///   Class containing static information about the .NET
	///   implementation of ADEPT AM.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuid")]
	[Serializable]
	public class EPACertificateGuid : 
		AomObject
	{
		protected EPACertificateGuid()
			: base()
		{

		}

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificateGuid 
		///     object, that is for subclasses of EPACertificateGuid.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificateGuid 
		///     object, that is for subclasses of EPACertificateGuid.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPACertificateGuid";

		/// <summary>
		///   <para>Static factory method for creating an instance of this class.</para>
		///   </summary>
		public static EPACertificateGuid ManufactureInstance()
		{
			EPACertificateGuid result = null;

			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						null) as EPACertificateGuid;
			}
			else
			{
				result = new EPACertificateGuid();
			}

			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPACertificateGuid");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

			// Return the object instance
			return result;
		}

		/// <summary>
		///   <para>The fully qualified schema class name for this class.  This name
		///   is the fully qualified .NET class name specified when the class was
		///   generated.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateGuid";
			}
		}

		/// <summary>
		///   <para>Gets the schema definition.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get
			{ 
				return AMSchema.Definition; 
			}
		}

		public const string IdentifierSchemaName = "Identifier";

		[AomXmlAttribute]
		public string Identifier
		{ 
			get 
			{ 
				object result = null; 
				if (m_attributes.TryGetValue(IdentifierSchemaName, out result)) 
				{
					// Unlike the GUID attributes, Identifier is stored as given and not
					// normalised. Its default is not cached, so every read without a stored value
					// goes back to the schema.
					return Convert.ToString(result); 
				}
				 
				AomAttribute tempObj;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out tempObj)) 
				{ 
					return Convert.ToString(tempObj.Default); 
				} 
				
				throw new ApplicationException(
					"ERROR: The attribute 'AM.EPACertificateGuid.Identifier' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set 
			{
				// Setup the new event args
				object oldValue = null; bool oldValueIsDefault = false;
				if (   !m_attributes.TryGetValue(IdentifierSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out AomAttribute tempObj)) 
				{ 
					oldValue = Convert.ToString(tempObj.Default);
					oldValueIsDefault = true;
				}
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ IdentifierSchemaName, true, value, oldValue, oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);
				
				// Update the object's attributes
				m_attributes[IdentifierSchemaName] = value;
				
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(IdentifierSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		/// <summary>
		///   <para>Serializes 'this' object into an XML fragment
		///   and returns it as a string.</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
	
	/// <summary>
	/// Represents a strongly-typed collection of EPACertificateGuids
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuids")]
	[Serializable]
	public class EPACertificateGuids : 
		AomArray<EPACertificateGuid>
	{
		/// <summary>
		/// isViewArray is passed to the base array to mark an array that is a view onto a map. The
		/// backing list always starts empty.
		/// </summary>
		protected EPACertificateGuids(bool isViewArray)
			: base (isViewArray)
		{
			m_collection = new List<EPACertificateGuid>();
		}
		
		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificateGuid 
		///     object, that is for subclasses of EPACertificateGuid.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// 	Define a static variable for specific instances of the EPACertificateGuid 
		///     object, that is for subclasses of EPACertificateGuid.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPACertificateGuids";

		/// <summary>
		///   Static factory method for creating an instance of this class.
		///   </summary>
		public static EPACertificateGuids ManufactureInstance()
		{
			EPACertificateGuids result = null;

			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				// A subclass factory is called with false, so it must accept a bool argument. The
				// parameterless overload therefore always builds a plain array, not a view.
				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						new object[] {
							false}
						) as EPACertificateGuids;
			}
			else
			{
				result = new EPACertificateGuids(false);
			}

			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPACertificateGuids");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

			// Return the object instance
			return result;
		}
		
		/// <summary>
		///   Static factory method for creating an instance of this class.
		///   <param name="isViewArray">
		///		Whether this is an array view onto a map.
		///	  </param>
		///   </summary>
		public static EPACertificateGuids ManufactureInstance(bool isViewArray)
		{
			EPACertificateGuids result = null;

			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						new object[] {
							isViewArray}
						) as EPACertificateGuids;
			}
			else
			{
				result = new EPACertificateGuids(isViewArray);
			}

			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPACertificateGuids");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

			// Return the object instance
			return result;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EPACertificateGuid.ManufactureInstance();
		}
		
		/// <summary>
		///   <para>The fully qualified schema class name for this class.  This name
		///   is the fully qualified .NET class name specified when the class was
		///   generated.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateGuids";
			}
		}

		/// <summary>
		///   <para>Gets the schema definition.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get
			{ 
				return AMSchema.Definition; 
			}
		}
		
		/// <summary>
		///   Retrieve the EPACertificateGuid at the specified index.
		///   </summary>
		public EPACertificateGuid this[int index]
		{
			// This indexer reads the backing list directly, with no events or transaction; an
			// out-of-range index throws ArgumentOutOfRangeException.
			get
			{
				return m_collection[index];
			}
			
			// This replaces an element directly in the backing list. It raises no change events,
			// runs no transaction, and does not set or check ownership of the element.
			set
			{
				m_collection[index] = value;
			}
		}
		
		/// <summary>
		///   <para>Serializes 'this' object into an XML fragment
		///   and returns it as a string.</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
	
	/// <summary>
	///   Class containing static information about the .NET
	///   implementation of ADEPT AM.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociation")]
	[Serializable]
	public class EPAFileCertificateAssociation : 
		AomObject
	{
		protected EPAFileCertificateAssociation()
			: base()
		{

		}

		/// <summary>
		/// 	Define a static variable for specific instances of the EPAFileCertificateAssociation 
		///     object, that is for subclasses of EPAFileCertificateAssociation.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// 	Define a static variable for specific instances of the EPAFileCertificateAssociation 
		///     object, that is for subclasses of EPAFileCertificateAssociation.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";

		/// <summary>
		///   <para>Static factory method for creating an instance of this class.</para>
		///   </summary>
		public static EPAFileCertificateAssociation ManufactureInstance()
		{
			EPAFileCertificateAssociation result = null;

			if (   SubClassAssembly != null
				&& SubClassName	!= null	
				&& SubClassName.Length > 0)
			{
				Type subclass = SubClassAssembly.GetType(SubClassName);

				result = 
					subclass.InvokeMember(
						"ManufactureInstance", 
						BindingFlags.InvokeMethod, 
						null, 
						null, 
						null) as EPAFileCertificateAssociation;
			}
			else
			{
				result = new EPAFileCertificateAssociation();
			}

			if (result == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class EPAFileCertificateAssociation");
			}

			// Reset the fields of the newly created instance back into their 
			// default values or null opposed to undefined.
			result.Reset();

			// Return the object instance
			return result;
		}

		/// <summary>
		///   <para>The fully qualified schema class name for this class.  This name
		///   is the fully qualified .NET class name specified when the class was
		///   generated.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPAFileCertificateAssociation";
			}
		}

		/// <summary>
		///   <para>Gets the schema definition.</para>
		/// </summary>
	    [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			get
			{ 
				return AMSchema.Definition; 
			}
		}

		public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";

		[AomXmlAttribute]
		public string FileCertificateAssociationUniqueId
		{ 
			get 
			{ 
				object result = null; 
				if (m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out result)) 
				{
					return (string)result; 
				}
				 
				AomAttribute tempObj;
				// The default is normalised and cached in the same way as EPACertIdentifier, so an
				// association reads a stable GUID id before one is set.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out tempObj)) 
				{ 
					string formattedGuid;
					GUID.CreateGUIDStringFromString(tempObj.Default, out formattedGuid); 
					m_attributes[FileCertificateAssociationUniqueIdSchemaName] = formattedGuid; 
					return formattedGuid; 
				} 
				
				throw new ApplicationException(
					"ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set 
			{
				// Enforce GUID types.
				string formattedGuid;
				GUID.CreateGUIDStringFromString(value, out formattedGuid);
				
				// Setup the new event args
				object oldValue = null; bool oldValueIsDefault = false;
				if (   !m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out AomAttribute tempObj)) 
				{ 
					oldValue = tempObj.Default;
					oldValueIsDefault = true;
				}
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ FileCertificateAssociationUniqueIdSchemaName, true, formattedGuid, oldValue, oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);
				
				// Update the object's attributes
				m_attributes[FileCertificateAssociationUniqueIdSchemaName] = formattedGuid;
				
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(FileCertificateAssociationUniqueIdSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		public const string FileSchemaName = "File";

		/// <summary>
		/// The File value is not normalised or checked; any string, including null, is stored and
		/// reported as given.
		/// </summary>
		[AomXmlAttribute]
		public string File
		{ 
			get 
			{ 
				object result = null; 
				if (m_attributes.TryGetValue(FileSchemaName, out result)) 
				{
					return Convert.ToString(result); 
				}
				 
				AomAttribute tempObj;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out tempObj)) 
				{ 
					return Convert.ToString(tempObj.Default); 
				} 
				
				throw new ApplicationException(
					"ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set 
			{
				// Setup the new event args
				object oldValue = null; bool oldValueIsDefault = false;
				if (   !m_attributes.TryGetValue(FileSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out AomAttribute tempObj)) 
				{ 
					oldValue = Convert.ToString(tempObj.Default);
					oldValueIsDefault = true;
				}
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ FileSchemaName, true, value, oldValue, oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);
				
				// Update the object's attributes
				m_attributes[FileSchemaName] = value;
				
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(FileSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		public const string CertificateSchemaName = "Certificate";

		/// <summary>
		/// This is a plain string attribute, not a child object as on EPACertificate; it is stored
		/// as given, with no GUID normalisation.
		/// </summary>
		[AomXmlAttribute]
		public string Certificate
		{ 
			get 
			{ 
				object result = null; 
				if (m_attributes.TryGetValue(CertificateSchemaName, out result)) 
				{
					return Convert.ToString(result); 
				}
				 
				AomAttribute tempObj;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out tempObj)) 
				{ 
					return Convert.ToString(tempObj.Default); 
				} 
				
				throw new ApplicationException(
					"ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			
			set 
			{
				// Setup the new event args
				object oldValue = null; bool oldValueIsDefault = false;
				if (   !m_attributes.TryGetValue(CertificateSchemaName, out oldValue)
					&& AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out AomAttribute tempObj)) 
				{ 
					oldValue = Convert.ToString(tempObj.Default);
					oldValueIsDefault = true;
				}
				
				PropertyArgs eventHandlerArgs = 
					new PropertyArgs(/* source */ this, /* name */ CertificateSchemaName, true, value, oldValue, oldValueIsDefault);
				
				// Fire the changed event
				OnChanging(this, eventHandlerArgs);
				
				// Update the object's attributes
				m_attributes[CertificateSchemaName] = value;
				
				var transactionManager = TransactionManager;
				try 
				{
					transactionManager?.BeginTransaction();

					// Fire the on changed and PropertyChanged eventHandlerArgs
					eventHandlerArgs.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, eventHandlerArgs);
					OnPropertyChanged(CertificateSchemaName);

					transactionManager?.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo();
					}
					else
					{
						transactionManager?.Rollback();
					}

					throw;
				}
			}
		}

		/// <summary>
		///   <para>Serializes 'this' object into an XML fragment
		///   and returns it as a string.</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
