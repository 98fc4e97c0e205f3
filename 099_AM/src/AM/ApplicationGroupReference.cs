/*
 * Holds one rule item that points at an application group by name and carries two boolean flags,
 * all kept in the inherited m_attributes dictionary under the schema-name constants. Each getter
 * returns the stored value, falls back to the default declared in AMSchema.Definition.Static, and
 * throws if neither exists. Each setter raises OnChanging, stores the value, then raises OnChanged
 * and OnPropertyChanged inside a transaction from TransactionManager, calling Undo or Rollback if
 * those handlers throw. Instances come from ManufactureInstance, which can hand construction to a
 * configured subclass and calls Reset on the instance before returning it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.ApplicationGroupReference" )]
	public class ApplicationGroupReference : RuleItem
	{
		/// <summary>
		/// Static, so setting it together with SubClassName redirects ManufactureInstance for every
		/// caller in the process; the redirect happens only when both are set and the name is
		/// non-empty.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.ApplicationGroupReference";
		
		/// <summary>
		/// Key into m_attributes and the name passed to OnPropertyChanged; the static schema lookup
		/// uses the longer qualified name instead.
		/// </summary>
		public const string GroupSchemaName = "Group";
		
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		
		public const string GroupSilentDenySchemaName = "GroupSilentDeny";
		
		/// <summary>
		/// Protected, so code outside the class hierarchy obtains instances through
		/// ManufactureInstance, which also runs Reset.
		/// </summary>
		protected ApplicationGroupReference()
			: base()
		{
		}

		public static ApplicationGroupReference ManufactureInstance()
		{
			ApplicationGroupReference theInstance=null;

			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type subClassType = SubClassAssembly.GetType( SubClassName );

				// Calls the subclass's static ManufactureInstance with no arguments; a result that
				// is not an ApplicationGroupReference becomes null through the as cast and is
				// reported by the check below.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as ApplicationGroupReference;
			}
			else
			{
				theInstance = new ApplicationGroupReference();
			}

			if ( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ApplicationGroupReference" );
			}

			// Reset runs on both the default and the subclass path, so a subclass instance
			// receives it after its own factory has returned.
			theInstance.Reset();
			return theInstance;
		}

		#region Properties

		// *************** AomSchemaClassName

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Fixed name matching AomStaticSchemaClassName; it does not follow SubClassName,
				// so a subclass reports this name unless it overrides the property.
				return "AM.ApplicationGroupReference";
			}
		}

		// *************** AomSchemaDefinition

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		// *************** Group

		[AomXmlAttribute()]
		public string Group
		{
			get
			{
				// A stored value wins even when it equals the schema default.
				if (m_attributes.TryGetValue(GroupSchemaName, out object theValue) == true )
				{
					return Convert.ToString(theValue);
				}
				
				// Fallback when the attribute was never set: the schema default, looked up by the
				// fully qualified attribute name.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out AomAttribute theAttribute ) == true )
				{
					return Convert.ToString(theAttribute.Default);
				}
				
				throw new ApplicationException( "ERROR: The attribute 'AM.ApplicationGroupReference.Group' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}

			set
			{
				// defaulted tells listeners that currentValue came from the schema default rather
				// than an earlier assignment; if the schema has no entry either, currentValue
				// stays null and defaulted stays false.
				bool defaulted = false;
				if ( m_attributes.TryGetValue(GroupSchemaName, out object currentValue) == false )
				{
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out AomAttribute theAttribute ) == true )
					{
						currentValue = Convert.ToString(theAttribute.Default);
						defaulted = true;
					}
				}
				
				// Carries the new and old values to OnChanging and, once its Type is set to
				// Modified, to OnChanged.
				PropertyArgs cea = new PropertyArgs( this, GroupSchemaName, true, value, currentValue, defaulted );

				// Raised before the value is stored and outside the transaction, so an exception
				// here leaves m_attributes unchanged.
				OnChanging( this, cea );

				// Stored before the transaction begins; the catch block below does not put the old
				// value back itself.
				m_attributes[GroupSchemaName] = value;

				// Read once into a local so the same manager, or null, serves begin, commit and
				// recovery; with no manager the change and its events happen without a
				// transaction.
				Manager theTransactionManager = TransactionManager;
				try
				{
					theTransactionManager?.BeginTransaction();

					cea.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, cea );

					OnPropertyChanged( GroupSchemaName );

					theTransactionManager?.Commit();
				}
				catch ( Exception e )
				{
					// Business rule violations raised by the handlers lead to Undo, every other
					// exception to Rollback; in both cases the exception is rethrown to the
					// caller.
					if ( e is AomBusinessRuleViolationException )
					{
						theTransactionManager?.Undo();
					}
					else
					{
						theTransactionManager?.Rollback();
					}

					throw e;
				}
			}
		}

		[AomObjectReference( AttributeName = "Group", ReferenceResolver = "AM.ApplicationGroups.Resolver", ReferenceType = "AM.ApplicationGroup" )]
		[Browsable(false)]
		public ApplicationGroup GroupObject
		{
			get
			{
				// Resolves the stored Group name through the named resolver on every read; any
				// result that is not an ApplicationGroup, including no result, yields null.
				if ( m_transactionManager.ResolveReference("AM.ApplicationGroups.Resolver", GroupSchemaName, this) is ApplicationGroup theReference )
				{
					return theReference;
				}
				
				return null;
			}
			
			set
			{
			}
		}

		// *************** TrustedOwnershipChecking

		[AomXmlAttribute()]
		public bool TrustedOwnershipChecking
		{
			get
			{
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out object theValue) == true )
				{
					// Convert.ToBoolean accepts a stored bool and also convertible values such as
					// the string "true".
					return Convert.ToBoolean(theValue);
				}
				
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out AomAttribute theAttribute ) == true )
				{
					return Convert.ToBoolean(theAttribute.Default);
				}
				
				throw new ApplicationException( "ERROR: The attribute 'AM.ApplicationGroupReference.TrustedOwnershipChecking' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}

			set
			{
				bool defaulted = false;
				if ( m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out object currentValue) == false )
				{
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out AomAttribute theAttribute ) == true )
					{
						currentValue = Convert.ToBoolean(theAttribute.Default);
						defaulted = true;
					}
				}
				
				// Same sequence as the Group setter: old value or schema default captured,
				// OnChanging, store, then events inside the transaction.
				PropertyArgs cea = new PropertyArgs( this, TrustedOwnershipCheckingSchemaName, true, value, currentValue, defaulted );

				OnChanging( this, cea );

				m_attributes[TrustedOwnershipCheckingSchemaName] = value;

				Manager theTransactionManager = TransactionManager;
				try
				{
					theTransactionManager?.BeginTransaction();

					cea.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, cea );

					OnPropertyChanged( TrustedOwnershipCheckingSchemaName );

					theTransactionManager?.Commit();
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						theTransactionManager?.Undo();
					}
					else
					{
						theTransactionManager?.Rollback();
					}

					throw e;
				}
			}
		}

		// *************** GroupSilentDeny

		[AomXmlAttribute()]
		public bool GroupSilentDeny
		{
			get
			{
				if (m_attributes.TryGetValue(GroupSilentDenySchemaName, out object theValue) == true )
				{
					return Convert.ToBoolean(theValue);
				}
				
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.GroupSilentDeny", out AomAttribute theAttribute ) == true )
				{
					return Convert.ToBoolean(theAttribute.Default);
				}
				
				throw new ApplicationException( "ERROR: The attribute 'AM.ApplicationGroupReference.GroupSilentDeny' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}

			set
			{
				bool defaulted = false;
				if ( m_attributes.TryGetValue(GroupSilentDenySchemaName, out object currentValue) == false )
				{
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.GroupSilentDeny", out AomAttribute theAttribute ) == true )
					{
						currentValue = Convert.ToBoolean(theAttribute.Default);
						defaulted = true;
					}
				}
				
				// Same sequence as the Group setter, with GroupSilentDenySchemaName as key and
				// event name.
				PropertyArgs cea = new PropertyArgs( this, GroupSilentDenySchemaName, true, value, currentValue, defaulted );

				OnChanging( this, cea );

				m_attributes[GroupSilentDenySchemaName] = value;

				Manager theTransactionManager = TransactionManager;
				try
				{
					theTransactionManager?.BeginTransaction();

					cea.Type = ValroTro.Aom.Events.Action.Modified;

					OnChanged( this, cea );

					OnPropertyChanged( GroupSilentDenySchemaName );

					theTransactionManager?.Commit();
				}
				catch ( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						theTransactionManager?.Undo();
					}
					else
					{
						theTransactionManager?.Rollback();
					}

					throw e;
				}
			}
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			// Returns the inherited Xml property instead of the type name.
			return Xml;
		}

		#endregion
	}
}
