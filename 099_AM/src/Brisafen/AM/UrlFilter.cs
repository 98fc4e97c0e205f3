/*
 * Holds one URL filter's settings as a schema-backed object. Three attribute values, two bool
 * flags and a redirect URL string, live in the inherited m_attributes map. Until they are
 * assigned, reads fall back to defaults from AMSchema.Definition.Static. A Protocols collection
 * lives in m_objects and is created on first read. Every setter runs the same sequence: build
 * PropertyArgs with the old value, raise OnChanging, store the new value, then raise OnChanged and
 * OnPropertyChanged inside a TransactionManager transaction when one exists, undoing or rolling
 * back on failure. Instances come from ManufactureInstance, which can hand creation to a subclass
 * and calls Reset on whatever it returns.
 */
using System;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Brisafen.AM
{
//////////////////////////////////////////////////////////////////////////////
	
	/// <summary>
	///   Class class definition for 'AM.UrlFilter'
    /// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilter")]
	public class UrlFilter : AomObject
	{
        #region Aom Properties and Methods

        /// <summary>
        /// Set this together with SubClassName to make ManufactureInstance build a subclass instead
        /// of UrlFilter. Both fields are static, so the choice applies to every later call, not to
        /// one instance.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;
        /// <summary>
        /// Carries the same schema class name that AomSchemaClassName returns, but it can be read
        /// without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.UrlFilter";

        /// <summary>
        /// These short names key the per-instance m_attributes and m_objects maps and are reported
        /// as the property name in PropertyArgs. Static schema lookups use the longer form prefixed
        /// with 'AM.UrlFilter.' instead.
        /// </summary>
        public const string EnabledSchemaName = "Enabled";
        public const string RedirectToCustomUrlSchemaName = "RedirectToCustomUrl";
        public const string CustomRedirectionUrlSchemaName = "CustomRedirectionUrl";
        public const string ProtocolsSchemaName = "Protocols";

        /// <summary>
        /// Constructor
        /// </summary>
        protected UrlFilter () : base()
        {
        }
 
        /// <summary>
        /// Builds a ready instance. If a subclass assembly and a non-empty subclass name are both
        /// set, the named type's static ManufactureInstance is called by reflection with no
        /// arguments. Otherwise the protected constructor is used. The 'as' cast turns any result
        /// that is not a UrlFilter into null, and a null result raises AomApplicationException
        /// below.
        /// </summary>
        public static UrlFilter ManufactureInstance ()
        {
            UrlFilter instance = null;
            if (UrlFilter.SubClassAssembly != null && UrlFilter.SubClassName != null && UrlFilter.SubClassName.Length > 0)
            {
                Type type = UrlFilter.SubClassAssembly.GetType(UrlFilter.SubClassName);
                instance = type.InvokeMember("ManufactureInstance",
				                             BindingFlags.InvokeMethod,
                                             null,
                                             null,
                                             null) as UrlFilter;
                if (instance == null)
                {
                    // To allow debugging - however ideally you shouldn't get here as the method should not be defined in
                    // the subclass - i.e. you can delete the definition of the method in the subclass and and above line 
                    // should still work.
                }
            }
            else
            {
                instance = new UrlFilter();
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilter");
            }
            
            // Reset runs on every returned instance, whichever path built it, so callers get the
            // state Reset sets up rather than the bare constructor's.
            instance.Reset();

            return instance;
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string  AomSchemaClassName
        {
            get { return ("AM.UrlFilter"); }
        }
 
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Points at the shared AM schema definition, whose Static part supplies the attribute
            // defaults read below.
            get { return (AMSchema.Definition); }
        } 
 
        #endregion

        #region Attributes

        #region Attribute Enabled

        [AomXmlAttribute()]
        public bool Enabled
        {
            // Returns the stored value first. If the attribute was never stored, it returns the
            // static schema default without writing it back, so reading never adds an entry to
            // m_attributes. A schema with no such entry raises ApplicationException.
            get
            {
                object returnobject = null;
                if (m_attributes.TryGetValue(UrlFilter.EnabledSchemaName, out returnobject))
                {
					//The attribute value is in the generic attribute map
                    return (System.Convert.ToBoolean(returnobject));
                }

                // The attribute value has not been modified so we can return the default value
                AomAttribute attribute = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.Enabled", out attribute))
                {
                    // Convert.ToBoolean accepts the default whether it is held as a bool or as
                    // text such as "true" or "False"; any other text throws FormatException.
                    return (System.Convert.ToBoolean(attribute.Default));
                }

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.Enabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            } 
            // The order is deliberate. The old value, and whether it was the schema default, are
            // captured first so PropertyArgs can report both. OnChanging runs before anything is
            // stored, so a handler that throws leaves the attribute unchanged. The new value is
            // stored before OnChanged, so change handlers see the new state.
            set
            {
                object currentvalue = null;
                bool isdefault = false;

                // The attribute hasn't yet been modified check for the default value
                if (!m_attributes.TryGetValue(UrlFilter.EnabledSchemaName, out currentvalue))
                {
                    AomAttribute attribute = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.Enabled", out attribute))
                    {
                        currentvalue = System.Convert.ToBoolean(attribute.Default);
                        // isdefault is true only when nothing had been stored and the schema
                        // supplied a default. If the schema lacks the entry, the old value is
                        // reported as null with isdefault false.
                        isdefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs (this, UrlFilter.EnabledSchemaName, true, value, currentvalue, isdefault);
                OnChanging (this, args);
 
				// Set the current value of the attribute
                m_attributes[UrlFilter.EnabledSchemaName] = value;

                Manager manager = TransactionManager;

                // When a transaction manager exists, the change notifications run inside one
                // transaction that commits only if every handler returns normally. Without a
                // manager, a throwing handler still propagates to the caller, but the value stored
                // above stays in place.
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged (this, args);
                    OnPropertyChanged("Enabled");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business rule violation is reverted with Undo and any other failure with
                    // Rollback. In both cases the original exception is rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw (e);
                }
            }
        }

        #endregion
 
        #region Attribute RedirectToCustomUrl

        [AomXmlAttribute()]
        public bool RedirectToCustomUrl
        {
            // Uses the same lookup order as Enabled: stored value, then static schema default,
            // then ApplicationException.
            get
            {
                object returnobject = null;
                if (m_attributes.TryGetValue(UrlFilter.RedirectToCustomUrlSchemaName, out returnobject))
                {
					//The attribute value is in the generic attribute map
                    return (System.Convert.ToBoolean(returnobject));
                }

                // The attribute value has not been modified so we can return the default value
                AomAttribute attribute = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.RedirectToCustomUrl", out attribute))
                {
                    return (System.Convert.ToBoolean(attribute.Default));
                }

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.RedirectToCustomUrl' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            } 
            // Runs the same capture, notify, store and transaction sequence as the Enabled setter,
            // reported under the RedirectToCustomUrl name.
            set
            {
                object currentvalue = null;
                bool isdefault = false;

                // The attribute hasn't yet been modified check for the default value
                if (!m_attributes.TryGetValue(UrlFilter.RedirectToCustomUrlSchemaName, out currentvalue))
                {
                    AomAttribute attribute = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.RedirectToCustomUrl", out attribute))
                    {
                        currentvalue = System.Convert.ToBoolean(attribute.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs (this, UrlFilter.RedirectToCustomUrlSchemaName, true, value, currentvalue, isdefault);
                OnChanging (this, args);
 
				// Set the current value of the attribute
                m_attributes[UrlFilter.RedirectToCustomUrlSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged (this, args);
                    OnPropertyChanged("RedirectToCustomUrl");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw (e);
                }
            }
        }

        #endregion
 
        #region Attribute CustomRedirectionUrl

        [AomXmlAttribute()]
        public string CustomRedirectionUrl
        {
            // Convert.ToString turns a stored null into an empty string, so this getter returns ""
            // rather than null once null has been assigned.
            get
            {
                object returnobject = null;
                if (m_attributes.TryGetValue(UrlFilter.CustomRedirectionUrlSchemaName, out returnobject))
                {
					//The attribute value is in the generic attribute map
                    return (System.Convert.ToString(returnobject));
                }

                // The attribute value has not been modified so we can return the default value
                AomAttribute attribute = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.CustomRedirectionUrl", out attribute))
                {
                    return (System.Convert.ToString(attribute.Default));
                }

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.CustomRedirectionUrl' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            } 
            // Assigning null stores null in m_attributes rather than removing the entry. Later
            // reads therefore give "" and no longer fall back to the schema default.
            set
            {
                object currentvalue = null;
                bool isdefault = false;

                // The attribute hasn't yet been modified check for the default value
                if (!m_attributes.TryGetValue(UrlFilter.CustomRedirectionUrlSchemaName, out currentvalue))
                {
                    AomAttribute attribute = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.CustomRedirectionUrl", out attribute))
                    {
                        currentvalue = System.Convert.ToString(attribute.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs (this, UrlFilter.CustomRedirectionUrlSchemaName, true, value, currentvalue, isdefault);
                OnChanging (this, args);
 
				// Set the current value of the attribute
                m_attributes[UrlFilter.CustomRedirectionUrlSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged (this, args);
                    OnPropertyChanged("CustomRedirectionUrl");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw (e);
                }
            }
        }

        #endregion
 
        #endregion

        #region Objects

        #region Object Protocols

        /// <summary>
        /// Navigation property for :Protocols [Schema Type: AM.UrlFilter.Protocols - a AM.UrlFilterProtocolCollection (UrlFilterProtocolCollection)]
        /// <para> 
        /// <br/>Navigation: 0:*
        /// <br/>Composition: Yes
        /// <br/>Hierachical: Yes
        /// </para>
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public UrlFilterProtocolCollection Protocols
        {
            // Creates the collection on first read and keeps it, so repeated reads return the same
            // instance and changes made through it stay on this object. The new collection is
            // registered with SubscribeToChildObject only after it has been stored.
            get
            {
                object returnobject = null;
                if (m_objects.TryGetValue(UrlFilter.ProtocolsSchemaName, out returnobject))
                {
                    return ((UrlFilterProtocolCollection)returnobject);
                }

                UrlFilterProtocolCollection retobject = UrlFilterProtocolCollection.ManufactureInstance();
				// Only store navigation pointer if we have a valid navigation
				if (retobject != null)
				{
					m_objects[UrlFilter.ProtocolsSchemaName] = retobject;
					this.SubscribeToChildObject (UrlFilter.ProtocolsSchemaName, retobject);
				} 

                return (retobject);
            }
            // A collection whose IsOwned is true is rejected with AomObjectAlreadyOwnedException
            // before any event is raised or any state changes.
            set 
            {
                if ((value != null) && (value.IsOwned))
                {
                    throw (new AomObjectAlreadyOwnedException());
                }

                object currentvalue = null;
                bool isdefault = false;
				
                m_objects.TryGetValue(UrlFilter.ProtocolsSchemaName, out currentvalue);
                // For this object member, isdefault comes from IsObjectNull rather than from a
                // schema default lookup.
                isdefault = IsObjectNull(UrlFilter.ProtocolsSchemaName);

                PropertyArgs args = new PropertyArgs(this, UrlFilter.ProtocolsSchemaName, true, value, currentvalue, isdefault);
                OnChanging(this, args);

				// Unsubscribes the old child before its slot is overwritten. This is skipped when
				// no collection had been created or assigned yet.
				if (currentvalue != null)
				{
                	this.UnsubscribeFromChildObject(UrlFilter.ProtocolsSchemaName);
				}

                m_objects[UrlFilter.ProtocolsSchemaName] = value;
				// Assigning null removes the entry, so the next read of Protocols creates and
				// subscribes a fresh collection instead of returning null.
				if (value == null)
				{
					m_objects.Remove(UrlFilter.ProtocolsSchemaName);
				}

				if (value != null)
				{
                	this.SubscribeToChildObject(UrlFilter.ProtocolsSchemaName, value);
				}

				Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged(this, args);
                    OnPropertyChanged("Protocols");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw (e);
                }
            }
        }

        #endregion

        #endregion

        #region Overridden Base Methods

        public override string ToString()
        {
            // Returns the Xml property, so printing or concatenating a UrlFilter yields its
            // serialized form rather than the type name.
            return (this.Xml);
        }

        #endregion

        #region Links

		#endregion
	}
 
//////////////////////////////////////////////////////////////////////////////
}
