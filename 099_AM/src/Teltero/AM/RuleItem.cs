using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;

using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom;

namespace Teltero.AM
{
    #region AOM Generated C# Code for Class RuleItem


	/// <summary>
	/// Schema-bound rule item holding a path and description. Values live in the attribute map, and
	/// the static schema default is used until a value has been set.
	/// </summary>
	[System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.RuleItem")]
	public class RuleItem : AomObject
	{
		/// <summary>
		/// Allows the schema to use a derived class rather than the class as declared
		/// in schema. AN IMPORTANT POINT is that the class has to be a AomObjectBase
		/// derived class but not necessarily a RuleItem class or derived class from RuleItem. 
		/// i.e. this class and the RuleItem class are independent of each other, the only 
		/// constraint is that they must both be derived from the AomObjectBase class.
		/// </summary>
		public  static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Together with SubClassAssembly, this redirects ManufactureInstance to a subclass. Both
		/// must be set and the name must be non-empty; otherwise a plain RuleItem is built.
		/// </summary>
		public  static System.String SubClassName;
		public  static string AomStaticSchemaClassName = "AM.RuleItem";

		
		/// <summary>
		/// The constructor is protected so that instances come from ManufactureInstance, which also
		/// calls Reset on them.
		/// </summary>
		protected     RuleItem() : base()
		{
		}

		
        /// <summary>
        /// Returns a handle to a newly created instance of the managed
        /// class as defined in the schema. The class will be created as a sub class
        /// if SetSubClass has been used to specify a sub class.
        /// </summary>
        /// <returns></returns>
		public static RuleItem ManufactureInstance()
		{
			// Creates a RuleItem, or the configured subclass, and always calls Reset before
			// returning it.
			RuleItem theInstance = null;

			if ( (RuleItem.SubClassAssembly != null) && (RuleItem.SubClassName != null) && (RuleItem.SubClassName.Length > 0) )
			{
				// GetType returns null for a name the assembly does not contain, so InvokeMember
				// would then fail before the null check below.
				System.Type subClassType = RuleItem.SubClassAssembly.GetType(RuleItem.SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance. A result
				// that is not a RuleItem becomes null through "as", and the check below then
				// throws.
				theInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as RuleItem;
			}
			else
			{
				theInstance = new RuleItem();
			}

			// Reached only when the subclass factory returned null or an object of the wrong type.
			if (theInstance == null)
			{
				// This is a final check just in case indefinite wisdom has caused us some weird error
				// such that none of the above conditions have been met. 
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class RuleItem");
			}

			// Reset the status of the object, it will be set by the constructor
			theInstance.Reset();

			return theInstance;
		}

	    #region Overridden Properties
		[Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName
		{
			get
			{
				return ("AM.RuleItem");
			}
		}

#region Reference Accessors
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return (AMSchema.Definition);
			}
		}

#endregion Reference Accessors


	    #endregion Overridden Properties

#region Overridden Functions

#endregion Overridden Functions



#region Attributes


#region Path
		public const string PathSchemaName = "Path";

		
		/// <summary>
		/// The getter never returns an unset value. It tries the object's own value first, then the
		/// schema default, and throws only if the schema lacks the attribute.
		/// </summary>
		[AomXmlAttribute()]
		public System.String Path
		{
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				// Convert.ToString turns a stored null into an empty string, so callers see ""
				// rather than null.
				if (m_attributes.TryGetValue(PathSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToString(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(RuleItem.AomStaticSchemaClassName + "." + RuleItem.PathSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToString(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Path' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The setter fires OnChanging before storing, so a handler that throws there leaves
			// the old value in place. After storing, OnChanged runs inside a transaction.
			set
			{
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				// When nothing is stored yet, the schema default is reported as the old value and
				// flagged as a default, so listeners can tell a first assignment apart from a real
				// change.
				if (m_attributes.TryGetValue(PathSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(RuleItem.AomStaticSchemaClassName + "." + RuleItem.PathSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToString(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, PathSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[PathSchemaName] = value;

				
				// Trigger an event for the transaction manager
				Manager parentTransaction = TransactionManager;

				// Without a TransactionManager, the events still fire but nothing is committed or
				// undone.
				try
				{
					if (parentTransaction != null)
					{
						parentTransaction.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					
					OnPropertyChanged(PathSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
					// A business-rule violation is undone, which allows a retry. Any other failure
					// rolls the transaction back. Either way the exception is rethrown.
					if (theException is AomBusinessRuleViolationException)
					{
						if (parentTransaction != null)
						{
							parentTransaction.Undo();
						}
					}
					else if (parentTransaction != null)
					{
						parentTransaction.Rollback();
					}

					// This exception must be re-thrown as all other registered transaction managers have to have a 
					// chance to Undo their transactions as well. NOTE that the transaction is only rolled back 
					// when the parent transaction manager has a rollback e.g. the parent transaction node is Arrays 
					// and the Arrays transaction manager rolls back the transaction then this transaction is rolled
					// back as well. If for example the parent node were Integer then the Integer transaction manager
					// would undo the transaction and allow the user to try another syntax. 
					throw;
				}
			}
		}

#endregion Path
#region Description
		public const string DescriptionSchemaName = "Description";

		
		/// <summary>
		/// Same pattern as Path: the stored value wins, then the schema default, and an attribute
		/// missing from the schema throws.
		/// </summary>
		[AomXmlAttribute()]
		public System.String Description
		{
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				if (m_attributes.TryGetValue(DescriptionSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToString(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(RuleItem.AomStaticSchemaClassName + "." + RuleItem.DescriptionSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToString(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Description' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Order matters here: OnChanging, then store, then OnChanged and OnPropertyChanged
			// inside the transaction. A veto in OnChanging stops the write.
			set
			{
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				if (m_attributes.TryGetValue(DescriptionSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(RuleItem.AomStaticSchemaClassName + "." + RuleItem.DescriptionSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToString(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[DescriptionSchemaName] = value;

				
				// Trigger an event for the transaction manager
				Manager parentTransaction = TransactionManager;

				try
				{
					if (parentTransaction != null)
					{
						parentTransaction.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					
					OnPropertyChanged(DescriptionSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
					// Business-rule violations are undone, and any other exception is rolled back
					// before being rethrown.
					if (theException is AomBusinessRuleViolationException)
					{
						if (parentTransaction != null)
						{
							parentTransaction.Undo();
						}
					}
					else if (parentTransaction != null)
					{
						parentTransaction.Rollback();
					}

					// This exception must be re-thrown as all other registered transaction managers have to have a 
					// chance to Undo their transactions as well. NOTE that the transaction is only rolled back 
					// when the parent transaction manager has a rollback e.g. the parent transaction node is Arrays 
					// and the Arrays transaction manager rolls back the transaction then this transaction is rolled
					// back as well. If for example the parent node were Integer then the Integer transaction manager
					// would undo the transaction and allow the user to try another syntax. 
					throw;
				}
			}
		}

#endregion Description
#endregion Attributes

#region Overrides
        /// <summary>
        /// Returns the XML serialisation rather than a type name, so debugger and log output show
        /// the full object.
        /// </summary>
        public override string ToString()
		{
			return(Xml);
		}


#endregion Overrides

	}


    #endregion

}
