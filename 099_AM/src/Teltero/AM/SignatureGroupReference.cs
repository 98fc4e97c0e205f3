/*
 * Rule item that names a SignatureGroup through the string attribute Group and resolves it on
 * demand. Group keeps the usual attribute pattern: a stored value, else the schema default, else
 * an exception on read; on write it raises OnChanging, stores, then raises OnChanged and
 * OnPropertyChanged inside an optional transaction. GroupObject asks the transaction manager's
 * "AM.SignatureGroups.Resolver" to turn the Group attribute into the referenced object on every
 * read, so it holds no copy of its own.
 */
using System;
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
    /// Represents the object AM.SignatureGroupReference that inherits from RuleItem
    /// </summary> 
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.SignatureGroupReference")]
    public class SignatureGroupReference : RuleItem
    {		
		/// <summary>
		/// Process-wide subclass hook; when both are set and the name is non-empty,
		/// ManufactureInstance builds that type instead.
		/// </summary>
		public static Assembly		SubClassAssembly;
		public static string		SubClassName;
		public const  string		GroupSchemaName = "Group";
		public static string		AomStaticSchemaClassName = "AM.SignatureGroupReference";
		
		#region Constructors...
		/// <summary>
        /// Constructor. This object must be created through the factory method ManufactureInstance() of this class.
        /// </summary>
		protected SignatureGroupReference()
		{
		}
		
		/// <summary>
		/// Subclass path invokes the named type's ManufactureInstance with no arguments; a result
		/// that is not a SignatureGroupReference becomes null and raises AomApplicationException.
		/// </summary>
		public static SignatureGroupReference ManufactureInstance()
		{
			Type	classType;
			SignatureGroupReference	instance = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				classType = SubClassAssembly.GetType(SubClassName);
				instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureGroupReference;
			}
			else
			{
				instance = new SignatureGroupReference();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureGroupReference");
			}
			
            // Reset is applied on either path before the instance is returned.
            instance.Reset();
			
            return instance;
		}
        #endregion
		 
        #region Schema Related Methods...

		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureGroupReference"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

        #region Attributes...
        
        /// <summary>
        /// Holds the group name that GroupObject resolves; SignatureGroupReferenceDictionary also
        /// uses it as the entry key and writes it through SetKeyProperty.
        /// </summary>
        [AomXmlAttribute]
        public string Group
        {
            get
			{
                AomAttribute	aomAttribute;

                // A stored value wins; otherwise the schema default for
                // "AM.SignatureGroupReference.Group" is returned, and only a schema without that
                // entry makes the getter throw.
                if (m_attributes.TryGetValue(GroupSchemaName, out object m_attribute))
                {
                    return Convert.ToString(m_attribute);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureGroupReference.Group", out aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                else
                {
                    throw new ApplicationException("ERROR: The attribute 'AM.SignatureGroupReference.Group' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
			{
                object oldValue;
                bool isDefaultAttribute = false;

                // Old value is the stored one, or the schema default with isDefaultAttribute set
                // true when nothing is stored yet.
                if (!m_attributes.TryGetValue(GroupSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureGroupReference.Group", out AomAttribute aomAttribute))
                    {
                        oldValue = Convert.ToString(aomAttribute.Default);
                        isDefaultAttribute = true;
                    }
                }

                // OnChanging runs before the store, so a handler that throws leaves the attribute
                // unchanged and starts no transaction.
                PropertyArgs args = new PropertyArgs(this, GroupSchemaName, true, value, oldValue, isDefaultAttribute);
                OnChanging(this, args);

                // The new name is stored before OnChanged runs, so a GroupObject read from a
                // handler already resolves against the new name.
                m_attributes[GroupSchemaName] = value;
                
                Manager tx = TransactionManager;

                try
                {
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    OnChanged(this, args);
                    OnPropertyChanged(GroupSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business rule violation leads to tx.Undo and any other exception to
                    // tx.Rollback; the exception is then thrown on to the caller.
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

                #region ObjectReferences...
				/// <summary>
				/// Declares to the framework that this property is resolved by
				/// "AM.SignatureGroups.Resolver" from the Group attribute to an AM.SignatureGroup.
				/// </summary>
				[AomObjectReference(ReferenceResolver = "AM.SignatureGroups.Resolver", ReferenceType = "AM.SignatureGroup", AttributeName = GroupSchemaName)]
		[System.ComponentModel.Browsable(false)]
        public SignatureGroup GroupObject
        {
            get 
			{
                // Resolution runs on each read through m_transactionManager; the 'as' cast gives
                // null when the resolver returns nothing or an object that is not a
                // SignatureGroup.
                SignatureGroup m_reference = m_transactionManager.ResolveReference("AM.SignatureGroups.Resolver", GroupSchemaName, this) as SignatureGroup; 
                return m_reference;
            }
            set { }
        }
		#endregion
		
        /// <summary>
        /// Returns the Xml property instead of the type name.
        /// </summary>
        public override string ToString() { return Xml; }
    }
}
