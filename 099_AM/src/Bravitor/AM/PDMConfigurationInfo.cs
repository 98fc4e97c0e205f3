/*
 * Wraps one schema-defined configuration record whose plain values live in the inherited
 * m_attributes store and whose child objects live in m_objects, both keyed by the short schema
 * name. Getters read the store first and fall back to the default in AMSchema.Definition.Static,
 * which is keyed by the fully qualified "AM.PDMConfigurationInfo.<name>" form. Every setter
 * follows the same order: validate, capture the old value, raise OnChanging, write the store, then
 * inside an optional transaction raise OnChanged and OnPropertyChanged and commit. Instances come
 * from ManufactureInstance, which can redirect creation to a registered subclass and calls Reset
 * before handing the object out.
 */
namespace Bravitor.AM
{
    using ValroTro.Aom.Schema.Structures;
    using System;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// The 'default' implementation of the AM.PDMConfigurationInfo AOM Class.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.PDMConfigurationInfo")]
    [Serializable]
    public class PDMConfigurationInfo : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Holds the same text that the AomSchemaClassName override returns, so code that has no
        /// instance can still get the schema class name.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.PDMConfigurationInfo";

        /// <summary>
        /// The Assembly where the AOM Class that has been subclassed is defined. The AOM Class in the
        /// group Bravitor.AM that has been subclassed is described by the SubClassName property.
        /// </summary>
        public static Assembly SubClassAssembly;
        /// <summary>
        /// The class name of the AOM Class that has been subclassed. To create an instance of the Bravitor.AM
        /// AOM Class that has been subclassed, ManufactureInstance() will create an instance of the type described
        /// by the SubClassAssembly and SubClassName properties, if they are defined, else an instance of
        /// PDMConfigurationInfo will be created.
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// The schema name for the RightsDiscoveryEnabled property
        /// </summary>
        public const string RightsDiscoveryEnabledSchemaName = "RightsDiscoveryEnabled";

        /// <summary>
        /// The schema name for the EndDateTime property
        /// </summary>
        public const string EndDateTimeSchemaName = "EndDateTime";

        /// <summary>
        /// The schema name for the MachineFiltersEnabled property
        /// </summary>
        public const string MachineFiltersEnabledSchemaName = "MachineFiltersEnabled";

        /// <summary>
        /// The schema name for the UpdateFrequency property
        /// </summary>
        public const string UpdateFrequencySchemaName = "UpdateFrequency";

        /// <summary>
        /// The schema name for the ReportingServer property
        /// </summary>
        public const string ReportingServerSchemaName = "ReportingServer";

        /// <summary>
        /// The schema name for the MachineNameFilters property
        /// </summary>
        public const string MachineNameFiltersSchemaName = "MachineNameFilters";

        /// <summary>
        /// Sole constructor for the default implementation of AM.PDMConfigurationInfo.
        /// </summary>
        protected PDMConfigurationInfo()
            : base()
        {
        }

        /// <summary>
        /// Factory used in place of the protected constructor. When SubClassAssembly and a
        /// non-empty SubClassName are both set, it creates the object through that type's own
        /// ManufactureInstance; otherwise it creates this class. Either way the object is Reset
        /// before it is returned.
        /// </summary>
        public static PDMConfigurationInfo ManufactureInstance()
        {
            // Starts as null so the check below catches a subclass factory that returns nothing
            // usable.
            PDMConfigurationInfo result = null;

            // Both static fields must be set for the redirect, and an empty SubClassName counts as
            // unset. The && short-circuits, so Length is never read on a null name.
            if (SubClassAssembly != null &&
                SubClassName != null &&
                SubClassName.Length > 0)
            {
                // SubClassName must name a type that GetType can resolve inside SubClassAssembly.
                Type type = SubClassAssembly.GetType(SubClassName);
                // A null target and null argument list invoke a public static ManufactureInstance
                // with no parameters. The 'as' cast turns a result that is not a
                // PDMConfigurationInfo into null instead of throwing InvalidCastException.
                result = type.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod, null, null, null) as PDMConfigurationInfo;
            }
            else
            {
                // The protected constructor is reachable here because the factory is a member of
                // the class.
                result = new PDMConfigurationInfo();
            }

            // Only the reflection branch can leave result null here: either the subclass factory
            // returned null or it returned an object of an unrelated type.
            if (result == null)
            {
                throw new ValroTro.Aom.AomApplicationException(
                    "ERROR: Failed to create an instance of class PDMConfigurationInfo");
            }

            // Reset runs on every instance whichever branch created it, so callers always receive
            // an object that has been through Reset.
            result.Reset();
            return result;
        }

        /// <summary>
        /// The Bravitor Aom Schema class name that this Aom Class wraps.
        /// The schema class name is the fully qualified name in the managed metadata service.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.PDMConfigurationInfo"; } }

        /// <summary>
        /// The schema definition for this schema class that is wrapped by the Aom Class. The schema
        /// class name is the fully qualified name in the managed metadata service.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.RightsDiscoveryEnabled.html">RightsDiscoveryEnabled</a> attribute.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public bool RightsDiscoveryEnabled
        {
            // Lookup order: a stored value wins, then the schema default, otherwise an exception.
            // The schema default is converted on each read and is not written back to the store,
            // so an unset attribute stays unset.
            get
            {
                object value;

                if (m_attributes.TryGetValue("RightsDiscoveryEnabled", out value))
                {
                    // Convert.ToBoolean accepts whatever object is stored, for example a boxed
                    // bool or the text "True".
                    return Convert.ToBoolean(value);
                }
                else if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out AomAttribute attribute))
                {
                    return Convert.ToBoolean(attribute.Default);
                }
                else
                {
                    // Reached only when the static schema has no entry under the fully qualified
                    // key.
                    throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.RightsDiscoveryEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // The new value is stored before the transaction starts, so an exception from
            // OnChanging is the only failure that leaves the store untouched.
            set
            {
                object oldValue;
                // Stays false when a value was stored, and also when neither the store nor the
                // schema has an entry. In that last case TryGetValue has left oldValue null.
                bool oldValueIsEmpty = false;

                // When nothing is stored yet, the schema default stands in as the old value and
                // the change is flagged as coming from an empty attribute. Handlers can then tell
                // a first assignment from an overwrite.
                if (!m_attributes.TryGetValue("RightsDiscoveryEnabled", out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.RightsDiscoveryEnabled", out AomAttribute attribute))
                {
                    oldValue = Convert.ToBoolean(attribute.Default);
                    oldValueIsEmpty = true;
                }

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "RightsDiscoveryEnabled",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                // Runs outside the try block, so an exception thrown here propagates before any
                // write and without opening a transaction.
                OnChanging(this, args);
                m_attributes["RightsDiscoveryEnabled"] = value;

           
                // With no transaction manager, the change events still fire but nothing is
                // committed, rolled back or undone.
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    // Type is set only after OnChanging has run, so OnChanging handlers see the
                    // value PropertyArgs was given at construction.
                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    this.OnPropertyChanged("RightsDiscoveryEnabled");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // A business rule violation from a handler leads to Undo. Any other exception
                    // leads to Rollback. The transaction is never left open in either case.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    // The exception is raised again after the transaction is closed, so the caller
                    // still sees the failure.
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.EndDateTime.html">EndDateTime</a> attribute.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public DateTime EndDateTime
        {
            // Unlike the bool properties, a schema default found here is parsed once and written
            // into m_attributes. Later reads then take the stored branch without raising change
            // events.
            get
            {
                object value;

                if (m_attributes.TryGetValue("EndDateTime", out value))
                {
                    // A direct cast with no conversion, so the stored object must be a boxed
                    // DateTime.
                    return (DateTime) value;
                }
                else if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out AomAttribute attribute))
                {
                    // The schema default goes through AomDateTime.ReadDateTime, the same parser
                    // that the string setter below uses.
                    DateTime defaultValue = ValroTro.Aom.AomDateTime.ReadDateTime(attribute.Default);
                    m_attributes["EndDateTime"] = defaultValue;
                    return defaultValue;
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.EndDateTime' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // Only values whose Kind is Utc are accepted. Local and Unspecified values are refused
            // before any event fires.
            set
            {
                if (value.Kind != DateTimeKind.Utc)
                {
                    // For example, DateTime.Now has Kind Local and lands here. Pass it through
                    // EndDateTimeAsLocalTime instead, which converts it first.
                    throw new ArgumentException("ERROR: The DateTime object passed in MUST be in UTC Time. ");
                }

                object oldValue;
                bool oldValueIsEmpty = false;

                // When nothing is stored, the parsed schema default becomes the old value and the
                // change is flagged as coming from an empty attribute, as in the bool setters.
                if (!m_attributes.TryGetValue("EndDateTime", out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.EndDateTime", out AomAttribute attribute))
                {
                    oldValue = ValroTro.Aom.AomDateTime.ReadDateTime(attribute.Default);
                    oldValueIsEmpty = true;
                }

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "EndDateTime",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                // Runs before the write and outside the transaction, so a handler that throws here
                // stops the change completely.
                OnChanging(this, args);
                m_attributes["EndDateTime"] = value;

           
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    // The string and local-time views are computed from this value, so listeners
                    // of those views are notified too.
                    this.OnPropertyChanged("EndDateTime");
                    this.OnPropertyChanged("EndDateTimeAsString");
                    this.OnPropertyChanged("EndDateTimeAsLocalTime");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // The same split as in the other setters: Undo for a business rule violation,
                    // Rollback for everything else.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Gets or sets the string representation for the <a href="Bravitor.AM.PDMConfigurationInfo.EndDateTime.html">EndDateTime</a> attribute.
        /// </summary>
        public string EndDateTimeAsString
        {
            // A text view with no storage of its own. Every read goes through EndDateTime,
            // including its default-caching branch.
            get
            {
                return ValroTro.Aom.AomDateTime.WriteDateTime(this.EndDateTime);
            }

            set
            {
                // The parsed value is assigned through the EndDateTime setter, so it must come
                // back with Kind Utc or that setter throws ArgumentException.
                DateTime date = ValroTro.Aom.AomDateTime.ReadDateTime(value);
                this.EndDateTime = date;
            }
        }

        /// <summary>
        /// Gets or sets the local time for the <a href="Bravitor.AM.PDMConfigurationInfo.EndDateTime.html">EndDateTime</a> attribute.
        /// </summary>
        public DateTime EndDateTimeAsLocalTime
        {
            // A local-time view with no storage of its own, computed from the UTC value on each
            // read.
            get
            {
                // ToLocalTime converts from UTC using the machine's current time zone.
                DateTime date = this.EndDateTime.ToLocalTime();
                return date;
            }

            // ToUniversalTime treats Local and Unspecified input as local time. For example, in a
            // UTC+2 zone, 10:00 local is stored as 08:00 UTC, which then passes the Utc check in
            // EndDateTime.
            set
            {
                DateTime date = value.ToUniversalTime();
                this.EndDateTime = date;
            }
        }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.MachineFiltersEnabled.html">MachineFiltersEnabled</a> attribute.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public bool MachineFiltersEnabled
        {
            // Reads like RightsDiscoveryEnabled: a stored value, then the schema default converted
            // on each read and not cached, otherwise an exception.
            get
            {
                object value;

                if (m_attributes.TryGetValue("MachineFiltersEnabled", out value))
                {
                    return Convert.ToBoolean(value);
                }
                else if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out AomAttribute attribute))
                {
                    return Convert.ToBoolean(attribute.Default);
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.MachineFiltersEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // Uses the same capture, notify, store and transaction sequence as the other bool
            // setter, with no value check.
            set
            {
                object oldValue;
                bool oldValueIsEmpty = false;

                // Without a stored value, the schema default is reported as the old value and the
                // change is marked as coming from an empty attribute.
                if (!m_attributes.TryGetValue("MachineFiltersEnabled", out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.MachineFiltersEnabled", out AomAttribute attribute))
                {
                    oldValue = Convert.ToBoolean(attribute.Default);
                    oldValueIsEmpty = true;
                }

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "MachineFiltersEnabled",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                OnChanging(this, args);
                m_attributes["MachineFiltersEnabled"] = value;

           
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    this.OnPropertyChanged("MachineFiltersEnabled");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // Business rule violations are undone and any other failure is rolled back
                    // before the exception is raised again.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.UpdateFrequency.html">UpdateFrequency</a> attribute.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public UInt16 UpdateFrequency
        {
            // The schema default is converted on every read and is not cached in the store.
            get
            {
                object value;

                if (m_attributes.TryGetValue("UpdateFrequency", out value))
                {
                    // Convert.ToUInt16 converts whatever is stored. A stored number outside 0 to
                    // 65535 raises OverflowException.
                    return Convert.ToUInt16(value);
                }
                else if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out AomAttribute attribute))
                {
                    return Convert.ToUInt16(attribute.Default);
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'AM.PDMConfigurationInfo.UpdateFrequency' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // The accepted range is 1 to 65535.
            set
            {
                // For an unsigned value this test catches only 0. It runs before OnChanging, so a
                // rejected value raises no events and opens no transaction.
                if (value < 1)
                {
                    ValroTro.Aom.AomMinValueOutOfRangeException exception =
                        new ValroTro.Aom.AomMinValueOutOfRangeException(this, "UpdateFrequency", value);
                    throw exception;
                }

                object oldValue;
                bool oldValueIsEmpty = false;

                if (!m_attributes.TryGetValue("UpdateFrequency", out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMConfigurationInfo.UpdateFrequency", out AomAttribute attribute))
                {
                    oldValue = Convert.ToUInt16(attribute.Default);
                    oldValueIsEmpty = true;
                }

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "UpdateFrequency",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                // Handlers see a value that is already known to be at least 1.
                OnChanging(this, args);
                m_attributes["UpdateFrequency"] = value;

           
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    this.OnPropertyChanged("UpdateFrequency");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // Business rule violations are undone and any other failure is rolled back
                    // before the exception is raised again.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.ReportingServer.html">ReportingServer</a> reference.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public PDMReportingServer ReportingServer
        {
            // A missing reference is created on first read: the child is made, stored and
            // subscribed without raising change events. A read can therefore change m_objects.
            get
            {
                object value;

                if (m_objects.TryGetValue("ReportingServer", out value))
                {
                    return (PDMReportingServer) value;
                }
                else
                {
                    PDMReportingServer defaultValue = PDMReportingServer.ManufactureInstance();
                    // The child is stored only if its factory returned one. Otherwise null is
                    // returned and the next read tries again.
                    if(defaultValue != null) 
                    { 
                        m_objects["ReportingServer"] = defaultValue;
                        this.SubscribeToChildObject("ReportingServer", defaultValue);
                    }

                    return defaultValue;
                }
            }

            // Replaces or clears the child reference. Unlike the attribute setters, subscriptions
            // are switched before the transaction starts.
            set
            {
                // A child that is already owned elsewhere cannot be attached. Null is allowed and
                // clears the reference.
                if (value != null && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool oldValueIsEmpty = false;

                // The return value is ignored: a missing key leaves oldValue null, and emptiness
                // is taken from IsObjectNull instead.
                m_objects.TryGetValue("ReportingServer", out oldValue);
                oldValueIsEmpty = IsObjectNull("ReportingServer");

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "ReportingServer",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                OnChanging(this, args);

                // The previous child is unsubscribed before it is replaced, so the old and new
                // children are never subscribed under this key at the same time.
                if (oldValue != null)
                {
                   this.UnsubscribeFromChildObject("ReportingServer");
                }

                m_objects["ReportingServer"] = value;

                // Assigning null removes the key altogether. The next read of ReportingServer then
                // finds nothing and manufactures a fresh default child.
                if (value == null) 
                { 
                  m_objects.Remove("ReportingServer");
                }
                   

                // Only a non-null child is subscribed, which pairs with the unsubscribe above on
                // the next replacement.
                if (value != null)
                {
                   this.SubscribeToChildObject("ReportingServer", value);
                }

           
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    this.OnPropertyChanged("ReportingServer");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // Business rule violations are undone and any other failure is rolled back
                    // before the exception is raised again.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the <a href="Bravitor.AM.PDMConfigurationInfo.MachineNameFilters.html">MachineNameFilters</a> reference.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        [Browsable(false)]
        public PDMComputerNameMachineFilterCollection MachineNameFilters
        {
            // Like ReportingServer, a missing collection is created, stored and subscribed on
            // first read, without raising change events.
            get
            {
                object value;

                if (m_objects.TryGetValue("MachineNameFilters", out value))
                {
                    return (PDMComputerNameMachineFilterCollection) value;
                }
                else
                {
                    PDMComputerNameMachineFilterCollection defaultValue = PDMComputerNameMachineFilterCollection.ManufactureInstance();
                    // If the factory returns null, nothing is stored and the null is returned to
                    // the caller.
                    if(defaultValue != null) 
                    { 
                        m_objects["MachineNameFilters"] = defaultValue;
                        this.SubscribeToChildObject("MachineNameFilters", defaultValue);
                    }

                    return defaultValue;
                }
            }

            // Follows the same order as the ReportingServer setter: ownership check, capture,
            // OnChanging, swap subscriptions, write, then the transaction.
            set
            {
                // A collection owned by another object is refused. Null is accepted and clears the
                // reference.
                if (value != null && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool oldValueIsEmpty = false;

                m_objects.TryGetValue("MachineNameFilters", out oldValue);
                // Emptiness comes from IsObjectNull rather than from whether the key was found.
                oldValueIsEmpty = IsObjectNull("MachineNameFilters");

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
                    this,
                    "MachineNameFilters",
                    true,
                    value,
                    oldValue,
                    oldValueIsEmpty);

                OnChanging(this, args);

                // The old collection is unsubscribed before the new one is stored under the same
                // key.
                if (oldValue != null)
                {
                   this.UnsubscribeFromChildObject("MachineNameFilters");
                }

                m_objects["MachineNameFilters"] = value;

                // Clearing removes the key, so the next read builds a new empty-default collection
                // through ManufactureInstance.
                if (value == null) 
                { 
                  m_objects.Remove("MachineNameFilters");
                }
                   

                if (value != null)
                {
                   this.SubscribeToChildObject("MachineNameFilters", value);
                }

           
                ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modified;

                    OnChanged(this, args);
                    this.OnPropertyChanged("MachineNameFilters");


                    if (transactionManager != null)
                        transactionManager.Commit();
                }
                catch (Exception exception)
                {
                    // Business rule violations are undone and any other failure is rolled back
                    // before the exception is raised again.
                    if (!(exception is ValroTro.Aom.AomBusinessRuleViolationException))
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Get a string representation of this instance of the type AM.PDMConfigurationInfo
        /// </summary>
        /// <returns>Gets an XML representation of this instance of the class.</returns>
        public override string ToString()
        {
            // Returns the inherited Xml text, so logging or printing an instance yields its XML
            // form rather than the type name.
            return this.Xml;
        }
    }
}
