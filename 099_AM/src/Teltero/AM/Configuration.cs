/*
 * Holds one configuration root as an Aom object: a single boolean attribute kept in m_attributes
 * and fourteen child objects kept in m_objects, each keyed by a schema-name constant.
 * ManufactureInstance builds the object, optionally through a subclass type found by reflection,
 * and then calls Reset. Getters fall back to a schema default for the boolean, and they
 * manufacture and subscribe a child on demand when its key is missing. Every setter raises
 * OnChanging and writes the map. Then, inside a transaction when a manager exists, it raises
 * OnChanged and OnPropertyChanged and commits, undoing on a business-rule violation, rolling back
 * on any other exception, and rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;

using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;

namespace Teltero.AM
{
    /// <summary>
    /// Marked Serializable and mapped to the XML class name AM.Configuration, the same literal that
    /// AomSchemaClassName returns and AomStaticSchemaClassName holds. The constructor is protected,
    /// so outside code obtains instances through ManufactureInstance, which also runs Reset.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.Configuration")]
    public class Configuration : AomObject
    {
        #region Aliasing
        /// <summary>
        /// Optional redirection for ManufactureInstance. When this assembly and a non-empty
        /// SubClassName are both set, construction is delegated to the named type instead of
        /// creating a plain Configuration. Because the field is static, the setting applies to
        /// every later ManufactureInstance call in the process, so it has to be assigned before the
        /// first instance is built.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Full type name resolved inside SubClassAssembly; the type is expected to expose a static
        /// parameterless ManufactureInstance whose result is a Configuration. A null or empty
        /// string keeps the default path: with SubClassName = "" the Length &gt; 0 test fails and a
        /// plain Configuration is created.
        /// </summary>
        public static string SubClassName;

        #endregion

        #region Declarations
        
        /// <summary>
        /// Each schema name doubles as the dictionary key, as the name carried in PropertyArgs and
        /// as the name passed to OnPropertyChanged. This is the only key used with m_attributes;
        /// every other constant below keys an entry in m_objects.
        /// </summary>
        public const string EnableTrustedApplicationsSchemaName = "EnableTrustedApplications";
        public const string InfoSchemaName = "Info";
        public const string DefaultRulesSchemaName = "DefaultRules";
        public const string MessageSettingsSchemaName = "MessageSettings";
        public const string ArchivingSettingsSchemaName = "ArchivingSettings";
        public const string SignatureGroupsSchemaName = "SignatureGroups";
        public const string UserRulesSchemaName = "UserRules";
        public const string GroupRulesSchemaName = "GroupRules";
        public const string DeviceRulesSchemaName = "DeviceRules";
        public const string CustomRulesSchemaName = "CustomRules";
        public const string ScriptedRulesSchemaName = "ScriptedRules";
        public const string EngineeringKeysSchemaName = "EngineeringKeys";
        /// <summary>
        /// Distinct from EnableTrustedApplicationsSchemaName: this key names the child collection
        /// in m_objects, while the boolean switch lives in m_attributes, so the two entries never
        /// share a dictionary even though the words overlap.
        /// </summary>
        public const string TrustedApplicationsSchemaName = "TrustedApplications";
        public const string NetworkConnectionGroupsSchemaName = "NetworkConnectionGroups";
        /// <summary>
        /// The key and the property are named AuditEventFilteringSettings, while the stored type is
        /// AuditEventFiltering; lookups in m_objects must use this constant, not the type name.
        /// </summary>
        public const string AuditEventFilteringSettingsSchemaName = "AuditEventFilteringSettings";
        #endregion

        #region Constructors

        /// <summary>
        /// Only calls the base constructor; no attribute or child is populated here.
        /// ManufactureInstance follows construction with Reset, so a subclass that calls this
        /// constructor directly gets an object that has not been through Reset.
        /// </summary>
        protected Configuration()
            : base()
        {
        }

        #endregion



 
		/// <summary>
		/// Factory used in place of the protected constructor. Either creation path yields a
		/// Configuration that is passed through Reset before it is returned; if neither path
		/// produces an object, an AomApplicationException is thrown and nothing is reset.
		/// </summary>
		public static Configuration ManufactureInstance()
		{
            Configuration oTempInstance = null;
            // All three conditions are required. A missing assembly, a null name or an empty name
            // each falls through to the plain constructor.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Assembly.GetType resolves the name only within SubClassAssembly, not across
                // other loaded assemblies.
                Type oTempType = SubClassAssembly.GetType(SubClassName);
                // InvokeMember with BindingFlags.InvokeMethod, a null target and no arguments
                // calls the type's static ManufactureInstance. The 'as' cast turns a result that
                // is not a Configuration into null, which the check below reports.
                oTempInstance = oTempType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Configuration;
            }
            else
            {
                // Default path when no subclass redirection is configured.
                oTempInstance = new Configuration();
            }

            // Catches both a subclass factory that returned null and one whose result failed the
            // Configuration cast.
            if (oTempInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class Configuration");
            }

            // Set attributes and collections to their default values
            oTempInstance.Reset();

            // Reset has been applied on both creation paths, including an object produced by a
            // subclass factory.
            return oTempInstance;
		}

		#region Overridden Accessor Methods

		/// <summary>
		/// Returns the fixed schema class name. The same literal appears in the AomXmlClass
		/// attribute, in AomStaticSchemaClassName and as the prefix of the static attribute key
		/// used by EnableTrustedApplications, so these stay in step only if they are edited
		/// together.
		/// </summary>
		[CategoryAttribute( "Aom Schema Definition" )]
		public override System.String AomSchemaClassName
		{
			get { return "AM.Configuration";  }
		}

		/// <summary>
		/// Returns the shared AMSchema.Definition. Its Static.Attributes table is the one the
		/// EnableTrustedApplications getter and setter query for the default value.
		/// </summary>
		[CategoryAttribute( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}


		#endregion


	
#region Property and Attribute accessors    
        
        /// <summary>
        /// Boolean setting stored in m_attributes under EnableTrustedApplicationsSchemaName and
        /// marked AomXmlAttribute, while every other property here is marked AomXmlObject. While
        /// the key is absent, reads return the schema default; the first assignment writes the key,
        /// and after that the default no longer applies.
        /// </summary>
        [ AomXmlAttribute() ]
        public bool EnableTrustedApplications
        {
            // Returns the stored value when present, otherwise the schema default, converting
            // either with Convert.ToBoolean.
            get
            {
                // Value
                object oValue = null;
                // On a hit this branch is empty, and control falls to the final return with oValue
                // filled in.
                if (m_attributes.TryGetValue(EnableTrustedApplicationsSchemaName, out oValue))
                {
                }
                else
                {
                    // return static default value
                    AomAttribute oAttribute;
                    // Static defaults are keyed by class name plus attribute name, here
                    // AM.Configuration.EnableTrustedApplications, not by the short schema name
                    // used for m_attributes.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Configuration.EnableTrustedApplications", out oAttribute))
                    {
                        // Convert.ToBoolean accepts a bool or the strings True and False in any
                        // letter case, so a schema default of "false" yields false. A string it
                        // cannot parse raises a FormatException.
                        return Convert.ToBoolean(oAttribute.Default);
                    }
                    // Should never get here
                    throw new ApplicationException("ERROR: The attribute 'AM.Configuration.EnableTrustedApplications' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                // Converts whatever object the key holds; values written by this property's setter
                // are already bool and pass through unchanged.
                return Convert.ToBoolean(oValue);
            }
            // Raises events and stores the value on every assignment. There is no comparison with
            // the current value, so assigning true twice notifies listeners twice.
            set
            {
                // Current Value
                object oCurrentValue = null;
                // Records whether oCurrentValue came from the schema rather than from
                // m_attributes, so PropertyArgs can tell listeners the old value was never
                // explicitly set.
                bool oIsDefaultValue = false;
                // The schema is consulted only when the key is missing. If the schema has no entry
                // either, the old value passed on stays null and the flag stays false; unlike the
                // getter, the setter raises no exception in that case.
                if (!m_attributes.TryGetValue(EnableTrustedApplicationsSchemaName, out oCurrentValue))
                {
                    AomAttribute oAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Configuration.EnableTrustedApplications", out oAttribute))
                    {
                        oCurrentValue = Convert.ToBoolean(oAttribute.Default);
                        oIsDefaultValue = true;
                    }
                }

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, EnableTrustedApplicationsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                // Set the value
                m_attributes[EnableTrustedApplicationsSchemaName] = value;


        		// By this point OnChanging has run and the new value is already in m_attributes.
        		// An exception from OnChanging therefore leaves the map unchanged, while an
        		// exception from the steps below happens after the write.
        		Manager oManager = TransactionManager;

                // The transaction, when there is one, brackets only the post-change notifications
                // and the commit; the write above happens before BeginTransaction.
                try
                {
            		// With no TransactionManager, the same notifications run with no begin,
            		// commit, undo or rollback.
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

                    // Post Event Handling
                    oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
                    // Type is set to Attribute just before this call, on the same PropertyArgs
                    // instance that went to OnChanging, so both handlers see one object.
                    OnChanged(this, oArgs);
                    // The schema name passed here equals the C# property name,
                    // EnableTrustedApplications.
                    OnPropertyChanged(EnableTrustedApplicationsSchemaName);

            		if (oManager != null)
            		{
                        // Commit is reached only when both notifications return without throwing.
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// There are two failure routes. A business-rule violation is answered with
            		// Undo, and any other exception with Rollback. In both cases the exception is
            		// rethrown to the caller of the setter; without a manager it propagates with
            		// no recovery step.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }
            }
        }


        /// <summary>
        /// Child object stored in m_objects under InfoSchemaName and hidden from property grids by
        /// Browsable(false). Unlike the boolean, it has no schema default and is created on demand
        /// by the getter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public ConfigurationInfo Info
        {
            // A missing key triggers ConfigurationInfo.ManufactureInstance, and the new child is
            // stored and subscribed before it is returned, so later reads get the same instance.
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(InfoSchemaName, out oValue))
                {
                }
                else
                {
                    // Creation during a read raises no OnChanging, OnChanged or OnPropertyChanged
                    // and opens no transaction, so a plain read can add an entry to m_objects
                    // without any notification.
                    oValue = ConfigurationInfo.ManufactureInstance();


                    // A null result is neither stored nor subscribed. It is returned as null, and
                    // the next read calls the factory again.
                    if (oValue != null)
                    {
                        m_objects[InfoSchemaName] = oValue;
                        SubscribeToChildObject(InfoSchemaName, (AomObjectBase) oValue);
                    }
                }

                // The stored object is cast to the property type on every read.
                return (ConfigurationInfo)oValue;
            }
            // Replaces the child in this order: reject an owned instance, notify that a change is
            // coming, unsubscribe the old child, store and subscribe the new one, then run the
            // post-change notifications in the optional transaction.
            set
            {

                // A null value skips the ownership check and clears the slot. A non-null child
                // that already reports IsOwned causes AomObjectAlreadyOwnedException before any
                // event or change.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // TryGetValue leaves oCurrentValue null when no child has been created yet, which
                // is the case if the getter has never been read.
                m_objects.TryGetValue(InfoSchemaName, out oCurrentValue);
                // For children, the default flag comes from IsObjectNull on the key rather than
                // from a schema lookup as in the boolean attribute.
                oIsDefaultValue = IsObjectNull(InfoSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, InfoSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                // The old child is unsubscribed only when one exists; the first assignment to an
                // untouched slot skips this step.
                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(InfoSchemaName);
                }


       			// Writing and then removing on null means a null assignment leaves no key at all.
       			// For example, Info = null removes InfoSchemaName, and the next read of Info
       			// manufactures a fresh ConfigurationInfo.
       			m_objects[InfoSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(InfoSchemaName);
      			}
      			  			
      			// The new child is subscribed under the same key after the previous child was
      			// unsubscribed above.
      			if (value != null)
      			{
      			    SubscribeToChildObject(InfoSchemaName, value);
      			}


				// As in the boolean setter, the map is already updated and the old child
				// unsubscribed before the transaction begins.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				// Type is Attribute here too, even though the change replaces a child object.
      				OnChanged(this, oArgs);
        			OnPropertyChanged(InfoSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Same recovery split as the boolean setter: Undo for
            		// AomBusinessRuleViolationException, Rollback otherwise, then rethrow.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child of type DefaultRules stored under DefaultRulesSchemaName. The property and its
        /// type share one name, and C# resolves DefaultRules.ManufactureInstance in the getter to
        /// the static factory on the type.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public DefaultRules DefaultRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(DefaultRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // Runs only on the first read while no entry exists; after that the instance
                    // stays in m_objects and is returned directly.
                    oValue = DefaultRules.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[DefaultRulesSchemaName] = oValue;
                        SubscribeToChildObject(DefaultRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (DefaultRules)oValue;
            }
            set
            {

                // The ownership check runs before OnChanging, so a rejected child produces no
                // notifications and leaves the current child subscribed.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // Captures the child being replaced so PropertyArgs can report it as the old value
                // and so it can be unsubscribed below.
                m_objects.TryGetValue(DefaultRulesSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(DefaultRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, DefaultRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(DefaultRulesSchemaName);
                }


       			// Null clears the entry entirely; the next DefaultRules read recreates a default
       			// instance through the factory.
       			m_objects[DefaultRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(DefaultRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(DefaultRulesSchemaName, value);
      			}


				// The replacement is already visible in m_objects when BeginTransaction runs.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				// Handlers of OnChanged receive the new child in PropertyArgs and, when the
      				// slot was empty, the flag from IsObjectNull.
      				OnChanged(this, oArgs);
        			OnPropertyChanged(DefaultRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// A violation raised by a handler leads to Undo; any other failure leads to
            		// Rollback; both rethrow.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child of type MessageSettings stored under MessageSettingsSchemaName, created on first
        /// read and replaceable through the transactional setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public MessageSettings MessageSettings
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(MessageSettingsSchemaName, out oValue))
                {
                }
                else
                {
                    // The property and its type share the name MessageSettings; this call resolves
                    // to the type's static factory.
                    oValue = MessageSettings.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[MessageSettingsSchemaName] = oValue;
                        SubscribeToChildObject(MessageSettingsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (MessageSettings)oValue;
            }
            set
            {

                // Guards against attaching a MessageSettings instance that already reports
                // IsOwned; passing null is allowed and clears the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(MessageSettingsSchemaName, out oCurrentValue);
                // True when IsObjectNull reports the slot empty, which PropertyArgs passes on as
                // the default flag.
                oIsDefaultValue = IsObjectNull(MessageSettingsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, MessageSettingsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(MessageSettingsSchemaName);
                }


       			// The key is written first and then removed for null, so after MessageSettings =
       			// null the dictionary holds no MessageSettingsSchemaName entry.
       			m_objects[MessageSettingsSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(MessageSettingsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(MessageSettingsSchemaName, value);
      			}


				// Without a manager, the notifications below still run but nothing is committed or
				// rolled back.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Notifies under the schema name, which matches the C# property name
        			// MessageSettings.
        			OnPropertyChanged(MessageSettingsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// The exception is rethrown after recovery, so the caller of the setter still
            		// sees the failure.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child of type ArchivingSettings stored under ArchivingSettingsSchemaName; like the other
        /// children, reading it creates it if the key is absent.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public ArchivingSettings ArchivingSettings
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(ArchivingSettingsSchemaName, out oValue))
                {
                }
                else
                {
                    // Reached only while the key is absent, including right after
                    // ArchivingSettings has been set to null.
                    oValue = ArchivingSettings.ManufactureInstance();


                    // Guard against a null factory result, so an empty slot is never stored as a
                    // null entry by the getter.
                    if (oValue != null)
                    {
                        m_objects[ArchivingSettingsSchemaName] = oValue;
                        SubscribeToChildObject(ArchivingSettingsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (ArchivingSettings)oValue;
            }
            set
            {

                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(ArchivingSettingsSchemaName, out oCurrentValue);
                // Read before OnChanging, so listeners learn whether the slot was empty before the
                // change.
                oIsDefaultValue = IsObjectNull(ArchivingSettingsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, ArchivingSettingsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    // Unsubscribing happens after OnChanging, so an exception from OnChanging
                    // leaves the old child stored and subscribed.
                    UnsubscribeFromChildObject(ArchivingSettingsSchemaName);
                }


       			m_objects[ArchivingSettingsSchemaName] = value;

      			if (value == null)
       			{
      				// Null assignment ends with the key removed rather than holding null.
      				m_objects.Remove(ArchivingSettingsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(ArchivingSettingsSchemaName, value);
      			}


				// Same optional transaction as the other setters: begin, post-change events,
				// commit.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				// Raised only after the new ArchivingSettings child is already stored and
      				// subscribed.
      				OnChanged(this, oArgs);
        			OnPropertyChanged(ArchivingSettingsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo answers a business-rule violation, Rollback any other exception; the
            		// exception then goes back to the caller.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type SignatureGroupDictionary. Assigning this property swaps the
        /// whole dictionary object; entries held by the previous instance leave with it and are not
        /// merged into the new one.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public SignatureGroupDictionary SignatureGroups
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(SignatureGroupsSchemaName, out oValue))
                {
                }
                else
                {
                    // The first read creates an empty-or-default dictionary through the factory;
                    // later reads return the stored one.
                    oValue = SignatureGroupDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        // Stored and then subscribed, so the dictionary is attached to this object
                        // under SignatureGroupsSchemaName from its first read.
                        m_objects[SignatureGroupsSchemaName] = oValue;
                        SubscribeToChildObject(SignatureGroupsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (SignatureGroupDictionary)oValue;
            }
            set
            {

                // A dictionary that already reports IsOwned is rejected before any state changes.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(SignatureGroupsSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(SignatureGroupsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, SignatureGroupsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(SignatureGroupsSchemaName);
                }


       			// For null, this write is followed at once by Remove, so the key is absent and the
       			// next read manufactures a new dictionary.
       			m_objects[SignatureGroupsSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(SignatureGroupsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(SignatureGroupsSchemaName, value);
      			}


				// The map already holds the new dictionary when the transaction starts.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				// Fired with Type set to Attribute for the dictionary swap.
      				OnChanged(this, oArgs);
        			OnPropertyChanged(SignatureGroupsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// The recovery step depends only on the exception type, not on which handler
            		// threw.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type UserRuleDictionary. Replacing it swaps the whole object, so
        /// entries in the old dictionary are not carried over.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public UserRuleDictionary UserRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(UserRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // Creates the dictionary on first read; no change notification is raised for
                    // this creation.
                    oValue = UserRuleDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[UserRulesSchemaName] = oValue;
                        SubscribeToChildObject(UserRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (UserRuleDictionary)oValue;
            }
            set
            {

                // Ownership is checked first, so a rejected dictionary never reaches OnChanging.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(UserRulesSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(UserRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, UserRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                // The old dictionary is unsubscribed only if one was stored under
                // UserRulesSchemaName.
                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(UserRulesSchemaName);
                }


       			// Null assignment writes and then removes the key, leaving the next read to
       			// manufacture a fresh dictionary.
       			m_objects[UserRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(UserRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(UserRulesSchemaName, value);
      			}


				// Transaction scope starts after the dictionary is already swapped in m_objects.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Notifies under UserRules, the schema name matching the property name.
        			OnPropertyChanged(UserRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo for a business-rule violation, Rollback otherwise, then rethrow to the
            		// caller.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type GroupRuleDictionary, created on first read and replaced as a
        /// whole by the setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public GroupRuleDictionary GroupRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(GroupRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // The factory result is stored only if it is not null.
                    oValue = GroupRuleDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[GroupRulesSchemaName] = oValue;
                        SubscribeToChildObject(GroupRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (GroupRuleDictionary)oValue;
            }
            set
            {

                // A non-null dictionary already reporting IsOwned cannot be attached here; null is
                // accepted and clears the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // Left null when no GroupRules dictionary has been created yet.
                m_objects.TryGetValue(GroupRulesSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(GroupRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, GroupRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(GroupRulesSchemaName);
                }


       			// Same write-then-remove sequence as the other children: null leaves no key
       			// behind.
       			m_objects[GroupRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(GroupRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(GroupRulesSchemaName, value);
      			}


				// The transaction, if any, covers the notifications and commit but not the earlier
				// write.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Raised after OnChanged on the same property name.
        			OnPropertyChanged(GroupRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Both recovery routes end by rethrowing.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type DeviceRuleDictionary, stored under DeviceRulesSchemaName and
        /// created on demand.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public DeviceRuleDictionary DeviceRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(DeviceRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // Reached on the first read or after the entry was cleared by assigning null.
                    oValue = DeviceRuleDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[DeviceRulesSchemaName] = oValue;
                        SubscribeToChildObject(DeviceRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (DeviceRuleDictionary)oValue;
            }
            set
            {

                // The ownership check is the only validation before OnChanging runs.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(DeviceRulesSchemaName, out oCurrentValue);
                // IsObjectNull supplies the default flag for PropertyArgs.
                oIsDefaultValue = IsObjectNull(DeviceRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, DeviceRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(DeviceRulesSchemaName);
                }


       			// The old dictionary was already unsubscribed before this write when one existed.
       			m_objects[DeviceRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(DeviceRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(DeviceRulesSchemaName, value);
      			}


				// No transaction calls are made when TransactionManager is null.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Property-changed notification uses DeviceRules as the name.
        			OnPropertyChanged(DeviceRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo versus Rollback is decided by whether the exception is an
            		// AomBusinessRuleViolationException.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type CustomRuleDictionary, created on first read and replaced as a
        /// whole by the setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public CustomRuleDictionary CustomRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(CustomRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // No notification is raised when this default dictionary is created by a read.
                    oValue = CustomRuleDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[CustomRulesSchemaName] = oValue;
                        SubscribeToChildObject(CustomRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (CustomRuleDictionary)oValue;
            }
            set
            {

                // Rejects an already-owned dictionary before anything else happens.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // TryGetValue leaves the old value null if the slot was never filled.
                m_objects.TryGetValue(CustomRulesSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(CustomRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, CustomRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(CustomRulesSchemaName);
                }


       			// Null leaves no CustomRules key after the following Remove.
       			m_objects[CustomRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(CustomRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(CustomRulesSchemaName, value);
      			}


				// The new dictionary is already stored and subscribed when the transaction begins.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Notifies under CustomRules, matching the property name.
        			OnPropertyChanged(CustomRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Recovery then rethrow, as in every setter of this class.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type ScriptedRuleDictionary, created on first read and replaced as a
        /// whole by the setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public ScriptedRuleDictionary ScriptedRules
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(ScriptedRulesSchemaName, out oValue))
                {
                }
                else
                {
                    // Only a non-null factory result is kept and subscribed.
                    oValue = ScriptedRuleDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[ScriptedRulesSchemaName] = oValue;
                        SubscribeToChildObject(ScriptedRulesSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (ScriptedRuleDictionary)oValue;
            }
            set
            {

                // A dictionary that already reports IsOwned is refused before OnChanging.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(ScriptedRulesSchemaName, out oCurrentValue);
                // Default flag for PropertyArgs comes from IsObjectNull on
                // ScriptedRulesSchemaName.
                oIsDefaultValue = IsObjectNull(ScriptedRulesSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, ScriptedRulesSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(ScriptedRulesSchemaName);
                }


       			// Write-then-remove for null; a later read recreates a default dictionary.
       			m_objects[ScriptedRulesSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(ScriptedRulesSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(ScriptedRulesSchemaName, value);
      			}


				// The write has already happened when the optional transaction begins.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Property name passed is ScriptedRules.
        			OnPropertyChanged(ScriptedRulesSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo on a business-rule violation, Rollback otherwise; the exception is
            		// rethrown either way.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child collection of type EngineeringKeyCollection; the setter replaces the whole
        /// collection object rather than editing its items.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public EngineeringKeyCollection EngineeringKeys
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(EngineeringKeysSchemaName, out oValue))
                {
                }
                else
                {
                    // Creates the collection on first read; later reads return the same instance.
                    oValue = EngineeringKeyCollection.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[EngineeringKeysSchemaName] = oValue;
                        SubscribeToChildObject(EngineeringKeysSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (EngineeringKeyCollection)oValue;
            }
            set
            {

                // Null skips the ownership check and ends with the key removed.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                // Holds the collection being replaced, or null if none was created.
                bool oIsDefaultValue = false;
                m_objects.TryGetValue(EngineeringKeysSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(EngineeringKeysSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, EngineeringKeysSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(EngineeringKeysSchemaName);
                }


       			// After this write and the subscription below, the new collection is the one later
       			// reads return.
       			m_objects[EngineeringKeysSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(EngineeringKeysSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(EngineeringKeysSchemaName, value);
      			}


				// The optional transaction covers only the notifications and commit.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Notifies under EngineeringKeys.
        			OnPropertyChanged(EngineeringKeysSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Either recovery path ends with the exception being rethrown.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child collection of type TrustedApplicationCollection. Its getter and setter do not read
        /// the EnableTrustedApplications flag, and that flag's accessors do not read this
        /// collection.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public TrustedApplicationCollection TrustedApplications
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(TrustedApplicationsSchemaName, out oValue))
                {
                }
                else
                {
                    // Creates the collection on first read, with no change notification.
                    oValue = TrustedApplicationCollection.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[TrustedApplicationsSchemaName] = oValue;
                        SubscribeToChildObject(TrustedApplicationsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (TrustedApplicationCollection)oValue;
            }
            set
            {

                // A collection already reporting IsOwned is rejected before any event.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // The old collection, if any, is captured for PropertyArgs and for unsubscribing.
                m_objects.TryGetValue(TrustedApplicationsSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(TrustedApplicationsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, TrustedApplicationsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(TrustedApplicationsSchemaName);
                }


       			// Null removes the key, so the next read manufactures a fresh collection.
       			m_objects[TrustedApplicationsSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(TrustedApplicationsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(TrustedApplicationsSchemaName, value);
      			}


				// The new collection is stored before the transaction begins.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Property name passed is TrustedApplications.
        			OnPropertyChanged(TrustedApplicationsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo or Rollback, chosen by exception type, then rethrow.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// Child dictionary of type NetworkConnectionGroupDictionary, created on first read and
        /// replaced as a whole by the setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public NetworkConnectionGroupDictionary NetworkConnectionGroups
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(NetworkConnectionGroupsSchemaName, out oValue))
                {
                }
                else
                {
                    // Only reached while NetworkConnectionGroupsSchemaName has no entry.
                    oValue = NetworkConnectionGroupDictionary.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[NetworkConnectionGroupsSchemaName] = oValue;
                        SubscribeToChildObject(NetworkConnectionGroupsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (NetworkConnectionGroupDictionary)oValue;
            }
            set
            {

                // The ownership check runs before OnChanging; null clears the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // Left null if the dictionary was never created.
                m_objects.TryGetValue(NetworkConnectionGroupsSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(NetworkConnectionGroupsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, NetworkConnectionGroupsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(NetworkConnectionGroupsSchemaName);
                }


       			// Null assignment leaves no key after the following Remove.
       			m_objects[NetworkConnectionGroupsSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(NetworkConnectionGroupsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(NetworkConnectionGroupsSchemaName, value);
      			}


				// The transaction begins only after the swap is complete.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// Notifies under NetworkConnectionGroups.
        			OnPropertyChanged(NetworkConnectionGroupsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Recovery step, then rethrow to the caller.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }


        /// <summary>
        /// The property and key are named AuditEventFilteringSettings, while the child's type is
        /// AuditEventFiltering. It is created on first read and replaced as a whole by the setter.
        /// </summary>
        [ AomXmlObject() ]
        [ Browsable( false ) ]
        public AuditEventFiltering AuditEventFilteringSettings
        {
            get
            {
                // Value
                object oValue = null;
                if (m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out oValue))
                {
                }
                else
                {
                    // The factory is called on the type AuditEventFiltering, since the property
                    // name differs from it.
                    oValue = AuditEventFiltering.ManufactureInstance();


                    if (oValue != null)
                    {
                        m_objects[AuditEventFilteringSettingsSchemaName] = oValue;
                        SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, (AomObjectBase) oValue);
                    }
                }

                return (AuditEventFiltering)oValue;
            }
            set
            {

                // A non-null instance already reporting IsOwned is rejected; null clears the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                // Current Value
                object oCurrentValue = null;
                bool oIsDefaultValue = false;
                // The old value is captured before OnChanging so listeners receive it in
                // PropertyArgs.
                m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out oCurrentValue);
                oIsDefaultValue = IsObjectNull(AuditEventFilteringSettingsSchemaName);

                // Event
                PropertyArgs oArgs = new PropertyArgs(this, AuditEventFilteringSettingsSchemaName, true, value, oCurrentValue, oIsDefaultValue);

                // Pre Event Handling
                OnChanging(this, oArgs);

                if (oCurrentValue != null)
                {
                    UnsubscribeFromChildObject(AuditEventFilteringSettingsSchemaName);
                }


       			// Write-then-remove for null; a later read creates a fresh AuditEventFiltering.
       			m_objects[AuditEventFilteringSettingsSchemaName] = value;

      			if (value == null)
       			{
      				m_objects.Remove(AuditEventFilteringSettingsSchemaName);
      			}
      			  			
      			if (value != null)
      			{
      			    SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);
      			}


				// Same optional transaction as every other setter here.
				Manager oManager = TransactionManager;

                try
                {
            		if (oManager != null)
            		{
			            oManager.BeginTransaction();
            		}

        			// Post Event Handling
        			oArgs.Type = ValroTro.Aom.Events.Action.Attribute;
      				OnChanged(this, oArgs);
        			// The name passed is the schema name AuditEventFilteringSettings, which
        			// matches the property name, not the type name.
        			OnPropertyChanged(AuditEventFilteringSettingsSchemaName);


            		if (oManager != null)
            		{
                        oManager.Commit();
            		}
                }
                catch (Exception oException)
                {
            		// Undo for a business-rule violation, Rollback otherwise, then rethrow.
            		if( oException is AomBusinessRuleViolationException )
            		{
            			// Undo any pushed commands because a failure occurred in the pushed commands.
            			if (oManager != null)
            			{
                            oManager.Undo();
            			}
            		}
            		else
            		{
            			// Rollback the transaction because a erroneous internal failure occurred.  This is not a designed failure like a BusinessRuleViolation.
            			if (oManager != null)
            			{
                            oManager.Rollback();
            			}
            		}

                    // Rethrow the exception.
                    throw oException;
                }

            }
        }

 #endregion   
   
    #region ToString

        /// <summary>
        /// Returns the object's Xml property from the base class, so the debugger and string
        /// formatting show the XML form rather than the type name.
        /// </summary>
        public override String ToString()
        {
            return this.Xml;
        }
        #endregion
    
        /// <summary>
        /// Static copy of the schema class name, readable without an instance; it holds the same
        /// literal as AomSchemaClassName and the AomXmlClass attribute.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Configuration";
    }
	
}
