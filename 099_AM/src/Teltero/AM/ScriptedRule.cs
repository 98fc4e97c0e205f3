using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Text.RegularExpressions;

using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom;

namespace Teltero.AM
{
    #region AOM Generated C# Code for Class ScriptedRule


	/// <summary>
	/// A Rule with a script, entry function, 0–30 timeout, wait-for-login flag and execution
	/// context. Attributes fall back to static schema defaults.
	/// </summary>
	[System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ScriptedRule")]
	public class ScriptedRule : Teltero.AM.Rule
	{
		/// <summary>
		/// Allows the schema to use a derived class rather than the class as declared
		/// in schema. AN IMPORTANT POINT is that the class has to be a AomObjectBase
		/// derived class but not necessarily a ScriptedRule class or derived class from ScriptedRule. 
		/// i.e. this class and the ScriptedRule class are independent of each other, the only 
		/// constraint is that they must both be derived from the AomObjectBase class.
		/// </summary>
		public  static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Together with SubClassAssembly, this redirects ManufactureInstance to a subclass with a
		/// static parameterless ManufactureInstance.
		/// </summary>
		public  static System.String SubClassName;
		public  static string AomStaticSchemaClassName = "AM.ScriptedRule";

		
		protected     ScriptedRule() : base()
		{
		}

		
        /// <summary>
        /// Returns a handle to a newly created instance of the managed
        /// class as defined in the schema. The class will be created as a sub class
        /// if SetSubClass has been used to specify a sub class.
        /// </summary>
        /// <returns></returns>
		public static ScriptedRule ManufactureInstance()
		{
			// Always returns a Reset instance, or throws.
			ScriptedRule theInstance = null;

			if ( (ScriptedRule.SubClassAssembly != null) && (ScriptedRule.SubClassName != null) && (ScriptedRule.SubClassName.Length > 0) )
			{
				System.Type subClassType = ScriptedRule.SubClassAssembly.GetType(ScriptedRule.SubClassName);
				theInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as ScriptedRule;
			}
			else
			{
				theInstance = new ScriptedRule();
			}

			if (theInstance == null)
			{
				// This is a final check just in case indefinite wisdom has caused us some weird error
				// such that none of the above conditions have been met. 
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ScriptedRule");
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
				return ("AM.ScriptedRule");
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


#region EntryFunction
		public const string EntryFunctionSchemaName = "EntryFunction";

		
		[AomXmlAttribute()]
		public System.String EntryFunction
		{
			// Returns the stored value, then the schema default. It throws only when the schema
			// does not declare EntryFunction.
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				if (m_attributes.TryGetValue(EntryFunctionSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToString(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.EntryFunctionSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToString(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Validation runs before any event, so a rejected value fires nothing and leaves
				// the stored value unchanged. IsMatch is true when any run of ASCII letters or
				// digits appears anywhere in the value: "my-func" passes and "--" fails. A null
				// value throws ArgumentNullException from IsMatch.
				Regex theRegExp = new Regex("[A-Za-z0-9]+", RegexOptions.None);
				if (theRegExp.IsMatch(value) == false)
				{
					AomRegExpOutOfRangeException theRegExpException1 = new AomRegExpOutOfRangeException(this, ScriptedRule.EntryFunctionSchemaName, value);
					throw theRegExpException1;
				}
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				// A first assignment reports the schema default as the old value, with
				// IsDefaultValue set to true.
				if (m_attributes.TryGetValue(EntryFunctionSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.EntryFunctionSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToString(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, EntryFunctionSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[EntryFunctionSchemaName] = value;

				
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
					
					OnPropertyChanged(EntryFunctionSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
					// A business-rule violation is undone so the user can retry. Other failures
					// roll back. Both are rethrown so outer managers can react.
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

#endregion EntryFunction
#region Script
		public const string ScriptSchemaName = "Script";

		
		[AomXmlAttribute()]
		public System.String Script
		{
			// Script has no validation on set. Any string, including null, is stored, and the
			// getter returns null as "".
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				if (m_attributes.TryGetValue(ScriptSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToString(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.ScriptSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToString(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Sequence: look up the old value or default, fire OnChanging, store, then fire
			// OnChanged and OnPropertyChanged within the transaction.
			set
			{
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				if (m_attributes.TryGetValue(ScriptSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.ScriptSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToString(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, ScriptSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[ScriptSchemaName] = value;

				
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
					
					OnPropertyChanged(ScriptSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
					// Undo is used for business-rule violations and Rollback for everything else,
					// and the exception always propagates.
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

#endregion Script
#region WaitForLogin
		public const string WaitForLoginSchemaName = "WaitForLogin";

		
		[AomXmlAttribute()]
		public System.Boolean WaitForLogin
		{
			// Convert.ToBoolean accepts a bool or strings such as "True" or "false". Other strings
			// throw FormatException.
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				if (m_attributes.TryGetValue(WaitForLoginSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToBoolean(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.WaitForLoginSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToBoolean(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				// The old value is converted to bool, so change listeners always see a bool, never
				// the raw schema default.
				if (m_attributes.TryGetValue(WaitForLoginSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.WaitForLoginSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToBoolean(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, WaitForLoginSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[WaitForLoginSchemaName] = value;

				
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
					
					OnPropertyChanged(WaitForLoginSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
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

#endregion WaitForLogin
#region Timeout
		public const string TimeoutSchemaName = "Timeout";

		
		[AomXmlAttribute()]
		public System.Int32 Timeout
		{
			// Convert.ToInt32 on a stored numeric string such as "15" gives 15. A non-numeric
			// default throws FormatException.
			get
			{
				// Get it from the object if we have one
				System.Object attribute_value;
				if (m_attributes.TryGetValue(TimeoutSchemaName, out attribute_value) == true)
				{
					return (System.Convert.ToInt32(attribute_value));
				}

				AomAttribute theAnonAttribute;
				// Else, get it from the schema
				if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.TimeoutSchemaName, out theAnonAttribute) == true)
				{
					return (System.Convert.ToInt32(theAnonAttribute.Default));
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Inclusive range: 0 and 30 are accepted, while -1 and 31 throw before any event
				// fires or anything is stored.
				if ( (value < 0 ) || (value > 30 ) )
				{
					AomMinMaxValueOutOfRangeException theException1 = new AomMinMaxValueOutOfRangeException(this, ScriptedRule.TimeoutSchemaName, value);
					throw theException1;
				}
				// Get the object's value, or get the value from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;

				if (m_attributes.TryGetValue(TimeoutSchemaName, out oldValue) == false)
				{
					AomAttribute theAnonAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.TimeoutSchemaName, out theAnonAttribute) == true)
					{
						oldValue = System.Convert.ToInt32(theAnonAttribute.Default);
						IsDefaultValue = true;
					}
				}

				// Setup event
				PropertyArgs args = new PropertyArgs(this, TimeoutSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event for static object setters, these objects cannot be deleted
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_attributes[TimeoutSchemaName] = value;

				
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
					
					OnPropertyChanged(TimeoutSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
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

#endregion Timeout
#region Context
		public const string ContextSchemaName = "Context";

		[AomXmlEnum(Type="Integer")]
		
		public Teltero.AM.ExecutionContext Context
		{
			get
			{
				// Get the enum from the object if we have one
				System.Object enum_value;
				// Enums are kept in m_enums, separate from attributes. Enum.Parse accepts a name
				// or a number string, so either stored form converts back.
				if (m_enums.TryGetValue(ContextSchemaName, out enum_value) == true)
				{
					return ((Teltero.AM.ExecutionContext) Enum.Parse(typeof(Teltero.AM.ExecutionContext), enum_value.ToString()));
				}
				else
				{
					AomEnum theAnonAttribute;
					// Else, get it from the schema
					if (AMSchema.Definition.Static.Enums.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.ContextSchemaName, out theAnonAttribute) == true)
					{
						// The schema default is read from the enum entry's Value, not from a
						// Default field as with attributes.
						return ((Teltero.AM.ExecutionContext) Enum.Parse(typeof(Teltero.AM.ExecutionContext), theAnonAttribute.Value.ToString()));
					}
					else
					{
						throw new System.ApplicationException("ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Abort if invalid
				if (ExecutionContextHelpers.IsValid(value) == false)
				{
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ExecutionContextHelpers.AllowedValues);
				}

				// Get the enum value, or get it from the schema, or just leave as null
				System.Object oldValue;
				bool IsDefaultValue = false;
					
				// Get the enum from the object if we have one, else from the schema if there is a default
				if (m_enums.TryGetValue(ContextSchemaName, out oldValue) == false)
				{
					AomEnum theAnonAttribute;
					// Else, get it from the schema
					if (AMSchema.Definition.Static.Enums.TryGetValue(ScriptedRule.AomStaticSchemaClassName + "." + ScriptedRule.ContextSchemaName, out theAnonAttribute) == true)
					{
						IsDefaultValue = true;
						// The old default is converted to ExecutionContext so listeners receive
						// the enum type.
						oldValue = ((Teltero.AM.ExecutionContext) Enum.Parse(typeof(Teltero.AM.ExecutionContext), theAnonAttribute.Value.ToString()));
					}
				}

				// Create an event
				PropertyArgs args = new PropertyArgs(this, ContextSchemaName, true, value, oldValue, IsDefaultValue);

				// Fire OnChanging event as it is a static attribute
				OnChanging(this, args);

				// Otherwise,set the value in the object and return 
				m_enums[ContextSchemaName] = value;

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
					
					OnPropertyChanged(ContextSchemaName);

					if (parentTransaction != null)
					{
						parentTransaction.Commit();
					}
				}
				catch (Exception theException)
				{
					// The same undo-or-rollback rule applies as for the attributes, and the
					// exception is rethrown.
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
#endregion Context
#endregion Attributes

#region Overrides
        public override string ToString()
		{
			return(Xml);
		}


#endregion Overrides

	}


    #endregion

}
