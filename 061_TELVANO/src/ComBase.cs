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

	/// <summary>Defines the ComBase class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.ComBase")]
	public class ComBase : ValroTro.Aom.Generic.AomObject {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.ComBaseERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.ComBaseERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.ComBaseERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.ComBaseERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		#region GUID
		public const string GuidSchemaName = "Guid";
		#endregion

		#region Helpstring
		public const string HelpstringSchemaName = "Helpstring";
		#endregion

		public static string AomStaticSchemaClassName = "TELVANO.ComBase";
		#endregion
		#region Construction
		/// <summary>Default constructor for ComBase exists for serialization support only.</summary>
		protected ComBase() {
		}

		/// <summary>Factory method for creating new instances of ComBase or its subclasses.</summary>
		/// <returns>New Instance of ComBase or its subclasses.</returns>
		public static ComBase ManufactureInstance() {
			// The factory used by the lazy getters and by hosts. When both SubClassAssembly and a
			// non-empty SubClassName are set, creation is delegated to that type's static
			// ManufactureInstance.
			ComBase instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType returns null for an unknown name, so a misspelled SubClassName fails
				// here with a NullReferenceException rather than with the exception below. A
				// result that is not a ComBase becomes null through the as cast.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ComBase;
				if (instance == null) {
				}
			} else {
				instance = new ComBase();
			}
			// This is reached only when the subclass factory returned null or an unrelated type.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class ComBase");
			}
			// Reset runs on every instance, including subclass ones, before the instance is handed
			// out.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.ComBase";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return SchemaDefinition.Definition;
			}
		}
		#endregion
		#region Attributes

		#region Utility Properties
		[AomXmlAttribute()] 
		public string Guid {
			get {
			object value;
			if (m_attributes.TryGetValue(GuidSchemaName, out value)) {
				return (string)value;
			} else {
				AomAttribute attrib;
				string guidString = null;
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.ComBase.Guid", out attrib)) {
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(attrib.Default, out guidString);
					m_attributes[GuidSchemaName] = guidString;
					return guidString;
				} else {
					// This throws only if the static schema lacks this attribute name, which must
					// match the AomXmlClass name plus the property name.
					throw new System.ApplicationException("ERROR: The attribute 'TELVANO.ComBase.Guid' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			}
			set {
				string guidString = null;
				// The incoming value is normalized the same way as the default, so the stored text
				// and the change arguments carry the normalized form.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out guidString);
				object oldValue = null;
				bool isOldValueEmpty = false;
				// The key "Guid" must stay equal to GuidSchemaName, because the getter reads with
				// the constant and the setter writes with the literal.
				if (!m_attributes.TryGetValue("Guid", out oldValue)) {
					AomAttribute attrib;
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.ComBase.Guid", out attrib)) {
						oldValue = attrib.Default;
						// isOldValueEmpty marks that the old value is the schema default and not a
						// stored one.
						isOldValueEmpty = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "Guid", true, guidString, oldValue, isOldValueEmpty);
				// OnChanging fires before the value is stored, so handlers still see the old value
				// through the property.
				OnChanging(this, args);
				// The value is stored before the transaction begins. A failure in OnChanged is
				// then undone or rolled back by the transaction manager, not by this setter.
				m_attributes["Guid"] = guidString;
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("Guid");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A business rule violation is undone, while any other failure is rolled back.
					// In both cases the exception propagates to the caller.
					if (e is AomBusinessRuleViolationException) {
						if (transactionManager != null) {
							transactionManager.Undo();
						}
					} else if (transactionManager != null) {
						transactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlAttribute()] 
		public string Helpstring {
			get {
			// With no stored value, the schema default is returned without being cached, so a
			// schema default can change between reads.
			object value;
			if (m_attributes.TryGetValue(HelpstringSchemaName, out value)) {
				return Convert.ToString(value);
			} else {
				AomAttribute attrib;
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.ComBase.Helpstring", out attrib)) {
					return Convert.ToString(attrib.Default);
				} else {
					throw new System.ApplicationException("ERROR: The attribute 'TELVANO.ComBase.Helpstring' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			}
			set {
				object oldValue = null;
				bool isOldValueEmpty = false;
				// Here too the literal key must match HelpstringSchemaName.
				if (!m_attributes.TryGetValue("Helpstring", out oldValue)){
					AomAttribute attrib;
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.ComBase.Helpstring", out attrib)) {
						oldValue = Convert.ToString(attrib.Default);
						isOldValueEmpty = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "Helpstring", true, value, oldValue, isOldValueEmpty);
				OnChanging(this, args);
				// A null value is stored as-is. The getter's Convert.ToString then returns an
				// empty string for it.
				m_attributes["Helpstring"] = value;
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("Helpstring");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A rule violation is undone, and other errors are rolled back before the
					// exception is rethrown.
					if (e is AomBusinessRuleViolationException) {
						if (transactionManager != null) {
							transactionManager.Undo();
						}
					} else if (transactionManager != null) {
						transactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		#endregion
		#endregion
		#region Methods

		#region Format Methods
		/// <summary>This is the primary method for serializing to Xml.  ToString is overridden on all Serializable classes to return the results
		/// of this method.  For the saved output of a call to this method to be directly compatible with LoadFromString() use the 
		/// XmlSerializationFormat.RestoreMode formatting enumeration.</summary>
		/// <returns>The serialized Xml.</returns>
		public override string ToString() {
			// ToString returns the XML serialization, so debugging output or string concatenation
			// serializes the whole object graph.
			return Xml;
		}
		#endregion
		#endregion
	}
}
