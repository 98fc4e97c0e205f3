/*
 * Models an AOM rule item whose nine schema attributes (four bool, five string) and one enum are
 * stored in the base class's m_attributes and m_enums dictionaries, keyed by schema name. When a
 * key has never been set, the getter falls back to the default that AMSchema.Definition.Static
 * holds under "AM.WebInstallation." plus that name. Instances come from the static
 * ManufactureInstance, which can build a configured subclass through reflection and calls Reset on
 * every instance it returns. Every setter runs in the same order: work out the old value, raise
 * OnChanging, store, then raise OnChanged and OnPropertyChanged inside an optional transaction
 * that is committed, undone or rolled back.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
    #region === Class Definition WebInstallation ===

    /// <summary>
    /// The FullyQualifiedName given to AomXmlClass must match the string returned by
    /// AomSchemaClassName and stored in AomStaticSchemaClassName, so that serialized XML and schema
    /// lookups refer to the same class. If one of them is renamed, all three have to change
    /// together.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.WebInstallation")]
    public class WebInstallation : RuleItem
    {
		/// <summary>
		/// The assembly containing the class which is extending this base class.
		/// This assembly must implement the ManufactureInstance method. When this property is set to null 
		/// or no fully qualified class name is provided for SubClassName the ManufactureInstance method 
		/// creates an instance of this class instead.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// The class extending from this class for subclassing.
		/// </summary>
		public static string SubClassName;

        #region Constructor
        
        /// <summary>
        /// Because the constructor is protected, outside code has to go through
        /// ManufactureInstance, which also calls Reset. Subclasses can still chain to this
        /// constructor from their own constructors.
        /// </summary>
        protected WebInstallation() : base()
        {
        }
        #endregion
                /// <summary>
        /// Static method which creates an instance of this class, or of the subclass named by
		/// SubClassAssembly and SubClassName when they are set.
		/// </summary>
        public static new WebInstallation ManufactureInstance()
        {
			// The instance starts as null so that one null check below covers both a direct build
			// and a reflected build that returns something other than a WebInstallation.
			WebInstallation instance = null;
			// The subclass route is taken only when SubClassAssembly is set and SubClassName is a
			// non-empty string. A null or empty name falls back to this class. Both are static
			// fields shared by every caller, so they must be set before the first call that should
			// produce the subclass.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Assembly.GetType looks the type up by the name as given, so SubClassName must be
				// the namespace-qualified type name inside SubClassAssembly.
				Type classType = SubClassAssembly.GetType(SubClassName);
				// BindingFlags.InvokeMethod with a null target and null arguments calls a static,
				// parameterless ManufactureInstance on the subclass. The "as" cast turns any
				// result that is not a WebInstallation into null instead of throwing here.
				instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as WebInstallation;
			}
			else
			{
				// This is the default route. It builds this class directly through the protected
				// constructor.
				instance = new WebInstallation();
			}
			// A null here means the reflected factory returned null or an object of an unrelated
			// type. Either case is reported as an AomApplicationException and no instance is
			// returned.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallation");
			}
			// Reset runs on the object whichever route produced it, so a subclass instance also
			// goes through this class's Reset before the caller sees it.
			instance.Reset();
			return instance;
        }
        
        #region Schema
        /// <summary>
        /// Returns the fully qualified class name for this object's AOM schema definition.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // This name has to stay identical to the AomXmlClass name and to
            // AomStaticSchemaClassName.
            get { return @"AM.WebInstallation"; }
        }
        /// <summary>
        /// Returns a reference static instance of the AOM schema definition.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Every instance returns the single shared AMSchema.Definition, so schema data is not
            // copied per object.
            get { return AMSchema.Definition; }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Represents AOM attribute [SignedControlsOnly].
        /// </summary>
        public const string SignedControlsOnlySchemaName = "SignedControlsOnly";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool SignedControlsOnly
        {
            // The getter checks two sources in order: first a value stored in m_attributes, then
            // the static schema default. For example, if nothing was ever stored and the schema
            // default is "true", the getter returns true.
            get
            {
                object value;
                // TryGetValue succeeds only after the setter has stored a value under this schema
                // name. Both paths use the SignedControlsOnlySchemaName constant, so the read and
                // the write always use the same key.
                if (m_attributes.TryGetValue(SignedControlsOnlySchemaName, out value))
                {
                    // Convert.ToBoolean accepts the boxed bool the setter stores. It would also
                    // accept a string such as "True" if the dictionary had been filled from
                    // elsewhere.
                    return Convert.ToBoolean(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    // The schema default is converted on every read, because this getter does not
                    // store it in m_attributes. An unset attribute therefore keeps following the
                    // schema rather than becoming fixed at its first read.
                    return Convert.ToBoolean(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                // The getter reaches this throw only when the key is absent from both m_attributes
                // and the static schema. It is an ApplicationException, not a default value.
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.SignedControlsOnly' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The value is stored before the transaction begins, so an exception thrown by
            // OnChanging leaves m_attributes unchanged. An exception from OnChanged or
            // OnPropertyChanged arrives after the store has already happened.
            set
            {
                // isDefault tells listeners whether oldValue came from the schema default rather
                // than from a stored value. If the key is absent from both, oldValue stays null
                // and isDefault stays false.
                bool isDefault = false;
                object oldValue;
                // An existing stored value becomes the old value directly. For example, if true is
                // stored and false is being set, the change arguments carry old true, new false
                // and isDefault false.
                if (!m_attributes.TryGetValue(SignedControlsOnlySchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out AomAttribute attribute))
                    {
                        // The default is converted to bool so that listeners compare like types.
                        // For example, if the schema default is false and the caller sets true,
                        // the change arguments carry old false, new true and isDefault true.
                        oldValue = Convert.ToBoolean(attribute.Default);
                        isDefault = true;
                    }
                }
                // One PropertyArgs object is used for both notifications. It is created here for
                // the changing phase, and its Type is switched to Changed before OnChanged reuses
                // it.
                PropertyArgs eventArgs = new PropertyArgs(this, SignedControlsOnlySchemaName, true, value, oldValue, isDefault);
                // OnChanging runs before the store. A handler that throws therefore stops the
                // assignment, and no transaction has been opened yet.
                OnChanging(this, eventArgs);
                // The indexer adds the key or overwrites it, so setting the same value twice
                // simply stores it again. Both calls still raise the full set of notifications.
                m_attributes[SignedControlsOnlySchemaName] = value;
                // TransactionManager is read once into a local. Begin, Commit, Undo and Rollback
                // therefore all go to the same manager even if the property changes while handlers
                // run.
                Manager transactionMgr = TransactionManager;
                try
                {
                    // Without a manager the notifications still fire, but nothing is committed or
                    // reverted. Every manager call is guarded against null in the same way.
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    // The shared event arguments are switched from the changing phase to Changed
                    // before OnChanged receives them.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    // OnPropertyChanged receives the bare schema name, such as
                    // "SignedControlsOnly", which matches the C# property name. Binding code that
                    // listens for that name therefore sees the update.
                    OnPropertyChanged(SignedControlsOnlySchemaName);
                    // Commit is reached only if both change notifications finish without throwing.
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					// An AomBusinessRuleViolationException raised by a handler leads to Undo. Any
					// other exception leads to Rollback. Either way the exception is rethrown to
					// the caller afterwards.
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						// Rollback is the path for every exception that is not a business rule
						// violation, including failures inside BeginTransaction or Commit.
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    // The caller always receives the exception after the manager has been told to
                    // undo or roll back. The setter never swallows an error.
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [SimpleSettings].
        /// </summary>
        public const string SimpleSettingsSchemaName = "SimpleSettings";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool SimpleSettings
        {
            // The same two-step lookup as SignedControlsOnly applies: first the stored bool, then
            // the schema default under "AM.WebInstallation.SimpleSettings", and an
            // ApplicationException if neither exists.
            get
            {
                object value;
                if (m_attributes.TryGetValue(SimpleSettingsSchemaName, out value))
                {
                    return Convert.ToBoolean(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToBoolean(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.SimpleSettings' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The same order as the other setters applies: old value, OnChanging, store, then
            // OnChanged and OnPropertyChanged inside the optional transaction. A business rule
            // violation leads to Undo and any other exception to Rollback.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(SimpleSettingsSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToBoolean(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, SimpleSettingsSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[SimpleSettingsSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(SimpleSettingsSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [URL].
        /// </summary>
        public const string URLSchemaName = "URL";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public string URL
        {
            // String attributes are read with Convert.ToString. A stored null is therefore
            // returned as an empty string, not as null.
            get
            {
                object value;
                if (m_attributes.TryGetValue(URLSchemaName, out value))
                {
                    // For example, after URL is set to null, the dictionary holds null under "URL"
                    // and this line returns an empty string. The schema default is not used in
                    // that case, because the key exists.
                    return Convert.ToString(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    // Convert.ToString also turns a null schema default into an empty string, so
                    // this getter does not return null from either source.
                    return Convert.ToString(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.URL' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The raw value, which may be null, is stored without conversion. The change arguments
            // therefore carry exactly what the caller passed, while readers later see the
            // Convert.ToString result.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(URLSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out AomAttribute attribute))
                    {
                        // The old default is converted to string so that listeners get a string
                        // even when the schema holds another type. A null default becomes an empty
                        // string.
                        oldValue = Convert.ToString(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, URLSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                // Storing null still creates the key. From then on the getter returns an empty
                // string and no longer reads the schema default.
                m_attributes[URLSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(URLSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [UseRegularExpressionURL].
        /// </summary>
        public const string UseRegularExpressionURLSchemaName = "UseRegularExpressionURL";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool UseRegularExpressionURL
        {
            // The getter follows the bool pattern of SignedControlsOnly, reading
            // "UseRegularExpressionURL" and falling back to the matching schema entry.
            get
            {
                object value;
                if (m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out value))
                {
                    return Convert.ToBoolean(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToBoolean(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionURL' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The setter follows the same notification and transaction order as the other setters.
            // The new bool is stored before OnChanged runs.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToBoolean(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, UseRegularExpressionURLSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[UseRegularExpressionURLSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UseRegularExpressionURLSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [SourceURL].
        /// </summary>
        public const string SourceURLSchemaName = "SourceURL";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public string SourceURL
        {
            // The getter uses the string pattern of URL: a stored null or a null default is
            // returned as an empty string.
            get
            {
                object value;
                if (m_attributes.TryGetValue(SourceURLSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToString(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.SourceURL' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The setter stores the raw string, including null, before the transaction opens. The
            // change arguments carry that raw value.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(SourceURLSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToString(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, SourceURLSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[SourceURLSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(SourceURLSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [UseRegularExpressionInstallerURL].
        /// </summary>
        public const string UseRegularExpressionInstallerURLSchemaName = "UseRegularExpressionInstallerURL";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool UseRegularExpressionInstallerURL
        {
            // The getter follows the bool pattern, reading "UseRegularExpressionInstallerURL" and
            // falling back to the schema default of the same qualified name.
            get
            {
                object value;
                if (m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out value))
                {
                    return Convert.ToBoolean(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToBoolean(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionInstallerURL' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The setter follows the shared order: old value, OnChanging, store, then OnChanged
            // and OnPropertyChanged with commit or revert.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToBoolean(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, UseRegularExpressionInstallerURLSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[UseRegularExpressionInstallerURLSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UseRegularExpressionInstallerURLSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [ClassID].
        /// </summary>
        public const string ClassIDSchemaName = "ClassID";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public string ClassID
        {
            // The getter uses the string pattern, so ClassID never reads as null; a missing value
            // comes back as an empty string.
            get
            {
                object value;
                if (m_attributes.TryGetValue(ClassIDSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToString(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.ClassID' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // Whatever string is passed, including null or an empty string, is stored without
            // validation. Only the change handlers can reject it, and only by throwing.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(ClassIDSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToString(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, ClassIDSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[ClassIDSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ClassIDSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [MinimumVersion].
        /// </summary>
        public const string MinimumVersionSchemaName = "MinimumVersion";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public string MinimumVersion
        {
            // MinimumVersion is kept as a plain string. This getter does no version parsing or
            // comparison, so any text the setter stored comes back as is.
            get
            {
                object value;
                if (m_attributes.TryGetValue(MinimumVersionSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToString(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.MinimumVersion' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // No format check or ordering against MaximumVersion is done here. Any string is
            // stored and then announced through the change events.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(MinimumVersionSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToString(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, MinimumVersionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[MinimumVersionSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(MinimumVersionSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Represents AOM attribute [MaximumVersion].
        /// </summary>
        public const string MaximumVersionSchemaName = "MaximumVersion";
        /// <summary>
        /// Setter: Stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema attribute.
        /// </summary>
        [AomXmlAttribute]
        public string MaximumVersion
        {
            // Like MinimumVersion, this getter returns free text, or an empty string in place of
            // null.
            get
            {
                object value;
                if (m_attributes.TryGetValue(MaximumVersionSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out AomAttribute attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    return Convert.ToString(attribute.Default);
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The attribute 'AM.WebInstallation.MaximumVersion' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // The setter stores the string independently of MinimumVersion. The two values are not
            // compared by this property.
            set
            {
                bool isDefault = false;
                object oldValue;
                if (!m_attributes.TryGetValue(MaximumVersionSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out AomAttribute attribute))
                    {
                        oldValue = Convert.ToString(attribute.Default);
                        isDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, MaximumVersionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                m_attributes[MaximumVersionSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(MaximumVersionSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// Represents AOM enum [PolicyAction].
        /// </summary>
        public const string PolicyActionSchemaName = "PolicyAction";
        /// <summary>
        /// Setter: Validates and stores the value and raises change notifications within a transaction.
        /// Getter: Returns the value for the corresponding schema enum.
        /// </summary>
        [AomXmlEnum(Type = "Integer")]
        public ControlPanelURMPolicy PolicyAction
        {
            // The enum is kept in m_enums, not m_attributes, and is looked up in the schema's
            // Enums table rather than its Attributes table.
            get
            {
                object value;
                if(m_enums.TryGetValue(PolicyActionSchemaName, out value))
                {
                    // The stored enum is turned into text and parsed back into
                    // ControlPanelURMPolicy. A stored value that is not this enum but whose text
                    // names one of its members would therefore still read back correctly.
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), value.ToString());
                }
                else if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out AomEnum attribute))
                {
                    #region disable warning 162
#pragma warning disable 162
                    // Enum.Parse accepts either a member name or a numeric string from the schema
                    // value. A numeric string parses even when no member has that number.
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), attribute.Value.ToString());
#pragma warning restore 162
                    #endregion //disable warning 162
                }
                throw new System.ApplicationException
                ("ERROR: The enum 'AM.WebInstallation.PolicyAction' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
           }
            // Unlike the attribute setters, this setter validates before doing anything else. A
            // rejected value causes no events, no store and no transaction.
            set
            {
                // The ArgumentOutOfRangeException message lists
                // ControlPanelURMPolicyHelpers.AllowedValues, so callers can see which values are
                // accepted.
                if (!ControlPanelURMPolicyHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value",
                        "The 'value' parameter is invalid. It must be one of the following: " +
                        ControlPanelURMPolicyHelpers.AllowedValues);
                }
				 
                bool isDefault = false;
                object oldValue;
                // The old value comes from m_enums if present; otherwise the schema default is
                // parsed into the enum type so that listeners compare enum with enum.
                if (!m_enums.TryGetValue(PolicyActionSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out AomEnum attribute))
                    {
                        isDefault = true;
                        // isDefault is set before the parse here. If Enum.Parse throws on a bad
                        // schema value, the exception propagates out of the setter before
                        // OnChanging is raised.
                        oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), attribute.Value.ToString());
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, PolicyActionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, eventArgs);
                // The boxed enum is stored as is. The getter later converts it back with ToString
                // and Enum.Parse.
                m_enums[PolicyActionSchemaName] = value;
                Manager transactionMgr = TransactionManager;
                try
                {
                    if (transactionMgr != null)
                        transactionMgr.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PolicyActionSchemaName);
                    if (transactionMgr != null)
                        transactionMgr.Commit();
                }
				catch(Exception ex)
				{
					// The same split as the attribute setters applies: a business rule violation
					// leads to Undo, anything else to Rollback, and the exception is always
					// rethrown.
					if(ex is AomBusinessRuleViolationException)
					{
						if (transactionMgr != null)
							transactionMgr.Undo();
					}
					else
					{
						if (transactionMgr != null)
							transactionMgr.Rollback();
					}
                    throw ex;
                }
            }
        }
        #endregion
        /// <summary>
        /// String conversion returns the inherited Xml property, so logging or displaying the
        /// object shows that text rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }

        #region Static Class Name
        /// <summary>
        /// This holds the same qualified name as AomSchemaClassName, but as a static field, so it
        /// can be read without creating an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = @"AM.WebInstallation";
        #endregion
    }
    #endregion
}
