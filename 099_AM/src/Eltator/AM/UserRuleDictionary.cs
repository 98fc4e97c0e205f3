/*
 * Defines a string-keyed map of UserRule objects in which each element's DisplayName is its key,
 * read and written through the key property overrides. ManufactureInstance builds the map with a
 * case-insensitive invariant comparer, resets it and attaches a fresh AomArray as its ArrayView.
 * NextKey proposes unused names from NamingServicePattern using a counter that
 * ResetNamingServiceCounter sets to 1.
 */
namespace Eltator.AM {
	using System;
	using System.Collections.Generic;
	using System.Collections;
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
	[AomXmlClass(FullyQualifiedName="AM.UserRuleDictionary")]
	public class UserRuleDictionary : ValroTro.Aom.Generic.AomMap<string, UserRule> {
		public static new string AomStaticSchemaClassName = "AM.UserRuleDictionary";

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// The asterisk is replaced by the counter, so a counter of 1 yields User Rule (1).
		/// </summary>
		public static string NamingServicePattern = "User Rule (*)";

		protected ulong NamingServiceCounter;
		

		/// <summary>
		/// This constructor uses the base default comparer; ManufactureInstance uses the comparer
		/// overload instead.
		/// </summary>
		protected UserRuleDictionary() : base() { 
			this.SetKey("DisplayName");
		}

		protected override void SetKeyProperty(global::ValroTro.Aom.AomObjectBase o, object value) {
			((global::Eltator.AM.UserRule)o).DisplayName = (string)value;
		}
		protected override object GetKeyProperty(global::ValroTro.Aom.AomObjectBase o) {
			return ((global::Eltator.AM.UserRule)o).DisplayName;
		}
		protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
			return global::Eltator.AM.UserRule.ManufactureInstance();
		}
		
		public UserRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer) {
			this.SetKey("DisplayName");
		}
		
		public static global::Eltator.AM.UserRuleDictionary ManufactureInstance() {
			AM.UserRuleDictionary o = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subclasstype = SubClassAssembly.GetType(SubClassName);
				// Unlike the element factory, the subclass factory here is invoked with one
				// argument, false.
				o = subclasstype.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as AM.UserRuleDictionary;
			}
			else
			{
				// With this comparer, User Rule (1) and user rule (1) count as the same key.
				o = new AM.UserRuleDictionary(global::System.StringComparer.InvariantCultureIgnoreCase);
			}
			if (o == null) {
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserRuleDictionary");
			}
		    o.Reset();

			// The ArrayView is attached after Reset, so the reset cannot clear or replace it.
			ValroTro.Aom.Generic.AomArray<global::Eltator.AM.UserRule> array = ValroTro.Aom.Generic.AomArray<global::Eltator.AM.UserRule>.ManufactureInstance(true);
			o.ArrayView = array;
			return o;
		}
		#region Aom Schema Definition
		[CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.UserRuleDictionary";
			}
		}

		[CategoryAttribute("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return global::Eltator.AMSchema.Definition;
			}
		}
		#endregion

		
		protected override void ResetNamingServiceCounter() {
			NamingServiceCounter = 1;
		}
		
		protected override string NextKey(){
			var candidate = NamingServicePattern;
			candidate = candidate.Replace("*",NamingServiceCounter.ToString());
			// Each collision asks AomMapNamingServiceString.Next for another candidate and
			// advances the counter; the final increment means the next call starts past the
			// returned number. For example, with the counter at 1 and User Rule (1) unused, the
			// result is User Rule (1) and the counter ends at 2.
			while (m_collection.ContainsKey(candidate))
			{			
				candidate = global::ValroTro.Aom.AomMapNamingServiceString.Next(candidate, NamingServicePattern);
				NamingServiceCounter++;
			}
			
			NamingServiceCounter++;
			return candidate;
		} 

		
		public override String ToString() {
			return this.Xml;
		}

	}
}
