namespace Seldavo.AM
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using ValroTro.Aom;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using AMSchema = Seldavo.AMSchema;
	
	[AomXmlClass(FullyQualifiedName = "AM.SignatureFileCollection")]
	[global::System.Serializable]
	public partial class SignatureFileCollection : ValroTro.Aom.Generic.AomMap<string, SignatureFile>
	{		
		/// <summary>
		/// Protected constructor, as no external caller is allowed to create an object without using the ManufactureInstance() method
		/// </summary>
		protected SignatureFileCollection() {
			// Signature files are keyed by their CommandLine property.
			base.SetKey("CommandLine");
		}
		
		/// <summary>
		/// Sets the value for the key property on the specified object
		/// </summary>
		protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value) {
			((SignatureFile)o).CommandLine = ((string)(value));
		}
		
		/// <summary>
		/// Returns the value for the key property on the specified object
		/// </summary>
		protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o) {
			return ((SignatureFile)o).CommandLine;
		}
		
		/// <summary>
		/// Returns a new instance of the object that can be used to store an element of this collection
		/// </summary>
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
			return SignatureFile.ManufactureInstance();
		}
		
		/// <summary>
		/// Constructor used to set the key equality comparer.
		/// </summary>
		public SignatureFileCollection(global::System.Collections.Generic.IEqualityComparer<string> theComparer) : 
				base(theComparer) {
			// This constructor also keys items by CommandLine, so the key does not depend on which
			// constructor ran.
			base.SetKey("CommandLine");
		}
		
		/// <summary>
		/// Static method to manufacture an instance of SignatureFileCollection, an error is thrown if no instance could be created.
		/// </summary>
		public static SignatureFileCollection ManufactureInstance() {
			SignatureFileCollection theControl = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				global::System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// A derived collection's ManufactureInstance is invoked with the single argument
				// false.
				theControl = subClassType.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as SignatureFileCollection;
			} else {
				// With no derived class, CommandLine keys compare case-insensitively in the
				// invariant culture.
				theControl = new SignatureFileCollection(global::System.StringComparer.InvariantCultureIgnoreCase);
			}
			if (theControl == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFileCollection");
			}
			theControl.Reset();
			// The array view is attached after Reset, so every instance made here leaves with a
			// fresh view.
			ValroTro.Aom.Generic.AomArray<SignatureFile> theArray = ValroTro.Aom.Generic.AomArray<SignatureFile>.ManufactureInstance(true);
			theControl.ArrayView = theArray;
			return theControl;
		}
		
		/// <summary>
		/// Gets the name of the class in the schema
		///
		/// <para>
		/// <para>The name of the class in the schema is: AM.SignatureFileCollection</para>
		/// </para>
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return "AM.SignatureFileCollection"; }
		}
		
		/// <summary>
		/// Gets the schema definition that this AOM class and instances of it belong to
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		/// <summary>
		/// Resets the naming service counter to 1
		/// </summary>
		protected override void ResetNamingServiceCounter() {
			// Keys are numbered from 1 again after a reset.
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// The counter used to generate the next item in the naming service
		/// </summary>
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// Gets the next key from the naming service
		/// </summary>
		protected override string NextKey() {
			string value = NamingServicePattern;
			// With the counter at 1 and the default pattern, the first candidate key is "New Item
			// (1)".
			value = value.Replace("*", NamingServiceCounter.ToString());
			// Taken keys are skipped by deriving the next candidate and advancing the counter, so
			// the result is always a key not yet in the map.
			while (m_collection.ContainsKey(value)){
				value = AomMapNamingServiceString.Next(value, NamingServicePattern);
				++NamingServiceCounter;
			}
			// The counter moves past the key just chosen, so the next call begins with a higher
			// number.
			++NamingServiceCounter;
			return value;
		}
		
		/// <summary>
		/// The naming service pattern used to generate the CommandLine value of each item being added to this collection
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
		/// The name of the class in this schema when the object is serialized/de-serialized
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";

		/// <summary>
		/// The assembly holding a class derived from SignatureFileCollection that ManufactureInstance() should create instead
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of a class derived from SignatureFileCollection that ManufactureInstance() should create instead
		/// </summary>
		public static string SubClassName;
		
		public override string ToString() {
			return Xml;
		}
	}
}
