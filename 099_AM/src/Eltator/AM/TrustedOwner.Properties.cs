/*
 * Gives TrustedOwner three string attributes, DisplayName, SID and Description, kept in the
 * inherited m_attributes store and serialized as XML attributes. Each getter returns the stored
 * value or, when none is stored, the default from Eltator.AMSchema.Definition.Static, and throws
 * if the schema lacks the entry. Each setter accepts any string without validation and raises
 * OnChanging before storing. It then raises OnChanged and OnPropertyChanged inside a transaction
 * from TransactionManager when one exists. DisplayName is also the key TrustedOwnerDictionary
 * reads and writes for its entries.
 */
using System;
using System.ComponentModel;

using System.Xml;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Common.Auditing;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;




namespace Eltator.AM
{
/// <summary>
/// Attributes Implementation (Partial).
/// </summary>
public partial class TrustedOwner 
{
        /// <summary>
        /// When both are set, with a non-empty name, TrustedOwner.ManufactureInstance builds the
        /// named type by reflection, and TrustedOwnerDictionary reaches that path through
        /// ManufactureElementInstance.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.TrustedOwner";

   
    /// <summary>
    /// TrustedOwnerDictionary calls SetKey with this same name and reads and writes this property
    /// as its map key, so the two must stay in step.
    /// </summary>
    public const string DisplayNameSchemaName = "DisplayName";
    
    [AomXmlAttribute]
    public string DisplayName
    {
            get
            {
                  object val;
                  // Convert.ToString turns a stored null into an empty string, so this getter
                  // cannot tell a null assignment from an empty one.
                  if (m_attributes.TryGetValue(DisplayNameSchemaName, out val))
                      return Convert.ToString(val);
                  else {
                      AomAttribute attribute;
                      // Falls back to the schema default for AM.TrustedOwner.DisplayName; a
                      // missing entry throws ApplicationException instead of returning null.
                      if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attribute ))
                         return Convert.ToString(attribute.Default);
                      else
                         throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.DisplayName' is not defined in the static schema " +
                                                         "Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
                                                         "manually modified the code. " );
                  }
            }
            // Unlike the TimeRange hours there is no range check, so null and empty strings are
            // stored as given; the first step only works out the old value for the change events.
            set
            {
                //
                // Get the old value.
                //
                object oldValue;
                bool fromStatic = false;
                // oldValue is null when neither the object nor the schema has a value; fromStatic
                // marks an old value taken from the schema default.
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue))
                {
                    //
                    // Get the static schema info.
                    //
                    AomAttribute attribute;
                    if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attribute ))
                    {
                       oldValue = Convert.ToString(attribute.Default);
                       fromStatic = true;
                    }
                }

                //
                // Raise the Property Changing event.
                //
                PropertyArgs e = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, fromStatic);
                // A handler throwing here stops the assignment before m_attributes changes.
                OnChanging(this, e);

                //
                // Set the property.
                //
                this.m_attributes[DisplayNameSchemaName] = value;

                // The store has already happened, so the transaction wraps only the change
                // notifications and the commit.
                Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    //
                    // Raise the OnChanged and OnPropertyChanged events.  
                    //
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, e);
                    OnPropertyChanged(DisplayNameSchemaName);

                    if (transactionManager != null)
                       transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    // An AomBusinessRuleViolationException from a handler leads to Undo and
                    // anything else to Rollback; either way the exception propagates to the
                    // setter's caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }

                    throw ex;
                }
            }
    }


   
    /// <summary>
    /// SID uses the same get and set path as DisplayName with schema key AM.TrustedOwner.SID; the
    /// dictionary does not use it as a key.
    /// </summary>
    public const string SIDSchemaName = "SID";
    
    [AomXmlAttribute]
    public string SID
    {
            get
            {
                  object val;
                  if (m_attributes.TryGetValue(SIDSchemaName, out val))
                      return Convert.ToString(val);
                  else {
                      AomAttribute attribute;
                      if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attribute ))
                         return Convert.ToString(attribute.Default);
                      else
                         throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.SID' is not defined in the static schema " +
                                                         "Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
                                                         "manually modified the code. " );
                  }
            }
            // Any string is accepted; the old value reported to handlers comes from m_attributes
            // or, failing that, the schema default.
            set
            {
                //
                // Get the old value.
                //
                object oldValue;
                bool fromStatic = false;
                if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue))
                {
                    //
                    // Get the static schema info.
                    //
                    AomAttribute attribute;
                    if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attribute ))
                    {
                       oldValue = Convert.ToString(attribute.Default);
                       fromStatic = true;
                    }
                }

                //
                // Raise the Property Changing event.
                //
                PropertyArgs e = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, fromStatic);
                OnChanging(this, e);

                //
                // Set the property.
                //
                this.m_attributes[SIDSchemaName] = value;

                Manager transactionManager = TransactionManager;
                try
                {
                    // BeginTransaction is skipped when no manager is set, and then Commit, Undo
                    // and Rollback are skipped as well.
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    //
                    // Raise the OnChanged and OnPropertyChanged events.  
                    //
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, e);
                    // OnPropertyChanged receives the schema name SID and runs only after OnChanged
                    // returns without throwing.
                    OnPropertyChanged(SIDSchemaName);

                    if (transactionManager != null)
                       transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }

                    throw ex;
                }
            }
    }


   
    /// <summary>
    /// Description follows the same path with schema key AM.TrustedOwner.Description and no length
    /// or content limits.
    /// </summary>
    public const string DescriptionSchemaName = "Description";
    
    [AomXmlAttribute]
    public string Description
    {
            get
            {
                  object val;
                  // Same stored-then-schema-default lookup as DisplayName; a stored null reads
                  // back as an empty string.
                  if (m_attributes.TryGetValue(DescriptionSchemaName, out val))
                      return Convert.ToString(val);
                  else {
                      AomAttribute attribute;
                      if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attribute ))
                         return Convert.ToString(attribute.Default);
                      else
                         throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.Description' is not defined in the static schema " +
                                                         "Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
                                                         "manually modified the code. " );
                  }
            }
            // As with the other setters, the value is assigned and the events fire even when the
            // new value equals the current one.
            set
            {
                //
                // Get the old value.
                //
                object oldValue;
                bool fromStatic = false;
                if (!m_attributes.TryGetValue(DescriptionSchemaName, out oldValue))
                {
                    //
                    // Get the static schema info.
                    //
                    AomAttribute attribute;
                    if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attribute ))
                    {
                       oldValue = Convert.ToString(attribute.Default);
                       fromStatic = true;
                    }
                }

                //
                // Raise the Property Changing event.
                //
                PropertyArgs e = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, fromStatic);
                // Handlers see both the new value and the prior one, including a schema default
                // flagged by fromStatic.
                OnChanging(this, e);

                //
                // Set the property.
                //
                this.m_attributes[DescriptionSchemaName] = value;

                Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                        transactionManager.BeginTransaction();

                    //
                    // Raise the OnChanged and OnPropertyChanged events.  
                    //
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, e);
                    OnPropertyChanged(DescriptionSchemaName);

                    if (transactionManager != null)
                       transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                            transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null)
                            transactionManager.Rollback();
                    }

                    // Rethrown after Undo or Rollback so the caller still sees the failure.
                    throw ex;
                }
            }
    }

      /// <summary>
      /// This is the overridden ToString method. The Xml is returned by the ToString method.
      /// </summary>
      /// <returns></returns>
      public override string ToString()
      {
         // Returns the inherited Xml text, so formatting a TrustedOwner yields its serialized XML.
         return base.Xml;
      }

}


}
