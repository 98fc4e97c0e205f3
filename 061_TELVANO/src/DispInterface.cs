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

	/// <summary>Defines the DispInterface class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.DispInterface")]
	public class DispInterface : Interface {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.DispInterfaceERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.DispInterfaceERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.DispInterfaceERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.DispInterfaceERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.DispInterface";
		#endregion
		#region Construction
		/// <summary>Default constructor for DispInterface exists for serialization support only.</summary>
		protected DispInterface() {
		}

		/// <summary>Factory method for creating new instances of DispInterface or its subclasses.</summary>
		/// <returns>New Instance of DispInterface or its subclasses.</returns>
		public static DispInterface ManufactureInstance() {
			// The factory delegates to a configured subclass by reflection, otherwise it
			// constructs a DispInterface. Both paths are followed by Reset.
			DispInterface instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType returns null for an unknown name and InvokeMember then throws. A result
				// that is not a DispInterface becomes null.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as DispInterface;
				if (instance == null) {
				}
			} else {
				instance = new DispInterface();
			}
			// This is reached only when subclass delegation yielded null or an incompatible type.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class DispInterface");
			}
			// Reset runs on every created instance before it is returned.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.DispInterface";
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
			// Returns the XML serialization, so calling it serializes this object and its
			// children.
			return Xml;
		}
		#endregion
		#endregion
	}
}
