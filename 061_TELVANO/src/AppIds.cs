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

	/// <summary>Defines the AppIds class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.AppIds")]
	public class AppIds : ValroTro.Aom.Generic.AomObject {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.AppIdsERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.AppIdsERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.AppIdsERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.AppIdsERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		#region AppId
		public const string AppIdSchemaName = "AppId";
		#endregion

		public static string AomStaticSchemaClassName = "TELVANO.AppIds";
		#endregion
		#region Construction
		/// <summary>Default constructor for AppIds exists for serialization support only.</summary>
		protected AppIds() {
		}

		/// <summary>Factory method for creating new instances of AppIds or its subclasses.</summary>
		/// <returns>New Instance of AppIds or its subclasses.</returns>
		public static AppIds ManufactureInstance() {
			// The factory for the container. Subclass substitution applies only when both static
			// fields are set and the name is non-empty.
			AppIds instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType returns null for an unknown name and InvokeMember then throws. An object
				// of the wrong type becomes null here.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AppIds;
				if (instance == null) {
				}
			} else {
				instance = new AppIds();
			}
			// This is reached only when subclass delegation yielded nothing usable.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class AppIds");
			}
			// Reset runs before the instance is returned, on every path.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.AppIds";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return SchemaDefinition.Definition;
			}
		}
		#endregion
		#region Objects

		#region Utility Properties
		[AomXmlObject()] [Browsable(false)]
		public AppId AppId {
			// Reading the property never yields null while the factory succeeds. A missing child
			// is created, stored and subscribed to on first access, so merely reading it adds a
			// child to the object.
			get {
			object value;
			if (m_objects.TryGetValue(AppIdSchemaName, out value)) {
				return (AppId)value;
			}else {
				AppId defaultValue = AppId.ManufactureInstance();
				// This check mirrors the factory contract. ManufactureInstance throws instead of
				// returning null.
				if(defaultValue != null) {
					m_objects[AppIdSchemaName] = defaultValue;
					SubscribeToChildObject(AppIdSchemaName, defaultValue);
				}
				return defaultValue;
			}
			}
			set {
				// A child may have only one owner. Assigning an object already owned elsewhere
				// throws before any event fires.
				if (value != null && (value as ValroTro.Aom.AomObjectBase).IsOwned) 
					throw new AomObjectAlreadyOwnedException();
				object oldValue = null;
				bool isOldValueNull = false;
				m_objects.TryGetValue(AppIdSchemaName, out oldValue);
				// The old-value-null flag comes from IsObjectNull, not from the TryGetValue
				// result.
				isOldValueNull = IsObjectNull(AppIdSchemaName);
				PropertyArgs args = new PropertyArgs(this, "AppId", true, value, oldValue, isOldValueNull);
				// OnChanging fires before the child is swapped, so handlers can still reach the
				// old child.
				OnChanging(this, args);
				// The old child is unsubscribed before the replacement is stored, so it stops
				// reporting changes to this parent.
				if(oldValue != null)
					UnsubscribeFromChildObject(AppIdSchemaName);
				m_objects[AppIdSchemaName] = value;
				// Assigning null removes the key, so the next get manufactures a fresh default
				// child instead of returning null.
				if (value == null) 
					m_objects.Remove(AppIdSchemaName);
				if (value != null)
					SubscribeToChildObject(AppIdSchemaName, value);
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("AppId");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A rule violation is undone and other failures are rolled back. The child
					// swap above was done before the transaction began.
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
			// ToString returns the XML serialization.
			return Xml;
		}
		#endregion
		#endregion
	}
}
