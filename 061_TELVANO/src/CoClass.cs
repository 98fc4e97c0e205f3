using System;
using System.ComponentModel;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace TELVANO {

	/// <summary>Defines the CoClass class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.CoClass")]
	public class CoClass : ComBase {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.CoClassERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.CoClassERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.CoClassERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.CoClassERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.CoClass";
		#endregion
		#region Construction
		/// <summary>Default constructor for CoClass exists for serialization support only.</summary>
		protected CoClass() {
		}

		/// <summary>Factory method for creating new instances of CoClass or its subclasses.</summary>
		/// <returns>New Instance of CoClass or its subclasses.</returns>
		public static CoClass ManufactureInstance() {
			// The factory delegates to a configured subclass by reflection, otherwise it
			// constructs a CoClass. Every result passes through Reset.
			CoClass instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// An unknown SubClassName makes GetType return null, so the failure surfaces as a
				// NullReferenceException. A result of the wrong type becomes null through the as
				// cast.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as CoClass;
				if (instance == null) {
				}
			} else {
				instance = new CoClass();
			}
			// This is reached only when the subclass factory returned null or a type that is not a
			// CoClass.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class CoClass");
			}
			// Reset runs on all instances before they are returned.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.CoClass";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return SchemaDefinition.Definition;
			}
		}
		#endregion
		#region Methods

		#region Format Methods
		/// <summary>This is the primary method for serializing to Xml.  ToString is overridden on all Serializable classes to return the results
		/// of this method.  For the saved output of a call to this method to be directly compatible with LoadFromString() use the 
		/// XmlSerializationFormat.RestoreMode formatting enumeration.</summary>
		/// <returns>The serialized Xml.</returns>
		public override string ToString() {
			// Returns the XML form of this object.
			return Xml;
		}
		#endregion
		#endregion
	}
}
