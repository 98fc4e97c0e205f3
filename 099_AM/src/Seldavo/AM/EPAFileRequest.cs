/*
 * Defines a schema-bound object holding three scalar attributes (EPAFileIdentifier, Frequency,
 * Hash) and three child objects (FileData, FileOwner, CertificateGuids), plus a string-keyed map
 * of such objects. Scalars live in m_attributes and children in m_objects, both keyed by the
 * schema-name constants. Reads fall back to defaults from the static schema or a freshly
 * manufactured child. Writes call OnChanging, store the value, and then raise change notifications
 * inside a transaction when a TransactionManager is present. Both types are built through
 * ManufactureInstance, which can be redirected to a subclass and always calls Reset before
 * returning.
 */
namespace Seldavo.AM
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.EPAFileRequest")]
	public class EPAFileRequest : AomObject
	{
		/// <summary>
		/// Holds the same literal that AomSchemaClassName returns, but it is a mutable public
		/// static field, so the two can drift apart if this one is reassigned.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EPAFileRequest";
		
		
		// When the manufacture is called, and sub class assembly and name are
		// non-null then a class of the specified name is created instead
		public static Assembly SubClassAssembly;
		/// <summary>
		/// These are static, so setting them redirects every later ManufactureInstance call in the
		/// process, including element creation done by
		/// EPAFileRequestCollection.ManufactureElementInstance.
		/// </summary>
		public static string SubClassName;
		
		/// <summary>
		/// Protected so that instances come from ManufactureInstance, which guarantees Reset has
		/// run.
		/// </summary>
		protected EPAFileRequest() {}
		
		public static new EPAFileRequest ManufactureInstance()
		{
			EPAFileRequest instance = null;

			// See if we should be ManuFacturing a sub class
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass type is looked up by name in the given assembly, and its own static
				// ManufactureInstance is invoked with no arguments. The result is cast with 'as',
				// so an object that does not derive from EPAFileRequest becomes null and triggers
				// the exception below.
				Type type = SubClassAssembly.GetType(SubClassName);
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPAFileRequest;
			}
			else
			{
				instance = new EPAFileRequest();
			}
			if (instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequest");
			// Reset runs on both the direct and the subclass path, so every returned instance has
			// been reset here.
			instance.Reset();
			return instance;
		}
		
		#region "Schema binding properties"
		
		/// <summary>
		/// Each schema-name constant is both the dictionary key for the stored value and the
		/// property name carried in change events.
		/// </summary>
		public const string EPAFileIdentifierSchemaName = "EPAFileIdentifier";
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPAFileRequest";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return Seldavo.AMSchema.Definition;
			}
		}
		
		[AomXmlAttribute()]
		public string EPAFileIdentifier
		{
			get
			{
				object attrValue;
				// A stored value wins. Otherwise the schema default is converted by
				// CreateGUIDStringFromString and cached in m_attributes without raising any change
				// events. Later reads, and the collection key taken from them, therefore see the
				// same string. Frequency and Hash do not cache their defaults.
				if (m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out attrValue))
				{
					return ((string)(attrValue));
				}
				AomAttribute attr;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out attr))
				{
					string retVal;
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(attr.Default, out retVal);
					m_attributes[EPAFileIdentifierSchemaName] = retVal;
					return retVal;
				}
				// Reached only when the static schema has no definition for this attribute.
				throw new System.ApplicationException("ERROR: The attribute \'AM.EPAFileRequest.EPAFileIdentifier\' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				string valueAsString;
				// The incoming value is passed through the same conversion as the default, so the
				// stored value and the event's new value are the converted string, not the raw
				// argument.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out valueAsString);
				object oldValue;
				bool oldValueIsDefault = false;
				// The old value is the stored one, or else the raw schema default with
				// oldValueIsDefault set. If neither exists, the old value is null and the flag
				// stays false.
				if (!m_attributes.TryGetValue(EPAFileIdentifierSchemaName, out oldValue))
				{
					AomAttribute attr;
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.EPAFileIdentifier", out attr))
					{
						oldValue = attr.Default;
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EPAFileIdentifierSchemaName, true, valueAsString, oldValue, oldValueIsDefault);
				// OnChanging runs before the store and outside the try block. If it throws,
				// nothing is stored and no transaction is begun.
				OnChanging(this, args);
				// After this line the setter never touches m_attributes again. Reverting a failed
				// change is left to the transaction manager's Undo or Rollback.
				m_attributes[EPAFileIdentifierSchemaName] = valueAsString;
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					// Type is set only after OnChanging, so OnChanging sees whatever Type the
					// PropertyArgs constructor assigned.
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(EPAFileIdentifierSchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					// A business-rule violation leads to Undo and any other exception to Rollback.
					// In both cases the exception is rethrown after the transaction manager has
					// acted.
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		
		public const string FrequencySchemaName = "Frequency";
		
		[AomXmlAttribute()]
		public int Frequency
		{
			get
			{
				object attrValue;
				if (m_attributes.TryGetValue(FrequencySchemaName, out attrValue))
				{
					// The stored object is converted on every read. A schema default of "15" reads
					// as 15 each time and is never cached.
					return Convert.ToInt32(attrValue);
				}
				AomAttribute attr;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out attr))
				{
					return Convert.ToInt32(attr.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute \'AM.EPAFileRequest.Frequency\' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(FrequencySchemaName, out oldValue))
				{
					AomAttribute attr;
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Frequency", out attr))
					{
						// The default is converted to int here, so the event's old and new values
						// share a type. EPAFileIdentifier, by contrast, passes its raw default.
						oldValue = Convert.ToInt32(attr.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, FrequencySchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				m_attributes[FrequencySchemaName] = value;
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(FrequencySchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		
		public const string HashSchemaName = "Hash";
		
		[AomXmlAttribute()]
		public string Hash
		{
			get
			{
				object attrValue;
				if (m_attributes.TryGetValue(HashSchemaName, out attrValue))
				{
					// The stored value goes through Convert.ToString, so a non-string stored value
					// is returned as its string form.
					return Convert.ToString(attrValue);
				}
				AomAttribute attr;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out attr))
				{
					return Convert.ToString(attr.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute \'AM.EPAFileRequest.Hash\' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(HashSchemaName, out oldValue))
				{
					AomAttribute attr;
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileRequest.Hash", out attr))
					{
						oldValue = Convert.ToString(attr.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, HashSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				// Unlike EPAFileIdentifier, the hash is stored exactly as given, with no
				// conversion.
				m_attributes[HashSchemaName] = value;
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(HashSchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		
		public const string FileDataSchemaName = "FileData";
		
		[AomXmlObject()]
		[Browsable(false)]
		public File FileData
		{
			get
			{
				object attrValue;
				// An absent child is created with File.ManufactureInstance, stored and subscribed.
				// A plain read therefore adds an entry to m_objects without raising change events.
				if (m_objects.TryGetValue(FileDataSchemaName, out attrValue))
				{
					return ((File)(attrValue));
				}
				File retVal = File.ManufactureInstance();
				if (retVal != null)
				{
					m_objects[FileDataSchemaName] = retVal;
					SubscribeToChildObject(FileDataSchemaName, retVal);
				}
				return retVal;
			}
			set
			{
				// A child already owned by another object is rejected. Null is allowed and clears
				// the slot.
				if (value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				
				object oldValue;
				bool oldValueIsDefault = false;
				m_objects.TryGetValue(FileDataSchemaName, out oldValue);
				// The default flag comes from IsObjectNull rather than from the dictionary lookup
				// above.
				oldValueIsDefault = IsObjectNull(FileDataSchemaName);
				PropertyArgs args = new PropertyArgs(this, FileDataSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				// The old child is unsubscribed before it is replaced, so its events stop reaching
				// this parent.
				if (oldValue != null)
					UnsubscribeFromChildObject(FileDataSchemaName);
				m_objects[FileDataSchemaName] = value;
				// Assigning null first stores null and then removes the key. The next read of
				// FileData therefore manufactures a fresh File instead of returning null.
				if (value == null)
					m_objects.Remove(FileDataSchemaName);
				if (value != null)
					SubscribeToChildObject(FileDataSchemaName, value);
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(FileDataSchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		
		public const string FileOwnerSchemaName = "FileOwner";
		
		[AomXmlObject()]
		[Browsable(false)]
		public Account FileOwner
		{
			get
			{
				object attrValue;
				if (m_objects.TryGetValue(FileOwnerSchemaName, out attrValue))
				{
					return ((Account)(attrValue));
				}
				// Same lazy creation as FileData, using Account.ManufactureInstance.
				Account retVal = Account.ManufactureInstance();
				if (retVal != null)
				{
					m_objects[FileOwnerSchemaName] = retVal;
					SubscribeToChildObject(FileOwnerSchemaName, retVal);
				}
				return retVal;
			}
			set
			{
				// Same ownership check as FileData: an owned Account cannot be attached to a
				// second parent.
				if (value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				
				object oldValue;
				bool oldValueIsDefault = false;
				m_objects.TryGetValue(FileOwnerSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(FileOwnerSchemaName);
				PropertyArgs args = new PropertyArgs(this, FileOwnerSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				if (oldValue != null)
					UnsubscribeFromChildObject(FileOwnerSchemaName);
				m_objects[FileOwnerSchemaName] = value;
				if (value == null)
					m_objects.Remove(FileOwnerSchemaName);
				if (value != null)
					SubscribeToChildObject(FileOwnerSchemaName, value);
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(FileOwnerSchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		
		public const string CertificateGuidsSchemaName = "CertificateGuids";
		
		[AomXmlObject()]
		[Browsable(false)]
		public EPACertificateGuids CertificateGuids
		{
			get
			{
				object attrValue;
				if (m_objects.TryGetValue(CertificateGuidsSchemaName, out attrValue))
				{
					return ((EPACertificateGuids)(attrValue));
				}
				// Same lazy creation as FileData, using EPACertificateGuids.ManufactureInstance.
				EPACertificateGuids retVal = EPACertificateGuids.ManufactureInstance();
				if (retVal != null)
				{
					m_objects[CertificateGuidsSchemaName] = retVal;
					SubscribeToChildObject(CertificateGuidsSchemaName, retVal);
				}
				return retVal;
			}
			set
			{
				// Same ownership check and null-clears-slot behaviour as the other child setters.
				if (value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				
				object oldValue;
				bool oldValueIsDefault = false;
				m_objects.TryGetValue(CertificateGuidsSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(CertificateGuidsSchemaName);
				PropertyArgs args = new PropertyArgs(this, CertificateGuidsSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				if (oldValue != null)
					UnsubscribeFromChildObject(CertificateGuidsSchemaName);
				m_objects[CertificateGuidsSchemaName] = value;
				if (value == null)
					m_objects.Remove(CertificateGuidsSchemaName);
				if (value != null)
					SubscribeToChildObject(CertificateGuidsSchemaName, value);
				Manager transMgr = TransactionManager;
				try
				{
					if (transMgr != null)
						transMgr.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, args);
					OnPropertyChanged(CertificateGuidsSchemaName);
					if (transMgr != null)
						transMgr.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (transMgr != null)
							transMgr.Undo();
					}
					else
					{
						if (transMgr != null)
							transMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion
			
		/// <summary>
		/// Returns the object's Xml property, so printing or logging an instance produces its
		/// serialized form.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
namespace Seldavo.AM
{
    using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
	
	/// <summary>
	/// Map of EPAFileRequest elements keyed by their EPAFileIdentifier value.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.EPAFileRequestCollection")]
	public class EPAFileRequestCollection : AomMap<string, EPAFileRequest>
	{
		public static string AomStaticSchemaClassName = "AM.EPAFileRequestCollection";
		
		
		// When the manufacture is called, and sub class assembly and name are
		// non-null then a class of the specified name is created instead
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		protected EPAFileRequestCollection()
		{
			// The protected constructor uses the base class's default comparer, whereas
			// ManufactureInstance uses the public constructor with a case-insensitive comparer.
			SetKey("EPAFileIdentifier");
		}
		/// <summary>
		/// The key is written through the EPAFileIdentifier setter, so it undergoes the same
		/// conversion, OnChanging/OnChanged events and transaction handling as any other
		/// assignment.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((EPAFileRequest)(o)).EPAFileIdentifier = (string)value;
		}
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((EPAFileRequest)(o)).EPAFileIdentifier;
		}
		/// <summary>
		/// Elements come from EPAFileRequest.ManufactureInstance, so the element-level subclass
		/// redirection applies to map-created elements too.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EPAFileRequest.ManufactureInstance();
		}
		
		public EPAFileRequestCollection(IEqualityComparer<string> theComparer)
		: base(theComparer)
		{
			SetKey("EPAFileIdentifier");
		}
		
		public static new EPAFileRequestCollection ManufactureInstance()
		{
			EPAFileRequestCollection instance = null;

			// See if we should be ManuFacturing a sub class
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				
				// Unlike the element factory, the subclass's ManufactureInstance is invoked with a
				// single false argument. The subclass must therefore expose a static
				// ManufactureInstance accepting one such argument for the reflective call to bind.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as EPAFileRequestCollection;
			}
			else
			{
				// With InvariantCultureIgnoreCase, keys differing only in letter case, such as
				// "ab" and "AB", address the same element.
				instance = new EPAFileRequestCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequestCollection");
			instance.Reset();
			// ArrayView is assigned after Reset on both paths, so any array view a subclass
			// factory set up is replaced here.
			instance.ArrayView = AomArray<EPAFileRequest>.ManufactureInstance(true);			
			return instance;
		}
		#region "Schema binding properties"
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPAFileRequestCollection";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return Seldavo.AMSchema.Definition;
			}
		}
		#endregion
		
		protected override string NextKey()
		{
			// New keys come from AomMapNamingServiceGuid.Next rather than from the elements
			// themselves.
			return AomMapNamingServiceGuid.Next();
		}
		

		/// <summary>
		/// As with EPAFileRequest, the string form is the collection's Xml serialization.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
