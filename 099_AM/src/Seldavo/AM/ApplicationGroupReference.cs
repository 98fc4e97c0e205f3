using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Reflection.Emit;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;

namespace Seldavo.AM {
	/// <summary>
	///  Class ApplicationGroupReference 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationGroupReference")]
	public class ApplicationGroupReference : RuleItem {
		// ****** AOM property constants, globals, and helpers
		// This string names the class at run-time for AOM inquiries
		public static string AomStaticSchemaClassName = "AM.ApplicationGroupReference";
		// Assembly for subclass
		public static Assembly SubClassAssembly;
		// SubClass of the class described in the schema
		public static string SubClassName;

		// **** end of property constants, globals, and helpers
		// constructors
		protected ApplicationGroupReference() {
		}
		// methods
		// the object manufacturing interface:
		public static ApplicationGroupReference ManufactureInstance() {
			ApplicationGroupReference obj = null;

			// A subclass named at run time replaces this class; its own static ManufactureInstance
			// is called with no arguments and must return an ApplicationGroupReference, otherwise
			// the cast gives null and the exception below is thrown.
			if( SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0 ) {
				Type type = SubClassAssembly.GetType( SubClassName );
				obj = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as ApplicationGroupReference;
			} else {
				obj = new ApplicationGroupReference();
			}
			if( obj == null ) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReference");
			}
			// Reset runs on every new instance, whichever branch created it, so callers always
			// receive an object in its initial state.
			obj.Reset();
			return obj;
		}

		public const  string GroupSchemaName = "Group";
		public const  string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		/// <summary>
		/// Property AomSchemaClassName.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return  "AM.ApplicationGroupReference";
			}
		}

		/// <summary>
		/// Property AomSchemaDefinition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return  AMSchema.Definition;
			}
		}

		/// <summary>
		/// property Group of type string 
		/// Get, Set
		/// Description: The name or fully qualified name of the application group to use for matching the applications to this rule. This name can be the name of an application group in Management Center or the name of an existing Windows local group. If a local Windows group, the fully qualified name is required.
		/// </summary>
		[AomXmlAttribute]
		public string Group {
			get {
				// A value stored in m_attributes wins; only when none is stored does the schema
				// default apply, so an unset Group reads as the default rather than null.
				if (m_attributes.TryGetValue(ApplicationGroupReference.GroupSchemaName, out object objTemp)) {
					return Convert.ToString(objTemp);
				}
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out AomAttribute attribute) ) {
					return  Convert.ToString(attribute.Default);
				}
				// Reached only when neither a stored value nor a schema attribute exists for this
				// name.
				throw new ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.Group' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				bool usedDefault = false;
				// When nothing is stored yet, the schema default is reported as the old value and
				// usedDefault is set, so listeners can tell a first assignment from a real change.
				if (m_attributes.TryGetValue(ApplicationGroupReference.GroupSchemaName, out object old)==false) {
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out AomAttribute attribute)) {
						old = Convert.ToString(attribute.Default);
						usedDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ApplicationGroupReference.GroupSchemaName, true, value, old, usedDefault);
				// Changing listeners run before the new value is stored; if one throws, the value
				// stays as it was and no transaction has begun.
				OnChanging(this, eventArgs);
				// The value is stored before the transaction begins, so the Changed handlers below
				// see the new value.
				m_attributes[ApplicationGroupReference.GroupSchemaName] = value;
				Manager transactionManager = base.TransactionManager;
				try {
					if( transactionManager!=null ) { transactionManager.BeginTransaction(); }
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, eventArgs );
					OnPropertyChanged( ApplicationGroupReference.GroupSchemaName );
					if( transactionManager!=null ) { transactionManager.Commit(); }
				}
				catch(Exception error) {
					// A business rule violation is undone while any other failure is rolled back;
					// in both cases the exception is rethrown to the caller.
					if( error is AomBusinessRuleViolationException ) {
						if( transactionManager!=null ) { transactionManager.Undo(); }
					} else {
						if( transactionManager!=null ) { transactionManager.Rollback(); }
					}
					// "throw error" rethrows the same exception object but resets its stack trace
					// to this point.
					throw error;
				}
			}
		}
		/// <summary>
		/// property GroupObject
		/// Get
		/// </summary>
		[Browsable(false)]
		[AomObjectReference(AttributeName="Group", ReferenceResolver="AM.ApplicationGroups.Resolver", ReferenceType="AM.ApplicationGroup")]
		public ApplicationGroup GroupObject {
			get {
				// The reference is resolved on each read through the named resolver, using the
				// Group attribute, so the result follows the current Group value and may be null
				// when nothing matches.
				ApplicationGroup groupObject = m_transactionManager.ResolveReference( "AM.ApplicationGroups.Resolver", ApplicationGroupReference.GroupSchemaName, this) as ApplicationGroup;
				return groupObject;
			}
			// The setter is empty: assigning GroupObject has no effect, and the reference can only
			// be changed through Group.
			set {
			}
		}
		/// <summary>
		/// property TrustedOwnershipChecking of type bool 
		/// Get, Set
		/// Description: When set, the trusted ownership checking process ensures the application group specified in Group matches the users group.
		/// </summary>
		[AomXmlAttribute]
		public bool TrustedOwnershipChecking {
			get {
				if (m_attributes.TryGetValue(ApplicationGroupReference.TrustedOwnershipCheckingSchemaName, out object objTemp)) {
					return Convert.ToBoolean(objTemp);
				}
				if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out AomAttribute attribute) ) {
					return Convert.ToBoolean(attribute.Default);
				}
				throw new ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.TrustedOwnershipChecking' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				bool usedDefault = false;
				// As with Group, a missing stored value falls back to the schema default, which is
				// then reported as the old value.
				if (m_attributes.TryGetValue(ApplicationGroupReference.TrustedOwnershipCheckingSchemaName, out object old)==false) {
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out AomAttribute attribute)) {
						old = Convert.ToBoolean(attribute.Default);
						usedDefault = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, ApplicationGroupReference.TrustedOwnershipCheckingSchemaName, true, value, old, usedDefault);
				// Changing listeners run before the value is stored, so an exception here leaves
				// TrustedOwnershipChecking unchanged.
				OnChanging(this, eventArgs);
				m_attributes[ApplicationGroupReference.TrustedOwnershipCheckingSchemaName] = value;
				Manager transactionManager = base.TransactionManager;
				try {
					if( transactionManager!=null ) { transactionManager.BeginTransaction(); }
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, eventArgs );
					OnPropertyChanged( ApplicationGroupReference.TrustedOwnershipCheckingSchemaName );
					if( transactionManager!=null ) { transactionManager.Commit(); }
				}
				catch(Exception error) {
					// A business rule violation is undone, any other error is rolled back, and the
					// exception is always rethrown.
					if( error is AomBusinessRuleViolationException ) {
						if( transactionManager!=null ) { transactionManager.Undo(); }
					} else {
						if( transactionManager!=null ) { transactionManager.Rollback(); }
					}
					throw error;
				}
			}
		}
		public override string ToString() {
			return Xml;
		}
	}
}
