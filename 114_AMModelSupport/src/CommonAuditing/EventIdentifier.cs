/*
 * Wraps one audit event id as a schema-backed object whose EventID lives in the base class's
 * m_attributes map. Reading returns the stored value or the static schema default. Writing raises
 * Changing, stores the value, then raises Changed and PropertyChanged inside a transaction when a
 * manager exists. ManufactureInstance is the way to create instances, optionally as a configured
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

namespace Common.Auditing
{
	/// <summary>
	/// AomClass EventIdentifier: names one audit event by its id (the schema class
	/// Common.Auditing.EventIdentifier, keyed by EventID in EventIdentifierDictionary).
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="Common.Auditing.EventIdentifier" )]
	public class EventIdentifier : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// These are static settings: with both filled in, ManufactureInstance builds the named
		/// type for every caller that follows.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "Common.Auditing.EventIdentifier";

		public const string EventIDSchemaName = "EventID";

		protected EventIdentifier() : base()
		{
		}

		/// <summary>
		/// Creates the configured subclass through its static ManufactureInstance, or a plain
		/// EventIdentifier, then resets it.
		/// </summary>
		public static EventIdentifier ManufactureInstance()
		{
			EventIdentifier newInstance = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type generatedType = SubClassAssembly.GetType(SubClassName);
				// InvokeMember passes no arguments. A result of another type comes back null from
				// the as-cast and is reported by the check below in every build.
				newInstance = generatedType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EventIdentifier;

				Debug.Assert(newInstance != null);
			}
			else
				newInstance = new EventIdentifier();

			if (newInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class EventIdentifier");

			// Both paths end in Reset before the instance is handed out.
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
			get { return Common.Auditing.Schema.CommonAuditingSchema.Definition; }
		}

		/// <summary>
		/// The event's id; when no value has been set, the schema's default value is used.
		/// </summary>
		[AomXmlAttribute]
		public int EventID
		{
			get
			{
				object value;
				// Only a missing key falls back to the schema, and the fallback is recomputed on
				// each read without being stored.
				if (m_attributes.TryGetValue(EventIDSchemaName, out value))
				{
					return Convert.ToInt32(value);
				}

				AomAttribute attributeSchemaValue;
				if (Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventIdentifier.EventID", out attributeSchemaValue))
				{
					return Convert.ToInt32(attributeSchemaValue.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventIdentifier.EventID' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			// Changing is raised before the store and Changed inside the transaction, as for the
			// other generated attributes.
			set
			{
				object oldValue;
				bool isSecondary = false;

				if (m_attributes.TryGetValue(EventIDSchemaName, out oldValue) == false)
				{
					AomAttribute attributeSchemaValue;
					if (Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventIdentifier.EventID", out attributeSchemaValue))
					{
						oldValue = Convert.ToInt32(attributeSchemaValue.Default);
						// This marks that the old value came from the schema default rather than
						// from a stored value.
						isSecondary = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, EventIDSchemaName, true, value, oldValue, isSecondary);

				base.OnChanging(this, args);

				// The value is stored before the transaction begins. When no manager is present
				// and a Changed handler throws, nothing in this setter restores it.
				m_attributes[EventIDSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = base.TransactionManager;
				try
				{
					if (manager != null)
						manager.BeginTransaction();

					// Type is assigned after Changing has fired, so Changing handlers receive the
					// args before Type is set.
					args.Type = ValroTro.Aom.Events.Action.Modify;

					base.OnChanged(this, args);

					base.OnPropertyChanged(EventIDSchemaName);

					if (manager != null)
						manager.Commit();
				}
				catch (System.Exception ex)
				{
					// Business-rule violations are undone and other exceptions rolled back; Commit
					// is never reached in either case.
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

					throw;
				}
			}
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
