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
using System.Collections.Generic;

namespace TELVANO {

	/// <summary>Defines the Configuration class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.Configuration")]
	public class Configuration : ValroTro.Aom.Generic.AomObject {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.ConfigurationERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.ConfigurationERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.ConfigurationERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.ConfigurationERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		#region ProjectName
		public const string ProjectNameSchemaName = "ProjectName";
		#endregion

		#region Products
		public const string ProductsSchemaName = "Products";
		#endregion

		public static string AomStaticSchemaClassName = "TELVANO.Configuration";
		#endregion
		#region Construction
		/// <summary>Default constructor for Configuration exists for serialization support only.</summary>
		protected Configuration() {
		}

		/// <summary>Factory method for creating new instances of Configuration or its subclasses.</summary>
		/// <returns>New Instance of Configuration or its subclasses.</returns>
		public static Configuration ManufactureInstance() {
			// The factory for the root object. Application builds its Configuration through its
			// manager, and this method substitutes a configured subclass when both static fields
			// are set.
			Configuration instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// An unknown SubClassName leads to a NullReferenceException from GetType's null
				// result. A result that is not a Configuration becomes null here.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Configuration;
				if (instance == null) {
				}
			} else {
				instance = new Configuration();
			}
			// This is reached only when delegation produced null or the wrong type.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class Configuration");
			}
			// Reset runs on every instance before it is returned.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.Configuration";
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
		public string ProjectName {
			get {
			object value;
			if (m_attributes.TryGetValue(ProjectNameSchemaName, out value)) {
				return Convert.ToString(value);
			} else {
				AomAttribute attrib;
				// The lookup key must be the AomXmlClass name plus the property name, or the
				// getter throws.
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.Configuration.ProjectName", out attrib)) {
					return Convert.ToString(attrib.Default);
				} else {
					throw new System.ApplicationException("ERROR: The attribute 'TELVANO.Configuration.ProjectName' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			}
			set {
				object oldValue = null;
				bool isOldValueEmpty = false;
				// The literal key "ProjectName" must stay equal to ProjectNameSchemaName, which
				// the getter uses.
				if (!m_attributes.TryGetValue("ProjectName", out oldValue)){
					AomAttribute attrib;
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue("TELVANO.Configuration.ProjectName", out attrib)) {
						oldValue = Convert.ToString(attrib.Default);
						// isOldValueEmpty tells handlers that the old value is the schema default
						// and not a stored one.
						isOldValueEmpty = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "ProjectName", true, value, oldValue, isOldValueEmpty);
				// OnChanging fires before the new value is stored.
				OnChanging(this, args);
				// A null value is stored and later reads back as an empty string through
				// Convert.ToString.
				m_attributes["ProjectName"] = value;
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("ProjectName");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A rule violation is undone and other failures are rolled back. The stored
					// value is not restored here directly.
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
		#region Objects

		#region Utility Properties
		[AomXmlObject()] [Browsable(false)]
		public ProductDictionary Products {
			// The first read manufactures and subscribes to an empty ProductDictionary, so
			// Products can be used without an explicit set. That read also adds the dictionary as
			// a child.
			get {
			object value;
			if (m_objects.TryGetValue(ProductsSchemaName, out value)) {
				return (ProductDictionary)value;
			}else {
				ProductDictionary defaultValue = ProductDictionary.ManufactureInstance();
				// The factory throws instead of returning null, so this condition always holds
				// when reached.
				if(defaultValue != null) {
					m_objects[ProductsSchemaName] = defaultValue;
					SubscribeToChildObject(ProductsSchemaName, defaultValue);
				}
				return defaultValue;
			}
			}
			set {
				// The dictionary may belong to only one owner. An owned instance is rejected
				// before any notification.
				if (value != null && (value as ValroTro.Aom.AomObjectBase).IsOwned) 
					throw new AomObjectAlreadyOwnedException();
				object oldValue = null;
				bool isOldValueNull = false;
				m_objects.TryGetValue(ProductsSchemaName, out oldValue);
				// IsObjectNull, not the TryGetValue result, decides the old-value-null flag passed
				// to handlers.
				isOldValueNull = IsObjectNull(ProductsSchemaName);
				PropertyArgs args = new PropertyArgs(this, "Products", true, value, oldValue, isOldValueNull);
				// Handlers see the old dictionary still attached while OnChanging runs.
				OnChanging(this, args);
				// The old dictionary is unsubscribed before replacement, so its later changes do
				// not bubble up here.
				if(oldValue != null)
					UnsubscribeFromChildObject(ProductsSchemaName);
				m_objects[ProductsSchemaName] = value;
				// Null removes the entry, so the next read creates a fresh empty dictionary.
				if (value == null) 
					m_objects.Remove(ProductsSchemaName);
				if (value != null)
					SubscribeToChildObject(ProductsSchemaName, value);
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("Products");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A business rule violation is undone, and any other failure is rolled back
					// before the exception is rethrown.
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
			// ToString returns the XML of the whole configuration tree.
			return Xml;
		}
		#endregion
		#endregion
	}
}
