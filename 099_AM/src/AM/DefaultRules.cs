/*
 * Holds a set of rule settings as a schema-driven object. It has boolean flags, two enum choices
 * and two child dictionaries, each read from per-instance storage inherited from AomObject and
 * falling back to defaults in AMSchema.Definition.Static. Instances come from ManufactureInstance,
 * which can hand creation to a subclass named through two static fields and calls Reset on the
 * result before returning it. Every setter follows one sequence: work out the previous effective
 * value, raise OnChanging, write the new value, then raise OnChanged and OnPropertyChanged and
 * commit, inside a transaction when a manager exists. A failure in that last part calls Undo for
 * business-rule violations or Rollback for anything else, and the exception is then rethrown.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

using AM;

namespace AM
{
  /// <summary>
  /// The FullyQualifiedName on AomXmlClass, the AomStaticSchemaClassName field and the
  /// AomSchemaClassName getter all carry the same "AM.DefaultRules" text. The static-schema keys in
  /// every getter and setter start with it too, so renaming the class means changing all of them
  /// together.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName = "AM.DefaultRules")]
  public class DefaultRules : ValroTro.Aom.Generic.AomObject
  {

    /// <summary>
    /// Read only by ManufactureInstance. It is declared new, so it hides the AomObject member of
    /// the same name, and assigning the base field does not redirect creation of DefaultRules.
    /// Redirection happens only when this field and SubClassName are both set.
    /// </summary>
    public static new System.Reflection.Assembly SubClassAssembly = null;
    /// <summary>
    /// Full type name looked up inside SubClassAssembly. Null and the empty string both leave
    /// creation on the plain constructor path. The named type needs a static parameterless
    /// ManufactureInstance whose result is a DefaultRules.
    /// </summary>
    public static new String SubClassName = null;

    /// <summary>
    /// Static rather than const, and it shadows the base member with new. It lets schema code read
    /// the class name without an instance and matches what AomSchemaClassName returns per instance.
    /// </summary>
    public static new String AomStaticSchemaClassName = "AM.DefaultRules";

    /// <summary>
    /// Each SchemaName constant below is the key under which an instance keeps its own value:
    /// m_attributes for the flags, m_enums for the enums and m_objects for the two dictionaries.
    /// Static-schema lookups use a separate literal with the class prefix instead. For example,
    /// TrustedOwnershipChecking is looked up in the schema as
    /// AM.DefaultRules.TrustedOwnershipChecking.
    /// </summary>
    public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
    public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName = "ChangeFileOwnershipOnOverwriteOrRename";
    public const string LocalDrivesAccessibleSchemaName = "LocalDrivesAccessible";
    public const string IgnoreRestrictionsDuringLogonSchemaName = "IgnoreRestrictionsDuringLogon";
    public const string AllowCMDForBatchFilesSchemaName = "AllowCMDForBatchFiles";
    public const string ExtractSelfExtractingZIPFilesSchemaName = "ExtractSelfExtractingZIPFiles";
    public const string ValidateSystemProcessesSchemaName = "ValidateSystemProcesses";
    public const string ValidateMSISchemaName = "ValidateMSI";
    public const string ValidateWSHSchemaName = "ValidateWSH";
    public const string ValidateREGSchemaName = "ValidateREG";
    public const string ValidatePSHSchemaName = "ValidatePSH";
    public const string ValidateJARSchemaName = "ValidateJAR";
    public const string DoExtensionFilteringSchemaName = "DoExtensionFiltering";
    public const string TrustedAppsCheckAllDeniedRequestsSchemaName = "TrustedAppsCheckAllDeniedRequests";
    public const string ApplicationAccessEnabledSchemaName = "ApplicationAccessEnabled";
    public const string ANACEnabledSchemaName = "ANACEnabled";
    public const string URMEnabledSchemaName = "URMEnabled";
    public const string URLRedirectionEnabledSchemaName = "URLRedirectionEnabled";
    public const string IgnoreRestrictionsDuringActiveSetupSchemaName = "IgnoreRestrictionsDuringActiveSetup";
    public const string ProhibitFilesOnRemovableMediaSchemaName = "ProhibitFilesOnRemovableMedia";
    public const string ProhibitFilesOnNetworkSharesSchemaName = "ProhibitFilesOnNetworkShares";
    /// <summary>
    /// Keys for the two enum properties. Their setters store values in m_enums rather than
    /// m_attributes, and their getters read m_enums only.
    /// </summary>
    public const string ExtensionFilteringScopeSchemaName = "ExtensionFilteringScope";
    public const string SignatureAlgorithmDefaultSchemaName = "SignatureAlgorithmDefault";
    /// <summary>
    /// Keys for the two child dictionaries kept in m_objects. These entries hold object references
    /// and are paired with SubscribeToChildObject and UnsubscribeFromChildObject calls under the
    /// same key.
    /// </summary>
    public const string TrustedOwnersSchemaName = "TrustedOwners";
    public const string FileExtensionsSchemaName = "FileExtensions";

    /// <summary>
    /// Protected, so code outside the class hierarchy must go through ManufactureInstance, which
    /// also calls Reset. A subclass created through SubClassName can still chain to it.
    /// </summary>
    protected DefaultRules() {}

    /// <summary>
    /// Builds a ready-to-use instance. It either delegates to the subclass's own static
    /// ManufactureInstance or calls the protected constructor. Both branches end in the same null
    /// check and Reset call.
    /// </summary>
    public static DefaultRules ManufactureInstance()
    {
      DefaultRules theObj = null;

      // All three tests must pass to take the reflection path. For example, an assembly paired
      // with a SubClassName of "" fails the Length test and falls through to the plain
      // constructor.
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
      {
        // Assembly.GetType resolves the name only within that one assembly, so SubClassName has to
        // be the namespace-qualified type name.
        Type aomClass = SubClassAssembly.GetType(SubClassName);
        // With a null target and a null argument list, InvokeMember calls a ManufactureInstance
        // that takes no arguments and needs no instance. The as cast turns any result that is not
        // a DefaultRules into null, which the check below then reports.
        theObj = aomClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as DefaultRules;
      }
      else
      {
        // The plain path; the Reset call below still runs on this instance.
        theObj = new DefaultRules();
      }

      // Reached when the subclass factory returned null or returned an object of another type. The
      // message does not say which of the two happened.
      if (theObj == null)
      {
        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
      }

      // Runs on the instance from either path, including one a subclass factory has already
      // prepared, so every returned object has gone through Reset at this point.
      theObj.Reset();
      return theObj;
    }

//Property Aom Schema Class Name
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override String AomSchemaClassName
    {
      // Returns the same literal as AomStaticSchemaClassName, but through an override. Code
      // holding only an AomObject reference therefore gets this name without knowing the concrete
      // type.
      get
      {
        return "AM.DefaultRules";
      }
    }
//Property Aom Schema Definition
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override  ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get
      {
        // The same AMSchema.Definition whose Static dictionaries supply the defaults used by every
        // getter and setter below.
        return AMSchema.Definition;
      }
    }
//Property TrustedOwnershipChecking
    [AomXmlAttribute()]
    public bool TrustedOwnershipChecking
    {
      // Lookup order for the boolean getters in this class: the instance's own entry first, then
      // the static-schema default, and an exception only when neither exists.
      get
      {
        object theAttribute;
        // A stored entry wins even when it equals the default. Convert.ToBoolean keeps a bool as
        // is, maps a number to true when it is non-zero and parses "True" or "False" strings
        // ignoring case. So a stored 1 reads as true and a stored 0 as false.
        if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // Reached only for an instance that has never had this flag set. The default is converted
        // on each read and is not copied into m_attributes, so the instance entry stays absent.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        // Thrown only when the schema has no entry under the prefixed key, meaning the literal key
        // and the schema disagree.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedOwnershipChecking' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property TrustedOwnershipChecking.Set
      set
      {
        // Will hold the effective value before this set, so listeners get the old and new values
        // side by side.
        object theAttribute;
        bool useStaticDefault = false;
        // Only an instance without its own entry consults the schema. Once this flag has been set,
        // the schema default no longer plays a part for this instance.
        if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out staticAttribute)) {
            // Converted to bool here so the old value carried in the event has the same type as
            // the new one.
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            // Marks that the reported old value came from the schema rather than from the
            // instance's own storage.
            useStaticDefault = true;
          }
        }


        // Bundles the sender, key, new value, previous effective value and the default flag. The
        // same args object goes to both OnChanging and OnChanged.
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, theAttribute, useStaticDefault);
        // Raised before the write and outside the try block. If a handler throws, m_attributes is
        // left untouched, no transaction begins and neither Undo nor Rollback runs.
        OnChanging(this, args);

        // The indexer adds the key on a first set and replaces it afterwards. From here on the
        // getter returns this value.
        m_attributes[TrustedOwnershipCheckingSchemaName] = value;
        // Read once into a local so that begin, commit and the failure path all talk to the same
        // manager.
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          // With no manager there is no transaction. A failure in the notifications below still
          // propagates, but the new value stays written.
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          // Set only now. OnChanging handlers saw args with whatever Type the constructor gave it,
          // while OnChanged handlers see AttributeSet.
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Raised after OnChanged, and only if OnChanged returned normally; a throw there skips
          // this notification.
          OnPropertyChanged("TrustedOwnershipChecking");
          if (manager != null)
          {
            // Commits only once both notifications have finished, so the transaction spans the
            // listener reactions to this one change.
            manager.Commit();
          }
        }
        catch (Exception e)
        {
          // Business-rule violations lead to Undo and every other exception to Rollback; the code
          // draws no further distinction between them.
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
          // Rethrown after the manager has dealt with the transaction, so the caller of the setter
          // still sees the exception that caused the failure.
          throw e;
        }
      }
    }
//Property ChangeFileOwnershipOnOverwriteOrRename
    [AomXmlAttribute()]
    public bool ChangeFileOwnershipOnOverwriteOrRename
    {
      get
      {
        object theAttribute;
        // TryGetValue succeeds even when the stored entry is null, and Convert.ToBoolean(object)
        // returns false for null. Such an entry therefore reads as false instead of falling back
        // to the schema default.
        if (m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // The schema key is this prefixed literal, not
        // ChangeFileOwnershipOnOverwriteOrRenameSchemaName, so renaming the property means editing
        // both strings.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ChangeFileOwnershipOnOverwriteOrRename.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        // No equality check comes before the events. Setting the current value again still raises
        // OnChanging, OnChanged and OnPropertyChanged and opens a transaction.
        if (!m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Passes the property name as a literal. It equals the SchemaName constant, which the
          // enum setters pass instead.
          OnPropertyChanged("ChangeFileOwnershipOnOverwriteOrRename");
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
          throw e;
        }
      }
    }
//Property LocalDrivesAccessible
    [AomXmlAttribute()]
    public bool LocalDrivesAccessible
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // The Default is re-read from the schema on every call rather than cached in the instance.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.LocalDrivesAccessible' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property LocalDrivesAccessible.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        // If neither the instance nor the schema knows this flag, theAttribute stays null and
        // useStaticDefault stays false. Unlike the getter, the setter does not throw in that case;
        // the value is simply written.
        if (!m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, LocalDrivesAccessibleSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // After this write the instance holds its own entry, so both the getter's schema fallback
        // and the setter's schema lookup are bypassed for this flag from now on.
        m_attributes[LocalDrivesAccessibleSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            // BeginTransaction sits inside the try, so an exception from it goes through the same
            // Undo or Rollback path as one from a listener.
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("LocalDrivesAccessible");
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
          throw e;
        }
      }
    }
//Property IgnoreRestrictionsDuringLogon
    [AomXmlAttribute()]
    public bool IgnoreRestrictionsDuringLogon
    {
      get
      {
        object theAttribute;
        // Example: with a schema default of false and an earlier set of false, this branch returns
        // the stored false. m_attributes keeps the entry even though it equals the default.
        if (m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringLogon' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property IgnoreRestrictionsDuringLogon.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        // Worked case with no instance entry and a schema default of false: setting true sends
        // args with new true, old false and useStaticDefault true. A second set then finds the
        // stored true and reports old true with useStaticDefault false.
        if (!m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IgnoreRestrictionsDuringLogonSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // The write happens before BeginTransaction, so the transaction is opened after the new
        // value is already visible through the getter.
        m_attributes[IgnoreRestrictionsDuringLogonSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("IgnoreRestrictionsDuringLogon");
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
          throw e;
        }
      }
    }
//Property AllowCMDForBatchFiles
    [AomXmlAttribute()]
    public bool AllowCMDForBatchFiles
    {
      get
      {
        object theAttribute;
        // Entries written by this class's setter are always bool, so the conversion rules matter
        // only for entries placed into m_attributes some other way.
        if (m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        // The message carries no inner exception; the only clue to which flag is missing is the
        // key named in the text.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.AllowCMDForBatchFiles' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property AllowCMDForBatchFiles.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AllowCMDForBatchFilesSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[AllowCMDForBatchFilesSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          // The write happened before this call, so a listener that reads AllowCMDForBatchFiles
          // from inside OnChanged already gets the new value.
          OnChanged(this, args);
          OnPropertyChanged("AllowCMDForBatchFiles");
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
          // The exception leaves the setter even when manager was null and nothing was undone or
          // rolled back.
          throw e;
        }
      }
    }
//Property ExtractSelfExtractingZIPFiles
    [AomXmlAttribute()]
    public bool ExtractSelfExtractingZIPFiles
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out theAttribute)) {
          // A stored string such as "yes" is not a boolean literal, so Convert.ToBoolean throws
          // FormatException here instead of falling back to the schema default.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ExtractSelfExtractingZIPFiles' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ExtractSelfExtractingZIPFiles.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out staticAttribute)) {
            // The schema Default goes through the same conversion as in the getter, so the old
            // value reported to listeners matches what the getter would have returned just before
            // the set.
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ExtractSelfExtractingZIPFilesSchemaName, true, value, theAttribute, useStaticDefault);
        // A listener that throws here stops the set: the caller receives that exception and the
        // flag keeps its earlier value, because the write comes afterwards.
        OnChanging(this, args);

        m_attributes[ExtractSelfExtractingZIPFilesSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ExtractSelfExtractingZIPFiles");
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
          throw e;
        }
      }
    }
//Property ValidateSystemProcesses
    [AomXmlAttribute()]
    public bool ValidateSystemProcesses
    {
      get
      {
        object theAttribute;
        // The getter never writes to m_attributes; only the setter adds this key.
        if (m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateSystemProcesses' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidateSystemProcesses.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        // The schema default is looked up here only to describe the old value in the event. It is
        // never written to m_attributes.
        if (!m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidateSystemProcessesSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[ValidateSystemProcessesSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          // OnChanged handlers run after BeginTransaction and before Commit, inside whatever
          // transaction the manager opened.
          OnChanged(this, args);
          OnPropertyChanged("ValidateSystemProcesses");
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
          throw e;
        }
      }
    }
//Property ValidateMSI
    [AomXmlAttribute()]
    public bool ValidateMSI
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ValidateMSISchemaName, out theAttribute)) {
          // Convert.ToBoolean is used rather than an unboxing cast, so a boxed int or string in
          // the entry still reads as a bool instead of raising InvalidCastException.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateMSI' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidateMSI.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ValidateMSISchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidateMSISchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[ValidateMSISchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ValidateMSI");
          if (manager != null)
          {
            manager.Commit();
          }
        }
        catch (Exception e)
        {
          // The is test also matches subclasses of AomBusinessRuleViolationException, so they take
          // the Undo branch as well.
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
          // Whichever branch ran, control leaves through this rethrow; the setter never swallows a
          // failure.
          throw e;
        }
      }
    }
//Property ValidateWSH
    [AomXmlAttribute()]
    public bool ValidateWSH
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ValidateWSHSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        // Like every getter here, it throws only when the instance entry is absent; an instance
        // that holds its own value never reaches this line.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateWSH' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidateWSH.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ValidateWSHSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidateWSHSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // The catch block below does not touch m_attributes itself. Putting back the earlier
        // entry, if that happens, is left to the manager's Undo or Rollback.
        m_attributes[ValidateWSHSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // The notification carries the bare property name, without the AM.DefaultRules prefix
          // used for the schema lookup.
          OnPropertyChanged("ValidateWSH");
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
          throw e;
        }
      }
    }
//Property ValidateREG
    [AomXmlAttribute()]
    public bool ValidateREG
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ValidateREGSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // For a schema entry whose Default is null, Convert.ToBoolean returns false, so the flag
        // reads as false.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateREG' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidateREG.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ValidateREGSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidateREGSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // A fresh PropertyArgs was built for this call, so setting Type on it below cannot affect
        // args from other sets.
        m_attributes[ValidateREGSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ValidateREG");
          if (manager != null)
          {
            manager.Commit();
          }
        }
        catch (Exception e)
        {
          // A violation raised by a listener in OnChanged lands here, and so does one raised by
          // Commit, since both calls are inside the try.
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
          throw e;
        }
      }
    }
//Property ValidatePSH
    [AomXmlAttribute()]
    public bool ValidatePSH
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ValidatePSHSchemaName, out theAttribute)) {
          // An instance with its own entry returns here without touching the schema. A schema that
          // lacks this key goes unnoticed until an instance without an entry reads or sets the
          // flag.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidatePSH", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidatePSH' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidatePSH.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ValidatePSHSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidatePSH", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        // The key given to the event is the bare SchemaName constant, while the schema lookup
        // above used the prefixed literal.
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidatePSHSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[ValidatePSHSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ValidatePSH");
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
              // Rollback handles every exception that is not a business-rule violation, including
              // ones thrown by BeginTransaction or Commit themselves.
              manager.Rollback();
            }
          }
          throw e;
        }
      }
    }
//Property ValidateJAR
    [AomXmlAttribute()]
    public bool ValidateJAR
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ValidateJARSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateJAR", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        // The exception type is System.ApplicationException, not the AomApplicationException
        // thrown by ManufactureInstance.
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateJAR' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ValidateJAR.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ValidateJARSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateJAR", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ValidateJARSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // m_attributes is storage shared by all flags of this instance. Each property in this
        // class reads and writes only its own key, so setting ValidateJAR leaves every other flag
        // as it was.
        m_attributes[ValidateJARSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ValidateJAR");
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
          // The caller gets the exception only after the manager call has returned; if Undo or
          // Rollback itself throws, that exception replaces this one.
          throw e;
        }
      }
    }
//Property DoExtensionFiltering
    [AomXmlAttribute()]
    public bool DoExtensionFiltering
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out theAttribute)) {
          // Like all the flags, an instance entry takes priority here, so a stored value is
          // reported even when it contradicts the schema default.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.DoExtensionFiltering' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property DoExtensionFiltering.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        // Every setter in this class passes true as the third constructor argument; only the key,
        // the values and the default flag differ between them.
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, DoExtensionFilteringSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[DoExtensionFilteringSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Raised only after OnChanged succeeds, so OnPropertyChanged listeners never hear about
          // a set whose OnChanged handlers failed.
          OnPropertyChanged("DoExtensionFiltering");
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
          throw e;
        }
      }
    }
//Property TrustedAppsCheckAllDeniedRequests
    [AomXmlAttribute()]
    public bool TrustedAppsCheckAllDeniedRequests
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // The full prefixed name is the only form the static schema is searched under; the
        // SchemaName constant alone would not match it.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property TrustedAppsCheckAllDeniedRequests.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out staticAttribute)) {
            // Only this branch sets useStaticDefault; an existing instance entry leaves it false
            // even when the stored value equals the default.
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[TrustedAppsCheckAllDeniedRequestsSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          // Exceptions from OnChanged handlers are caught below, unlike those from OnChanging,
          // which left the setter before the try.
          OnChanged(this, args);
          OnPropertyChanged("TrustedAppsCheckAllDeniedRequests");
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
          throw e;
        }
      }
    }
//Property ApplicationAccessEnabled
    [AomXmlAttribute()]
    public bool ApplicationAccessEnabled
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out theAttribute)) {
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        // The fallback runs each time the instance lacks an entry, so repeated reads of an unset
        // flag keep asking the schema.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ApplicationAccessEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ApplicationAccessEnabled.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ApplicationAccessEnabledSchemaName, true, value, theAttribute, useStaticDefault);
        // A handler of this event that reads ApplicationAccessEnabled still gets the old value,
        // because m_attributes is written only after OnChanging returns.
        OnChanging(this, args);

        m_attributes[ApplicationAccessEnabledSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ApplicationAccessEnabled");
          if (manager != null)
          {
            // When a manager exists, Commit is the last step; reaching it means the new value is
            // written and both notifications have finished.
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
          throw e;
        }
      }
    }
//Property ANACEnabled
    [AomXmlAttribute()]
    public bool ANACEnabled
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ANACEnabledSchemaName, out theAttribute)) {
          // A stored value is returned as is, without checking it against the schema.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ANACEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ANACEnabled.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ANACEnabledSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ANACEnabledSchemaName, true, value, theAttribute, useStaticDefault);
        // Trace of a normal set with a manager: OnChanging, write to m_attributes,
        // BeginTransaction, OnChanged, OnPropertyChanged, Commit. Without a manager the same order
        // holds, minus the two manager calls.
        OnChanging(this, args);

        m_attributes[ANACEnabledSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ANACEnabled");
          if (manager != null)
          {
            manager.Commit();
          }
        }
        catch (Exception e)
        {
          // Example: a listener throwing AomBusinessRuleViolationException makes the setter call
          // Undo and rethrow, while one throwing InvalidOperationException makes it call Rollback
          // and rethrow.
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
          throw e;
        }
      }
    }
//Property URMEnabled
    [AomXmlAttribute()]
    public bool URMEnabled
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(URMEnabledSchemaName, out theAttribute)) {
          // Reads go straight to this instance's own storage first; no transaction or event is
          // involved in a get.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.URMEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property URMEnabled.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(URMEnabledSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, URMEnabledSchemaName, true, value, theAttribute, useStaticDefault);
        // Listeners receive this args object before the value changes and the same object again,
        // with Type updated, after it changes.
        OnChanging(this, args);

        m_attributes[URMEnabledSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("URMEnabled");
          if (manager != null)
          {
            // Commit is inside the try, so a failure during commit is routed to Undo or Rollback
            // in the same way as a listener failure.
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
          throw e;
        }
      }
    }
//Property URLRedirectionEnabled
    [AomXmlAttribute()]
    public bool URLRedirectionEnabled
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(URLRedirectionEnabledSchemaName, out theAttribute)) {
          // An entry stored as a non-empty string other than "True" or "False" makes this read
          // fail with FormatException rather than return the default.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URLRedirectionEnabled", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.URLRedirectionEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property URLRedirectionEnabled.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(URLRedirectionEnabledSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URLRedirectionEnabled", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, URLRedirectionEnabledSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // From this assignment on, the instance no longer depends on the schema for this flag,
        // even if the transaction later fails.
        m_attributes[URLRedirectionEnabledSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // An exception thrown by an OnPropertyChanged listener is handled by the catch below in
          // the same way as one from OnChanged.
          OnPropertyChanged("URLRedirectionEnabled");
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
          throw e;
        }
      }
    }
//Property IgnoreRestrictionsDuringActiveSetup
    [AomXmlAttribute()]
    public bool IgnoreRestrictionsDuringActiveSetup
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out theAttribute)) {
          // When the instance has an entry, the schema is not consulted at all.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property IgnoreRestrictionsDuringActiveSetup.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out staticAttribute)) {
            // The old value is taken from the schema only when the instance has no entry;
            // useStaticDefault, set next, records that this happened.
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, IgnoreRestrictionsDuringActiveSetupSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        m_attributes[IgnoreRestrictionsDuringActiveSetupSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Notifies binding listeners with the bare property name after the Aom-specific
          // OnChanged event has run.
          OnPropertyChanged("IgnoreRestrictionsDuringActiveSetup");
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
          throw e;
        }
      }
    }
//Property ProhibitFilesOnRemovableMedia
    [AomXmlAttribute()]
    public bool ProhibitFilesOnRemovableMedia
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out theAttribute)) {
          // The instance entry takes priority over the schema default here, as in every other flag
          // getter.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ProhibitFilesOnRemovableMedia' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ProhibitFilesOnRemovableMedia.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        // A first set on a fresh instance always comes through this branch, because nothing has
        // yet added this key to m_attributes.
        if (!m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitFilesOnRemovableMediaSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // This flag and ProhibitFilesOnNetworkShares use separate keys, so setting one does not
        // change the other.
        m_attributes[ProhibitFilesOnRemovableMediaSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ProhibitFilesOnRemovableMedia");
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
          throw e;
        }
      }
    }
//Property ProhibitFilesOnNetworkShares
    [AomXmlAttribute()]
    public bool ProhibitFilesOnNetworkShares
    {
      get
      {
        object theAttribute;
        if (m_attributes.TryGetValue(ProhibitFilesOnNetworkSharesSchemaName, out theAttribute)) {
          // Convert.ToBoolean handles the boxed entry, so whatever bool-convertible object sits
          // under this key comes back as a plain bool.
          return Convert.ToBoolean(theAttribute);
        }
          
        AomAttribute staticAttribute;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnNetworkShares", out staticAttribute)) {
          return Convert.ToBoolean(staticAttribute.Default);
        }
        throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ProhibitFilesOnNetworkShares' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Property ProhibitFilesOnNetworkShares.Set
      set
      {
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_attributes.TryGetValue(ProhibitFilesOnNetworkSharesSchemaName, out theAttribute))
        {
          AomAttribute staticAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnNetworkShares", out staticAttribute)) {
            theAttribute = Convert.ToBoolean(staticAttribute.Default);
            useStaticDefault = true;
          }
        }


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitFilesOnNetworkSharesSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // The value is boxed into object when it is stored, which is why every read goes back
        // through Convert.ToBoolean.
        m_attributes[ProhibitFilesOnNetworkSharesSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged("ProhibitFilesOnNetworkShares");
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
          // After cleanup the same exception object is thrown on to the caller.
          throw e;
        }
      }
    }
//Enum Property ExtensionFilteringScope
    [AomXmlEnum(Type = "Integer")]
    public FileExtensionFilteringScope ExtensionFilteringScope
    {
      // Enum getters read m_enums instead of m_attributes but keep the same order: instance entry,
      // then static schema, then an exception.
      get
      {
        object theAttribute;
        if (m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out theAttribute)) {
          // Enum.Parse of ToString works whether the entry holds the enum itself, whose ToString
          // is its name, or a number, whose ToString is its digits. A stored 2 becomes "2", which
          // Enum.Parse turns into the value 2 even if no member is named for it.
          return (FileExtensionFilteringScope) Enum.Parse(typeof(FileExtensionFilteringScope), theAttribute.ToString());
        }
        AomEnum staticTheEnum;
        // Enum defaults come from the schema entry's Value, whereas boolean defaults come from an
        // attribute's Default.
        if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out staticTheEnum)) {
          return (FileExtensionFilteringScope) Enum.Parse(typeof(FileExtensionFilteringScope), staticTheEnum.Value.ToString());
        }
        // Thrown only when the enum key is missing from Static.Enums; a key present with an
        // unparsable Value fails inside Enum.Parse instead.
        throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.ExtensionFilteringScope' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Enum Property ExtensionFilteringScope.Set
      set
      {
        // Validation runs before anything else, so an out-of-range value raises
        // ArgumentOutOfRangeException without any event, write or transaction. The message lists
        // AllowedValues from the helper.
        if (!FileExtensionFilteringScopeHelpers.IsValid(value))
        {
          throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + FileExtensionFilteringScopeHelpers.AllowedValues);
        }
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out theAttribute))
        {
          AomEnum staticTheEnum;
          if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out staticTheEnum))
          {
            useStaticDefault = true;
            // The schema Value is parsed into the enum type so that the old and new values in the
            // event have the same type.
            theAttribute = (FileExtensionFilteringScope) Enum.Parse(typeof(FileExtensionFilteringScope), staticTheEnum.Value.ToString());
          }
        }
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ExtensionFilteringScopeSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // Stored as the enum value itself; the getter's Enum.Parse round trip reads it back by
        // name.
        m_enums[ExtensionFilteringScopeSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
         
        try
        {
          if (manager != null)
          {
             manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Passes the SchemaName constant rather than a literal; its text equals the property
          // name, so listeners receive the same string either way.
          OnPropertyChanged(ExtensionFilteringScopeSchemaName);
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
          throw e;
        }
      }
    }
//Enum Property SignatureAlgorithmDefault
    [AomXmlEnum(Type = "Integer")]
    public SignatureAlgorithm SignatureAlgorithmDefault
    {
      get
      {
        object theAttribute;
        if (m_enums.TryGetValue(SignatureAlgorithmDefaultSchemaName, out theAttribute)) {
          // Parsing through a string means the getter returns the same enum whether the entry was
          // stored as the enum type or as a number.
          return (SignatureAlgorithm) Enum.Parse(typeof(SignatureAlgorithm), theAttribute.ToString());
        }
        AomEnum staticTheEnum;
        if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out staticTheEnum)) {
          // Example: if the schema Value is the integer 1, ToString gives "1" and Enum.Parse
          // returns the SignatureAlgorithm with value 1.
          return (SignatureAlgorithm) Enum.Parse(typeof(SignatureAlgorithm), staticTheEnum.Value.ToString());
        }
        throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.SignatureAlgorithmDefault' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
// Enum Property SignatureAlgorithmDefault.Set
      set
      {
        // The same guard as ExtensionFilteringScope, driven by SignatureAlgorithmHelpers: nothing
        // is raised or written for a value the helper rejects.
        if (!SignatureAlgorithmHelpers.IsValid(value))
        {
          throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SignatureAlgorithmHelpers.AllowedValues);
        }
        object theAttribute;
        bool useStaticDefault = false;
        if (!m_enums.TryGetValue(SignatureAlgorithmDefaultSchemaName, out theAttribute))
        {
          AomEnum staticTheEnum;
          if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out staticTheEnum))
          {
            useStaticDefault = true;
            theAttribute = (SignatureAlgorithm) Enum.Parse(typeof(SignatureAlgorithm), staticTheEnum.Value.ToString());
          }
        }
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, SignatureAlgorithmDefaultSchemaName, true, value, theAttribute, useStaticDefault);
        OnChanging(this, args);

        // Uses m_enums, so this default coexists with the boolean flags without sharing their
        // storage.
        m_enums[SignatureAlgorithmDefaultSchemaName] = value;
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
         
        try
        {
          if (manager != null)
          {
             manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          OnPropertyChanged(SignatureAlgorithmDefaultSchemaName);
          if (manager != null)
          {
            manager.Commit();
          }
        }
        catch (Exception e)
        {
          // Same split as the other setters: Undo for business-rule violations and Rollback
          // otherwise, then rethrow.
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
          throw e;
        }
      }
    }
//Object Property TrustedOwners
    [AomXmlObject()]
    [Browsable(false)]
    public TrustedOwnerDictionary TrustedOwners
    {
      // Never answers from the static schema. A missing child is created on first read and kept,
      // so repeated reads return the same dictionary object.
      get
      {
        object theObject;
        if (m_objects.TryGetValue(TrustedOwnersSchemaName, out theObject)) {
          return (TrustedOwnerDictionary) theObject;
        }

        TrustedOwnerDictionary newObject = TrustedOwnerDictionary.ManufactureInstance();
        // If ManufactureInstance yields null, nothing is stored or subscribed and null is
        // returned; the next read tries to create it again.
        if (newObject != null) {
          m_objects[TrustedOwnersSchemaName] = newObject;
          // Registers the new child under the same key that the setter later passes to
          // UnsubscribeFromChildObject.
          SubscribeToChildObject(TrustedOwnersSchemaName, newObject);
        }
        return newObject;
      }
// Object Property TrustedOwners.Set
      set
      {
        // A dictionary that already reports IsOwned is rejected with
        // AomObjectAlreadyOwnedException before any event or change. Null passes this check and
        // clears the property.
        if (value != null && value.IsOwned)
        {
          throw new AomObjectAlreadyOwnedException();
        }
        object theObject;
        bool useStaticDefault = false;

        // The return value is ignored; theObject is simply null when no dictionary has been
        // created or assigned yet.
        m_objects.TryGetValue(TrustedOwnersSchemaName, out theObject);
        // Unlike the value properties, useStaticDefault here comes from IsObjectNull on the key,
        // not from a schema lookup.
        useStaticDefault = IsObjectNull(TrustedOwnersSchemaName);


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnersSchemaName, true, value, theObject, useStaticDefault);
        OnChanging(this, args);

        // The old child is unsubscribed before the replacement goes in, so the key is never
        // subscribed to two objects at once.
        if (theObject != null)
        {
          UnsubscribeFromChildObject(TrustedOwnersSchemaName);
        }
        m_objects[TrustedOwnersSchemaName] = value;
        // Assigning null removes the key entirely; the next read of TrustedOwners then
        // manufactures a fresh dictionary instead of returning null.
        if (value == null)
        {
          m_objects.Remove(TrustedOwnersSchemaName);
        }
        if (value != null)
        {
          // Subscription happens before the try, so it is already in place when OnChanged
          // listeners run.
          SubscribeToChildObject(TrustedOwnersSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Raised with the literal property name, which equals TrustedOwnersSchemaName.
          OnPropertyChanged("TrustedOwners");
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
          throw e;
        }
      }
    }
//Object Property FileExtensions
    [AomXmlObject()]
    [Browsable(false)]
    public FileExtensionDictionary FileExtensions
    {
      get
      {
        object theObject;
        if (m_objects.TryGetValue(FileExtensionsSchemaName, out theObject)) {
          // Returns the cached child; the cast assumes only a FileExtensionDictionary is ever
          // stored under this key, which both this getter and the setter ensure.
          return (FileExtensionDictionary) theObject;
        }

        // Lazy creation means merely reading FileExtensions adds an entry to m_objects.
        FileExtensionDictionary newObject = FileExtensionDictionary.ManufactureInstance();
        if (newObject != null) {
          m_objects[FileExtensionsSchemaName] = newObject;
          SubscribeToChildObject(FileExtensionsSchemaName, newObject);
        }
        return newObject;
      }
// Object Property FileExtensions.Set
      set
      {
        // The ownership check rejects a dictionary that already reports IsOwned, so one
        // FileExtensionDictionary cannot be assigned here while it is owned elsewhere.
        if (value != null && value.IsOwned)
        {
          throw new AomObjectAlreadyOwnedException();
        }
        object theObject;
        bool useStaticDefault = false;

        m_objects.TryGetValue(FileExtensionsSchemaName, out theObject);
        useStaticDefault = IsObjectNull(FileExtensionsSchemaName);


        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FileExtensionsSchemaName, true, value, theObject, useStaticDefault);
        OnChanging(this, args);

        // Nothing is unsubscribed when no child existed before, which covers the first assignment
        // on a fresh instance.
        if (theObject != null)
        {
          UnsubscribeFromChildObject(FileExtensionsSchemaName);
        }
        // Example: setting null first stores null, then the Remove below deletes the key, so a
        // later get calls FileExtensionDictionary.ManufactureInstance again.
        m_objects[FileExtensionsSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(FileExtensionsSchemaName);
        }
        if (value != null)
        {
          // The unsubscribe, store and subscribe steps all run before the transaction begins, so a
          // failure in the notifications leaves the new child in place unless the manager reverses
          // it.
          SubscribeToChildObject(FileExtensionsSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager manager = TransactionManager;
          
        try
        {
          if (manager != null)
          {
            manager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.AttributeSet;
          OnChanged(this, args);
          // Notifies with the literal property name after OnChanged has returned.
          OnPropertyChanged("FileExtensions");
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
          throw e;
        }
      }
    }

    /// <summary>
    /// String formatting of a DefaultRules yields the inherited Xml property rather than the type
    /// name.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }
  }
}
