/*
 * Represents a rule item that points to an ApplicationGroup by name. It stores a Group string and
 * a TrustedOwnershipChecking flag in the inherited m_attributes map. If a value was never set, a
 * getter falls back to the default from AMSchema's static schema, and throws if the schema has no
 * entry. Setters record the old value for the change events, store the new one, then raise the
 * notifications inside a transaction when a manager exists. GroupObject is read-only in effect: it
 * resolves the referenced group from the Group attribute through a named resolver.
 */
using System;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ApplicationGroupReference")]
	public class ApplicationGroupReference : RuleItem
	{
		public static string AomStaticSchemaClassName = "AM.ApplicationGroupReference";

		/// <summary>
		/// If the assembly is set and SubClassName is non-empty, ManufactureInstance builds that
		/// type instead, with the same reflection and null checks as ApplicationGroup.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#region Constructors
		protected ApplicationGroupReference() : base()
		{

		}
		#endregion

		public static ApplicationGroupReference ManufactureInstance()
		{
			ApplicationGroupReference result = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type t = SubClassAssembly.GetType( SubClassName );
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ApplicationGroupReference;
				if ( result == null )
				{
				}
			}
			else
			{
				result = new ApplicationGroupReference();
			}
			if ( result == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReference");
			}
			result.Reset();
			return result;
		}

		#region Object Model

		#region Schema Attributes
		#endregion

		#region Attributes
		// Attribute and object name constants
		public const string GroupSchemaName = "Group";
		/// <summary>
		/// These names are the keys in m_attributes and the property names carried in PropertyArgs.
		/// </summary>
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";

		// Attribute accessor properties
		[AomXmlAttribute]
		public string Group
		{
			get
			{
				object value;
				// A stored value always wins. A stored null is converted to an empty string by
				// Convert.ToString.
				if( m_attributes.TryGetValue(GroupSchemaName, out value)) {
					return System.Convert.ToString(value);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute attr;
				// Without a stored value, the default comes from the static schema entry named
				// with the class-qualified attribute name.
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out attr)) {
					return System.Convert.ToString(attr.Default);
				}
				// This is reached only when neither a stored value nor a schema entry exists.
				throw new ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.Group' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool bUsingDefaultValue = false;
				// If nothing is stored, the schema default becomes the old value and
				// bUsingDefaultValue is set to true. If the schema has no entry, the old value
				// stays null and the flag stays false.
				if (!m_attributes.TryGetValue(GroupSchemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute attrDef;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out attrDef))
					{
						oldValue = System.Convert.ToString(attrDef.Default);
						bUsingDefaultValue = true;
					}

				}
				PropertyArgs _args = new PropertyArgs(this, GroupSchemaName, true, value, oldValue, bUsingDefaultValue);
				OnChanging(this, _args);
				// Attributes have no ownership check or null removal, so any value, including
				// null, is stored as given before the transaction starts.
				m_attributes[GroupSchemaName] = value;
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "Group" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// As in the object setters, Undo handles business-rule violations, Rollback
					// handles everything else, and the exception is rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		// Attribute accessor properties
		[AomXmlAttribute]
		public bool TrustedOwnershipChecking
		{
			get
			{
				object value;
				if( m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out value)) {
					// Convert.ToBoolean reads a stored null as false.
					return System.Convert.ToBoolean(value);
				}
				ValroTro.Aom.Schema.Structures.AomAttribute attr;
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out attr)) {
					return System.Convert.ToBoolean(attr.Default);
				}
				throw new ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.TrustedOwnershipChecking' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool bUsingDefaultValue = false;
				if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomAttribute attrDef;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out attrDef))
					{
						// The default is converted to bool, so the old value in PropertyArgs has
						// the same type as the new one.
						oldValue = System.Convert.ToBoolean(attrDef.Default);
						bUsingDefaultValue = true;
					}

				}
				PropertyArgs _args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, bUsingDefaultValue);
				OnChanging(this, _args);
				m_attributes[TrustedOwnershipCheckingSchemaName] = value;
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "TrustedOwnershipChecking" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		#endregion

		#region Objects
		// Object accessor properties
		[AomObjectReference(ReferenceResolver="AM.ApplicationGroups.Resolver",ReferenceType="AM.ApplicationGroup", AttributeName = "Group")]
		[Browsable(false)]
		public ApplicationGroup GroupObject
		{
			get
			{
				// The resolver looks up the group named by the Group attribute. The as cast
				// returns null when nothing is found or the result is not an ApplicationGroup.
				ApplicationGroup result = m_transactionManager.ResolveReference( "AM.ApplicationGroups.Resolver", GroupSchemaName, this ) as ApplicationGroup;
				return result;
			}
			// Assignments are ignored. To point at a different group, set Group instead.
			set
			{
				// don't allow assignments to object references. The object referenced is read from the resolver
			}
		}
		#endregion

		#region Parents
		#endregion

		#region Children
		#endregion

		#region Operations
		#endregion

		#endregion

		#region Definition
		// AomSchemaClassName Property override
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.ApplicationGroupReference";
			}
		}

		// AomSchemaDefinition Property override
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		/// <summary>
		/// Like the other classes here, ToString yields the object's XML form.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}
}
}
