/*
 * Stores the connection settings for a reporting server (host name, plain and secure TCP ports,
 * whether to connect securely, and whether to ignore certificate errors) as entries in the
 * inherited m_attributes dictionary, keyed by the *SchemaName constants. Each getter returns the
 * stored value if one was set, otherwise the default recorded for that attribute in
 * AMSchema.Definition.Static. Each setter raises OnChanging and stores the value. Then, inside an
 * optional transaction, it raises OnChanged and OnPropertyChanged and commits, undoing or rolling
 * back and rethrowing on failure. Instances come from ManufactureInstance, which can hand back a
 * configured subclass and calls Reset on the result before returning it.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using System.ServiceProcess;
using Eltator;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Reflection;
using System.IO.Compression;
using System.Web;
using AM;


namespace Eltator.AM
{
    /// <summary>
    /// Serialized under the XML class name AM.PDMReportingServer, the same string
    /// AomSchemaClassName returns and the prefix of every static schema key used by the properties
    /// below.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.PDMReportingServer")]
    public class PDMReportingServer : AomObject
    {
        /// <summary>
        /// When set together with a non-empty SubClassName, ManufactureInstance builds that type
        /// from this assembly instead of this class; being static, the choice applies to every
        /// later call in the process.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Full type name looked up in SubClassAssembly; null or empty means no substitution takes
        /// place.
        /// </summary>
        public static String SubClassName;
        /// <summary>
        /// Protected so that outside code goes through ManufactureInstance, which also calls Reset
        /// before returning the instance.
        /// </summary>
        protected PDMReportingServer()
            : base()
        {
            
        }
        /// <summary>
        /// Returns either the result of the configured subclass's own static ManufactureInstance,
        /// invoked by reflection with no arguments, or a new PDMReportingServer. The subclass
        /// method must return something assignable to PDMReportingServer; anything else becomes
        /// null through the as cast and ends in the exception below.
        /// </summary>
        public static PDMReportingServer ManufactureInstance()
        {
            PDMReportingServer objectInstance = null;
            // Both static fields must be set and the name non-empty; otherwise this class itself
            // is instantiated.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // We need to manufacture a subclass of what we really are, perhaps because we want code reuse
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);

                // Invoke the same construction factory method we are currently in, in the subclass
                objectInstance = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMReportingServer;

                // Check the return type is right
                if (null == objectInstance)
                {
                }
            }
            else
            {
                // Create an instance of this top level class
                objectInstance = new PDMReportingServer();
            }
            
            // Check we have a valid class
            if (null == objectInstance)
            {
                // Reached only when the reflected call returned null or an object that is not a
                // PDMReportingServer.
                throw new AomApplicationException("ERROR: Failed to create an instance of class PDMReportingServer");
            }

            // Reset it for first use
            objectInstance.Reset();

            // Return it
            return (objectInstance);
        }
        #pragma warning restore 1591

        #region Schema details
        /// <summary>The static AOM Schema class that this object instance was automatically generated from</summary>
        public static string AomStaticSchemaClassName = "AM.PDMReportingServer";

        /// <summary>Returns the AomSchemaClassName for this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // Matches AomStaticSchemaClassName and the XML class name; the attribute lookups
                // below use literal keys built from this same prefix plus the field name.
                return "AM.PDMReportingServer";
            }
        }

        /// <summary>Returns the AomSchemaDefinition of this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                // Every instance reports the one shared AMSchema.Definition; its Static.Attributes
                // table supplies the defaults read by the properties below.
                return AMSchema.Definition;
            }
        }

        #pragma warning disable 1591
        #endregion Schema details

        #region Attribute modifiers
        #region ReportingServerName
        /// <summary>
        /// The name or IP address of the Reporting Server
        /// Field=ReportingServerName
        /// </summary>
        public const String ReportingServerNameSchemaName = "ReportingServerName";
        /// <summary>
        /// Read order is an explicitly stored value in m_attributes, then the static schema
        /// default, then an exception. Once a value has been stored, even one equal to the default,
        /// later reads no longer consult the schema default.
        /// </summary>
        [AomXmlAttribute]
        public String ReportingServerName
        {
            get
            {
                object schemaValue;
                // A key absent from m_attributes means nothing has been set through this property,
                // so the schema default applies.
                if (m_attributes.TryGetValue(ReportingServerNameSchemaName, out schemaValue))
                {
                    // Convert.ToString turns a stored null into an empty string, so this getter
                    // returns an empty string rather than null after null was assigned.
                    return Convert.ToString(schemaValue);    
                }
                AomAttribute attribute;
                // The fallback key is the class name plus the field name; if the static schema
                // lacks it, the next line throws.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attribute))
                {
                    return Convert.ToString(attribute.Default);
                }
                // Only reached when the schema has no entry for this attribute at all, not when
                // its default is empty.
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // Step order matters here. OnChanging runs before anything is stored, so a handler
            // that throws leaves the old value in place and starts no transaction. The new value
            // is then stored before the transaction begins.
            set
            {
                object oldValue;
                bool wasDefault = false;
                // oldValue and wasDefault describe what a reader would have seen: the stored
                // value, or else the schema default with wasDefault true. If neither exists,
                // oldValue stays null and wasDefault stays false.
                if (m_attributes.TryGetValue(ReportingServerNameSchemaName, out oldValue) == false)
                {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attribute))
                    {
                        oldValue = Convert.ToString(attribute.Default);
                        wasDefault = true;
                    }
                }
                // The same args object is passed to OnChanging and then, with its Type set to
                // Modified, to OnChanged.
                PropertyArgs args = new PropertyArgs(this, ReportingServerNameSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Apply the new value internally
                m_attributes[ReportingServerNameSchemaName] = value;

                // Inform any transaction managers
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                // The new value is already in m_attributes, and nothing in this method removes it
                // when a later step throws. Any reversal is left to the transaction manager; with
                // no manager, the new value stays stored.
                try
                {
                    if (manager != null)
                    {
                        // With a null TransactionManager the events still fire, but no transaction
                        // is begun, committed, undone or rolled back.
                        manager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(ReportingServerNameSchemaName);
                    
                    if (manager != null)
                    {
                        // Commit happens only after both notifications have returned without
                        // throwing.
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // If this wasn't a rule violation dont perform an undo
                    if (e is AomBusinessRuleViolationException)
                    {
                        // An AomBusinessRuleViolationException raised in the try block is answered
                        // with Undo, and every other exception type with Rollback. Either way the
                        // exception is rethrown to the caller.
                        if (manager != null)
                        {
                            manager.Undo();
                        }                        
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    
                    // Rethrow the exception
                    throw e;
                }
            }
        }

        #endregion ReportingServerName

        #region ReportingServerHttpPort
        /// <summary>
        /// The TCP port that the reporting server listens on by default
        /// Field=ReportingServerHttpPort
        /// </summary>
        public const String ReportingServerHttpPortSchemaName = "ReportingServerHttpPort";
        /// <summary>
        /// Same read path as ReportingServerName, but values go through Convert.ToUInt16. A stored
        /// value outside 0 to 65535 raises OverflowException, and a stored null reads as 0.
        /// </summary>
        [AomXmlAttribute]
        public UInt16 ReportingServerHttpPort
        {
            get
            {
                object schemaValue;
                if (m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out schemaValue))
                {
                    return Convert.ToUInt16(schemaValue);    
                }
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attribute))
                {
                    // The schema default is converted the same way, so a default held as text or
                    // another numeric type still yields a UInt16.
                    return Convert.ToUInt16(attribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerHttpPort' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                if (value < 0)
                {
                    AomMinValueOutOfRangeException except = new AomMinValueOutOfRangeException(this, ReportingServerHttpPortSchemaName, value);
                    throw except;
                }
                object oldValue;
                bool wasDefault = false;
                if (m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out oldValue) == false)
                {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attribute))
                    {
                        // The default is converted before being reported as oldValue, so listeners
                        // see the same UInt16 the getter would have returned.
                        oldValue = Convert.ToUInt16(attribute.Default);
                        wasDefault = true;
                    }
                }
                // value is boxed as a UInt16 and stored that way below, so a later get converts a
                // UInt16 back to itself.
                PropertyArgs args = new PropertyArgs(this, ReportingServerHttpPortSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Apply the new value internally
                m_attributes[ReportingServerHttpPortSchemaName] = value;

                // Inform any transaction managers
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    // Transaction handling matches ReportingServerName: begin, notify, commit, and
                    // on error call Undo for business rule violations or Rollback otherwise, then
                    // rethrow.
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(ReportingServerHttpPortSchemaName);
                    
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // If this wasn't a rule violation dont perform an undo
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }                        
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    
                    // Rethrow the exception
                    throw e;
                }
            }
        }

        #endregion ReportingServerHttpPort

        #region ReportingServerSecureHttpPort
        /// <summary>
        /// The The TCP port that the reporting server listens on by securely
        /// Field=ReportingServerSecureHttpPort
        /// </summary>
        public const String ReportingServerSecureHttpPortSchemaName = "ReportingServerSecureHttpPort";
        /// <summary>
        /// Stored independently of ReportingServerHttpPort and ReportingServerSecureConnection; no
        /// code here checks that the two ports differ or ties this port to the secure flag.
        /// </summary>
        [AomXmlAttribute]
        public UInt16 ReportingServerSecureHttpPort
        {
            get
            {
                object schemaValue;
                if (m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out schemaValue))
                {
                    return Convert.ToUInt16(schemaValue);    
                }
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attribute))
                {
                    return Convert.ToUInt16(attribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureHttpPort' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                if (value < 0)
                {
                    AomMinValueOutOfRangeException except = new AomMinValueOutOfRangeException(this, ReportingServerSecureHttpPortSchemaName, value);
                    throw except;
                }
                object oldValue;
                bool wasDefault = false;
                // Example: if the schema default is 8443 and nothing has been set, setting 9443
                // reports oldValue 8443 with wasDefault true. Setting it to 9443 again then
                // reports oldValue 9443 with wasDefault false.
                if (m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out oldValue) == false)
                {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attribute))
                    {
                        oldValue = Convert.ToUInt16(attribute.Default);
                        wasDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, ReportingServerSecureHttpPortSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Apply the new value internally
                m_attributes[ReportingServerSecureHttpPortSchemaName] = value;

                // Inform any transaction managers
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(ReportingServerSecureHttpPortSchemaName);
                    
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // If this wasn't a rule violation dont perform an undo
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }                        
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    
                    // Rethrow the exception
                    throw e;
                }
            }
        }

        #endregion ReportingServerSecureHttpPort

        #region ReportingServerSecureConnection
        /// <summary>
        /// Whether or not the endpoint address should be set to HTTPS for secure connections
        /// Field=ReportingServerSecureConnection
        /// </summary>
        public const String ReportingServerSecureConnectionSchemaName = "ReportingServerSecureConnection";
        /// <summary>
        /// Read with Convert.ToBoolean. A stored bool is returned as is, a stored string must be
        /// "True" or "False" in any letter case, and a stored null reads as false.
        /// </summary>
        [AomXmlAttribute]
        public Boolean ReportingServerSecureConnection
        {
            get
            {
                object schemaValue;
                if (m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out schemaValue))
                {
                    return Convert.ToBoolean(schemaValue);    
                }
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attribute))
                {
                    // The schema default goes through the same conversion, so a default kept as
                    // text such as "true" still yields a bool.
                    return Convert.ToBoolean(attribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureConnection' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool wasDefault = false;
                if (m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out oldValue) == false)
                {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attribute))
                    {
                        oldValue = Convert.ToBoolean(attribute.Default);
                        wasDefault = true;
                    }
                }
                // As with the other attributes, oldValue may be the schema default rather than
                // anything ever stored; wasDefault tells the two cases apart.
                PropertyArgs args = new PropertyArgs(this, ReportingServerSecureConnectionSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Apply the new value internally
                m_attributes[ReportingServerSecureConnectionSchemaName] = value;

                // Inform any transaction managers
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(ReportingServerSecureConnectionSchemaName);
                    
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // If this wasn't a rule violation dont perform an undo
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }                        
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    
                    // Rethrow the exception
                    throw e;
                }
            }
        }

        #endregion ReportingServerSecureConnection

        #region ReportingServerIgnoreCertificateErrors
        /// <summary>
        /// Whether or not certificate errors should be ignored if found
        /// Field=ReportingServerIgnoreCertificateErrors
        /// </summary>
        public const String ReportingServerIgnoreCertificateErrorsSchemaName = "ReportingServerIgnoreCertificateErrors";
        /// <summary>
        /// Held and notified like ReportingServerSecureConnection; this class only stores the flag
        /// and raises change events, and nothing here applies it to a connection.
        /// </summary>
        [AomXmlAttribute]
        public Boolean ReportingServerIgnoreCertificateErrors
        {
            get
            {
                object schemaValue;
                if (m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out schemaValue))
                {
                    return Convert.ToBoolean(schemaValue);    
                }
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attribute))
                {
                    // Convert.ToBoolean on the default throws FormatException if it is text other
                    // than a true or false spelling.
                    return Convert.ToBoolean(attribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool wasDefault = false;
                if (m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out oldValue) == false)
                {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attribute))
                    {
                        oldValue = Convert.ToBoolean(attribute.Default);
                        wasDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, ReportingServerIgnoreCertificateErrorsSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Apply the new value internally
                m_attributes[ReportingServerIgnoreCertificateErrorsSchemaName] = value;

                // Inform any transaction managers
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(ReportingServerIgnoreCertificateErrorsSchemaName);
                    
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // If this wasn't a rule violation dont perform an undo
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }                        
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    
                    // Rethrow the exception
                    throw e;
                }
            }
        }

        #endregion ReportingServerIgnoreCertificateErrors
        #endregion Attribute modifiers

        #region OwnsObject modifiers
        #endregion OwnsObject modifiers

        #pragma warning restore 1591

        #region General helper methods
            /// <summary>Returns the ToString() value for this object</summary>
            public override string ToString()
            {
                // Xml comes from the base class, so printing or logging an instance yields its XML
                // form rather than the type name.
                return Xml;
            }
        #endregion General helper methods
    }
}
