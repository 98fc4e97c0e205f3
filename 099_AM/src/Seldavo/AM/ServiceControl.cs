namespace Seldavo.AM
{
	using System;
	using ValroTro.Aom;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using AMSchema = Seldavo.AMSchema;
	
	[AomXmlClass(FullyQualifiedName = "AM.ServiceControl")]
	[global::System.Serializable]
	public partial class ServiceControl : SystemControl
	{		
		/// <summary>
		/// The name of the schema attribute 'ServiceDisplayName'
		/// </summary>
		public const string ServiceDisplayNameSchemaName = "ServiceDisplayName";
		
		/// <summary>
		/// The name of the schema attribute 'ServiceName'
		/// </summary>
		public const string ServiceNameSchemaName = "ServiceName";
		
		/// <summary>
		/// Protected constructor, as no external caller is allowed to create an object without using the ManufactureInstance() method
		/// </summary>
		protected ServiceControl() {}
		
		/// <summary>
		/// Static method to manufacture an instance of ServiceControl, an error is thrown if no instance could be created.
		/// </summary>
		public static ServiceControl ManufactureInstance() {
			// When SubClassAssembly and a non-empty SubClassName are both set, the derived class's
			// own static ManufactureInstance is called by reflection instead of the constructor
			// here.
			ServiceControl theControl = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType returns null for an unknown name, so the InvokeMember call below would
				// then throw rather than fall back to this class.
				global::System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The "as" cast turns a result of the wrong type into null, which the check below
				// reports as a failure to create the instance.
				theControl = subClassType.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ServiceControl;
			} else {
				theControl = new ServiceControl();
			}
			if (theControl == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class ServiceControl");
			}
			// Reset runs on every instance, including one made by a derived class, so each starts
			// from the same state before it is returned.
			theControl.Reset();
			return theControl;
		}
		
		/// <summary>
		/// Gets the name of the class in the schema
		///
		/// <para>
		/// <para>The name of the class in the schema is: AM.ServiceControl</para>
		/// </para>
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return "AM.ServiceControl"; }
		}
		
		/// <summary>
		/// Gets the schema definition that this AOM class and instances of it belong to
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		/// <summary>
		/// Gets or sets the schema attribute 'ServiceDisplayName'
		/// </summary>
		[AomXmlAttribute()]
		public virtual string ServiceDisplayName {
			get {
				object theValue;
				// A stored value always wins over the schema default, and it is converted with
				// Convert.ToString, so a stored null reads back as an empty string.
				if (m_attributes.TryGetValue("ServiceDisplayName", out theValue)) {
					return Convert.ToString(theValue);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
				// When nothing is stored, the default comes from the static schema entry keyed by
				// the fully qualified name "AM.ServiceControl.ServiceDisplayName".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out aomAttribute)) {
					return Convert.ToString(aomAttribute.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceDisplayName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
			set {
				object oldValue;
				string schemaName = "ServiceDisplayName";
				bool isDefaultValue = false;
				// An unset attribute reports the schema default as its old value and flags it as a
				// default, so listeners can tell a first assignment from an overwrite.
				if (!m_attributes.TryGetValue(schemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceDisplayName", out aomAttribute)) { 
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefaultValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, schemaName, true, value, oldValue, isDefaultValue);
				// OnChanging fires before the value is stored, so a handler that throws here
				// leaves the attribute unchanged and opens no transaction.
				OnChanging(this, args);
				// The new value is stored before the transaction begins, so the transaction covers
				// only the change notifications and not this write.
				m_attributes[schemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) {
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(schemaName);
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (Exception ex) {
					// A business-rule violation raised by a change handler is undone, while any
					// other exception rolls the transaction back; in both cases the exception is
					// rethrown.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (transactionManager != null) {
							transactionManager.Undo();
						}
					} else {
						if (transactionManager != null) {
							transactionManager.Rollback();
						}
					}
					// "throw (ex)" rethrows the caught object, so its stack trace restarts at this
					// line.
					throw (ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the schema attribute 'ServiceName'
		/// </summary>
		[AomXmlAttribute()]
		public virtual string ServiceName {
			get {
				object theValue;
				// Reads follow the same order as ServiceDisplayName: the stored value first, then
				// the schema default "AM.ServiceControl.ServiceName", and otherwise an exception.
				if (m_attributes.TryGetValue("ServiceName", out theValue)) {
					return Convert.ToString(theValue);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out aomAttribute)) {
					return Convert.ToString(aomAttribute.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.ServiceControl.ServiceName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
			set {
				object oldValue;
				string schemaName = "ServiceName";
				bool isDefaultValue = false;
				// When nothing is stored yet, the schema default is passed to listeners as the old
				// value, with isDefaultValue set.
				if (!m_attributes.TryGetValue(schemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ServiceControl.ServiceName", out aomAttribute)) { 
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefaultValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, schemaName, true, value, oldValue, isDefaultValue);
				// The attribute is written between OnChanging and the transaction, so a failure in
				// OnChanged leaves the new value in m_attributes unless Undo or Rollback restores
				// it.
				OnChanging(this, args);
				m_attributes[schemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) {
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(schemaName);
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (Exception ex) {
					// A business-rule violation leads to Undo and any other failure to Rollback,
					// and the exception always propagates to the caller.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (transactionManager != null) {
							transactionManager.Undo();
						}
					} else {
						if (transactionManager != null) {
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		
		/// <summary>
		/// The name of the class in this schema when the object is serialized/de-serialized
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ServiceControl";

		/// <summary>
		/// The assembly holding a class derived from ServiceControl that ManufactureInstance() should create instead
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of a class derived from ServiceControl that ManufactureInstance() should create instead
		/// </summary>
		public static string SubClassName;
		
		public override string ToString() {
			// The string form is the object's XML serialization, so ToString can be costly on
			// large objects.
			return Xml;
		}
	}
}
