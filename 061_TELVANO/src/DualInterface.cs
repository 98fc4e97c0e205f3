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

	/// <summary>Defines the DualInterface class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.DualInterface")]
	public class DualInterface : Interface {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.DualInterfaceERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.DualInterfaceERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.DualInterfaceERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.DualInterfaceERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.DualInterface";
		#endregion
		#region Construction
		/// <summary>Default constructor for DualInterface exists for serialization support only.</summary>
		protected DualInterface() {
		}

		/// <summary>Factory method for creating new instances of DualInterface or its subclasses.</summary>
		/// <returns>New Instance of DualInterface or its subclasses.</returns>
		public static DualInterface ManufactureInstance() {
			// The factory delegates to a configured subclass by reflection, otherwise it
			// constructs a DualInterface. Every instance is Reset.
			DualInterface instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// An unknown SubClassName fails inside GetType's null result. A result of the
				// wrong type becomes null through the as cast.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as DualInterface;
				if (instance == null) {
				}
			} else {
				instance = new DualInterface();
			}
			// This is reached only when delegation returned null or a non-DualInterface.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class DualInterface");
			}
			// Reset applies to all paths before the instance is handed out.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.DualInterface";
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
