/*
 * Holds five child objects of an AomObject, each kept in the inherited m_objects dictionary under
 * one of the schema-name constants below. Instances come from ManufactureInstance, which can hand
 * creation to a configured subclass and calls Reset on every instance it returns. Each getter
 * creates and subscribes a default child the first time it is read, so a read finds an empty slot
 * only when the child factory returns null. Each setter rejects owned values and raises
 * OnChanging. It then swaps the subscription and the dictionary entry, and raises OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager is present.
 */
namespace Bravitor.AM
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EPAInfo")]

	public class EPAInfo : AomObject
	{
		#region Static
	    /// <summary>
	    /// Together with SubClassName, this redirects every later ManufactureInstance call to
	    /// another type. Both fields are static, so setting them affects all callers in the
	    /// process.
	    /// </summary>
	    static public System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Treated as unset when null or empty, since ManufactureInstance also checks Length &gt;
		/// 0.
		/// </summary>
		static public string SubClassName = null;
		/// <summary>
		/// Same string that AomSchemaClassName returns, but reachable without an instance.
		/// </summary>
		static public string AomStaticSchemaClassName = "AM.EPAInfo";
		#endregion

		#region External members
    /// <summary>
    /// These constants are the keys into m_objects. They are also the property names passed to
    /// OnChanging, OnChanged, OnPropertyChanged and the subscription calls, so renaming one changes
    /// all of them for that property.
    /// </summary>
    public const string HostNameSchemaName = "HostName";
		public const string IPAddressesSchemaName = "IPAddresses";
		public const string FileRequestsSchemaName = "FileRequests";
		public const string CertificatesSchemaName = "Certificates";
		public const string ParentChildAssociationsSchemaName = "ParentChildAssociations";
		#endregion

		#region Constructor
		/// <summary>
		/// Protected, so code outside the class hierarchy has to go through ManufactureInstance,
		/// which also calls Reset.
		/// </summary>
		protected EPAInfo():base()
		{
		}
		#endregion

        #region Manufacturing
		/// <summary>
		/// With both static fields set, it looks up SubClassName in SubClassAssembly and invokes
		/// that type's static ManufactureInstance with no arguments. Otherwise it constructs an
		/// EPAInfo directly.
		/// </summary>
		static public EPAInfo ManufactureInstance()
		{
			EPAInfo tRetVal =null;
		    if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		    {
			    Type tType = SubClassAssembly.GetType(SubClassName);
			    // The as cast turns a result that is not an EPAInfo into null, which the check
			    // below reports as an AomApplicationException.
			    tRetVal = tType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as EPAInfo;
		    }
		    else
		    {
			    tRetVal = new EPAInfo();
		    }
		    if(tRetVal == null)
		    {
			    throw new AomApplicationException("ERROR: Failed to create an instance of class EPAInfo");        
		    }
			// Reset also runs on instances supplied by a subclass factory, after that factory has
			// returned them.
			tRetVal.Reset();
		    return tRetVal;
		}
		#endregion

		#region Overidden accessors
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Hard-coded to match the AomXmlClass name and AomStaticSchemaClassName, so a
				// subclass instance reports this name unless the subclass overrides the property.
				return "AM.EPAInfo";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Every instance returns the same shared AMSchema.Definition.
				return AMSchema.Definition;
     		}
		}
		#endregion

		#region External properties
		[Browsable(false)]
		[AomXmlObject]
		public Device HostName
		{
			get
            {
				object tRetVal = null;
				if(m_objects.TryGetValue(HostNameSchemaName, out tRetVal))
				{
					// The cast expects a Device; this class's getter and setter store only Device
					// values under this key.
					return (Device) tRetVal;
				}
				// On the first read with no entry, Device.ManufactureInstance supplies a default,
				// which is stored and subscribed so later reads return that same instance. This
				// creation raises no OnChanging or OnChanged, so merely reading the property adds
				// an entry to the object.
				Device lObject = Device.ManufactureInstance();
				// If the factory returns null, nothing is stored and null is returned, so the next
				// read tries to create the child again.
				if(lObject != null)
				{
					m_objects[HostNameSchemaName]= lObject;
					SubscribeToChildObject(HostNameSchemaName, lObject); 
				}
				return lObject;
       		}
			set
			{
				// Checked before anything else, so a rejected value leaves the dictionary and
				// subscriptions untouched and raises no event.
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object tOldValue = null;
				bool tDefaulted = false;
				// tOldValue stays null when there is no entry. Together with tDefaulted from
				// IsObjectNull, it goes into PropertyArgs so that handlers see the previous state.
				m_objects.TryGetValue(HostNameSchemaName, out tOldValue);
				tDefaulted = IsObjectNull(HostNameSchemaName);
				PropertyArgs args = new PropertyArgs(this, HostNameSchemaName, true, value, tOldValue, tDefaulted);
				// OnChanging runs before any state changes; if it throws, the setter stops and the
				// old child stays in place and subscribed.
				OnChanging(this, args);
				if(tOldValue != null)
				{
					// The old child's subscription is dropped before the new value is written
					// under the same key.
					UnsubscribeFromChildObject(HostNameSchemaName);
				}
				
				// Assigning null writes the key and then removes it, so the slot ends empty. The
				// next get then manufactures a fresh default Device instead of returning null.
				m_objects[HostNameSchemaName] = value;
				if(value == null)
				{
					m_objects.Remove(HostNameSchemaName);
				}
				if(value != null) 
				{
					SubscribeToChildObject(HostNameSchemaName, value); 
				}
				// The dictionary and subscriptions are already updated at this point; only the
				// change notifications and the commit run inside the transaction.
				Manager tTransactionManager = TransactionManager;
				try
				{
					// With no TransactionManager the events still fire, but nothing is begun,
					// committed, undone or rolled back.
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(HostNameSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					// Business-rule violations call Undo and any other exception calls Rollback,
					// and the exception is rethrown either way. The setter does not itself restore
					// the previous entry, so reversing the swap is left to the manager.
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// Same lazy creation and guarded assignment as HostName, applied to the DeviceDictionary
		/// stored under IPAddressesSchemaName.
		/// </summary>
		[Browsable(false)]
		[AomXmlObject]
		public DeviceDictionary IPAddresses
		{
			get
            {
				object tRetVal = null;
				if(m_objects.TryGetValue(IPAddressesSchemaName, out tRetVal))
				{
					return (DeviceDictionary) tRetVal;
				}
				DeviceDictionary lObject = DeviceDictionary.ManufactureInstance();
				if(lObject != null)
				{
					m_objects[IPAddressesSchemaName]= lObject;
					SubscribeToChildObject(IPAddressesSchemaName, lObject); 
				}
				return lObject;
       		}
			set
			{
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object tOldValue = null;
				bool tDefaulted = false;
				m_objects.TryGetValue(IPAddressesSchemaName, out tOldValue);
				tDefaulted = IsObjectNull(IPAddressesSchemaName);
				PropertyArgs args = new PropertyArgs(this, IPAddressesSchemaName, true, value, tOldValue, tDefaulted);
				OnChanging(this, args);
				if(tOldValue != null)
				{
					UnsubscribeFromChildObject(IPAddressesSchemaName);
				}
				
				m_objects[IPAddressesSchemaName] = value;
				if(value == null)
				{
					m_objects.Remove(IPAddressesSchemaName);
				}
				if(value != null) 
				{
					SubscribeToChildObject(IPAddressesSchemaName, value); 
				}
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(IPAddressesSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// Same pattern as HostName; on the first read the collection is created through
		/// EPAFileRequestCollection.ManufactureInstance and cached under FileRequestsSchemaName.
		/// </summary>
		[Browsable(false)]
		[AomXmlObject]
		public EPAFileRequestCollection FileRequests
		{
			get
            {
				object tRetVal = null;
				if(m_objects.TryGetValue(FileRequestsSchemaName, out tRetVal))
				{
					return (EPAFileRequestCollection) tRetVal;
				}
				EPAFileRequestCollection lObject = EPAFileRequestCollection.ManufactureInstance();
				if(lObject != null)
				{
					m_objects[FileRequestsSchemaName]= lObject;
					SubscribeToChildObject(FileRequestsSchemaName, lObject); 
				}
				return lObject;
       		}
			set
			{
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object tOldValue = null;
				bool tDefaulted = false;
				m_objects.TryGetValue(FileRequestsSchemaName, out tOldValue);
				tDefaulted = IsObjectNull(FileRequestsSchemaName);
				PropertyArgs args = new PropertyArgs(this, FileRequestsSchemaName, true, value, tOldValue, tDefaulted);
				OnChanging(this, args);
				if(tOldValue != null)
				{
					UnsubscribeFromChildObject(FileRequestsSchemaName);
				}
				
				m_objects[FileRequestsSchemaName] = value;
				if(value == null)
				{
					m_objects.Remove(FileRequestsSchemaName);
				}
				if(value != null) 
				{
					SubscribeToChildObject(FileRequestsSchemaName, value); 
				}
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(FileRequestsSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// Same pattern as HostName; on the first read the collection comes from
		/// EPACertificateCollection.ManufactureInstance and is cached under CertificatesSchemaName.
		/// </summary>
		[Browsable(false)]
		[AomXmlObject]
		public EPACertificateCollection Certificates
		{
			get
            {
				object tRetVal = null;
				if(m_objects.TryGetValue(CertificatesSchemaName, out tRetVal))
				{
					return (EPACertificateCollection) tRetVal;
				}
				EPACertificateCollection lObject = EPACertificateCollection.ManufactureInstance();
				if(lObject != null)
				{
					m_objects[CertificatesSchemaName]= lObject;
					SubscribeToChildObject(CertificatesSchemaName, lObject); 
				}
				return lObject;
       		}
			set
			{
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object tOldValue = null;
				bool tDefaulted = false;
				m_objects.TryGetValue(CertificatesSchemaName, out tOldValue);
				tDefaulted = IsObjectNull(CertificatesSchemaName);
				PropertyArgs args = new PropertyArgs(this, CertificatesSchemaName, true, value, tOldValue, tDefaulted);
				OnChanging(this, args);
				if(tOldValue != null)
				{
					UnsubscribeFromChildObject(CertificatesSchemaName);
				}
				
				m_objects[CertificatesSchemaName] = value;
				if(value == null)
				{
					m_objects.Remove(CertificatesSchemaName);
				}
				if(value != null) 
				{
					SubscribeToChildObject(CertificatesSchemaName, value); 
				}
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(CertificatesSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// Same pattern as HostName, applied to the collection whose ManufactureElementInstance
		/// builds elements through EPAParentChildAssociation.ManufactureInstance.
		/// </summary>
		[Browsable(false)]
		[AomXmlObject]
		public EPAParentChildAssociationCollection ParentChildAssociations
		{
			get
            {
				object tRetVal = null;
				if(m_objects.TryGetValue(ParentChildAssociationsSchemaName, out tRetVal))
				{
					return (EPAParentChildAssociationCollection) tRetVal;
				}
				EPAParentChildAssociationCollection lObject = EPAParentChildAssociationCollection.ManufactureInstance();
				if(lObject != null)
				{
					m_objects[ParentChildAssociationsSchemaName]= lObject;
					SubscribeToChildObject(ParentChildAssociationsSchemaName, lObject); 
				}
				return lObject;
       		}
			set
			{
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object tOldValue = null;
				bool tDefaulted = false;
				m_objects.TryGetValue(ParentChildAssociationsSchemaName, out tOldValue);
				tDefaulted = IsObjectNull(ParentChildAssociationsSchemaName);
				PropertyArgs args = new PropertyArgs(this, ParentChildAssociationsSchemaName, true, value, tOldValue, tDefaulted);
				OnChanging(this, args);
				if(tOldValue != null)
				{
					UnsubscribeFromChildObject(ParentChildAssociationsSchemaName);
				}
				
				m_objects[ParentChildAssociationsSchemaName] = value;
				if(value == null)
				{
					m_objects.Remove(ParentChildAssociationsSchemaName);
				}
				if(value != null) 
				{
					SubscribeToChildObject(ParentChildAssociationsSchemaName, value); 
				}
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(ParentChildAssociationsSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}
		#endregion

		#region Public overridden methods
		public override string ToString()
		{
			// Returns the inherited Xml form, which includes whatever children the getters have
			// already created.
			return Xml;
		}
		#endregion
    }
}
