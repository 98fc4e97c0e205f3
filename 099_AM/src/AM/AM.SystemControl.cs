/*
 * Describes a rule item with one schema enum, Policy, of type ControlPanelURMPolicy, held in the
 * inherited m_enums dictionary. The getter returns the stored value or the schema default,
 * converting either one through Enum.Parse. The setter validates the value, raises OnChanging,
 * stores it, then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager exists. Instances come from ManufactureInstance, which can defer to a
 * registered subclass and resets the object it returns.
 */
namespace AM
{
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using System;
    using System.ComponentModel;
    using System.Reflection;

    [AomXmlClass(FullyQualifiedName="AM.SystemControl")]
	[Serializable]
    public class SystemControl : AM.RuleItem
    {
		/// <summary>
		/// Set this together with a non-empty SubClassName to make ManufactureInstance produce that
		/// subclass through its own static ManufactureInstance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
        protected SystemControl()
        {
        }

        public static new SystemControl ManufactureInstance()
        {
			SystemControl theNewObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type TheType = SubClassAssembly.GetType(SubClassName);
				// Invoked through reflection with no target and no arguments; a result of another
				// type becomes null through the as cast and triggers the exception below.
				theNewObject = TheType.InvokeMember("ManufactureInstance",
									System.Reflection.BindingFlags.InvokeMethod,
									null,
									null,
									null) as SystemControl;
			}
			else
				theNewObject = new SystemControl();
			if(theNewObject == null)
			{
				throw (new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SystemControl"));
			}

			// The object is reset before it is returned, whichever path built it.
			theNewObject.Reset();
			return theNewObject;
        }

        #region Schema Attribute(s)

        [AomXmlEnum(Type = "Integer")]
		public ControlPanelURMPolicy  Policy
		{
			get
            {
                // Enum.Parse works on the text of the raw value, so both a stored enum member and
                // a stored number are accepted; a stored 2 becomes "2" and parses to the member
                // whose value is 2.
                object theRawValue;
                //There was an odd change and for some enums (usualy those added in 4.3) the Value will be stored as an string, instead of an integer.  This
                //code has been updated to handle that.
                if (m_enums.TryGetValue(AM.SystemControl.PolicySchemaName, out theRawValue))
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), theRawValue.ToString());
    
                // With no stored value, the schema's declared Value is parsed the same way and is
                // not written back into m_enums.
                ValroTro.Aom.Schema.Structures.AomEnum theDefinition;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out theDefinition))
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), theDefinition.Value.ToString());
    
                throw new System.ApplicationException("ERROR: The enum 'AM.SystemControl.Policy' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
			set
			{
                // Validation comes first, so an invalid value throws ArgumentOutOfRangeException,
                // listing ControlPanelURMPolicyHelpers.AllowedValues, before any event is raised
                // or anything is stored.
                if (!ControlPanelURMPolicyHelpers.IsValid(value))
                    throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + 
                                                    ControlPanelURMPolicyHelpers.AllowedValues);

                object theCurrValue;
                bool isDefault = false;
                // The previous value for the event is the stored one or, failing that, the schema
                // default converted to the enum; isDefault is true only in the second case.
                if (!m_enums.TryGetValue(AM.SystemControl.PolicySchemaName, out theCurrValue))
                {
                    //if a value hasn't been set then it is systematically using the default value
                    ValroTro.Aom.Schema.Structures.AomEnum theDefinition;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out theDefinition))
                    {
                        isDefault = true;
                        // In this case I am not converting a string backto an enum, becaue this is used in the constructor of the PropertyArgs, which handles enums stored as objects.
                        theCurrValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), theDefinition.Value.ToString());
                    }
                }

                PropertyArgs e = new PropertyArgs(this, AM.SystemControl.PolicySchemaName, true, value, theCurrValue, isDefault);
                // OnChanging runs before the store and outside the try, so if it throws, m_enums
                // keeps its old value and no transaction starts.
                this.OnChanging(this, e);
                // The enum value itself is stored rather than an integer; the getter's parse
                // accepts either form.
                m_enums[AM.SystemControl.PolicySchemaName] = value;

			    ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
			    try
			    {
				    // The notifications run inside a transaction only when a TransactionManager is
				    // attached.
				    if (theTransactionManager != null)
					    theTransactionManager.BeginTransaction();

				    e.Type = ValroTro.Aom.Events.Action.Modify;
				    this.OnChanged(this, e);
				    this.OnPropertyChanged(AM.SystemControl.PolicySchemaName);

				    if(theTransactionManager != null)
					    theTransactionManager.Commit();
			    }
			    catch (Exception x)
			    {
				    // A business rule violation triggers Undo and any other failure triggers
				    // Rollback; the exception is rethrown either way.
				    if (x is ValroTro.Aom.AomBusinessRuleViolationException)
				    {
					    //undo the transaction
					    if(theTransactionManager != null) theTransactionManager.Undo();
				    }
				    else
				    {
					    if(theTransactionManager != null) theTransactionManager.Rollback();
				    }
				    throw x;
			    }
            }
		}

        /// <summary>
        /// This is the key in m_enums and the property name in events, while the schema lookup uses
        /// AM.SystemControl.Policy.
        /// </summary>
        public const string PolicySchemaName = "Policy";
        #endregion

        #region ObjectModel

        #region Category: Aom Schema Definition
        [CategoryAttribute("Aom Schema Definition")]
		override public string  AomSchemaClassName
		{
			get { return "AM.SystemControl";}
		}
		public static string AomStaticSchemaClassName = "AM.SystemControl";

		[CategoryAttribute("Aom Schema Definition")]
		override public ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
        #endregion

        #region Additional methods

		public override string ToString()
		{
            // Returns the XML form from the base class.
            return base.Xml;
		}
        #endregion

        #endregion
    }
}
