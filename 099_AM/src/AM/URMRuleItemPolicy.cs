/*
 * Adds a policy-carrying variant of the rule item and a keyed map of such variants.
 * URMRuleItemPolicy inherits KeyPath, the boolean attributes and Application from URMRuleItem, and
 * adds one child object, Policy, kept in m_objects and created on first read.
 * URMRuleItemPolicyDictionary mirrors URMRuleItemDictionary: it keys items by the inherited
 * KeyPath and builds elements through URMRuleItemPolicy.ManufactureInstance. It generates names
 * from its own numbered pattern and counter.
 */
namespace AM
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    
    /// <summary>
    /// Serialized as AM.URMRuleItemPolicy and created through its own ManufactureInstance, which
    /// hides the base factory of the same name.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicy")]
    [Serializable]
    public class URMRuleItemPolicy : URMRuleItem
    {

        public override string ToString()
        {
            return this.Xml;
        }

        #region Class Code

        public static string AomStaticSchemaClassName = "AM.URMRuleItemPolicy";

        /// <summary>
        /// These statics hide the ones on URMRuleItem, so each factory reads its own class's
        /// setting. Setting the base fields does not redirect
        /// URMRuleItemPolicy.ManufactureInstance.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Key into m_objects and the property name reported in the change events for the Policy
        /// child.
        /// </summary>
        public const string PolicySchemaName = "Policy";
        
        #endregion
        
    #region Public Constructor
    #endregion

    #region Protected Constructor
        
        protected URMRuleItemPolicy()
            : base()
        {
        }

    #endregion
    #region Public Factory Method

    /// <summary>
    /// Follows the base factory's pattern: an optional reflective call to a configured subclass's
    /// parameterless static ManufactureInstance, then Reset. AomApplicationException is thrown when
    /// the result is null or not a URMRuleItemPolicy.
    /// </summary>
    public static URMRuleItemPolicy ManufactureInstance()
    {
        URMRuleItemPolicy o = null;

        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type t = SubClassAssembly.GetType(SubClassName);
            o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItemPolicy;
        }
        else
        {
            o = new URMRuleItemPolicy();
        }

        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicy");
        }

        o.Reset();
        return o;
    }
    #endregion

    #region Public Read-Only Properties

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItemPolicy"; 
            }
        }
    
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            { 
            	return AMSchema.Definition;
            }
        }
    #endregion

    #region Objects

        #region Policy

        /// <summary>
        /// Behaves like Application on the base class: a read with no stored value creates a
        /// URMPolicyReference, then stores and subscribes to it without change events.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMPolicyReference Policy
        {
            get 
            {
                // if we exists in our structures, then return it
                object o;
                if (m_objects.TryGetValue(PolicySchemaName, out o))
                {
                    return (URMPolicyReference) o;
                }

                // We don't, so create one for this object. Needed for persistence.
                URMPolicyReference o1 = URMPolicyReference.ManufactureInstance();
                if (o1 != null)
                {
		        	m_objects[PolicySchemaName] = o1;
                    SubscribeToChildObject(PolicySchemaName, o1);
                }

                return o1;
            }
            // Rejects an owned value before any event and unsubscribes the old child. Null clears
            // the slot, so the next read manufactures a new URMPolicyReference. Post-events run
            // under the transaction manager, with Undo on business-rule violations and Rollback
            // otherwise.
            set 
            {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                // get the current value, and determine if the current
                // value is the default value for the object.
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue(PolicySchemaName, out oldValue);
                oldIsDefault = IsObjectNull(PolicySchemaName);

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, PolicySchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, ea);

                // perform the change
                if (oldValue != null)
                    UnsubscribeFromChildObject(PolicySchemaName);

				m_objects[PolicySchemaName] = value;

                if (value == null)
                    m_objects.Remove(PolicySchemaName);

                if (value != null)
                    SubscribeToChildObject(PolicySchemaName, value);

			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(PolicySchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        #endregion

    #endregion
	}

    
	/// <summary>
	/// Map of URMRuleItemPolicy values keyed by the inherited KeyPath. The casts in the key
	/// overrides throw InvalidCastException for a plain URMRuleItem.
	/// </summary>
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicyDictionary")]
	[Serializable]
	public class URMRuleItemPolicyDictionary : ValroTro.Aom.Generic.AomMap<string, URMRuleItemPolicy>
	{

        public override string ToString()
        {
            return this.Xml;
        }

        #region Class Code

        public static string AomStaticSchemaClassName = "AM.URMRuleItemPolicyDictionary";

        public static Assembly SubClassAssembly;
        public static string SubClassName;
        
		#region Naming stuff
        protected ulong NamingServiceCounter;
		
		/// <summary>
		/// The counter and pattern are separate from URMRuleItemDictionary's, so this map numbers
		/// its own names, starting at New User Privilege Rule Policy(1) after a reset.
		/// </summary>
		static public string NamingServicePattern = "New User Privilege Rule Policy(*)";
		#endregion

        #endregion

        #region Key Stuff

        /// <summary>
        /// Key writes go through the inherited KeyPath setter, so they raise change events and run
        /// URMRuleItem's transaction handling.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((URMRuleItemPolicy)o).KeyPath = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((URMRuleItemPolicy)o).KeyPath;
        }


        protected override AomObjectBase ManufactureElementInstance()
        {
            return URMRuleItemPolicy.ManufactureInstance();
        }
        
        #endregion

        #region Constructors / Factory Methods

        protected URMRuleItemPolicyDictionary()
            :base()        {
            SetKey("KeyPath");
        }

		
        public URMRuleItemPolicyDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("KeyPath");
        }
		

        public static URMRuleItemPolicyDictionary ManufactureInstance()
        {
            URMRuleItemPolicyDictionary o = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
				o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMRuleItemPolicyDictionary;
            }
            else
            {
                // The default path uses the same invariant-culture, case-insensitive comparer as
                // URMRuleItemDictionary.
                o = new URMRuleItemPolicyDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicyDictionary");
            }

            o.Reset();
            ValroTro.Aom.Generic.AomArray<URMRuleItemPolicy> s = ValroTro.Aom.Generic.AomArray<URMRuleItemPolicy>.ManufactureInstance(true);
			o.ArrayView = s;
            return o;
        }
        #endregion

        #region Overrides

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItemPolicyDictionary"; 
            }
        
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            { 
            	return AMSchema.Definition;
            }
        }
  
		override protected void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// Uses the same algorithm as URMRuleItemDictionary.NextKey. With the counter at 3 and no
		/// clash, it returns New User Privilege Rule Policy(3) and leaves the counter at 4.
		/// </summary>
		override protected string NextKey()
		{
			string name = NamingServicePattern;
			name = name.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return name;
		}

        #endregion
    }
}
