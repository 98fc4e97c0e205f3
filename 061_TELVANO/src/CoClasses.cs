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

	/// <summary>Defines the CoClasses class. This is an auto-generated class.</summary>
	[Serializable()] [AomXmlClass(FullyQualifiedName = "TELVANO.CoClasses")]
	public class CoClasses : ValroTro.Aom.Generic.AomObject {
		#region Schema Level Fields
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.CoClassesERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.CoClassesERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>This allows you to statically control which subclass of this class should be manufactured in place of this class by
		/// the framework when ManufactureInstance is invoked. If for example you set SubClassAssembly to System.Reflection.Assembly.GetExecutingAssembly()
		/// and SubClassName to MyCompany.Model.CoClassesERROR then if ManufactureInstance is ever invoked it would call
		/// System.Reflection.Assembly.GetExecutingAssembly().GetType("MyCompany.Model.CoClassesERROR").InvokeMember("ManufactureInstance", InvokeMethod, null, null, null)</summary>
		public static string SubClassName = null;

		#region AOMSuspendResumeHelper
		public const string AOMSuspendResumeHelperSchemaName = "AOMSuspendResumeHelper";
		#endregion

		public static string AomStaticSchemaClassName = "TELVANO.CoClasses";
		#endregion
		#region Construction
		/// <summary>Default constructor for CoClasses exists for serialization support only.</summary>
		protected CoClasses() {
		}

		/// <summary>Factory method for creating new instances of CoClasses or its subclasses.</summary>
		/// <returns>New Instance of CoClasses or its subclasses.</returns>
		public static CoClasses ManufactureInstance() {
			// The factory for the container. A subclass is used only when both static fields are
			// set and SubClassName is non-empty.
			CoClasses instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType returns null for an unknown name and InvokeMember then fails. An
				// incompatible result becomes null and is reported below.
				instance = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as CoClasses;
				if (instance == null) {
				}
			} else {
				instance = new CoClasses();
			}
			// This is reached only when subclass delegation produced nothing usable.
			if (instance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class CoClasses");
			}
			// Reset applies to every path before the instance is handed out.
			instance.Reset();
			return instance;
		}
		#endregion
		#region AomObjectBase Implementation
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "TELVANO.CoClasses";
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
		public CoClass AOMSuspendResumeHelper {
			// The first read creates, stores and subscribes to a default CoClass. The property
			// therefore never returns null after a successful factory call, and a read changes the
			// object's contents.
			get {
			object value;
			if (m_objects.TryGetValue(AOMSuspendResumeHelperSchemaName, out value)) {
				return (CoClass)value;
			}else {
				CoClass defaultValue = CoClass.ManufactureInstance();
				// ManufactureInstance throws rather than returning null, so this branch is always
				// taken.
				if(defaultValue != null) {
					m_objects[AOMSuspendResumeHelperSchemaName] = defaultValue;
					SubscribeToChildObject(AOMSuspendResumeHelperSchemaName, defaultValue);
				}
				return defaultValue;
			}
			}
			set {
				// An object that already has an owner is rejected before OnChanging, so nothing
				// has changed when this throws.
				if (value != null && (value as ValroTro.Aom.AomObjectBase).IsOwned) 
					throw new AomObjectAlreadyOwnedException();
				object oldValue = null;
				bool isOldValueNull = false;
				m_objects.TryGetValue(AOMSuspendResumeHelperSchemaName, out oldValue);
				// Whether the old value counts as null is decided by IsObjectNull, independently
				// of the lookup above.
				isOldValueNull = IsObjectNull(AOMSuspendResumeHelperSchemaName);
				PropertyArgs args = new PropertyArgs(this, "AOMSuspendResumeHelper", true, value, oldValue, isOldValueNull);
				// OnChanging fires while the old child is still in place.
				OnChanging(this, args);
				// The outgoing child is unsubscribed first, so events from it no longer reach this
				// parent.
				if(oldValue != null)
					UnsubscribeFromChildObject(AOMSuspendResumeHelperSchemaName);
				m_objects[AOMSuspendResumeHelperSchemaName] = value;
				// Null removes the entry, and the next get manufactures a new default rather than
				// returning null.
				if (value == null) 
					m_objects.Remove(AOMSuspendResumeHelperSchemaName);
				if (value != null)
					SubscribeToChildObject(AOMSuspendResumeHelperSchemaName, value);
				AomObjectBase owner = this as AomObjectBase;
				ValroTro.Aom.Transactions.Manager transactionManager = null;
				if (owner != null)
					transactionManager = TransactionManager;
				try {
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.CommittedChangeProcessing;
					OnChanged(this, args);
					OnPropertyChanged("AOMSuspendResumeHelper");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (System.Exception e) {
					// A business rule violation is undone, and other exceptions are rolled back
					// before being rethrown.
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
