#pragma warning disable 0108

using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Schema.Structures;


namespace Seldavo.AM
{

	#region CLASS DEFINITION

	/// <summary>
	/// The attribute links the type to the schema class name "AM.OnDemandConfigChangeSettings", the
	/// same text returned by AomSchemaClassName and held in AomStaticSchemaClassName, so the three
	/// must be kept in step.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.OnDemandConfigChangeSettings")]
	public class OnDemandConfigChangeSettings : AomObject
	{

		#region MANUFACTURE

		/// <summary>
		/// Shared by every caller in the process. When both this and SubClassName are set,
		/// ManufactureInstance builds the named subclass instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// Protected, so outside code must go through ManufactureInstance, which also calls Reset
		/// on the new instance.
		/// </summary>
		protected OnDemandConfigChangeSettings() {}

		/// <summary>
		/// Reflection path: the named type's own public static ManufactureInstance is invoked with
		/// no arguments. The "as" cast yields null if the result is not an
		/// OnDemandConfigChangeSettings, which leads to the exception below.
		/// </summary>
		public static new OnDemandConfigChangeSettings ManufactureInstance()
		{
			OnDemandConfigChangeSettings instance = null;
			// Both fields are needed and the name must be non-empty; setting only one of them
			// quietly falls back to the plain constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t = SubClassAssembly.GetType(SubClassName);
				instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as OnDemandConfigChangeSettings;
			}
			else
			{
				instance = new OnDemandConfigChangeSettings();
			}

			// A null here means the reflected factory returned nothing or the wrong type. Either
			// way Reset is then called on the result, even one built by a subclass factory.
			if (instance == null)
			{
				// Unknown manufacture error
				throw (new AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeSettings"));
			}

			//initialize
			instance.Reset();

			return instance;
		}

		#endregion

		#region INDEXER

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				// Must match the prefix of every "AM.OnDemandConfigChangeSettings.<Name>" key used
				// below to look up defaults.
				return "AM.OnDemandConfigChangeSettings";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				// Every instance returns the same shared AMSchema definition; the getters also
				// read its Static part directly.
				return AMSchema.Definition;
			}
		}

		#endregion

		#region ATTRIBUTES

		#region OnDemandEnabledSchemaName

		/// <summary>
		/// This key is used for m_attributes. The default lookup uses the class-qualified form
		/// "AM.OnDemandConfigChangeSettings.OnDemandEnabled".
		/// </summary>
		public const string OnDemandEnabledSchemaName = "OnDemandEnabled";
		[AomXmlAttribute]
		public bool OnDemandEnabled {

			get {

				object attribute;
				// An explicitly stored value always wins over the schema default, even when the
				// two are equal.
				if (m_attributes.TryGetValue(OnDemandEnabledSchemaName, out attribute)) {
					return Convert.ToBoolean(attribute);
				}

				AomAttribute defaultAttribute;
				// The default is converted on each read. For example, a default of "true" gives
				// true on every read until a value is set.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.OnDemandEnabled", out defaultAttribute)) {
					return Convert.ToBoolean(defaultAttribute.Default);
				}

				// Reached only when nothing is stored and the static schema has no entry under
				// this key.
				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.OnDemandEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				// The old value comes from the dictionary if one was stored. Otherwise it comes
				// from the schema default, and in that case only oldExplicit is set to true.
				if (!m_attributes.TryGetValue(OnDemandEnabledSchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.OnDemandEnabled", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToBoolean(defaultAttribute.Default);
						oldExplicit = true;
					}

				// Handlers get both the new and the old value. For example, a first write of false
				// over a default of true passes value false, oldValue true and oldExplicit true.
				PropertyArgs propertyArgs = new PropertyArgs(this, OnDemandEnabledSchemaName, true, value, oldValue, oldExplicit) ;
				// Raised before the store, so a handler that throws here leaves m_attributes as it
				// was and starts no transaction.
				OnChanging(this, propertyArgs);

				// The value is already in the dictionary when the transaction begins. Whether Undo
				// or Rollback takes it back is up to the manager.
				m_attributes[OnDemandEnabledSchemaName] = value;

				// With no manager, the events still fire but nothing is begun, committed or
				// reverted.
				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(OnDemandEnabledSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					// A business rule breach from an OnChanged handler calls Undo. Any other
					// exception calls Rollback. Both cases then rethrow to the caller.
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#region EmailRequestsEnabledSchemaName

		public const string EmailRequestsEnabledSchemaName = "EmailRequestsEnabled";
		[AomXmlAttribute]
		public bool EmailRequestsEnabled {

			get {

				object attribute;
				if (m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out attribute)) {
					// Same order of checks as OnDemandEnabled: stored value, then schema default,
					// then an exception.
					return Convert.ToBoolean(attribute);
				}

				AomAttribute defaultAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmailRequestsEnabled", out defaultAttribute)) {
					return Convert.ToBoolean(defaultAttribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.EmailRequestsEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				if (!m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmailRequestsEnabled", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToBoolean(defaultAttribute.Default);
						oldExplicit = true;
					}

				// Same sequence as the OnDemandEnabled setter: OnChanging, store, then OnChanged
				// and OnPropertyChanged inside a transaction.
				PropertyArgs propertyArgs = new PropertyArgs(this, EmailRequestsEnabledSchemaName, true, value, oldValue, oldExplicit) ;
				OnChanging(this, propertyArgs);

				m_attributes[EmailRequestsEnabledSchemaName] = value;

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(EmailRequestsEnabledSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#region MailToAddressSchemaName

		public const string MailToAddressSchemaName = "MailToAddress";
		[AomXmlAttribute]
		public string MailToAddress {

			get {

				object attribute;
				if (m_attributes.TryGetValue(MailToAddressSchemaName, out attribute)) {
					// The stored object is passed to Convert.ToString(object), so a value stored
					// as null reads back as an empty string, not null.
					return Convert.ToString(attribute);
				}

				AomAttribute defaultAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out defaultAttribute)) {
					return Convert.ToString(defaultAttribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.MailToAddress' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				if (!m_attributes.TryGetValue(MailToAddressSchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.MailToAddress", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToString(defaultAttribute.Default);
						oldExplicit = true;
					}

				PropertyArgs propertyArgs = new PropertyArgs(this, MailToAddressSchemaName, true, value, oldValue, oldExplicit) ;
				OnChanging(this, propertyArgs);

				// A null string is stored as a real entry, so after this write the schema default
				// is no longer used for this attribute.
				m_attributes[MailToAddressSchemaName] = value;

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(MailToAddressSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#region EmergencyRequestsEnabledSchemaName

		public const string EmergencyRequestsEnabledSchemaName = "EmergencyRequestsEnabled";
		[AomXmlAttribute]
		public bool EmergencyRequestsEnabled {

			get {

				object attribute;
				if (m_attributes.TryGetValue(EmergencyRequestsEnabledSchemaName, out attribute)) {
					return Convert.ToBoolean(attribute);
				}

				AomAttribute defaultAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled", out defaultAttribute)) {
					// Convert.ToBoolean parses a string default such as "false", and throws
					// FormatException if the text is not a boolean.
					return Convert.ToBoolean(defaultAttribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				if (!m_attributes.TryGetValue(EmergencyRequestsEnabledSchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.EmergencyRequestsEnabled", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToBoolean(defaultAttribute.Default);
						oldExplicit = true;
					}

				PropertyArgs propertyArgs = new PropertyArgs(this, EmergencyRequestsEnabledSchemaName, true, value, oldValue, oldExplicit) ;
				OnChanging(this, propertyArgs);

				m_attributes[EmergencyRequestsEnabledSchemaName] = value;

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(EmergencyRequestsEnabledSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#region HelpDeskPhoneNumberSchemaName

		public const string HelpDeskPhoneNumberSchemaName = "HelpDeskPhoneNumber";
		[AomXmlAttribute]
		public string HelpDeskPhoneNumber {

			get {

				object attribute;
				// A stored entry of any type is turned into text by Convert.ToString, so a
				// non-string value put into m_attributes by other code still reads back as a
				// string.
				if (m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out attribute)) {
					return Convert.ToString(attribute);
				}

				AomAttribute defaultAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out defaultAttribute)) {
					return Convert.ToString(defaultAttribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				if (!m_attributes.TryGetValue(HelpDeskPhoneNumberSchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.HelpDeskPhoneNumber", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToString(defaultAttribute.Default);
						oldExplicit = true;
					}

				PropertyArgs propertyArgs = new PropertyArgs(this, HelpDeskPhoneNumberSchemaName, true, value, oldValue, oldExplicit) ;
				OnChanging(this, propertyArgs);

				m_attributes[HelpDeskPhoneNumberSchemaName] = value;

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(HelpDeskPhoneNumberSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#region SharedKeySchemaName

		public const string SharedKeySchemaName = "SharedKey";
		[AomXmlAttribute]
		public string SharedKey {

			get {

				object attribute;
				// Handled the same way as the other string attributes: no check or change is made
				// to the text in either direction.
				if (m_attributes.TryGetValue(SharedKeySchemaName, out attribute)) {
					return Convert.ToString(attribute);
				}

				AomAttribute defaultAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out defaultAttribute)) {
					return Convert.ToString(defaultAttribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeSettings.SharedKey' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set {

				object oldValue;
				bool oldExplicit = false;
				if (!m_attributes.TryGetValue(SharedKeySchemaName, out oldValue))
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeSettings.SharedKey", out AomAttribute defaultAttribute)) {
						oldValue = Convert.ToString(defaultAttribute.Default);
						oldExplicit = true;
					}

				PropertyArgs propertyArgs = new PropertyArgs(this, SharedKeySchemaName, true, value, oldValue, oldExplicit) ;
				OnChanging(this, propertyArgs);

				m_attributes[SharedKeySchemaName] = value;

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(SharedKeySchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#endregion

		#region OBJECTS

		#region RequestMethodsSchemaName

		/// <summary>
		/// Child objects live in m_objects, kept apart from the simple values in m_attributes.
		/// </summary>
		public const string RequestMethodsSchemaName = "RequestMethods"; // This is the schema name i.e. as defined in AMSchema.Definition.Static
		[AomXmlObject]
		[Browsable(false)]
		public OnDemandConfigChangeUserInteractionSetup RequestMethods
		{
			get
			{
				object o;

				// The first read with no stored child builds one, so repeated reads return that
				// same instance, not null.
				if (m_objects.TryGetValue(RequestMethodsSchemaName, out o))
				{
					return (OnDemandConfigChangeUserInteractionSetup) o;
				}

				// A child built here is stored and subscribed to with no OnChanging or OnChanged
				// event and no transaction.
				OnDemandConfigChangeUserInteractionSetup childObject = OnDemandConfigChangeUserInteractionSetup.ManufactureInstance();

				if (childObject != null)
				{
					m_objects[RequestMethodsSchemaName] = childObject;
					SubscribeToChildObject(RequestMethodsSchemaName, childObject);
				}

				return childObject;
			}
			set
			{
				// A child that already reports IsOwned is refused before any event fires, so one
				// child cannot hang under two parents.
				if (value != null && value.IsOwned )
				{
					throw (new AomObjectAlreadyOwnedException());
				}

				object oldValue;
				bool oldExplicit = false;
				m_objects.TryGetValue(RequestMethodsSchemaName, out oldValue);
				// Unlike the attribute setters, oldExplicit here comes from IsObjectNull for this
				// name, not from a schema default.
				oldExplicit = IsObjectNull(RequestMethodsSchemaName);

				PropertyArgs propertyArgs = new PropertyArgs(this, RequestMethodsSchemaName, true, value, oldValue, oldExplicit);
				OnChanging(this, propertyArgs);

				// Unsubscribing from the old child comes before the store, so the replaced object
				// stops sending changes to this parent.
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(RequestMethodsSchemaName);
				}

				// Note: If we haven't got an item in the dictionary and we're setting it to null this will actually add it
				m_objects[RequestMethodsSchemaName] = value;

				// If we've set it to null then we should remove it from the dictionary
				if (value == null)
				{
					// Removing the entry means that after RequestMethods is set to null, the next
					// read builds a fresh child instead of returning null.
					m_objects.Remove(RequestMethodsSchemaName);
				}

				// Subscribing links the new child to this parent under the RequestMethods name
				// before OnChanged runs.
				if (value != null)
				{
					SubscribeToChildObject(RequestMethodsSchemaName, value);
				}

				Manager manager = TransactionManager;
				try {
					if (manager != null) {
						manager.BeginTransaction();
					}
					// From here on, the transaction and error handling are the same as in the
					// attribute setters.
					propertyArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(RequestMethodsSchemaName);
					if (manager != null) {
						manager.Commit();
					}
				}
				catch (Exception exception) {
					if (exception is AomBusinessRuleViolationException) {
						if (manager != null) {
							manager.Undo();
						}
					}
					else {
						if (manager != null) {
							manager.Rollback();
						}
					}
					throw exception;
				}
			}
		}

		#endregion

		#endregion

		#region ToString

		public override string ToString()
		{
			// Returns the inherited Xml property, so logging or string formatting of an instance
			// gives its XML form.
			return Xml;
		}

		#endregion

		#region HELPERS
		
		#region AomStaticSchemaClassName 

		/// <summary>
		/// A static, writable field holding the same name as AomSchemaClassName, readable without
		/// an instance. Changing it does not change the instance property.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.OnDemandConfigChangeSettings";

		#endregion
	
		#endregion
	}

	#endregion
}

#pragma warning restore 0108
