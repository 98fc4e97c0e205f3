/*
 * Exposes ten MessageSettings values as properties backed by the shared m_attributes store: four
 * integers (widths and heights) and six strings for the self-authorization message and response.
 * Each getter returns the stored entry converted to the property's type. Without a stored entry it
 * falls back to the default in AMSchema.Definition.Static, and it throws ApplicationException when
 * neither exists. Each setter records the prior value, raises OnChanging, then writes the new
 * value into m_attributes. Inside an optional transaction from TransactionManager it then raises
 * OnChanged and OnPropertyChanged and commits. A failure after the write leads to Undo for
 * business rule violations and Rollback for anything else, and the exception is then rethrown.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
    #region MessageSettings Class

    public partial class MessageSettings : AomObject
    {
        /// <summary>
        /// Integer setting stored under the TimeLimitsDeniedMessageWidthSchemaName constant, while
        /// its default is looked up under the literal dotted key below. Changing one of these names
        /// without the other makes the stored value and the fallback refer to different attributes.
        /// </summary>
        [AomXmlAttribute]
        public int TimeLimitsDeniedMessageWidth
        {
            get
            {
                // A stored entry wins over the schema default. Convert.ToInt32 accepts whatever
                // object was stored, so a stored string "240" reads back as 240, while a
                // non-numeric string throws FormatException from this getter.
                if ( m_attributes.TryGetValue( TimeLimitsDeniedMessageWidthSchemaName, out object attrValue) )
                {
                    return Convert.ToInt32( attrValue );
                }
                // Reached only when this instance has no entry for the key, for example before the
                // property has ever been set. The value comes from the static schema definition
                // shared by every instance, and a null Default converts to 0.
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageWidth", out AomAttribute attribute ))
                {
                    return Convert.ToInt32(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                // Starts false and becomes true only when the prior value is taken from the schema
                // default rather than from m_attributes. It is passed in the event arguments so
                // handlers can tell an implicit earlier value from an explicit one.
                bool attrWasGenericDefault = false;
                // Fills attrValue with the previous value: the stored entry if present, otherwise
                // the schema default. If the entry is missing and the schema also lacks the key,
                // attrValue stays null and the flag stays false; unlike the getter, the setter
                // does not throw in that case.
                if ( !m_attributes.TryGetValue( TimeLimitsDeniedMessageWidthSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageWidth", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToInt32(attribute.Default);
                    attrWasGenericDefault = true;
                }
                // The arguments carry the incoming value, the prior value and the default flag.
                // The same object goes to both OnChanging and OnChanged, so anything a handler
                // sets on it during OnChanging is still there for OnChanged.
                PropertyArgs pargs = new PropertyArgs(this, TimeLimitsDeniedMessageWidthSchemaName, true, value, attrValue, attrWasGenericDefault);
                // OnChanging runs before the store is touched and outside the try block. An
                // exception thrown here leaves m_attributes unchanged, starts no transaction and
                // reaches the caller directly.
                OnChanging(this,pargs );
                // The write happens before the transaction begins, so OnChanged and
                // OnPropertyChanged handlers that read this property through the getter already
                // see the new value.
                m_attributes[TimeLimitsDeniedMessageWidthSchemaName] = value;
                // Read once into a local so the same manager object is used for begin, commit and
                // the undo or rollback path. A null manager means the events are still raised,
                // just with no transaction around them.
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    // Type is assigned here, after OnChanging has run. OnChanging therefore sees
                    // whatever type the constructor gave the arguments, and only OnChanged sees
                    // Modify.
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    // OnChanged precedes OnPropertyChanged, and Commit is reached only when both
                    // return without throwing.
                    OnChanged( this, pargs );
                    OnPropertyChanged(TimeLimitsDeniedMessageWidthSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // A business rule violation raised anywhere in the try block is answered with
                    // Undo; every other exception type goes to Rollback. Both branches end in the
                    // same rethrow, so the caller sees the failure either way.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    // The exception reaches the caller after Undo or Rollback has been called, or
                    // directly when there is no manager.
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Caption text for the self-authorization message. It follows the same stored value, then
        /// schema default, then exception order as the integer properties, but converts with
        /// Convert.ToString.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationMessageCaption
        {
            get
            {
                // Once the key exists, the stored value is returned even if it is null. Setting
                // the caption to null therefore does not bring back the schema default, because
                // the key stays present in m_attributes.
                if ( m_attributes.TryGetValue( SelfAuthorizationMessageCaptionSchemaName, out object attrValue) )
                {
                    return Convert.ToString( attrValue );
                }
                // The lookup uses the literal key
                // 'AM.MessageSettings.SelfAuthorizationMessageCaption'. Because the static
                // definition is shared, every MessageSettings without its own caption reads the
                // same default.
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageCaption", out AomAttribute attribute ))
                {
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // Short-circuit order matters here: the schema is consulted only when the instance
                // has no stored caption. A stored caption is therefore reported as the prior value
                // with the flag left false.
                if ( !m_attributes.TryGetValue( SelfAuthorizationMessageCaptionSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageCaption", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationMessageCaptionSchemaName, true, value, attrValue, attrWasGenericDefault);
                // Handlers receive the arguments before the new caption is stored, so reading
                // SelfAuthorizationMessageCaption inside OnChanging still returns the old value.
                OnChanging(this,pargs );
                m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    // BeginTransaction comes after the value is stored, so the transaction
                    // brackets only the OnChanged and OnPropertyChanged notifications and the
                    // commit.
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationMessageCaptionSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // For example, if an OnChanged handler throws
                    // AomBusinessRuleViolationException, Undo is called and Rollback is not. An
                    // InvalidOperationException from the same handler calls Rollback instead.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Banner text of the self-authorization message, keyed by
        /// SelfAuthorizationMessageBannerSchemaName, with the same storage and event sequence as
        /// the caption.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationMessageBanner
        {
            get
            {
                // A stored banner that is not a string, such as the integer 5, comes back as "5"
                // through Convert.ToString rather than failing.
                if ( m_attributes.TryGetValue( SelfAuthorizationMessageBannerSchemaName, out object attrValue) )
                {
                    return Convert.ToString( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBanner", out AomAttribute attribute ))
                {
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // When no banner is stored, the prior value handed to handlers is the schema
                // default converted to string, and the flag is true. A second assignment then
                // finds the stored entry and reports it with the flag false.
                if ( !m_attributes.TryGetValue( SelfAuthorizationMessageBannerSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBanner", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationMessageBannerSchemaName, true, value, attrValue, attrWasGenericDefault);
                // OnChanging gets the arguments with the new banner in them while m_attributes
                // still holds the old one, so a handler can compare the two before anything
                // changes.
                OnChanging(this,pargs );
                m_attributes[SelfAuthorizationMessageBannerSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationMessageBannerSchemaName);
                    // Commit is the last step inside try. If Commit itself throws, the catch block
                    // still runs and calls Undo or Rollback on the same manager.
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Body text of the self-authorization message; reads and writes go through the
        /// SelfAuthorizationMessageBodySchemaName entry.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationMessageBody
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationMessageBodySchemaName, out object attrValue) )
                {
                    // Convert.ToString is applied to every stored value, so the getter returns a
                    // string whatever object type ended up in m_attributes under this key.
                    return Convert.ToString( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBody", out AomAttribute attribute ))
                {
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // The default is converted to string here as well, so the prior value in the
                // arguments has the same type as the getter's result.
                if ( !m_attributes.TryGetValue( SelfAuthorizationMessageBodySchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBody", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationMessageBodySchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                m_attributes[SelfAuthorizationMessageBodySchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    // OnPropertyChanged receives the schema name constant rather than the C#
                    // property name. Listeners that filter on property names must compare against
                    // that constant's value.
                    OnPropertyChanged(SelfAuthorizationMessageBodySchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // Only AomBusinessRuleViolationException and types derived from it take the
                    // Undo path, because the is test matches subclasses too.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Integer height of the self-authorization message. Like the other integer properties, it
        /// reads through Convert.ToInt32 and stores the assigned int unchanged.
        /// </summary>
        [AomXmlAttribute]
        public int SelfAuthorizationMessageHeight
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationMessageHeightSchemaName, out object attrValue) )
                {
                    // Convert.ToInt32 rounds a stored non-integral number to the nearest integer
                    // with ties to even, so a stored 12.5 reads as 12 and 13.5 reads as 14.
                    return Convert.ToInt32( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageHeight", out AomAttribute attribute ))
                {
                    // A default that does not fit in Int32, such as 3000000000, makes
                    // Convert.ToInt32 throw OverflowException here, so the ApplicationException
                    // below is not reached.
                    return Convert.ToInt32(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                if ( !m_attributes.TryGetValue( SelfAuthorizationMessageHeightSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageHeight", out AomAttribute attribute ))
                {
                    // The default is converted to int before it goes into the arguments, so a
                    // handler comparing old and new heights compares two ints.
                    attrValue = Convert.ToInt32(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationMessageHeightSchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                // The int is boxed when stored, and the getter's Convert.ToInt32 turns it back
                // into the same number.
                m_attributes[SelfAuthorizationMessageHeightSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationMessageHeightSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // Both recovery calls are guarded by the null check. With no manager, the
                    // catch block does nothing but rethrow.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Integer width of the self-authorization message; it pairs with
        /// SelfAuthorizationMessageHeight but neither property reads or checks the other.
        /// </summary>
        [AomXmlAttribute]
        public int SelfAuthorizationMessageWidth
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationMessageWidthSchemaName, out object attrValue) )
                {
                    return Convert.ToInt32( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageWidth", out AomAttribute attribute ))
                {
                    // With no stored entry and a schema default of "400" held as a string,
                    // Convert.ToInt32 parses it and the getter returns 400.
                    return Convert.ToInt32(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // The flag and prior value are computed before OnChanging. A handler that writes
                // this same property during OnChanging does not change what this call reports as
                // the prior width.
                if ( !m_attributes.TryGetValue( SelfAuthorizationMessageWidthSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageWidth", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToInt32(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationMessageWidthSchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                // Assigning the same width again still stores it and raises every event, because
                // the setter never compares value with attrValue.
                m_attributes[SelfAuthorizationMessageWidthSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    // BeginTransaction is inside the try block, so an exception from
                    // BeginTransaction itself is caught and followed by Undo or Rollback on the
                    // same manager.
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationMessageWidthSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // The type test decides between the two recovery calls; the exception object
                    // itself is not wrapped or changed before it is rethrown.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Caption text for the self-authorization response, built exactly like the message caption
        /// but under its own schema key.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationResponseCaption
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationResponseCaptionSchemaName, out object attrValue) )
                {
                    // A value stored by an earlier assignment is returned as-is through
                    // Convert.ToString; the schema default is never consulted again for this
                    // instance once the key exists.
                    return Convert.ToString( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseCaption", out AomAttribute attribute ))
                {
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // The literal key must match the one in the getter; both read
                // 'AM.MessageSettings.SelfAuthorizationResponseCaption'.
                if ( !m_attributes.TryGetValue( SelfAuthorizationResponseCaptionSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseCaption", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationResponseCaptionSchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                // The indexer either adds the key or overwrites it, so the first assignment
                // creates the entry that later reads depend on.
                m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationResponseCaptionSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    // For example, when OnPropertyChanged throws a business rule violation after
                    // OnChanged has already run, Undo is called even though OnChanged completed.
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Banner text of the self-authorization response, keyed by
        /// SelfAuthorizationResponseBannerSchemaName.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationResponseBanner
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationResponseBannerSchemaName, out object attrValue) )
                {
                    return Convert.ToString( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBanner", out AomAttribute attribute ))
                {
                    // A missing banner in both m_attributes and the schema makes the getter throw
                    // the ApplicationException below, while the setter below still succeeds.
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // If neither the stored entry nor the schema key exists, attrValue is null and
                // attrWasGenericDefault is false, so handlers see a null prior value.
                if ( !m_attributes.TryGetValue( SelfAuthorizationResponseBannerSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBanner", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationResponseBannerSchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                m_attributes[SelfAuthorizationResponseBannerSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    // OnPropertyChanged runs only after OnChanged returns normally; a throwing
                    // OnChanged handler suppresses the property-changed notification for this
                    // assignment.
                    OnPropertyChanged(SelfAuthorizationResponseBannerSchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Body text of the self-authorization response, stored under
        /// SelfAuthorizationResponseBodySchemaName.
        /// </summary>
        [AomXmlAttribute]
        public string SelfAuthorizationResponseBody
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationResponseBodySchemaName, out object attrValue) )
                {
                    // Stored text is returned without trimming or checks on length.
                    return Convert.ToString( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBody", out AomAttribute attribute ))
                {
                    return Convert.ToString(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // The two TryGetValue calls declare attrValue and attribute inline; attribute is
                // used only inside the if block that follows.
                if ( !m_attributes.TryGetValue( SelfAuthorizationResponseBodySchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBody", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToString(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationResponseBodySchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                m_attributes[SelfAuthorizationResponseBodySchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    // The same schema name constant is used for the store key and the
                    // property-changed notification, so listeners receive the key under which the
                    // value lives.
                    OnPropertyChanged(SelfAuthorizationResponseBodySchemaName);
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    if ( err is AomBusinessRuleViolationException )
                    {
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    throw err;
                }                
            }
        }
        /// <summary>
        /// Integer height of the self-authorization response, the last of the four integer
        /// settings.
        /// </summary>
        [AomXmlAttribute]
        public int SelfAuthorizationResponseHeight
        {
            get
            {
                if ( m_attributes.TryGetValue( SelfAuthorizationResponseHeightSchemaName, out object attrValue) )
                {
                    // A stored bool true converts to 1 and false to 0, since Convert.ToInt32
                    // accepts Boolean.
                    return Convert.ToInt32( attrValue );
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseHeight", out AomAttribute attribute ))
                {
                    return Convert.ToInt32(attribute.Default);
                }
                //  SHOULD NOT HAPPEN UNLESS BROKEN CODE GEN OR SOMEONE HAS MADE MANUAL MODIFICATIONS AND SHOULD NOT HAVE
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                bool attrWasGenericDefault = false;
                // With no stored height and a schema default of 0, attrValue is 0 and the flag is
                // true, which lets handlers tell that 0 apart from an explicitly stored 0.
                if ( !m_attributes.TryGetValue( SelfAuthorizationResponseHeightSchemaName, out object attrValue) && AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseHeight", out AomAttribute attribute ))
                {
                    attrValue = Convert.ToInt32(attribute.Default);
                    attrWasGenericDefault = true;
                }
                PropertyArgs pargs = new PropertyArgs(this, SelfAuthorizationResponseHeightSchemaName, true, value, attrValue, attrWasGenericDefault);
                OnChanging(this,pargs );
                // Negative or zero heights are stored as given, because the setter checks no
                // range.
                m_attributes[SelfAuthorizationResponseHeightSchemaName] = value;
                Manager transManager = TransactionManager;
                try 
                {
                    if ( transManager != null ) { transManager.BeginTransaction(); }
                    pargs.Type= ValroTro.Aom.Events.Action.Modify;
                    OnChanged( this, pargs );
                    OnPropertyChanged(SelfAuthorizationResponseHeightSchemaName);
                    // When transManager is null, this line is skipped and the change stays in
                    // effect without any commit.
                    if ( transManager != null ) { transManager.Commit(); }   
                }
                catch( Exception err )
                {
                    if ( err is AomBusinessRuleViolationException )
                    {
                        // Undo rather than Rollback is the response to a business rule violation,
                        // and it is called on the same manager that began the transaction.
                        if ( transManager != null ) { transManager.Undo(); }
                    }
                    else
                    {
                        if ( transManager != null ) { transManager.Rollback(); }
                    }
                    // After recovery, the original exception object propagates to the code that
                    // assigned SelfAuthorizationResponseHeight.
                    throw err;
                }                
            }
        }
    }
    #endregion // MessageSettings Class

}
