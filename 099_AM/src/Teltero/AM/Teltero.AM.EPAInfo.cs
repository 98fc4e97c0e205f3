using System;
namespace Teltero.AM
{
	
	/// <summary>
	/// Encapsulates an object of type <see cref="AM.EPAInfo"/>.
	/// </summary>
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPAInfo")]
	public class EPAInfo : ValroTro.Aom.Generic.AomObject
	{
		
		/// <summary>
		/// The static reference to the assembly, which holds the classes that derive 
		/// from the relevant WFAOM-generated class.  This is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The static reference to the fully qualified string name of the class, which derives from this class.
		/// This value is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.String SubClassName;

		/// <summary>
		/// A convienent constant for the name of the object HostName of the current class.
		/// This the property name associated with the Device, which may be used
		/// to reference the value directly e.g. via GetObject( HostNameSchemaName ).
		/// </summary>
		public const string HostNameSchemaName = @"HostName";

		/// <summary>
		/// A convienent constant for the name of the object IPAddresses of the current class.
		/// This the property name associated with the DeviceDictionary, which may be used
		/// to reference the value directly e.g. via GetObject( IPAddressesSchemaName ).
		/// </summary>
		public const string IPAddressesSchemaName = @"IPAddresses";

		/// <summary>
		/// A convienent constant for the name of the object FileRequests of the current class.
		/// This the property name associated with the EPAFileRequestCollection, which may be used
		/// to reference the value directly e.g. via GetObject( FileRequestsSchemaName ).
		/// </summary>
		public const string FileRequestsSchemaName = @"FileRequests";

		/// <summary>
		/// A convienent constant for the name of the object Certificates of the current class.
		/// This the property name associated with the EPACertificateCollection, which may be used
		/// to reference the value directly e.g. via GetObject( CertificatesSchemaName ).
		/// </summary>
		public const string CertificatesSchemaName = @"Certificates";

		/// <summary>
		/// A convienent constant for the name of the object ParentChildAssociations of the current class.
		/// This the property name associated with the EPAParentChildAssociationCollection, which may be used
		/// to reference the value directly e.g. via GetObject( ParentChildAssociationsSchemaName ).
		/// </summary>
		public const string ParentChildAssociationsSchemaName = @"ParentChildAssociations";
		
		/// <summary>
		/// Constructs an instance of the class 'EPAInfo'.
		/// This constructor should never be called from client code.
		/// </summary>
		protected EPAInfo() {}
		
		
		/// <summary>
		/// Manufactures an instance of the class 'EPAInfo', either by the ManufactureInstance
		/// method of the class which has overridden this class (as indicated by the existence
		/// of  a member field which specifies the dervied class), or, where no such derived class exists,
		/// by direct instantiation of this class.
		/// </summary>
		/// <returns>A reference to an instance of type <see cref="AM.EPAInfo"/></returns>
		public static EPAInfo ManufactureInstance()
		  {
		    // Check if this class has been overridden by the AOM framework
		    EPAInfo obj = null;
		    // A derived class is used only when both the assembly and a non-empty class name are
		    // set. If either is missing, this class is built directly.
		    if( (EPAInfo.SubClassAssembly != null) && (EPAInfo.SubClassName != null && EPAInfo.SubClassName.Length > 0) )
		    {
		      // This class is derived from
		      System.Type type = EPAInfo.SubClassAssembly.GetType( EPAInfo.SubClassName );
		      // Calls the derived type's static parameterless ManufactureInstance. The "as" cast
		      // gives null if the result is not an EPAInfo, and the check below turns that into an
		      // AomApplicationException.
		      obj = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as EPAInfo;
		    }
		    else
		    {
		      obj = new EPAInfo();
		    }
		    // Covers both a derived factory that returns null and one whose result has the wrong
		    // type.
		    if(obj == null)
		    {
		       throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAInfo" );
		    }
		    // Reset the AOM object to its initial state.
		    obj.Reset();
		    // Every instance leaves this factory already Reset, whichever path built it.
		    return obj;
		  }
		
		/// <summary>
		/// Provides access to the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
		/// same as the native class name.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override System.String AomSchemaClassName { get { return "AM.EPAInfo"; } }
		
		/// <summary>
		/// Provides access to the schema definition of the schema article within which this class is defined.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override  ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return  AMSchema.Definition; } }
		
				/// <summary>
				/// Exposes the object 'HostName' from the current class, which is associated with the store 
				/// table 'HostName' and is defined by the class 'AM.Device'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AM.Device HostName
		{
			// Reading this property has side effects. On first access it makes a new Device,
			// stores it under HostName and subscribes to it, so a getter call can add a child
			// without raising any change event. If the factory returns null, the null is returned
			// and nothing is stored, and the next read tries again.
			get
			{
				// Check to see if it is not null
				object obj;
				if(m_objects.TryGetValue( EPAInfo.HostNameSchemaName, out obj ) == true)
				{
					return (AM.Device)obj;
				}
				else
				{
					// Not yet defined need to manufacture a new instance
					AM.Device device = AM.Device.ManufactureInstance();
				
				
					if( device != null )
					{
						// Need to save value and subscribe
						m_objects[EPAInfo.HostNameSchemaName] = device;
						this.SubscribeToChildObject( EPAInfo.HostNameSchemaName, device );
					}
					return device;
				}
			}
			set
			{
				// The ownership check runs before anything is read or changed, so a rejected value
				// leaves the old child, its subscription and the events untouched. A child that
				// already belongs to another parent cannot be shared.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				// Get the old value.
				object oldValue;
				Boolean oldNull = false;
				m_objects.TryGetValue( EPAInfo.HostNameSchemaName, out oldValue );
				
				// oldNull comes from the object's own null test by key rather than from oldValue.
				// It is captured before the entry is changed so that the event reports the state
				// before the set.
				oldNull = this.IsObjectNull( EPAInfo.HostNameSchemaName );
				// get the pre change event out of the way
				var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAInfo.HostNameSchemaName, true, value, oldValue, oldNull );
				// OnChanging fires before the old child is unsubscribed or replaced. If a handler
				// throws here, the stored value and subscriptions stay as they were.
				base.OnChanging(this, eventArgs);
				
				// Need to save old value and unsubscribe
				if(oldValue != null)
				{
					this.UnsubscribeFromChildObject( EPAInfo.HostNameSchemaName );
				}
				// Need to save value and subscribe
				m_objects[EPAInfo.HostNameSchemaName] = value;
				// A null child is never kept in m_objects. The key is written and then removed, so
				// after setting null the getter finds no entry and makes a fresh empty Device on
				// the next read. Setting null therefore does not make HostName read back as null.
				if (value == null)
				{
					m_objects.Remove(AM.EPAInfo.HostNameSchemaName);
				}
				
				// Now subscribe to the new child
				if(value != null)
				{
					this.SubscribeToChildObject( EPAInfo.HostNameSchemaName, value );
				}
				
				// Check for 'all changes' events
				var transactionManager = this.TransactionManager;
				// The new value is already stored and subscribed before the transaction begins.
				// The catch block only calls Undo or Rollback on the transaction manager and does
				// not put the old entry back in m_objects itself. When TransactionManager is null,
				// the change events still fire and nothing is committed.
				try
				{
					// Begin change transaction.
					if (transactionManager != null)
					    transactionManager.BeginTransaction();
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					base.OnChanged(this, eventArgs);
					
					// Specific property event.
					base.OnPropertyChanged(EPAInfo.HostNameSchemaName);
					
					// Commit database transaction.
					if (transactionManager != null)
					    transactionManager.Commit();
				}
				catch (System.Exception ex)
				{
					// Check for business rule violations.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo current transaction.
						if (transactionManager != null)
						    transactionManager.Undo();
					}
					else
					{
						// Rollback database transaction.
						if (transactionManager != null)
						    transactionManager.Rollback();
					}
					// Undo is used only for business rule violations and Rollback for every other
					// exception. In both cases the exception is thrown again, so the caller sees
					// the set fail even though the in-memory value has changed.
					throw ex;
				}
			}
		}
				/// <summary>
				/// Exposes the object 'IPAddresses' from the current class, which is associated with the store 
				/// table 'IPAddresses' and is defined by the class 'AM.DeviceDictionary'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AM.DeviceDictionary IPAddresses
		{
			// Same lazy pattern as HostName. The first read makes, stores and subscribes a
			// DeviceDictionary without raising events.
			get
			{
				// Check to see if it is not null
				object obj;
				if(m_objects.TryGetValue( EPAInfo.IPAddressesSchemaName, out obj ) == true)
				{
					return (AM.DeviceDictionary)obj;
				}
				else
				{
					// Not yet defined need to manufacture a new instance
					AM.DeviceDictionary deviceDictionary = AM.DeviceDictionary.ManufactureInstance();
				
				
					if( deviceDictionary != null )
					{
						// Need to save value and subscribe
						m_objects[EPAInfo.IPAddressesSchemaName] = deviceDictionary;
						this.SubscribeToChildObject( EPAInfo.IPAddressesSchemaName, deviceDictionary );
					}
					return deviceDictionary;
				}
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				// Get the old value.
				object oldValue;
				Boolean oldNull = false;
				m_objects.TryGetValue( EPAInfo.IPAddressesSchemaName, out oldValue );
				
				oldNull = this.IsObjectNull( EPAInfo.IPAddressesSchemaName );
				// get the pre change event out of the way
				var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAInfo.IPAddressesSchemaName, true, value, oldValue, oldNull );
				base.OnChanging(this, eventArgs);
				
				// Need to save old value and unsubscribe
				if(oldValue != null)
				{
					this.UnsubscribeFromChildObject( EPAInfo.IPAddressesSchemaName );
				}
				// Need to save value and subscribe
				m_objects[EPAInfo.IPAddressesSchemaName] = value;
				// As with HostName, null removes the entry, so the next read makes a new empty
				// dictionary instead of returning null.
				if (value == null)
				{
					m_objects.Remove(AM.EPAInfo.IPAddressesSchemaName);
				}
				
				// Now subscribe to the new child
				if(value != null)
				{
					this.SubscribeToChildObject( EPAInfo.IPAddressesSchemaName, value );
				}
				
				// Check for 'all changes' events
				var transactionManager = this.TransactionManager;
				// Begin, change events and Commit run after the new value is already in place.
				// Failure handling only calls Undo or Rollback and then rethrows.
				try
				{
					// Begin change transaction.
					if (transactionManager != null)
					    transactionManager.BeginTransaction();
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					base.OnChanged(this, eventArgs);
					
					// Specific property event.
					base.OnPropertyChanged(EPAInfo.IPAddressesSchemaName);
					
					// Commit database transaction.
					if (transactionManager != null)
					    transactionManager.Commit();
				}
				catch (System.Exception ex)
				{
					// Check for business rule violations.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo current transaction.
						if (transactionManager != null)
						    transactionManager.Undo();
					}
					else
					{
						// Rollback database transaction.
						if (transactionManager != null)
						    transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
				/// <summary>
				/// Exposes the object 'FileRequests' from the current class, which is associated with the store 
				/// table 'FileRequests' and is defined by the class 'AM.EPAFileRequestCollection'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AM.EPAFileRequestCollection FileRequests
		{
			// The first read makes and subscribes an empty EPAFileRequestCollection, so callers
			// can add requests without assigning a collection first.
			get
			{
				// Check to see if it is not null
				object obj;
				if(m_objects.TryGetValue( EPAInfo.FileRequestsSchemaName, out obj ) == true)
				{
					return (AM.EPAFileRequestCollection)obj;
				}
				else
				{
					// Not yet defined need to manufacture a new instance
					AM.EPAFileRequestCollection ePAFileRequestCollection = AM.EPAFileRequestCollection.ManufactureInstance();
				
				
					if( ePAFileRequestCollection != null )
					{
						// Need to save value and subscribe
						m_objects[EPAInfo.FileRequestsSchemaName] = ePAFileRequestCollection;
						this.SubscribeToChildObject( EPAInfo.FileRequestsSchemaName, ePAFileRequestCollection );
					}
					return ePAFileRequestCollection;
				}
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				// Get the old value.
				object oldValue;
				Boolean oldNull = false;
				m_objects.TryGetValue( EPAInfo.FileRequestsSchemaName, out oldValue );
				
				oldNull = this.IsObjectNull( EPAInfo.FileRequestsSchemaName );
				// get the pre change event out of the way
				var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAInfo.FileRequestsSchemaName, true, value, oldValue, oldNull );
				base.OnChanging(this, eventArgs);
				
				// Need to save old value and unsubscribe
				if(oldValue != null)
				{
					this.UnsubscribeFromChildObject( EPAInfo.FileRequestsSchemaName );
				}
				// Need to save value and subscribe
				m_objects[EPAInfo.FileRequestsSchemaName] = value;
				// Setting null clears the slot. A later read returns a new empty collection, not
				// null.
				if (value == null)
				{
					m_objects.Remove(AM.EPAInfo.FileRequestsSchemaName);
				}
				
				// Now subscribe to the new child
				if(value != null)
				{
					this.SubscribeToChildObject( EPAInfo.FileRequestsSchemaName, value );
				}
				
				// Check for 'all changes' events
				var transactionManager = this.TransactionManager;
				try
				{
					// Begin change transaction.
					if (transactionManager != null)
					    transactionManager.BeginTransaction();
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					base.OnChanged(this, eventArgs);
					
					// Specific property event.
					base.OnPropertyChanged(EPAInfo.FileRequestsSchemaName);
					
					// Commit database transaction.
					if (transactionManager != null)
					    transactionManager.Commit();
				}
				catch (System.Exception ex)
				{
					// Check for business rule violations.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo current transaction.
						if (transactionManager != null)
						    transactionManager.Undo();
					}
					else
					{
						// Rollback database transaction.
						if (transactionManager != null)
						    transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
				/// <summary>
				/// Exposes the object 'Certificates' from the current class, which is associated with the store 
				/// table 'Certificates' and is defined by the class 'AM.EPACertificateCollection'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AM.EPACertificateCollection Certificates
		{
			// The first read makes and subscribes an empty EPACertificateCollection without
			// raising change events.
			get
			{
				// Check to see if it is not null
				object obj;
				if(m_objects.TryGetValue( EPAInfo.CertificatesSchemaName, out obj ) == true)
				{
					return (AM.EPACertificateCollection)obj;
				}
				else
				{
					// Not yet defined need to manufacture a new instance
					AM.EPACertificateCollection ePACertificateCollection = AM.EPACertificateCollection.ManufactureInstance();
				
				
					if( ePACertificateCollection != null )
					{
						// Need to save value and subscribe
						m_objects[EPAInfo.CertificatesSchemaName] = ePACertificateCollection;
						this.SubscribeToChildObject( EPAInfo.CertificatesSchemaName, ePACertificateCollection );
					}
					return ePACertificateCollection;
				}
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				// Get the old value.
				object oldValue;
				Boolean oldNull = false;
				m_objects.TryGetValue( EPAInfo.CertificatesSchemaName, out oldValue );
				
				oldNull = this.IsObjectNull( EPAInfo.CertificatesSchemaName );
				// get the pre change event out of the way
				var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAInfo.CertificatesSchemaName, true, value, oldValue, oldNull );
				base.OnChanging(this, eventArgs);
				
				// Need to save old value and unsubscribe
				if(oldValue != null)
				{
					this.UnsubscribeFromChildObject( EPAInfo.CertificatesSchemaName );
				}
				// Need to save value and subscribe
				m_objects[EPAInfo.CertificatesSchemaName] = value;
				// Setting null clears the slot. A later read returns a new empty collection.
				if (value == null)
				{
					m_objects.Remove(AM.EPAInfo.CertificatesSchemaName);
				}
				
				// Now subscribe to the new child
				if(value != null)
				{
					this.SubscribeToChildObject( EPAInfo.CertificatesSchemaName, value );
				}
				
				// Check for 'all changes' events
				var transactionManager = this.TransactionManager;
				try
				{
					// Begin change transaction.
					if (transactionManager != null)
					    transactionManager.BeginTransaction();
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					base.OnChanged(this, eventArgs);
					
					// Specific property event.
					base.OnPropertyChanged(EPAInfo.CertificatesSchemaName);
					
					// Commit database transaction.
					if (transactionManager != null)
					    transactionManager.Commit();
				}
				catch (System.Exception ex)
				{
					// Check for business rule violations.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo current transaction.
						if (transactionManager != null)
						    transactionManager.Undo();
					}
					else
					{
						// Rollback database transaction.
						if (transactionManager != null)
						    transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
				/// <summary>
				/// Exposes the object 'ParentChildAssociations' from the current class, which is associated with the store 
				/// table 'ParentChildAssociations' and is defined by the class 'AM.EPAParentChildAssociationCollection'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AM.EPAParentChildAssociationCollection ParentChildAssociations
		{
			// The first read makes and subscribes an empty EPAParentChildAssociationCollection,
			// built through its parameterless factory, which passes false for isViewArray.
			get
			{
				// Check to see if it is not null
				object obj;
				if(m_objects.TryGetValue( EPAInfo.ParentChildAssociationsSchemaName, out obj ) == true)
				{
					return (AM.EPAParentChildAssociationCollection)obj;
				}
				else
				{
					// Not yet defined need to manufacture a new instance
					AM.EPAParentChildAssociationCollection ePAParentChildAssociationCollection = AM.EPAParentChildAssociationCollection.ManufactureInstance();
				
				
					if( ePAParentChildAssociationCollection != null )
					{
						// Need to save value and subscribe
						m_objects[EPAInfo.ParentChildAssociationsSchemaName] = ePAParentChildAssociationCollection;
						this.SubscribeToChildObject( EPAInfo.ParentChildAssociationsSchemaName, ePAParentChildAssociationCollection );
					}
					return ePAParentChildAssociationCollection;
				}
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				// Get the old value.
				object oldValue;
				Boolean oldNull = false;
				m_objects.TryGetValue( EPAInfo.ParentChildAssociationsSchemaName, out oldValue );
				
				oldNull = this.IsObjectNull( EPAInfo.ParentChildAssociationsSchemaName );
				// get the pre change event out of the way
				var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAInfo.ParentChildAssociationsSchemaName, true, value, oldValue, oldNull );
				base.OnChanging(this, eventArgs);
				
				// Need to save old value and unsubscribe
				if(oldValue != null)
				{
					this.UnsubscribeFromChildObject( EPAInfo.ParentChildAssociationsSchemaName );
				}
				// Need to save value and subscribe
				m_objects[EPAInfo.ParentChildAssociationsSchemaName] = value;
				// Setting null clears the slot. A later read returns a new empty collection.
				if (value == null)
				{
					m_objects.Remove(AM.EPAInfo.ParentChildAssociationsSchemaName);
				}
				
				// Now subscribe to the new child
				if(value != null)
				{
					this.SubscribeToChildObject( EPAInfo.ParentChildAssociationsSchemaName, value );
				}
				
				// Check for 'all changes' events
				var transactionManager = this.TransactionManager;
				try
				{
					// Begin change transaction.
					if (transactionManager != null)
					    transactionManager.BeginTransaction();
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					base.OnChanged(this, eventArgs);
					
					// Specific property event.
					base.OnPropertyChanged(EPAInfo.ParentChildAssociationsSchemaName);
					
					// Commit database transaction.
					if (transactionManager != null)
					    transactionManager.Commit();
				}
				catch (System.Exception ex)
				{
					// Check for business rule violations.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo current transaction.
						if (transactionManager != null)
						    transactionManager.Undo();
					}
					else
					{
						// Rollback database transaction.
						if (transactionManager != null)
						    transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Provides a string representation of this object.
		/// The default behavior is to return a string representation of the <see cref="ValroTro.Aom.Schema.Definition.Xml"/> property for this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override System.String ToString()
		{
		    // Return the actual xml.
		    return base.Xml;
		}


        
        /// <summary>
    	/// Provides access to the static version of the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
    	/// same as the native class name.
    	/// </summary>
    	public static System.String AomStaticSchemaClassName = "AM.EPAInfo";
	}
	
	/// <summary>
	/// Encapsulates an object of type <see cref="AM.EPAParentChildAssociation"/>.
	/// </summary>
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPAParentChildAssociation")]
	public class EPAParentChildAssociation : ValroTro.Aom.Generic.AomObject
	{
		
		/// <summary>
		/// The static reference to the assembly, which holds the classes that derive 
		/// from the relevant WFAOM-generated class.  This is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The static reference to the fully qualified string name of the class, which derives from this class.
		/// This value is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.String SubClassName;

		/// <summary>
		/// A convienent constant for the name of the attribute ParentChildAssociationUniqueId of the current class.
		/// This the property name associated with the String value, which may be used
		/// to reference the value directly e.g. via GetValue( ParentChildAssociationUniqueIdSchemaName ).
		/// </summary>
		public const string ParentChildAssociationUniqueIdSchemaName = @"ParentChildAssociationUniqueId";

		/// <summary>
		/// A convienent constant for the name of the attribute Parent of the current class.
		/// This the property name associated with the String value, which may be used
		/// to reference the value directly e.g. via GetValue( ParentSchemaName ).
		/// </summary>
		public const string ParentSchemaName = @"Parent";

		/// <summary>
		/// A convienent constant for the name of the attribute Child of the current class.
		/// This the property name associated with the String value, which may be used
		/// to reference the value directly e.g. via GetValue( ChildSchemaName ).
		/// </summary>
		public const string ChildSchemaName = @"Child";
		
		/// <summary>
		/// Constructs an instance of the class 'EPAParentChildAssociation'.
		/// This constructor should never be called from client code.
		/// </summary>
		protected EPAParentChildAssociation() {}
		
		
		/// <summary>
		/// Manufactures an instance of the class 'EPAParentChildAssociation', either by the ManufactureInstance
		/// method of the class which has overridden this class (as indicated by the existence
		/// of  a member field which specifies the dervied class), or, where no such derived class exists,
		/// by direct instantiation of this class.
		/// </summary>
		/// <returns>A reference to an instance of type <see cref="AM.EPAParentChildAssociation"/></returns>
		public static EPAParentChildAssociation ManufactureInstance()
		  {
		    // Check if this class has been overridden by the AOM framework
		    EPAParentChildAssociation obj = null;
		    // The same rule applies as for EPAInfo: both SubClassAssembly and a non-empty
		    // SubClassName are needed before the derived factory is tried.
		    if( (EPAParentChildAssociation.SubClassAssembly != null) && (EPAParentChildAssociation.SubClassName != null && EPAParentChildAssociation.SubClassName.Length > 0) )
		    {
		      // This class is derived from
		      System.Type type = EPAParentChildAssociation.SubClassAssembly.GetType( EPAParentChildAssociation.SubClassName );
		      // The derived factory is called with no arguments. A result that is not an
		      // EPAParentChildAssociation becomes null and fails below.
		      obj = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as EPAParentChildAssociation;
		    }
		    else
		    {
		      obj = new EPAParentChildAssociation();
		    }
		    if(obj == null)
		    {
		       throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAParentChildAssociation" );
		    }
		    // Reset the AOM object to its initial state.
		    obj.Reset();
		    // The instance is returned only after Reset, so it starts with no cached attributes.
		    return obj;
		  }
		
		/// <summary>
		/// Provides access to the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
		/// same as the native class name.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override System.String AomSchemaClassName { get { return "AM.EPAParentChildAssociation"; } }
		
		/// <summary>
		/// Provides access to the schema definition of the schema article within which this class is defined.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override  ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return  AMSchema.Definition; } }

				/// <summary>
				/// Exposes the attribute 'ParentChildAssociationUniqueId' from the current class, which is defined in the static 
				/// schema with the fully qualified name 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId'.
				/// This attribute is used to guarantee object type uniqueness across separate environments.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public System.String ParentChildAssociationUniqueId
		{
			get
			{
			    // First check to see if it exists in the attribute array cache.
	            object val;
	            // A cached value is returned as stored. The default-value path below stores its
	            // result here, so later reads skip the schema lookup.
	            if ( m_attributes.TryGetValue( EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName, out val ) == true )
	            {
					return (System.String) val;
	            }
				
				// Else obtain the default value from the database
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out aomAttributeValue))
				{
					string guidString;
					// The schema default is passed through CreateGUIDStringFromString before use,
					// and the result is cached. Every later read on this instance returns the same
					// string rather than converting again.
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString( (System.String)aomAttributeValue.Default, out guidString );
	            	m_attributes[EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName] = guidString;
					return guidString;
				}
				else
				{
					// This is reached only when the static schema has no entry for this attribute.
					// The property cannot fall back to any value.
					throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static " +
						"schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or " +
						"you have manually modified the code. ");
				}
			}
			set
			{
				// The incoming value goes through the same GUID string conversion as the default.
				// The converted string, not the raw value, is stored and reported in the change
				// event.
				string guidString;
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString( value, out guidString );
				// Obtain the old value.
	            object oldValue;
	            Boolean oldNull = false;
	            // When nothing is cached, the old value reported is the schema default and oldNull
	            // is true. The event then marks the attribute as unset before this change, while
	            // still carrying the default.
	            if(!m_attributes.TryGetValue( EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName, out oldValue ))
	            {
                    // Get the default value from the database. This is important because the AOM framework treats a set of a new value
                    // distinct from the default value as a modification and will fire the APIs appropriately.  Typically with client code bindings
                    // very fork intensive events occur if a null is exposed from the framework when a value exists within the database.
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out aomAttributeValue))
					{
						// The raw default is used here without GUID conversion, so the old value
						// in the event may differ in form from what the getter would have
						// returned.
						oldValue = aomAttributeValue.Default;
						oldNull = true;
					}
	            }
	            // get the pre change event out of the way, evaluate the null criteria by the property key name, since the
	            // value parameter can't be null to be passed in the PropertyArgs constructor
	           	var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName, true, guidString, oldValue, oldNull );
	           	base.OnChanging(this, eventArgs);
	
	            // Store the new value in the attribute array cache.
	            m_attributes[EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName] = guidString;
				
	            // Check for 'all changes' events
	            var transactionManager = this.TransactionManager;
	            // The converted value is already cached before the transaction begins. On failure
	            // only Undo or Rollback is called and the exception is rethrown.
	            try
	            {
	                // Begin change transaction.
	                if (transactionManager != null)
	                    transactionManager.BeginTransaction();
	                eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
	                base.OnChanged(this, eventArgs);
	                
	                // Specific property event.
	                base.OnPropertyChanged(EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName);
	                
	                // Commit database transaction.
	                if (transactionManager != null)
	                    transactionManager.Commit();
	            }
	            catch (System.Exception ex)
	            {
	                // Check for business rule violations.
	                if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
	                {
	                    // Undo current transaction.
	                    if (transactionManager != null)
	                        transactionManager.Undo();
	                }
	                else
	                {
	                    // Rollback database transaction.
	                    if (transactionManager != null)
	                        transactionManager.Rollback();
	                }
	                throw ex;
	            }
			}
		}

				/// <summary>
				/// Exposes the attribute 'Parent' from the current class, which is defined in the static 
				/// schema with the fully qualified name 'AM.EPAParentChildAssociation.Parent'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public System.String Parent
		{
			get
			{
			    // First check to see if it exists in the attribute array cache.
	            object val;
	            // Convert.ToString turns a cached null into an empty string, so this getter does
	            // not return null for a stored null.
	            if ( m_attributes.TryGetValue( EPAParentChildAssociation.ParentSchemaName, out val ) == true )
	            {
					return System.Convert.ToString(val);
	            }
				
				// Else obtain the default value from the database
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
				// Unlike the unique id, the default is converted and returned each time but never
				// cached. Reads stay schema driven until a value is set.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out aomAttributeValue))
				{
					return System.Convert.ToString(aomAttributeValue.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static " +
						"schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or " +
						"you have manually modified the code. ");
				}
			}
			set
			{
				// Obtain the old value.
	            object oldValue;
	            Boolean oldNull = false;
	            // The old value falls back to the schema default converted to string, with oldNull
	            // true, when Parent has never been set on this instance.
	            if(!m_attributes.TryGetValue( EPAParentChildAssociation.ParentSchemaName, out oldValue ))
	            {
                    // Get the default value from the database. This is important because the AOM framework treats a set of a new value
                    // distinct from the default value as a modification and will fire the APIs appropriately.  Typically with client code bindings
                    // very fork intensive events occur if a null is exposed from the framework when a value exists within the database.
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out aomAttributeValue))
					{
						oldValue = System.Convert.ToString(aomAttributeValue.Default);
						oldNull = true;
					}
	            }
	            // get the pre change event out of the way, evaluate the null criteria by the property key name, since the
	            // value parameter can't be null to be passed in the PropertyArgs constructor
	           	var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAParentChildAssociation.ParentSchemaName, true, value, oldValue, oldNull );
	           	// The raw value, including null, is passed to the event and then cached. No
	           	// conversion or validation is applied on set.
	           	base.OnChanging(this, eventArgs);
	
	            // Store the new value in the attribute array cache.
	            m_attributes[EPAParentChildAssociation.ParentSchemaName] = value;
				
	            // Check for 'all changes' events
	            var transactionManager = this.TransactionManager;
	            // Begin, Changed events and Commit run after the cache is updated. A business rule
	            // violation calls Undo, any other exception calls Rollback, and both rethrow.
	            try
	            {
	                // Begin change transaction.
	                if (transactionManager != null)
	                    transactionManager.BeginTransaction();
	                eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
	                base.OnChanged(this, eventArgs);
	                
	                // Specific property event.
	                base.OnPropertyChanged(EPAParentChildAssociation.ParentSchemaName);
	                
	                // Commit database transaction.
	                if (transactionManager != null)
	                    transactionManager.Commit();
	            }
	            catch (System.Exception ex)
	            {
	                // Check for business rule violations.
	                if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
	                {
	                    // Undo current transaction.
	                    if (transactionManager != null)
	                        transactionManager.Undo();
	                }
	                else
	                {
	                    // Rollback database transaction.
	                    if (transactionManager != null)
	                        transactionManager.Rollback();
	                }
	                throw ex;
	            }
			}
		}
				/// <summary>
				/// Exposes the object 'ParentFileRequest' from the current class, which is associated with the store 
				/// table 'FileRequests' and is defined by the class 'AM.EPAFileRequest'.
				/// </summary>
		[ValroTro.Aom.Attributes.AomObjectReferenceAttribute(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Parent")]
		[System.ComponentModel.Browsable(false)]
		public AM.EPAFileRequest ParentFileRequest
		{
			// Each read resolves again through the "AM.EPAFileRequests.Resolver" resolver using
			// this object's Parent attribute, so a change to Parent changes the result. The result
			// is not cached.
			get
			{
				// As this is a reference the reference pattern value from the object value is used to resolve to a unique instance.
				AM.EPAFileRequest obj = this.m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver",  EPAParentChildAssociation.ParentSchemaName, this) as AM.EPAFileRequest;
				
				return obj;
			}
			set
			{
			}
		}
		
				/// <summary>
				/// Exposes the attribute 'Child' from the current class, which is defined in the static 
				/// schema with the fully qualified name 'AM.EPAParentChildAssociation.Child'.
				/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
		public System.String Child
		{
			get
			{
			    // First check to see if it exists in the attribute array cache.
	            object val;
	            // A cached null comes back as an empty string through Convert.ToString.
	            if ( m_attributes.TryGetValue( EPAParentChildAssociation.ChildSchemaName, out val ) == true )
	            {
					return System.Convert.ToString(val);
	            }
				
				// Else obtain the default value from the database
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
				// The schema default is returned without caching, so repeated reads look it up
				// again until Child is set.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out aomAttributeValue))
				{
					return System.Convert.ToString(aomAttributeValue.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static " +
						"schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or " +
						"you have manually modified the code. ");
				}
			}
			set
			{
				// Obtain the old value.
	            object oldValue;
	            Boolean oldNull = false;
	            // If Child was never set, the schema default as a string is reported as the old
	            // value and oldNull is true.
	            if(!m_attributes.TryGetValue( EPAParentChildAssociation.ChildSchemaName, out oldValue ))
	            {
                    // Get the default value from the database. This is important because the AOM framework treats a set of a new value
                    // distinct from the default value as a modification and will fire the APIs appropriately.  Typically with client code bindings
                    // very fork intensive events occur if a null is exposed from the framework when a value exists within the database.
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttributeValue;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out aomAttributeValue))
					{
						oldValue = System.Convert.ToString(aomAttributeValue.Default);
						oldNull = true;
					}
	            }
	            // get the pre change event out of the way, evaluate the null criteria by the property key name, since the
	            // value parameter can't be null to be passed in the PropertyArgs constructor
	           	var eventArgs = new ValroTro.Aom.Events.PropertyArgs( this, EPAParentChildAssociation.ChildSchemaName, true, value, oldValue, oldNull );
	           	// OnChanging fires before the cache is written. A throwing handler leaves the old
	           	// Child in place.
	           	base.OnChanging(this, eventArgs);
	
	            // Store the new value in the attribute array cache.
	            m_attributes[EPAParentChildAssociation.ChildSchemaName] = value;
				
	            // Check for 'all changes' events
	            var transactionManager = this.TransactionManager;
	            // The transaction spans only the change notifications. The cached value has
	            // already been replaced before BeginTransaction.
	            try
	            {
	                // Begin change transaction.
	                if (transactionManager != null)
	                    transactionManager.BeginTransaction();
	                eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
	                base.OnChanged(this, eventArgs);
	                
	                // Specific property event.
	                base.OnPropertyChanged(EPAParentChildAssociation.ChildSchemaName);
	                
	                // Commit database transaction.
	                if (transactionManager != null)
	                    transactionManager.Commit();
	            }
	            catch (System.Exception ex)
	            {
	                // Check for business rule violations.
	                if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
	                {
	                    // Undo current transaction.
	                    if (transactionManager != null)
	                        transactionManager.Undo();
	                }
	                else
	                {
	                    // Rollback database transaction.
	                    if (transactionManager != null)
	                        transactionManager.Rollback();
	                }
	                throw ex;
	            }
			}
		}
				/// <summary>
				/// Exposes the object 'ChildFileRequest' from the current class, which is associated with the store 
				/// table 'FileRequests' and is defined by the class 'AM.EPAFileRequest'.
				/// </summary>
		[ValroTro.Aom.Attributes.AomObjectReferenceAttribute(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Child")]
		[System.ComponentModel.Browsable(false)]
		public AM.EPAFileRequest ChildFileRequest
		{
			// Resolved through the same resolver as ParentFileRequest but keyed by the Child
			// attribute. It is evaluated again on every read and is null when nothing of the
			// expected type is returned.
			get
			{
				// As this is a reference the reference pattern value from the object value is used to resolve to a unique instance.
				AM.EPAFileRequest obj = this.m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver",  EPAParentChildAssociation.ChildSchemaName, this) as AM.EPAFileRequest;
				
				return obj;
			}
			set
			{
			}
		}

		/// <summary>
		/// Provides a string representation of this object.
		/// The default behavior is to return a string representation of the <see cref="ValroTro.Aom.Schema.Definition.Xml"/> property for this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override System.String ToString()
		{
		    // Return the actual xml.
		    return base.Xml;
		}


        
        /// <summary>
    	/// Provides access to the static version of the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
    	/// same as the native class name.
    	/// </summary>
    	public static System.String AomStaticSchemaClassName = "AM.EPAParentChildAssociation";
	}
	
	/// <summary>
	/// Encapsulates an object of type <see cref="AM.EPAParentChildAssociationCollection"/>.
	/// </summary>
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.EPAParentChildAssociationCollection")]
	public class EPAParentChildAssociationCollection : ValroTro.Aom.Generic.AomArray<AM.EPAParentChildAssociation>
	{
		
		/// <summary>
		/// The static reference to the assembly, which holds the classes that derive 
		/// from the relevant WFAOM-generated class.  This is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The static reference to the fully qualified string name of the class, which derives from this class.
		/// This value is initialized in the ConfigurationXMLLoader
		/// method of the WFAOMSchema class, which is the method called  when a custom schema is registered with WFAOM.
		/// Hence this static reference provides the AOM framework with a means of determining the names of the classes derived from
		/// this class.
		/// </summary>
		public static System.String SubClassName;
		
		// --------------------------------------------------------------------------------
		// Constructor
		protected EPAParentChildAssociationCollection(Boolean isViewArray) : base(isViewArray)
		{
			// The backing list is made here, so every instance, view or not, starts with an empty
			// list before Reset runs.
			m_collection = new System.Collections.Generic.List<EPAParentChildAssociation>();
		}
		
		/// <summary>
		/// Manufactures an instance of the class 'EPAParentChildAssociationCollection', either by the ManufactureInstance
		/// method of the class which has overridden this class (as indicated by the existence
		/// of  a member field which specifies the dervied class), or, where no such derived class exists,
		/// by direct instantiation of this class.
		/// </summary>
		/// <returns>A reference to an instance of type <see cref="AM.EPAParentChildAssociationCollection"/></returns>
		public static EPAParentChildAssociationCollection ManufactureInstance()
		  {
		    // Check if this class has been overridden by the AOM framework
		    EPAParentChildAssociationCollection obj = null;
		    // Both a non-null assembly and a non-empty name must be set before the derived factory
		    // is used.
		    if( (EPAParentChildAssociationCollection.SubClassAssembly != null) && (EPAParentChildAssociationCollection.SubClassName != null && EPAParentChildAssociationCollection.SubClassName.Length > 0) )
		    {
		      // This class is derived from
		      System.Type type = EPAParentChildAssociationCollection.SubClassAssembly.GetType( EPAParentChildAssociationCollection.SubClassName );
		      // Unlike the other factories, the derived ManufactureInstance is called with one
		      // argument, false, which is the isViewArray flag. The derived type must offer an
		      // overload that accepts it.
		      obj = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false } ) as EPAParentChildAssociationCollection;
		      if( obj == null )
		      {
		        obj = null;
		      }
		    }
		    else
		    {
		      // With no derived class, the parameterless factory always builds a non-view array.
		      obj = new EPAParentChildAssociationCollection(false);
		    	if ( null != obj )
		    	{
		    		string idx = "";
		    		if(idx.Length > 0)
                      {
                         ValroTro.Aom.Schema.Structures.AomCommonBase indexDefinition = null;
                         AMSchema.Definition.IsIndexInInheritanceHierarchy("Teltero.AM.EPAParentChildAssociation", "", out indexDefinition);
                         System.Reflection.PropertyInfo propertyInfo = typeof(EPAParentChildAssociation).GetProperty("");
                         obj.Indexes[""] = new ValroTro.Aom.Generic.AomIndex("", propertyInfo.PropertyType, obj, indexDefinition);
                         obj.m_indexProperty = idx;
                      }
		    	}
		    }
		    // A null from the derived path ends here with an AomApplicationException instead of
		    // being returned.
		    if(obj == null)
		    {
		       throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAParentChildAssociationCollection" );
		    }
		    // Reset the AOM object to its initial state.
		    obj.Reset();
		    return obj;
		  }
		
		/// <summary>
		/// Manufactures an instance of the class 'EPAParentChildAssociationCollection' using the isViewArray argument, either by the ManufactureInstance
		/// method of the class which has overridden this class (as indicated by the existence
		/// of  a member field which specifies the dervied class), or, where no such derived class exists,
		/// by direct instantiation of this class.
		/// </summary>
		/// <returns>A reference to an instance of type <see cref="AM.EPAParentChildAssociationCollection"/></returns>
		public static EPAParentChildAssociationCollection ManufactureInstance(Boolean isViewArray)
		  {
		    // Check if this class has been overridden by the AOM framework
		    EPAParentChildAssociationCollection obj = null;
		    // The same derived-class test applies as in the parameterless overload. The caller's
		    // isViewArray is passed through unchanged.
		    if( (EPAParentChildAssociationCollection.SubClassAssembly != null) && (EPAParentChildAssociationCollection.SubClassName != null && EPAParentChildAssociationCollection.SubClassName.Length > 0) )
		    {
		      // This class is derived from
		      System.Type type = EPAParentChildAssociationCollection.SubClassAssembly.GetType( EPAParentChildAssociationCollection.SubClassName );
		      // The caller's flag is forwarded to the derived factory. A result of the wrong type
		      // becomes null and fails below.
		      obj = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { isViewArray } ) as EPAParentChildAssociationCollection;
		    }
		    else
		    {
		      // isViewArray goes to the base AomArray constructor and sets the array's mode for
		      // its lifetime.
		      obj = new EPAParentChildAssociationCollection(isViewArray);
		    }
		    if(obj == null)
		    {
		       throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAParentChildAssociationCollection" );
		    }
		    // Reset the AOM object to its initial state.
		    obj.Reset();
		    // As with the other factories, the collection is returned already Reset.
		    return obj;
		  }

		/// <summary>
		/// The base array calls this to make new elements, so elements come from
		/// EPAParentChildAssociation.ManufactureInstance and pick up its derived class and Reset.
		/// </summary>
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
		   	// Any registered derived element type is honoured here through the element's own
		   	// factory.
		   	return EPAParentChildAssociation.ManufactureInstance();
		}
		
			#region Properties
		/// <summary>
		/// Provides access to the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
		/// same as the native class name.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override System.String AomSchemaClassName { get { return "AM.EPAParentChildAssociationCollection"; } }

		/// <summary>
		/// Provides access to the schema definition of the schema article within which this class is defined.
		/// </summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
        public override  ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return  AMSchema.Definition; } }
        /// <summary>
        /// Array indexer
        /// </summary>
        public new AM.EPAParentChildAssociation this[int index]
        {
            // This returns the list entry directly. An index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException from the list.
            get
            {
                return m_collection[index];
            }
            // Assigning through this indexer writes the list slot directly. It raises no change
            // events, runs no transaction and does not check IsOwned, unlike the object setters on
            // EPAInfo. The same index range as the getter applies.
            set
            {
                // A null assigned here is stored as null in the list.
                m_collection[index] = value;
            }
        }
        #endregion
        
		/// <summary>
		/// Provides a string representation of this object.
		/// The default behavior is to return a string representation of the <see cref="ValroTro.Aom.Schema.Definition.Xml"/> property for this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override System.String ToString()
		{
		    // Return the actual xml.
		    return base.Xml;
		}


        
        /// <summary>
    	/// Provides access to the static version of the string name of the class as it is defined in the database and known to AOM, which is not necessarily the
    	/// same as the native class name.
    	/// </summary>
    	public static System.String AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";
	}

}
