/*
 * Defines a configuration object with two flags and a redirect address string, plus a child
 * collection of protocols. The scalar values live in the inherited m_attributes dictionary and the
 * child in m_objects, both keyed by the bare schema name. When a value was never set, the getters
 * fall back to defaults from the static AM schema, under keys that prefix the class name, such as
 * "AM.UrlFilter.Enabled". Each setter follows the same order: capture the old value, raise
 * OnChanging, store the new value, then raise OnChanged and OnPropertyChanged inside a transaction
 * when a TransactionManager is present. Instances are built through ManufactureInstance, since the
 * constructor is protected.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Bravitor.AM
{
    /// <summary>
    /// AM.UrlFilter
    /// </summary>
    /// <ref-aom-file-last-modified-date>Wed May 04 16:33:08 BST 2011</ref-aom-file-last-modified-date>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilter")]
    public class UrlFilter : AomObject
    {
        /// <summary>
        /// When both this and SubClassName are set, ManufactureInstance builds the named type from
        /// this assembly instead of UrlFilter itself; the fields are static, so the choice applies
        /// to every instance created afterwards.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// An empty string counts as unset, the same as null.
        /// </summary>
        public static System.String SubClassName;
        // constructors
            
        protected  UrlFilter()
        {
        }
                
        /// <summary>
        /// With a subclass configured, it calls that type's own static ManufactureInstance through
        /// reflection with no arguments; otherwise it uses the protected constructor. Either way
        /// the result goes through Reset before it is returned.
        /// </summary>
        public static UrlFilter ManufactureInstance()
        {    
            UrlFilter retval = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // instantiate an application specific subclass
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // The 'as' cast yields null when the subclass method returns something that is not
                // a UrlFilter, and the check below turns that null into an
                // AomApplicationException.
                retval = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilter;
            }
            else
            {
                // instantiate the code generated AomObject subclass
                retval = new UrlFilter();
            }
            if (retval == null) throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilter");
            // Reset runs on both paths, so callers always receive an instance that has been
            // through it.
            retval.Reset();
            return retval;
        }
                    
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // Must match the FullyQualifiedName in the AomXmlClass attribute and
                // AomStaticSchemaClassName; the static schema keys used below begin with the same
                // text.
                return "AM.UrlFilter";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                // Every class in this document returns the same AMSchema.Definition, and its
                // Static attribute table supplies the defaults the getters fall back to.
                return AMSchema.Definition;
            }
        }  
      
        #region Aom Class Properties

        // attributes
            
            
        public const System.String EnabledSchemaName = "Enabled";
        [AomXmlAttribute()]
        public System.Boolean Enabled
        {
            // A stored value wins; otherwise the schema default for "AM.UrlFilter.Enabled" is
            // returned, so an unset flag reads as that default without being written into
            // m_attributes. Convert.ToBoolean also accepts a stored string such as "true".
            get 
            {     
                object _tmpval;
                if (m_attributes.TryGetValue(EnabledSchemaName, out _tmpval))
                {
                    return System.Convert.ToBoolean(_tmpval);
                }
                else
                {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.Enabled" , out att))
                    {
                        return System.Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        // Reached only when the attribute is neither stored nor present in the
                        // static schema.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UrlFilter.Enabled' is not defined in the static schema " +
                            "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // The previous value, or the schema default marked by _mdefault, is captured before
            // OnChanging so that listeners get both the old and the new value. If OnChanging
            // throws, nothing has been stored yet.
            set 
            {
                 object _oldval;
                 bool _mdefault = false;
                 // When neither the dictionary nor the schema has the attribute, _oldval stays
                 // null and _mdefault stays false.
                 if (!m_attributes.TryGetValue(EnabledSchemaName, out _oldval))
                 {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.Enabled" , out att))
                    {
                        _oldval = System.Convert.ToBoolean(att.Default);
                        _mdefault = true;
                    }
                 }
                 PropertyArgs args = new PropertyArgs(this, EnabledSchemaName, true, value, _oldval, _mdefault);                    
                 OnChanging(this, args);                    
                 // The value is stored before the transaction starts, so the transaction only
                 // wraps the change notifications.
                 m_attributes[EnabledSchemaName] = value;                 
                 ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                 try
                 {
                    // With no TransactionManager the notifications still run, but there is no
                    // commit, undo or rollback.
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.CHANGE;
                    OnChanged(this, args);
                    OnPropertyChanged(EnabledSchemaName);                           
                    if (tm != null) tm.Commit();
                 }
                 catch (System.Exception e)
                 {
                    // A business-rule violation raised during the notifications triggers Undo, and
                    // any other exception triggers Rollback. In both cases the exception is
                    // rethrown to the caller, and this setter does not restore the old value
                    // itself.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    { 
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                         if (tm != null) tm.Rollback();
                    }
                    throw e;
                 }
            }
        }

        public const System.String RedirectToCustomUrlSchemaName = "RedirectToCustomUrl";
        [AomXmlAttribute()]
        public System.Boolean RedirectToCustomUrl
        {
            // Read independently of Enabled; nothing in this class ties the two flags together or
            // checks CustomRedirectionUrl against them.
            get 
            {     
                object _tmpval;
                if (m_attributes.TryGetValue(RedirectToCustomUrlSchemaName, out _tmpval))
                {
                    return System.Convert.ToBoolean(_tmpval);
                }
                else
                {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.RedirectToCustomUrl" , out att))
                    {
                        return System.Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UrlFilter.RedirectToCustomUrl' is not defined in the static schema " +
                            "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Mirrors the Enabled setter step for step. The schema key string and the constant
            // passed to PropertyArgs must name the same attribute.
            set 
            {
                 object _oldval;
                 bool _mdefault = false;
                 if (!m_attributes.TryGetValue(RedirectToCustomUrlSchemaName, out _oldval))
                 {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.RedirectToCustomUrl" , out att))
                    {
                        _oldval = System.Convert.ToBoolean(att.Default);
                        _mdefault = true;
                    }
                 }
                 PropertyArgs args = new PropertyArgs(this, RedirectToCustomUrlSchemaName, true, value, _oldval, _mdefault);                    
                 OnChanging(this, args);                    
                 m_attributes[RedirectToCustomUrlSchemaName] = value;                 
                 ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                 try
                 {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.CHANGE;
                    OnChanged(this, args);
                    OnPropertyChanged(RedirectToCustomUrlSchemaName);                           
                    if (tm != null) tm.Commit();
                 }
                 catch (System.Exception e)
                 {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    { 
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                         if (tm != null) tm.Rollback();
                    }
                    throw e;
                 }
            }
        }

        public const System.String CustomRedirectionUrlSchemaName = "CustomRedirectionUrl";
        [AomXmlAttribute()]
        public System.String CustomRedirectionUrl
        {
            // Convert.ToString turns a null stored value or default into an empty string, so this
            // getter returns "" rather than null after the property is set to null.
            get 
            {     
                object _tmpval;
                if (m_attributes.TryGetValue(CustomRedirectionUrlSchemaName, out _tmpval))
                {
                    return System.Convert.ToString(_tmpval);
                }
                else
                {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.CustomRedirectionUrl" , out att))
                    {
                        return System.Convert.ToString(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UrlFilter.CustomRedirectionUrl' is not defined in the static schema " +
                            "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set 
            {
                 object _oldval;
                 bool _mdefault = false;
                 if (!m_attributes.TryGetValue(CustomRedirectionUrlSchemaName, out _oldval))
                 {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.CustomRedirectionUrl" , out att))
                    {
                        // The default is converted the same way as in the getter, so the old value
                        // in PropertyArgs has the type that readers of the property see.
                        _oldval = System.Convert.ToString(att.Default);
                        _mdefault = true;
                    }
                 }
                 PropertyArgs args = new PropertyArgs(this, CustomRedirectionUrlSchemaName, true, value, _oldval, _mdefault);                    
                 OnChanging(this, args);                    
                 // No format check is made here; any string, including null, is stored as given.
                 m_attributes[CustomRedirectionUrlSchemaName] = value;                 
                 ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                 try
                 {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.CHANGE;
                    OnChanged(this, args);
                    OnPropertyChanged(CustomRedirectionUrlSchemaName);                           
                    if (tm != null) tm.Commit();
                 }
                 catch (System.Exception e)
                 {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    { 
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                         if (tm != null) tm.Rollback();
                    }
                    throw e;
                 }
            }
        }

        // objects
            
        public const System.String ProtocolsSchemaName = "Protocols";
        /// <summary>
        /// Static copy of the schema class name, usable without an instance.
        /// </summary>
        public static System.String AomStaticSchemaClassName = "AM.UrlFilter";

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification = "The getter and setter here are used during full configuration serialization, however this check incorrectly determines that they are not being used.")]
        [AomXmlObject()]
        [BrowsableAttribute(false)]
        public UrlFilterProtocolCollection  Protocols
        {
            // Creates the collection lazily on first read, caches it under ProtocolsSchemaName and
            // registers it through SubscribeToChildObject. Later reads return that same instance.
            get
            {
                object _tmp;
                if (m_objects.TryGetValue(ProtocolsSchemaName, out _tmp))
                {
                    return (UrlFilterProtocolCollection)_tmp;
                }
                else 
                {
                    UrlFilterProtocolCollection retval = UrlFilterProtocolCollection.ManufactureInstance(); 
                    // The null check keeps a null factory result from being cached or subscribed,
                    // although the null is still returned.
                    if (retval != null)
                    {
                        m_objects[ProtocolsSchemaName] = retval;
                        this.SubscribeToChildObject(ProtocolsSchemaName, retval);
                    }
                    return retval;
                }
            }
            set
            {            
                  // A collection already owned by another parent is refused before any state
                  // changes. Null is allowed and clears the child.
                  if (value != null && ((AomObjectBase) value).IsOwned) throw new AomObjectAlreadyOwnedException();
                  object _mI; // don't use ContainsKey!!
                  bool _mNull = false;
                  m_objects.TryGetValue(ProtocolsSchemaName, out _mI);                       
                  // IsObjectNull is read before the change, so PropertyArgs carries whether the
                  // slot was empty beforehand.
                  _mNull = IsObjectNull(ProtocolsSchemaName);
                  PropertyArgs args = new PropertyArgs(this, ProtocolsSchemaName, true, value, _mI, _mNull);                    
                  OnChanging(this, args);                  
                  // The previous child is unsubscribed before it is replaced, so the old
                  // collection stays registered with this object no longer.
                  if (_mI != null) this.UnsubscribeFromChildObject(ProtocolsSchemaName);                                                          
                  m_objects[ProtocolsSchemaName] = value;
                  // Assigning null removes the entry altogether, so the next read of Protocols
                  // manufactures and subscribes a fresh collection instead of returning null.
                  if (value == null)
                  {
                     m_objects.Remove(ProtocolsSchemaName);
                  }                                    
                  if (value != null)
                  {
                     this.SubscribeToChildObject(ProtocolsSchemaName, value);
                  }
                  
                  // Same transaction and error handling as the attribute setters: Undo for
                  // business-rule violations, Rollback otherwise, then rethrow.
                  ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                  try
                  {
                      if (tm != null) tm.BeginTransaction();
                      args.Type = ValroTro.Aom.Events.Action.CHANGE;
                      OnChanged(this, args);
                      OnPropertyChanged(ProtocolsSchemaName);             
                      if (tm != null) tm.Commit();
                  }
                  catch (Exception e)
                  {
                        if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                        {   
                            if (tm != null) tm.Undo();
                        }
                        else
                        {
                            if (tm != null) tm.Rollback();
                        }
                        throw e;
                  }                  
            }
        } 
   
        #endregion Aom Class Properties

        // toString
        public override string ToString()
        {
            // Printing an instance gives the inherited Xml text rather than the type name.
            return Xml;
        }
    } // auto generated code, do not change
}
