/*
 * Defines a rule type, derived from Rule, that owns two child collections, FileProcessItems and
 * SignatureProcessItems, held in the inherited m_objects dictionary under their SchemaName keys.
 * Each getter creates its collection on first read through the collection's own
 * ManufactureInstance and subscribes to it, so reads normally yield an empty collection rather
 * than null. Each setter refuses a collection that already has an owner and moves the change
 * subscription from the old child to the new one. It then raises change events inside an optional
 * transaction. Instances come from ManufactureInstance, which may build a configured subclass and
 * resets the result.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using Eltator;
using Eltator.AM;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Reflection;
using System.IO.Compression;
using System.Web;
using AM;
using System.Xml.Linq;


namespace Eltator.AM
{
    /// <summary>
    /// Serialized under the XML class name AM.ProcessRule, which AomSchemaClassName also returns.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ProcessRule")]
    public class ProcessRule : Rule
    {
        /// <summary>
        /// Static subclass hook for ManufactureInstance, shared by every caller in the process; it
        /// is used only when SubClassName is also non-empty.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static String SubClassName;
        protected ProcessRule()
            : base()
        {
            
        }
        /// <summary>
        /// Either reflects into SubClassAssembly and calls the subclass's parameterless static
        /// ManufactureInstance, or constructs a ProcessRule directly. A result that is null or not
        /// a ProcessRule ends in the exception below; a valid one is Reset before it is returned.
        /// </summary>
        public static ProcessRule ManufactureInstance()
        {
            ProcessRule objectInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // We need to manufacture a subclass of what we really are, perhaps because we want code reuse
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);

                // Invoke the same construction factory method we are currently in, in the subclass
                objectInstance = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ProcessRule;

                // Check the return type is right
                if (null == objectInstance)
                {
                }
            }
            else
            {
                // Create an instance of this top level class
                objectInstance = new ProcessRule();
            }
            
            // Check we have a valid class
            if (null == objectInstance)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRule");
            }

            // Reset it for first use
            objectInstance.Reset();

            // Return it
            return (objectInstance);
        }
        #pragma warning restore 1591

        #region Schema details
        /// <summary>The static AOM Schema class that this object instance was automatically generated from</summary>
        public static string AomStaticSchemaClassName = "AM.ProcessRule";

        /// <summary>Returns the AomSchemaClassName for this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ProcessRule";
            }
        }

        /// <summary>Returns the AomSchemaDefinition of this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                // Every instance reports the one shared AMSchema.Definition.
                return AMSchema.Definition;
            }
        }

        #pragma warning disable 1591
        #endregion Schema details

        #region Attribute modifiers
        #endregion Attribute modifiers

        #region OwnsObject modifiers
        #region FileProcessItems
        public const String FileProcessItemsSchemaName = "FileProcessItems";
        /// <summary>
        /// Handled as an owned child object rather than an attribute, and hidden from property
        /// grids by Browsable(false).
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public FileCollection FileProcessItems
        {
            get
            {
                object theObject;
                // A key present in m_objects returns the existing collection, so repeated reads
                // hand back the same instance.
                if (m_objects.TryGetValue(FileProcessItemsSchemaName, out theObject))
                {
                    return (FileCollection)theObject;
                }
                
                // The first read on a fresh or cleared rule creates an empty collection. Storing
                // and subscribing it here means later reads return this same instance and its
                // changes reach this rule. This path raises no OnChanging or OnChanged event.
                FileCollection item = FileCollection.ManufactureInstance();

                // If the factory returns null nothing is stored, so the next read tries again and
                // this read returns null.
                if (item != null)
                {
                    m_objects[FileProcessItemsSchemaName] = item;
                    SubscribeToChildObject(FileProcessItemsSchemaName, item);
                }

                return item;        
            }
            set
            {
                // A collection may have only one owner; one whose IsOwned is true throws before
                // any event fires or any state changes.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool wasDefault = false;
                m_objects.TryGetValue(FileProcessItemsSchemaName, out oldValue);
				// wasDefault comes from IsObjectNull rather than from whether the key exists,
				// unlike the attribute setters.
				wasDefault = IsObjectNull(FileProcessItemsSchemaName);
                PropertyArgs args = new PropertyArgs(this, FileProcessItemsSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                // Unsubscribing before the replacement stops events from the old collection
                // reaching this rule once it is no longer stored.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(FileProcessItemsSchemaName);
                }
                m_objects[FileProcessItemsSchemaName] = value;
                if (value == null)
                {
                    // Setting null removes the key instead of keeping a null entry, so the next
                    // get creates a fresh empty collection rather than returning null.
                    m_objects.Remove(FileProcessItemsSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(FileProcessItemsSchemaName, value);
                }

                // Inform any transaction managers?
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                // The new collection is already stored and subscribed at this point. The try block
                // only notifies and manages the transaction: it calls Undo on a business rule
                // violation, Rollback on any other exception, and then rethrows.
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(FileProcessItemsSchemaName);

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
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        #endregion FileProcessItems

        #region SignatureProcessItems
        /// <summary>
        /// Signature counterpart of FileProcessItems, built on SignatureFileCollection and managed
        /// the same way: created lazily on read, and limited to a single owner on write.
        /// </summary>
        public const String SignatureProcessItemsSchemaName = "SignatureProcessItems";
        [AomXmlObject]
        [Browsable(false)]
        public SignatureFileCollection SignatureProcessItems
        {
            get
            {
                object theObject;
                if (m_objects.TryGetValue(SignatureProcessItemsSchemaName, out theObject))
                {
                    return (SignatureFileCollection)theObject;
                }
                
                SignatureFileCollection item = SignatureFileCollection.ManufactureInstance();

                if (item != null)
                {
                    m_objects[SignatureProcessItemsSchemaName] = item;
                    SubscribeToChildObject(SignatureProcessItemsSchemaName, item);
                }

                return item;        
            }
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool wasDefault = false;
                m_objects.TryGetValue(SignatureProcessItemsSchemaName, out oldValue);
				// As for FileProcessItems, the previous value reported to listeners may be null
				// when nothing was stored under this key.
				wasDefault = IsObjectNull(SignatureProcessItemsSchemaName);
                PropertyArgs args = new PropertyArgs(this, SignatureProcessItemsSchemaName, true, value, oldValue, wasDefault);
                
                // Call this before any changes have been applied
                OnChanging(this, args);

                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SignatureProcessItemsSchemaName);
                }
                m_objects[SignatureProcessItemsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SignatureProcessItemsSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SignatureProcessItemsSchemaName, value);
                }

                // Inform any transaction managers?
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);

                    // Call master implementation
                    OnPropertyChanged(SignatureProcessItemsSchemaName);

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
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        #endregion SignatureProcessItems
        #endregion OwnsObject modifiers

        #pragma warning restore 1591

        #region General helper methods
            /// <summary>Returns the ToString() value for this object</summary>
            public override string ToString()
            {
                // Returns the inherited Xml text rather than the type name.
                return Xml;
            }
        #endregion General helper methods
    }
}
