/*
 * Holds one AM.Rule record as a schema-backed object: a text Name, a SecurityLevel enum, and
 * eighteen child collections, dictionaries and rule sets for accessible and prohibited files,
 * folders, drives, signatures, network connections, application groups and Windows Store apps,
 * plus trusted vendors, user-rights rules, self-elevation rules and URL redirections. Values live
 * in three base-class stores keyed by the schema-name constants: m_attributes for Name, m_enums
 * for SecurityLevel and m_objects for the children. Reads fall back to defaults from
 * AMSchema.Definition.Static, or build an empty child on first use. Every setter computes the old
 * value, raises OnChanging, writes the store, then raises OnChanged and OnPropertyChanged inside
 * an optional transaction that is committed, undone or rolled back. Instances come from
 * ManufactureInstance, which may build a configured subclass by reflection and calls Reset before
 * returning.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

using Action = ValroTro.Aom.Events.Action;

namespace Seldavo.AM
{
	/// <summary>
	/// This represents the properties and methods of the AM.Rule class.
	/// </summary>
	/// <version>15.0.0154.0</version>
	[AomXmlClass(FullyQualifiedName = "AM.Rule")]
	[System.Serializable]
	public class Rule : AomObject
	{
		/// <summary>
		/// Together with SubClassName, this selects a replacement type for ManufactureInstance.
		/// Both fields are static, so setting them changes what every later ManufactureInstance
		/// call in the process returns. Leaving either one null, or leaving SubClassName empty,
		/// keeps plain Rule construction.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Type name passed to SubClassAssembly.GetType, so it must be the full name including the
		/// namespace. That type must expose a parameterless ManufactureInstance member whose result
		/// is a Rule or a subclass of Rule.
		/// </summary>
		public static string SubClassName;
		/// <summary>
		/// Mutable static copy of the schema class name. The AomSchemaClassName override below
		/// returns its own literal and does not read this field, so reassigning it does not change
		/// what instances report.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Rule";

		//
		// Attributes
		//

		public const string NameSchemaName = "Name";

		//
		// Enums
		//

		public const string SecurityLevelSchemaName = "SecurityLevel";

		//
		// Objects
		//

		public const string AccessibleFilesSchemaName = "AccessibleFiles";
		/// <summary>
		/// Like the other schema-name constants, this is a key into m_objects for the child
		/// property of the same name. Each property uses its own key, so an accessible member and a
		/// prohibited member that share a collection type still hold separate instances.
		/// </summary>
		public const string AccessibleFoldersSchemaName = "AccessibleFolders";
		public const string AccessibleDrivesSchemaName = "AccessibleDrives";
		public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";
		public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";
		public const string AccessibleApplicationGroupsSchemaName = "AccessibleApplicationGroups";
		public const string AccessibleWindowsStoreAppsSchemaName = "AccessibleWindowsStoreApps";
		/// <summary>
		/// The prohibited keys mirror the accessible keys above, in the same order and with
		/// matching child types: files, folders, drives, signatures, network connections,
		/// application groups, then Windows Store apps.
		/// </summary>
		public const string ProhibitedFilesSchemaName = "ProhibitedFiles";
		public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";
		public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";
		public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";
		public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";
		public const string ProhibitedApplicationGroupsSchemaName = "ProhibitedApplicationGroups";
		public const string ProhibitedWindowsStoreAppsSchemaName = "ProhibitedWindowsStoreApps";
		/// <summary>
		/// The last four keys have no accessible or prohibited partner, and each maps to a child
		/// type that appears only once in this class.
		/// </summary>
		public const string TrustedVendorsSchemaName = "TrustedVendors";
		public const string UserRightsRulesSchemaName = "UserRightsRules";
		public const string SelfElevationRulesSchemaName = "SelfElevationRules";
		public const string URLRedirectionURLsSchemaName = "URLRedirectionURLs";

		/// <summary>
		/// Protected, so outside code has to go through ManufactureInstance, which also runs Reset.
		/// A subclass named by SubClassName can still chain to this constructor.
		/// </summary>
		protected Rule()
		{
		}

		//
		// Class manufacturer
		//
		public static Rule ManufactureInstance()
		{
			// Starts as null so that any path that fails to produce a Rule reaches the null check
			// below rather than returning an unusable object.
			Rule newObject = null;
			// The reflection path runs only when both static fields are set and the name has at
			// least one character. In every other case, including an empty name, a plain Rule is
			// built instead.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				// GetType with a bare name searches only SubClassAssembly and yields null when
				// that assembly has no type of that name.
				Type ti = SubClassAssembly.GetType(SubClassName);
				
				// Calls the subclass's own ManufactureInstance with no target object and no
				// arguments, so that member must be callable without an instance and without
				// parameters. The as cast turns any result that is not a Rule into null, and the
				// check below reports that.
				newObject = ti.InvokeMember("ManufactureInstance",
						BindingFlags.InvokeMethod,
						null,
						null,
						null) as Rule;
			} else {
				// Direct construction can reach the protected constructor because this factory is
				// itself a member of Rule.
				newObject = new Rule();
			}
			// Catches a subclass factory that returned null or a non-Rule object, so the caller
			// gets an AomApplicationException instead of a null reference.
			if (newObject == null) {
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Rule");
			}
			// Reset runs on every instance this method returns, including one a subclass factory
			// produced. Anything that factory set on the object therefore passes through Reset
			// before the caller receives it.
			newObject.Reset();
			return newObject;
		}

		//
		// Static schema definition
		//

		/// <summary>Gets the schema definition class name.</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			// Returns a literal instead of AomStaticSchemaClassName, so the value is fixed for
			// every Rule instance. A subclass can still override it.
			get {
				return "AM.Rule";
			}
		}

		/// <summary>Gets the schema definition information.</summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			// Every Rule shares the single AMSchema.Definition object. The Name and SecurityLevel
			// accessors read default values from its Static part.
			get {
				return AMSchema.Definition;
			}
		}

		/// <summary>Changes the value of Name.Name [Name] ([Example Value])<br>
		/// The name of the rule.</summary>
		[AomXmlAttribute]
		public string Name {
			get {

				// A stored value takes precedence. Convert.ToString turns whatever object was
				// stored into text, so even a non-string placed in m_attributes reads back as a
				// string.
				object resultAttr;
				if (m_attributes.TryGetValue(NameSchemaName, out resultAttr)) {
					return Convert.ToString(resultAttr);
				} else {
					// With nothing stored, the getter returns the schema default registered under
					// the fully qualified key AM.Rule.Name. Nothing is written back, so later
					// reads keep consulting the schema until a value is assigned.
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out attribute)) {
						return Convert.ToString(attribute.Default);
					} else {
						// Reached only when the store has no Name and the static schema has no
						// AM.Rule.Name entry. Reading then throws instead of returning a made-up
						// value.
						throw new System.ApplicationException("ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set {
				// The previous value comes from the store if present, otherwise from the schema
				// default. When neither exists, oldValue stays null and usingDefault stays false,
				// and listeners see both of those values.
				object oldValue;
				bool usingDefault = false;
				if (!m_attributes.TryGetValue(NameSchemaName, out oldValue)) {
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out attribute)) {
						oldValue = Convert.ToString(attribute.Default);
						// Tells listeners that the old value was never assigned explicitly but was
						// taken from the schema default.
						usingDefault = true;
					}
				}
				// One args object carries the new value, the old value and the default flag
				// through both OnChanging and OnChanged. Only its Type is changed between the two
				// calls.
				PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, oldValue, usingDefault);
				// OnChanging runs before the store is touched. If a handler throws, m_attributes
				// keeps its previous content and no transaction is opened.
				base.OnChanging(this, args);
				// The value is written even when it equals the current one. There is no equality
				// check, so every assignment that passes OnChanging raises the full set of change
				// events.
				m_attributes[NameSchemaName] = value;
				// A null TransactionManager means the notifications run without any transaction,
				// and a failure is only rethrown.
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						// The transaction opens after the store write, so it wraps the change
						// notifications rather than the write itself.
						tran.BeginTransaction();
					}
					// Setting Type to PropertyModified marks the reused args as the after-change
					// notification for OnChanged listeners.
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					// OnPropertyChanged follows OnChanged and carries only the schema name. Each
					// schema-name constant in this class matches its property's name, so here that
					// string is "Name".
					base.OnPropertyChanged(NameSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					// A business rule violation raised during the notifications takes the Undo
					// branch, and any other exception takes Rollback. In both branches the
					// exception is rethrown, so the caller of the setter still sees it.
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Security Level.SecurityLevel [SecurityLevel] (Medium)<br>
		/// The security profile for the rule (ignored).</summary>
		[AomXmlEnum(Type="Integer")]
		public SecurityLevel SecurityLevel {
			get {
				object resultAttr;
				// A stored value goes through ToString and Enum.Parse. Enum.Parse accepts a member
				// name and also a numeric string, so a stored SecurityLevel reads back as itself,
				// while a stored string "2" parses to the SecurityLevel with underlying value 2.
				if (m_enums.TryGetValue(SecurityLevelSchemaName, out resultAttr)) {
					return (SecurityLevel)Enum.Parse(typeof(SecurityLevel), resultAttr.ToString());
				} else {
					AomEnum attribute;
					// The fallback reads the schema enum's Value, not Default as the Name getter
					// does, under the key AM.Rule.SecurityLevel. That value must parse as a
					// SecurityLevel, otherwise Enum.Parse throws out of the getter.
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out attribute)) {
						return (SecurityLevel)Enum.Parse(typeof(SecurityLevel), attribute.Value.ToString());
					} else {
						// Reached only when neither m_enums nor the static schema has an entry for
						// this enum. Reading then throws instead of picking a member.
						throw new System.ApplicationException("ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set {
				// Validation runs before anything else, so a value rejected by
				// SecurityLevelHelpers.IsValid, such as an integer cast to SecurityLevel, never
				// reaches OnChanging or the store. The exception message lists
				// SecurityLevelHelpers.AllowedValues.
				if (!SecurityLevelHelpers.IsValid(value)) {
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SecurityLevelHelpers.AllowedValues);
				}
				object oldValue;
				bool usingDefault = false;
				if (!m_enums.TryGetValue(SecurityLevelSchemaName, out oldValue)) {
					AomEnum attribute;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out attribute)) {
						// Here usingDefault is set before the default is parsed. If that parse
						// throws, the exception leaves the setter before OnChanging is raised.
						usingDefault = true;
						// A default old value is passed to listeners as a parsed SecurityLevel,
						// while a stored old value is passed as whatever object m_enums held.
						oldValue = (SecurityLevel)Enum.Parse(typeof(SecurityLevel), attribute.Value.ToString());
					}
				}
				PropertyArgs args = new PropertyArgs(this, SecurityLevelSchemaName, true, value, oldValue, usingDefault);
				base.OnChanging(this, args);
				// The enum member itself is stored, not its text or number, and the getter's
				// ToString-then-Parse path reads it back unchanged.
				m_enums[SecurityLevelSchemaName] = value;
				// Uses the same transaction handling as the Name setter: notifications run inside
				// the transaction, success commits, a business rule violation triggers Undo, and
				// any other failure triggers Rollback.
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(SecurityLevelSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>Changes the value of Accessible Files.AccessibleFiles [AccessibleFiles]<br>
		/// References File objects associated with accessible files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public FileCollection AccessibleFiles {
			get {
				object resultObject;
				// An existing entry is returned as it is. The cast assumes m_objects holds a
				// FileCollection under this key, and the setter's typed parameter keeps that true.
				if (m_objects.TryGetValue(AccessibleFilesSchemaName, out resultObject)) {
					return (FileCollection)resultObject;
				}
				// On first read, an empty collection is created, stored and subscribed without
				// OnChanging or OnChanged, so creating the child on demand is never reported as a
				// property change.
				FileCollection newObject = FileCollection.ManufactureInstance();
				// If ManufactureInstance yields null, nothing is stored and null is returned, so
				// the next read tries again to create the collection.
				if (newObject != null) {
					m_objects[AccessibleFilesSchemaName] = newObject;
					// Subscription happens after the store write and uses the same key. The setter
					// later calls UnsubscribeFromChildObject with that key when it replaces this
					// child.
					this.SubscribeToChildObject(AccessibleFilesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				// Any value whose IsOwned flag is set is refused before any event is raised. The
				// cast requires the assigned object to derive from AomObjectBase.
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				// TryGetValue leaves old null when no collection has been created yet. A first
				// assignment therefore raises events with a null old value and skips the
				// unsubscribe step.
				m_objects.TryGetValue(AccessibleFilesSchemaName, out old);
				// The default flag comes from the base IsObjectNull check for this key, and it is
				// read before the store changes.
				usingDefault = base.IsObjectNull(AccessibleFilesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleFilesSchemaName, true, value, old, usingDefault);
				// OnChanging runs before the old child is unsubscribed or replaced, so a handler
				// that throws leaves the previous collection stored and subscribed.
				base.OnChanging(this, args);
				
				if (old != null) {
					// The old child is unsubscribed before the new one is stored, so at most one
					// child stays subscribed under this key.
					this.UnsubscribeFromChildObject(AccessibleFilesSchemaName);
				}
				// Assigning null first writes null and then removes the key, leaving no entry at
				// all. For example, rule.AccessibleFiles = null followed by a read of
				// rule.AccessibleFiles returns a new, empty instance from
				// FileCollection.ManufactureInstance, not null.
				m_objects[AccessibleFilesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(AccessibleFilesSchemaName);
				}
				if (value != null) {
					// Only a non-null child is subscribed, and only after the store already holds
					// it.
					this.SubscribeToChildObject(AccessibleFilesSchemaName, value);
				}
				// From here on, the notifications run inside the optional transaction, after both
				// the store and the subscriptions have already changed.
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleFilesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					// A business rule violation triggers Undo and any other failure triggers
					// Rollback. Either way the exception is rethrown to the caller.
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Folders.AccessibleFolders [AccessibleFolders]<br>
		/// References Folder objects associated with accessible folders.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public FolderCollection AccessibleFolders {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleFoldersSchemaName, out resultObject)) {
					return (FolderCollection)resultObject;
				}
				// Creates the FolderCollection on first read, with the same null handling as
				// AccessibleFiles: a null factory result is returned without being stored.
				FolderCollection newObject = FolderCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleFoldersSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleFoldersSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				// Ownership check on the incoming FolderCollection, made before the old value or
				// the default flag is read.
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(AccessibleFoldersSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleFoldersSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleFoldersSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleFoldersSchemaName);
				}
				m_objects[AccessibleFoldersSchemaName] = value;
				// A null assignment leaves no entry, so the next read of AccessibleFolders yields
				// a new, empty FolderCollection.
				if (value == null) {
					m_objects.Remove(AccessibleFoldersSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleFoldersSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleFoldersSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Drives.AccessibleDrives [AccessibleDrives]<br>
		/// References Drive objects associated with accessible drives.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public DriveCollection AccessibleDrives {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleDrivesSchemaName, out resultObject)) {
					return (DriveCollection)resultObject;
				}
				// The first read of AccessibleDrives creates and subscribes an empty
				// DriveCollection without raising change events.
				DriveCollection newObject = DriveCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleDrivesSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleDrivesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				// Rejects any DriveCollection whose IsOwned flag is set, before OnChanging runs.
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(AccessibleDrivesSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleDrivesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleDrivesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleDrivesSchemaName);
				}
				m_objects[AccessibleDrivesSchemaName] = value;
				// Removing the key on null makes the next read of AccessibleDrives build a fresh
				// DriveCollection rather than return null.
				if (value == null) {
					m_objects.Remove(AccessibleDrivesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleDrivesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleDrivesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Signatures.AccessibleSignatures [AccessibleSignatures]<br>
		/// References SignatureFile objects associated with accessible files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public SignatureFileCollection AccessibleSignatures {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleSignaturesSchemaName, out resultObject)) {
					return (SignatureFileCollection)resultObject;
				}
				// Lazily built SignatureFileCollection. ProhibitedSignatures uses the same type
				// under a separate key, so the two never share an instance unless the same object
				// is assigned to both, which the IsOwned check can refuse.
				SignatureFileCollection newObject = SignatureFileCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleSignaturesSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleSignaturesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(AccessibleSignaturesSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleSignaturesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleSignaturesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				// The old collection is detached before the new one takes over the key.
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleSignaturesSchemaName);
				}
				m_objects[AccessibleSignaturesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(AccessibleSignaturesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleSignaturesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleSignaturesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Network ConnectionsAccessibleNetworkConnections [AccessibleNetworkConnections]<br>
		/// References NetworkConnection objects associated with accessible network connections.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public NetworkConnectionCollection AccessibleNetworkConnections {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out resultObject)) {
					return (NetworkConnectionCollection)resultObject;
				}
				// Creates the NetworkConnectionCollection on first read and subscribes it under
				// the AccessibleNetworkConnections key.
				NetworkConnectionCollection newObject = NetworkConnectionCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleNetworkConnectionsSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleNetworkConnectionsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleNetworkConnectionsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleNetworkConnectionsSchemaName);
				}
				m_objects[AccessibleNetworkConnectionsSchemaName] = value;
				// After a null assignment, no entry remains for AccessibleNetworkConnections, and
				// the getter rebuilds the collection on the next read.
				if (value == null) {
					m_objects.Remove(AccessibleNetworkConnectionsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleNetworkConnectionsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Application GroupsAccessibleApplicationGroups [AccessibleApplicationGroups]<br>
		/// References ApplicationGroup objects associated with accessible application files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public ApplicationGroupReferenceDictionary AccessibleApplicationGroups {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out resultObject)) {
					return (ApplicationGroupReferenceDictionary)resultObject;
				}
				// This child is an ApplicationGroupReferenceDictionary rather than a collection
				// class, but it is created, stored and subscribed in the same way as the
				// collections above.
				ApplicationGroupReferenceDictionary newObject = ApplicationGroupReferenceDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleApplicationGroupsSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				// The old dictionary may be null here if it was never read or assigned, in which
				// case no unsubscribe happens below.
				m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleApplicationGroupsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleApplicationGroupsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleApplicationGroupsSchemaName);
				}
				m_objects[AccessibleApplicationGroupsSchemaName] = value;
				if (value == null) {
					m_objects.Remove(AccessibleApplicationGroupsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleApplicationGroupsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Accessible Windows Store AppsAccessibleWindowsStoreApps [AccessibleWindowsStoreApps]<br>
		/// References WindowsStoreApp objects associated with accessible WindowsStoreApps.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public WindowsStoreAppDictionary AccessibleWindowsStoreApps {
			get {
				object resultObject;
				if (m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out resultObject)) {
					return (WindowsStoreAppDictionary)resultObject;
				}
				// Creates the WindowsStoreAppDictionary on first read. ProhibitedWindowsStoreApps
				// keeps its own instance under a separate key.
				WindowsStoreAppDictionary newObject = WindowsStoreAppDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[AccessibleWindowsStoreAppsSchemaName] = newObject;
					this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out old);
				usingDefault = base.IsObjectNull(AccessibleWindowsStoreAppsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessibleWindowsStoreAppsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(AccessibleWindowsStoreAppsSchemaName);
				}
				m_objects[AccessibleWindowsStoreAppsSchemaName] = value;
				// A null assignment removes the AccessibleWindowsStoreApps entry, so reading it
				// afterwards creates a new dictionary.
				if (value == null) {
					m_objects.Remove(AccessibleWindowsStoreAppsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AccessibleWindowsStoreAppsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Files.ProhibitedFiles [ProhibitedFiles]<br>
		/// References File objects associated with prohibited files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public FileCollection ProhibitedFiles {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedFilesSchemaName, out resultObject)) {
					return (FileCollection)resultObject;
				}
				// This FileCollection is separate from AccessibleFiles, and reading one of the two
				// never creates the other.
				FileCollection newObject = FileCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedFilesSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedFilesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedFilesSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedFilesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedFilesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					// Unsubscribes the previous prohibited-files child before the key is rebound
					// to the new value.
					this.UnsubscribeFromChildObject(ProhibitedFilesSchemaName);
				}
				m_objects[ProhibitedFilesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedFilesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedFilesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedFilesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Folders.ProhibitedFolders [ProhibitedFolders]<br>
		/// References Folder objects associated with prohibited folders.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public FolderCollection ProhibitedFolders {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedFoldersSchemaName, out resultObject)) {
					return (FolderCollection)resultObject;
				}
				// Creates the FolderCollection for prohibited folders lazily, independent of
				// AccessibleFolders.
				FolderCollection newObject = FolderCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedFoldersSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedFoldersSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedFoldersSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedFoldersSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedFoldersSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedFoldersSchemaName);
				}
				m_objects[ProhibitedFoldersSchemaName] = value;
				// A null assignment removes the ProhibitedFolders entry, so it is rebuilt empty on
				// the next read.
				if (value == null) {
					m_objects.Remove(ProhibitedFoldersSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedFoldersSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedFoldersSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Drives.ProhibitedDrives [ProhibitedDrives]<br>
		/// References Drive objects associated with prohibited drives.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public DriveCollection ProhibitedDrives {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedDrivesSchemaName, out resultObject)) {
					return (DriveCollection)resultObject;
				}
				// Creates the DriveCollection for prohibited drives on first read, without raising
				// events.
				DriveCollection newObject = DriveCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedDrivesSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedDrivesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedDrivesSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedDrivesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedDrivesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedDrivesSchemaName);
				}
				m_objects[ProhibitedDrivesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedDrivesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedDrivesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedDrivesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							// A business rule violation during the ProhibitedDrives notifications
							// triggers Undo instead of Rollback, and the exception still
							// propagates.
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Signatures.ProhibitedSignatures [ProhibitedSignatures]<br>
		/// References File objects associated with prohibited files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public SignatureFileCollection ProhibitedSignatures {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out resultObject)) {
					return (SignatureFileCollection)resultObject;
				}
				// Creates the SignatureFileCollection for prohibited signatures lazily, under a
				// key distinct from AccessibleSignatures.
				SignatureFileCollection newObject = SignatureFileCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedSignaturesSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedSignaturesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedSignaturesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedSignaturesSchemaName);
				}
				m_objects[ProhibitedSignaturesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedSignaturesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedSignaturesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Network ConnectionsProhibitedNetworkConnections [ProhibitedNetworkConnections]<br>
		/// References NetworkConnection objects associated with prohibited network connections.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public NetworkConnectionCollection ProhibitedNetworkConnections {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out resultObject)) {
					return (NetworkConnectionCollection)resultObject;
				}
				// Creates the prohibited NetworkConnectionCollection on first read, independent of
				// the accessible one.
				NetworkConnectionCollection newObject = NetworkConnectionCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedNetworkConnectionsSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedNetworkConnectionsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedNetworkConnectionsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedNetworkConnectionsSchemaName);
				}
				m_objects[ProhibitedNetworkConnectionsSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedNetworkConnectionsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedNetworkConnectionsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Application GroupsProhibitedApplicationGroups [ProhibitedApplicationGroups]<br>
		/// References ApplicationGroup objects associated with prohibited application files.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public ApplicationGroupReferenceDictionary ProhibitedApplicationGroups {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out resultObject)) {
					return (ApplicationGroupReferenceDictionary)resultObject;
				}
				// Creates the prohibited ApplicationGroupReferenceDictionary lazily. It is a
				// separate instance from AccessibleApplicationGroups.
				ApplicationGroupReferenceDictionary newObject = ApplicationGroupReferenceDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedApplicationGroupsSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedApplicationGroupsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedApplicationGroupsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedApplicationGroupsSchemaName);
				}
				m_objects[ProhibitedApplicationGroupsSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedApplicationGroupsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedApplicationGroupsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Prohibited Windows Store AppsProhibitedWindowsStoreApps [ProhibitedWindowsStoreApps]<br>
		/// References WindowsStoreApp objects associated with prohibited WindowsStoreApps.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public WindowsStoreAppDictionary ProhibitedWindowsStoreApps {
			get {
				object resultObject;
				if (m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out resultObject)) {
					return (WindowsStoreAppDictionary)resultObject;
				}
				// Creates the prohibited WindowsStoreAppDictionary on first read and subscribes it
				// under the ProhibitedWindowsStoreApps key.
				WindowsStoreAppDictionary newObject = WindowsStoreAppDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[ProhibitedWindowsStoreAppsSchemaName] = newObject;
					this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out old);
				usingDefault = base.IsObjectNull(ProhibitedWindowsStoreAppsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProhibitedWindowsStoreAppsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(ProhibitedWindowsStoreAppsSchemaName);
				}
				m_objects[ProhibitedWindowsStoreAppsSchemaName] = value;
				if (value == null) {
					m_objects.Remove(ProhibitedWindowsStoreAppsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(ProhibitedWindowsStoreAppsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Trusted Vendors.TrustedVendors [TrustedVendors]<br>
		/// References TrustedVendor objects.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public DigitalCertificateCollection TrustedVendors {
			get {
				object resultObject;
				if (m_objects.TryGetValue(TrustedVendorsSchemaName, out resultObject)) {
					return (DigitalCertificateCollection)resultObject;
				}
				// The TrustedVendors property holds a DigitalCertificateCollection, created,
				// stored and subscribed on first read like the other children.
				DigitalCertificateCollection newObject = DigitalCertificateCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[TrustedVendorsSchemaName] = newObject;
					this.SubscribeToChildObject(TrustedVendorsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(TrustedVendorsSchemaName, out old);
				usingDefault = base.IsObjectNull(TrustedVendorsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrustedVendorsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(TrustedVendorsSchemaName);
				}
				// As with the other children, storing null and then removing the key means a later
				// read builds a new, empty DigitalCertificateCollection.
				m_objects[TrustedVendorsSchemaName] = value;
				if (value == null) {
					m_objects.Remove(TrustedVendorsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(TrustedVendorsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(TrustedVendorsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of User Rights RulesUserRightsRules [UserRightsRules]<br>
		/// References URMRules objects.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRules UserRightsRules {
			get {
				object resultObject;
				if (m_objects.TryGetValue(UserRightsRulesSchemaName, out resultObject)) {
					return (URMRules)resultObject;
				}
				// The child here is a single URMRules object rather than a collection class, yet
				// it follows the same create, store and subscribe path on first read.
				URMRules newObject = URMRules.ManufactureInstance();
				if (newObject != null) {
					m_objects[UserRightsRulesSchemaName] = newObject;
					this.SubscribeToChildObject(UserRightsRulesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					// Ownership check on the incoming URMRules object, made before any event is
					// raised.
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(UserRightsRulesSchemaName, out old);
				usingDefault = base.IsObjectNull(UserRightsRulesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, UserRightsRulesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(UserRightsRulesSchemaName);
				}
				m_objects[UserRightsRulesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(UserRightsRulesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(UserRightsRulesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(UserRightsRulesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of Self Elevation RulesSelfElevationRules [SelfElevationRules]<br>
		/// References SelfElevationRules objects.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public SelfElevationRules SelfElevationRules {
			get {
				object resultObject;
				if (m_objects.TryGetValue(SelfElevationRulesSchemaName, out resultObject)) {
					return (SelfElevationRules)resultObject;
				}
				// Creates the SelfElevationRules child on first read, with no change events and no
				// transaction.
				SelfElevationRules newObject = SelfElevationRules.ManufactureInstance();
				if (newObject != null) {
					m_objects[SelfElevationRulesSchemaName] = newObject;
					this.SubscribeToChildObject(SelfElevationRulesSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(SelfElevationRulesSchemaName, out old);
				usingDefault = base.IsObjectNull(SelfElevationRulesSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationRulesSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				// Detaches the previous SelfElevationRules child, if one was ever created, before
				// the new one is stored.
				if (old != null) {
					this.UnsubscribeFromChildObject(SelfElevationRulesSchemaName);
				}
				m_objects[SelfElevationRulesSchemaName] = value;
				if (value == null) {
					m_objects.Remove(SelfElevationRulesSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(SelfElevationRulesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(SelfElevationRulesSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>Changes the value of URL Redirection URLsURLRedirectionURLs [URLRedirectionURLs]<br>
		/// References URLRedirectionURL objects.</summary>
		[AomXmlObject]
		[Browsable(false)]
		public URLRedirectionDictionary URLRedirectionURLs {
			get {
				object resultObject;
				if (m_objects.TryGetValue(URLRedirectionURLsSchemaName, out resultObject)) {
					return (URLRedirectionDictionary)resultObject;
				}
				// Creates the URLRedirectionDictionary on first read and subscribes it under the
				// URLRedirectionURLs key.
				URLRedirectionDictionary newObject = URLRedirectionDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[URLRedirectionURLsSchemaName] = newObject;
					this.SubscribeToChildObject(URLRedirectionURLsSchemaName, newObject);
				}
				return newObject;
			}
			set {
				
				if (value != null && ((AomObjectBase)value).IsOwned) {
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object old;
				bool usingDefault = false;
				m_objects.TryGetValue(URLRedirectionURLsSchemaName, out old);
				usingDefault = base.IsObjectNull(URLRedirectionURLsSchemaName);
				
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, URLRedirectionURLsSchemaName, true, value, old, usingDefault);
				base.OnChanging(this, args);
				
				if (old != null) {
					this.UnsubscribeFromChildObject(URLRedirectionURLsSchemaName);
				}
				m_objects[URLRedirectionURLsSchemaName] = value;
				// A null assignment leaves no URLRedirectionURLs entry, so the next read returns a
				// freshly made dictionary.
				if (value == null) {
					m_objects.Remove(URLRedirectionURLsSchemaName);
				}
				if (value != null) {
					this.SubscribeToChildObject(URLRedirectionURLsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager tran = this.TransactionManager;
				try {
					if (tran != null) {
						tran.BeginTransaction();
					}
					args.Type = Action.PropertyModified;
					base.OnChanged(this, args);
					base.OnPropertyChanged(URLRedirectionURLsSchemaName);
					if (tran != null) {
						tran.Commit();
					}
				} catch (Exception e) {
					if (e is AomBusinessRuleViolationException) {
						if (tran != null) { 
							tran.Undo();
						}
					} else {
						if (tran != null) {
							tran.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns the base Xml property, so printing or logging a Rule yields its XML form, built
		/// each time ToString is called through whatever work Xml performs.
		/// </summary>
		public override string ToString()
		{
		    return Xml;
		}
	}
}
