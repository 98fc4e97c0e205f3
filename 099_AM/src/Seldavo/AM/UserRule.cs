using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.Reflection;
using System.ComponentModel;
using System.Linq;
using System.DirectoryServices.AccountManagement;


namespace Seldavo.AM
{
	#region UserRule

	[AomXmlClass(FullyQualifiedName = "AM.UserRule")]
	[Serializable]
	public class UserRule : Rule
	{

		#region Construction

		protected UserRule()
		{
		} // End constructor

		/// <summary>
		/// Creates a UserRule, or an instance of the subclass named by SubClassAssembly and
		/// SubClassName, and resets it before returning it.
		/// </summary>
		public static new UserRule ManufactureInstance()
		{
			UserRule result = null;

			// The subclass path is taken only when both the assembly and a non-empty class name
			// are set; otherwise the base type is built directly.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subClassAssemblyType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance returning a
				// UserRule; if it returns another type, the "as" cast yields null and the check
				// below throws.
				result = subClassAssemblyType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UserRule;
			}
			else
			{
				result = new UserRule();
			} // End if

			// Check creation success
			if (result == null)
			{
			    throw new AomApplicationException("ERROR: Failed to create an instance of class UserRule");
			} // End if
			// Reset runs on every instance, including one returned by a subclass factory, so
			// callers always receive an object in its initial state.
			result.Reset();
			return result;
		} // End ManufactureInstance()

		#endregion Construction


		#region Properties

		/// <summary>
		/// Represents the class in the Ax Management Object Model (AOM) schema structure from which this instance is constructed. 
		/// </summary>
		
		[CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
		get { return "AM.UserRule"; }
		} // End AomSchemaClassName

		/// <summary>
		/// Gets the <see cref="Definition">schema</see> in which this object is defined. 
		/// </summary>
		
		[CategoryAttribute("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
		get { return AMSchema.Definition; }
		} // End AomSchemaDefinition

		/// <summary>
		/// Gets or sets the display name of this rule. 
		/// </summary>
		/// <remarks><para>(<b>Title:</b> Displayname)</para>
		/// </remarks>
		
		[AomXmlAttribute]
		public string DisplayName
		{
			get
			{
				object result;
				// A value stored in the attribute map wins; the schema default is used only when
				// the attribute has never been set.
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out result))
				{
					return (string)Convert.ToString(result);
				} // End if

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out attribute))
				{
					return (string)Convert.ToString(attribute.Default);
				} // End if

				// Reached only when the static schema lacks this attribute, so a mismatch between
				// this class and AMSchema surfaces here rather than as a silent null.
				throw new ApplicationException("ERROR: The attribute 'AM.UserRule.DisplayName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// When no value is stored yet, the schema default is reported as the old value and
				// flagged as a default, so listeners can tell a first assignment from a real
				// change.
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out attribute))
					{
						oldValue = (string)Convert.ToString(attribute.Default);
						oldValueIsDefault = true;
					} // End if
				} // End if
				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, oldValueIsDefault);
				// OnChanging runs before the map is written, so a handler that throws there leaves
				// the stored value untouched.
				OnChanging(this, args);
				// The new value is stored before the transaction begins; the Undo or Rollback
				// below is the only path that removes it if a later step fails.
				m_attributes[DisplayNameSchemaName] = value;

				Manager transactionManager = this.TransactionManager;
				try {
					if (null != transactionManager)
					{
						transactionManager.BeginTransaction();
					} // End if
					// The same args object is reused for the Changed event, with its type switched
					// to Change, so both events carry the same old and new values.
					args.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, args);
					OnPropertyChanged(DisplayNameSchemaName);
					if (null != transactionManager)
					{
						transactionManager.Commit();
					} // End if
				} catch (Exception ex) {
					// A business-rule violation is undone, while any other failure rolls the
					// transaction back; both paths rethrow, so the caller always sees the
					// exception.
					if (ex is AomBusinessRuleViolationException)
					{
						if (null != transactionManager)
						{
							transactionManager.Undo();
						} // End if
					}
					else
					{
						if (null != transactionManager)
						{
							transactionManager.Rollback();
						} // End if
					} // End if
					// "throw ex" restarts the stack trace at this line.
					throw ex;
				}
			} // End set
		} // End Displayname

		/// <summary>
		/// Gets or sets the security identifier (SID) of the account this rule applies to. 
		/// </summary>
		/// <remarks><para>(<b>Title:</b> SID)</para>
		/// </remarks>
		
		[AomXmlAttribute]
		public string SID
		{
			get
			{
				object result;
				if (m_attributes.TryGetValue(SIDSchemaName, out result))
				{
					return (string)Convert.ToString(result);
				} // End if

				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out attribute))
				{
					return (string)Convert.ToString(attribute.Default);
				} // End if

				throw new ApplicationException("ERROR: The attribute 'AM.UserRule.SID' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// Mirrors the DisplayName setter: a missing stored value falls back to the schema
				// default and is marked as such.
				if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out attribute))
					{
						oldValue = (string)Convert.ToString(attribute.Default);
						oldValueIsDefault = true;
					} // End if
				} // End if
				PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				// Stored before the transaction begins, so a failure in Changed handlers depends
				// on Undo or Rollback to restore the previous SID.
				m_attributes[SIDSchemaName] = value;

				Manager transactionManager = this.TransactionManager;
				try {
					if (null != transactionManager)
					{
						transactionManager.BeginTransaction();
					} // End if
					args.Type = ValroTro.Aom.Events.Action.Change;
					OnChanged(this, args);
					OnPropertyChanged(SIDSchemaName);
					if (null != transactionManager)
					{
						transactionManager.Commit();
					} // End if
				} catch (Exception ex) {
					// Same split as DisplayName: business-rule violations are undone and other
					// exceptions rolled back, then rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (null != transactionManager)
						{
							transactionManager.Undo();
						} // End if
					}
					else
					{
						if (null != transactionManager)
						{
							transactionManager.Rollback();
						} // End if
					} // End if
					throw ex;
				}
			} // End set
		} // End SID

		#endregion Properties


		#region Constants

		/// <summary>
		/// The name of the DisplayName attribute/element in the static AOM schema. 
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";

		/// <summary>
		/// The name of the SID attribute/element in the static AOM schema. 
		/// </summary>
		public const string SIDSchemaName = "SID";

		#endregion Constants


		#region Methods

		/// <summary>
		/// Returns String that represents the current object. 
		/// </summary>
		public override string ToString()
		{
			// The string form is the object's XML serialization, so it can be long and costs a
			// serialization on each call.
			return this.Xml;
		} // End ToString

		#endregion Methods


		#region Statics

		#region Type Manufacturing

		/// <summary>
		/// You can specify a subclass of <see cref="UserRule"> UserRule</see> that should be 
		/// manufactured by <see cref="UserRule.ManufactureInstance">ManufactureInstance</see>
		/// methods - all throughout the object graph. You do this by setting this static variable to 
		/// an <see cref="Assembly">Assembly</see> and providing the namespace qualified
		/// name of the class you wish to be manufactured.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// You can specify a subclass of <see cref="UserRule"> UserRule</see> that should be 
		/// manufactured by <see cref="UserRule.ManufactureInstance">ManufactureInstance</see>
		/// methods - all throughout the object graph. You do this by setting <see cref="SubClassAssembly"> SubClassAssembly</see>
		/// to an <see cref="Assembly">Assembly</see> and providing the namespace qualified
		/// name of the class you wish to be manufactured as the value of this variable.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.UserRule";

		#endregion Type Manufacturing


		#endregion Statics
	} // End class UserRule


	#endregion UserRule



	/// <summary>
	/// Dictionary class representing AM.UserRuleDictionary in the Ax Management Object Model (AOM) schema structure. See the schema file at: AMSchema.cs
	/// </summary>
	
	[AomXmlClass(FullyQualifiedName = "AM.UserRuleDictionary")]
	[Serializable]
	public class UserRuleDictionary : AomMap<string, UserRule>
	{
		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="UserRuleDictionary">UserRuleDictionary</see>. 
		/// Recommended design constructor with subclass support.
		/// </summary>
		protected UserRuleDictionary() : base()
		{
			// Elements are keyed by their Name property; SetKeyProperty and GetKeyProperty below
			// read and write that same property.
			SetKey("Name");
		} // End constructor

		protected override void SetKeyProperty( AomObjectBase o, object value) 
		{
			 ((UserRule)o).Name = (string)value;
		}
		
		protected override object GetKeyProperty( AomObjectBase o) 
		{
			 return((UserRule)o).Name;
		}

		protected override AomObjectBase ManufactureElementInstance() 
		{
			return UserRule.ManufactureInstance();
		}

		/// <summary>
		/// Creates an instance of <see cref="UserRuleDictionary">UserRuleDictionary</see>, 
		/// by wrapping an <see cref="IDictionary"> IDictionary</see> instance with the correct generic types. 
		/// Internal constructor used by subclasses and conversion methods.
		/// </summary>
		/// <param name="theComparer">The value to wrap with this type, should retain the same types.</param>
		public UserRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name");
		} // End constructor

		#endregion Constructors


		#region Static

		/// <summary>
		/// You can specify a subclass of <see cref="UserRuleDictionary"> UserRuleDictionary</see> that should be 
		/// manufactured by <see cref="UserRuleDictionary.ManufactureInstance">ManufactureInstance</see>
		/// methods - all throughout the object graph. You do this by setting this static variable to 
		/// an <see cref="Assembly">Assembly</see> and providing the namespace qualified
		/// name of the class you wish to be manufactured.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// You can specify a subclass of <see cref="UserRuleDictionary"> UserRuleDictionary</see> that should be 
		/// manufactured by <see cref="UserRuleDictionary.ManufactureInstance">ManufactureInstance</see>
		/// methods - all throughout the object graph. You do this by setting <see cref="SubClassAssembly"> SubClassAssembly</see>
		/// to an <see cref="Assembly">Assembly</see> and providing the namespace qualified
		/// name of the class you wish to be manufactured as the value of this variable.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Creates an instance of <see cref="UserRuleDictionary">UserRuleDictionary</see>, or of the
		/// subclass named by <see cref="SubClassAssembly">SubClassAssembly</see> and
		/// <see cref="SubClassName">SubClassName</see>, with an array view attached.
		/// </summary>
		public static new UserRuleDictionary ManufactureInstance()
		{
			UserRuleDictionary result = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) {
				Type subClassAssemblyType = SubClassAssembly.GetType(SubClassName);
				// Unlike UserRule, the subclass factory is called with one boolean argument,
				// false, so a subclass must offer a ManufactureInstance(bool) overload.
				result = subClassAssemblyType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as UserRuleDictionary;
			} else {
				// The default dictionary compares names ignoring case under the invariant culture,
				// so "User Rule (1)" and "user rule (1)" are the same key.
				result = new UserRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			} // End if

			// Check creation success
			if (result == null) {
			    throw new AomApplicationException("ERROR: Failed to create an instance of class UserRuleDictionary");
			} // End if
			// Reset runs before the array view is attached, so the view is the last thing set on
			// the returned instance.
			result.Reset();

			var arrayView =  AomArray<UserRule>.ManufactureInstance( true );
			result.ArrayView = arrayView;

			return result;
		} // End ManufactureInstance()

		public static string AomStaticSchemaClassName = "AM.UserRuleDictionary";

		#endregion Static

		#region Properties

			
		/// <summary>
		/// Get the Ax Management Object Model (AOM) schema class for which
		///  this instance has been constructed. 
		/// </summary>
		[CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.UserRuleDictionary"; }
		} // End AomSchemaClassName

		/// <summary>
		/// Get the <see cref="Definition">schema</see> 
		/// in which this object is defined. 
		/// </summary>
		[CategoryAttribute("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		} // End AomSchemaDefinition
		#endregion Properties

		#region Internal Naming Service

		/// <summary>
		/// The "*" is replaced by the counter, so the first suggested name is "User Rule (1)".
		/// </summary>
		public static string NamingServicePattern = "User Rule (*)";

		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter() 
		{
			// Numbering restarts at 1.
			this.NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string suggestedKey = NamingServicePattern;
			suggestedKey = suggestedKey.Replace("*", this.NamingServiceCounter.ToString());
            // Skips names already in use; with "User Rule (1)" and "User Rule (2)" taken and the
            // counter at 1, the result is "User Rule (3)" and the counter ends at 4.
            while (this.m_collection.ContainsKey(suggestedKey))
			{
				suggestedKey = AomMapNamingServiceString.Next(suggestedKey, NamingServicePattern);
				NamingServiceCounter++;
			}

			// The counter advances even when the first suggestion was free, so the next call
			// starts at the following number.
			NamingServiceCounter++;
			return suggestedKey;
		}
		#endregion Internal Naming Service

		#region Methods

		public override string ToString() 
		{
			return this.Xml;
		}
		#endregion Methods

	} // End class UserRuleDictionary
} // End namespace Seldavo.AM
