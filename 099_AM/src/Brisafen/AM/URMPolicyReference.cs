using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using System.Reflection;

namespace Brisafen.AM
{
    /// <summary>The AM.URMPolicyReference Class provides programmatic access to the AM.URMPolicyReference schema class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPolicyReference")]
    public partial class URMPolicyReference : AomObject 
    {
        #region Aom Static Schema Name

        /// <summary> This is the global static schema name for the AM.URMPolicyReference class; the string value is 'AM.URMPolicyReference'.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMPolicyReference";

        #endregion

        #region Alternative Implementation

        /// <summary>The Assembly object in which the class specified by the attribute called SubClassName can be found; otherwise a null value. 
        /// </summary>
        static public System.Reflection.Assembly SubClassAssembly;

        /// <summary>The full name of the sub-class including its namespace, such as "MyApp.MySubClass". 
        /// </summary>
        static public string SubClassName;

        #endregion

        #region Protected Contructors

        // The following constructors are protected to ensure that instances are created using the static ManufactureInstance() method and not using new Class().

        // Creates an empty URMPolicyReference object that does not contain a unique key and therefore can not be managed or used as a reference yet
        protected URMPolicyReference()		
        {
		  #region Custom Constructor 
		  
		  #endregion // Custom Constructor 
	    }
        #endregion

        #region Static Manufacture
        /// <summary>This method is used to manufacture an instance of the AM.URMPolicyReference class. 
        /// Depending on the use of the SubClassName attribute, an instance of a sub-class is returned if available/valid, otherwise
        /// an instance of the class itself is returned. If an instance of the current class can't be created, an exception is thrown.
        /// This method should be used instead of the constructors to create an instance of the class.
        /// <example> Create a new AM.URMPolicyReference object reference:
        /// <code>
        /// AM.URMPolicyReference o = AM.URMPolicyReference.ManufactureInstance();
        /// </code>
        /// </example>
        /// </summary>
        public static new URMPolicyReference ManufactureInstance()
        {

            URMPolicyReference theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type o = SubClassAssembly.GetType(SubClassName);
                theInstance = o.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPolicyReference;
            }
            else
            {
                theInstance = new URMPolicyReference();
            }

            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReference");
            }

            theInstance.Reset();

            return theInstance;
        }
        #endregion

        #region Schema Type
        /// <summary> This property returns the name of the schema class 'AM.URMPolicyReference'. 
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPolicyReference";
			}
        }
        #endregion

        #region Schema Definition Property
        /// <summary>Provides access to the schema definition for the AM.URMPolicyReference schema class.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
		    get 
            {
                return AMSchema.Definition;
            }
        }
        #endregion

        #region Policy
        /// <summary> This is the schema name for the attribute Policy.
        /// </summary>
        public const string PolicySchemaName = "Policy";

        /// <summary>Gets or sets the attribute Policy. This is the value, which is visible to the Aom client through the Xml encoding.
        /// <example> Set the value of the attribute Policy:
        /// <code>
        /// o.Policy = "My additional info";
        /// </code>
        /// </example>
        /// <example> Obtain the value of the attribute Policy:
        /// <code>
        /// string theValue = o.Policy;
        /// </code>
        /// </example>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string Policy
		{
 			get 
 			{
				object theValue;
				// A value stored on this object wins over the schema default.
				if (m_attributes.TryGetValue(PolicySchemaName, out theValue)) 
				{
			        return Convert.ToString(theValue); 
				}

				AomAttribute theAttr;
				// Shouldn't arrive here but if we do, return the default value;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out theAttr))
				{
					// With nothing stored, the schema default is returned, but it is not written
					// into the attribute map.
					return Convert.ToString(theAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.URMPolicyReference.Policy' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		    }
			set 
			{
				object theOld;
				bool theIsDefault = false;
				// When no value has been set yet, the schema default is reported as the old value
				// and the event is marked as a change from the default.
				if (!m_attributes.TryGetValue(PolicySchemaName, out theOld))
				{
					// Not in the attribute dictionary which means it is returning the default value;
					AomAttribute theAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out theAttr))
					{
						theOld = Convert.ToString(theAttr.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, PolicySchemaName, true, value, theOld, theIsDefault);
                // Changing handlers run before the store, so one that throws leaves the attribute
                // unchanged.
                OnChanging(this, theEvent); 
				// The value is stored before the transaction begins, so Changed handlers see the
				// new value.
				m_attributes[PolicySchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = this.TransactionManager;

                try
                {
                    if (theTransaction != null)
                        theTransaction.BeginTransaction();

                    theEvent.Type = ValroTro.Aom.Events.Action.PropertyChange;
                    OnChanged(this, theEvent);
                    OnPropertyChanged(PolicySchemaName);
              
                    if (theTransaction != null)
                        theTransaction.Commit();
                }
                catch (Exception e)
                {
                    // A business-rule violation is undone while any other failure is rolled back;
                    // both rethrow to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (theTransaction != null)
                            theTransaction.Undo();
                    }
                    else
                    {
                        if (theTransaction != null)
                            theTransaction.Rollback();
                    }
                    // Rethrowing with "throw e" resets the stack trace to this setter.
                    throw e;
                }
            }
		}

        /// <summary>Provides access to the AM.URMPolicy object that the string attribute Policy resolved to using the reference name 'AM.URMPolicies.Resolver'. Setting the property has no effect. 
        /// </summary>
		[ValroTro.Aom.Attributes.AomObjectReferenceAttribute (ReferenceResolver="AM.URMPolicies.Resolver", ReferenceType="AM.URMPolicy", AttributeName="Policy")]
        [System.ComponentModel.Browsable(false)]
        public URMPolicy PolicyObject
		{
			get	
			{ 
				// The policy is looked up on every read by the Policy name through the named
				// resolver, so renaming the policy or the reference changes the result; the cast
				// gives null if nothing of that type resolves.
				URMPolicy theObject = m_transactionManager.ResolveReference("AM.URMPolicies.Resolver", PolicySchemaName, this) as URMPolicy;
				return theObject;
			}
			// Assignments are ignored; change the Policy string to point at another policy.
			set
			{
			}
		}

        #endregion // Policy	
        #region Default ToString()
        /// <summary>Overrides the default ToString() with Xml.
        /// <example> Obtain the xml string using ToString():
        /// <code>
        /// AM.URMPolicyReference o = AM.URMPolicyReference.ManufactureInstance();
        /// string xml = o.ToString();
        /// </code>
        /// </example>
        /// <example> Obtain the xml string using ToString() after having made some modifications:
        /// <code>
        /// string xml = o.ToString();
        /// </code>
        /// </example>
        /// </summary>
        public override string ToString()
        {
            #region Custom code
            
            #endregion
            return Xml;
        }
        #endregion // Default ToString()	     
    }
}
