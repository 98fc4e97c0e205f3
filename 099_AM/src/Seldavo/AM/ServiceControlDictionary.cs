namespace Seldavo.AM
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using ValroTro.Aom;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using AMSchema = Seldavo.AMSchema;
	
	[AomXmlClass(FullyQualifiedName = "AM.ServiceControlDictionary")]
	[global::System.Serializable]
	public partial class ServiceControlDictionary : ValroTro.Aom.Generic.AomMap<string, ServiceControl>
	{		
		/// <summary>
		/// Protected constructor, as no external caller is allowed to create an object without using the ManufactureInstance() method
		/// </summary>
		protected ServiceControlDictionary() {
			// Items are keyed by their Path property, which SetKeyProperty and GetKeyProperty read
			// and write.
			base.SetKey("Path");
		}
		
		/// <summary>
		/// Sets the value for the key property on the specified object
		/// </summary>
		protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value) {
			((ServiceControl)o).Path = ((string)(value));
		}
		
		/// <summary>
		/// Returns the value for the key property on the specified object
		/// </summary>
		protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o) {
			return ((ServiceControl)o).Path;
		}
		
		/// <summary>
		/// Returns a new instance of the object that can be used to store an element of this collection
		/// </summary>
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
			return ServiceControl.ManufactureInstance();
		}
		
		/// <summary>
		/// Constructor used to set the key equality comparer.
		/// </summary>
		public ServiceControlDictionary(global::System.Collections.Generic.IEqualityComparer<string> theComparer) : 
				base(theComparer) {
			// This constructor sets the key property just as the protected one does, so every
			// instance is keyed by Path whichever constructor built it.
			base.SetKey("Path");
		}
		
		/// <summary>
		/// Static method to manufacture an instance of ServiceControlDictionary, an error is thrown if no instance could be created.
		/// </summary>
		public static ServiceControlDictionary ManufactureInstance() {
			ServiceControlDictionary theControl = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				global::System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// A derived class's ManufactureInstance is invoked with a single argument, false,
				// so it must accept one parameter, unlike the parameterless element factory.
				theControl = subClassType.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as ServiceControlDictionary;
			} else {
				// With no derived class, keys compare with InvariantCultureIgnoreCase, so "New
				// Item (1)" and "new item (1)" count as duplicates.
				theControl = new ServiceControlDictionary(global::System.StringComparer.InvariantCultureIgnoreCase);
			}
			if (theControl == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class ServiceControlDictionary");
			}
			theControl.Reset();
			// Reset runs before the array view is attached, so a fresh view is set on every
			// instance made here.
			ValroTro.Aom.Generic.AomArray<ServiceControl> theArray = ValroTro.Aom.Generic.AomArray<ServiceControl>.ManufactureInstance(true);
			theControl.ArrayView = theArray;
			return theControl;
		}
		
		/// <summary>
		/// Gets the name of the class in the schema
		///
		/// <para>
		/// <para>The name of the class in the schema is: AM.ServiceControlDictionary</para>
		/// </para>
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return "AM.ServiceControlDictionary"; }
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
			// The counter restarts at 1, so the first generated key on an empty map is "New Item
			// (1)".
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
			// Every "*" in the pattern is replaced by the counter; with the counter at 3 the
			// candidate is "New Item (3)".
			value = value.Replace("*", NamingServiceCounter.ToString());
			// While the candidate already exists, AomMapNamingServiceString.Next derives another
			// one and the counter advances with each try, so the key returned is always unused.
			while (m_collection.ContainsKey(value)){
				value = AomMapNamingServiceString.Next(value, NamingServicePattern);
				++NamingServiceCounter;
			}
			// The counter is advanced again after a key is chosen, so the next call starts from a
			// fresh number instead of reusing the one just returned.
			++NamingServiceCounter;
			return value;
		}
		
		/// <summary>
		/// The naming service pattern used to generate the Path value of each item being added to this collection
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
		/// The name of the class in this schema when the object is serialized/de-serialized
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ServiceControlDictionary";

		/// <summary>
		/// The assembly holding a class derived from ServiceControlDictionary that ManufactureInstance() should create instead
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of a class derived from ServiceControlDictionary that ManufactureInstance() should create instead
		/// </summary>
		public static string SubClassName;
		
		public override string ToString() {
			return Xml;
		}
	}
}
