/*
 * Builds and exposes a rule object whose settings live in inherited keyed stores: boolean flags in
 * m_attributes, one enum in m_enums and two child dictionaries in m_objects, each keyed by its
 * short schema name. Since the constructor is protected, outside code gets instances from
 * ManufactureInstance, which can hand creation to a subclass named through the static
 * SubClassAssembly and SubClassName fields and then calls Reset. Reads fall back to the static
 * schema's default when nothing is stored, looked up under the full "AM.DefaultRules.<name>" key,
 * and throw if the schema lacks that entry. Every setter follows one order: raise OnChanging,
 * store the value, then raise OnChanged and OnPropertyChanged inside a transaction of the cached
 * TransactionManager, undoing on business-rule violations and rolling back on other failures
 * before rethrowing.
 */
using System;

using System.Reflection;
using System.Collections.Generic;
using System.Security.Permissions;

using ValroTro.Aom.Schema.Structures;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
    /// <summary>
    /// Rule set that will be used by default
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute( FullyQualifiedName = "AM.DefaultRules" )]
    public partial class DefaultRules : ValroTro.Aom.Generic.AomObject
    {
        #region Manufacture Instance

        /// <summary>
        /// Assembly searched for the replacement type; being static, once set it affects every
        /// later ManufactureInstance call in the process, and it only takes effect when
        /// SubClassName is also set to a non-zero-length name.
        /// </summary>
        public static Assembly SubClassAssembly;
        /// <summary>
        /// Full type name looked up inside SubClassAssembly; if it is null or has zero length,
        /// ManufactureInstance builds a plain DefaultRules instead, even when SubClassAssembly is
        /// set.
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// This method is used internally to manufacture instances of AM.DefaultRules
        /// </summary>
        protected DefaultRules(  ){

		}

        /// <summary>
        /// This method is used internally to manufacture instances of AM.DefaultRules
        /// </summary>
        public static DefaultRules ManufactureInstance( ){
		    // Starts as null so the single check below covers both a failed reflective call and a
		    // result of the wrong type.
		    DefaultRules _instance = null;

            // All three conditions must hold for the subclass path; for example, an assembly with
            // a zero-length name still yields a plain DefaultRules.
            if( SubClassAssembly != null && SubClassName != null && (SubClassName.Length > 0) )
            {
                // Looks the type up by the stored name; the reflective call below is made on
                // whatever this returns.
                Type type = SubClassAssembly.GetType( SubClassName );

                // Calls a static, parameterless member named ManufactureInstance on the found type
                // (null target and null argument list); the "as" cast turns any result that is not
                // a DefaultRules into null, which the check below then rejects.
                _instance = type.InvokeMember("ManufactureInstance",
                                                     BindingFlags.InvokeMethod,
                                                     null,
                                                     null,
                                                     null) as DefaultRules;
            }
            else
            {
                // The protected constructor is reachable here because this static method belongs
                // to the class itself.
                _instance = new DefaultRules();
            }

            // Reached with null only through the subclass path, when the invoked method returned
            // null or something other than a DefaultRules.
            if(_instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
            }

            // Reset runs on every instance this method returns, whichever path created it, so a
            // subclass's own factory result is reset here as well.
            _instance.Reset();

            return(_instance);
        }

		#endregion
       
        #region System Methods

        /// <summary>
        /// Gets the AOM XML class name (used internally)
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Same text as AomStaticSchemaClassName and the FullyQualifiedName in the class
            // attribute; the static schema keys used below all begin with this prefix.
            get { return "AM.DefaultRules"; }
        }

        /// <summary>
        /// Gets the shema definition object for this class (used internally)
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Returns the shared AMSchema definition; its Static part supplies the attribute and
            // enum defaults that the getters and setters fall back on.
            get { return AMSchema.Definition; }
        }

        /// <summary>
        /// Static copy of the class name, readable without an instance; it is a plain static field,
        /// so assigning it changes the value for all callers.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.DefaultRules";

        #endregion


        #region [rgn] public bool TrustedOwnershipChecking

        /// <summary>
        /// Flag used to toggle trusted owner checking
        /// </summary>
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
        /// <summary>
        /// Flag used to toggle trusted owner checking
        /// </summary>
        [AomXmlAttribute]
        public bool TrustedOwnershipChecking
        {
            // Stored values win over schema defaults; a flag never written on this instance
            // reports the static schema default, so clearing m_attributes returns every flag to
            // its default.
            get
            {
                object val;
                // The lookup uses the short schema name, while the fallback below uses the full
                // "AM.DefaultRules.TrustedOwnershipChecking" key of the static schema.
                if( m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    // Reached only when this instance holds no value, so the schema default is
                    // read on each such call rather than being stored.
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.TrustedOwnershipChecking", out attr ) == true )
                    {
                        // Convert.ToBoolean handles the default whatever its stored form: a bool
                        // passes through, and a string such as "True" or "false" is parsed
                        // case-insensitively.
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Thrown only when both the instance store and the static schema lack the
                        // flag, so a read can fail even though the property exists on the class.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedOwnershipChecking' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Setters store a bool, but values placed in m_attributes by other code are also
                // converted; for example, a stored integer 0 yields false and 1 yields true.
                return Convert.ToBoolean( val );
            }
            // No equality check is made, so writing the value the flag already holds still raises
            // all change events and opens a transaction.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // The static schema is consulted only when no value is stored, because of the
                // short-circuit &&; if neither source has the flag, oldVal stays null and
                // bWasDefaultValue stays false.
                if( m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.TrustedOwnershipChecking", out attr ) == true )
                {
                    // For example, on the first write to a fresh instance whose schema default is
                    // false, oldVal becomes false and the event reports that the previous value
                    // was a default.
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                // The same PropertyArgs object is passed to both OnChanging and OnChanged, so any
                // change a changing handler makes to it is seen by the changed handlers.
                PropertyArgs eventArgs = new PropertyArgs( this, TrustedOwnershipCheckingSchemaName, true, value, oldVal, bWasDefaultValue );
                // Raised before the store: if a handler throws here, the exception leaves the
                // setter with m_attributes untouched and no transaction begun.
                OnChanging(this, eventArgs);

                // The new value is stored before the transaction starts, and the catch block below
                // does not put oldVal back itself; restoring it is left to Undo or Rollback.
                m_attributes[TrustedOwnershipCheckingSchemaName] = value;

                // Read once into a local so the same manager begins, commits, undoes or rolls
                // back, even if the TransactionManager property returns something else partway
                // through.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    // With no manager the events still fire, but nothing is committed and a
                    // failure is rethrown with no undo or rollback.
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    // OnChanging handlers saw the Type the constructor gave; only OnChanged
                    // handlers see it marked as a Write.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    // Handlers of the changed event run inside the transaction, so an exception
                    // they throw sends control to the catch block and past Commit.
                    OnChanged(this, eventArgs );
                    // Raised after OnChanged, using the short schema name as the property name; if
                    // OnChanged throws, this notification is never raised.
                    OnPropertyChanged(TrustedOwnershipCheckingSchemaName);

                    if(tm != null)
                    {
                        // Commit is skipped when any earlier step in the try block throws.
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations get Undo while every other exception gets Rollback;
                   // either way the same exception is then rethrown.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            // Undo is the only step taken for a rule violation; Rollback is not
                            // also called.
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            // Any other failure, including one from BeginTransaction or Commit,
                            // goes through Rollback before the rethrow.
                            tm.Rollback();
                        }
                    }
                    // The caller receives the original exception object, so a business-rule
                    // violation can still be caught by its own type.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ChangeFileOwnershipOnOverwriteOrRename

        /// <summary>
        /// Flag used to toggle whether ownership of file should be changed to current user on overwrite or rename
        /// </summary>
        public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName = "ChangeFileOwnershipOnOverwriteOrRename";
        /// <summary>
        /// Flag used to toggle whether ownership of file should be changed to current user on overwrite or rename
        /// </summary>
        [AomXmlAttribute]
        public bool ChangeFileOwnershipOnOverwriteOrRename
        {
            // Returns the stored value when present, otherwise the schema default under
            // "AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename"; the default is read anew
            // on each call and never cached.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // A read that finds neither an instance value nor a schema entry fails
                        // here instead of guessing false.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // A stored null object converts to false through Convert.ToBoolean, while a string
                // other than "True" or "False" makes the conversion throw.
                return Convert.ToBoolean( val );
            }
            // Follows the same changing, store, changed and property-changed order as the other
            // flag setters, with the same transaction handling.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // When a value is already stored, oldVal is that value and the static schema is
                // not read at all.
                if( m_attributes.TryGetValue( ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, oldVal, bWasDefaultValue );
                // Handlers can veto the change only by throwing here; after this line the value is
                // written.
                OnChanging(this, eventArgs);

                // The indexer adds the key on the first write and replaces it afterwards, so a
                // flag never holds two entries.
                m_attributes[ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;

                // A null manager means the write runs with events only and no transaction.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    // A throw from here reaches the catch block with the new value already in
                    // m_attributes.
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ChangeFileOwnershipOnOverwriteOrRenameSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations are undone rather than rolled back; the exception is
                   // rethrown in both cases.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // Rethrown after undo or rollback so the caller still sees the failure.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool LocalDrivesAccessible

        /// <summary>
        /// Flag that specifies whether local drives are accessible anywhere on the system
        /// </summary>
        public const string LocalDrivesAccessibleSchemaName = "LocalDrivesAccessible";
        /// <summary>
        /// Flag that specifies whether local drives are accessible anywhere on the system
        /// </summary>
        [AomXmlAttribute]
        public bool LocalDrivesAccessible
        {
            // Same lookup order as the other flags: instance value first, then the static schema
            // default under the full "AM.DefaultRules.LocalDrivesAccessible" key.
            get
            {
                object val;
                if( m_attributes.TryGetValue( LocalDrivesAccessibleSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    // Default taken from the shared static schema, so every instance without its
                    // own value reports the same default.
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.LocalDrivesAccessible", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.LocalDrivesAccessible' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // For example, an instance that was once set to true reports true here even if the
                // schema default is false.
                return Convert.ToBoolean( val );
            }
            // The same value-then-events sequence applies; the setter never removes the key, so
            // after any write the schema default is no longer consulted for this instance.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // Instance value first, schema default second; the bWasDefaultValue flag records
                // which source supplied oldVal.
                if( m_attributes.TryGetValue( LocalDrivesAccessibleSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.LocalDrivesAccessible", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, LocalDrivesAccessibleSchemaName, true, value, oldVal, bWasDefaultValue );
                // The event carries both the new value and oldVal, so handlers can compare them
                // before the store happens.
                OnChanging(this, eventArgs);

                // Once written, this value shadows the schema default for every later read on this
                // instance.
                m_attributes[LocalDrivesAccessibleSchemaName] = value;

                // Cached once so begin, commit and the failure path all act on the same manager.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(LocalDrivesAccessibleSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations raised by changed handlers are undone; other exceptions are
                   // rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The exception always leaves the setter; no failure is swallowed here.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool IgnoreRestrictionsDuringLogon

        /// <summary>
        /// Whether restrictions should be ignored during logon
        /// </summary>
        public const string IgnoreRestrictionsDuringLogonSchemaName = "IgnoreRestrictionsDuringLogon";
        /// <summary>
        /// Whether restrictions should be ignored during logon
        /// </summary>
        [AomXmlAttribute]
        public bool IgnoreRestrictionsDuringLogon
        {
            // Reads the instance value or, if there is none, the default under
            // "AM.DefaultRules.IgnoreRestrictionsDuringLogon" from the static schema.
            get
            {
                object val;
                if( m_attributes.TryGetValue( IgnoreRestrictionsDuringLogonSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.IgnoreRestrictionsDuringLogon", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Raised only when the static schema has no matching entry and no value
                        // has been set on this instance.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringLogon' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // The object from m_attributes is converted each time it is read, not cached as a
                // bool.
                return Convert.ToBoolean( val );
            }
            // Every write raises the events even when the new value equals the current one.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // If the stored and the static lookups both fail, the event still fires, with a
                // null oldVal and bWasDefaultValue false.
                if( m_attributes.TryGetValue( IgnoreRestrictionsDuringLogonSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.IgnoreRestrictionsDuringLogon", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, IgnoreRestrictionsDuringLogonSchemaName, true, value, oldVal, bWasDefaultValue );
                // OnChanging runs outside any transaction; a throw here skips the store and the
                // transaction entirely.
                OnChanging(this, eventArgs);

                // The store comes before BeginTransaction, so the new value is already visible to
                // the changed handlers.
                m_attributes[IgnoreRestrictionsDuringLogonSchemaName] = value;

                // The manager is taken from the TransactionManager property once and reused for
                // every transaction call below.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(IgnoreRestrictionsDuringLogonSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Undo is chosen for business-rule violations, Rollback for all other
                   // exceptions.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // Rethrows the caught exception after the transaction has been undone or
                    // rolled back.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool AllowCMDForBatchFiles

        /// <summary>
        /// Flag to toggle whether batch files are allowed access to a trusted app when cmd exists within a trusted app directory
        /// </summary>
        public const string AllowCMDForBatchFilesSchemaName = "AllowCMDForBatchFiles";
        /// <summary>
        /// Flag to toggle whether batch files are allowed access to a trusted app when cmd exists within a trusted app directory
        /// </summary>
        [AomXmlAttribute]
        public bool AllowCMDForBatchFiles
        {
            // A stored value takes precedence; otherwise the default under
            // "AM.DefaultRules.AllowCMDForBatchFiles" in the static schema is returned.
            get
            {
                object val;
                if( m_attributes.TryGetValue( AllowCMDForBatchFilesSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.AllowCMDForBatchFiles", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Signals a schema that does not define this flag; there is no built-in
                        // fallback value.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.AllowCMDForBatchFiles' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // For example, a stored bool true comes back as true, and a stored string "False"
                // comes back as false.
                return Convert.ToBoolean( val );
            }
            // Writes go through change events and, when a manager is present, one transaction per
            // write.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // oldVal comes from the instance when a value was stored, and from the schema
                // default otherwise.
                if( m_attributes.TryGetValue( AllowCMDForBatchFilesSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.AllowCMDForBatchFiles", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, AllowCMDForBatchFilesSchemaName, true, value, oldVal, bWasDefaultValue );
                // Raised before m_attributes changes, so handlers still read the old value through
                // the getter.
                OnChanging(this, eventArgs);

                // After this line the getter returns the new value, even if the transaction later
                // fails and is rolled back or undone.
                m_attributes[AllowCMDForBatchFilesSchemaName] = value;

                // A null manager skips BeginTransaction and Commit but not the events.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(AllowCMDForBatchFilesSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations lead to Undo, all other exceptions to Rollback.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The exception is rethrown in every failure case.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ExtractSelfExtractingZIPFiles

        /// <summary>
        /// Whether self-extracting ZIP files should be extracted
        /// </summary>
        public const string ExtractSelfExtractingZIPFilesSchemaName = "ExtractSelfExtractingZIPFiles";
        /// <summary>
        /// Whether self-extracting ZIP files should be extracted
        /// </summary>
        [AomXmlAttribute]
        public bool ExtractSelfExtractingZIPFiles
        {
            // Instance value first; otherwise the static default under
            // "AM.DefaultRules.ExtractSelfExtractingZIPFiles" is converted and returned.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ExtractSelfExtractingZIPFilesSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ExtractSelfExtractingZIPFiles", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Thrown when neither the instance nor the static schema defines the flag.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ExtractSelfExtractingZIPFiles' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Conversion uses Convert.ToBoolean, so the stored object may be a bool or a
                // parsable string.
                return Convert.ToBoolean( val );
            }
            // Same event and transaction order as every other flag setter.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // The schema default is read only when this instance has no stored value.
                if( m_attributes.TryGetValue( ExtractSelfExtractingZIPFilesSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ExtractSelfExtractingZIPFiles", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ExtractSelfExtractingZIPFilesSchemaName, true, value, oldVal, bWasDefaultValue );
                // A throwing handler here leaves the flag unchanged and opens no transaction.
                OnChanging(this, eventArgs);

                // Stored under the short schema name; the getter reads back exactly this key.
                m_attributes[ExtractSelfExtractingZIPFilesSchemaName] = value;

                // The single cached manager is used for begin, commit, undo and rollback.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ExtractSelfExtractingZIPFilesSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations are undone; other exceptions are rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The original exception propagates to the caller after cleanup.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ValidateSystemProcesses

        /// <summary>
        /// Validate system processes
        /// </summary>
        public const string ValidateSystemProcessesSchemaName = "ValidateSystemProcesses";
        /// <summary>
        /// Validate system processes
        /// </summary>
        [AomXmlAttribute]
        public bool ValidateSystemProcesses
        {
            // Returns the instance value, or the default under
            // "AM.DefaultRules.ValidateSystemProcesses" when the instance has none.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ValidateSystemProcessesSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateSystemProcesses", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // A missing schema entry makes every read of an unset flag fail with this
                        // exception.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateSystemProcesses' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // A stored value overrides the schema default for as long as it stays in
                // m_attributes.
                return Convert.ToBoolean( val );
            }
            // Every write raises OnChanging, OnChanged and OnPropertyChanged in that order unless
            // one of them throws.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // The && stops the static lookup once a stored value is found, so oldVal is never
                // overwritten by the default.
                if( m_attributes.TryGetValue( ValidateSystemProcessesSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateSystemProcesses", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ValidateSystemProcessesSchemaName, true, value, oldVal, bWasDefaultValue );
                // Handlers run before the value changes and can stop the write only by throwing.
                OnChanging(this, eventArgs);

                // The key is added or replaced; the setter itself never deletes it.
                m_attributes[ValidateSystemProcessesSchemaName] = value;

                // Captured once; a manager swapped in during the events does not receive the
                // commit.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ValidateSystemProcessesSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations are undone; anything else is rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // Rethrown after cleanup so the failure still reaches the caller.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ValidateMSI

        /// <summary>
        /// Whether MSIs should be validated
        /// </summary>
        public const string ValidateMSISchemaName = "ValidateMSI";
        /// <summary>
        /// Whether MSIs should be validated
        /// </summary>
        [AomXmlAttribute]
        public bool ValidateMSI
        {
            // The instance value wins; otherwise the static default under
            // "AM.DefaultRules.ValidateMSI" is converted and returned.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ValidateMSISchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateMSI", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Fails only when the schema has no entry for this flag and none was ever
                        // stored.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateMSI' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Each read converts the stored object afresh with Convert.ToBoolean.
                return Convert.ToBoolean( val );
            }
            // Same changing, store and changed order as the other flags, with one transaction per
            // write when a manager exists.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // If nothing is stored, the schema default becomes oldVal and bWasDefaultValue is
                // set to true.
                if( m_attributes.TryGetValue( ValidateMSISchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateMSI", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ValidateMSISchemaName, true, value, oldVal, bWasDefaultValue );
                // Handlers get the new value and oldVal before the store.
                OnChanging(this, eventArgs);

                // The value is written before the transaction begins.
                m_attributes[ValidateMSISchemaName] = value;

                // The cached manager handles the whole transaction for this write.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ValidateMSISchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Undo runs for business-rule violations; Rollback runs for all other
                   // exceptions.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The exception is rethrown after undo or rollback.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ValidateWSH

        /// <summary>
        /// Whether WSH scripts should be validated
        /// </summary>
        public const string ValidateWSHSchemaName = "ValidateWSH";
        /// <summary>
        /// Whether WSH scripts should be validated
        /// </summary>
        [AomXmlAttribute]
        public bool ValidateWSH
        {
            // Returns the stored value, or the default under "AM.DefaultRules.ValidateWSH" from
            // the static schema when nothing is stored.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ValidateWSHSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateWSH", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Thrown when the flag exists in neither store.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateWSH' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Converted with Convert.ToBoolean, so a stored string "True" reads as true.
                return Convert.ToBoolean( val );
            }
            // No equality check: repeating the current value still raises events and a
            // transaction.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // oldVal comes from the instance first, then from the schema default.
                if( m_attributes.TryGetValue( ValidateWSHSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateWSH", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ValidateWSHSchemaName, true, value, oldVal, bWasDefaultValue );
                // A throw from these handlers stops the write before anything is stored.
                OnChanging(this, eventArgs);

                // The new value shadows the schema default from this point on.
                m_attributes[ValidateWSHSchemaName] = value;

                // A null manager means no transaction, and a failing handler leaves the new value
                // in place.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ValidateWSHSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations are undone; other failures are rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // Cleanup happens first, then the same exception is rethrown.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool ValidateREG

        /// <summary>
        /// Whether REG scripts should be validated
        /// </summary>
        public const string ValidateREGSchemaName = "ValidateREG";
        /// <summary>
        /// Whether REG scripts should be validated
        /// </summary>
        [AomXmlAttribute]
        public bool ValidateREG
        {
            // Instance value first, otherwise the default under "AM.DefaultRules.ValidateREG" in
            // the static schema.
            get
            {
                object val;
                if( m_attributes.TryGetValue( ValidateREGSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateREG", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // A read of an unset flag fails here when the schema has no entry for it.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateREG' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // The stored object is converted to bool on each read.
                return Convert.ToBoolean( val );
            }
            // Follows the shared write order: changing event, store, then changed events inside a
            // transaction.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // The static schema supplies oldVal only when this instance holds no value.
                if( m_attributes.TryGetValue( ValidateREGSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.ValidateREG", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ValidateREGSchemaName, true, value, oldVal, bWasDefaultValue );
                // Raised while the old value is still stored.
                OnChanging(this, eventArgs);

                // Added on the first write, replaced afterwards.
                m_attributes[ValidateREGSchemaName] = value;

                // One manager reference is used for the whole transaction.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ValidateREGSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations are undone; all other exceptions are rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The failure propagates to the caller after cleanup.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool DoExtensionFiltering

        /// <summary>
        /// Specifies whether executable filtering is turned on or off
        /// </summary>
        public const string DoExtensionFilteringSchemaName = "DoExtensionFiltering";
        /// <summary>
        /// Specifies whether executable filtering is turned on or off
        /// </summary>
        [AomXmlAttribute]
        public bool DoExtensionFiltering
        {
            // Stored value first; otherwise the default under
            // "AM.DefaultRules.DoExtensionFiltering", which applies until the flag is written on
            // this instance.
            get
            {
                object val;
                if( m_attributes.TryGetValue( DoExtensionFilteringSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.DoExtensionFiltering", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Thrown when the static schema does not define this flag and no value is
                        // stored.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.DoExtensionFiltering' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Convert.ToBoolean turns the stored object into the returned bool.
                return Convert.ToBoolean( val );
            }
            // Each write raises the change events and, with a manager, runs one transaction.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // The short-circuit && reads the schema default only when no value is stored.
                if( m_attributes.TryGetValue( DoExtensionFilteringSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.DoExtensionFiltering", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, DoExtensionFilteringSchemaName, true, value, oldVal, bWasDefaultValue );
                // Handlers run before the store; a throw here leaves the flag unchanged.
                OnChanging(this, eventArgs);

                // The value is stored under the short schema name.
                m_attributes[DoExtensionFilteringSchemaName] = value;

                // Cached once for begin, commit and the failure path.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(DoExtensionFilteringSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations are undone; any other exception is rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The exception is rethrown after the transaction has been cleaned up.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public bool TrustedAppsCheckAllDeniedRequests

        /// <summary>
        /// Specifies whether all denied requests should be checked against trusted apps
        /// </summary>
        public const string TrustedAppsCheckAllDeniedRequestsSchemaName = "TrustedAppsCheckAllDeniedRequests";
        /// <summary>
        /// Specifies whether all denied requests should be checked against trusted apps
        /// </summary>
        [AomXmlAttribute]
        public bool TrustedAppsCheckAllDeniedRequests
        {
            // Instance value first, otherwise the default under
            // "AM.DefaultRules.TrustedAppsCheckAllDeniedRequests" from the static schema.
            get
            {
                object val;
                if( m_attributes.TryGetValue( TrustedAppsCheckAllDeniedRequestsSchemaName, out val ) == false )
                {
                    AomAttribute attr;//Get the actual value from the static schema
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out attr ) == true )
                    {
                        return Convert.ToBoolean( attr.Default );
                    }
                    else
                    {
                        // Raised when the schema lacks this flag and the instance has no value.
                        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // Converted with Convert.ToBoolean on each read.
                return Convert.ToBoolean( val );
            }
            // The setter keeps the same order of events, store and transaction as the other flags.
            set
            {
                object oldVal;
                bool bWasDefaultValue = false;
                AomAttribute attr;//Get the actual value from the static schema
                // When a value is stored, the schema is not consulted and bWasDefaultValue stays
                // false.
                if( m_attributes.TryGetValue( TrustedAppsCheckAllDeniedRequestsSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out attr ) == true )
                {
                    oldVal = Convert.ToBoolean( attr.Default );
                    bWasDefaultValue = true;
                }

                PropertyArgs eventArgs = new PropertyArgs( this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, oldVal, bWasDefaultValue );
                // A throwing handler prevents the store and the transaction.
                OnChanging(this, eventArgs);

                // The new value is written before the transaction starts.
                m_attributes[TrustedAppsCheckAllDeniedRequestsSchemaName] = value;

                // The manager is cached so the transaction calls all target the same object.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(TrustedAppsCheckAllDeniedRequestsSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Undo for business-rule violations, Rollback for all other exceptions.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The caught exception is rethrown after cleanup.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public FileExtensionFilteringScope ExtensionFilteringScope

        /// <summary>
        /// Specifies whether file extension filtering is applied to all files or those meeting a matching pattern
        /// </summary>
        public const string ExtensionFilteringScopeSchemaName = "ExtensionFilteringScope";
        /// <summary>
        /// Specifies whether file extension filtering is applied to all files or those meeting a matching pattern
        /// </summary>
        [AomXmlEnumAttribute( Type = "Integer" )]
        public FileExtensionFilteringScope ExtensionFilteringScope
        {
            // Kept in m_enums rather than m_attributes; the default comes from the static schema's
            // Enums table instead of its Attributes table.
            get
            {
                object val;
                if( m_enums.TryGetValue( ExtensionFilteringScopeSchemaName, out val ) == false )
                {
                    AomEnum enm;//Get the actual value from the static schema
                    // The key is the full name "AM.DefaultRules.ExtensionFilteringScope", while
                    // m_enums uses the short schema name.
                    if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.DefaultRules.ExtensionFilteringScope", out enm ) == true )
                    {
                        // The schema value goes through ToString and Enum.Parse, so it may be held
                        // either as a member name or as its number; a numeric string parses to the
                        // member with that value.
                        return (FileExtensionFilteringScope)Enum.Parse( typeof( FileExtensionFilteringScope ), enm.Value.ToString() );
                    }
                    else
                    {
                        // Thrown when the static schema has no enum entry and no value was stored.
                        throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.ExtensionFilteringScope' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }

                // A stored enum member round-trips by name through ToString and Enum.Parse; a
                // stored number parses by value, and a text that matches no member makes
                // Enum.Parse throw.
                return (FileExtensionFilteringScope)Enum.Parse( typeof( FileExtensionFilteringScope ), val.ToString() );
            }
            // Validation runs before any event fires, so an invalid value never reaches OnChanging
            // or the store.
            set
            {
                // The check is delegated to FileExtensionFilteringScopeHelpers, and its
                // AllowedValues text is placed in the exception message.
                if( FileExtensionFilteringScopeHelpers.IsValid( value ) == false )
                {
                    throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + FileExtensionFilteringScopeHelpers.AllowedValues );
                }

                object oldVal;
                bool bWasDefaultValue = false;
                AomEnum enm;//Get the actual value from the static schema
                // As with the flags, the default is read only when no value is stored, and here it
                // is parsed into the enum type before being reported as oldVal.
                if( m_enums.TryGetValue( ExtensionFilteringScopeSchemaName, out oldVal ) == false && AMSchema.Definition.Static.Enums.TryGetValue( "AM.DefaultRules.ExtensionFilteringScope", out enm ) == true )
                {
                    bWasDefaultValue = true;
                    oldVal = (FileExtensionFilteringScope)Enum.Parse( typeof( FileExtensionFilteringScope ), enm.Value.ToString() );
                }

                PropertyArgs eventArgs = new PropertyArgs( this, ExtensionFilteringScopeSchemaName, true, value, oldVal, bWasDefaultValue );
                // Raised before m_enums changes; a throw here leaves the scope unchanged.
                OnChanging(this, eventArgs);

                // The enum value itself is stored, which the getter later reads back through
                // ToString and Enum.Parse.
                m_enums[ExtensionFilteringScopeSchemaName] = value;

                // A null manager means the events fire with no transaction around them.
                Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(ExtensionFilteringScopeSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations are undone; other exceptions are rolled back, then rethrown.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The original exception leaves the setter after cleanup.
                    throw ex;
                }
            }
        }

        #endregion


        #region [rgn] public TrustedOwnerDictionary TrustedOwners

        /// <summary>
        /// List of trusted owners
        /// </summary>
        public const string TrustedOwnersSchemaName = "TrustedOwners";
        /// <summary>
        /// List of trusted owners
        /// </summary>
        [AomXmlObjectAttribute][System.ComponentModel.Browsable(false)]
        public TrustedOwnerDictionary TrustedOwners
        {
            // Created on first read: if no dictionary is stored, a new one is manufactured, stored
            // and subscribed, with no change events and no transaction.
            get
            {
                object obj;
                // A stored dictionary is returned as is, so callers share the single instance held
                // by this object.
                if( m_objects.TryGetValue( TrustedOwnersSchemaName, out obj ) == true )
                {
                    return (TrustedOwnerDictionary)obj;
                }

                // If ManufactureInstance returns null, nothing is stored and null is returned, so
                // the next read tries to create one again.
                TrustedOwnerDictionary value = TrustedOwnerDictionary.ManufactureInstance();
                if( value != null )
                {
                    m_objects[TrustedOwnersSchemaName] = value;
                    // Subscribed under the same schema name used to store it, tying this child to
                    // the key that the setter later unsubscribes.
                    SubscribeToChildObject( TrustedOwnersSchemaName, value );
                }

                return value;
            }
            // Replaces or clears the child dictionary; the same ownership rules hold for both
            // child dictionary properties.
            set
            {
                // A dictionary already owned elsewhere is refused before any state changes or
                // events occur; null passes this check and clears the property.
                if( value != null && value.IsOwned == true )
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldVal;
                bool bWasDefaultValue = false;
                // oldVal stays null when no dictionary is stored, for example when it has never
                // been read or set.
                m_objects.TryGetValue( TrustedOwnersSchemaName, out oldVal );
                // Whether the old value counts as a default comes from the inherited IsObjectNull
                // check for this key.
                bWasDefaultValue = IsObjectNull( TrustedOwnersSchemaName );

                PropertyArgs eventArgs = new PropertyArgs( this, TrustedOwnersSchemaName, true, value, oldVal, bWasDefaultValue );
                // Raised before the old dictionary is unsubscribed, so a throwing handler leaves
                // the old child attached and stored.
                OnChanging(this, eventArgs);

                if( oldVal != null )
                {
                    // Only a stored dictionary is unsubscribed; with nothing stored there is no
                    // subscription to remove.
                    UnsubscribeFromChildObject( TrustedOwnersSchemaName );
                }
                // Written first and then removed below when null, so clearing the property leaves
                // no key at all.
                m_objects[TrustedOwnersSchemaName] = value;

                if(value == null)
                {
                    // With the key gone, the next read of TrustedOwners manufactures a new
                    // dictionary instead of returning null.
                    m_objects.Remove(TrustedOwnersSchemaName);
                }

                if( value != null )
                {
                    // The new child is subscribed under this property's schema name before the
                    // changed events fire.
                    SubscribeToChildObject( TrustedOwnersSchemaName, value );
                }

             	// Cached once, as in the other setters, for begin, commit and the failure path.
             	Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    // If this throws, the new dictionary is already stored and subscribed when the
                    // catch block runs.
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(TrustedOwnersSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Rule violations are undone; other exceptions are rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // Rethrown after cleanup so the caller sees the failure.
                    throw ex;
                }
            }
        }
        #endregion


        #region [rgn] public FileExtensionDictionary FileExtensions

        /// <summary>
        /// List of file extensions to filter against
        /// </summary>
        public const string FileExtensionsSchemaName = "FileExtensions";
        /// <summary>
        /// List of file extensions to filter against
        /// </summary>
        [AomXmlObjectAttribute][System.ComponentModel.Browsable(false)]
        public FileExtensionDictionary FileExtensions
        {
            // Same lazy pattern as TrustedOwners: a stored dictionary is returned, otherwise one
            // is manufactured, stored and subscribed without raising change events.
            get
            {
                object obj;
                if( m_objects.TryGetValue( FileExtensionsSchemaName, out obj ) == true )
                {
                    return (FileExtensionDictionary)obj;
                }

                // A null result from ManufactureInstance is returned without being stored, so
                // creation is retried on the next read.
                FileExtensionDictionary value = FileExtensionDictionary.ManufactureInstance();
                if( value != null )
                {
                    m_objects[FileExtensionsSchemaName] = value;
                    // Subscribed under FileExtensionsSchemaName, the key later passed to
                    // UnsubscribeFromChildObject by the setter.
                    SubscribeToChildObject( FileExtensionsSchemaName, value );
                }

                return value;
            }
            // Accepts an unowned dictionary or null; null clears the entry, and the getter then
            // creates a fresh one on its next call.
            set
            {
                // An owned dictionary is rejected here, before any event or state change.
                if( value != null && value.IsOwned == true )
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldVal;
                bool bWasDefaultValue = false;
                // Leaves oldVal null when no dictionary has been stored yet.
                m_objects.TryGetValue( FileExtensionsSchemaName, out oldVal );
                // The default flag for the event comes from the inherited IsObjectNull check
                // rather than from the static schema.
                bWasDefaultValue = IsObjectNull( FileExtensionsSchemaName );

                PropertyArgs eventArgs = new PropertyArgs( this, FileExtensionsSchemaName, true, value, oldVal, bWasDefaultValue );
                // A throw here leaves both the old dictionary and its subscription in place.
                OnChanging(this, eventArgs);

                if( oldVal != null )
                {
                    // Unsubscribing happens before the new value is stored, so the old child is
                    // detached first.
                    UnsubscribeFromChildObject( FileExtensionsSchemaName );
                }
                // For a null value this write is undone at once by the Remove below.
                m_objects[FileExtensionsSchemaName] = value;

                if(value == null)
                {
                    // Removing the key means a null is never left stored for this property.
                    m_objects.Remove(FileExtensionsSchemaName);
                }

                if( value != null )
                {
                    // The new child is attached before the changed events so handlers see it
                    // subscribed.
                    SubscribeToChildObject( FileExtensionsSchemaName, value );
                }

             	// The manager reference is read once and reused for the whole transaction.
             	Manager tm = TransactionManager;//cache in case it changes
                try
                {
                    if(tm != null)
                    {
                        tm.BeginTransaction( );
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Write;
                    OnChanged(this, eventArgs );
                    OnPropertyChanged(FileExtensionsSchemaName);

                    if(tm != null)
                    {
                        tm.Commit( );
                    }
                }
                catch(Exception ex)
                {
                   // Business-rule violations are undone; other exceptions are rolled back.
                   if(ex is AomBusinessRuleViolationException)
                    {
                        if(tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if(tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // The same exception is rethrown after undo or rollback.
                    throw ex;
                }
            }
        }
        #endregion
    }
}
