using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using System.ComponentModel;
namespace Seldavo.AM
{
	/// <summary>
	/// Audit event filter
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.AuditEventFilter")]
	[Serializable]
	public class AuditEventFilter : AomObject
	{
		/// <summary>
		/// String constant for the File schema name
		/// </summary>
		public const string FileSchemaName = "File";

		/// <summary>
		/// String constant for the Events schema name
		/// </summary>
		public const string EventsSchemaName = "Events";

		/// <summary>
		/// Provides access to the subclass assembly, which can be set
		/// as an alternative to sub classing. If this is set the sub class
		/// will be extracted from this assembly and not from the core assembly
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Provides access to the sub class name that will be returned when calling
		/// ManufactureInstance instead of this class
		/// </summary>
		public static string SubClassName = null;
		///<summary>
		/// Constructor
		///</summary>
		protected AuditEventFilter()
		{
			
		}
		/// <summary>
		/// Factory method to get an instance of AuditEventFilter
		/// </summary>
		public static AuditEventFilter ManufactureInstance()
		{
			// The instance is always Reset before it is returned, so callers get schema defaults
			// regardless of which branch built it.
			AuditEventFilter theObject = null;
			
			// Check to see if we have an external assembly that we should
			// search for a sub class of this class instead
			if (SubClassAssembly != null &&
				SubClassName != null && SubClassName.Length>0)
			{
				// Assembly.GetType returns null for an unknown name, so the InvokeMember call
				// below would then throw a NullReferenceException rather than reach the null
				// check.
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a public static parameterless ManufactureInstance; a
				// result not assignable to AuditEventFilter becomes null through the as cast and
				// is reported below.
				theObject = subClassType.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFilter;
			}
			else
			{
				theObject = new AuditEventFilter();
			}
			// If we have not successfully created an instance
			if (theObject == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class AuditEventFilter");
			}
			// Reset runs on subclass instances too, so a subclass factory cannot rely on state it
			// set before returning.
			theObject.Reset();
			return theObject;
		}
		
		/// <summary>
		/// AomSchemaClassName property implementation, used to return the name of the Class from the static schema
		/// defeinition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.AuditEventFilter";
			}
		}
		
		/// <summary>
		/// AomSchemaDefinition property implementation, used to return the static schema definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// File Attribute implementation
		/// </summary>
		[AomXmlAttribute]
		public string File
		{
			get
			{
				// Check to see if the attribute has been set programatically before
				object value;
				// A stored value wins over the schema default even when it is null, and
				// Convert.ToString turns a stored null into an empty string.
				if (m_attributes.TryGetValue(FileSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				// The attribute has not been set so get its default
				AomAttribute attribute;
				// The schema key is the class name plus the attribute name; renaming either
				// without updating the schema makes every read of an unset File throw.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out attribute))
				{
					return Convert.ToString(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.File' is not defined " +
						"in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Get the current value, this will return the default if the item has not been set
				object currentValue;
				// True only when nothing had been stored and the schema supplied the old value, so
				// listeners can tell a first assignment from a change.
				bool defaultValueApplied = false;
				// Get the current value
				// Check to see if the value has been set
				if (!m_attributes.TryGetValue(FileSchemaName, out currentValue))
				{
					// Get the default value
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File", out attribute))
					{
						// If the schema lacks the attribute, currentValue stays null and the set
						// still proceeds, unlike the getter, which throws.
						currentValue = Convert.ToString(attribute.Default);
						defaultValueApplied = true;
					}
				}
				// Create the event args
				PropertyArgs eventArgs =
					new PropertyArgs(this, FileSchemaName, true, value, currentValue, defaultValueApplied);
				// Notify of the change starting
				OnChanging(this, eventArgs);
				// Set the new value
				m_attributes[FileSchemaName] = value;
				// Perform the transactional aspect of the set
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				// The value is already stored before the transaction begins, so the Changing
				// notification and the write sit outside it; only the Changed notifications and
				// the commit are covered.
				try
				{
					if (tm != null) tm.BeginTransaction();
					// Update the type of the notification
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					// Notify that the change has completed
					OnChanged(this, eventArgs);
					// Notify the property change event
					OnPropertyChanged(FileSchemaName);
					if (tm != null) tm.Commit();
				}
				catch (Exception ex)
				{
					// Special handling for business rule violation
					if (ex is AomBusinessRuleViolationException)
					{
						// Business rule violations raised by Changed handlers are undone rather
						// than rolled back; any other exception rolls back.
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					// Rethrow the exception
					throw ex;
				}
			}
		}
		/// <summary>
		/// Events Attribute implementation
		/// </summary>
		[AomXmlAttribute]
		public string Events
		{
			get
			{
				// Check to see if the attribute has been set programatically before
				object value;
				if (m_attributes.TryGetValue(EventsSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				// The attribute has not been set so get its default
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out attribute))
				{
					return Convert.ToString(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.Events' is not defined " +
						"in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Get the current value, this will return the default if the item has not been set
				object currentValue;
				bool defaultValueApplied = false;
				// Get the current value
				// Check to see if the value has been set
				if (!m_attributes.TryGetValue(EventsSchemaName, out currentValue))
				{
					// Get the default value
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events", out attribute))
					{
						// As with File, a missing schema entry leaves the old value null without
						// failing the set.
						currentValue = Convert.ToString(attribute.Default);
						defaultValueApplied = true;
					}
				}
				// Create the event args
				PropertyArgs eventArgs =
					new PropertyArgs(this, EventsSchemaName, true, value, currentValue, defaultValueApplied);
				// Notify of the change starting
				OnChanging(this, eventArgs);
				// Set the new value
				m_attributes[EventsSchemaName] = value;
				// Perform the transactional aspect of the set
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				// Events is stored as a plain string; this setter applies no parsing or validation
				// of the event list.
				try
				{
					if (tm != null) tm.BeginTransaction();
					// Update the type of the notification
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					// Notify that the change has completed
					OnChanged(this, eventArgs);
					// Notify the property change event
					OnPropertyChanged(EventsSchemaName);
					if (tm != null) tm.Commit();
				}
				catch (Exception ex)
				{
					// Special handling for business rule violation
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					// Rethrow the exception
					throw ex;
				}
			}
		}
		/// <summary>
		/// Returns the xml representation of the object when ToString() is requested.
		/// </summary>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public override string ToString()
		{
			// ToString yields the full XML serialization, so it can be costly to call on large
			// trees or in debug output.
			return Xml;
		}
		public static string AomStaticSchemaClassName = "AM.AuditEventFilter";
	}
}
