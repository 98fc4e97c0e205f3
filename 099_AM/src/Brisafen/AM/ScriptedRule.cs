using System;
using System.Reflection;
using System.Data;
using System.Security.Principal;
using System.ComponentModel;
using System.Text.RegularExpressions;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	/// <summary>
	/// Schema-backed rule that holds a script, its entry function, language, execution context,
	/// timeout and wait-for-login flag. Values live in m_attributes or m_enums keyed by schema
	/// name; a key that was never set reads back the static schema default.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ScriptedRule")]
	public class ScriptedRule : Rule
	{
		/// <summary>
		/// The name of the managed object class that this class represents.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ScriptedRule";
		/// <summary>
		/// When using Subclassing all supplied logic necessary to create an instance of this object is encapsulated within this static method.
		/// Let's you substitute what happens when someone tries to create an instance of an object. The Manager / Client framework ultimately uses
		/// this method to create an instance of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// The fully-qualified name of the class that's going to be instansiated instead of this class when someone calls the static ManufactureInstance method.
		/// This should be supplied by someone wishing to substitute the use of this class with a Subclass (in conjunction with sshanging the value of SubClassAssembly).
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Protected to ensure that external clients only use the ManufactureInstance() method instead of direct instantiation.
		/// </summary>
		protected ScriptedRule() : base()
		{
		}

		#region Manufacturing Methods

		/// <summary>
		/// Creates a ScriptedRule, or an instance of the subclass named by SubClassAssembly and
		/// SubClassName when both are set. Reset is always called before the object is returned, so
		/// callers get an initialised object either way.
		/// </summary>
		public static ScriptedRule ManufactureInstance()
		{
			// Stays null if the subclass's ManufactureInstance returns something that is not a
			// ScriptedRule, and that case is caught by the null check below.
			ScriptedRule requestedInstance = null;

			// First determine whether an external client has given us an "alternative" class to instantiate, as opposed to this class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				//Load the Class from the Generator specified
				Type objType = SubClassAssembly.GetType(SubClassName);

				// Next we do a late bound constructor call on the desired class. Since we have no constructors
				// by definition until this point (the constructor isn't publicly exposed, merely marked as protected)
				// we have to invoke this method instead.
				requestedInstance = objType.InvokeMember( 
					"ManufactureInstance",  
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null 
					) as ScriptedRule;
			}
			// end: "if" this class is being subclassed.

			// Create the object from this class in the normal way
			else
			{
				// The constructor is protected, so only this method or a subclass can construct
				// directly.
				requestedInstance = new ScriptedRule();
			}

			// Covers both a subclass factory that returned null and one whose result failed the
			// "as ScriptedRule" cast.
			if (requestedInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRule");
			}

			// Then call the constructor inside the object since we have specifically not asked the system to do it. This way we
			// can ensure that objects inside this new object are properly constructed.

			requestedInstance.Reset();
			return requestedInstance;

		}

		#endregion

		#region Schema Information Overriden Properties

		/// <summary>
		/// If implemented this property returns the schema class name for use in Schema information structures for programmatic use of the object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{        
			get
			{
				// Must match AomStaticSchemaClassName and the "AM.ScriptedRule." prefix used in
				// the attribute lookups below.
				return "AM.ScriptedRule";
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

		#region Attributes, Enumerations, Relations, Collections (Child Objects)

		/// <summary>
        /// 'EntryFunction'
		/// </summary>
		public const string EntryFunctionSchemaName = "EntryFunction";
		[AomXmlAttribute]
		public string EntryFunction
		{
			// A value set explicitly wins over the schema default. If neither exists, the getter
			// throws instead of returning null.
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_attributes.TryGetValue(EntryFunctionSchemaName, out theRequestedValue))
				{
					return Convert.ToString(theRequestedValue);
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out theAttribute))
					{
						return (string) Convert.ToString(theAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// IsMatch is unanchored, so any value containing at least one ASCII letter or
				// digit passes, for example "Main()" or "a b". Empty or all-punctuation values are
				// rejected. A null value makes IsMatch throw before any state changes.
				Regex stringValueRegEx = new Regex(@"[A-Za-z0-9]+" , RegexOptions.None);
				if (! stringValueRegEx.IsMatch(value))
				{
					AomRegExpOutOfRangeException outOfRangeException = new AomRegExpOutOfRangeException(this, EntryFunctionSchemaName, @value);
					throw outOfRangeException;
				}
				// The previous value goes into the event args. When nothing was stored yet, the
				// schema default stands in for it and defaultValueUsed tells listeners so.
				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_attributes.TryGetValue(EntryFunctionSchemaName, out oldValue))
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out theAttribute))
					{
						oldValue = Convert.ToString(theAttribute.Default);
						defaultValueUsed = true;
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, EntryFunctionSchemaName, true, @value, oldValue, defaultValueUsed);
				// OnChanging runs before the store, so a handler that throws here leaves the
				// attribute unchanged and no transaction started.
				OnChanging(this, propertyEventArgs);

				// The new value is stored before the transaction begins. OnChanged handlers
				// therefore already see it, and an exception after this point depends on Undo or
				// Rollback to restore the old value.
				m_attributes[EntryFunctionSchemaName] = value;
				// With no TransactionManager the change is applied without transaction protection,
				// and a failing handler leaves the new value in place.
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					// The args were created for OnChanging and are reused here, so their Type is
					// switched to Modify before OnChanged.
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(EntryFunctionSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					// A business rule violation undoes only this change and keeps the surrounding
					// transaction. Any other exception rolls back the whole transaction.
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					// Rethrows to the caller after Undo or Rollback. "throw ex" resets the stack
					// trace to this line.
					throw ex;
				}
            }
		}

		/// <summary>
        /// 'Script'
		/// </summary>
		public const string ScriptSchemaName = "Script";
		[AomXmlAttribute]
		public string Script
		{
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_attributes.TryGetValue(ScriptSchemaName, out theRequestedValue))
				{
					return Convert.ToString(theRequestedValue);
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out theAttribute))
					{
						return (string) Convert.ToString(theAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			// Unlike EntryFunction there is no format check here, so any string, including empty
			// or null, is stored.
			set
			{

				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_attributes.TryGetValue(ScriptSchemaName, out oldValue))
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out theAttribute))
					{
						oldValue = Convert.ToString(theAttribute.Default);
						defaultValueUsed = true;
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, ScriptSchemaName, true, @value, oldValue, defaultValueUsed);
				OnChanging(this, propertyEventArgs);

				m_attributes[ScriptSchemaName] = value;
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(ScriptSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
            }
		}

		/// <summary>
        /// 'WaitForLogin'
		/// </summary>
		public const string WaitForLoginSchemaName = "WaitForLogin";
		[AomXmlAttribute]
		public bool WaitForLogin
		{
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_attributes.TryGetValue(WaitForLoginSchemaName, out theRequestedValue))
				{
					// Stored values pass through Convert, so a value loaded as a string such as
					// "True" still reads back as a bool.
					return Convert.ToBoolean(theRequestedValue);
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out theAttribute))
					{
						return (bool) Convert.ToBoolean(theAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{

				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_attributes.TryGetValue(WaitForLoginSchemaName, out oldValue))
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out theAttribute))
					{
						oldValue = Convert.ToBoolean(theAttribute.Default);
						defaultValueUsed = true;
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, WaitForLoginSchemaName, true, @value, oldValue, defaultValueUsed);
				OnChanging(this, propertyEventArgs);

				m_attributes[WaitForLoginSchemaName] = value;
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(WaitForLoginSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
            }
		}

		/// <summary>
        /// 'Timeout'
		/// </summary>
		public const string TimeoutSchemaName = "Timeout";
		[AomXmlAttribute]
		public int Timeout
		{
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_attributes.TryGetValue(TimeoutSchemaName, out theRequestedValue))
				{
					return Convert.ToInt32(theRequestedValue);
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out theAttribute))
					{
						return (int) Convert.ToInt32(theAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Only 0 through 30 inclusive is accepted. For example, 30 is stored and 31 throws
				// before OnChanging runs.
				if ( value < 0 || value > 30)
				{
					AomMinMaxValueOutOfRangeException outOfRangeException = new AomMinMaxValueOutOfRangeException(this, TimeoutSchemaName, @value);
					throw outOfRangeException;
				}
				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_attributes.TryGetValue(TimeoutSchemaName, out oldValue))
				{
					AomAttribute theAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out theAttribute))
					{
						oldValue = Convert.ToInt32(theAttribute.Default);
						defaultValueUsed = true;
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, TimeoutSchemaName, true, @value, oldValue, defaultValueUsed);
				OnChanging(this, propertyEventArgs);

				m_attributes[TimeoutSchemaName] = value;
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(TimeoutSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
            }
		}
		/// <summary>
        /// 'Context'
		/// </summary>
		public const string ContextSchemaName = "Context";
		[AomXmlEnum(Type="Integer")]
		public ExecutionContext Context
		{
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_enums.TryGetValue(ContextSchemaName, out theRequestedValue))
				{
					// Enums are stored as enum values and read back by parsing their ToString
					// form. Numeric strings such as "1" from the schema parse as well.
					return (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theRequestedValue.ToString());
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomEnum theAttribute = null;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out theAttribute))
					{
						return (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theAttribute.Value.ToString());
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// This check runs before OnChanging, so an undefined cast integer never reaches
				// listeners or the store.
				if (! ExecutionContextHelpers.IsValid(@value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ExecutionContextHelpers.AllowedValues);
				}
				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_enums.TryGetValue(ContextSchemaName, out oldValue))
				{
					AomEnum theAttribute = null;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out theAttribute))
					{
						defaultValueUsed = true;
						oldValue = (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theAttribute.Value.ToString());
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, ContextSchemaName, true, (object) @value, oldValue, defaultValueUsed);
				OnChanging(this, propertyEventArgs);

				// Stored in m_enums, not m_attributes; the getter and the old-value lookup use the
				// same map.
				m_enums[ContextSchemaName] = @value;
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(ContextSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
            }
		}
		/// <summary>
        /// 'ScriptType'
		/// </summary>
		public const string ScriptTypeSchemaName = "ScriptType";
		[AomXmlEnum(Type="Integer")]
		public ScriptingLanguage ScriptType
		{
			get
			{
				object theRequestedValue = null;
				// Does this attribute exist within the set as opposed to using the default value
				if (m_enums.TryGetValue(ScriptTypeSchemaName, out theRequestedValue))
				{
					return (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theRequestedValue.ToString());
				}
				// We don't have the attribute, see if we can return a default
				else
				{
					AomEnum theAttribute = null;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out theAttribute))
					{
						return (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theAttribute.Value.ToString());
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.ScriptType' is not defined in the static schema " +  "Brisafen" + "." + "AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Only 0 and 1 pass, as listed in ScriptingLanguageHelpers.AllowedValues.
				if (! ScriptingLanguageHelpers.IsValid(@value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ScriptingLanguageHelpers.AllowedValues);
				}
				object oldValue = null;
				bool defaultValueUsed = false;
				if (!m_enums.TryGetValue(ScriptTypeSchemaName, out oldValue))
				{
					AomEnum theAttribute = null;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out theAttribute))
					{
						defaultValueUsed = true;
						oldValue = (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theAttribute.Value.ToString());
					}
				}
				PropertyArgs propertyEventArgs = new PropertyArgs(this, ScriptTypeSchemaName, true, (object) @value, oldValue, defaultValueUsed);
				OnChanging(this, propertyEventArgs);

				m_enums[ScriptTypeSchemaName] = @value;
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyEventArgs);
					OnPropertyChanged(ScriptTypeSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}

				}
				catch(Exception ex) 
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business Rule Violations should be undone, with the object left in the transaction as it was before the change.
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						// Exceptions other than Business Rule Violations should cause a rollback of the entire transaction.
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw ex;
				}
            }
		}

		#endregion

		#region toString()

		public override string ToString()
		{
			
			// The text form is the object's XML serialisation from the base class.
			return Xml;			
		}
		
		#endregion

	} // end of class
} // End of namespace
