/*
 * Holds one network connection rule item whose five scalar settings and one enum setting live in
 * per-instance stores inherited from the base class, m_attributes and m_enums, keyed by the short
 * schema-name constants. Each getter reads the stored value first. If none is stored it falls back
 * to the default found in AMSchema.Definition.Static under the qualified name, and it throws if
 * neither exists. Each setter raises OnChanging before writing, then raises OnChanged and
 * OnPropertyChanged inside a transaction when TransactionManager is non-null, undoing on a
 * business-rule violation and rolling back on any other exception. Outside code gets instances
 * from ManufactureInstance, since the constructor is protected; it may redirect creation to a
 * configured subclass and calls Reset on whatever it creates.
 */
using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM {
	/// <summary/>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnection")]
	public class NetworkConnection : RuleItem {

		/// <summary>
		/// Static, so one setting is shared by every later ManufactureInstance call; this and
		/// SubClassName must both be set, with a non-empty name, for the subclass path to be taken.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary/>
		public static string AomStaticSchemaClassName = "AM.NetworkConnection";

		/// <summary>
		/// These short keys index m_attributes and m_enums and name the property in change events,
		/// while the schema lookups use the qualified form such as AM.NetworkConnection.Port.
		/// </summary>
		public const string AddressSchemaName = "Address";
		public const string ResourceSchemaName = "Resource";
		public const string PortSchemaName = "Port";
		public const string UseWildcardsSchemaName = "UseWildcards";
		public const string RecursiveSchemaName = "Recursive";
		public const string AddressTypeSchemaName = "AddressType";

		/// <summary/>
		protected NetworkConnection() : base() {
		}

		/// <summary/>
		public static NetworkConnection ManufactureInstance() {

			// Stays null if the subclass call returns something that is not a NetworkConnection,
			// because of the as cast, and that case reaches the exception below.
			NetworkConnection theInstance = null;

			if ((SubClassAssembly != null) && 
				(SubClassName != null) && 
				(SubClassName.Length > 0)) {

				//
				// Create a subclass instance
				//
				Type t = SubClassAssembly.GetType(SubClassName);
				// Calls the named type's ManufactureInstance with no target object and no
				// arguments; the result is still Reset below, just like a base-class instance.
				theInstance = t.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null) as NetworkConnection;
			}
			else {
				//
				// Create the base class instance
				//
				theInstance = new NetworkConnection();
			}

			//
			// If we failed to create an instance, raise an exception
			//
			if (theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnection");
			}

			//
			// Reset the object just created
			//
			theInstance.Reset();
			//
			// Return the new instance
			//
			return theInstance;
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public System.String AomSchemaClassName {
			// Returns a literal rather than reading AomStaticSchemaClassName, so reassigning that
			// static field does not change this value.
			get {
				return "AM.NetworkConnection";
			}
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public Definition AomSchemaDefinition {
			// Every AM class in these files returns this same AMSchema.Definition, whose Static
			// part supplies the defaults used by the property getters.
			get {
				return AMSchema.Definition;
			}
		}

		/// <summary/>
		[AomXmlAttributeAttribute()]
		public System.String Address {
			get {
				
				object attrValue;
				// A stored entry wins even when it equals the default; the schema default is
				// consulted only when the key is absent.
				if (m_attributes.TryGetValue(AddressSchemaName, out attrValue)) {
					return Convert.ToString(attrValue);
				}

				AomAttribute schemaAttr;
				// Fallback is the default declared for this attribute in the static schema,
				// converted to string.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out schemaAttr)) {
					return Convert.ToString(schemaAttr.Default);
				}

				// Reached only when the instance holds no value and the static schema has no entry
				// for this attribute.
				throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				// oldValue starts as the stored entry; if there is none it takes the schema
				// default and defaulted becomes true, so listeners can tell the previous value was
				// implicit; if the schema also lacks it, oldValue stays null and defaulted false.
				object oldValue;
				bool defaulted = false;
				//
				// Set the attribute and fire event notification
				//
				if (! m_attributes.TryGetValue(AddressSchemaName, out oldValue)) {
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out schemaAttr)) {
						oldValue = Convert.ToString(schemaAttr.Default);
						defaulted = true;
					}
				}
				// The same PropertyArgs object goes to OnChanging and then, after its Type is set
				// to SetEvent, to OnChanged.
				PropertyArgs theEvent = new PropertyArgs(this, AddressSchemaName, true, value, oldValue, defaulted);
				// Raised before the write, so an exception from a Changing handler leaves
				// m_attributes untouched.
				OnChanging(this, theEvent);
				// The write happens before the transaction begins, and nothing in this setter
				// restores the previous value if a later step fails.
				m_attributes[AddressSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				// With no TransactionManager the events still fire, only without BeginTransaction,
				// Commit, Undo or Rollback.
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					// Changed listeners run inside the transaction, so a business-rule violation
					// they raise is handled by Undo.
					OnChanged(this, theEvent);
					OnPropertyChanged(AddressSchemaName);

					// Commit runs only after both notifications return without throwing.
					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					// Business-rule violations get Undo and are rethrown; every other exception
					// gets Rollback below and is rethrown too.
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		[AomXmlAttributeAttribute()]
		public System.String Resource {
			get {
				
				object attrValue;
				// Same lookup order as Address: stored value, then schema default, then exception.
				if (m_attributes.TryGetValue(ResourceSchemaName, out attrValue)) {
					return Convert.ToString(attrValue);
				}

				AomAttribute schemaAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out schemaAttr)) {
					return Convert.ToString(schemaAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				object oldValue;
				bool defaulted = false;
				//
				// Set the attribute and fire event notification
				//
				if (! m_attributes.TryGetValue(ResourceSchemaName, out oldValue)) {
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out schemaAttr)) {
						oldValue = Convert.ToString(schemaAttr.Default);
						defaulted = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, ResourceSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				m_attributes[ResourceSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				// Transaction and exception handling match the Address setter step for step.
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					OnChanged(this, theEvent);
					OnPropertyChanged(ResourceSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		[AomXmlAttributeAttribute()]
		public System.String Port {
			get {
				
				object attrValue;
				// Port is kept as a string; a stored number would come back as its text via
				// Convert.ToString, e.g. 80 becomes "80".
				if (m_attributes.TryGetValue(PortSchemaName, out attrValue)) {
					return Convert.ToString(attrValue);
				}

				AomAttribute schemaAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out schemaAttr)) {
					return Convert.ToString(schemaAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				object oldValue;
				bool defaulted = false;
				//
				// Set the attribute and fire event notification
				//
				if (! m_attributes.TryGetValue(PortSchemaName, out oldValue)) {
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out schemaAttr)) {
						oldValue = Convert.ToString(schemaAttr.Default);
						defaulted = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, PortSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				m_attributes[PortSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					OnChanged(this, theEvent);
					OnPropertyChanged(PortSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		[AomXmlAttributeAttribute()]
		public System.Boolean UseWildcards {
			get {
				
				object attrValue;
				if (m_attributes.TryGetValue(UseWildcardsSchemaName, out attrValue)) {
					// Convert.ToBoolean accepts a stored bool or a string such as "True" or
					// "false" (case ignored); a string like "yes" throws FormatException.
					return Convert.ToBoolean(attrValue);
				}

				AomAttribute schemaAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out schemaAttr)) {
					return Convert.ToBoolean(schemaAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				object oldValue;
				bool defaulted = false;
				//
				// Set the attribute and fire event notification
				//
				if (! m_attributes.TryGetValue(UseWildcardsSchemaName, out oldValue)) {
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out schemaAttr)) {
						// The default old value is converted to bool, so listeners see the same
						// type as the new value.
						oldValue = Convert.ToBoolean(schemaAttr.Default);
						defaulted = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, UseWildcardsSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				// The bool is stored in m_attributes alongside the string-valued attributes.
				m_attributes[UseWildcardsSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					OnChanged(this, theEvent);
					OnPropertyChanged(UseWildcardsSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		[AomXmlAttributeAttribute()]
		public System.Boolean Recursive {
			get {
				
				object attrValue;
				// Same bool conversion and fallback order as UseWildcards.
				if (m_attributes.TryGetValue(RecursiveSchemaName, out attrValue)) {
					return Convert.ToBoolean(attrValue);
				}

				AomAttribute schemaAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out schemaAttr)) {
					return Convert.ToBoolean(schemaAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				object oldValue;
				bool defaulted = false;
				//
				// Set the attribute and fire event notification
				//
				if (! m_attributes.TryGetValue(RecursiveSchemaName, out oldValue)) {
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out schemaAttr)) {
						oldValue = Convert.ToBoolean(schemaAttr.Default);
						defaulted = true;
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, RecursiveSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				m_attributes[RecursiveSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					OnChanged(this, theEvent);
					OnPropertyChanged(RecursiveSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		[AomXmlEnumAttribute(Type="Integer")]
		public NetworkConnectionType AddressType {
			get {
				
				object value;
				// Enum values live in m_enums, apart from m_attributes; parsing the ToString form
				// accepts either a member name or numeric text such as "1".
				if (m_enums.TryGetValue(AddressTypeSchemaName, out value)) {
					return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), value.ToString());					
				}

				AomEnum schemaEnum;
				// Fallback is the schema's AomEnum.Value, parsed the same way as a stored value.
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out schemaEnum)) {
					return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), schemaEnum.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in " + 
					"the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
					"or you have manually modified the code. ");

			}
			set {
				// Validation comes before everything else, so an invalid value raises no events
				// and changes nothing; the message lists
				// NetworkConnectionTypeHelpers.AllowedValues.
				if (! NetworkConnectionTypeHelpers.IsValid(value)) {
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the " + 
						"following: " + NetworkConnectionTypeHelpers.AllowedValues);
				}
				object oldValue;
				bool defaulted = false;
				//
				// Set the value and fire event notification
				//
				if (! m_enums.TryGetValue(AddressTypeSchemaName, out oldValue)) {
					AomEnum schemaEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out schemaEnum)) {
						defaulted = true;
						// The default old value is parsed to NetworkConnectionType so it has the
						// same type as the new value in the event.
						oldValue = (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), schemaEnum.Value.ToString());
					}
				}
				PropertyArgs theEvent = new PropertyArgs(this, AddressTypeSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				// Stored as the enum value itself; the getter's ToString-and-parse path turns it
				// back.
				m_enums[AddressTypeSchemaName] = value;

				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					OnChanged(this, theEvent);
					OnPropertyChanged(AddressTypeSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		public override string ToString() {
			// Delegates to the inherited Xml property.
			return Xml;
		}
	}
}
