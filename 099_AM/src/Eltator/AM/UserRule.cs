/*
 * Defines a rule object derived from Rule with two string attributes, DisplayName and SID, stored
 * in the inherited m_attributes map under their schema name constants. A getter returns the stored
 * value or, when nothing is stored, the default declared for that attribute in the static AMSchema
 * definition, and throws if the schema lacks it. A setter raises Changing with the previous or
 * default value, stores the new string, then raises Changed and PropertyChanged inside a
 * transaction when a TransactionManager exists. Instances come from ManufactureInstance, which can
 * build a configured subclass and calls Reset before returning.
 */
namespace Eltator.AM {
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Data;
	using System.Data.SqlClient;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.DirectoryServices.AccountManagement;
	using System.DirectoryServices;
	using System.Security.Claims;
	using System.Reflection;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	using System.Net.Http;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.UserRule")]
	public class UserRule : global::Eltator.AM.Rule {
		public static new string AomStaticSchemaClassName = "AM.UserRule";

		/// <summary>
		/// Static subclass redirection for ManufactureInstance, shared by every caller; both fields
		/// must be set, with a non-empty name, to take effect.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		#region Schema Names
		/// <summary>
		/// These are the m_attributes keys; DisplayName is also the value UserRuleDictionary uses
		/// as each element's key.
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";
		public const string SIDSchemaName = "SID";
		#endregion



		protected UserRule() {
		}
		
		public static global::Eltator.AM.UserRule ManufactureInstance() {
			AM.UserRule o = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subclasstype = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called with no arguments and its result is kept only if
				// it is a UserRule; otherwise o is null and the exception below is thrown.
				o = subclasstype.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AM.UserRule;
			}
			else
			{
				o = new AM.UserRule();
			}
			if (o == null) {
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserRule");
			}
		    o.Reset();
			return o;
		}
		#region Aom Schema Definition
		[CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.UserRule";
			}
		}

		[CategoryAttribute("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return global::Eltator.AMSchema.Definition;
			}
		}
		#endregion


		#region Schema Attributes

// Attribute DisplayName
		/// <value>
		/// DisplayName Events:
		/// Before Creation (Empty)
		/// After Creation (AttributeArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// Other Tags Cannot Change: True
		/// </value>

		[AomXmlAttribute()]
		public string DisplayName	{
			get {
				object o;
				// A stored null comes back as an empty string, since Convert.ToString of a null
				// object returns String.Empty.
				if(m_attributes.TryGetValue(DisplayNameSchemaName, out o))
				{
					return Convert.ToString(o);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeInSchema;
				// The schema default is looked up by the fully qualified key
				// AM.UserRule.DisplayName, not by the short schema name.
				if(global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out attributeInSchema))
				{
					return Convert.ToString(attributeInSchema.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.UserRule.DisplayName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				object oldValue;
				bool isNull = false;
				// When nothing is stored yet, the schema default is reported as the old value with
				// isNull set; if the schema also lacks the attribute, oldValue stays null and
				// isNull stays false.
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue)) // is not initialised so schema default is valid
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute attributeInSchema;
					if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out attributeInSchema))
					{
						oldValue = Convert.ToString(attributeInSchema.Default);
						isNull = true;
					}
				}
				var args=new global::ValroTro.Aom.Events.PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, isNull);
				// Changing fires before the store, so a handler that throws leaves the old value
				// in place.
				OnChanging(this, args);
				// Null is stored as an entry rather than removed, so after setting null the getter
				// returns an empty string instead of the schema default.
				m_attributes[DisplayNameSchemaName]=value;
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(DisplayNameSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		// Business rule violations from Changed handlers lead to Undo, other
		    		// exceptions to Rollback, and the exception is rethrown either way.
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
		    }
		}

// Attribute SID
		/// <value>
		/// SID Events:
		/// Before Creation (Empty)
		/// After Creation (AttributeArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// Other Tags Cannot Change: True
		/// </value>

		[AomXmlAttribute()]
		public string SID	{
			get {
				object o;
				// SID uses the same lookup order as DisplayName: stored value, then the schema
				// default under AM.UserRule.SID, then an ApplicationException.
				if(m_attributes.TryGetValue(SIDSchemaName, out o))
				{
					return Convert.ToString(o);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute attributeInSchema;
				if(global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out attributeInSchema))
				{
					return Convert.ToString(attributeInSchema.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.UserRule.SID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				object oldValue;
				bool isNull = false;
				if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue)) // is not initialised so schema default is valid
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute attributeInSchema;
					if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out attributeInSchema))
					{
						oldValue = Convert.ToString(attributeInSchema.Default);
						isNull = true;
					}
				}
				var args=new global::ValroTro.Aom.Events.PropertyArgs(this, SIDSchemaName, true, value, oldValue, isNull);
				OnChanging(this, args);
				// Only DisplayName serves as the dictionary key, so changing SID leaves the
				// element's key in UserRuleDictionary unchanged.
				m_attributes[SIDSchemaName]=value;
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(SIDSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
		    }
		}
		#endregion
		
		
		
		/// <summary>
		/// Returns the inherited Xml serialization of the rule.
		/// </summary>
		public override String ToString() {
			return this.Xml;
		}

	}
}
