/*
 * Holds a reporting server's settings as named entries in the inherited attribute store of an AOM
 * object: a name, a plain and a secure HTTP port, and two flags. Each getter returns the stored
 * entry if there is one. If not, it falls back to the default of the matching
 * "AM.PDMReportingServer.<name>" attribute in AMSchema's static definition, and throws if that is
 * missing too. Each setter raises a changing event and stores the value, then raises changed and
 * property-changed notifications inside an optional transaction, undoing or rolling back on
 * failure. Instances come from ManufactureInstance, which can build a configured subclass by
 * reflection and resets every instance before returning it.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// Description for PDMReportingServer.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.PDMReportingServer")]
	[Serializable()]
	public class PDMReportingServer : AomObject
	{
		// Assembly and class name information for instantiating the class
		//	 when manufactured by ManufactureInstance() 
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Works together with SubClassAssembly: only when both are set and this name is non-empty
		/// does ManufactureInstance look this type up in that assembly and call its static
		/// ManufactureInstance instead of the protected constructor.
		/// </summary>
		public static string SubClassName;

		// Name or id of the AOM Schema Definition used by this class
		public static string AomStaticSchemaClassName = "AM.PDMReportingServer";

		// The name of Properties
		public const string ReportingServerNameSchemaName = "ReportingServerName";

		/// <summary>
		/// Each of these names is the key for its value in m_attributes, and with the
		/// "AM.PDMReportingServer." prefix it is the key for its default in the static schema's
		/// attribute table.
		/// </summary>
		public const string ReportingServerHttpPortSchemaName = "ReportingServerHttpPort";

		public const string ReportingServerSecureHttpPortSchemaName = "ReportingServerSecureHttpPort";

		public const string ReportingServerSecureConnectionSchemaName = "ReportingServerSecureConnection";

		public const string ReportingServerIgnoreCertificateErrorsSchemaName = "ReportingServerIgnoreCertificateErrors";

		// Static member variables
		#region Static member variables
		#endregion // Static member variables

		// Constructors 
		#region Constructors
		protected PDMReportingServer() : base()
		{
		}
		// Factory pattern constructor. It allows subclass extension of this class.
		public static PDMReportingServer ManufactureInstance()
		{
			PDMReportingServer instance = null;
			// All three conditions must hold for the subclass path; for example a SubClassName of
			// "" with an assembly set still falls through to the plain constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// SubClassName must be a type name that SubClassAssembly contains, because the
				// result of GetType is used directly on the next line.
				Type type = SubClassAssembly.GetType(SubClassName);
				// With BindingFlags.InvokeMethod, a null target and null arguments, this calls a
				// static parameterless method named ManufactureInstance; the as-cast yields null
				// if that method returns something that is not a PDMReportingServer.
				instance = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, null) as PDMReportingServer;
			}
			else
			{
				instance =	new PDMReportingServer();
			}
			// Null is reached only through the subclass path, when the reflected factory's result
			// fails the cast.
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PDMReportingServer");
			}
			// Reset runs on the instance from either path before it is handed out, so callers
			// never receive an instance that skipped it.
			instance.Reset();
			return instance;
		}
		#endregion // Constructors

		#region Augmented_AOM_Operations

		#region Aom_Schema_Definition
		/// <summary>
		/// Aom Schema definition name of the class
		/// <returns>Aom Schema definition name of the class as a string</returns>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get {
				// Reads the public static field, so assigning AomStaticSchemaClassName changes the
				// reported name for every instance at once.
				return AomStaticSchemaClassName;
			}
		}
		
		/// <summary>
		/// Aom Schema definition of an instance of PDMReportingServer
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get {
				// This is the same shared definition whose Static.Attributes table the getters and
				// setters below query for defaults.
				return AMSchema.Definition;
			}
		}
		#endregion // Aom_Schema_Definition

		#endregion // Augmented_AOM_Operations

		#region  Attributes 
		#region ReportingServerName
		/// <summary>
		/// Name of the 'ReportingServerName'  Attribute
		///	Data Type: string
		/// </summary>

		/// <summary>
		/// Getter and setter for 'ReportingServerName' attribute.
		/// </summary>
		[AomXmlAttribute]
		public string ReportingServerName
		{
			get
			{
				// A stored entry takes precedence over the schema default, even when the stored
				// value is null.
				object value = null;
				if (m_attributes.TryGetValue(ReportingServerNameSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute = null;
					// The schema key is class-qualified; for this property it is
					// "AM.PDMReportingServer.ReportingServerName".
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerNameSchemaName, out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					else
					{
						// Thrown only when neither the instance nor the schema holds the
						// attribute, meaning the name constant and the schema no longer match.
						throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer." + ReportingServerNameSchemaName + "' is not defined in the static schema " + 
							"Bravitor.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// The old value sent with the event is the stored value if present; otherwise it
				// is the schema default, with isValueDefault set to true. If the schema has no
				// entry, oldValue stays null and isValueDefault stays false.
				object oldValue = null;
				bool isValueDefault = false;
				if (!m_attributes.TryGetValue(ReportingServerNameSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerNameSchemaName, out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isValueDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerNameSchemaName, true, value, oldValue, isValueDefault);

				// OnChanging runs before anything is stored, so an exception from a changing
				// handler leaves m_attributes untouched and starts no transaction.
				OnChanging(this, eventArgs);
				// The new value is stored before the transaction begins, and the catch block does
				// not write the old value back itself; whether it is restored depends on the
				// transaction manager's Undo or Rollback.
				m_attributes[ReportingServerNameSchemaName] = value;
				// When there is no transaction manager, the notifications still run, but a failure
				// in them leaves the new value stored.
				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   // Type is set to Action.Set only after the changing event, so only the changed
				   // notification carries it.
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(ReportingServerNameSchemaName);
				   // Commit is reached only after both OnChanged and OnPropertyChanged have
				   // returned without throwing.
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch (Exception e)
				{
					// A business rule violation ends the transaction with Undo, while any other
					// exception ends it with Rollback; in both cases the exception is rethrown.
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					// Rethrowing means the caller sees the failure only after the transaction has
					// been ended.
					throw e;
				}
			}
		}
		#endregion // ReportingServerName


		#region ReportingServerHttpPort
		/// <summary>
		/// Name of the 'ReportingServerHttpPort'  Attribute
		///	Data Type: ushort
		/// </summary>

		/// <summary>
		/// Getter and setter for 'ReportingServerHttpPort' attribute.
		/// </summary>
		[AomXmlAttribute]
		public ushort ReportingServerHttpPort
		{
			get
			{
				object value = null;
				if (m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out value))
				{
					// Convert.ToUInt16 throws an OverflowException for a stored number outside
					// 0..65535, such as 70000, and a FormatException for a non-numeric string.
					return Convert.ToUInt16(value);
				}
				else
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerHttpPortSchemaName, out schemaAttribute))
					{
						// The schema default goes through the same conversion, so a default that
						// does not fit in a ushort fails here the same way.
						return Convert.ToUInt16(schemaAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer." + ReportingServerHttpPortSchemaName + "' is not defined in the static schema " + 
							"Bravitor.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				if (value < 0)
				{
					AomMinValueOutOfRangeException minException = new AomMinValueOutOfRangeException(this, ReportingServerHttpPortSchemaName, value);
					throw minException;
				}
				object oldValue = null;
				bool isValueDefault = false;
				if (!m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerHttpPortSchemaName, out schemaAttribute))
					{
						// Converting the default to ushort gives the event an old value of the
						// same type as the new one.
						oldValue = Convert.ToUInt16(schemaAttribute.Default);
						isValueDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerHttpPortSchemaName, true, value, oldValue, isValueDefault);

				OnChanging(this, eventArgs);
				// The value is stored as a boxed ushort, so the getter's conversion of stored
				// values is a plain unboxing in the usual case.
				m_attributes[ReportingServerHttpPortSchemaName] = value;
				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(ReportingServerHttpPortSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // ReportingServerHttpPort


		#region ReportingServerSecureHttpPort
		/// <summary>
		/// Name of the 'ReportingServerSecureHttpPort'  Attribute
		///	Data Type: ushort
		/// </summary>

		/// <summary>
		/// Getter and setter for 'ReportingServerSecureHttpPort' attribute.
		/// </summary>
		[AomXmlAttribute]
		public ushort ReportingServerSecureHttpPort
		{
			get
			{
				object value = null;
				// The same lookup order as the plain port: the stored value, then the
				// "AM.PDMReportingServer.ReportingServerSecureHttpPort" schema default, then an
				// exception.
				if (m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out value))
				{
					return Convert.ToUInt16(value);
				}
				else
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerSecureHttpPortSchemaName, out schemaAttribute))
					{
						return Convert.ToUInt16(schemaAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer." + ReportingServerSecureHttpPortSchemaName + "' is not defined in the static schema " + 
							"Bravitor.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				if (value < 0)
				{
					AomMinValueOutOfRangeException minException = new AomMinValueOutOfRangeException(this, ReportingServerSecureHttpPortSchemaName, value);
					throw minException;
				}
				object oldValue = null;
				bool isValueDefault = false;
				if (!m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerSecureHttpPortSchemaName, out schemaAttribute))
					{
						// As with the plain port, the default is converted so that the old and new
						// event values are both ushort.
						oldValue = Convert.ToUInt16(schemaAttribute.Default);
						isValueDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerSecureHttpPortSchemaName, true, value, oldValue, isValueDefault);

				OnChanging(this, eventArgs);
				// Stored before the transaction starts; on failure, any restore is left to Undo or
				// Rollback, as in the other setters.
				m_attributes[ReportingServerSecureHttpPortSchemaName] = value;
				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(ReportingServerSecureHttpPortSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // ReportingServerSecureHttpPort


		#region ReportingServerSecureConnection
		/// <summary>
		/// Name of the 'ReportingServerSecureConnection'  Attribute
		///	Data Type: bool
		/// </summary>

		/// <summary>
		/// Getter and setter for 'ReportingServerSecureConnection' attribute.
		/// </summary>
		[AomXmlAttribute]
		public bool ReportingServerSecureConnection
		{
			get
			{
				object value = null;
				if (m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out value))
				{
					// Convert.ToBoolean accepts a bool, a number (zero is false, anything else
					// true) or a string such as "True" or "false"; other strings throw a
					// FormatException.
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerSecureConnectionSchemaName, out schemaAttribute))
					{
						return Convert.ToBoolean(schemaAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer." + ReportingServerSecureConnectionSchemaName + "' is not defined in the static schema " + 
							"Bravitor.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// The flag setters follow the name setter exactly, with no range check before the
				// changing event.
				object oldValue = null;
				bool isValueDefault = false;
				if (!m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerSecureConnectionSchemaName, out schemaAttribute))
					{
						oldValue = Convert.ToBoolean(schemaAttribute.Default);
						isValueDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerSecureConnectionSchemaName, true, value, oldValue, isValueDefault);

				OnChanging(this, eventArgs);
				m_attributes[ReportingServerSecureConnectionSchemaName] = value;
				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(ReportingServerSecureConnectionSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch (Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // ReportingServerSecureConnection


		#region ReportingServerIgnoreCertificateErrors
		/// <summary>
		/// Name of the 'ReportingServerIgnoreCertificateErrors'  Attribute
		///	Data Type: bool
		/// </summary>

		/// <summary>
		/// Getter and setter for 'ReportingServerIgnoreCertificateErrors' attribute.
		/// </summary>
		[AomXmlAttribute]
		public bool ReportingServerIgnoreCertificateErrors
		{
			get
			{
				object value = null;
				if (m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out value))
				{
					// The stored flag wins over the schema default, so a stored false overrides a
					// default of true.
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerIgnoreCertificateErrorsSchemaName, out schemaAttribute))
					{
						return Convert.ToBoolean(schemaAttribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer." + ReportingServerIgnoreCertificateErrorsSchemaName + "' is not defined in the static schema " + 
							"Bravitor.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue = null;
				bool isValueDefault = false;
				if (!m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer." + ReportingServerIgnoreCertificateErrorsSchemaName, out schemaAttribute))
					{
						oldValue = Convert.ToBoolean(schemaAttribute.Default);
						isValueDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ReportingServerIgnoreCertificateErrorsSchemaName, true, value, oldValue, isValueDefault);

				OnChanging(this, eventArgs);
				// Stored as a boxed bool before the transaction begins, matching the other
				// setters.
				m_attributes[ReportingServerIgnoreCertificateErrorsSchemaName] = value;
				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(ReportingServerIgnoreCertificateErrorsSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch (Exception e)
				{
					// The same split as the other setters: Undo for business rule violations and
					// Rollback for everything else, followed by a rethrow.
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // ReportingServerIgnoreCertificateErrors

		#endregion // Attributes

		#region  Objects 

		#endregion // Objects

		#region ToString()
		public override string ToString()
		{
			// Returns the inherited Xml property, so printing or logging an instance gives its
			// serialized form rather than a type name.
			return Xml;
		}


		#endregion // ToString()

	}
}
