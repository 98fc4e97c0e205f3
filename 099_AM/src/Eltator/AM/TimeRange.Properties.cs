/*
 * Gives TimeRange two hour attributes, StartHour and EndHour, held in the inherited m_attributes
 * store under their schema names and serialized as XML attributes. When nothing is stored yet,
 * reading falls back to the default recorded for the attribute in
 * Eltator.AMSchema.Definition.Static. Each setter validates the hour, raises OnChanging, stores
 * the value, and then raises OnChanged and OnPropertyChanged inside a transaction from
 * TransactionManager when one is present. If those handlers throw, the transaction is undone or
 * rolled back. ToString returns the object's XML.
 */
using System;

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
public partial class TimeRange 
{
        /// <summary>
        /// Set these two to make ManufactureInstance build the named type from that assembly
        /// through reflection instead of a plain TimeRange. Both must be set, and the name must be
        /// non-empty, for the redirect to apply.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.TimeRange";

   
    /// <summary>
    /// Key used in m_attributes and in change events; the static schema entry is this name prefixed
    /// with "AM.TimeRange.".
    /// </summary>
    public const string StartHourSchemaName = "StartHour";
    
    [AomXmlAttribute]
    public int StartHour
    {
            // A stored value wins; otherwise the schema default is converted with Convert.ToInt32,
            // so a new object reads its default before it is ever set.
            get
            {
                  object val;
                  if (m_attributes.TryGetValue(StartHourSchemaName, out val))
                      return Convert.ToInt32(val);
                  else {
                      AomAttribute attribute;
                      // An attribute missing from the static schema is treated as a broken schema
                      // and throws rather than returning 0.
                      if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.StartHour", out attribute ))
                         return Convert.ToInt32(attribute.Default);
                      else
                         throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.StartHour' is not defined in the static schema " +
                                                         "Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
                                                         "manually modified the code. " );
                  }
            }
            set
            {
                //
                // Check for a min-max value.
                //
                if (value < 0 || value > 23)
                {
                    // Hours outside 0 to 23 inclusive are rejected before any event or store, so
                    // 24 or -1 leaves the object unchanged and no handler sees the value.
                    AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, TimeRange.StartHourSchemaName,  value);
                    throw exception;
                }

                //
                // Get the old value.
                //
                object oldValue;
                bool fromStatic = false;
                // oldValue stays null when the attribute is neither stored nor in the schema;
                // fromStatic tells handlers the old value came from the schema default rather than
                // from the object.
                if (!m_attributes.TryGetValue(StartHourSchemaName, out oldValue))
                {
                    //
                    // Get the static schema info.
                    //
                    AomAttribute attribute;
                    if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.StartHour", out attribute ))
                    {
                       oldValue = Convert.ToInt32(attribute.Default);
                       fromStatic = true;
                    }
                }

                //
                // Raise the Property Changing event.
                //
                PropertyArgs e = new PropertyArgs(this, StartHourSchemaName, true, value, oldValue, fromStatic);
                // Raised before the store, so a handler that throws here leaves m_attributes
                // untouched; the same args object is reused for OnChanged after its Type is set to
                // Modify.
                OnChanging(this, e);

                //
                // Set the property.
                //
                this.m_attributes[StartHourSchemaName] = value;

                // The value is already stored when the transaction begins, so only the OnChanged
                // and OnPropertyChanged handlers run inside it; with no manager they run with no
                // commit or rollback.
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
                    OnPropertyChanged(StartHourSchemaName);

                    if (transactionManager != null)
                       transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    // A business rule violation raised by a handler triggers Undo, any other
                    // exception triggers Rollback, and in both cases the exception is rethrown to
                    // the caller.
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
    /// EndHour follows the same get and set path as StartHour, with the same 0 to 23 bound; the two
    /// hours are validated separately, so an EndHour below StartHour is accepted.
    /// </summary>
    public const string EndHourSchemaName = "EndHour";
    
    [AomXmlAttribute]
    public int EndHour
    {
            get
            {
                  object val;
                  if (m_attributes.TryGetValue(EndHourSchemaName, out val))
                      return Convert.ToInt32(val);
                  else {
                      AomAttribute attribute;
                      // Schema key is "AM.TimeRange.EndHour"; a missing entry throws as it does
                      // for StartHour.
                      if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.EndHour", out attribute ))
                         return Convert.ToInt32(attribute.Default);
                      else
                         throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.EndHour' is not defined in the static schema " +
                                                         "Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
                                                         "manually modified the code. " );
                  }
            }
            set
            {
                //
                // Check for a min-max value.
                //
                if (value < 0 || value > 23)
                {
                    AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, TimeRange.EndHourSchemaName,  value);
                    throw exception;
                }

                //
                // Get the old value.
                //
                object oldValue;
                bool fromStatic = false;
                if (!m_attributes.TryGetValue(EndHourSchemaName, out oldValue))
                {
                    //
                    // Get the static schema info.
                    //
                    AomAttribute attribute;
                    if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.EndHour", out attribute ))
                    {
                       oldValue = Convert.ToInt32(attribute.Default);
                       fromStatic = true;
                    }
                }

                //
                // Raise the Property Changing event.
                //
                PropertyArgs e = new PropertyArgs(this, EndHourSchemaName, true, value, oldValue, fromStatic);
                OnChanging(this, e);

                //
                // Set the property.
                //
                this.m_attributes[EndHourSchemaName] = value;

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
                    OnPropertyChanged(EndHourSchemaName);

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
      /// This is the overridden ToString method. The Xml is returned by the ToString method.
      /// </summary>
      /// <returns></returns>
      public override string ToString()
      {
         // Returns the inherited Xml text, so logging or string formatting a TimeRange yields its
         // serialized form.
         return base.Xml;
      }

}


}
