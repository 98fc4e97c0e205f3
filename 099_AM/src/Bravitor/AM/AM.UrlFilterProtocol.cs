/*
 * Holds one named filter rule set as an AomObject. It has a Name string, two Boolean switches, and
 * three child collections: BlockedUrls, IPsAndPortsToBlock and ConnectingDevicesToBlock. Scalar
 * values live in the inherited m_attributes dictionary and child collections in m_objects, both
 * keyed by the SchemaName constants. A scalar that was never stored reads as the default declared
 * in AMSchema.Definition.Static. Every setter follows the same order: capture the old value, raise
 * OnChanging, write the dictionary, then raise OnChanged and OnPropertyChanged inside a
 * transaction from TransactionManager when one exists. Instances come from ManufactureInstance,
 * which can hand creation to a subclass named through the static fields.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
        /// <summary>
        /// AomXmlClass ties the class to the schema name AM.UrlFilterProtocol, the same text
        /// returned by AomSchemaClassName and held in AomStaticSchemaClassName, so the three have
        /// to change together.
        /// </summary>
        [Serializable]
        [AomXmlClass(FullyQualifiedName = "AM.UrlFilterProtocol")]
        public class UrlFilterProtocol : AomObject
        {        
 
                /// <summary>
                /// Setting both SubClassAssembly and a non-empty SubClassName makes
                /// ManufactureInstance build the named type instead of this one; with either left
                /// unset the base class is created. Because they are static, the choice applies to
                /// every instance made afterwards, including elements made by
                /// UrlFilterProtocolCollection.
                /// </summary>
                public static System.Reflection.Assembly SubClassAssembly;
                public static string SubClassName;
                public static string AomStaticSchemaClassName = "AM.UrlFilterProtocol";
                /// <summary>
                /// These strings are the keys into m_attributes (Name and the two Boolean flags)
                /// and m_objects (the three collections), and the property names passed to the
                /// change events. The static schema lookups use the same names prefixed with
                /// AM.UrlFilterProtocol.
                /// </summary>
                public const string NameSchemaName= "Name";
 			public const string EnableIPAndPortBasedBlockingSchemaName= "EnableIPAndPortBasedBlocking";
 			public const string EnableConnectingDeviceBasedBlockingSchemaName= "EnableConnectingDeviceBasedBlocking";
        public const string BlockedUrlsSchemaName= "BlockedUrls";
			public const string IPsAndPortsToBlockSchemaName= "IPsAndPortsToBlock";
			public const string ConnectingDevicesToBlockSchemaName= "ConnectingDevicesToBlock";


			

                /// <summary>
                /// Protected so that outside code goes through ManufactureInstance, which also
                /// calls Reset before handing the object out.
                /// </summary>
                protected UrlFilterProtocol()
			: base()		
		{
		}



		public static new UrlFilterProtocol ManufactureInstance()
		{
                        UrlFilterProtocol obj = null;

                        // The subclass path needs an assembly and a non-empty name; an empty
                        // SubClassName counts as unset and falls through to the plain constructor.
                        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                        {
                                Type tt = SubClassAssembly.GetType(SubClassName);
                                // Invokes a method named ManufactureInstance on the subclass type
                                // with no target and no arguments. The as-cast turns a result that
                                // is not a UrlFilterProtocol into null, which then raises the
                                // exception below.
                                obj = tt.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilterProtocol;
                        }
                        else
                        {
                                obj = new UrlFilterProtocol();
                        }

                        if(obj == null)
                        {
                                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterProtocol");
                        }

                        // Reset runs on either path, so the returned object starts from its reset
                        // state before any property is assigned.
                        obj.Reset();
                        return (UrlFilterProtocol) obj;
                }

                
        
                        /// <summary>
                        /// Both overrides report this class's schema identity. AomSchemaDefinition
                        /// returns the shared AMSchema.Definition, whose Static.Attributes also
                        /// supply the defaults read by the property getters below.
                        /// </summary>
                        [Category("Aom Schema Definition")]
                        public override String AomSchemaClassName
                        {
                                get {return "AM.UrlFilterProtocol";}
                        }

                        [Category("Aom Schema Definition")]
                        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
                        {
                                get {return AMSchema.Definition;}
                        }


		#region "String Attribute 'Name'"

                /// <summary>
                /// Reads fall back in two steps: first the stored value in m_attributes converted
                /// with Convert.ToString, then the default declared in the static schema under
                /// AM.UrlFilterProtocol.Name. Only when both are missing does the getter throw, so
                /// a fresh object whose schema has a default reads that default without error.
                /// </summary>
                [AomXmlAttribute]
                public String Name
                {
                        get
                        {
                                object obj = null;
                                if(m_attributes.TryGetValue(NameSchemaName, out obj))
                                {
                                        return Convert.ToString(obj);
                                }
                                else
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.Name", out aomAttr))
	                                {
                                                return Convert.ToString(aomAttr.Default);
                                        }
                                        else
                                        {
                                                throw new System.ApplicationException("ERROR: The attribute \'AM.UrlFilterProtocol.Name\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                                        }
                                }
                        }

                        set 
                        {
	                        // obj becomes the old value reported in the event. It is the stored
	                        // value, or the schema default when nothing is stored yet, in which
	                        // case nullvalueset marks that the attribute had no value of its own.
	                        // If the schema has no entry either, obj stays null and nullvalueset
	                        // stays false.
	                        object obj = null;
                                bool nullvalueset = false;
                                
                                if( m_attributes.TryGetValue(NameSchemaName, out obj) == false)
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.Name", out aomAttr))
                                        {
                                                obj = Convert.ToString(aomAttr.Default);
                                                nullvalueset = true;
                                        }
                                }

                                PropertyArgs e = new PropertyArgs(this, NameSchemaName, true, (object)value, obj, nullvalueset);
	                        // OnChanging runs before the write, so an exception from a handler
	                        // leaves m_attributes unchanged and skips the transaction entirely.
	                        OnChanging(this, e);

                                // perform the operation 
                                m_attributes[NameSchemaName] = value;
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                // The dictionary has already been written when the transaction
                                // starts; OnChanged, OnPropertyChanged and Commit all run inside
                                // it, and Commit is reached only if both events return normally.
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(NameSchemaName); // Name=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        // A business rule violation raised during the events leads
                                        // to Undo, and any other exception leads to Rollback. With
                                        // no TransactionManager neither is called, and in every
                                        // case the exception is thrown on to the caller.
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
                        }

	
	
	} 
	#endregion
	
	
		#region "Boolean Attribute 'EnableIPAndPortBasedBlocking'"

                /// <summary>
                /// Same two-step read as Name, but the stored or default value is converted with
                /// Convert.ToBoolean.
                /// </summary>
                [AomXmlAttribute]
                public Boolean EnableIPAndPortBasedBlocking
                {
                        get
                        {
                                object obj = null;
                                if(m_attributes.TryGetValue(EnableIPAndPortBasedBlockingSchemaName, out obj))
                                {
                                        return Convert.ToBoolean(obj);
                                }
                                else
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking", out aomAttr))
	                                {
                                                return Convert.ToBoolean(aomAttr.Default);
                                        }
                                        else
                                        {
                                                throw new System.ApplicationException("ERROR: The attribute \'AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                                        }
                                }
                        }

                        set 
                        {
	                        // Captures the old value as the Name setter does, converting the
	                        // schema default to a Boolean. For example, with nothing stored and a
	                        // schema default of false, the event carries old value false and
	                        // nullvalueset true.
	                        object obj = null;
                                bool nullvalueset = false;
                                
                                if( m_attributes.TryGetValue(EnableIPAndPortBasedBlockingSchemaName, out obj) == false)
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking", out aomAttr))
                                        {
                                                obj = Convert.ToBoolean(aomAttr.Default);
                                                nullvalueset = true;
                                        }
                                }

                                PropertyArgs e = new PropertyArgs(this, EnableIPAndPortBasedBlockingSchemaName, true, (object)value, obj, nullvalueset);
	                        // A handler that throws here stops the write, as in the Name setter.
	                        OnChanging(this, e);

                                // perform the operation 
                                m_attributes[EnableIPAndPortBasedBlockingSchemaName] = value;
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                // Events and commit run inside the transaction after the
                                // dictionary write, with the same Undo or Rollback handling as
                                // Name.
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(EnableIPAndPortBasedBlockingSchemaName); // EnableIPAndPortBasedBlocking=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
                        }

	
	} 
	#endregion

		#region "Boolean Attribute 'EnableConnectingDeviceBasedBlocking'"

                /// <summary>
                /// Reads the stored flag, else the Boolean schema default, else throws, matching
                /// the other Boolean property.
                /// </summary>
                [AomXmlAttribute]
                public Boolean EnableConnectingDeviceBasedBlocking
                {
                        get
                        {
                                object obj = null;
                                if(m_attributes.TryGetValue(EnableConnectingDeviceBasedBlockingSchemaName, out obj))
                                {
                                        return Convert.ToBoolean(obj);
                                }
                                else
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking", out aomAttr))
	                                {
                                                return Convert.ToBoolean(aomAttr.Default);
                                        }
                                        else
                                        {
                                                throw new System.ApplicationException("ERROR: The attribute \'AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                                        }
                                }
                        }

                        set 
                        {
	                        // Old value capture follows the EnableIPAndPortBasedBlocking setter,
	                        // using this attribute's own schema key.
	                        object obj = null;
                                bool nullvalueset = false;
                                
                                if( m_attributes.TryGetValue(EnableConnectingDeviceBasedBlockingSchemaName, out obj) == false)
                                {
                                        AomAttribute aomAttr = null;
                                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterProtocol.EnableConnectingDeviceBasedBlocking", out aomAttr))
                                        {
                                                obj = Convert.ToBoolean(aomAttr.Default);
                                                nullvalueset = true;
                                        }
                                }

                                PropertyArgs e = new PropertyArgs(this, EnableConnectingDeviceBasedBlockingSchemaName, true, (object)value, obj, nullvalueset);
	                        // OnChanging precedes the write so a rejecting handler leaves the old
	                        // flag in place.
	                        OnChanging(this, e);

                                // perform the operation 
                                m_attributes[EnableConnectingDeviceBasedBlockingSchemaName] = value;
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(EnableConnectingDeviceBasedBlockingSchemaName); // EnableConnectingDeviceBasedBlocking=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        // Business rule violations are undone and other failures
                                        // rolled back before rethrowing, as in the other setters.
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
                        }

	
	} 
	#endregion
	
        #region "AomObject Property 'BlockedUrls'"


                /// <summary>
                /// The first read creates an empty collection through
                /// UrlFilterBlockedUrlCollection.ManufactureInstance, stores it in m_objects and
                /// subscribes to it. Later reads return that same instance, so callers can add
                /// entries without ever assigning the property. This lazy creation raises no
                /// OnChanging or OnChanged event.
                /// </summary>
                [AomXmlObject]
				[Browsable(false)]
                public UrlFilterBlockedUrlCollection BlockedUrls
                {
                        get
			{
				object obj = null;
				if(m_objects.TryGetValue(BlockedUrlsSchemaName, out obj))
				{
					return (UrlFilterBlockedUrlCollection) obj;
				}
				else
				{
					UrlFilterBlockedUrlCollection newobj = UrlFilterBlockedUrlCollection.ManufactureInstance();
					// A null factory result is kept out of m_objects but is still returned to the
					// caller.
					if(newobj != null)
					{
						m_objects[BlockedUrlsSchemaName] = newobj;
						SubscribeToChildObject(BlockedUrlsSchemaName, newobj);
					}
					return newobj;
				}
			}
			set 
			{
                                // An incoming collection already owned elsewhere is refused before
                                // any event fires. Null is allowed and clears the property.
                                if(value != null)
				{
					if(value.IsOwned)
					{
						throw (new AomObjectAlreadyOwnedException());
					}
				}

				object obj = null;
				bool nullvalueset = false;

				// The old value is read straight from m_objects, so unlike the getter this does
				// not create a collection when none exists.
				m_objects.TryGetValue(BlockedUrlsSchemaName, out obj);

				nullvalueset = IsObjectNull(BlockedUrlsSchemaName);

                                // Raise event OnChanging
                                PropertyArgs e = new PropertyArgs(this, BlockedUrlsSchemaName, true, (object)value, obj, nullvalueset);
	                        // OnChanging comes before unsubscribing, so a handler that throws
	                        // leaves the old child attached and stored.
	                        OnChanging(this, e);

				// unsubscribe from old object
				if(obj != null)
				{
					UnsubscribeFromChildObject(BlockedUrlsSchemaName);
				}
				
                                // perform the operation 
                                m_objects[BlockedUrlsSchemaName] = value;
                                // Assigning null first stores null and then removes the key. As a
                                // result, the next read of BlockedUrls takes the getter's lazy
                                // path and returns a new empty collection rather than null.
                                if(value == null)
                                {
					m_objects.Remove(BlockedUrlsSchemaName);
				}


				// subscribe to new object
				if(value != null)
				{
					// The new child is subscribed under BlockedUrlsSchemaName only after it has
					// been stored.
					SubscribeToChildObject(BlockedUrlsSchemaName, (AomObjectBase)value);
				} 
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                // From here on the flow matches the scalar setters: events inside
                                // a transaction, Undo for business rule violations, Rollback for
                                // other failures, then rethrow.
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(BlockedUrlsSchemaName); // BlockedUrls=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
			}
		} 
	#endregion
	
	
        #region "AomObject Property 'IPsAndPortsToBlock'"


                [AomXmlObject]
				[Browsable(false)]
                public UrlFilterIPAndPortToBlockCollection IPsAndPortsToBlock
                {
                        // Lazily creates, stores and subscribes an empty
                        // UrlFilterIPAndPortToBlockCollection on first read, without raising
                        // change events; later reads return the stored instance.
                        get
			{
				object obj = null;
				if(m_objects.TryGetValue(IPsAndPortsToBlockSchemaName, out obj))
				{
					return (UrlFilterIPAndPortToBlockCollection) obj;
				}
				else
				{
					UrlFilterIPAndPortToBlockCollection newobj = UrlFilterIPAndPortToBlockCollection.ManufactureInstance();
					if(newobj != null)
					{
						m_objects[IPsAndPortsToBlockSchemaName] = newobj;
						SubscribeToChildObject(IPsAndPortsToBlockSchemaName, newobj);
					}
					return newobj;
				}
			}
			set 
			{
                                // Owned collections are rejected before any state changes; null
                                // clears the property.
                                if(value != null)
				{
					if(value.IsOwned)
					{
						throw (new AomObjectAlreadyOwnedException());
					}
				}

				object obj = null;
				bool nullvalueset = false;

				// Reads the old collection without triggering lazy creation.
				m_objects.TryGetValue(IPsAndPortsToBlockSchemaName, out obj);

				nullvalueset = IsObjectNull(IPsAndPortsToBlockSchemaName);

                                // Raise event OnChanging
                                PropertyArgs e = new PropertyArgs(this, IPsAndPortsToBlockSchemaName, true, (object)value, obj, nullvalueset);
	                        OnChanging(this, e);

				// unsubscribe from old object
				if(obj != null)
				{
					// Unsubscribing follows OnChanging, so a vetoing handler keeps the old child
					// attached.
					UnsubscribeFromChildObject(IPsAndPortsToBlockSchemaName);
				}
				
                                // perform the operation 
                                m_objects[IPsAndPortsToBlockSchemaName] = value;
                                // After a null assignment the key is removed, so the getter will
                                // manufacture a fresh empty collection on the next read.
                                if(value == null)
                                {
					m_objects.Remove(IPsAndPortsToBlockSchemaName);
				}


				// subscribe to new object
				if(value != null)
				{
					SubscribeToChildObject(IPsAndPortsToBlockSchemaName, (AomObjectBase)value);
				} 
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                // Transaction handling matches the other setters.
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(IPsAndPortsToBlockSchemaName); // IPsAndPortsToBlock=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
			}
		} 
	#endregion
	
        #region "AomObject Property 'ConnectingDevicesToBlock'"


                [AomXmlObject]
				[Browsable(false)]
                public UrlFilterConnectingDeviceBlockCollection ConnectingDevicesToBlock
                {
                        // Lazy creation works as for BlockedUrls: the first read stores and
                        // subscribes a new empty UrlFilterConnectingDeviceBlockCollection, with no
                        // change events.
                        get
			{
				object obj = null;
				if(m_objects.TryGetValue(ConnectingDevicesToBlockSchemaName, out obj))
				{
					return (UrlFilterConnectingDeviceBlockCollection) obj;
				}
				else
				{
					UrlFilterConnectingDeviceBlockCollection newobj = UrlFilterConnectingDeviceBlockCollection.ManufactureInstance();
					if(newobj != null)
					{
						m_objects[ConnectingDevicesToBlockSchemaName] = newobj;
						SubscribeToChildObject(ConnectingDevicesToBlockSchemaName, newobj);
					}
					return newobj;
				}
			}
			set 
			{
                                // Already-owned collections are refused up front; null is accepted
                                // and clears the property.
                                if(value != null)
				{
					if(value.IsOwned)
					{
						throw (new AomObjectAlreadyOwnedException());
					}
				}

				object obj = null;
				bool nullvalueset = false;

				// The old value comes from m_objects only; the getter is not used here, so no
				// collection is created.
				m_objects.TryGetValue(ConnectingDevicesToBlockSchemaName, out obj);

				nullvalueset = IsObjectNull(ConnectingDevicesToBlockSchemaName);

                                // Raise event OnChanging
                                PropertyArgs e = new PropertyArgs(this, ConnectingDevicesToBlockSchemaName, true, (object)value, obj, nullvalueset);
	                        OnChanging(this, e);

				// unsubscribe from old object
				if(obj != null)
				{
					// The old child is detached only after OnChanging has accepted the change.
					UnsubscribeFromChildObject(ConnectingDevicesToBlockSchemaName);
				}
				
                                // perform the operation 
                                m_objects[ConnectingDevicesToBlockSchemaName] = value;
                                // A null assignment ends with no key present, so the next read
                                // yields a new empty collection.
                                if(value == null)
                                {
					m_objects.Remove(ConnectingDevicesToBlockSchemaName);
				}


				// subscribe to new object
				if(value != null)
				{
					SubscribeToChildObject(ConnectingDevicesToBlockSchemaName, (AomObjectBase)value);
				} 
        
                                // Raise event OnChanged. 
                                // The object has now been changed. Call the event to give any interested parties the chance to handle the event.
                                Manager txmgr = this.TransactionManager;
                                // Events run inside the transaction, with Undo on business rule
                                // violations and Rollback otherwise.
                                try
                                {
                                        if(txmgr != null)
                                        {
                                                txmgr.BeginTransaction();
                                        }
                                        e.Type = ValroTro.Aom.Events.Action.Modified;
                                        OnChanged(this, e);
                                        OnPropertyChanged(ConnectingDevicesToBlockSchemaName); // ConnectingDevicesToBlock=<value>
                                        if(txmgr != null)
                                        {
                                                txmgr.Commit();
                                        }
                                }
                                catch(Exception ex)
                                {
                                        if(ex is AomBusinessRuleViolationException)
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Undo();
                                                }
                                        }
                                        else
                                        {
                                                if(txmgr != null)
                                                {
                                                        txmgr.Rollback();
                                                }
                                        }
                                        throw ex;
                                }
				// ~Raise event OnChanged. 
			}
		} 
	#endregion
	
		
                /// <summary>
		/// Return an Xml representation of this object as a string.
                /// </summary>
		public override String ToString()
		{
			// Returns the inherited XML text rather than a type name, so string concatenation and
			// logging show the serialized form of the object.
			return base.Xml;
		}

        }
}
