using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Eltator.AM
{
	/// <summary>
	///		<para>AM Scripted Rule</para>
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ScriptedRule")]
	public class ScriptedRule : Rule
	{
		/// <summary>
		///		<para>Factory Pattern</para>
		///		<para>Summary : This value allows the creation of ScriptedRule  or descendants of ScriptedRule (if the value is 
		///		                 set before ManufactureInstance is called).</para>
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		///		<para>Factory Pattern</para>
		///		<para>Summary : This value allows the creation of ScriptedRule  or descendants of ScriptedRule (if the value is 
		///		                 set before ManufactureInstance is called).</para>
		/// </summary>
		public static string SubClassName;

		/* Schema Name Constants */
		public const string EntryFunctionSchemaName = "EntryFunction";
		public const string ScriptSchemaName = "Script";
		public const string WaitForLoginSchemaName = "WaitForLogin";
		public const string TimeoutSchemaName = "Timeout";
		public const string ContextSchemaName = "Context";

		/// <summary>
		///		<para>Because of the factory pattern in use, it is not legal to invoke new instance(). ManufactureInstance should be used to create objects of type ScriptedRule</para>
		/// </summary>
		protected ScriptedRule()
		{
		}

		/// <summary>
		///		<para>Manufactures an instance of type ScriptedRule or a decendant of ScriptedRule if the SubClassAssembly and SubClassName variables are set.</para>
		/// </summary>
		/// <returns>An instance of type ScriptedRule, unless the SubClassAssembly and SubClassName properties are set and the type represented by those values is successfully created, in which case an instance of that type is returned.</returns>
		/// <exception cref="AomApplicationException">Thrown if an instance of the object being manufactured cannot be created</exception>
		public static ScriptedRule ManufactureInstance()
		{
			ScriptedRule returnValue = null;

			// The subclass route needs both statics set and a non-empty name; otherwise the plain
			// type is built. A name that GetType cannot resolve leaves t null, and the
			// InvokeMember call then throws before the null check below is reached.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				// The named type must expose a static parameterless ManufactureInstance; a result
				// that is not a ScriptedRule becomes null through "as" and is reported by the
				// check below.
				returnValue = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ScriptedRule;
			}
			else
			{
				returnValue = new ScriptedRule();
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRule");
			}

			// Reset runs on every manufactured instance, including one a subclass factory
			// returned, so callers always receive an object in its reset state.
			returnValue.Reset();

			return returnValue;
		}
		
		/// <summary>
		///		<para>Schema Class Name</para>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.ScriptedRule"; } }

		/// <summary>
		///		<para>Schema Definition</para>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

		/// <summary>
		///		<para>Attribute: EntryFunction</para>
		/// </summary>
		[AomXmlAttribute()]
		public string EntryFunction
		{
			get
			{
				object value;
				// A value stored for this object wins; only when none is stored does the schema
				// default apply, so an unset attribute reads as the default without being written.
				if (m_attributes.TryGetValue(EntryFunctionSchemaName, out value)) { return Convert.ToString(value); }

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out attribute))
				{
					return Convert.ToString(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				/* Check value against the regular expression for validity */
				Regex regEx = new Regex("[A-Za-z0-9]+");
				if (!regEx.IsMatch(value))
				{
					AomRegExpOutOfRangeException exception = new AomRegExpOutOfRangeException(this, EntryFunctionSchemaName, value);
					throw exception;
				}

				/* Fires the OnChanging event */
				bool isDefault = false;
				object before;
				// When nothing is stored yet, the previous value reported to listeners is the
				// schema default and isDefault marks it as such, so handlers can tell a first
				// assignment from a change.
				if (!m_attributes.TryGetValue(EntryFunctionSchemaName, out before))
				{	// before is not set in the attributes dictionary - get the default from the schema
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out attribute))
					{
						before = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}

				PropertyArgs changing = new PropertyArgs(this, EntryFunctionSchemaName, true, value, before, isDefault);
				// OnChanging runs before the value is stored, so a handler that throws here leaves
				// the stored value unchanged and no transaction is begun.
				OnChanging(this, changing);

				/* Performs the requested action */
				m_attributes[EntryFunctionSchemaName] = value;

				/* Fires the OnChanged event */
				Manager tmanager = TransactionManager;
				// A business rule violation is undone while any other failure is rolled back; both
				// are rethrown. "throw e" restarts the stack trace at this line.
				try
				{
					if (tmanager != null) { tmanager.BeginTransaction(); }
					// The same arguments object passed to OnChanging is reused, now marked as an
					// update, so listeners see matching before and after values.
					changing.Type = Action.ActionUpdate;
					OnChanged(this, changing);
					OnPropertyChanged(EntryFunctionSchemaName);
					if (tmanager != null) { tmanager.Commit(); }
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (tmanager != null) { tmanager.Undo(); }
					}
					else
					{
						if (tmanager != null) { tmanager.Rollback(); }
					}
					throw e; // re-throw exception
				}
			}
		}

		/// <summary>
		///		<para>Attribute: Script</para>
		/// </summary>
		[AomXmlAttribute()]
		public string Script
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(ScriptSchemaName, out value)) { return Convert.ToString(value); }

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out attribute))
				{
					return Convert.ToString(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				/* Fires the OnChanging event */
				bool isDefault = false;
				object before;
				// Script has no format check: any string, including empty or null, is stored and
				// reported to listeners.
				if (!m_attributes.TryGetValue(ScriptSchemaName, out before))
				{	// before is not set in the attributes dictionary - get the default from the schema
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out attribute))
					{
						before = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}

				PropertyArgs changing = new PropertyArgs(this, ScriptSchemaName, true, value, before, isDefault);
				OnChanging(this, changing);

				/* Performs the requested action */
				m_attributes[ScriptSchemaName] = value;

				/* Fires the OnChanged event */
				Manager tmanager = TransactionManager;
				try
				{
					if (tmanager != null) { tmanager.BeginTransaction(); }
					changing.Type = Action.ActionUpdate;
					OnChanged(this, changing);
					OnPropertyChanged(ScriptSchemaName);
					if (tmanager != null) { tmanager.Commit(); }
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (tmanager != null) { tmanager.Undo(); }
					}
					else
					{
						if (tmanager != null) { tmanager.Rollback(); }
					}
					throw e; // re-throw exception
				}
			}
		}

		/// <summary>
		///		<para>Attribute: WaitForLogin</para>
		/// </summary>
		[AomXmlAttribute()]
		public bool WaitForLogin
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(WaitForLoginSchemaName, out value)) { return Convert.ToBoolean(value); }

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out attribute))
				{
					return Convert.ToBoolean(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				/* Fires the OnChanging event */
				bool isDefault = false;
				object before;
				// The previous value reported is a boxed bool, whether taken from storage or from
				// the schema default.
				if (!m_attributes.TryGetValue(WaitForLoginSchemaName, out before))
				{	// before is not set in the attributes dictionary - get the default from the schema
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out attribute))
					{
						before = Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}
				}

				PropertyArgs changing = new PropertyArgs(this, WaitForLoginSchemaName, true, value, before, isDefault);
				OnChanging(this, changing);

				/* Performs the requested action */
				m_attributes[WaitForLoginSchemaName] = value;

				/* Fires the OnChanged event */
				Manager tmanager = TransactionManager;
				try
				{
					if (tmanager != null) { tmanager.BeginTransaction(); }
					changing.Type = Action.ActionUpdate;
					OnChanged(this, changing);
					OnPropertyChanged(WaitForLoginSchemaName);
					if (tmanager != null) { tmanager.Commit(); }
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (tmanager != null) { tmanager.Undo(); }
					}
					else
					{
						if (tmanager != null) { tmanager.Rollback(); }
					}
					throw e; // re-throw exception
				}
			}
		}

		/// <summary>
		///		<para>Attribute: Timeout</para>
		/// </summary>
		[AomXmlAttribute()]
		public int Timeout
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeoutSchemaName, out value)) { return Convert.ToInt32(value); }

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out attribute))
				{
					return Convert.ToInt32(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				/* Checks the value for validity */
				if ((value<0) || (value>30))
				{
					AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, TimeoutSchemaName, value);
					throw exception;
				}

				/* Fires the OnChanging event */
				bool isDefault = false;
				object before;
				if (!m_attributes.TryGetValue(TimeoutSchemaName, out before))
				{	// before is not set in the attributes dictionary - get the default from the schema
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out attribute))
					{
						before = Convert.ToInt32(attribute.Default);
						isDefault = true;
					}
				}

				PropertyArgs changing = new PropertyArgs(this, TimeoutSchemaName, true, value, before, isDefault);
				OnChanging(this, changing);

				/* Performs the requested action */
				m_attributes[TimeoutSchemaName] = value;

				/* Fires the OnChanged event */
				Manager tmanager = TransactionManager;
				try
				{
					if (tmanager != null) { tmanager.BeginTransaction(); }
					changing.Type = Action.ActionUpdate;
					OnChanged(this, changing);
					OnPropertyChanged(TimeoutSchemaName);
					if (tmanager != null) { tmanager.Commit(); }
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (tmanager != null) { tmanager.Undo(); }
					}
					else
					{
						if (tmanager != null) { tmanager.Rollback(); }
					}
					throw e; // re-throw exception
				}
			}
		}
		/// <summary>
		///		<para>Attribute: Context</para>
		/// </summary>
		[AomXmlEnum(Type="Integer")]
		public ExecutionContext Context
		{
			get
			{
				object value;
				// Stored enum values are read back through their string form, so a stored name or
				// a stored number both parse; a number with no matching member still converts to
				// an undefined ExecutionContext.
				if (m_enums.TryGetValue(ContextSchemaName, out value)) {return (ExecutionContext)Enum.Parse(typeof(ExecutionContext), value.ToString());}

				AomEnum enumeration;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out enumeration))
				{
					return (ExecutionContext)Enum.Parse(typeof(ExecutionContext), enumeration.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				/* checks the value is from the valid list */
				if (!ExecutionContextHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ExecutionContextHelpers.AllowedValues);
				}

				/* Fires the OnChanging event */
				bool isDefault = false;
				object before;
				// Enum attributes live in m_enums, not m_attributes, so defaults come from the
				// schema Enums table and the read above never finds them among plain attributes.
				if (!m_enums.TryGetValue(ContextSchemaName, out before))
				{	// before is not set in the enums dictionary - get the default from the schema
					AomEnum enumeration;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out enumeration))
					{
						isDefault = true;
						before = (ExecutionContext)Enum.Parse(typeof(ExecutionContext), enumeration.Value.ToString());
					}
				}

				PropertyArgs changing = new PropertyArgs(this, ContextSchemaName, true, value, before, isDefault);
				OnChanging(this, changing);

				/* performs the requested action */
				m_enums[ContextSchemaName] = value;

				/* Fires the OnChanged event */
				Manager tmanager = TransactionManager;
				try
				{
					if (tmanager != null) { tmanager.BeginTransaction(); }
					changing.Type = Action.ActionUpdate;
					OnChanged(this, changing);
					OnPropertyChanged(ContextSchemaName);
					if (tmanager != null) { tmanager.Commit(); }
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (tmanager != null) { tmanager.Undo(); }
					}
					else
					{
						if (tmanager != null) { tmanager.Rollback(); }
					}
					throw e; // re-throw exception
				}
			}
		}

		/// <summary>
		///		<para>Returns an xml version of this object</para>
		///		<para>Returns : An xml version of this object</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.ScriptedRule";
	}

	/// <summary>
	///		<para>AM Scripted Rule Dictionary</para>
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ScriptedRuleDictionary")]
	public class ScriptedRuleDictionary : AomMap<string, ScriptedRule>
	{
		/// <summary>
		///		<para>Factory Pattern</para>
		///		<para>Summary : This value allows the creation of ScriptedRuleDictionary  or descendants of ScriptedRuleDictionary (if the value is 
		///		                 set before ManufactureInstance is called).</para>
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		///		<para>Factory Pattern</para>
		///		<para>Summary : This value allows the creation of ScriptedRuleDictionary  or descendants of ScriptedRuleDictionary (if the value is 
		///		                 set before ManufactureInstance is called).</para>
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The asterisk is replaced by the naming counter, so the first generated key is "Scripted
		/// Rule (1)".
		/// </summary>
		public static string NamingServicePattern = "Scripted Rule (*)";

		protected ulong NamingServiceCounter;

		/// <summary>
		///		<para>Because of the factory pattern in use, it is not legal to invoke new instance(). ManufactureInstance should be used to create objects of type ScriptedRuleDictionary</para>
		/// </summary>
		protected ScriptedRuleDictionary()
			:
			base()
		{
			// Elements are keyed by their Name property; SetKeyProperty and GetKeyProperty below
			// read and write that same property.
			SetKey("Name");	
		}
		
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((ScriptedRule)o).Name = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((ScriptedRule)o).Name;
		}


		protected override AomObjectBase ManufactureElementInstance() { return ScriptedRule.ManufactureInstance(); }


		/// <summary>
		///		<para>Constructor. Creates a dictionary whose keys are compared with the specified comparer.</para>
		/// </summary>
		/// <param name="theComparer">The comparer used for the keys</param>
		public ScriptedRuleDictionary(IEqualityComparer<string> theComparer)
			:
			base(theComparer)
		{
			SetKey("Name");	
		}
	
		/// <summary>
		///		<para>Manufactures an instance of type ScriptedRuleDictionary or a decendant of ScriptedRuleDictionary if the SubClassAssembly and SubClassName variables are set.</para>
		/// </summary>
		/// <returns>An instance of type ScriptedRuleDictionary, unless the SubClassAssembly and SubClassName properties are set and the type represented by those values is successfully created, in which case an instance of that type is returned.</returns>
		/// <exception cref="AomApplicationException">Thrown if an instance of the object being manufactured cannot be created</exception>
		public static new ScriptedRuleDictionary ManufactureInstance()
		{
			ScriptedRuleDictionary returnValue = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				// Unlike ScriptedRule, the subclass factory here is invoked with a single false
				// argument, so the named type must offer a static ManufactureInstance taking one
				// bool.
				returnValue = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as ScriptedRuleDictionary;
			}
			else
			{
				// Keys compare with invariant culture and ignore case, so "Scripted Rule (1)" and
				// "scripted rule (1)" count as the same rule name.
				returnValue = new ScriptedRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRuleDictionary");
			}

			returnValue.Reset();

			// The array view is attached after Reset, so every manufactured dictionary, including
			// a subclass result, gets a fresh one.
			AomArray<ScriptedRule> localArrayView = AomArray<ScriptedRule>.ManufactureInstance( true );
			returnValue.ArrayView = localArrayView;

			return returnValue;
		}

		public static string AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";

		/// <summary>
		///		<para>Schema Class Name</para>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.ScriptedRuleDictionary"; } }

		/// <summary>
		///		<para>Schema Definition</para>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

		protected override void ResetNamingServiceCounter()
		{
			// Naming restarts at 1, matching the first generated name "Scripted Rule (1)".
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			/* create the key */
			string key = ScriptedRuleDictionary.NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());
			// On a clash the key is advanced by AomMapNamingServiceString.Next and the counter
			// moves with it; for example with "Scripted Rule (1)" taken and the counter at 1, the
			// loop tries the next name and the counter leaves the call at 3.
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, ScriptedRuleDictionary.NamingServicePattern);
				NamingServiceCounter++;
			}

			/* increment the naming service counter */
			NamingServiceCounter++;
			
			/* return the next key */
			return key;
		}



		/// <summary>
		///		<para>Returns an xml version of this collection</para>
		///		<para>Returns : An xml version of this collection</para>
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
