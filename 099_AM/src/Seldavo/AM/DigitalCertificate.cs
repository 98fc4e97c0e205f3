/*
 * Holds a certificate rule item whose five schema attributes live in the inherited m_attributes
 * dictionary, keyed by the SchemaName constants declared below. Each getter returns the stored
 * value converted to the property type. If no value is stored, it returns the default from
 * AMSchema.Definition.Static under the key "AM.DigitalCertificate.<name>". Each setter captures
 * the old value (stored or schema default), raises OnChanging, and only then stores the new value.
 * It then raises OnChanged and OnPropertyChanged inside a transaction, committing on success and
 * undoing or rolling back before rethrowing on failure. ManufactureInstance is the factory that
 * returns a Reset instance of this class or of a configured subclass.
 */
using System;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

using Serialization = ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Serialization::AomXmlClass(FullyQualifiedName = "AM.DigitalCertificate")]
	public  class DigitalCertificate : RuleItem
	{
		/// <summary>
		/// 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// 
		/// </summary>
		public static System.String SubClassName;
		/// <summary>
		/// 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DigitalCertificate";
		
		/// <summary>
		/// Internal name of the EnforceExpiryDate property in the XML Schema. 
		/// </summary>
		public const string EnforceExpiryDateSchemaName = "EnforceExpiryDate";
		
		/// <summary>
		/// Internal name of the ErrorIgnoreFlags property in the XML Schema. 
		/// </summary>
		public const string ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";
		
		/// <summary>
		/// Internal name of the RawCertificateData property in the XML Schema. 
		/// </summary>
		public const string RawCertificateDataSchemaName = "RawCertificateData";
		
		/// <summary>
		/// Internal name of the ExpiryDate property in the XML Schema. 
		/// </summary>
		public const string ExpiryDateSchemaName = "ExpiryDate";
		
		/// <summary>
		/// Internal name of the IssuedTo property in the XML Schema. 
		/// </summary>
		public const string IssuedToSchemaName = "IssuedTo";
		
		/// <summary>
		/// Construct an instance of the DigitalCertificate class.
		/// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.<br/>
        /// Use the class IAM!
		/// </remarks>
		protected DigitalCertificate() {}
		#region Static API
		/// <summary>
		/// Construct an instance of the DigitalCertificate class. 
		/// </summary>
		/// <remarks>
		/// This method is only called internally or by a factory implementation. The application developer
		/// should not call it directly.<br/>
		/// Use the class IAM!
		/// </remarks>
		/// <returns>Returns an instance of the DigitalCertificate class. </returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">
		/// Thrown if the factory method is used to create an instance based on a hidden or protected constructor.
		/// </exception>
		public static DigitalCertificate ManufactureInstance()
		{
			// Stays null until one of the two branches below assigns it, so the null check after
			// them covers both the reflection path and the direct path.
			DigitalCertificate instance = null;
			// The subclass path is taken only when an assembly is set and the name is non-null and
			// non-empty; a null assembly or an empty name falls through to constructing this class
			// directly.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// 
				// We have a 'sub class' to manufacture.
				//
				Type type = SubClassAssembly.GetType(SubClassName);
				
				// Invokes the subclass's static ManufactureInstance with no arguments; the "as"
				// cast turns a result that is not a DigitalCertificate into null, which the check
				// below then rejects.
				instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as DigitalCertificate;
			}
			else
			{
				instance = new DigitalCertificate();
			}
			
			// Catches a subclass factory that returned null or an object of an unrelated type.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificate");
			}
			
			// Reset runs on both creation paths, so callers always receive an instance that has
			// already been through Reset.
			instance.Reset();
			return instance;
		}
		#endregion
		#region Properties
		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")] public override string AomSchemaClassName { get { return "AM.DigitalCertificate"; } }

		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")] public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		/// <summary>
        /// 
        /// </summary>
        [Serialization::AomXmlAttribute]
        public bool EnforceExpiryDate
        {
			get
			{
				object outObject;
				// A stored value wins over the schema default, even after it has been explicitly
				// set to the same value as the default.
				if(m_attributes.TryGetValue(EnforceExpiryDateSchemaName, out outObject))
				{
					// Convert.ToBoolean on a stored null yields false rather than throwing.
					return Convert.ToBoolean(outObject);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					// The lookup key is the schema class name joined with the attribute name, not
					// the short EnforceExpiryDateSchemaName constant used for m_attributes.
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out schemaItem))
					{
						return Convert.ToBoolean(schemaItem.Default);
					}
					else
					{
						// Reached only when nothing is stored and the static schema has no entry,
						// so reading an unset attribute depends on the schema being complete.
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
            set
            {
				object outObject;
				Boolean isDefault = false;
				// The previous value is needed only for the event arguments, so it is read without
				// going through the getter and therefore never throws when the schema entry is
				// missing.
				if(!m_attributes.TryGetValue(EnforceExpiryDateSchemaName, out outObject))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out schemaItem))
					{
						outObject = Convert.ToBoolean(schemaItem.Default);
						// Marks the old value as a schema default rather than a stored one; if
						// neither exists, outObject stays null and isDefault stays false.
						isDefault = true;
					}
				}
				// Arguments carry the attribute name, the new value, the old value and whether
				// that old value came from the schema default.
				PropertyArgs eventArgs = new PropertyArgs(this, EnforceExpiryDateSchemaName, true, value, outObject, isDefault);
				// Raised before the store and outside the try block, so an exception here leaves
				// m_attributes unchanged and begins no transaction.
				this.OnChanging(this, eventArgs);
				// The value is stored before the transaction begins; with a null
				// TransactionManager, the ?. calls below do nothing and nothing in this setter
				// reverts the store if a handler throws.
				m_attributes[EnforceExpiryDateSchemaName] = value;
				
				Manager transactionManager = this.TransactionManager;
				try
				{
					transactionManager?.BeginTransaction(); 
					// The same arguments object raised as changing is reused, retagged as a SET
					// action, for the changed notification.
					eventArgs.Type = ValroTro.Aom.Events.Action.SET;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(EnforceExpiryDateSchemaName);
					transactionManager?.Commit();
				}
				catch(Exception exception)
				{
					// Business rule violations are answered with Undo while every other exception
					// type gets Rollback; both paths rethrow to the caller.
					if(exception is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo(); 
					}
					else
					{
						transactionManager?.Rollback();
					}
					throw exception;
				}
            }
        }
		/// <summary>
        /// 
        /// </summary>
        [Serialization::AomXmlAttribute]
        public int ErrorIgnoreFlags
        {
			get
			{
				object outObject;
				if(m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName, out outObject))
				{
					// Convert.ToInt32 on a stored null yields 0.
					return Convert.ToInt32(outObject);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out schemaItem))
					{
						return Convert.ToInt32(schemaItem.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
            set
            {
			// Only negative values are rejected, before any event or store; for example, -1 throws
			// AomMinValueOutOfRangeException, while 0 and every positive value pass.
			if(value < 0)
			{
				AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ErrorIgnoreFlagsSchemaName, value);
				throw exception;
			}
				object outObject;
				Boolean isDefault = false;
				// Same old-value capture as the other setters, here converting the schema default
				// with Convert.ToInt32.
				if(!m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName, out outObject))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out schemaItem))
					{
						outObject = Convert.ToInt32(schemaItem.Default);
						isDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ErrorIgnoreFlagsSchemaName, true, value, outObject, isDefault);
				// As in the other setters, handlers see the change before it is stored, and an
				// exception here keeps the previous flags.
				this.OnChanging(this, eventArgs);
				m_attributes[ErrorIgnoreFlagsSchemaName] = value;
				
				Manager transactionManager = this.TransactionManager;
				try
				{
					transactionManager?.BeginTransaction(); 
					eventArgs.Type = ValroTro.Aom.Events.Action.SET;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(ErrorIgnoreFlagsSchemaName);
					transactionManager?.Commit();
				}
				catch(Exception exception)
				{
					// Undo for business rule violations and Rollback otherwise, mirroring the
					// other setters.
					if(exception is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo(); 
					}
					else
					{
						transactionManager?.Rollback();
					}
					throw exception;
				}
            }
        }
		/// <summary>
        /// 
        /// </summary>
        [Serialization::AomXmlAttribute]
        public string RawCertificateData
        {
			get
			{
				object outObject;
				if(m_attributes.TryGetValue(RawCertificateDataSchemaName, out outObject))
				{
					// Convert.ToString on a stored null returns an empty string, so this getter
					// does not return null for a stored null.
					return Convert.ToString(outObject);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out schemaItem))
					{
						return Convert.ToString(schemaItem.Default);
					}
					else
					{
						// Missing schema entries surface only on reads of unset values; setting a
						// value first avoids this path for later reads.
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
            set
            {
				object outObject;
				Boolean isDefault = false;
				// The old value is recorded for the event but plays no part in whether the new
				// value is accepted; no length or format check is applied.
				if(!m_attributes.TryGetValue(RawCertificateDataSchemaName, out outObject))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out schemaItem))
					{
						outObject = Convert.ToString(schemaItem.Default);
						isDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, RawCertificateDataSchemaName, true, value, outObject, isDefault);
				this.OnChanging(this, eventArgs);
				// Replaces any earlier value under the same key, so repeated sets keep only the
				// latest string.
				m_attributes[RawCertificateDataSchemaName] = value;
				
				Manager transactionManager = this.TransactionManager;
				try
				{
					transactionManager?.BeginTransaction(); 
					eventArgs.Type = ValroTro.Aom.Events.Action.SET;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(RawCertificateDataSchemaName);
					transactionManager?.Commit();
				}
				catch(Exception exception)
				{
					if(exception is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo(); 
					}
					else
					{
						transactionManager?.Rollback();
					}
					throw exception;
				}
            }
        }
		/// <summary>
        /// 
        /// </summary>
        [Serialization::AomXmlAttribute]
        public string ExpiryDate
        {
			get
			{
				object outObject;
				if(m_attributes.TryGetValue(ExpiryDateSchemaName, out outObject))
				{
					// The value is kept and returned as a plain string; no date parsing or
					// validation is done here.
					return Convert.ToString(outObject);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out schemaItem))
					{
						return Convert.ToString(schemaItem.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
            set
            {
				object outObject;
				Boolean isDefault = false;
				// When nothing is stored yet, the event reports the schema default as the old
				// value with isDefault set to true.
				if(!m_attributes.TryGetValue(ExpiryDateSchemaName, out outObject))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out schemaItem))
					{
						outObject = Convert.ToString(schemaItem.Default);
						isDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ExpiryDateSchemaName, true, value, outObject, isDefault);
				this.OnChanging(this, eventArgs);
				// Stored before OnChanged runs inside the transaction, so changed handlers read
				// the new value.
				m_attributes[ExpiryDateSchemaName] = value;
				
				Manager transactionManager = this.TransactionManager;
				try
				{
					transactionManager?.BeginTransaction(); 
					eventArgs.Type = ValroTro.Aom.Events.Action.SET;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(ExpiryDateSchemaName);
					transactionManager?.Commit();
				}
				catch(Exception exception)
				{
					if(exception is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo(); 
					}
					else
					{
						transactionManager?.Rollback();
					}
					throw exception;
				}
            }
        }
		/// <summary>
        /// 
        /// </summary>
        [Serialization::AomXmlAttribute]
        public string IssuedTo
        {
			get
			{
				object outObject;
				if(m_attributes.TryGetValue(IssuedToSchemaName, out outObject))
				{
					// Like the other string getters, a stored null comes back as an empty string.
					return Convert.ToString(outObject);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out schemaItem))
					{
						return Convert.ToString(schemaItem.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
            set
            {
				object outObject;
				Boolean isDefault = false;
				// Same capture of the old value from storage or from the schema default before the
				// change is announced.
				if(!m_attributes.TryGetValue(IssuedToSchemaName, out outObject))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaItem;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out schemaItem))
					{
						outObject = Convert.ToString(schemaItem.Default);
						isDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, IssuedToSchemaName, true, value, outObject, isDefault);
				this.OnChanging(this, eventArgs);
				// Stored unconditionally once OnChanging returns; no validation is applied to this
				// attribute.
				m_attributes[IssuedToSchemaName] = value;
				
				Manager transactionManager = this.TransactionManager;
				try
				{
					// Each set opens and commits its own transaction when a manager is attached.
					transactionManager?.BeginTransaction(); 
					eventArgs.Type = ValroTro.Aom.Events.Action.SET;
					this.OnChanged(this, eventArgs);
					this.OnPropertyChanged(IssuedToSchemaName);
					transactionManager?.Commit();
				}
				catch(Exception exception)
				{
					if(exception is AomBusinessRuleViolationException)
					{
						transactionManager?.Undo(); 
					}
					else
					{
						transactionManager?.Rollback();
					}
					throw exception;
				}
            }
        }
		#endregion
		#region Virtual Methods
		/// <summary>
		/// Returns a string that represents the current object. 
		/// </summary>
		/// <returns>A string that represents the current object. </returns>
		public override string ToString()
		{
			// Returns the object's XML form from the base class, so logging or debugging output
			// shows the serialized attributes rather than the type name.
			return base.Xml;
		}
		#endregion
	}
}
