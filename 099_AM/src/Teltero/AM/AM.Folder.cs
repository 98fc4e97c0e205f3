/*
 * Defines Folder, a RuleItem whose three boolean settings and one AccessTimes child live in the
 * inherited m_attributes and m_objects dictionaries rather than in fields. Instances come from
 * ManufactureInstance, which either builds a Folder directly or hands off by reflection to a
 * registered subclass factory, then calls Reset. Each getter reads the stored value and falls back
 * to the default in AMSchema.Definition.Static. Each setter follows one order: raise OnChanging,
 * store the value, then raise OnChanged and OnPropertyChanged inside a transaction that is
 * committed, undone or rolled back. ToString returns the Xml text.
 */
using System;
using System.Xml.Xsl;
using System.Resources;
using System.ComponentModel;
using System.Collections.Generic;

// ValroTro ManagementCenter Reference Classes
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
    /// <summary>
    /// Serialized under the AM.Folder XML class name, the same text that AomSchemaClassName returns
    /// and that prefixes every schema attribute key looked up below.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.Folder")]
    public class Folder : RuleItem
    {
        #region Static member variables

        // These variables are used by the ManufactureInstance method to create new instances of Folder.  If SubClassAssembly is populated and SubClassName is
        // populated then the ManufactureInstance method will create instances based on the new type information.
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Both SubClassAssembly and a non-empty SubClassName must be set before
        /// ManufactureInstance switches to the subclass; if only one is set, the plain Folder path
        /// stays in use.
        /// </summary>
        public static string SubClassName;

        // This variable is the AOM static schema class name and is used when serializing Folder objects into XML. 
        // When a deriving class alters the value of this variable, the new value is serialized into XML instead of the value specified in this variable.
        // This enables the rehosting of the XML into the deriving class.
        public static string AomStaticSchemaClassName = "AM.Folder";
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Protected, so outside code goes through ManufactureInstance, which also applies the
        /// subclass redirect and the Reset call; subclasses can still chain to it.
        /// </summary>
        protected Folder() : base()
        {
        }
        #endregion
        #region Class Consumer Methods

        public static Folder ManufactureInstance()
        {
            Folder newInstance = null;
            // For example, with SubClassAssembly set but SubClassName still null, this test fails
            // and a plain Folder is built.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Lookup the new factory type and call the manufacture instance factory method
                Type t = SubClassAssembly.GetType(SubClassName);

                // Invokes a member named ManufactureInstance on the named type with no target
                // object and no arguments, so the subclass must expose a static parameterless
                // method of that name; its result arrives typed as object.
                Object o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);

                // The as cast yields null when the subclass factory returns something that is not
                // a Folder, and the check below turns that into an exception.
                newInstance = o as Folder;
            }
            else
            {
                newInstance = new Folder();
            }

            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class Folder");
            }
            // Reset runs on both paths, so even an object already prepared by a subclass factory
            // is reset before it is handed out.
            newInstance.Reset();
            return newInstance;
        }
        #endregion

        #region AOM Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // Returns the literal rather than the static AomStaticSchemaClassName field, so
                // reassigning that field does not change this property.
                return "AM.Folder";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #region Attribute Accessor Methods
        /// <summary>
        /// The key under which ApplyAccessTimes is stored in m_attributes; the accessors below
        /// spell the same key out as literals.
        /// </summary>
        public const String ApplyAccessTimesSchemaName = "ApplyAccessTimes";

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public bool ApplyAccessTimes
        {
            get
            {
                object a;
                // Lookup order is the per-instance value first, then the schema default under the
                // class-qualified key, then an exception. A Folder whose ApplyAccessTimes was
                // never set reports the schema default without storing it.
                if (m_attributes.TryGetValue("ApplyAccessTimes", out a)) { return Convert.ToBoolean(a); }

                AomAttribute topDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out topDef)) { return Convert.ToBoolean(topDef.Default); }

                throw new ApplicationException("ERROR: The attribute 'AM.Folder.ApplyAccessTimes' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isOldValueDefault = false;
                // If no value has been stored yet, listeners receive the schema default as the old
                // value and isOldValueDefault is true. If the schema also lacks the attribute,
                // oldValue stays null and the flag stays false.
                if (!m_attributes.TryGetValue("ApplyAccessTimes", out oldValue))
                {
                    AomAttribute topDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out topDef))
                    {
                        oldValue = Convert.ToBoolean(topDef.Default);
                        isOldValueDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, "ApplyAccessTimes", true, value, oldValue, isOldValueDefault);
                // OnChanging runs before the dictionary is written, so an exception from a
                // changing handler leaves the stored value as it was.
                OnChanging(this, args);

                // The new value is stored before the transaction starts, so handlers reached
                // through OnChanged and OnPropertyChanged read the new value.
                m_attributes["ApplyAccessTimes"] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    // A null TransactionManager is allowed; the notifications then run with no
                    // Begin, Commit, Undo or Rollback calls.
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("ApplyAccessTimes");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    // A business rule violation from a changed handler leads to Undo and any other
                    // exception leads to Rollback; either way the exception is thrown on to the
                    // caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        public const String TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public bool TrustedOwnershipChecking
        {
            get
            {
                object a;
                // Uses the same lookup order as ApplyAccessTimes: the stored value, then the
                // AM.Folder.TrustedOwnershipChecking schema default, then an exception.
                if (m_attributes.TryGetValue("TrustedOwnershipChecking", out a)) { return Convert.ToBoolean(a); }

                AomAttribute topDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out topDef)) { return Convert.ToBoolean(topDef.Default); }

                throw new ApplicationException("ERROR: The attribute 'AM.Folder.TrustedOwnershipChecking' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isOldValueDefault = false;
                if (!m_attributes.TryGetValue("TrustedOwnershipChecking", out oldValue))
                {
                    AomAttribute topDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out topDef))
                    {
                        oldValue = Convert.ToBoolean(topDef.Default);
                        isOldValueDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, "TrustedOwnershipChecking", true, value, oldValue, isOldValueDefault);
                OnChanging(this, args);

                // Stored after OnChanging and before the transaction, in the same order as the
                // other attribute setters.
                m_attributes["TrustedOwnershipChecking"] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("TrustedOwnershipChecking");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        public const String RecursiveSchemaName = "Recursive";

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public bool Recursive
        {
            get
            {
                object a;
                // Convert.ToBoolean accepts either the stored object or the schema default, so a
                // stored true reads back as true, and with nothing stored the schema default
                // decides.
                if (m_attributes.TryGetValue("Recursive", out a)) { return Convert.ToBoolean(a); }

                AomAttribute topDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out topDef)) { return Convert.ToBoolean(topDef.Default); }

                throw new ApplicationException("ERROR: The attribute 'AM.Folder.Recursive' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isOldValueDefault = false;
                if (!m_attributes.TryGetValue("Recursive", out oldValue))
                {
                    AomAttribute topDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out topDef))
                    {
                        oldValue = Convert.ToBoolean(topDef.Default);
                        isOldValueDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, "Recursive", true, value, oldValue, isOldValueDefault);
                OnChanging(this, args);

                m_attributes["Recursive"] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Recursive");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        #endregion
        #region Object Accessor Methods
        public const String AccessTimesSchemaName = "AccessTimes";

        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Teltero.AM.AccessTimes AccessTimes
        {
            get
            {
                object a;
                // The child is created on first read. When no AccessTimes is stored, a new one is
                // manufactured, stored and subscribed to, so even a get changes m_objects.
                if (m_objects.TryGetValue("AccessTimes", out a)) { return (AccessTimes)a; }

                AccessTimes newAccessTimes = Teltero.AM.AccessTimes.ManufactureInstance();
                if (newAccessTimes != null)
                {
                    m_objects["AccessTimes"] = newAccessTimes;
                    this.SubscribeToChildObject("AccessTimes", newAccessTimes);
                }

                return newAccessTimes;
            }
            set
            {
                if (value != null)
                {
                    // An AccessTimes that is already owned is rejected before OnChanging runs, so
                    // nothing is changed or announced.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object objectA;
                bool isObjectOldValueNull = false;
                m_objects.TryGetValue("AccessTimes", out objectA);
                // The old value and its null flag feed the change arguments; objectA is null when
                // no child was stored.
                isObjectOldValueNull = IsObjectNull("AccessTimes");

                PropertyArgs args = new PropertyArgs(this, "AccessTimes", true, value, objectA, isObjectOldValueNull);
                OnChanging(this, args);

                // Unhook event handlers from current child
                if (objectA != null)
                {
                    // Handlers are unhooked from the outgoing child before it is replaced, so it
                    // no longer reports into this Folder.
                    UnsubscribeFromChildObject("AccessTimes");
                }

                // Assigning null writes the key and then removes it, so the entry is absent
                // afterwards and the next get manufactures a fresh AccessTimes.
                m_objects["AccessTimes"] = value;
                if (value == null)
                {
                    m_objects.Remove("AccessTimes");
                }

                // Only a non-null child is subscribed; a cleared property leaves no subscription
                // behind.
                if (value != null)
                {
                    // Hook event handlers for new child to the parent object
                    SubscribeToChildObject("AccessTimes", value);
                }

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    // The transaction and notifications follow the same sequence as the attribute
                    // setters and start only after the child swap is complete.
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("AccessTimes");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        #endregion
        #endregion
        #region ToString Method
        public override String ToString()
        {
            // Gives the object's Xml text rather than a short name, so logging or displaying a
            // Folder shows its serialized form.
            return Xml;
        }
        #endregion
    }

}
