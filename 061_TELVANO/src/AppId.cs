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

	/// <summary>Defines the AppId class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.AppId")]
	public class AppId : ComBase {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.AppIdERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.AppIdERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.AppIdERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.AppIdERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.AppId";
		#endregion
		#region Construction
		/// <summary>Default constructor for AppId exists for serialization support only.</summary>
		protected AppId() {
		}

		/// <summary>Factory method for creating new instances of AppId or its subclasses.</summary>
		/// <returns>New Instance of AppId or its subclasses.</returns>
		public static AppId ManufactureInstance() {
			// Same factory pattern as ComBase: a configured subclass is created by reflection,
			// otherwise an AppId is constructed directly. Both paths go through Reset.
			AppId instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// An unknown SubClassName makes GetType return null, which fails on InvokeMember
				// before the null check. A result that is not an AppId becomes null and triggers
				// the exception below.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AppId;
				if (instance == null) {
				}
			} else {
				instance = new AppId();
			}
			// This is reached only when delegation produced null or a non-AppId.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class AppId");
			}
			// Reset is applied to every created instance, whichever path made it.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.AppId";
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
			// Returns the XML form, so this is not a cheap call.
			return Xml;
		}
		#endregion
		#endregion
	}
}
