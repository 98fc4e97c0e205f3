using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;
namespace Seldavo.AM 
{
	/// <summary>
	/// <b>Note:</b> You cannot directly instantiate this class, you must use <see cref="ScriptedRule.ManufactureInstance" />
	/// to create it, ensuring the constructor and all properties are initialized correctly. This class
	/// implements the static schema class <c>AM.ScriptedRule</c>.
	/// </summary>
	/// <seealso cref="ScriptedRule.ManufactureInstance" />
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ScriptedRule")]
	public class ScriptedRule : Rule
	{

		/// <summary>
		/// If this <see cref="Assembly" /> value is not null and <see cref="ScriptedRule.SubClassName" /> names a type
		/// in it, then the instance that is created with <see cref="ScriptedRule.ManufactureInstance" /> will be of that type.
		/// </summary>
		/// <value>The default value is <c>null</c>.</value>
		/// <remarks>
		/// Your sub-classed type <i>must</i> derive from <see cref="ScriptedRule" />
		/// and implement a public method named <c>ManufactureInstance</c> that returns an instance that derived
		/// from <see cref="ScriptedRule" />.
		/// </remarks>		
		/// <seealso cref="ScriptedRule.ManufactureInstance" />
		/// <seealso cref="ScriptedRule.SubClassName" />
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// If <see cref="ScriptedRule.SubClassAssembly" /> is not null and contains a type with the same fully qualified name
		/// as this value, then the instance that is created with <see cref="ScriptedRule.ManufactureInstance" /> will be of
		/// this type.
		/// </summary>
		/// <value>
		/// The default value is <c>null</c>.
		/// </value>
		/// <remarks>
		/// Your sub-classed type <i>must</i> derive from <see cref="ScriptedRule" />
		/// and implement a public method named <c>ManufactureInstance</c> that returns an instance that derived
		/// from <see cref="ScriptedRule" />.
		/// </remarks>		
		/// <seealso cref="ScriptedRule.ManufactureInstance" />
		/// <seealso cref="ScriptedRule.SubClassAssembly" />
		public static string SubClassName = null;

		/// <summary>
		/// These keys index m_attributes and m_enums and are passed as the property name in change
		/// events; renaming one changes what the getters find in the stored values.
		/// </summary>
		public const string EntryFunctionSchemaName = "EntryFunction";
		public const string ScriptSchemaName = "Script";
		public const string WaitForLoginSchemaName = "WaitForLogin";
		public const string TimeoutSchemaName = "Timeout";
		public const string ContextSchemaName = "Context";
		public const string ScriptTypeSchemaName = "ScriptType";

		/// <summary>
		/// Represents the public <b>read-write</b> <see langword="string" /> attribute
		/// <c>EntryFunction</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.EntryFunction</c> attribute in the static schema is returned.
		/// </value>
		/// <exception cref="AomRegExpOutOfRangeException">
		/// This exception is thrown when the value does not match the regular expression.
		/// </exception>
		[AomXmlAttribute()]
		public String EntryFunction
		{
			get
			{
				object v;

				// A stored value wins over the schema default, so once set the value no longer
				// follows changes to the default.
				if(m_attributes.TryGetValue(EntryFunctionSchemaName, out v))
					return Convert.ToString(v);

				// Ask the schema for the default value...
				AomAttribute a;
				// The schema key is the class name plus the attribute name; it must match the
				// static schema entry exactly or the getter throws.
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out a))
					return Convert.ToString(a.Default);

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Evaluate regular expressions...
				Regex rgx = new Regex("[A-Za-z0-9]+", RegexOptions.None);
				
				// The pattern is not anchored, so IsMatch passes any value holding at least one
				// letter or digit: "Main" and "my func!" both pass, "" and "!!" fail. A null value
				// makes IsMatch throw before any change is made.
				if (!rgx.IsMatch(value))
				{
					AomRegExpOutOfRangeException ex = new AomRegExpOutOfRangeException(this, EntryFunctionSchemaName, value);
					throw ex;
				}

				// True only when nothing was stored yet and the schema default was used as the
				// previous value for the change event.
				bool newPropertyWasDefault = false;

				if (!m_attributes.TryGetValue(EntryFunctionSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out AomAttribute a))
					{
						previousValue = Convert.ToString(a.Default);
						newPropertyWasDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, EntryFunctionSchemaName, true, value, previousValue, newPropertyWasDefault);

				// OnChanging runs before the store, so a handler that throws leaves the stored
				// value and the transaction untouched.
				OnChanging(this, args);

				// The value is stored before the transaction begins, so a rollback or undo relies
				// on the transaction manager to restore it from the event arguments.
				m_attributes[EntryFunctionSchemaName] = value;

				// Read once so the same manager is used for begin, commit and undo or rollback
				// even if the property changes meanwhile.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					// Action.Modify is set only now, so OnChanging saw the arguments with their
					// initial type.
					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(EntryFunctionSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					// A business rule violation is undone while any other failure is rolled back;
					// either way the exception is rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					// "throw ex" resets the stack trace to this line; "throw;" would keep the
					// origin.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Represents the public <b>read-write</b> <see langword="string" /> attribute
		/// <c>Script</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.Script</c> attribute in the static schema is returned.
		/// </value>
		[AomXmlAttribute()]
		public String Script
		{
			get
			{
				object v;

				if(m_attributes.TryGetValue(ScriptSchemaName, out v))
					return Convert.ToString(v);

				// Ask the schema for the default value...
				AomAttribute a;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out a))
					return Convert.ToString(a.Default);

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Script has no pattern or range check, so any string, including an empty one or
				// null, is stored.
				bool newPropertyWasDefault = false;

				if (!m_attributes.TryGetValue(ScriptSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out AomAttribute a))
					{
						previousValue = Convert.ToString(a.Default);
						newPropertyWasDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ScriptSchemaName, true, value, previousValue, newPropertyWasDefault);

				OnChanging(this, args);

				m_attributes[ScriptSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ScriptSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					throw ex;
				}
			}
		}

		/// <summary>
		/// Represents the public <b>read-write</b> <see langword="boolean" /> attribute
		/// <c>WaitForLogin</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.WaitForLogin</c> attribute in the static schema is returned.
		/// </value>
		[AomXmlAttribute()]
		public Boolean WaitForLogin
		{
			get
			{
				object v;

				if(m_attributes.TryGetValue(WaitForLoginSchemaName, out v))
					return Convert.ToBoolean(v);

				// Ask the schema for the default value...
				AomAttribute a;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out a))
					return Convert.ToBoolean(a.Default);

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				bool newPropertyWasDefault = false;

				if (!m_attributes.TryGetValue(WaitForLoginSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out AomAttribute a))
					{
						// The previous value is converted to bool so the change event compares
						// values of the same type as the new one.
						previousValue = Convert.ToBoolean(a.Default);
						newPropertyWasDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, WaitForLoginSchemaName, true, value, previousValue, newPropertyWasDefault);

				OnChanging(this, args);

				m_attributes[WaitForLoginSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(WaitForLoginSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					throw ex;
				}
			}
		}

		/// <summary>
		/// Represents the public <b>read-write</b> <see langword="integer" /> attribute
		/// <c>Timeout</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.Timeout</c> attribute in the static schema is returned.
		/// </value>
		/// <exception cref="AomMinMaxValueOutOfRangeException">This exception is thrown
		/// when the value is smaller than 0 or bigger than 30.</exception>
		[AomXmlAttribute()]
		public Int32 Timeout
		{
			get
			{
				object v;

				if(m_attributes.TryGetValue(TimeoutSchemaName, out v))
					return Convert.ToInt32(v);

				// Ask the schema for the default value...
				AomAttribute a;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out a))
					return Convert.ToInt32(a.Default);

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Both ends are inclusive: 0 and 30 are accepted, -1 and 31 throw before anything
				// is stored or announced.
				if((value < 0) || (value > 30))
				{
					AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException(this, TimeoutSchemaName, value);
					throw ex;
				}

				bool newPropertyWasDefault = false;

				if (!m_attributes.TryGetValue(TimeoutSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out AomAttribute a))
					{
						previousValue = Convert.ToInt32(a.Default);
						newPropertyWasDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, TimeoutSchemaName, true, value, previousValue, newPropertyWasDefault);

				OnChanging(this, args);

				m_attributes[TimeoutSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(TimeoutSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					throw ex;
				}
			}
		}

		/// <summary>
		/// Represents the public <b>read-write enum</b> attribute
		/// <c>Context</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.Context</c> enum in the static schema is returned.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the value is not
		/// one of the allowed values.</exception>
		[AomXmlEnum(Type = "Integer")]
		public ExecutionContext Context
		{
			get
			{
				object v;

				// Values are kept in m_enums rather than m_attributes and parsed back through
				// their string form, so a stored name or number both resolve.
				if(m_enums.TryGetValue(ContextSchemaName, out v))
					return (ExecutionContext)Enum.Parse(typeof(ExecutionContext), v.ToString());

				// Ask the schema for the default value...
				AomEnum e;
				if(AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out e))
					return (ExecutionContext)Enum.Parse(typeof(ExecutionContext), e.Value.ToString());

				throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Casting any integer to the enum compiles, so this check is what keeps undefined
				// numbers out of the store.
				if(!ExecutionContextHelpers.IsValid(value))
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ExecutionContextHelpers.AllowedValues);

				bool newPropertyWasDefault = false;

				if (!m_enums.TryGetValue(ContextSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out AomEnum e))
					{
						// The default is parsed to the enum type so the change event carries an
						// enum for both old and new value.
						newPropertyWasDefault = true;
						previousValue = (ExecutionContext)Enum.Parse(typeof(ExecutionContext), e.Value.ToString());
					}
				}

				PropertyArgs args = new PropertyArgs(this, ContextSchemaName, true, value, previousValue, newPropertyWasDefault);

				OnChanging(this, args);

				m_enums[ContextSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ContextSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					throw ex;
				}
			}
		}

		/// <summary>
		/// Represents the public <b>read-write enum</b> attribute
		/// <c>ScriptType</c> that is defined in class <c>AM.ScriptedRule</c> in the <c>AM Management Object</c> schema.
		/// </summary>
		/// <value>
		/// If no value has been set, the default value of the
		/// <c>AM.ScriptedRule.ScriptType</c> enum in the static schema is returned.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the value is not
		/// one of the allowed values.</exception>
		/// <seealso cref="ScriptingLanguageHelpers" />
		[AomXmlEnum(Type = "Integer")]
		public ScriptingLanguage ScriptType
		{
			get
			{
				object v;

				if(m_enums.TryGetValue(ScriptTypeSchemaName, out v))
					return (ScriptingLanguage)Enum.Parse(typeof(ScriptingLanguage), v.ToString());

				// Ask the schema for the default value...
				AomEnum e;
				if(AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out e))
					return (ScriptingLanguage)Enum.Parse(typeof(ScriptingLanguage), e.Value.ToString());

				throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.ScriptType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Only 0 (VBScript) and 1 (PowerShell) pass; for example (ScriptingLanguage)2
				// throws here.
				if(!ScriptingLanguageHelpers.IsValid(value))
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ScriptingLanguageHelpers.AllowedValues);

				bool newPropertyWasDefault = false;

				if (!m_enums.TryGetValue(ScriptTypeSchemaName, out object previousValue))
				{
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out AomEnum e))
					{
						newPropertyWasDefault = true;
						previousValue = (ScriptingLanguage)Enum.Parse(typeof(ScriptingLanguage), e.Value.ToString());
					}
				}

				PropertyArgs args = new PropertyArgs(this, ScriptTypeSchemaName, true, value, previousValue, newPropertyWasDefault);

				OnChanging(this, args);

				m_enums[ScriptTypeSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type = Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ScriptTypeSchemaName);
					
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}

					throw ex;
				}
			}
		}

		/// <summary>
		/// Creates an instance of <c>AM.ScriptedRule</c>. If <see cref="ScriptedRule.SubClassAssembly" />
		/// is not <c>null</c> and the static property <see cref="ScriptedRule.SubClassName" /> is not empty,
		/// the static method <b>ManufactureInstance</b> of that type is invoked and its result is used.
		/// The instance is reset before it is returned.
		/// </summary>
		/// <returns>
		/// Returns an instance of <c>AM.ScriptedRule</c> that is derived from ScriptedRule.
		/// </returns>
		/// <seealso cref="ScriptedRule.SubClassName" />
		/// <seealso cref="ScriptedRule.SubClassAssembly" />
		public static ScriptedRule ManufactureInstance()
		{
			ScriptedRule aomObject = null;

			// A subclass is used only when both the assembly and a non-empty name are set;
			// otherwise the base class is built directly.
			if(SubClassAssembly != null && (SubClassName != null && SubClassName.Length > 0))
			{
				// Get the type that the user specified.
				Type type = SubClassAssembly.GetType (SubClassName);

				// Invoke the "ManufactureInstance" static method on the class the user specified.
				aomObject = (type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null)) as ScriptedRule;
			}
			else
				aomObject = new ScriptedRule();

			// Catches a subclass whose ManufactureInstance returns null or a type not derived from
			// ScriptedRule. A name not found in the assembly fails earlier, because GetType
			// returns null and InvokeMember is then called on null.
			if(aomObject == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRule");

			// Every instance, base or subclass, is reset here, so a subclass factory need not
			// reset its result.
			aomObject.Reset();

			return aomObject;
		}

		/// <summary>
		/// This static property contains the schema class name of the class for which this code file originates.
		/// This class implements the static schema class <c>AM.ScriptedRule</c>.
		/// </summary>
		public static String AomStaticSchemaClassName = "AM.ScriptedRule";

		/// <summary>
		/// This implements a virtual or abstract instance property defined by the base-class.
		/// The property, <c>AomSchemaClassName</c>, contains the schema class name of the class for which
		/// this code file originates. This class implements the static schema class <c>AM.ScriptedRule</c>.
		/// </summary>
		/// <seealso cref="AomObjectBase" />
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.ScriptedRule";
			}
		}

		/// <summary>
		/// This implements a virtual or abstract instance property defined by the base-class.
		/// The property, <c>AomSchemaDefinition</c>, returns <c>AMSchema.Definition</c>.
		/// This class implements the static schema class <c>AM.ScriptedRule</c>.
		/// </summary>
		/// <seealso cref="AomObjectBase" />
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Returns the XML serialization of this instance.
		/// </summary>
		/// <value>
		/// The value of <see cref="AomObjectBase.Xml" />. 
		/// </value>
		public override String ToString()
		{
			return base.Xml;
		}

		/// <summary>
		/// Protected so instances come from ManufactureInstance, which also resets them.
		/// </summary>
		protected ScriptedRule()
			: base()
		{
		}
	}
}
