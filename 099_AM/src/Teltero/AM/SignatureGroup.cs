/*
 * Rule item whose only member of its own is a child SignatureFileCollection stored in m_objects
 * under FilesSchemaName. Instances come from ManufactureInstance, which may hand off by reflection
 * to a configured subclass, throws AomApplicationException if that yields no SignatureGroup, and
 * resets the result. Files is created on first read, and assigning it keeps a fixed order:
 * ownership check, OnChanging, unsubscribe the old child, store or clear, subscribe the new one,
 * then OnChanged and OnPropertyChanged inside an optional transaction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Teltero.AM
{
    /// <summary>
    /// Represents the object AM.SignatureGroup that inherits from RuleItem
    /// </summary> 
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.SignatureGroup")]
    public class SignatureGroup : RuleItem
    {		
		/// <summary>
		/// Process-wide subclass hook; when both are set and the name is non-empty,
		/// ManufactureInstance builds that type instead.
		/// </summary>
		public static Assembly		SubClassAssembly;
		public static string		SubClassName;
		public const  string		FilesSchemaName = "Files";
		public static string		AomStaticSchemaClassName = "AM.SignatureGroup";
		
		#region Constructors...
		/// <summary>
        /// Constructor. This object must be created through the factory method ManufactureInstance() of this class.
        /// </summary>
		protected SignatureGroup()
		{
		}
		
		/// <summary>
		/// Subclass path invokes the named type's ManufactureInstance with no arguments; any result
		/// that is not a SignatureGroup becomes null and is reported below.
		/// </summary>
		public static SignatureGroup ManufactureInstance()
		{
			Type	classType;
			SignatureGroup	instance = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				classType = SubClassAssembly.GetType(SubClassName);
				instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureGroup;
			}
			else
			{
				instance = new SignatureGroup();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureGroup");
			}
			
            instance.Reset();
			
            return instance;
		}
        #endregion
		 
        #region Schema Related Methods...

		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureGroup"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

                
		#region Objects...
        /// <summary>
        /// Child collection slot, marked for XML handling as an object and hidden from property
        /// browsers.
        /// </summary>
        [AomXmlObject][System.ComponentModel.Browsable(false)]
        public SignatureFileCollection Files
        {
            get
            {
                object m_obj;

                // A stored collection is returned as is; an empty slot gets a new
                // SignatureFileCollection that is stored and subscribed, so later reads return
                // that same instance.
                if (m_objects.TryGetValue(FilesSchemaName, out m_obj))
                {
                    return (SignatureFileCollection)m_obj;
                }
                else
                {
                    SignatureFileCollection defaultObject = SignatureFileCollection.ManufactureInstance();

                    if (defaultObject != null)
                    {
                        m_objects[FilesSchemaName] = defaultObject;
                        SubscribeToChildObject(FilesSchemaName, defaultObject);
                    }

                    return defaultObject;
                }
            }
            set
            {
                // A collection whose IsOwned is already true is rejected, so this setter will not
                // take one that another owner holds; null is accepted.
                if (value != null && value.IsOwned == true)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool isDefaultObject = false;

                m_objects.TryGetValue(FilesSchemaName, out oldValue);

                // Computed before the slot changes so PropertyArgs describes the old state.
                isDefaultObject = IsObjectNull(FilesSchemaName);

                PropertyArgs args = new PropertyArgs(this, FilesSchemaName, true, value, oldValue, isDefaultObject);
                OnChanging(this, args);

                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(FilesSchemaName);
                }

                m_objects[FilesSchemaName] = value;
                
                // Assigning null removes the entry, so the next read of Files manufactures a new
                // empty-state collection through ManufactureInstance.
                if (value == null)
                {
                    m_objects.Remove(FilesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(FilesSchemaName, value);
                }
                
                Manager tx = TransactionManager;

                try
                {
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    OnChanged(this, args);
                    OnPropertyChanged(FilesSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business rule violation leads to tx.Undo and any other exception to
                    // tx.Rollback; the exception is always thrown on, even with no transaction
                    // manager.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tx != null)
                        {
                            tx.Undo();

                        }
                    }
                    else
                    {
                        if (tx != null)
                        {
                            tx.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }    		
        #endregion

        /// <summary>
        /// Returns the Xml property instead of the type name.
        /// </summary>
        public override string ToString() { return Xml; }
    }
}
