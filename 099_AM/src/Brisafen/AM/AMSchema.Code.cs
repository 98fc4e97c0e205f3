/*
 * Defines a schema-driven rule item, a policy variant of it, and a map type for each that keys
 * elements by their KeyPath string. Scalar properties are read from the per-instance attribute
 * store, falling back to the default from AMSchema's static schema. Child-object properties are
 * created lazily on first read. Every setter follows the same order: it builds PropertyArgs from
 * the new value and the old or default value, raises OnChanging, stores the value, then raises
 * OnChanged and OnPropertyChanged inside a transaction. On failure it undoes or rolls back that
 * transaction and rethrows. Instances come from static ManufactureInstance factories, which can be
 * redirected to a subclass by reflection and which Reset the new object before returning it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom.Events;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace Brisafen.AM {
	/// <summary>
	/// Schema object whose scalar values live in m_attributes and whose child objects live in
	/// m_objects, both keyed by the SchemaName constants below.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItem")]
	public class URMRuleItem : AomObject {
		/// <summary>
		/// Subclass redirection for ManufactureInstance: only when both this assembly and a
		/// non-empty type name are set does the factory build the named type instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Schema class name as a static value; it matches the string returned by the
		/// AomSchemaClassName override.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMRuleItem";

		/// <summary>
		/// Keys into m_attributes and m_objects. The getters and setters combine them with the
		/// "AM.URMRuleItem." prefix to look up static schema defaults, so renaming one requires
		/// renaming the matching schema entry.
		/// </summary>
		public const string KeyPathSchemaName = "KeyPath";

		public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";

		public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";

		public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";

		public const string MakeAccessibleSchemaName = "MakeAccessible";

		public const string ApplicationSchemaName = "Application";

		/// <summary>
		/// Protected so that outside code creates instances through ManufactureInstance, which also
		/// runs Reset.
		/// </summary>
		protected  URMRuleItem () : base ()
		{
		}

		/// <summary>
		/// Returns a reset instance of this class, or of the configured subclass by calling that
		/// type's own static ManufactureInstance with no arguments.
		/// </summary>
		public static URMRuleItem ManufactureInstance ()
		{
			URMRuleItem retObj = null;

			// A null assembly, a null name or an empty name all fall through to constructing
			// URMRuleItem directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
 				Type t = SubClassAssembly.GetType (SubClassName);
				// The "as" cast yields null if the subclass factory returns something that is not
				// a URMRuleItem, and that null is turned into the exception below.
				retObj = t.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItem;
			}
			else {
 				retObj = new URMRuleItem ();
			}

			if (retObj == null) {
				throw new AomApplicationException ("ERROR: Failed to create an instance of class URMRuleItem");
			}

			// Reset runs on both creation paths, so callers always receive an object in its reset
			// state.
			retObj.Reset ();
			return retObj;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get	{
				return "AM.URMRuleItem";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get	{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Each scalar getter returns the stored value when one exists. Otherwise it returns the
		/// static schema default converted to the property type, and it throws only if the schema
		/// lacks the attribute entirely.
		/// </summary>
		[AomXmlAttribute()]
		public string KeyPath {
			get {
				object val;
				// Convert.ToString keeps the getter working whatever object type was stored under
				// this key.
				if (m_attributes.TryGetValue (KeyPathSchemaName, out val)) {
					return Convert.ToString(val);
				}
				else {
					AomAttribute sa;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.KeyPath", out sa)) {
						return Convert.ToString(sa.Default);
					}
					else {
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMRuleItem.KeyPath' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
					}
				}
			} 
			set {
				object old;
				bool oldOverride = false;
				// When nothing is stored yet, the schema default stands in as the old value and
				// oldOverride records that it came from the default rather than from an explicit
				// earlier set.
				if (!m_attributes.TryGetValue (KeyPathSchemaName, out old)) {
					AomAttribute tempAA;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.KeyPath", out tempAA)) {
						old = Convert.ToString(tempAA.Default);
						oldOverride = true;
					}
				}

				// The same args object is passed to both OnChanging and OnChanged. Its Type is
				// switched to Core only after storing, just before OnChanged.
				PropertyArgs args = new PropertyArgs (this, KeyPathSchemaName, true, value, old, oldOverride);
				// Raised before the store, so an exception thrown here leaves m_attributes
				// unchanged and the transaction is never started.
				OnChanging (this, args);
				// The value is written before the transaction begins, so OnChanged handlers
				// already observe the new value.
				m_attributes [KeyPathSchemaName] = value;
				// With no transaction manager, the changed events still fire but nothing is begun,
				// committed, undone or rolled back.
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (KeyPathSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					// A business-rule violation triggers Undo on the manager, and any other
					// exception triggers Rollback. In both cases the exception is rethrown to the
					// caller.
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// Same read-default and write-with-transaction pattern as KeyPath, with Convert.ToBoolean
		/// applied to both the stored value and the schema default.
		/// </summary>
		[AomXmlAttribute()]
		public bool ApplyToOpenSave {
			get {
				object val;
				if (m_attributes.TryGetValue (ApplyToOpenSaveSchemaName, out val)) {
					return Convert.ToBoolean(val);
				}
				else {
					AomAttribute sa;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ApplyToOpenSave", out sa)) {
						return Convert.ToBoolean(sa.Default);
					}
					else {
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMRuleItem.ApplyToOpenSave' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
					}
				}
			} 
			set {
				object old;
				bool oldOverride = false;
				if (!m_attributes.TryGetValue (ApplyToOpenSaveSchemaName, out old)) {
					AomAttribute tempAA;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ApplyToOpenSave", out tempAA)) {
						old = Convert.ToBoolean(tempAA.Default);
						oldOverride = true;
					}
				}

				PropertyArgs args = new PropertyArgs (this, ApplyToOpenSaveSchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				m_attributes [ApplyToOpenSaveSchemaName] = value;
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (ApplyToOpenSaveSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// Same boolean pattern as ApplyToOpenSave, keyed by ApplyToChildProcessesSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool ApplyToChildProcesses {
			get {
				object val;
				if (m_attributes.TryGetValue (ApplyToChildProcessesSchemaName, out val)) {
					return Convert.ToBoolean(val);
				}
				else {
					AomAttribute sa;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ApplyToChildProcesses", out sa)) {
						return Convert.ToBoolean(sa.Default);
					}
					else {
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMRuleItem.ApplyToChildProcesses' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
					}
				}
			} 
			set {
				object old;
				bool oldOverride = false;
				if (!m_attributes.TryGetValue (ApplyToChildProcessesSchemaName, out old)) {
					AomAttribute tempAA;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ApplyToChildProcesses", out tempAA)) {
						old = Convert.ToBoolean(tempAA.Default);
						oldOverride = true;
					}
				}

				PropertyArgs args = new PropertyArgs (this, ApplyToChildProcessesSchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				m_attributes [ApplyToChildProcessesSchemaName] = value;
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (ApplyToChildProcessesSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// Same boolean pattern as ApplyToOpenSave, keyed by ChangeOwnershipToAdminSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool ChangeOwnershipToAdmin {
			get {
				object val;
				if (m_attributes.TryGetValue (ChangeOwnershipToAdminSchemaName, out val)) {
					return Convert.ToBoolean(val);
				}
				else {
					AomAttribute sa;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ChangeOwnershipToAdmin", out sa)) {
						return Convert.ToBoolean(sa.Default);
					}
					else {
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMRuleItem.ChangeOwnershipToAdmin' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
					}
				}
			} 
			set {
				object old;
				bool oldOverride = false;
				if (!m_attributes.TryGetValue (ChangeOwnershipToAdminSchemaName, out old)) {
					AomAttribute tempAA;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.ChangeOwnershipToAdmin", out tempAA)) {
						old = Convert.ToBoolean(tempAA.Default);
						oldOverride = true;
					}
				}

				PropertyArgs args = new PropertyArgs (this, ChangeOwnershipToAdminSchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				m_attributes [ChangeOwnershipToAdminSchemaName] = value;
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (ChangeOwnershipToAdminSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// Same boolean pattern as ApplyToOpenSave, keyed by MakeAccessibleSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool MakeAccessible {
			get {
				object val;
				if (m_attributes.TryGetValue (MakeAccessibleSchemaName, out val)) {
					return Convert.ToBoolean(val);
				}
				else {
					AomAttribute sa;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.MakeAccessible", out sa)) {
						return Convert.ToBoolean(sa.Default);
					}
					else {
						throw new System.ApplicationException ("ERROR: The attribute 'AM.URMRuleItem.MakeAccessible' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
					}
				}
			} 
			set {
				object old;
				bool oldOverride = false;
				if (!m_attributes.TryGetValue (MakeAccessibleSchemaName, out old)) {
					AomAttribute tempAA;
					if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.URMRuleItem.MakeAccessible", out tempAA)) {
						old = Convert.ToBoolean(tempAA.Default);
						oldOverride = true;
					}
				}

				PropertyArgs args = new PropertyArgs (this, MakeAccessibleSchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				m_attributes [MakeAccessibleSchemaName] = value;
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (MakeAccessibleSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// Owned child object stored in m_objects rather than m_attributes. Reading it when absent
		/// creates, stores and subscribes to a new RuleItem, so a read can change this object's
		/// contents.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public RuleItem Application {
			get {
				object o;
				if (m_objects.TryGetValue (ApplicationSchemaName, out o))
					return (RuleItem)o;

				// If the factory returns null, nothing is stored or subscribed and null is
				// returned. The next read then tries the factory again.
				RuleItem Application = RuleItem.ManufactureInstance();
				if (Application != null)
				{
					m_objects[ApplicationSchemaName] = Application;
					SubscribeToChildObject (ApplicationSchemaName, Application);
				}
				return Application;
			}
			set {
				// A value that already reports IsOwned is rejected before any event fires, so one
				// child object is never attached to two parents through this setter.
				if (value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException ();
				}

				object old;
				bool oldOverride = false;
				// Old holds the current child or null. The flag is taken from IsObjectNull
				// separately rather than derived from old.
				m_objects.TryGetValue (ApplicationSchemaName, out old);
				oldOverride = this.IsObjectNull (ApplicationSchemaName);

				PropertyArgs args = new PropertyArgs (this, ApplicationSchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				// The previous child is unsubscribed before being replaced, so events from a
				// detached object no longer reach this parent.
				if (old != null) {
					UnsubscribeFromChildObject (ApplicationSchemaName);
				}

				// The value is stored even when null and then removed. As a result, a null
				// assignment leaves the key absent, and the next read of Application manufactures
				// a fresh RuleItem instead of returning null.
				m_objects [ApplicationSchemaName] = value;

				if (value == null) {
					m_objects.Remove (ApplicationSchemaName);
				}

				if (value != null) {
					SubscribeToChildObject (ApplicationSchemaName, value);
				}
				// Same transaction and exception handling as the scalar setters. Note that
				// subscription and storage have already happened before the transaction begins.
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (ApplicationSchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		/// <summary>
		/// String form is the object's Xml representation.
		/// </summary>
		override public string ToString ()
		{
			return Xml;
		}
	}
}

namespace Brisafen.AM {
	/// <summary>
	/// Map from KeyPath string to URMRuleItem. It can generate unique default keys of the form
	/// given by NamingServicePattern.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItemDictionary")]
	public class URMRuleItemDictionary : AomMap <string, URMRuleItem> {
		/// <summary>
		/// Same subclass redirection as URMRuleItem.SubClassAssembly, but here the subclass's
		/// ManufactureInstance is invoked with a single false argument.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.URMRuleItemDictionary";

		/// <summary>
		/// The asterisk is replaced by the current counter value when generating a key.
		/// </summary>
		public static string NamingServicePattern = "New User Rights Rule(*)";

		/// <summary>
		/// Next number tried by NextKey. ResetNamingServiceCounter sets it to 1, and NextKey
		/// advances it after every generated key.
		/// </summary>
		protected ulong NamingServiceCounter;

		/// <summary>
		/// Both constructors register KeyPath as the key property, which the base map reads and
		/// writes through the two overrides below.
		/// </summary>
		protected  URMRuleItemDictionary () : base ()
		{
			SetKey ("KeyPath");
		}

		/// <summary>
		/// The casts assume every element is a URMRuleItem. An element of any other type causes an
		/// InvalidCastException here.
		/// </summary>
		protected override void SetKeyProperty (AomObjectBase o, object val)
		{
			((URMRuleItem)o).KeyPath = (string)val;
		}
		protected override object GetKeyProperty (AomObjectBase o)
		{
			return ((URMRuleItem)o).KeyPath;
		}
		/// <summary>
		/// New elements created by the base map come from URMRuleItem.ManufactureInstance, so they
		/// honour URMRuleItem's subclass redirection.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance ()
		{
			return URMRuleItem.ManufactureInstance ();
		}

		public URMRuleItemDictionary (IEqualityComparer<string> theComparer) : base (theComparer)
		{
			SetKey ("KeyPath");
		}

		/// <summary>
		/// Builds the map, resets it and attaches a freshly manufactured AomArray as its ArrayView.
		/// The Reset call comes before the ArrayView assignment.
		/// </summary>
		public static URMRuleItemDictionary ManufactureInstance ()
		{
			URMRuleItemDictionary retObj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
 				Type t = SubClassAssembly.GetType (SubClassName);
				retObj = t.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as URMRuleItemDictionary;
			}
			else {
 				// The default path uses an invariant-culture, case-insensitive comparer, so keys
 				// differing only in letter case, such as "Rule" and "RULE", count as the same key.
 				retObj = new URMRuleItemDictionary (StringComparer.InvariantCultureIgnoreCase);
			}

			if (retObj == null) {
				throw new AomApplicationException ("ERROR: Failed to create an instance of class URMRuleItemDictionary");
			}

			retObj.Reset ();
			AomArray <URMRuleItem> array = AomArray <URMRuleItem>.ManufactureInstance (true);
			retObj.ArrayView = array;
			return retObj;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get	{
				return "AM.URMRuleItemDictionary";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get	{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Restarts numbering so the next generated key tries the number 1 first.
		/// </summary>
		protected override void ResetNamingServiceCounter ()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Starts from the pattern with the counter substituted, then asks
		/// AomMapNamingServiceString.Next for another candidate as long as the key is already in
		/// m_collection, bumping the counter on each retry. For example, with the counter at 1 and
		/// no clash, it returns "New User Rights Rule(1)" and leaves the counter at 2.
		/// </summary>
		protected override string NextKey ()
		{
			string key = NamingServicePattern;
			key = key.Replace ("*", NamingServiceCounter.ToString ());
			while (m_collection.ContainsKey (key)) {
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The final increment happens even when there was no clash, so successive calls on an
			// unchanged map do not offer the same number twice.
			NamingServiceCounter++;
			return key;
		}

		/// <summary>
		/// String form is the map's Xml representation.
		/// </summary>
		override public string ToString ()
		{
			return Xml;
		}
	}
}

namespace Brisafen.AM {
	/// <summary>
	/// URMRuleItem with one more owned child object, Policy, built with the same lazy-create and
	/// transactional-set pattern as Application.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicy")]
	public class URMRuleItemPolicy : URMRuleItem {
		/// <summary>
		/// These "new" statics hide the base class's fields. Redirecting URMRuleItem's factory
		/// therefore does not affect this class's factory, and each must be configured separately.
		/// </summary>
		public static new Assembly SubClassAssembly = null;
		public static new string SubClassName = null;

		public static new string AomStaticSchemaClassName = "AM.URMRuleItemPolicy";

		/// <summary>
		/// Key of the Policy child in m_objects.
		/// </summary>
		public const string PolicySchemaName = "Policy";

		protected  URMRuleItemPolicy () : base ()
		{
		}

		/// <summary>
		/// Same factory logic as URMRuleItem.ManufactureInstance, but it builds and casts to
		/// URMRuleItemPolicy and reads this class's own SubClassAssembly and SubClassName.
		/// </summary>
		public static new URMRuleItemPolicy ManufactureInstance ()
		{
			URMRuleItemPolicy retObj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
 				Type t = SubClassAssembly.GetType (SubClassName);
				retObj = t.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItemPolicy;
			}
			else {
 				retObj = new URMRuleItemPolicy ();
			}

			if (retObj == null) {
				throw new AomApplicationException ("ERROR: Failed to create an instance of class URMRuleItemPolicy");
			}

			retObj.Reset ();
			return retObj;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get	{
				return "AM.URMRuleItemPolicy";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get	{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// When absent, reading creates, stores and subscribes to a new URMPolicyReference. A null
		/// assignment removes the entry, so the following read creates a fresh one.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public URMPolicyReference Policy {
			get {
				object o;
				if (m_objects.TryGetValue (PolicySchemaName, out o))
					return (URMPolicyReference)o;

				URMPolicyReference Policy = URMPolicyReference.ManufactureInstance();
				if (Policy != null)
				{
					m_objects[PolicySchemaName] = Policy;
					SubscribeToChildObject (PolicySchemaName, Policy);
				}
				return Policy;
			}
			// Follows the same order as the Application setter: owned check, old value capture,
			// OnChanging, unsubscribe old child, store or remove, subscribe new child, then the
			// transactional OnChanged.
			set {
				if (value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException ();
				}

				object old;
				bool oldOverride = false;
				m_objects.TryGetValue (PolicySchemaName, out old);
				oldOverride = this.IsObjectNull (PolicySchemaName);

				PropertyArgs args = new PropertyArgs (this, PolicySchemaName, true, value, old, oldOverride);
				OnChanging (this, args);
				if (old != null) {
					UnsubscribeFromChildObject (PolicySchemaName);
				}

				m_objects [PolicySchemaName] = value;

				if (value == null) {
					m_objects.Remove (PolicySchemaName);
				}

				if (value != null) {
					SubscribeToChildObject (PolicySchemaName, value);
				}
				Manager mgr = TransactionManager;
				try {
					if (mgr != null) {
						mgr.BeginTransaction ();
					}
					args.Type = ValroTro.Aom.Events.Action.Core;
					OnChanged (this, args);
					OnPropertyChanged (PolicySchemaName);
					if (mgr != null) {
						mgr.Commit ();
					}
				}
				catch (System.Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (mgr != null) {
							mgr.Undo ();
						}
					}
					else {
						if (mgr != null) {
							mgr.Rollback ();
						}
					}

					throw e;
				}
			}
		}

		override public string ToString ()
		{
			return Xml;
		}
	}
}

namespace Brisafen.AM {
	/// <summary>
	/// Map from KeyPath to URMRuleItemPolicy, structured like URMRuleItemDictionary but with its
	/// own pattern, counter and factory settings.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicyDictionary")]
	public class URMRuleItemPolicyDictionary : AomMap <string, URMRuleItemPolicy> {
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.URMRuleItemPolicyDictionary";

		/// <summary>
		/// Distinct from the base rule pattern, so generated keys in the two map types differ in
		/// text, for example "New User Rights Rule Policy(1)".
		/// </summary>
		public static string NamingServicePattern = "New User Rights Rule Policy(*)";

		protected ulong NamingServiceCounter;

		protected  URMRuleItemPolicyDictionary () : base ()
		{
			SetKey ("KeyPath");
		}

		protected override void SetKeyProperty (AomObjectBase o, object val)
		{
			((URMRuleItemPolicy)o).KeyPath = (string)val;
		}
		protected override object GetKeyProperty (AomObjectBase o)
		{
			return ((URMRuleItemPolicy)o).KeyPath;
		}
		/// <summary>
		/// Elements are created by URMRuleItemPolicy's factory, so its own subclass redirection
		/// applies, not URMRuleItem's.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance ()
		{
			return URMRuleItemPolicy.ManufactureInstance ();
		}

		public URMRuleItemPolicyDictionary (IEqualityComparer<string> theComparer) : base (theComparer)
		{
			SetKey ("KeyPath");
		}

		/// <summary>
		/// Same construction order as URMRuleItemDictionary.ManufactureInstance: create directly or
		/// through the subclass, throw if null, Reset, then attach a new AomArray as ArrayView.
		/// </summary>
		public static URMRuleItemPolicyDictionary ManufactureInstance ()
		{
			URMRuleItemPolicyDictionary retObj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
 				Type t = SubClassAssembly.GetType (SubClassName);
				retObj = t.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as URMRuleItemPolicyDictionary;
			}
			else {
 				// Case-insensitive invariant-culture keys, as in the base rule map.
 				retObj = new URMRuleItemPolicyDictionary (StringComparer.InvariantCultureIgnoreCase);
			}

			if (retObj == null) {
				throw new AomApplicationException ("ERROR: Failed to create an instance of class URMRuleItemPolicyDictionary");
			}

			retObj.Reset ();
			AomArray <URMRuleItemPolicy> array = AomArray <URMRuleItemPolicy>.ManufactureInstance (true);
			retObj.ArrayView = array;
			return retObj;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get	{
				return "AM.URMRuleItemPolicyDictionary";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get	{
				return AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter ()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Same key generation as URMRuleItemDictionary.NextKey, applied to the policy pattern and
		/// this map's own counter.
		/// </summary>
		protected override string NextKey ()
		{
			string key = NamingServicePattern;
			key = key.Replace ("*", NamingServiceCounter.ToString ());
			while (m_collection.ContainsKey (key)) {
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return key;
		}

		override public string ToString ()
		{
			return Xml;
		}
	}
}
