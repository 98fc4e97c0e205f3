/*
 * Defines schema-backed model objects for digital certificates and drives, plus a keyed collection
 * type for each. An item keeps its attribute values in the inherited m_attributes dictionary. On
 * read, an attribute missing from that dictionary falls back to its default in
 * AMSchema.Definition.Static. Each setter raises a changing notification, stores the value, then
 * raises changed notifications inside a transaction that is undone or rolled back on failure.
 * Instances come from static ManufactureInstance methods, which can redirect to a subclass and
 * always call Reset; collections key certificates by RawCertificateData and drives by Path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using Eltator;
using Eltator.AM;

namespace Eltator.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.DigitalCertificate")]
	public class DigitalCertificate : RuleItem
	{
		#region Subclass manufacture
		/// <summary>
		/// Static, so it is shared by every caller in the process. Set both this and SubClassName
		/// to make ManufactureInstance build a subclass instead of DigitalCertificate.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Creates a new instance of class 'DigitalCertificate'
		/// </summary>
		/// <returns>AM.DigitalCertificate</returns>
		public static DigitalCertificate ManufactureInstance()
		{
			DigitalCertificate theObject = null;
			// A subclass is used only when the assembly is set and the name is non-empty;
			// otherwise the base class is built directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Calls a static, parameterless ManufactureInstance on the named type. The 'as'
				// cast yields null if that method returns something that is not a
				// DigitalCertificate, which the check below turns into an exception.
				theObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as DigitalCertificate;
			}
			else
			{
				theObject = new DigitalCertificate();
			}
			if (theObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificate");
			}
			// Reset runs on every instance, including one the subclass factory has already
			// prepared, so callers always get an object in its reset state.
			theObject.Reset();
			return (DigitalCertificate)theObject;
		}

		#endregion Subclass manufacture
		#region Private Members

		#endregion Private Members

		#region Construction

		/// <summary>
		/// Protected, so code outside the class hierarchy must use ManufactureInstance and get the
		/// subclass redirection and Reset.
		/// </summary>
		protected DigitalCertificate() : base() { }

		#endregion Construction

		#region AomObjectBase Overrides


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DigitalCertificate";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Attribute Access

		/// <summary>
		/// Static copy of the name returned by AomSchemaClassName, readable without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DigitalCertificate";
		public const string EnforceExpiryDateSchemaName = "EnforceExpiryDate";
		[AomXmlAttribute()]
		public bool EnforceExpiryDate
		{
			get
			{
				object theObject;
				// A value stored in m_attributes takes priority; an attribute that was never set
				// reads as the schema default.
				if(m_attributes.TryGetValue(EnforceExpiryDateSchemaName,out theObject))
				{
					return Convert.ToBoolean(theObject);
				}
				else
				{
					AomAttribute aomAttribute;
					// Default lookups use the qualified key "AM.DigitalCertificate.<attribute>",
					// while values are stored under the bare schema name.
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate",out aomAttribute))
					{
						return Convert.ToBoolean(aomAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				AomAttribute aomAttribute;
				// When nothing is stored yet, the schema default becomes the reported old value
				// and isDefault marks it as such. If the schema also lacks the attribute, oldValue
				// stays null and isDefault stays false.
				if ((!m_attributes.TryGetValue(EnforceExpiryDateSchemaName,out oldValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate",out aomAttribute))
				{
					oldValue = Convert.ToBoolean(aomAttribute.Default);
					isDefault = true;
				}
				PropertyArgs propertyArgs = new PropertyArgs(this,EnforceExpiryDateSchemaName,true,value,oldValue,isDefault);
				// OnChanging runs before the value is stored, so an exception thrown here leaves
				// the attribute unchanged and starts no transaction.
				OnChanging(this,propertyArgs);
				// The value is written before the transaction begins, so a failure in the changed
				// handlers depends on Undo or Rollback to restore it.
				m_attributes[EnforceExpiryDateSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
				
				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					// The same args object goes to both notifications; only the action type is set
					// before the changed notification.
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this,propertyArgs);
					OnPropertyChanged(EnforceExpiryDateSchemaName);
					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// A business-rule violation is undone, and any other exception is rolled back.
					// Either way the exception is rethrown to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		public const string ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";
		[AomXmlAttribute()]
		public int ErrorIgnoreFlags
		{
			get
			{
				object theObject;
				// Same store-then-schema-default lookup as EnforceExpiryDate, converted with
				// Convert.ToInt32.
				if(m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName,out theObject))
				{
					return Convert.ToInt32(theObject);
				}
				else
				{
					AomAttribute aomAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags",out aomAttribute))
					{
						return Convert.ToInt32(aomAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Checked before any notification or store, so a rejected value changes nothing.
				// For example, -1 throws AomMinValueOutOfRangeException while 0 is accepted; there
				// is no upper bound here.
				if (value < 0)
				{
					AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this,ErrorIgnoreFlagsSchemaName,value);
					throw(exception);
				}
				object oldValue;
				bool isDefault = false;
				AomAttribute aomAttribute;
				// Old-value and default handling matches the other setters, with the default
				// converted to int.
				if ((!m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName,out oldValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags",out aomAttribute))
				{
					oldValue = Convert.ToInt32(aomAttribute.Default);
					isDefault = true;
				}
				PropertyArgs propertyArgs = new PropertyArgs(this,ErrorIgnoreFlagsSchemaName,true,value,oldValue,isDefault);
				OnChanging(this,propertyArgs);
				// Reached only for non-negative values, after OnChanging has accepted the change.
				m_attributes[ErrorIgnoreFlagsSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
				
				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this,propertyArgs);
					OnPropertyChanged(ErrorIgnoreFlagsSchemaName);
					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Same recovery rule as the other setters: Undo for business-rule violations,
					// Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		/// <summary>
		/// This attribute is also the key of DigitalCertificateCollection, so changing it on an
		/// item already in such a collection changes the value the collection keys it by.
		/// </summary>
		public const string RawCertificateDataSchemaName = "RawCertificateData";
		[AomXmlAttribute()]
		public string RawCertificateData
		{
			get
			{
				object theObject;
				if(m_attributes.TryGetValue(RawCertificateDataSchemaName,out theObject))
				{
					// Convert.ToString on the stored object; a stored null comes back as an empty
					// string rather than null.
					return Convert.ToString(theObject);
				}
				else
				{
					AomAttribute aomAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData",out aomAttribute))
					{
						return Convert.ToString(aomAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				AomAttribute aomAttribute;
				// Old-value and default handling matches the other setters, with the default
				// converted to string.
				if ((!m_attributes.TryGetValue(RawCertificateDataSchemaName,out oldValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData",out aomAttribute))
				{
					oldValue = Convert.ToString(aomAttribute.Default);
					isDefault = true;
				}
				PropertyArgs propertyArgs = new PropertyArgs(this,RawCertificateDataSchemaName,true,value,oldValue,isDefault);
				OnChanging(this,propertyArgs);
				// Assignment here also runs when DigitalCertificateCollection.SetKeyProperty sets
				// a key, so those key assignments raise the same notifications.
				m_attributes[RawCertificateDataSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
				
				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this,propertyArgs);
					OnPropertyChanged(RawCertificateDataSchemaName);
					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Same Undo-or-Rollback recovery, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		/// <summary>
		/// Kept as a plain string, so no date format or range is checked on assignment.
		/// </summary>
		public const string ExpiryDateSchemaName = "ExpiryDate";
		[AomXmlAttribute()]
		public string ExpiryDate
		{
			get
			{
				object theObject;
				if(m_attributes.TryGetValue(ExpiryDateSchemaName,out theObject))
				{
					// The string is returned as stored; it is not parsed as a date.
					return Convert.ToString(theObject);
				}
				else
				{
					AomAttribute aomAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate",out aomAttribute))
					{
						return Convert.ToString(aomAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				AomAttribute aomAttribute;
				// Old-value and default handling matches the other setters, with the default
				// converted to string.
				if ((!m_attributes.TryGetValue(ExpiryDateSchemaName,out oldValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate",out aomAttribute))
				{
					oldValue = Convert.ToString(aomAttribute.Default);
					isDefault = true;
				}
				PropertyArgs propertyArgs = new PropertyArgs(this,ExpiryDateSchemaName,true,value,oldValue,isDefault);
				OnChanging(this,propertyArgs);
				// Any string, including one that is not a date, is stored as given.
				m_attributes[ExpiryDateSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
				
				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this,propertyArgs);
					OnPropertyChanged(ExpiryDateSchemaName);
					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Same Undo-or-Rollback recovery, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		/// <summary>
		/// Free-form string attribute with the same getter and setter pattern as the others.
		/// </summary>
		public const string IssuedToSchemaName = "IssuedTo";
		[AomXmlAttribute()]
		public string IssuedTo
		{
			get
			{
				object theObject;
				if(m_attributes.TryGetValue(IssuedToSchemaName,out theObject))
				{
					// Convert.ToString on the stored object; a stored null comes back as an empty
					// string.
					return Convert.ToString(theObject);
				}
				else
				{
					AomAttribute aomAttribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo",out aomAttribute))
					{
						return Convert.ToString(aomAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				AomAttribute aomAttribute;
				// Old-value and default handling matches the other setters, with the default
				// converted to string.
				if ((!m_attributes.TryGetValue(IssuedToSchemaName,out oldValue)) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo",out aomAttribute))
				{
					oldValue = Convert.ToString(aomAttribute.Default);
					isDefault = true;
				}
				PropertyArgs propertyArgs = new PropertyArgs(this,IssuedToSchemaName,true,value,oldValue,isDefault);
				OnChanging(this,propertyArgs);
				// Stored only after OnChanging returns without throwing.
				m_attributes[IssuedToSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
				
				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this,propertyArgs);
					OnPropertyChanged(IssuedToSchemaName);
					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Same Undo-or-Rollback recovery, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		#endregion Attribute Access



		#region String Formatting

		/// <summary>
		/// Returns the object's Xml property, so string formatting and logging show the serialized
		/// form.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		#endregion
	}
}

namespace Eltator.AM
{
	/// <summary>
	/// Map of certificates keyed by their RawCertificateData string, with an array view attached by
	/// ManufactureInstance.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.DigitalCertificateCollection")]
	public class DigitalCertificateCollection : AomMap<string,DigitalCertificate>
	{
		#region Subclass manufacture
		/// <summary>
		/// Static redirection hook for the collection, independent of
		/// DigitalCertificate.SubClassAssembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Creates a new instance of class 'DigitalCertificateCollection'
		/// </summary>
		/// <returns>AM.DigitalCertificateCollection</returns>
		public static DigitalCertificateCollection ManufactureInstance()
		{
			DigitalCertificateCollection theObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Unlike the item factory, this calls the subclass's ManufactureInstance with a
				// single boolean argument, false. The subclass must therefore declare a matching
				// one-parameter static method.
				theObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as DigitalCertificateCollection;
			}
			else
			{
				// The default instance compares keys with InvariantCultureIgnoreCase, so two
				// certificates whose raw data differ only in letter case map to the same key.
				theObject = new DigitalCertificateCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if (theObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificateCollection");
			}
			// The array view is attached after Reset and only by this factory, so collections
			// built with the public constructor do not get one from this path.
			theObject.Reset();
			AomArray<Eltator.AM.DigitalCertificate> arrayView;
			arrayView = AomArray<Eltator.AM.DigitalCertificate>.ManufactureInstance(true);
			theObject.ArrayView = arrayView;
			return (DigitalCertificateCollection)theObject;
		}

		#endregion Subclass manufacture
		#region Private Members
		/// <summary>
		/// Next number NextKey will try. ResetNamingServiceCounter sets it to 1.
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion Private Members

		#region Construction

		/// <summary>
		/// This protected constructor calls base() without a comparer, unlike the public one.
		/// </summary>
		protected DigitalCertificateCollection():base()
		{
			// Names the item attribute used as the map key; GetKeyProperty and SetKeyProperty
			// below read and write that same attribute.
			base.SetKey("RawCertificateData");
		}

		/// <summary>
		/// Writes the key through the RawCertificateData setter, so the item's notifications and
		/// transaction handling run.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o,object value)
		{
			((DigitalCertificate)o).RawCertificateData = (string)value;
		}
	
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((DigitalCertificate)o).RawCertificateData;
		}

		/// <summary>
		/// Elements the map creates go through DigitalCertificate.ManufactureInstance, so that
		/// class's subclass redirection applies.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return DigitalCertificate.ManufactureInstance();
		}
		/// <summary>
		/// Public constructor, so callers can choose the key comparer; it still keys by
		/// RawCertificateData.
		/// </summary>
		public DigitalCertificateCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey("RawCertificateData");
		}
		#endregion Construction
		#region AomObjectBase Overrides


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DigitalCertificateCollection";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region Naming Service
		/// <summary>
		/// Restarts generated key numbering at 1.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// Static and shared by every collection of this type; "*" marks where the counter is
		/// inserted. A pattern without "*" makes every first candidate the same string.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// Builds a candidate from the pattern, then asks AomMapNamingServiceString.Next for
		/// another candidate while the current one is already a key. The counter is bumped once per
		/// collision and once more on return. For example, with the counter at 1 and no "New Item
		/// (1)" key, this returns "New Item (1)" and leaves the counter at 2. If that key exists,
		/// one Next call follows and the counter ends at 3.
		/// </summary>
		protected override string NextKey()
		{
			string result = NamingServicePattern;
			result = result.Replace("*",NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(result))
			{
				result = AomMapNamingServiceString.Next(result,NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return (result);
		}

		#endregion Naming Service

		#region Attribute Access

		public static string AomStaticSchemaClassName = "AM.DigitalCertificateCollection";
		#endregion Attribute Access

		#region String Formatting

		/// <summary>
		/// Returns the Xml property, as the item classes do.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		#endregion
	}
}

namespace Eltator.AM
{
	/// <summary>
	/// Item type with no attributes of its own beyond those it inherits from RuleItem, built
	/// through the same factory pattern as DigitalCertificate.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.Drive")]
	public class Drive : RuleItem
	{
		#region Subclass manufacture
		/// <summary>
		/// Static subclass hook for Drive, separate from the certificate and collection hooks.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Creates a new instance of class 'Drive'
		/// </summary>
		/// <returns>AM.Drive</returns>
		public static Drive ManufactureInstance()
		{
			Drive theObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Expects a parameterless static ManufactureInstance on the subclass; a result
				// that is not a Drive becomes null and triggers the exception below.
				theObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Drive;
			}
			else
			{
				theObject = new Drive();
			}
			if (theObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Drive");
			}
			// Reset runs on every returned Drive, whether it came from the subclass factory or the
			// constructor.
			theObject.Reset();
			return (Drive)theObject;
		}

		#endregion Subclass manufacture
		#region Private Members

		#endregion Private Members

		#region Construction

		/// <summary>
		/// Protected, so outside code creates drives through ManufactureInstance.
		/// </summary>
		protected Drive() : base() { }

		#endregion Construction

		#region AomObjectBase Overrides


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.Drive";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Attribute Access

		/// <summary>
		/// Static copy of the name returned by AomSchemaClassName.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Drive";
		#endregion Attribute Access



		#region String Formatting

		/// <summary>
		/// Returns the serialized Xml as the string form.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		#endregion
	}
}

namespace Eltator.AM
{
	/// <summary>
	/// Map of drives keyed by their Path value, with the same factory, keying and naming behaviour
	/// as DigitalCertificateCollection.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.DriveCollection")]
	public class DriveCollection : AomMap<string,Drive>
	{
		#region Subclass manufacture
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Creates a new instance of class 'DriveCollection'
		/// </summary>
		/// <returns>AM.DriveCollection</returns>
		public static DriveCollection ManufactureInstance()
		{
			DriveCollection theObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Passes one boolean argument, false, to the subclass's ManufactureInstance, so
				// the subclass needs a matching one-parameter static method.
				theObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as DriveCollection;
			}
			else
			{
				// Keys compare case-insensitively under the invariant culture, so paths that
				// differ only in case collide.
				theObject = new DriveCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if (theObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DriveCollection");
			}
			// Reset first, then a new array view of drives is attached.
			theObject.Reset();
			AomArray<Eltator.AM.Drive> arrayView;
			arrayView = AomArray<Eltator.AM.Drive>.ManufactureInstance(true);
			theObject.ArrayView = arrayView;
			return (DriveCollection)theObject;
		}

		#endregion Subclass manufacture
		#region Private Members
		protected ulong NamingServiceCounter;
		#endregion Private Members

		#region Construction

		/// <summary>
		/// Protected constructor without a comparer; it keys by Path.
		/// </summary>
		protected DriveCollection():base()
		{
			base.SetKey("Path");
		}

		/// <summary>
		/// Assigns the key through the Path property on the drive, so any logic in that setter
		/// runs.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o,object value)
		{
			((Drive)o).Path = (string)value;
		}
	
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((Drive)o).Path;
		}

		/// <summary>
		/// New elements come from Drive.ManufactureInstance, honouring Drive's subclass
		/// redirection.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Drive.ManufactureInstance();
		}
		/// <summary>
		/// Public constructor that lets callers choose the comparer; items are still keyed by Path.
		/// </summary>
		public DriveCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey("Path");
		}
		#endregion Construction
		#region AomObjectBase Overrides


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DriveCollection";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region Naming Service
		/// <summary>
		/// Restarts generated key numbering at 1.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// Shared across all drive collections; "*" is replaced by the counter.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// Same numbering rule as the certificate collection: the counter is bumped for each
		/// collision and once more after the free key is found.
		/// </summary>
		protected override string NextKey()
		{
			string result = NamingServicePattern;
			result = result.Replace("*",NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(result))
			{
				result = AomMapNamingServiceString.Next(result,NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return (result);
		}

		#endregion Naming Service

		#region Attribute Access

		public static string AomStaticSchemaClassName = "AM.DriveCollection";
		#endregion Attribute Access

		#region String Formatting

		/// <summary>
		/// String form is the serialized Xml.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		#endregion
	}
}
