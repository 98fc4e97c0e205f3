/*
 * Holds one audit event description as a schema-backed object: scalar values live in the base
 * class's m_attributes map and the parameter dictionary in m_objects. Each scalar getter returns
 * the stored value, else the static schema default, else throws. Each setter works out the old
 * value the same way, raises Changing, stores the new value and passes to CommitChange.
 * CommitChange raises Changed and PropertyChanged inside the transaction manager's transaction
 * when there is one. ManufactureInstance builds and resets instances, optionally as a configured
 * subclass.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using Common.Auditing.Schema;

namespace Common.Auditing
{
	/// <summary>
	/// AomClass EventDescription: the readable name, description and message format of one audit
	/// event, and descriptions of its parameters (the schema class Common.Auditing.EventDescription,
	/// keyed by EventID in EventDescriptionDictionary).
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="Common.Auditing.EventDescription" )]
	public class EventDescription : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// These are static and shared: once both this and SubClassName are set, every later
		/// ManufactureInstance call builds the named type instead.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "Common.Auditing.EventDescription";

		public const string ParameterDescriptionsSchemaName = "ParameterDescriptions";

		/// <summary>
		/// The constructor is protected, so outside code obtains instances through
		/// ManufactureInstance, which also resets them.
		/// </summary>
		protected EventDescription() : base()
		{
		}

		public static EventDescription ManufactureInstance()
		{
			EventDescription newInstance = null;

			// An empty SubClassName counts as unset, and the plain class is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type generatedType = SubClassAssembly.GetType(SubClassName);
				// The named type must offer a static ManufactureInstance taking no arguments. A
				// result that is not an EventDescription becomes null through the as-cast.
				newInstance = generatedType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EventDescription;

				Debug.Assert(newInstance != null);
			}
			else
				newInstance = new EventDescription();

			// Debug.Assert runs only in builds with DEBUG defined, so this check is what reports a
			// null result in the others.
			if (newInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class EventDescription");

			newInstance.Reset();
			return newInstance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return CommonAuditingSchema.Definition; }
		}

		public const string EventIDSchemaName = "EventID";

		/// <summary>
		/// When no value has been set, the schema's default value is used.
		/// </summary>
		[AomXmlAttribute]
		public int EventID
		{
			get
			{
				object value;
				// Any stored value wins, even one equal to the default. Only an absent key falls
				// back to the schema, and reading never stores anything.
				if (m_attributes.TryGetValue(EventIDSchemaName, out value))
				{
					return Convert.ToInt32(value);
				}

				AomAttribute attributeSchemaValue;
				if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.EventID", out attributeSchemaValue))
				{
					return Convert.ToInt32(attributeSchemaValue.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventDescription.EventID' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				// The flag is true only when nothing was stored and the reported old value is the
				// schema default. If the schema lacks the attribute too, the old value stays null
				// and the flag false.
				bool isSecondary = false;

				if (m_attributes.TryGetValue(EventIDSchemaName, out oldValue) == false)
				{
					AomAttribute attributeSchemaValue;
					if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.EventID", out attributeSchemaValue))
					{
						oldValue = Convert.ToInt32(attributeSchemaValue.Default);
						isSecondary = true;
					}
				}

				// For example, setting EventID to 7 and then to 9 reports 9 as new and 7 as old,
				// with the flag false on the second call.
				PropertyArgs args = new PropertyArgs(this, EventIDSchemaName, true, value, oldValue, isSecondary);
				// Changing is raised before the store, so a handler that throws leaves the stored
				// value as it was and no transaction is begun.
				base.OnChanging(this, args);
				m_attributes[EventIDSchemaName] = value;
				CommitChange(args, EventIDSchemaName);
			}
		}

		public const string ActualNameSchemaName = "ActualName";

		/// <summary>
		/// When no value has been set, the schema's default value is used.
		/// </summary>
		[AomXmlAttribute]
		public string ActualName
		{
			get
			{
				object value;
				// A stored null reads back as an empty string, because Convert.ToString maps null
				// to empty. The key's presence keeps the schema default from being used.
				// Description and FormatString behave the same way.
				if (m_attributes.TryGetValue(ActualNameSchemaName, out value))
				{
					return Convert.ToString(value);
				}

				AomAttribute attributeSchemaValue;
				if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.ActualName", out attributeSchemaValue))
				{
					return Convert.ToString(attributeSchemaValue.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventDescription.ActualName' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isSecondary = false;

				if (m_attributes.TryGetValue(ActualNameSchemaName, out oldValue) == false)
				{
					AomAttribute attributeSchemaValue;
					if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.ActualName", out attributeSchemaValue))
					{
						oldValue = Convert.ToString(attributeSchemaValue.Default);
						isSecondary = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ActualNameSchemaName, true, value, oldValue, isSecondary);
				base.OnChanging(this, args);
				m_attributes[ActualNameSchemaName] = value;
				CommitChange(args, ActualNameSchemaName);
			}
		}

		public const string DescriptionSchemaName = "Description";

		/// <summary>
		/// When no value has been set, the schema's default value is used.
		/// </summary>
		[AomXmlAttribute]
		public string Description
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(DescriptionSchemaName, out value))
				{
					return Convert.ToString(value);
				}

				AomAttribute attributeSchemaValue;
				if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.Description", out attributeSchemaValue))
				{
					return Convert.ToString(attributeSchemaValue.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventDescription.Description' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isSecondary = false;

				if (m_attributes.TryGetValue(DescriptionSchemaName, out oldValue) == false)
				{
					AomAttribute attributeSchemaValue;
					if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.Description", out attributeSchemaValue))
					{
						oldValue = Convert.ToString(attributeSchemaValue.Default);
						isSecondary = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, isSecondary);
				base.OnChanging(this, args);
				m_attributes[DescriptionSchemaName] = value;
				CommitChange(args, DescriptionSchemaName);
			}
		}

		public const string FormatStringSchemaName = "FormatString";

		/// <summary>
		/// When no value has been set, the schema's default value is used.
		/// </summary>
		[AomXmlAttribute]
		public string FormatString
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(FormatStringSchemaName, out value))
				{
					return Convert.ToString(value);
				}

				AomAttribute attributeSchemaValue;
				if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.FormatString", out attributeSchemaValue))
				{
					return Convert.ToString(attributeSchemaValue.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventDescription.FormatString' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isSecondary = false;

				if (m_attributes.TryGetValue(FormatStringSchemaName, out oldValue) == false)
				{
					AomAttribute attributeSchemaValue;
					if (CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventDescription.FormatString", out attributeSchemaValue))
					{
						oldValue = Convert.ToString(attributeSchemaValue.Default);
						isSecondary = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, FormatStringSchemaName, true, value, oldValue, isSecondary);
				base.OnChanging(this, args);
				m_attributes[FormatStringSchemaName] = value;
				CommitChange(args, FormatStringSchemaName);
			}
		}

		/// <summary>
		/// The first read creates, stores and subscribes an empty dictionary.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public EventParameterDescriptionDictionary ParameterDescriptions
		{
			get
			{
				object value;
				// The setter removes the key rather than storing null, so a hit here holds the
				// current dictionary.
				if (m_objects.TryGetValue(ParameterDescriptionsSchemaName, out value))
				{
					return (EventParameterDescriptionDictionary)value;
				}

				// The dictionary is created and subscribed without raising Changing or Changed. If
				// the factory returns null, nothing is stored and the next read tries again.
				EventParameterDescriptionDictionary created = EventParameterDescriptionDictionary.ManufactureInstance();
				if (created != null)
				{
					m_objects[ParameterDescriptionsSchemaName] = created;
					SubscribeToChildObject(ParameterDescriptionsSchemaName, created);
				}
				return created;
			}
			set
			{
				// An owned dictionary is refused before any event is raised; null is accepted and
				// clears the slot.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				m_objects.TryGetValue(ParameterDescriptionsSchemaName, out oldValue);
				// This is computed before the store, so it describes the slot as it was before
				// this assignment.
				bool usingDefault = IsObjectNull(ParameterDescriptionsSchemaName);
				PropertyArgs args = new PropertyArgs(this, ParameterDescriptionsSchemaName, true, value, oldValue, usingDefault);
				OnChanging(this, args);
				// Only the dictionary that ends up in the slot stays subscribed; the replaced one
				// is unsubscribed first.
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(ParameterDescriptionsSchemaName);
				}
				if (value == null)
				{
					// With the key gone, the next read manufactures a fresh empty dictionary.
					m_objects.Remove(ParameterDescriptionsSchemaName);
				}
				else
				{
					m_objects[ParameterDescriptionsSchemaName] = value;
					SubscribeToChildObject(ParameterDescriptionsSchemaName, value);
				}
				// This change is reported as Update, whereas the scalar setters use the default
				// Modify.
				CommitChange(args, ParameterDescriptionsSchemaName, ValroTro.Aom.Events.Action.Update);
			}
		}

		/// <summary>
		/// Raises Changed and PropertyChanged inside a transaction; a business-rule violation is
		/// undone and any other failure rolled back before the exception goes on.
		/// </summary>
		private void CommitChange(PropertyArgs args, string schemaName, ValroTro.Aom.Events.Action type = ValroTro.Aom.Events.Action.Modify)
		{
			// The new value is already stored when this runs. With no transaction manager, a
			// failing handler leaves it in place and the exception still propagates.
			ValroTro.Aom.Transactions.Manager manager = base.TransactionManager;
			try
			{
				if (manager != null)
					manager.BeginTransaction();

				// The action is set only after Changing has fired, so Changing handlers see the
				// args before Type is assigned.
				args.Type = type;
				base.OnChanged(this, args);
				base.OnPropertyChanged(schemaName);

				// Commit is skipped when a handler throws, leaving the catch to close the
				// transaction.
				if (manager != null)
					manager.Commit();
			}
			catch (System.Exception ex)
			{
				if (ex is AomBusinessRuleViolationException)
				{
					if (manager != null)
						manager.Undo();
				}
				else
				{
					if (manager != null)
						manager.Rollback();
				}
				// Rethrowing with a bare throw keeps the original stack trace.
				throw;
			}
		}

		/// <summary>
		/// Returns the base object's XML rather than a short name.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}
	}
}
