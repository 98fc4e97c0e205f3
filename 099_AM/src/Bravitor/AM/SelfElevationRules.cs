/*
 * Holds one set of self-elevation settings as an Aom object: six boolean flags, one filter-mode
 * enum and four child collections. All of them live in the base class's keyed stores
 * (m_attributes, m_enums, m_objects) under the schema-name constants. Instances come from
 * ManufactureInstance, which can hand creation to a subclass found by reflection and calls Reset
 * on the result before returning it. Getters fall back to defaults from AMSchema.Definition.Static
 * while a key is absent, and collection getters create and subscribe an empty child on first read.
 * Every setter runs in the same order: take the old value, raise OnChanging, store, then raise
 * OnChanged and OnPropertyChanged inside an optional transaction that is committed, undone or
 * rolled back.
 */
namespace Bravitor.AM
{
    using System;
    using System.Reflection;
    using System.Xml;

    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Serialization.Attributes;

    /// <summary>
    /// The FullyQualifiedName given here is the same text returned by AomSchemaClassName and held
    /// in AomStaticSchemaClassName, so a change to one of the three needs the same change in the
    /// others.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute( FullyQualifiedName = "AM.SelfElevationRules" )]
    public class SelfElevationRules : AomObject
    {

        /// <summary>
        /// This is static, so setting it affects every later ManufactureInstance call in the
        /// AppDomain, not one instance. The redirect is used only when this and SubClassName are
        /// both set and the name is non-empty.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>
        /// Passed to Assembly.GetType, so it must be the namespace-qualified type name and its case
        /// must match. An empty string is treated the same as null and keeps the default
        /// construction path.
        /// </summary>
        public static string   SubClassName     = null;

        /// <summary>
        /// Each of these names is the key under which its property is stored in m_attributes,
        /// m_enums or m_objects, and the name reported through OnPropertyChanged. The matching
        /// static schema entry is found under "AM.SelfElevationRules." followed by the same name,
        /// so renaming a constant changes both the storage key and the schema lookup.
        /// </summary>
        public const string SelfElevationEnabledSchemaName = "SelfElevationEnabled";
        public const string HideRunAsSchemaName = "HideRunAs";
        public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";
        public const string MakeAccessibleSchemaName = "MakeAccessible";
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
        public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";
        public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";
        public const string FiltermodeSchemaName = "Filtermode";
        public const string SelfElevationFilesSchemaName = "SelfElevationFiles";
        public const string SelfElevationFoldersSchemaName = "SelfElevationFolders";
        public const string SelfElevationSignaturesSchemaName = "SelfElevationSignatures";
        public const string SelfElevationGroupsSchemaName = "SelfElevationGroups";

        /// <summary>
        /// Protected, so outside code has to go through ManufactureInstance, which also calls
        /// Reset, while subclasses can still chain to it.
        /// </summary>
        protected SelfElevationRules() 
        {
        }

        /// <summary>
        /// Returns a new, Reset instance, either of this class or of the configured subclass.
        /// Failure to get a SelfElevationRules-compatible object ends in AomApplicationException
        /// rather than a null return.
        /// </summary>
        public static SelfElevationRules ManufactureInstance()
        {
            SelfElevationRules anObject = null;
            // All three checks must pass, so the subclass path needs the assembly and a non-empty
            // name. For example, SubClassName = "" with an assembly set still builds a plain
            // SelfElevationRules.
            if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
            {
                // The type is resolved on every call, so changes to the two static fields take
                // effect on the next call without any cache to clear.
                Type subClassAomType = SubClassAssembly.GetType( SubClassName );
                // Calls a member named ManufactureInstance with no target object and no arguments,
                // so the subclass has to provide it as a static, parameterless method. The "as"
                // cast turns any result that is not a SelfElevationRules into null, which the
                // check below reports.
                anObject = subClassAomType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as SelfElevationRules;
            }
            else
            {
                // The plain constructor path, taken whenever the subclass redirect is not fully
                // configured.
                anObject = new SelfElevationRules();                
            }

            // Only the reflection path can leave anObject null here, because direct construction
            // with new always yields an object.
            if ( anObject == null )
            {
                throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class SelfElevationRules" );
            }

            // Reset runs on both paths, so a subclass's own ManufactureInstance result is reset
            // again here before the caller receives it.
            anObject.Reset();

            return anObject;
        }

        /// <summary>
        /// Category groups this property under "Aom Schema Definition" in property-grid style
        /// editors. It has no effect on storage.
        /// </summary>
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            // Must stay identical to the FullyQualifiedName on the class attribute and to
            // AomStaticSchemaClassName.
            get { return "AM.SelfElevationRules"; }
        }

        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // The same AMSchema.Definition whose Static part the property getters and setters
            // query for defaults.
            get { return AMSchema.Definition; }
        }
		
        /// <summary>
        /// Reads the stored flag when one is present, otherwise the schema default. Setting it
        /// always raises OnChanging, stores, then raises OnChanged and OnPropertyChanged, even when
        /// the new value equals the old one, because there is no equality check.
        /// </summary>
        [AomXmlAttribute()]
        public bool SelfElevationEnabled
        {
            get 
			{
                // Only the presence of the key decides between stored value and default. A stored
                // false is returned as false, not replaced by the default.
                if ( m_attributes.ContainsKey( SelfElevationEnabledSchemaName ) )
                {
                    bool theValue;
                    // Convert.ToBoolean accepts a boxed bool, a nonzero or zero number, or the
                    // strings "True"/"False" in any case. A value of another kind put into
                    // m_attributes under this key would make the getter throw.
                    theValue = Convert.ToBoolean( m_attributes[SelfElevationEnabledSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The full schema key is the class schema name plus "." plus the property
                    // name, here "AM.SelfElevationRules.SelfElevationEnabled".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.SelfElevationEnabled", out attribute ) )
                    {
                        // The default is returned but not written to m_attributes, so the key
                        // stays absent and every later read repeats this lookup until a value is
                        // set.
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						// Reached only when the key is absent from both m_attributes and the
						// static schema. A getter never returns an invented false in that case.
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.SelfElevationEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                // True only when no value was stored yet and the schema has a default. In that
                // case the default is reported as the old value.
                bool wasDefaultValue = false;
                object oldValue;
                // On a miss TryGetValue leaves oldValue null. If the schema also lacks the
                // attribute, the event carries a null old value with wasDefaultValue false.
                if ( !m_attributes.TryGetValue( SelfElevationEnabledSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.SelfElevationEnabled", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                // One PropertyArgs object carries the new value, old value and default flag to
                // both OnChanging and OnChanged.
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, SelfElevationEnabledSchemaName, true, value, oldValue, wasDefaultValue );
				// OnChanging runs before the store, so a handler that throws here stops the
				// assignment with m_attributes unchanged and no transaction started.
				OnChanging( this, e );
            
                // The value is written before the transaction begins. If the events below throw
                // and there is no transaction manager, the new value stays stored while the
                // exception propagates.
                m_attributes[SelfElevationEnabledSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                // The try covers only the OnChanged/OnPropertyChanged phase and the commit, not
                // OnChanging or the store above it.
                try
                {
                    if ( tm != null )
                    {
                        // A transaction is opened only when a manager exists. Without one the
                        // events run and no Commit, Undo or Rollback is called.
                        tm.BeginTransaction();
                    }

                    // The same args object seen by OnChanging is reused, with Type switched to Set
                    // so listeners on OnChanged see a completed set.
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    // Listeners are notified with the schema name, "SelfElevationEnabled", not
                    // with a fully qualified schema key.
                    OnPropertyChanged( SelfElevationEnabledSchemaName );
                
                    if ( tm != null )
                    {
                        // Commit happens only after both notifications return without throwing.
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // Business-rule violations are singled out from every other exception and
                    // handled by Undo. All other exceptions get Rollback.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            // Undo is the response chosen for AomBusinessRuleViolationException
                            // only.
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            // Rollback is the response chosen for every exception other than a
                            // business-rule violation.
                            tm.Rollback();
                        }
                    }
                    // The exception is passed on to the caller after Undo or Rollback, so a failed
                    // set is never silently swallowed.
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Same storage and event pattern as SelfElevationEnabled, keyed by HideRunAsSchemaName.
        /// </summary>
        [AomXmlAttribute()]
        public bool HideRunAs
        {
            get 
			{
                // Example: while HideRunAs has no entry, reads return the schema default. After an
                // assignment of false the key exists and false is returned whatever the default
                // is.
                if ( m_attributes.ContainsKey( HideRunAsSchemaName ) )
                {
                    bool theValue;
                    theValue = Convert.ToBoolean( m_attributes[HideRunAsSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The lookup key is "AM.SelfElevationRules.HideRunAs". It has to match the
                    // static schema entry exactly.
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.HideRunAs", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						// Thrown only when the flag has no stored value and no schema entry.
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.HideRunAs' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                // A stored value, present, becomes oldValue as the raw object from m_attributes.
                // Only the default branch converts with Convert.ToBoolean.
                if ( !m_attributes.TryGetValue( HideRunAsSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.HideRunAs", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, HideRunAsSchemaName, true, value, oldValue, wasDefaultValue );
				// A handler that throws here leaves HideRunAs unchanged.
				OnChanging( this, e );
            
                // Written before OnChanged, so OnChanged listeners reading HideRunAs see the new
                // value.
                m_attributes[HideRunAsSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( HideRunAsSchemaName );
                
                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // With no manager, neither Undo nor Rollback runs and the exception is just
                    // rethrown.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Boolean flag stored under ChangeOwnershipToAdminSchemaName, with the same default
        /// fallback and change pipeline as the other flags.
        /// </summary>
        [AomXmlAttribute()]
        public bool ChangeOwnershipToAdmin
        {
            get 
			{
                // A key removed from m_attributes by other code sends reads back to the schema
                // default rather than to false.
                if ( m_attributes.ContainsKey( ChangeOwnershipToAdminSchemaName ) )
                {
                    bool theValue;
                    theValue = Convert.ToBoolean( m_attributes[ChangeOwnershipToAdminSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The key is "AM.SelfElevationRules.ChangeOwnershipToAdmin".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ChangeOwnershipToAdmin", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.ChangeOwnershipToAdmin' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                // Example: first assignment with a schema default of false gives oldValue false
                // and wasDefaultValue true. A second assignment finds the stored entry, so
                // wasDefaultValue is false.
                if ( !m_attributes.TryGetValue( ChangeOwnershipToAdminSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ChangeOwnershipToAdmin", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ChangeOwnershipToAdminSchemaName, true, value, oldValue, wasDefaultValue );
				// OnChanging handlers receive the args before any storage change and can inspect
				// old and new values.
				OnChanging( this, e );
            
                // The entry now exists, so later reads skip the schema lookup.
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        // The transaction wraps only event delivery. The store above is outside
                        // it.
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( ChangeOwnershipToAdminSchemaName );
                
                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // The exception's runtime type is tested with "as", so subclasses of
                    // AomBusinessRuleViolationException also take the Undo branch.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Boolean flag under MakeAccessibleSchemaName, same pattern as the flags above.
        /// </summary>
        [AomXmlAttribute()]
        public bool MakeAccessible
        {
            get 
			{
                if ( m_attributes.ContainsKey( MakeAccessibleSchemaName ) )
                {
                    bool theValue;
                    // Example: an entry holding the string "true" converts to true and an entry
                    // holding 0 converts to false, following Convert.ToBoolean.
                    theValue = Convert.ToBoolean( m_attributes[MakeAccessibleSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The key is "AM.SelfElevationRules.MakeAccessible".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.MakeAccessible", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.MakeAccessible' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                if ( !m_attributes.TryGetValue( MakeAccessibleSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    // The schema default is looked up only to fill the event's old value. Nothing
                    // is stored from it.
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.MakeAccessible", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, MakeAccessibleSchemaName, true, value, oldValue, wasDefaultValue );
				// Throwing here prevents the store and all later events for this assignment.
				OnChanging( this, e );
            
                // Assigning the value the property already has still overwrites the entry and
                // raises every event.
                m_attributes[MakeAccessibleSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( MakeAccessibleSchemaName );
                
                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // Exception handling matches the other setters: Undo for business-rule
                    // violations, Rollback otherwise, then rethrow.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Boolean flag under TrustedOwnershipCheckingSchemaName, same pattern as the flags above.
        /// </summary>
        [AomXmlAttribute()]
        public bool TrustedOwnershipChecking
        {
            get 
			{
                // Only the stored entry or the schema default is consulted. There is no hard-coded
                // fallback value.
                if ( m_attributes.ContainsKey( TrustedOwnershipCheckingSchemaName ) )
                {
                    bool theValue;
                    theValue = Convert.ToBoolean( m_attributes[TrustedOwnershipCheckingSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The key is "AM.SelfElevationRules.TrustedOwnershipChecking".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.TrustedOwnershipChecking", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.TrustedOwnershipChecking' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                // With no stored entry and no schema entry, the event carries a null old value and
                // wasDefaultValue false.
                if ( !m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.TrustedOwnershipChecking", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, wasDefaultValue );
				OnChanging( this, e );
            
                // The stored object is a boxed bool, which the getter's Convert.ToBoolean returns
                // unchanged.
                m_attributes[TrustedOwnershipCheckingSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    // Listeners receive "TrustedOwnershipChecking" as the property name.
                    OnPropertyChanged( TrustedOwnershipCheckingSchemaName );
                
                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Boolean flag under ApplyToChildProcessesSchemaName, same pattern as the flags above.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToChildProcesses
        {
            get 
			{
                // Reads never write, so calling the getter never creates an entry for this flag.
                if ( m_attributes.ContainsKey( ApplyToChildProcessesSchemaName ) )
                {
                    bool theValue;
                    theValue = Convert.ToBoolean( m_attributes[ApplyToChildProcessesSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The key is "AM.SelfElevationRules.ApplyToChildProcesses".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ApplyToChildProcesses", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.ApplyToChildProcesses' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                // The old value has to be taken before the store, because the store overwrites the
                // same key.
                if ( !m_attributes.TryGetValue( ApplyToChildProcessesSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ApplyToChildProcesses", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ApplyToChildProcessesSchemaName, true, value, oldValue, wasDefaultValue );
				OnChanging( this, e );
            
                // Overwrites any earlier entry for this key. There is only ever one entry per
                // flag.
                m_attributes[ApplyToChildProcessesSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( ApplyToChildProcessesSchemaName );
                
                    if ( tm != null )
                    {
                        // Commit runs only on the success path. The catch block never commits.
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Boolean flag under ApplyToOpenSaveSchemaName, same pattern as the flags above.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToOpenSave
        {
            get 
			{
                // As with the other flags, a present key wins even over a schema default that
                // differs.
                if ( m_attributes.ContainsKey( ApplyToOpenSaveSchemaName ) )
                {
                    bool theValue;
                    theValue = Convert.ToBoolean( m_attributes[ApplyToOpenSaveSchemaName] );
					return theValue;
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null ;
                    // The key is "AM.SelfElevationRules.ApplyToOpenSave".
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ApplyToOpenSave", out attribute ) )
                    {
                        return Convert.ToBoolean( attribute.Default );
                    }
                    else
                    {
						throw new ApplicationException( "ERROR: The attribute 'AM.SelfElevationRules.ApplyToOpenSave' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                bool wasDefaultValue = false;
                object oldValue;
                // Example: with the schema default true and no entry, assigning false reports
                // oldValue true, wasDefaultValue true, new value false.
                if ( !m_attributes.TryGetValue( ApplyToOpenSaveSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute attribute = null;
                    if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.SelfElevationRules.ApplyToOpenSave", out attribute ) )
                    {
                        oldValue = Convert.ToBoolean( attribute.Default );
                        wasDefaultValue = true;
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ApplyToOpenSaveSchemaName, true, value, oldValue, wasDefaultValue );
				OnChanging( this, e );
            
                // The boxed new value replaces or creates the entry.
                m_attributes[ApplyToOpenSaveSchemaName] = value;
            
                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( ApplyToOpenSaveSchemaName );
                
                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // Undo for AomBusinessRuleViolationException, Rollback for anything else. Both
                    // are skipped when there is no transaction manager.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Unlike the flags, this value lives in m_enums and its default comes from the schema's
        /// Enums table, not from Attributes.
        /// </summary>
        [AomXmlEnumAttribute( Type = "Integer" )]
        public SelfElevationFilterMode Filtermode
        {
            get 
			{
                if ( m_enums.ContainsKey( FiltermodeSchemaName ) )
                {
                    // The stored value is a SelfElevationFilterMode, so ToString gives its member
                    // name and Enum.Parse turns it back into the same member. A numeric entry such
                    // as 2 becomes "2", which Enum.Parse also accepts as that underlying value.
                    return (SelfElevationFilterMode)Enum.Parse( typeof(SelfElevationFilterMode), m_enums[FiltermodeSchemaName].ToString() ); 
                } 
				else 
				{
                    ValroTro.Aom.Schema.Structures.AomEnum enumeration = null;
                    if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.SelfElevationRules.Filtermode", out enumeration ) )
                    {
                        // The schema default goes through the same ToString and Enum.Parse path as
                        // a stored value, so it may be held as a name or a number.
                        return (SelfElevationFilterMode)Enum.Parse( typeof(SelfElevationFilterMode), enumeration.Value.ToString() ); 
                    }
                    else
                    {
						// Thrown when neither m_enums nor the static schema's Enums table has this
						// key.
						throw new ApplicationException( "ERROR: The enum 'AM.SelfElevationRules.Filtermode' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
				}
            }

            set 
			{
                // Validation comes first, so an invalid value raises no event, records no old
                // value and leaves m_enums unchanged.
                if ( !SelfElevationFilterModeHelpers.IsValid( value ) )
                {
                    // The message lists SelfElevationFilterModeHelpers.AllowedValues so the caller
                    // sees the accepted set.
                    throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + SelfElevationFilterModeHelpers.AllowedValues );
                }
                bool wasDefaultValue = false;
                object oldValue;
                // A present entry becomes oldValue as stored. The default branch parses the schema
                // value into the enum type.
                if ( !m_enums.TryGetValue( FiltermodeSchemaName, out oldValue ) )
                {
                    ValroTro.Aom.Schema.Structures.AomEnum enumeration = null;
                    if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.SelfElevationRules.Filtermode", out enumeration ) )
                    {
                        // The flag is set before Enum.Parse runs, so it is set even if that parse
                        // then throws and ends the setter.
                        wasDefaultValue = true;
						oldValue = (SelfElevationFilterMode)Enum.Parse( typeof(SelfElevationFilterMode), enumeration.Value.ToString() ); 
                    }
                }

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, FiltermodeSchemaName, true, value, oldValue, wasDefaultValue );
                // A handler that throws here leaves m_enums unchanged.
                OnChanging( this, e );

                // Stored as the enum value itself, which the getter round-trips through ToString
                // and Enum.Parse.
                m_enums[FiltermodeSchemaName] = value; 

                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    // Listeners receive "Filtermode" as the property name.
                    OnPropertyChanged( FiltermodeSchemaName );

                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Browsable(false) hides this collection from property-grid style editors. It is still
        /// readable and writable in code.
        /// </summary>
        [AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FileCollection SelfElevationFiles
        {
            get 
			{
                // An existing child, including one set through the setter, is returned as is with
                // a direct cast.
                if ( m_objects.ContainsKey( SelfElevationFilesSchemaName ) )
                {
                    return (FileCollection)m_objects[ SelfElevationFilesSchemaName ];
                }
                else
                {
                    // The first read creates an empty collection, stores it and subscribes to it,
                    // so a get changes m_objects. The getter itself raises no OnChanging or
                    // OnChanged.
                    FileCollection theObject = FileCollection.ManufactureInstance( );
                    // If ManufactureInstance yields null, nothing is stored and null is returned,
                    // so the next read tries to create the collection again.
                    if ( theObject != null )
                    {
                        m_objects[ SelfElevationFilesSchemaName ] = theObject;
                        SubscribeToChildObject( SelfElevationFilesSchemaName, theObject );
                    }
                    return theObject;
                }
            }

            set 
			{
                // A collection already owned is refused before any event or state change. Null is
                // allowed and clears the child.
                if ( value != null && value.IsOwned )
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException( );
                }
                object oldValue;
                bool wasDefaultValue = false;
                // oldValue is left null when there is no entry.
                m_objects.TryGetValue( SelfElevationFilesSchemaName, out oldValue );
                // The default flag for child objects comes from IsObjectNull, not from a schema
                // lookup.
                wasDefaultValue = IsObjectNull( SelfElevationFilesSchemaName );

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, SelfElevationFilesSchemaName, true, value, oldValue, wasDefaultValue );
                // A handler that throws here leaves the current child and its subscription in
                // place.
                OnChanging( this, e );

                // The old child is unsubscribed only when one existed, before the key is
                // overwritten.
                if ( oldValue != null )
                {
                    UnsubscribeFromChildObject( SelfElevationFilesSchemaName );
                }
                m_objects[SelfElevationFilesSchemaName] = value; 
                if ( value == null )
                {
                    // Assigning null removes the key entirely. Example: set SelfElevationFiles to
                    // null, then read it, and the getter manufactures and subscribes a new empty
                    // FileCollection.
                    m_objects.Remove( SelfElevationFilesSchemaName );
                }
                if ( value != null )
                {
                    // The new child is subscribed before OnChanged fires, so listeners see it
                    // attached.
                    SubscribeToChildObject( SelfElevationFilesSchemaName, value );
                }

                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    // Listeners receive "SelfElevationFiles" as the property name.
                    OnPropertyChanged( SelfElevationFilesSchemaName );

                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Lazily created FolderCollection child, same ownership, subscription and event pattern as
        /// SelfElevationFiles.
        /// </summary>
        [AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection SelfElevationFolders
        {
            get 
			{
                if ( m_objects.ContainsKey( SelfElevationFoldersSchemaName ) )
                {
                    return (FolderCollection)m_objects[ SelfElevationFoldersSchemaName ];
                }
                else
                {
                    // Created only when no entry exists. Once stored, the same instance is
                    // returned until replaced or set to null.
                    FolderCollection theObject = FolderCollection.ManufactureInstance( );
                    if ( theObject != null )
                    {
                        m_objects[ SelfElevationFoldersSchemaName ] = theObject;
                        SubscribeToChildObject( SelfElevationFoldersSchemaName, theObject );
                    }
                    return theObject;
                }
            }

            set 
			{
                // An owned collection is rejected with AomObjectAlreadyOwnedException before
                // anything else happens.
                if ( value != null && value.IsOwned )
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException( );
                }
                object oldValue;
                bool wasDefaultValue = false;
                m_objects.TryGetValue( SelfElevationFoldersSchemaName, out oldValue );
                // wasDefaultValue reflects IsObjectNull for this key at the time of the
                // assignment.
                wasDefaultValue = IsObjectNull( SelfElevationFoldersSchemaName );

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, SelfElevationFoldersSchemaName, true, value, oldValue, wasDefaultValue );
                OnChanging( this, e );

                if ( oldValue != null )
                {
                    // Old child is detached before the replacement is stored.
                    UnsubscribeFromChildObject( SelfElevationFoldersSchemaName );
                }
                m_objects[SelfElevationFoldersSchemaName] = value; 
                if ( value == null )
                {
                    // A null assignment leaves no entry, so the next get recreates an empty
                    // collection.
                    m_objects.Remove( SelfElevationFoldersSchemaName );
                }
                if ( value != null )
                {
                    // Only a non-null value is subscribed.
                    SubscribeToChildObject( SelfElevationFoldersSchemaName, value );
                }

                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( SelfElevationFoldersSchemaName );

                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // Undo for business-rule violations, Rollback otherwise. The child swap above
                    // happened before the transaction began.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Lazily created SignatureFileCollection child, same ownership, subscription and event
        /// pattern as the other collections.
        /// </summary>
        [AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection SelfElevationSignatures
        {
            get 
			{
                if ( m_objects.ContainsKey( SelfElevationSignaturesSchemaName ) )
                {
                    return (SignatureFileCollection)m_objects[ SelfElevationSignaturesSchemaName ];
                }
                else
                {
                    // First access manufactures, stores and subscribes the collection in one step.
                    SignatureFileCollection theObject = SignatureFileCollection.ManufactureInstance( );
                    if ( theObject != null )
                    {
                        m_objects[ SelfElevationSignaturesSchemaName ] = theObject;
                        SubscribeToChildObject( SelfElevationSignaturesSchemaName, theObject );
                    }
                    return theObject;
                }
            }

            set 
			{
                // An owned collection is refused before any event or state change.
                if ( value != null && value.IsOwned )
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException( );
                }
                object oldValue;
                bool wasDefaultValue = false;
                m_objects.TryGetValue( SelfElevationSignaturesSchemaName, out oldValue );
                // The default flag for this child comes from IsObjectNull, evaluated before the
                // swap.
                wasDefaultValue = IsObjectNull( SelfElevationSignaturesSchemaName );

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, SelfElevationSignaturesSchemaName, true, value, oldValue, wasDefaultValue );
                OnChanging( this, e );

                if ( oldValue != null )
                {
                    // The previous child is unsubscribed before it is replaced.
                    UnsubscribeFromChildObject( SelfElevationSignaturesSchemaName );
                }
                m_objects[SelfElevationSignaturesSchemaName] = value; 
                if ( value == null )
                {
                    // A null assignment removes the key instead of storing null.
                    m_objects.Remove( SelfElevationSignaturesSchemaName );
                }
                if ( value != null )
                {
                    SubscribeToChildObject( SelfElevationSignaturesSchemaName, value );
                }

                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    // Listeners receive "SelfElevationSignatures" as the property name.
                    OnPropertyChanged( SelfElevationSignaturesSchemaName );

                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Lazily created ApplicationGroupReferenceDictionary child, same ownership, subscription
        /// and event pattern as the other collections.
        /// </summary>
        [AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public ApplicationGroupReferenceDictionary SelfElevationGroups
        {
            get 
			{
                if ( m_objects.ContainsKey( SelfElevationGroupsSchemaName ) )
                {
                    return (ApplicationGroupReferenceDictionary)m_objects[ SelfElevationGroupsSchemaName ];
                }
                else
                {
                    // Created on first read and kept in m_objects.
                    ApplicationGroupReferenceDictionary theObject = ApplicationGroupReferenceDictionary.ManufactureInstance( );
                    if ( theObject != null )
                    {
                        m_objects[ SelfElevationGroupsSchemaName ] = theObject;
                        SubscribeToChildObject( SelfElevationGroupsSchemaName, theObject );
                    }
                    return theObject;
                }
            }

            set 
			{
                // An owned dictionary is rejected before the old value is read or any event fires.
                if ( value != null && value.IsOwned )
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException( );
                }
                object oldValue;
                bool wasDefaultValue = false;
                m_objects.TryGetValue( SelfElevationGroupsSchemaName, out oldValue );
                // The default flag for this child comes from IsObjectNull, evaluated before the
                // swap.
                wasDefaultValue = IsObjectNull( SelfElevationGroupsSchemaName );

                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, SelfElevationGroupsSchemaName, true, value, oldValue, wasDefaultValue );
                OnChanging( this, e );

                if ( oldValue != null )
                {
                    // Detaches the previous dictionary only when one was stored.
                    UnsubscribeFromChildObject( SelfElevationGroupsSchemaName );
                }
                m_objects[SelfElevationGroupsSchemaName] = value; 
                if ( value == null )
                {
                    // A null assignment removes the key, so the next get builds a fresh empty
                    // dictionary.
                    m_objects.Remove( SelfElevationGroupsSchemaName );
                }
                if ( value != null )
                {
                    // The replacement is attached before OnChanged, matching the other collection
                    // setters.
                    SubscribeToChildObject( SelfElevationGroupsSchemaName, value );
                }

                //
                // Fire the property set event and ensure it's wrapped in a transaction (if one exists).
                //
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if ( tm != null )
                    {
                        tm.BeginTransaction();
                    }

                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged( this, e );
                    OnPropertyChanged( SelfElevationGroupsSchemaName );

                    if ( tm != null )
                    {
                        tm.Commit();
                    }
                }
                catch ( Exception exc )
                {
                    // Undo for business-rule violations, Rollback otherwise, then the exception
                    // goes to the caller.
                    if ( exc as ValroTro.Aom.AomBusinessRuleViolationException != null )
                    {
                        if ( tm != null )
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if ( tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw exc;
                }
            }
        }
		
        /// <summary>
        /// Returns the base class's Xml text, so string conversion or concatenation yields the
        /// serialized form rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return base.Xml;
        }

        /// <summary>
        /// A static field with the same text as AomSchemaClassName, usable without an instance. It
        /// is not const, so assigning to it changes the value for every reader.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.SelfElevationRules";
    }
}
