/*
 * Keeps one record made of five child objects: a Device, a DeviceDictionary and three collections,
 * each stored in the inherited m_objects dictionary under its schema-name constant. Instances come
 * from ManufactureInstance, which can hand creation to a subclass named by two static fields and
 * always calls Reset before returning. Each property getter creates, stores and subscribes to a
 * missing child on first read. Each setter runs in a fixed order: ownership check, changing event,
 * unsubscribe, store or remove, subscribe, then changed events inside a transaction. A
 * business-rule violation in that transaction leads to Undo, and any other exception leads to
 * Rollback.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace AM
{
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.EPAInfo")]
	public class EPAInfo : ValroTro.Aom.Generic.AomObject
	{
		#region Object Creation
		/// <summary>
		/// Together with SubClassName, this redirects ManufactureInstance to a subclass. Both must
		/// be set and the name must be non-empty, or the base EPAInfo is built directly.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// The constructor is protected so callers go through ManufactureInstance, which also
		/// applies Reset.
		/// </summary>
		protected EPAInfo() { }
		public static new EPAInfo ManufactureInstance()
		{
			EPAInfo manufacturedObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Reflection calls the subclass's static ManufactureInstance with no arguments.
				// Because of the `as` cast, a result that is not an EPAInfo becomes null and is
				// caught by the check below.
				manufacturedObject = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPAInfo;
			}
			else
			{
				manufacturedObject = new EPAInfo();
			}
			if (manufacturedObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAInfo");
			}
			// Reset runs on the object from either branch, so a subclass instance is also reset
			// here after its own factory returns.
			manufacturedObject.Reset();
			return manufacturedObject;
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.EPAInfo"; }
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All AM classes here return the same shared schema definition object.
			get { return AMSchema.Definition; }
		}
		#endregion

		#region Schema Class EPAInfo
		/// <summary>
		/// These constants serve both as keys into m_objects and as the property names carried in
		/// change events and OnPropertyChanged.
		/// </summary>
		public const string HostNameSchemaName = "HostName";
		public const string IPAddressesSchemaName = "IPAddresses";
		public const string FileRequestsSchemaName = "FileRequests";
		public const string CertificatesSchemaName = "Certificates";
		public const string ParentChildAssociationsSchemaName = "ParentChildAssociations";


		#region Objects
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject]
		[Browsable(false)]
		public Device HostName
		{
			get
			{
				object valueObject;

				// A missing key means the child was never created or was last set to null. For
				// example, the first read of HostName manufactures a Device, stores it and
				// subscribes to it, and a second read returns that same instance.
				if (m_objects.TryGetValue(HostNameSchemaName, out valueObject) == true) 
				{
					return (Device)(valueObject);
				}
				else
				{
					// Manufacture the object if it does not exist
					Device manufacturedObject = Device.ManufactureInstance() as Device;
					if (manufacturedObject != null)
					{
						m_objects[HostNameSchemaName] = manufacturedObject;
						// The getter subscribes only after storing the child, which mirrors the
						// setter's order.
						SubscribeToChildObject(HostNameSchemaName, manufacturedObject);
					}
					return manufacturedObject;
				}
			}
			set
			{
                if (value != null)
                {
                    // An already-owned value is rejected before any event fires or any state
                    // changes, so the property keeps its old child.
                    if (value.IsOwned)
                    {
                        throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                    }
                }
                object originalValue;
                bool isOriginalValueConceptualDefault = false;
                // When the key is absent, TryGetValue leaves originalValue null. The args still
                // carry the IsObjectNull flag, which tells handlers whether the old state was the
                // conceptual default.
                m_objects.TryGetValue(HostNameSchemaName, out originalValue);
                isOriginalValueConceptualDefault = this.IsObjectNull(HostNameSchemaName) ? true : false;
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, HostNameSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
                // OnChanging fires before anything is replaced, so if a handler throws here the
                // old child stays stored and subscribed.
                OnChanging(this, args);
				if (originalValue != null)
				{
					// The old child is unsubscribed before being overwritten. When there was no
					// old value, this call is skipped.
					UnsubscribeFromChildObject(HostNameSchemaName);
				}
				// Assigning null briefly stores null and then removes the key. The next get
				// therefore manufactures a fresh Device instead of returning null.
				m_objects[HostNameSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(HostNameSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(HostNameSchemaName, value);
				}
				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				// When a TransactionManager exists, the changed event and the property-changed
				// notification run inside one transaction, and Commit happens only after both
				// succeed. Without a manager, they run with no transaction.
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(HostNameSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					// The new child is already stored before this try block. Whether a failure
					// reverts it is left to the transaction manager's Undo or Rollback. Either
					// way, the exception propagates to the caller.
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		/// <summary>
		/// This property follows the same lazy-create and transactional-set pattern as HostName,
		/// holding a DeviceDictionary under the "IPAddresses" key.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject]
		[Browsable(false)]
		public DeviceDictionary IPAddresses
		{
			get
			{
				object valueObject;

				if (m_objects.TryGetValue(IPAddressesSchemaName, out valueObject) == true) 
				{
					return (DeviceDictionary)(valueObject);
				}
				else
				{
					// Manufacture the object if it does not exist
					DeviceDictionary manufacturedObject = DeviceDictionary.ManufactureInstance() as DeviceDictionary;
					if (manufacturedObject != null)
					{
						m_objects[IPAddressesSchemaName] = manufacturedObject;
						SubscribeToChildObject(IPAddressesSchemaName, manufacturedObject);
					}
					return manufacturedObject;
				}
			}
			set
			{
                if (value != null)
                {
                    // The ownership check is the same as for HostName: an owned dictionary cannot
                    // be attached to a second parent.
                    if (value.IsOwned)
                    {
                        throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                    }
                }
                object originalValue;
                bool isOriginalValueConceptualDefault = false;
                m_objects.TryGetValue(IPAddressesSchemaName, out originalValue);
                isOriginalValueConceptualDefault = this.IsObjectNull(IPAddressesSchemaName) ? true : false;
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IPAddressesSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
                OnChanging(this, args);
				if (originalValue != null)
				{
					UnsubscribeFromChildObject(IPAddressesSchemaName);
				}
				// Setting null removes the entry, so the getter will later create a new empty
				// dictionary.
				m_objects[IPAddressesSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(IPAddressesSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(IPAddressesSchemaName, value);
				}
				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(IPAddressesSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					// Undo and Rollback are chosen by exception type exactly as in the HostName
					// setter.
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		/// <summary>
		/// This property holds an EPAFileRequestCollection under "FileRequests", with the same get
		/// and set rules as the other child properties.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject]
		[Browsable(false)]
		public EPAFileRequestCollection FileRequests
		{
			get
			{
				object valueObject;

				if (m_objects.TryGetValue(FileRequestsSchemaName, out valueObject) == true) 
				{
					return (EPAFileRequestCollection)(valueObject);
				}
				else
				{
					// Manufacture the object if it does not exist
					EPAFileRequestCollection manufacturedObject = EPAFileRequestCollection.ManufactureInstance() as EPAFileRequestCollection;
					if (manufacturedObject != null)
					{
						m_objects[FileRequestsSchemaName] = manufacturedObject;
						SubscribeToChildObject(FileRequestsSchemaName, manufacturedObject);
					}
					return manufacturedObject;
				}
			}
			set
			{
                if (value != null)
                {
                    if (value.IsOwned)
                    {
                        throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                    }
                }
                object originalValue;
                bool isOriginalValueConceptualDefault = false;
                m_objects.TryGetValue(FileRequestsSchemaName, out originalValue);
                isOriginalValueConceptualDefault = this.IsObjectNull(FileRequestsSchemaName) ? true : false;
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FileRequestsSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
                OnChanging(this, args);
				if (originalValue != null)
				{
					UnsubscribeFromChildObject(FileRequestsSchemaName);
				}
				// The new collection replaces the old one wholesale, and the old one is
				// unsubscribed above.
				m_objects[FileRequestsSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(FileRequestsSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(FileRequestsSchemaName, value);
				}
				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(FileRequestsSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		/// <summary>
		/// This property holds an EPACertificateCollection under "Certificates", with the same
		/// lazy-create, ownership-check and transaction sequence.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject]
		[Browsable(false)]
		public EPACertificateCollection Certificates
		{
			get
			{
				object valueObject;

				if (m_objects.TryGetValue(CertificatesSchemaName, out valueObject) == true) 
				{
					return (EPACertificateCollection)(valueObject);
				}
				else
				{
					// Manufacture the object if it does not exist
					EPACertificateCollection manufacturedObject = EPACertificateCollection.ManufactureInstance() as EPACertificateCollection;
					if (manufacturedObject != null)
					{
						m_objects[CertificatesSchemaName] = manufacturedObject;
						SubscribeToChildObject(CertificatesSchemaName, manufacturedObject);
					}
					return manufacturedObject;
				}
			}
			set
			{
                if (value != null)
                {
                    if (value.IsOwned)
                    {
                        throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                    }
                }
                object originalValue;
                bool isOriginalValueConceptualDefault = false;
                m_objects.TryGetValue(CertificatesSchemaName, out originalValue);
                isOriginalValueConceptualDefault = this.IsObjectNull(CertificatesSchemaName) ? true : false;
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, CertificatesSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
                OnChanging(this, args);
				if (originalValue != null)
				{
					UnsubscribeFromChildObject(CertificatesSchemaName);
				}
				// After a null assignment the key is gone, so the next read returns a newly
				// manufactured, reset collection.
				m_objects[CertificatesSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(CertificatesSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(CertificatesSchemaName, value);
				}
				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(CertificatesSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					// Business-rule violations lead to Undo and all other exceptions to Rollback,
					// each only when a transaction manager exists.
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		/// <summary>
		/// This property holds the EPAParentChildAssociationCollection under
		/// "ParentChildAssociations". Its elements reference file requests through their Parent and
		/// Child attributes.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject]
		[Browsable(false)]
		public EPAParentChildAssociationCollection ParentChildAssociations
		{
			get
			{
				object valueObject;

				if (m_objects.TryGetValue(ParentChildAssociationsSchemaName, out valueObject) == true) 
				{
					return (EPAParentChildAssociationCollection)(valueObject);
				}
				else
				{
					// Manufacture the object if it does not exist
					EPAParentChildAssociationCollection manufacturedObject = EPAParentChildAssociationCollection.ManufactureInstance() as EPAParentChildAssociationCollection;
					if (manufacturedObject != null)
					{
						m_objects[ParentChildAssociationsSchemaName] = manufacturedObject;
						SubscribeToChildObject(ParentChildAssociationsSchemaName, manufacturedObject);
					}
					return manufacturedObject;
				}
			}
			set
			{
                if (value != null)
                {
                    if (value.IsOwned)
                    {
                        throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                    }
                }
                object originalValue;
                bool isOriginalValueConceptualDefault = false;
                m_objects.TryGetValue(ParentChildAssociationsSchemaName, out originalValue);
                isOriginalValueConceptualDefault = this.IsObjectNull(ParentChildAssociationsSchemaName) ? true : false;
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ParentChildAssociationsSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
                OnChanging(this, args);
				if (originalValue != null)
				{
					UnsubscribeFromChildObject(ParentChildAssociationsSchemaName);
				}
				// The store, remove and subscribe steps run before the transaction starts, as in
				// the other setters.
				m_objects[ParentChildAssociationsSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(ParentChildAssociationsSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(ParentChildAssociationsSchemaName, value);
				}
				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(ParentChildAssociationsSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		#endregion

		#endregion	// Schema Class EPAInfo

		#region ToString
		public override string ToString()
		{
			// The text form is the Xml property, so printing or logging an instance yields its
			// serialized form.
			return Xml;
		}
		#endregion
		/// <summary>
		/// A static copy of the schema class name, matching AomSchemaClassName, that can be read
		/// without an instance.
		/// </summary>
		public static new string AomStaticSchemaClassName = "AM.EPAInfo";

	}	// Class EPAInfo
}	// Namespace AM
