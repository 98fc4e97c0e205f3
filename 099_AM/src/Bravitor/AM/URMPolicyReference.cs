/*
 * Stores a single string attribute, Policy, and a PolicyObject property that resolves that string
 * to a URMPolicy through the transaction manager's reference resolver. Reading Policy uses this
 * object's attribute store and falls back to the static schema default. The Policy setter raises a
 * changing event and stores the value. It then raises the changed notifications inside a
 * transaction, which is committed on success and otherwise undone or rolled back depending on the
 * exception type. ManufactureInstance builds the object directly or through a configured subclass,
 * and resets it on both paths before returning it.
 */
using System;
using System.ComponentModel;

namespace Bravitor.AM
{
    #region AomStaticSchemaClassName Declaration
    /// <summary>AM.URMPolicyReference</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.URMPolicyReference")]
    public partial class URMPolicyReference : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Static and shared by all instances. Together with SubClassName it redirects
        /// ManufactureInstance to a subclass, and both must be set, with a non-empty name, for that
        /// path to be used.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
	    // Schema Attribute Name Constants
        public const string PolicySchemaName = "Policy";	    public static string AomStaticSchemaClassName = "AM.URMPolicyReference";
        #endregion

        #region Constructor/Destructor

        // Hide/Override relevant protected constructors
        protected URMPolicyReference() {} 

        /// <summary>
        /// Unlike the dictionary factories, this one invokes the subclass's ManufactureInstance
        /// with no arguments.
        /// </summary>
        public static Bravitor.AM.URMPolicyReference ManufactureInstance()
        {
            Bravitor.AM.URMPolicyReference instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The `as` cast gives null when the subclass method returns anything other than a
                // URMPolicyReference.
                instance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Bravitor.AM.URMPolicyReference;
    
                if (instance == null)
                {

                }

            }
            else
            {
                // The protected constructor does no setup, so the Reset call below is what
                // prepares the new object.
                instance = new Bravitor.AM.URMPolicyReference();
            }

            // A null here means the subclass factory returned null or an object of the wrong type.
            if (instance == null)
            {
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReference");
            }

            // Reset runs on both paths, so a subclass instance is also reset here before it is
            // returned.
            instance.Reset();

            return instance;
        }
        #endregion Constructor/Destructor

        #region Object Properties Override

        /// <summary>AM.URMPolicyReference</summary>
        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.URMPolicyReference"; } }

        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Bravitor.AMSchema.Definition; } }

        #endregion Object Properties Override

        #region Business Rules

		#region Policy Property Definition

		/// <summary>The 'Policy' attribute</summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Policy
		{
			// The value set on this object is checked first, then the schema default stored under
			// "AM.URMPolicyReference.Policy". If neither exists, an ApplicationException is
			// thrown. Values pass through Convert.ToString, so a stored null comes back as an
			// empty string.
			get
			{
				object tmpProperty; 
				if (m_attributes.TryGetValue("Policy", out tmpProperty))
				{
					return (System.Convert.ToString(tmpProperty));
				}
				else if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference" + "." + "Policy", out var schemaAttributeDefinition))
				{
					return (System.Convert.ToString(schemaAttributeDefinition.Default));
				}
				else
				{
					throw(new System.ApplicationException("ERROR: The attribute 'AM.URMPolicyReference.Policy' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "));
				}
			}
			set
			{
				bool setToDefault = false;
				// When nothing has been stored yet, listeners are given the schema default as the
				// old value and setToDefault is true. If the schema also lacks the attribute,
				// oldValue stays null and setToDefault stays false.
				if (!m_attributes.TryGetValue("Policy", out var oldValue) && Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference" + "." + "Policy", out var schemaAttributeDefinition))
				{
					oldValue = System.Convert.ToString(schemaAttributeDefinition.Default);
					setToDefault = true;
				}

				ValroTro.Aom.Events.PropertyArgs propertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, "Policy", true, value, oldValue, setToDefault);
				// OnChanging runs before the value is stored. If it throws, the stored value is
				// left unchanged and no transaction is started.
				OnChanging(this, propertyArgs);
				// The value is written before the transaction begins, so OnChanged and
				// OnPropertyChanged handlers already see the new value.
				m_attributes["Policy"] = value;

				// If there is no transaction manager, the null-conditional calls are skipped and
				// the events still fire, just without a transaction.
				ValroTro.Aom.Transactions.Manager currentManager = TransactionManager;
				try
				{
					currentManager?.BeginTransaction();
					// The same args object is reused for the after-change events, with its Type
					// switched to Modified.
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyArgs);
					OnPropertyChanged("Policy");
					currentManager?.Commit();
				}
				catch(System.Exception exception)
				{
					// We don't want to rollback the transaction if it was an exception that is part of the business rule 
					// processing framework since none of the other business rules in the transaction got triggered and processed
					if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						currentManager?.Undo();
					}
					else
					{
						// Any other exception rolls back the transaction instead. In both cases
						// the exception is rethrown to the caller.
						currentManager?.Rollback();
					}
					throw exception;
				}

			}
		}

		/// <summary>This object property can be used to retrieve / assign the object that the 'Policy' attribute is pointing to.</summary>
		[ValroTro.Aom.Attributes.AomObjectReference(ReferenceResolver = "AM.URMPolicies.Resolver", ReferenceType = "AM.URMPolicy", AttributeName = "Policy")]
		[System.ComponentModel.Browsable(false)]
		public Bravitor.AM.URMPolicy PolicyObject
		{
			get
			{
                // Looks the policy up through the resolver registered as
                // "AM.URMPolicies.Resolver", using the Policy attribute name. The `as` cast yields
                // null when the resolver's result is not a URMPolicy.
                var tmp = m_transactionManager.ResolveReference("AM.URMPolicies.Resolver", PolicySchemaName, this) as Bravitor.AM.URMPolicy;
                return tmp;
            }
            set
			{
			}
		}

		#endregion

		#region Policy Property Rules

        
        #region Business Rules Implementation

		#endregion // Business Rules Implementation

		#endregion // Policy Property Rules

		#endregion // Business Rules 

        #region ToString(Object)
        /// <summary>Returns a string representation of this object</summary>
        public override string ToString()
        {
            // Returns the serialized Xml text of this reference.
            return this.Xml;
        }
        #endregion ToString()
        #region AomGenericTypeArgLogic
        #endregion

        #region Protected Fields
        #endregion Protected Fields

        #region Public Methods
  		#endregion Public Methods

        #region Protected Properties
        #endregion Protected Properties

        #region Protected Properties
        #endregion Protected Properties

	}  // URMPolicyReference
}
