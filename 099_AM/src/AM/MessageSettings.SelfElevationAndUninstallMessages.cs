/*
 * Provides eleven typed message settings on MessageSettings: six strings, one bool and four
 * integers. Each one is backed by the m_attributes dictionary that the rest of the class shares.
 * Every getter reads the stored object first, falls back to the default declared in
 * AMSchema.Definition.Static, and throws ApplicationException when neither exists. Every setter
 * records the previous value or the schema default, raises OnChanging, stores the new value, and
 * then raises OnChanged and OnPropertyChanged, inside a transaction when TransactionManager is
 * set. If those handlers fail, the manager is told to Undo or Rollback and the exception is
 * rethrown.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using AM;

namespace AM
{
    public partial class MessageSettings : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// A text setting whose getter never yields null, because Convert.ToString on a null
        /// object, whether stored or taken from the schema default, returns an empty string.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string SelfElevationContextMenuText
        {
            // Two lookups use two keys: m_attributes by the SchemaName member, and the static
            // schema by the fully qualified literal. Returning the default does not write it into
            // m_attributes, so the key stays absent and a later set still reports that it replaced
            // a default.
            get { object tempValue; if (m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationContextMenuText' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            // The order is fixed: capture the old value, raise OnChanging, store, then raise
            // OnChanged and OnPropertyChanged under the transaction. Moving the store after the
            // try would let OnChanged handlers read the previous value.
            set 
            { 
                // When the key is present, oldValue is the raw stored object, unconverted, and
                // defaultValueSet stays false.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out oldValue)) { 
                // When the key is absent, the schema default is converted to string before it is
                // recorded and defaultValueSet becomes true. If the schema lacks the attribute,
                // oldValue stays null and defaultValueSet stays false, and unlike the getter the
                // setter does not throw.
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                // One args object serves both OnChanging and OnChanged, so anything a changing
                // handler sets on it is still there for the changed handlers. The literal true is
                // passed through as it stands.
                PropertyArgs args = new PropertyArgs(this, SelfElevationContextMenuTextSchemaName, true, value, oldValue, defaultValueSet); 
                // This call sits outside the try. If it throws, m_attributes is untouched, no
                // transaction has begun, and no Undo or Rollback is attempted.
                OnChanging(this, args); 
                // The value is stored before any transaction begins. There is no equality check,
                // so assigning the current value again still raises every event.
                m_attributes[SelfElevationContextMenuTextSchemaName] = value; 
                // The manager is read once into a local, so BeginTransaction, Commit, Undo and
                // Rollback all reach the same instance even if handlers change TransactionManager.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    // With no manager, the handlers run unguarded. On failure the new value stays
                    // in m_attributes, because nothing in this setter removes it.
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    // The action type is switched to Updated only here, so OnChanging handlers saw
                    // whatever PropertyArgs held on construction.
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    // Property-changed listeners are notified after the OnChanged handlers have
                    // run and before the commit.
                    OnPropertyChanged(SelfElevationContextMenuTextSchemaName); 
                    // Commit is reached only when both notifications returned without throwing.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    // The exception type chooses the reversal: a business rule violation gets
                    // Undo, and any other exception gets Rollback. What each one reverts is
                    // decided by the manager.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    // The exception is rethrown after reversal, so the caller's assignment fails
                    // visibly instead of being silently discarded.
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// A flag setting read through Convert.ToBoolean. A stored null gives false, the strings
        /// "true" and "false" parse in any letter case, other strings throw FormatException, and
        /// numbers give true unless zero (for example, stored 0 gives false and "TRUE" gives true).
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public bool SelfElevationRequiresReason
        {
            // The same precedence as the text getters applies: instance value, then schema
            // default, then ApplicationException. A non-boolean default therefore fails on every
            // read of an unset instance, not once.
            get { object tempValue; if (m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out tempValue)) { return Convert.ToBoolean(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason",out temp)) { return Convert.ToBoolean(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationRequiresReason' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // An existing instance value is handed to the handlers as stored, which may be a
                // string or a boxed bool, not necessarily a bool.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out oldValue)) { 
                // A schema default, by contrast, is converted to bool first, so handlers see a
                // typed false or true when the flag was never set.
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason",out temp)) {oldValue = Convert.ToBoolean(temp.Default); defaultValueSet = true;}
                } 
                // The new value is boxed into the args, so handlers comparing new and old values
                // should compare by value, not by reference.
                PropertyArgs args = new PropertyArgs(this, SelfElevationRequiresReasonSchemaName, true, value, oldValue, defaultValueSet); 
                // Like the other setters, this one raises OnChanging before storing, giving
                // handlers the chance to throw and block the write.
                OnChanging(this, args); 
                // The bool is stored boxed, so the getter's Convert.ToBoolean takes the direct
                // path on the next read.
                m_attributes[SelfElevationRequiresReasonSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    // Reading the flag from inside an OnChanged handler already returns the new
                    // value, because the store precedes this transaction.
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(SelfElevationRequiresReasonSchemaName); 
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    // A failed commit propagates too, since Commit sits inside the try and goes
                    // through the same Undo or Rollback branch.
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// A size setting read through Convert.ToInt32. Null gives 0, a numeric string parses (for
        /// example, "480" gives 480), a double rounds to nearest with halves to even (480.6 gives
        /// 481, 480.5 gives 480), and values outside the int range throw OverflowException.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public int SelfElevationDialogHeight
        {
            // The getter applies no range check, so zero or negative sizes pass through as stored.
            get { object tempValue; if (m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out tempValue)) { return Convert.ToInt32(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight",out temp)) { return Convert.ToInt32(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // Height and width are independent keys, so setting one never records or alters
                // the other.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out oldValue)) { 
                // The default is converted to int before it is recorded. A schema default that
                // cannot convert throws here, before OnChanging runs, and the store never happens.
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight",out temp)) {oldValue = Convert.ToInt32(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, SelfElevationDialogHeightSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // The setter accepts any int, including zero and negatives. Any limits must come
                // from OnChanging or OnChanged handlers, which can throw to refuse the value.
                m_attributes[SelfElevationDialogHeightSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    // Handlers run between BeginTransaction and Commit, so any further changes
                    // they make join this one transaction.
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(SelfElevationDialogHeightSchemaName); 
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    // A business rule violation raised by an OnChanged handler, for example one
                    // rejecting this size, leads to Undo instead of Rollback.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// Width follows the same int conversion rules as the height above. A stored "640" reads as
        /// 640, and a stored non-numeric string throws FormatException on every read.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public int SelfElevationDialogWidth
        {
            get { object tempValue; if (m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out tempValue)) { return Convert.ToInt32(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth",out temp)) { return Convert.ToInt32(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // Only presence of the key is tested, not its content, so a stored value that
                // cannot convert is still passed to the handlers as the old value.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth",out temp)) {oldValue = Convert.ToInt32(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, SelfElevationDialogWidthSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // Writing a width raises only this property's notifications. Code that needs both
                // dimensions must set each separately and receives two transactions.
                m_attributes[SelfElevationDialogWidthSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(SelfElevationDialogWidthSchemaName); 
                    // When no manager is present, nothing is committed and the write simply stands
                    // once the handlers return.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// A caption string. Setting null stores null, and the getter then returns an empty string
        /// instead of falling back to the schema default, because the key is now present.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string UninstallControlCaption
        {
            // Falling back to the default happens only while the key is absent. Once any value,
            // even an empty one, has been set, the schema default is no longer consulted.
            get { object tempValue; if (m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out oldValue)) { 
                // The converted default recorded here lets handlers tell a first write over a
                // default apart from an overwrite, through defaultValueSet.
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, UninstallControlCaptionSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // Assignment through the indexer adds the key on first write and replaces it
                // afterwards, so it never fails on a duplicate.
                m_attributes[UninstallControlCaptionSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(UninstallControlCaptionSchemaName); 
                    // Each assignment commits on its own. Setting caption, banner and message in
                    // turn produces three separate transactions unless the manager nests them.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// A banner string, with the same null-to-empty reading as the other text settings.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string UninstallControlBanner
        {
            get { object tempValue; if (m_attributes.TryGetValue(UninstallControlBannerSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlBanner",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // The old value may be null when the key is present but was set to null, and also
                // when neither the instance nor the schema holds the attribute. defaultValueSet
                // separates only the schema-default case.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(UninstallControlBannerSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlBanner",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, UninstallControlBannerSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // Storing the string shares the reference, so the getter's Convert.ToString
                // returns the same string object.
                m_attributes[UninstallControlBannerSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(UninstallControlBannerSchemaName); 
                    // Because Commit follows OnPropertyChanged, listeners that react to the
                    // notification run before the transaction closes.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// A message string. The getter returns exactly what was stored, with no trimming or length
        /// limit.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string UninstallControlMessage
        {
            get { object tempValue; if (m_attributes.TryGetValue(UninstallControlMessageSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessage' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // The string value is tested in the instance dictionary by its SchemaName member,
                // whose value is defined with the class's other members.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(UninstallControlMessageSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, UninstallControlMessageSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // An empty string is stored as given and reads back as empty, not as the schema
                // default.
                m_attributes[UninstallControlMessageSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(UninstallControlMessageSchemaName); 
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    // Rollback is used for every exception type except
                    // AomBusinessRuleViolationException, including exceptions thrown by Commit
                    // itself.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// The message height follows the int rules: null reads as 0, and oversized numbers throw
        /// OverflowException on read, not on write.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public int UninstallControlMessageHeight
        {
            get { object tempValue; if (m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out tempValue)) { return Convert.ToInt32(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight",out temp)) { return Convert.ToInt32(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // The old value is looked up before OnChanging, so it still reflects the instance
                // state from before this call even if handlers read the property.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight",out temp)) {oldValue = Convert.ToInt32(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, UninstallControlMessageHeightSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // The int is boxed on store, and a later read converts it back without loss.
                m_attributes[UninstallControlMessageHeightSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(UninstallControlMessageHeightSchemaName); 
                    // Commit closes the transaction only after both notifications for the height
                    // have been delivered.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// The message width pairs with the height above but is stored and validated on its own. A
        /// default width comes from the schema until first set.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public int UninstallControlMessageWidth
        {
            get { object tempValue; if (m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out tempValue)) { return Convert.ToInt32(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth",out temp)) { return Convert.ToInt32(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // If the schema default cannot be converted to int, the setter throws
                // InvalidCastException, FormatException or OverflowException before any event is
                // raised.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth",out temp)) {oldValue = Convert.ToInt32(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, UninstallControlMessageWidthSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // The new width is visible to readers immediately, including handlers that run
                // during the transaction below.
                m_attributes[UninstallControlMessageWidthSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(UninstallControlMessageWidthSchemaName); 
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    // After Undo or Rollback the exception still propagates, so callers must catch
                    // it to continue.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// An event-log caption string. Reads fall back to the schema default only while no value
        /// has been stored for this key.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string EventlogControlCaption
        {
            get { object tempValue; if (m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // The first write over the default records the converted default string as the old
                // value for the handlers.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, EventlogControlCaptionSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // The new caption replaces any previous one, and no history of earlier values is
                // kept here.
                m_attributes[EventlogControlCaptionSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(EventlogControlCaptionSchemaName); 
                    // A Commit failure counts as a non-rule exception unless it is an
                    // AomBusinessRuleViolationException, and triggers Rollback.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    throw e; 
                }  
            }
        }
        /// <summary>
        /// An event-log banner string that follows the same get and set rules as the other text
        /// settings, including ApplicationException when the schema lacks the attribute.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string EventlogControlBanner
        {
            get { object tempValue; if (m_attributes.TryGetValue(EventlogControlBannerSchemaName, out tempValue)) { return Convert.ToString(tempValue); } AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlBanner",out temp)) { return Convert.ToString(temp.Default);} throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");}
            set 
            { 
                // A missing key with a schema entry sets defaultValueSet. A missing key without
                // one leaves old value null and proceeds without error.
                object oldValue; bool defaultValueSet = false; if (!m_attributes.TryGetValue(EventlogControlBannerSchemaName, out oldValue)) { 
                AomAttribute temp; if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlBanner",out temp)) {oldValue = Convert.ToString(temp.Default); defaultValueSet = true;}
                } 
                PropertyArgs args = new PropertyArgs(this, EventlogControlBannerSchemaName, true, value, oldValue, defaultValueSet); 
                OnChanging(this, args); 
                // The store happens even when TransactionManager is null, so the write cannot be
                // deferred or batched from here.
                m_attributes[EventlogControlBannerSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager; 
                try 
                { 
                    if (transactionManager != null) transactionManager.BeginTransaction(); 
                    args.Type = ValroTro.Aom.Events.Action.Updated; 
                    OnChanged(this, args); 
                    OnPropertyChanged(EventlogControlBannerSchemaName); 
                    // When Commit returns, the setter completes and the new banner stays stored.
                    if (transactionManager != null) transactionManager.Commit(); 
                } 
                catch (Exception e) 
                { 
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                    { if (transactionManager != null) transactionManager.Undo(); 
                    } 
                    else { if (transactionManager != null) transactionManager.Rollback();} 
                    // The original exception object is thrown again, so callers see the same type
                    // that triggered Undo or Rollback.
                    throw e; 
                }  
            }
        }
    }
}
