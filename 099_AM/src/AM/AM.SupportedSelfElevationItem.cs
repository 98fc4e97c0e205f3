/*
 * Holds one file-extension entry as a schema-backed object with two string attributes,
 * FileExtension and AssociatedApplication, kept in the inherited m_attributes dictionary under
 * their schema names. Reading returns the stored value or, when nothing is stored, the default
 * declared in AMSchema.Definition.Static. Each setter follows the same order: raise OnChanging,
 * store the value, then raise OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present. Instances are obtained through ManufactureInstance, which can
 * hand creation to a registered subclass and resets whatever it returns.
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

    [AomXmlClass(FullyQualifiedName="AM.SupportedSelfElevationItem")]
	[Serializable]
    public class SupportedSelfElevationItem : AomObject
    {
		/// <summary>
		/// Together with SubClassName, this lets ManufactureInstance build a subclass instead of
		/// this type; both must be set, and SubClassName must be non-empty, for the subclass path
		/// to be taken.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		
        /// <summary>
        /// Protected, so outside code gets instances through ManufactureInstance, which also calls
        /// Reset on the result.
        /// </summary>
        protected SupportedSelfElevationItem()
        {
        }

        public static new SupportedSelfElevationItem ManufactureInstance()
        {
			SupportedSelfElevationItem theNewObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass type is looked up by name in SubClassAssembly, and its own
				// ManufactureInstance is invoked through reflection with no target and no
				// arguments. A result that is not a SupportedSelfElevationItem becomes null
				// through the as cast.
				System.Type TheType = SubClassAssembly.GetType(SubClassName);
				theNewObject = TheType.InvokeMember("ManufactureInstance",
									System.Reflection.BindingFlags.InvokeMethod,
									null,
									null,
									null) as SupportedSelfElevationItem;
			}
			else
				theNewObject = new SupportedSelfElevationItem();
			// Catches a subclass factory that returned null or an object of an unrelated type.
			if(theNewObject == null)
			{
				throw (new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SupportedSelfElevationItem"));
			}

			// Reset runs on every instance before it is returned, including one produced by a
			// subclass factory.
			theNewObject.Reset();
			return theNewObject;
        }

        #region Schema Attribute(s)

        [AomXmlAttribute()]
		public string FileExtension
		{
			get
            {
                object theRawValue;
                // A stored value wins; Convert.ToString turns a stored null into an empty string.
                if (m_attributes.TryGetValue(AM.SupportedSelfElevationItem.FileExtensionSchemaName, out theRawValue))
                    return Convert.ToString(theRawValue);
    
                ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                // With nothing stored, the schema default is returned without being written back,
                // so reading never adds an entry to m_attributes.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SupportedSelfElevationItem.FileExtension", out theDefinition))
                    return Convert.ToString(theDefinition.Default);
    
                throw new System.ApplicationException("ERROR: The attribute 'AM.SupportedSelfElevationItem.FileExtension' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
			set
            {
                object theCurrValue;
                bool isDefault = false;
                // The previous value reported in the change event is the stored one or, if nothing
                // is stored yet, the schema default; isDefault is true only in that second case.
                if (!m_attributes.TryGetValue(AM.SupportedSelfElevationItem.FileExtensionSchemaName, out theCurrValue))
                {
                    //if a value hasn't been set then it is systematically using the default value
                    ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SupportedSelfElevationItem.FileExtension", out theDefinition))
                    {
                        theCurrValue = Convert.ToString(theDefinition.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, AM.SupportedSelfElevationItem.FileExtensionSchemaName, true, value, theCurrValue, isDefault);
                // OnChanging runs before the store and outside the try block, so an exception from
                // it leaves m_attributes unchanged and opens no transaction.
                this.OnChanging(this, e);
                // The new value is stored before the transaction begins, so OnChanged and
                // OnPropertyChanged handlers already read the new value.
                m_attributes[AM.SupportedSelfElevationItem.FileExtensionSchemaName] = value;

			    ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
			    try
			    {
				    // The transaction wraps only the change notifications, and it is skipped
				    // entirely when no TransactionManager is attached.
				    if (theTransactionManager != null)
					    theTransactionManager.BeginTransaction();

				    e.Type = ValroTro.Aom.Events.Action.Modify;
				    this.OnChanged(this, e);
				    this.OnPropertyChanged(AM.SupportedSelfElevationItem.FileExtensionSchemaName);

				    if(theTransactionManager != null)
					    theTransactionManager.Commit();
			    }
			    catch (Exception x)
			    {
				    // A business rule violation raised during the notifications leads to Undo, and
				    // any other failure leads to Rollback; in both cases the exception is rethrown
				    // to the caller.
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
		/// This is the key under which the value lives in m_attributes and the property name
		/// carried by change events, while the schema lookup uses the qualified form
		/// AM.SupportedSelfElevationItem.FileExtension.
		/// </summary>
		public const string FileExtensionSchemaName = "FileExtension";
        #endregion

        #region Schema Attribute(s)

        [AomXmlAttribute()]
		public string AssociatedApplication
		{
			get
            {
                object theRawValue;
                if (m_attributes.TryGetValue(AM.SupportedSelfElevationItem.AssociatedApplicationSchemaName, out theRawValue))
                    return Convert.ToString(theRawValue);
    
                ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SupportedSelfElevationItem.AssociatedApplication", out theDefinition))
                    return Convert.ToString(theDefinition.Default);
    
                throw new System.ApplicationException("ERROR: The attribute 'AM.SupportedSelfElevationItem.AssociatedApplication' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
			set
            {
                object theCurrValue;
                bool isDefault = false;
                // The previous-value rule is the same as for FileExtension: the stored value,
                // otherwise the schema default with isDefault set.
                if (!m_attributes.TryGetValue(AM.SupportedSelfElevationItem.AssociatedApplicationSchemaName, out theCurrValue))
                {
                    //if a value hasn't been set then it is systematically using the default value
                    ValroTro.Aom.Schema.Structures.AomAttribute theDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SupportedSelfElevationItem.AssociatedApplication", out theDefinition))
                    {
                        theCurrValue = Convert.ToString(theDefinition.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, AM.SupportedSelfElevationItem.AssociatedApplicationSchemaName, true, value, theCurrValue, isDefault);
                // OnChanging runs outside the try and before the store, so a failure here leaves
                // the old value in place.
                this.OnChanging(this, e);
                m_attributes[AM.SupportedSelfElevationItem.AssociatedApplicationSchemaName] = value;

			    ValroTro.Aom.Transactions.Manager theTransactionManager = this.TransactionManager;
			    try
			    {
				    if (theTransactionManager != null)
					    theTransactionManager.BeginTransaction();

				    e.Type = ValroTro.Aom.Events.Action.Modify;
				    this.OnChanged(this, e);
				    this.OnPropertyChanged(AM.SupportedSelfElevationItem.AssociatedApplicationSchemaName);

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
		/// This is the key in m_attributes and the property name in change events; the schema entry
		/// is AM.SupportedSelfElevationItem.AssociatedApplication.
		/// </summary>
		public const string AssociatedApplicationSchemaName = "AssociatedApplication";
        #endregion

        #region ObjectModel

        #region Category: Aom Schema Definition
        [CategoryAttribute("Aom Schema Definition")]
		override public string  AomSchemaClassName
		{
			// Returns the same string as the static AomStaticSchemaClassName, which is readable
			// without an instance.
			get { return "AM.SupportedSelfElevationItem";}
		}
		public static string AomStaticSchemaClassName = "AM.SupportedSelfElevationItem";

		[CategoryAttribute("Aom Schema Definition")]
		override public ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Returns the whole schema, whereas the attribute accessors take their defaults from
			// its Static part.
			get { return AMSchema.Definition; }
		}
        #endregion

        #region Additional methods

		public override string ToString()
		{
            // Returns the object's XML form from the base class rather than a short description.
            return base.Xml;
		}
        #endregion

        #endregion
    }
}
