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
    /// <summary>The AM.URMPrivilege Class provides programmatic access to the AM.URMPrivilege schema class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPrivilege")]
    public partial class URMPrivilege : AomObject 
    {
        #region Aom Static Schema Name

        /// <summary> This is the global static schema name for the AM.URMPrivilege class; the string value is 'AM.URMPrivilege'.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMPrivilege";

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

        // Creates an empty URMPrivilege object that does not contain a unique key and therefore can not be managed or used as a reference yet
        protected URMPrivilege()		
        {
		  #region Custom Constructor 
		  
		  #endregion // Custom Constructor 
	    }
        #endregion

        #region Static Manufacture
        /// <summary>This method is used to manufacture an instance of the AM.URMPrivilege class. 
        /// Depending on the use of the SubClassName attribute, an instance of a sub-class is returned if available/valid, otherwise
        /// an instance of the class itself is returned. If an instance of the current class can't be created, an exception is thrown.
        /// This method should be used instead of the constructors to create an instance of the class.
        /// <example> Create a new AM.URMPrivilege object reference:
        /// <code>
        /// AM.URMPrivilege o = AM.URMPrivilege.ManufactureInstance();
        /// </code>
        /// </example>
        /// </summary>
        public static new URMPrivilege ManufactureInstance()
        {

            URMPrivilege theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type o = SubClassAssembly.GetType(SubClassName);
                theInstance = o.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPrivilege;
            }
            else
            {
                theInstance = new URMPrivilege();
            }

            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilege");
            }

            theInstance.Reset();

            return theInstance;
        }
        #endregion

        #region Schema Type
        /// <summary> This property returns the name of the schema class 'AM.URMPrivilege'. 
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPrivilege";
			}
        }
        #endregion

        #region Schema Definition Property
        /// <summary>Provides access to the schema definition for the AM.URMPrivilege schema class.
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

        #region Name
        /// <summary> This is the schema name for the attribute Name.
        /// </summary>
        public const string NameSchemaName = "Name";

        /// <summary>Gets or sets the attribute Name. This is the value, which is visible to the Aom client through the Xml encoding.
        /// <example> Set the value of the attribute Name:
        /// <code>
        /// o.Name = "My additional info";
        /// </code>
        /// </example>
        /// <example> Obtain the value of the attribute Name:
        /// <code>
        /// string theValue = o.Name;
        /// </code>
        /// </example>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string Name
		{
 			get 
 			{
				object theValue;
				// A stored value takes precedence over the schema default.
				if (m_attributes.TryGetValue(NameSchemaName, out theValue)) 
				{
			        return Convert.ToString(theValue); 
				}

				AomAttribute theAttr;
				// Shouldn't arrive here but if we do, return the default value;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out theAttr))
				{
					return Convert.ToString(theAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.URMPrivilege.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		    }
			set 
			{
				object theOld;
				bool theIsDefault = false;
				// An unset name reports the schema default as the old value in the change event.
				if (!m_attributes.TryGetValue(NameSchemaName, out theOld))
				{
					// Not in the attribute dictionary which means it is returning the default value;
					AomAttribute theAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out theAttr))
					{
						theOld = Convert.ToString(theAttr.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, NameSchemaName, true, value, theOld, theIsDefault);
                // Handlers may veto by throwing here, before the value is stored.
                OnChanging(this, theEvent); 
				// Stored before the transaction opens, so OnChanged observes the new name; for a
				// keyed entry this is also the map key.
				m_attributes[NameSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = this.TransactionManager;

                try
                {
                    if (theTransaction != null)
                        theTransaction.BeginTransaction();

                    theEvent.Type = ValroTro.Aom.Events.Action.PropertyChange;
                    OnChanged(this, theEvent);
                    OnPropertyChanged(NameSchemaName);
              
                    if (theTransaction != null)
                        theTransaction.Commit();
                }
                catch (Exception e)
                {
                    // Business-rule violations are undone, other failures rolled back, and the
                    // exception is always rethrown.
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
                    throw e;
                }
            }
		}

        #endregion // Name	

        #region Action
        /// <summary> This is the schema name for the attribute Action.
        /// </summary>
        public const string ActionSchemaName = "Action";

        /// <summary>Gets or sets the attribute Action. This is the value, which is visible to the Aom client through the Xml encoding.
        /// <example> Set the value of the attribute Action:
        /// <code>
        /// o.Action = URMPrivilegeAction.NoChange;
        /// </code>
        /// </example>
        /// <example> Obtain the value of the attribute Action:
        /// <code>
        /// URMPrivilegeAction theValue = o.Action;
        /// </code>
        /// </example>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
        public URMPrivilegeAction Action
		{
			get 
 			{
				object theValue;
				if (m_enums.TryGetValue(ActionSchemaName, out theValue))
				{
					// The stored value is parsed from its text, which accepts either a member name
					// or its number.
					return (URMPrivilegeAction) System.Enum.Parse(typeof(URMPrivilegeAction), theValue.ToString());
				}
                
				AomEnum theStaticEnum;
				// Shouldn't arrive here but if we do, return the default value;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out theStaticEnum))
				{
					return (AM.URMPrivilegeAction) System.Enum.Parse(typeof(AM.URMPrivilegeAction), theStaticEnum.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Action' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		    }
			set 
			{
				// Values outside "|0|1|2|3|" are rejected before any event fires or anything is
				// stored.
				if (!URMPrivilegeActionHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeActionHelpers.AllowedValues);
				}

				object theOld;
				bool theIsDefault = false;
				// Enums are held in m_enums, not m_attributes, so the old-value lookup uses that
				// map.
				if (!m_enums.TryGetValue(ActionSchemaName, out theOld))
				{
					// Not in the attribute dictionary which means it is returning the default value;
					AomEnum theStaticEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out theStaticEnum))
					{
						theIsDefault = true;
						theOld = (AM.URMPrivilegeAction) System.Enum.Parse(typeof(AM.URMPrivilegeAction), theStaticEnum.Value.ToString());
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, ActionSchemaName, true, value, theOld, theIsDefault);
                OnChanging(this, theEvent);
				// The new action is stored before the transaction, so Changed handlers read it.
				m_enums[ActionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = this.TransactionManager;

                try
                {
                    if (theTransaction != null)
                        theTransaction.BeginTransaction();

                    theEvent.Type = ValroTro.Aom.Events.Action.PropertyChange;
                    OnChanged(this, theEvent);
                    OnPropertyChanged(ActionSchemaName);
              
                    if (theTransaction != null)
                        theTransaction.Commit();
                }
                catch (Exception e)
                {
                    // Undo for rule violations, rollback for anything else; both rethrow.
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
                    throw e;
                }
            }
		}
        #endregion // Action	

        #region Privilege
        /// <summary> This is the schema name for the attribute Privilege.
        /// </summary>
        public const string PrivilegeSchemaName = "Privilege";

        /// <summary>Gets or sets the attribute Privilege. This is the value, which is visible to the Aom client through the Xml encoding.
        /// <example> Set the value of the attribute Privilege:
        /// <code>
        /// o.Privilege = URMPrivilegeConstant.SeAssignPrimaryTokenPrivilege;
        /// </code>
        /// </example>
        /// <example> Obtain the value of the attribute Privilege:
        /// <code>
        /// URMPrivilegeConstant theValue = o.Privilege;
        /// </code>
        /// </example>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
        public URMPrivilegeConstant Privilege
		{
			get 
 			{
				object theValue;
				if (m_enums.TryGetValue(PrivilegeSchemaName, out theValue))
				{
					// Stored values round-trip through ToString and Enum.Parse, so names and
					// numbers both parse.
					return (URMPrivilegeConstant) System.Enum.Parse(typeof(URMPrivilegeConstant), theValue.ToString());
				}
                
				AomEnum theStaticEnum;
				// Shouldn't arrive here but if we do, return the default value;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out theStaticEnum))
				{
					return (AM.URMPrivilegeConstant) System.Enum.Parse(typeof(AM.URMPrivilegeConstant), theStaticEnum.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Privilege' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		    }
			set 
			{
				// Only values 0 to 34 pass; anything else throws before events or storage.
				if (!URMPrivilegeConstantHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeConstantHelpers.AllowedValues);
				}

				object theOld;
				bool theIsDefault = false;
				if (!m_enums.TryGetValue(PrivilegeSchemaName, out theOld))
				{
					// Not in the attribute dictionary which means it is returning the default value;
					AomEnum theStaticEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out theStaticEnum))
					{
						theIsDefault = true;
						theOld = (AM.URMPrivilegeConstant) System.Enum.Parse(typeof(AM.URMPrivilegeConstant), theStaticEnum.Value.ToString());
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, PrivilegeSchemaName, true, value, theOld, theIsDefault);
                OnChanging(this, theEvent);
				// Stored ahead of the transaction so OnChanged sees the new privilege.
				m_enums[PrivilegeSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = this.TransactionManager;

                try
                {
                    if (theTransaction != null)
                        theTransaction.BeginTransaction();

                    theEvent.Type = ValroTro.Aom.Events.Action.PropertyChange;
                    OnChanged(this, theEvent);
                    OnPropertyChanged(PrivilegeSchemaName);
              
                    if (theTransaction != null)
                        theTransaction.Commit();
                }
                catch (Exception e)
                {
                    // A rule violation triggers Undo, other exceptions Rollback, and the exception
                    // is rethrown.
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
                    throw e;
                }
            }
		}
        #endregion 
        #region Default ToString()
        /// <summary>Overrides the default ToString() with Xml.
        /// <example> Obtain the xml string using ToString():
        /// <code>
        /// AM.URMPrivilege o = AM.URMPrivilege.ManufactureInstance();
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
