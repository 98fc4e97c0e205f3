/*
 * Models a template with two string attributes, Name and Description, and two child objects,
 * Configuration and Rule. Attributes live in m_attributes and fall back to schema defaults from
 * AMSchema.Definition.Static. Children live in m_objects and are created on first read, and this
 * object subscribes to each child it holds. Each setter follows the same order: OnChanging, update
 * storage, then OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is
 * present, with Undo or Rollback on failure. Instances come from ManufactureInstance, which can
 * defer to a registered subclass.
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

    [AomXmlClass(FullyQualifiedName="AM.Template")]
	[Serializable]
    public class Template : AomObject
    {
		/// <summary>
		/// With a non-empty SubClassName, this makes ManufactureInstance build that subclass
		/// through its own ManufactureInstance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
        protected Template()
        {
        }

        public static new Template ManufactureInstance()
        {
			Template theNewObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type TheType = SubClassAssembly.GetType(SubClassName);
				// This reflection call has no target and no arguments; a result that is not a
				// Template becomes null and raises the exception below.
				theNewObject = TheType.InvokeMember("ManufactureInstance",
									System.Reflection.BindingFlags.InvokeMethod,
									null,
									null,
									null) as Template;
			}
			else
				theNewObject = new Template();
			if(theNewObject == null)
			{
				throw (new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Template"));
			}

			// Each returned instance is reset first, whichever path built it.
			theNewObject.Reset();
			return theNewObject;
        }

        #region Schema Attribute(s)

        [AomXmlAttribute()]
		public string Name
		{
			get
            {
                object theRawValue;
                // A stored value wins, and Convert.ToString gives an empty string for a stored
                // null.
                if (m_attributes.TryGetValue(AM.Template.NameSchemaName, out theRawValue))
                    return Convert.ToString(theRawValue);
    
                ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                // Otherwise the schema default is returned without being stored.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out theDefinition))
                    return Convert.ToString(theDefinition.Default);
    
                throw new System.ApplicationException("ERROR: The attribute 'AM.Template.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
			set
            {
                object theCurrValue;
                bool isDefault = false;
                // The previous value for the event is the stored name or the schema default;
                // isDefault is true only in the latter case.
                if (!m_attributes.TryGetValue(AM.Template.NameSchemaName, out theCurrValue))
                {
                    //if a value hasn't been set then it is systematically using the default value
                    ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out theDefinition))
                    {
                        theCurrValue = Convert.ToString(theDefinition.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, AM.Template.NameSchemaName, true, value, theCurrValue, isDefault);
                // OnChanging runs outside the try and before the store, so an exception here
                // leaves the old value in place and starts no transaction.
                this.OnChanging(this, e);
                // The value is stored before the transaction, so OnChanged handlers see the new
                // value.
                m_attributes[AM.Template.NameSchemaName] = value;

			    ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
			    try
			    {
				    // The transaction covers only the notifications and is skipped when no
				    // TransactionManager exists.
				    if (theTransactionManager != null)
					    theTransactionManager.BeginTransaction();

				    e.Type = ValroTro.Aom.Events.Action.Modify;
				    this.OnChanged(this, e);
				    this.OnPropertyChanged(AM.Template.NameSchemaName);

				    if(theTransactionManager != null)
					    theTransactionManager.Commit();
			    }
			    catch (Exception x)
			    {
				    // A business rule violation leads to Undo and anything else leads to Rollback;
				    // the exception then goes on to the caller.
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
		/// This is the key in m_attributes and the event property name; the schema entry is
		/// AM.Template.Name.
		/// </summary>
		public const string NameSchemaName = "Name";
        #endregion

        #region Schema Attribute(s)

        [AomXmlAttribute()]
		public string Description
		{
			get
            {
                object theRawValue;
                // As with Name, a stored null reads as an empty string, and with nothing stored
                // the schema default is returned.
                if (m_attributes.TryGetValue(AM.Template.DescriptionSchemaName, out theRawValue))
                    return Convert.ToString(theRawValue);
    
                ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out theDefinition))
                    return Convert.ToString(theDefinition.Default);
    
                throw new System.ApplicationException("ERROR: The attribute 'AM.Template.Description' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
			set
            {
                object theCurrValue;
                bool isDefault = false;
                // The previous-value rule is the same as for Name: the stored value, else the
                // schema default with isDefault set.
                if (!m_attributes.TryGetValue(AM.Template.DescriptionSchemaName, out theCurrValue))
                {
                    //if a value hasn't been set then it is systematically using the default value
                    ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out theDefinition))
                    {
                        theCurrValue = Convert.ToString(theDefinition.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, AM.Template.DescriptionSchemaName, true, value, theCurrValue, isDefault);
                // OnChanging comes before the store, outside the transaction handling.
                this.OnChanging(this, e);
                m_attributes[AM.Template.DescriptionSchemaName] = value;

			    ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
			    try
			    {
				    if (theTransactionManager != null)
					    theTransactionManager.BeginTransaction();

				    e.Type = ValroTro.Aom.Events.Action.Modify;
				    this.OnChanged(this, e);
				    this.OnPropertyChanged(AM.Template.DescriptionSchemaName);

				    if(theTransactionManager != null)
					    theTransactionManager.Commit();
			    }
			    catch (Exception x)
			    {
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
		/// This is the key in m_attributes and the event property name; the schema entry is
		/// AM.Template.Description.
		/// </summary>
		public const string DescriptionSchemaName = "Description";
        #endregion

        #region Schema Object(s)

		[AomXmlObject()]
        [Browsable(false)]
		public AM.Configuration Configuration
		{
			get
			{
                object theValue = null;           
                // Reading has a side effect: a missing Configuration is manufactured, stored and
                // subscribed to, so later reads return that same object. No change events are
                // raised for this.
                if(m_objects.TryGetValue(AM.Template.ConfigurationSchemaName, out theValue))
                    return (AM.Configuration)theValue;
                else
                {
                    AM.Configuration theNewObject = AM.Configuration.ManufactureInstance();
                    // Only a non-null result is stored, so a null from the factory is returned
                    // without being cached.
                    if (theNewObject != null)
                    {
                        m_objects[AM.Template.ConfigurationSchemaName] = theNewObject;
                        this.SubscribeToChildObject(AM.Template.ConfigurationSchemaName, theNewObject);
                    }
                    return theNewObject;
                }
			}
			set
			{
				// An object that reports IsOwned is refused with AomObjectAlreadyOwnedException
				// before any event is raised or anything changes.
				if (value != null && value.IsOwned)
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

                object theCurrValue;
                bool isDefault = false;
                m_objects.TryGetValue(AM.Template.ConfigurationSchemaName, out theCurrValue);
                // isDefault comes from IsObjectNull for this slot and is read before the slot
                // changes.
                isDefault = IsObjectNull(AM.Template.ConfigurationSchemaName);

				PropertyArgs e = new PropertyArgs(this, AM.Template.ConfigurationSchemaName, true, value, theCurrValue, isDefault);
				// OnChanging runs before any subscription changes and outside the try.
				this.OnChanging(this, e);

				// The old child is unsubscribed before the replacement is stored.
				if (theCurrValue != null)
					UnsubscribeFromChildObject(AM.Template.ConfigurationSchemaName);

                m_objects[AM.Template.ConfigurationSchemaName] = value;
                // Assigning null removes the slot instead of keeping a null entry, so the next
                // read of Configuration manufactures a fresh object.
                if (value == null)
                     m_objects.Remove(AM.Template.ConfigurationSchemaName);
                
                // The new child is subscribed under the same schema name used for its slot.
                if (value != null)
					SubscribeToChildObject(AM.Template.ConfigurationSchemaName, value);

				ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
				try
				{
					if (theTransactionManager != null)
						theTransactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Modify;
					this.OnChanged(this, e);
					this.OnPropertyChanged(AM.Template.ConfigurationSchemaName);

					if (theTransactionManager != null)
						theTransactionManager.Commit();
				}
				catch (Exception x)
				{
					// A business rule violation leads to Undo and other failures lead to Rollback;
					// the exception is rethrown.
					if (x is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//undo the transaction
						if (theTransactionManager != null) theTransactionManager.Undo();
					}
					else
					{
						if (theTransactionManager != null) theTransactionManager.Rollback();
					}

					throw x;
				}

			}
		}

         /// <summary>
         /// This is the key in m_objects and the name used for subscription and change events.
         /// </summary>
         public const string ConfigurationSchemaName = "Configuration";
        #endregion

        #region Schema Object(s)

		[AomXmlObject()]
        [Browsable(false)]
		public AM.Rule Rule
		{
			get
			{
                object theValue = null;           
                // As with Configuration, a missing Rule is manufactured, stored and subscribed to
                // on first read, with no change events.
                if(m_objects.TryGetValue(AM.Template.RuleSchemaName, out theValue))
                    return (AM.Rule)theValue;
                else
                {
                    AM.Rule theNewObject = AM.Rule.ManufactureInstance();
                    if (theNewObject != null)
                    {
                        m_objects[AM.Template.RuleSchemaName] = theNewObject;
                        this.SubscribeToChildObject(AM.Template.RuleSchemaName, theNewObject);
                    }
                    return theNewObject;
                }
			}
			set
			{
				// A Rule that reports IsOwned is refused before anything changes.
				if (value != null && value.IsOwned)
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

                object theCurrValue;
                bool isDefault = false;
                m_objects.TryGetValue(AM.Template.RuleSchemaName, out theCurrValue);
                isDefault = IsObjectNull(AM.Template.RuleSchemaName);

				PropertyArgs e = new PropertyArgs(this, AM.Template.RuleSchemaName, true, value, theCurrValue, isDefault);
				this.OnChanging(this, e);

				// The previous Rule is unsubscribed only when one was stored.
				if (theCurrValue != null)
					UnsubscribeFromChildObject(AM.Template.RuleSchemaName);

                m_objects[AM.Template.RuleSchemaName] = value;
                // Null removes the slot, so the getter later creates a new Rule.
                if (value == null)
                     m_objects.Remove(AM.Template.RuleSchemaName);
                
                if (value != null)
					SubscribeToChildObject(AM.Template.RuleSchemaName, value);

				ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
				try
				{
					if (theTransactionManager != null)
						theTransactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Modify;
					this.OnChanged(this, e);
					this.OnPropertyChanged(AM.Template.RuleSchemaName);

					if (theTransactionManager != null)
						theTransactionManager.Commit();
				}
				catch (Exception x)
				{
					// The Undo or Rollback choice matches the other setters, and the exception is
					// passed on.
					if (x is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//undo the transaction
						if (theTransactionManager != null) theTransactionManager.Undo();
					}
					else
					{
						if (theTransactionManager != null) theTransactionManager.Rollback();
					}

					throw x;
				}

			}
		}

         /// <summary>
         /// This is the key in m_objects and the name used for subscription and change events.
         /// </summary>
         public const string RuleSchemaName = "Rule";
        #endregion

        #region ObjectModel

        #region Category: Aom Schema Definition
        [CategoryAttribute("Aom Schema Definition")]
		override public string  AomSchemaClassName
		{
			get { return "AM.Template";}
		}
		/// <summary>
		/// Gives the same name as AomSchemaClassName without needing an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Template";

		[CategoryAttribute("Aom Schema Definition")]
		override public ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Returns the whole schema, while the accessors take defaults from its Static part.
			get { return AMSchema.Definition; }
		}
        #endregion

        #region Additional methods

		public override string ToString()
		{
            // Returns the template's XML form from the base class.
            return base.Xml;
		}
        #endregion

        #endregion
    }
}
