/*
 * Defines a schema-backed object, derived from RuleItemWithArguments, that holds a hash string, a
 * version string, an access-times flag and an optional AccessTimes child. Instances come from
 * ManufactureInstance, which may hand creation to a configured subclass through reflection and
 * then resets the result. Scalar values live in m_attributes and fall back to defaults from the
 * static schema, while the child lives in m_objects and is created on first read. Every setter
 * raises OnChanging, stores the value, and then raises OnChanged and OnPropertyChanged inside a
 * transaction when a transaction manager is present, undoing or rolling back if that fails.
 */
namespace Seldavo.AM
{
	using System;
	using System.Collections.Generic;
	using ValroTro.Aom;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using AMSchema = Seldavo.AMSchema;
	
	[AomXmlClass(FullyQualifiedName = "AM.SignatureFile")]
	[global::System.Serializable]
	public partial class SignatureFile : RuleItemWithArguments
	{		
		/// <summary>
		/// The name of the schema attribute 'SHA1Hash'
		/// </summary>
		public const string SHA1HashSchemaName = "SHA1Hash";
		
		/// <summary>
		/// The name of the schema attribute 'Version'
		/// </summary>
		public const string VersionSchemaName = "Version";
		
		/// <summary>
		/// The name of the schema attribute 'ApplyAccessTimes'
		/// </summary>
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";

		/// <summary>
		/// The name of the schema object 'AccessTimes'
		/// </summary>
		public const string AccessTimesSchemaName = "AccessTimes";
		
		/// <summary>
		/// Protected constructor, as no external caller is allowed to create an object without using the ManufactureInstance() method
		/// </summary>
		protected SignatureFile() {}
		
		/// <summary>
		/// Static method to manufacture an instance of SignatureFile, an error is thrown if no instance could be created.
		/// </summary>
		public static SignatureFile ManufactureInstance() {
			SignatureFile theControl = null;
			// Subclass creation happens only when SubClassAssembly is set and SubClassName is
			// non-empty; otherwise the base class is built directly with its protected
			// constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				global::System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The static ManufactureInstance of the named type is invoked with no arguments,
				// and the "as" cast turns a result that is not a SignatureFile into null, which
				// the check below reports.
				theControl = subClassType.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as SignatureFile;
			} else {
				theControl = new SignatureFile();
			}
			if (theControl == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFile");
			}
			// Reset runs on whichever instance was produced, so a subclass instance is reset here
			// as well before it is returned.
			theControl.Reset();
			return theControl;
		}
		
		/// <summary>
		/// Gets the name of the class in the schema
		///
		/// <para>
		/// <para>The name of the class in the schema is: AM.SignatureFile</para>
		/// </para>
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return "AM.SignatureFile"; }
		}
		
		/// <summary>
		/// Gets the schema definition that this AOM class and instances of it belong to
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		
		/// <summary>
		/// Gets or sets the schema attribute 'SHA1Hash'
		/// </summary>
		[AomXmlAttribute()]
		public virtual string SHA1Hash {
			// The value stored on this object wins; if none is stored, the schema default is
			// returned as a string. If the schema also lacks the entry, reading throws, so a
			// missing schema definition shows up on first read rather than as a silent null.
			get {
				object theValue;
				if (m_attributes.TryGetValue("SHA1Hash", out theValue)) {
					return Convert.ToString(theValue);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out aomAttribute)) {
					return Convert.ToString(aomAttribute.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
			// When no value has been stored yet, the previous value reported to listeners is the
			// schema default, and isDefaultValue marks that it came from the schema.
			set {
				object oldValue;
				string schemaName = "SHA1Hash";
				bool isDefaultValue = false;
				if (!m_attributes.TryGetValue(schemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out aomAttribute)) { 
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefaultValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, schemaName, true, value, oldValue, isDefaultValue);
				// OnChanging fires before the store, so a handler that throws here stops the new
				// value from being stored and no transaction is started.
				OnChanging(this, args);
				// The value is stored before the transaction begins, and the changed events below
				// then run inside that transaction.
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
						// Commit is reached only when both change events return normally.
						transactionManager.Commit();
					}
				} catch (Exception ex) {
					// A business rule violation leads to Undo, and any other exception leads to
					// Rollback; in both cases the exception is rethrown to the caller.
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
		/// Gets or sets the schema attribute 'Version'
		/// </summary>
		[AomXmlAttribute()]
		public string Version {
			// This follows the same read and write pattern as SHA1Hash, but the property is not
			// virtual, so a subclass cannot override it.
			get {
				object theValue;
				if (m_attributes.TryGetValue("Version", out theValue)) {
					return Convert.ToString(theValue);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out aomAttribute)) {
					return Convert.ToString(aomAttribute.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
			set {
				object oldValue;
				string schemaName = "Version";
				bool isDefaultValue = false;
				if (!m_attributes.TryGetValue(schemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out aomAttribute)) { 
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefaultValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, schemaName, true, value, oldValue, isDefaultValue);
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
		/// Gets or sets the schema attribute 'ApplyAccessTimes'
		/// </summary>
		[AomXmlAttribute()]
		public bool ApplyAccessTimes {
			get {
				object theValue;
				if (m_attributes.TryGetValue("ApplyAccessTimes", out theValue)) {
					// Convert.ToBoolean accepts a stored bool or a string such as "True" or
					// "false", but a string like "yes" throws a FormatException.
					return Convert.ToBoolean(theValue);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out aomAttribute)) {
					return Convert.ToBoolean(aomAttribute.Default);
				}
				throw new global::System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				
			}
			set {
				object oldValue;
				string schemaName = "ApplyAccessTimes";
				bool isDefaultValue = false;
				if (!m_attributes.TryGetValue(schemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out aomAttribute)) { 
						// The default is converted to bool here, so the event arguments carry an
						// old value of the same type as the new one.
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefaultValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, schemaName, true, value, oldValue, isDefaultValue);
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
		/// Gets or sets the object 'AccessTimes'
		/// 
		/// <para>The member 'AccessTimes' is: <b>Optional</b></para>
		/// </summary>
		[AomXmlObject()]
		[global::System.ComponentModel.Browsable(false)]
		public AccessTimes AccessTimes {
			// Reading never reports a missing child: on the first read, a new AccessTimes is
			// manufactured, stored and subscribed to, so merely reading this optional member makes
			// it present.
			get {
				object theValue;
				if (m_objects.TryGetValue("AccessTimes", out theValue)) {
					return (AccessTimes)theValue;
				}
				AccessTimes theObject = AccessTimes.ManufactureInstance();
				if(theObject != null) {
					m_objects["AccessTimes"] = theObject;
					SubscribeToChildObject("AccessTimes", theObject);
				}
				return theObject;
			}
			set {
				// A child that already has an owner is rejected before any event fires, so through
				// this setter an AccessTimes object is attached to at most one parent.
				if(value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException();
				}
				object theValue;
				bool isDefaultValue = false;
				m_objects.TryGetValue("AccessTimes", out theValue);
				// Objects have no schema default, so the previous value counts as the default only
				// when no child is currently held.
				isDefaultValue = IsObjectNull("AccessTimes");
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "AccessTimes", true, value, theValue, isDefaultValue);
				OnChanging(this, args);
				if (theValue != null) {
					// The old child is unsubscribed before being replaced, so changes to it no
					// longer reach this object once it is detached.
					UnsubscribeFromChildObject("AccessTimes");
				}
				m_objects["AccessTimes"] = value;
				if (value == null) {
					// Assigning null removes the key altogether. As a result, the next read of the
					// getter manufactures a fresh, empty AccessTimes instead of returning null.
					m_objects.Remove("AccessTimes");
				}
				if (value != null) {
					// The new child is subscribed before the change events fire, so listeners that
					// react to the change already see the new child attached.
					SubscribeToChildObject("AccessTimes", value);
				}
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) {
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged("AccessTimes");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (Exception ex) {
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
		public static string AomStaticSchemaClassName = "AM.SignatureFile";

		/// <summary>
		/// The assembly holding a class derived from SignatureFile that ManufactureInstance() should create instead
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of a class derived from SignatureFile that ManufactureInstance() should create instead
		/// </summary>
		public static string SubClassName;
		
		/// <summary>
		/// The text form of the object is its XML serialization, not a short label.
		/// </summary>
		public override string ToString() {
			return Xml;
		}
	}
}
