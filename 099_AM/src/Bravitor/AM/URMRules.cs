/*
 * Defines a schema-backed object that holds ten child collections, each stored in the base class's
 * m_objects dictionary under its schema-name constant. Every getter creates its child on first
 * read through that type's ManufactureInstance, stores it and subscribes to it. Every setter
 * rejects an already-owned value, raises OnChanging, swaps the child and its subscription, then
 * raises OnChanged and OnPropertyChanged inside a transaction when a TransactionManager exists. On
 * an exception, a business-rule violation is undone, any other failure is rolled back, and the
 * exception is rethrown. Because the constructor is protected, outside code creates instances
 * through ManufactureInstance, which can hand creation to a subclass named by two static fields.
 */
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// The generated Object-Model class for Schema Class 'AM.URMRules'.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.URMRules")]
	public class URMRules : AomObject
	{
		#region Constructor

		/// <summary>
		/// Constructs a new instance of URMRules.
		/// </summary>
		protected URMRules()
		{
		}

		#endregion

		#region Extensibility

#pragma warning disable
		/// <summary>
		/// Works together with SubClassName to pick the type that ManufactureInstance builds. The
		/// field is static, so every caller in the process shares the choice, and it must be set
		/// before instances are created.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Names the subclass inside SubClassAssembly. A null or empty value counts as unset and
		/// makes the factory build a plain URMRules.
		/// </summary>
		public static String SubClassName;
#pragma warning restore

		/// <summary>
		/// Builds an instance in one of two ways. If both static fields are set and the name is
		/// non-empty, it calls the named type's own static ManufactureInstance through reflection.
		/// Otherwise it uses the protected constructor. In either case a null result throws, and
		/// the instance is Reset before it is returned.
		/// </summary>
		public static URMRules ManufactureInstance()
		{
			URMRules instance = null;

			if ((null != SubClassAssembly) && (null != SubClassName) && (SubClassName.Length > 0))
			{
				// The type is looked up by name in SubClassAssembly only, not in any other loaded
				// assembly.
				Type subClass = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's parameterless ManufactureInstance with no target object.
				// The "as" cast turns a result of the wrong type into null, so the check below
				// catches it along with a null return.
				instance = subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRules;
			}
			else
			{
				instance = new URMRules();
			}

			// This is the single failure point for both paths: a subclass factory that returned
			// null or a non-URMRules object ends here with an AomApplicationException.
			if (null == instance)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMRules");
			}
			// Reset runs on every returned instance, including one a subclass factory has already
			// prepared, so anything that factory set may be changed here.
			instance.Reset();

			return instance;
		}
		#endregion

		#region Schema-driven methods and properties

		/// <summary>
		/// Returns a fixed literal that has the same text as AomStaticSchemaClassName but does not
		/// read that field.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return ("AM.URMRules");
			}
		}

		/// <summary>
		/// Returns the Schema-definition for this class.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				// Every instance reports the Definition held by AMSchema; no schema data is stored
				// on the object itself.
				return (AMSchema.Definition);
			}
		}

		/// <summary>
		/// Gets and sets the URMFiles object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMFiles
		{
			get
			{
				// A cached child is returned as it is. The cast assumes that only a
				// URMRuleItemPolicyDictionary is ever stored under this key, which this setter
				// keeps true.
				object obj;
				if (m_objects.TryGetValue(URMFilesSchemaName, out obj))
				{
					return (URMRuleItemPolicyDictionary)obj;
				}

				// On first read the child is created lazily. This write to m_objects raises no
				// OnChanging or OnChanged and opens no transaction, so merely reading the property
				// changes state without notifying anyone.
				URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();
				// If the factory returns null, nothing is cached or subscribed and null is
				// returned, so the next read tries to create the child again.
				if (newObject != null)
				{
					m_objects[URMFilesSchemaName] = newObject;
					// Subscribing lets events from the child reach this object under the URMFiles
					// name, just as when the child is set through the setter.
					SubscribeToChildObject(URMFilesSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				// A collection that is already owned cannot be attached here. The check runs
				// before any state changes, so this exception leaves the object untouched. A null
				// value skips the check.
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				// The old child and its null state are captured before anything changes, so that
				// the event arguments describe the value as it was.
				m_objects.TryGetValue(URMFilesSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMFilesSchemaName);

				// One args object serves both notifications. It is passed to OnChanging first,
				// then its Type is set to Action.Value before OnChanged.
				var args = new PropertyArgs(this, URMFilesSchemaName, true, value, oldObject, oldIsNull);
				// OnChanging runs before the swap. If a handler throws here, the dictionary and
				// the subscriptions keep their old state and no transaction has started.
				OnChanging(this, args);

				// The old child is unsubscribed before it is replaced, so its events stop reaching
				// this object.
				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMFilesSchemaName);
				}
				// Assigning null stores the null and then removes the key, so no key is left
				// behind. For example, after URMFiles = null, the next read of URMFiles creates a
				// fresh empty dictionary.
				m_objects[URMFilesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMFilesSchemaName);
				}
				// The new child is subscribed under the same name the getter uses, so a child that
				// was set and one that was created lazily are wired the same way.
				if (value != null) SubscribeToChildObject(URMFilesSchemaName, value);

				// TransactionManager is read once, so Begin, Commit, Undo and Rollback all act on
				// the same manager. When it is null, the notifications still run but without a
				// transaction.
				var txnManager = TransactionManager;
				try
				{
					// The swap in m_objects has already happened, so the transaction covers only
					// the notifications and whatever their handlers do.
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMFilesSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// A business-rule violation from a handler is undone, and every other
					// exception is rolled back. m_objects itself is not restored in this block;
					// any reversal depends on what Undo or Rollback does. The exception is always
					// rethrown.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMSignatures object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMSignatures
		{
			get
			{
				object obj;
				// Uses the same lazy pattern as URMFiles but under its own key, so the policy
				// dictionaries are always separate instances and never shared.
				if (m_objects.TryGetValue(URMSignaturesSchemaName, out obj))
				{
					return (URMRuleItemPolicyDictionary)obj;
				}

				URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMSignaturesSchemaName] = newObject;
					SubscribeToChildObject(URMSignaturesSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				// This setter follows the same order as URMFiles: ownership check, OnChanging,
				// swapping the subscription, removing the key on null, then notifying inside a
				// transaction.
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMSignaturesSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMSignaturesSchemaName);

				var args = new PropertyArgs(this, URMSignaturesSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMSignaturesSchemaName);
				}
				// Setting this property to null removes only the URMSignatures key; the other
				// collections stay as they are.
				m_objects[URMSignaturesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMSignaturesSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMSignaturesSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					// Any exception from OnChanged, OnPropertyChanged or Commit ends in the catch
					// below.
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMSignaturesSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Business-rule violations are undone and other failures are rolled back, as
					// in URMFiles.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMFolders object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMFolders
		{
			get
			{
				object obj;
				// The folders collection is created, cached and subscribed on first read under
				// URMFoldersSchemaName.
				if (m_objects.TryGetValue(URMFoldersSchemaName, out obj))
				{
					return (URMRuleItemPolicyDictionary)obj;
				}

				URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMFoldersSchemaName] = newObject;
					SubscribeToChildObject(URMFoldersSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				// An owned collection is refused before OnChanging, so handlers never see a change
				// that cannot happen.
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMFoldersSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMFoldersSchemaName);

				var args = new PropertyArgs(this, URMFoldersSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMFoldersSchemaName);
				}
				// Setting null here clears the key, so the next read of URMFolders creates a new
				// dictionary.
				m_objects[URMFoldersSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMFoldersSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMFoldersSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMFoldersSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Business-rule failures are undone and all others are rolled back; the caller
					// always receives the exception.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMApplicationGroups object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMApplicationGroups
		{
			get
			{
				object obj;
				// Uses the last of the four URMRuleItemPolicyDictionary properties in the same
				// lazy get-or-create pattern.
				if (m_objects.TryGetValue(URMApplicationGroupsSchemaName, out obj))
				{
					return (URMRuleItemPolicyDictionary)obj;
				}

				URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMApplicationGroupsSchemaName] = newObject;
					SubscribeToChildObject(URMApplicationGroupsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMApplicationGroupsSchemaName, out oldObject);
				// The old null state is read before the swap, so it describes the value being
				// replaced.
				oldIsNull = IsObjectNull(URMApplicationGroupsSchemaName);

				var args = new PropertyArgs(this, URMApplicationGroupsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMApplicationGroupsSchemaName);
				}
				m_objects[URMApplicationGroupsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMApplicationGroupsSchemaName);
				}
				// The new child is subscribed after the old one was dropped, so this key never has
				// two subscriptions at once.
				if (value != null) SubscribeToChildObject(URMApplicationGroupsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMApplicationGroupsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Business-rule failures are undone and other exceptions are rolled back
					// before being rethrown.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMWellKnownControlPanelApplets object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMWellKnownControlPanelApplets
		{
			get
			{
				object obj;
				// From here on the child type is URMRuleItemDictionary, and the cast expects that
				// type under this key.
				if (m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out obj))
				{
					return (URMRuleItemDictionary)obj;
				}

				// Lazy creation uses URMRuleItemDictionary's own factory rather than the policy
				// dictionary's.
				URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMWellKnownControlPanelAppletsSchemaName] = newObject;
					SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				// The ownership rule is the same as for the policy collections.
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMWellKnownControlPanelAppletsSchemaName);

				var args = new PropertyArgs(this, URMWellKnownControlPanelAppletsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMWellKnownControlPanelAppletsSchemaName);
				}
				// When null is assigned, it is stored and then its key is removed, so no key
				// holding null remains.
				m_objects[URMWellKnownControlPanelAppletsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMWellKnownControlPanelAppletsSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMWellKnownControlPanelAppletsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Undo for business-rule violations and Rollback otherwise, as in every setter
					// here.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMWebInstallations object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMWebInstallations
		{
			get
			{
				object obj;
				// A cached web installations collection is returned as it is; otherwise one is
				// created and subscribed.
				if (m_objects.TryGetValue(URMWebInstallationsSchemaName, out obj))
				{
					return (URMRuleItemDictionary)obj;
				}

				URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMWebInstallationsSchemaName] = newObject;
					SubscribeToChildObject(URMWebInstallationsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMWebInstallationsSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMWebInstallationsSchemaName);

				// The args carry both the new and the old value for OnChanging and later
				// OnChanged.
				var args = new PropertyArgs(this, URMWebInstallationsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMWebInstallationsSchemaName);
				}
				m_objects[URMWebInstallationsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMWebInstallationsSchemaName);
				}
				// The replacement is subscribed only when it is non-null.
				if (value != null) SubscribeToChildObject(URMWebInstallationsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMWebInstallationsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// The same exception split applies: Undo for rule violations, Rollback for all
					// other failures.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMElevatedHost object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMElevatedHost
		{
			get
			{
				object obj;
				// Elevated host entries live in their own URMRuleItemDictionary under
				// URMElevatedHostSchemaName.
				if (m_objects.TryGetValue(URMElevatedHostSchemaName, out obj))
				{
					return (URMRuleItemDictionary)obj;
				}

				URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMElevatedHostSchemaName] = newObject;
					SubscribeToChildObject(URMElevatedHostSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMElevatedHostSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMElevatedHostSchemaName);

				var args = new PropertyArgs(this, URMElevatedHostSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMElevatedHostSchemaName);
				}
				// Assigning null drops the key, so the next read creates a new dictionary.
				m_objects[URMElevatedHostSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMElevatedHostSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMElevatedHostSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMElevatedHostSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Rule violations are undone and all other exceptions are rolled back; both
					// are rethrown.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMUninstallControls object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMUninstallControls
		{
			get
			{
				object obj;
				// The last three properties hold a SystemControlDictionary. The cast here depends
				// on only that type being stored under this key.
				if (m_objects.TryGetValue(URMUninstallControlsSchemaName, out obj))
				{
					return (SystemControlDictionary)obj;
				}

				// Lazy creation uses SystemControlDictionary's factory; a null result is returned
				// without being cached.
				SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMUninstallControlsSchemaName] = newObject;
					SubscribeToChildObject(URMUninstallControlsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				// The ownership check is the same as for the other collections.
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMUninstallControlsSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMUninstallControlsSchemaName);

				var args = new PropertyArgs(this, URMUninstallControlsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMUninstallControlsSchemaName);
				}
				// Setting null removes the key, so a later read creates an empty
				// SystemControlDictionary.
				m_objects[URMUninstallControlsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMUninstallControlsSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMUninstallControlsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMUninstallControlsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Business-rule violations are undone and other failures are rolled back
					// before the rethrow.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMEventlogControls object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMEventlogControls
		{
			get
			{
				object obj;
				// The event log controls are created lazily and subscribed on first read under
				// their own key.
				if (m_objects.TryGetValue(URMEventlogControlsSchemaName, out obj))
				{
					return (SystemControlDictionary)obj;
				}

				SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMEventlogControlsSchemaName] = newObject;
					SubscribeToChildObject(URMEventlogControlsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMEventlogControlsSchemaName, out oldObject);
				// The old null state is captured before the swap, as in every setter here.
				oldIsNull = IsObjectNull(URMEventlogControlsSchemaName);

				var args = new PropertyArgs(this, URMEventlogControlsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMEventlogControlsSchemaName);
				}
				m_objects[URMEventlogControlsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMEventlogControlsSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMEventlogControlsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMEventlogControlsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Undo applies to rule violations and Rollback to all other exceptions.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}

		/// <summary>
		/// Gets and sets the URMServiceControls object collection attribute for class URMRules.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMServiceControls
		{
			get
			{
				object obj;
				// The service controls use the same get-or-create path, under
				// URMServiceControlsSchemaName.
				if (m_objects.TryGetValue(URMServiceControlsSchemaName, out obj))
				{
					return (SystemControlDictionary)obj;
				}

				SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();
				if (newObject != null)
				{
					m_objects[URMServiceControlsSchemaName] = newObject;
					SubscribeToChildObject(URMServiceControlsSchemaName, newObject);
				}

				return (newObject);
			}
			set
			{
				if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				object oldObject;
				var oldIsNull = false;
				m_objects.TryGetValue(URMServiceControlsSchemaName, out oldObject);
				oldIsNull = IsObjectNull(URMServiceControlsSchemaName);

				var args = new PropertyArgs(this, URMServiceControlsSchemaName, true, value, oldObject, oldIsNull);
				OnChanging(this, args);

				if (oldObject != null)
				{
					UnsubscribeFromChildObject(URMServiceControlsSchemaName);
				}
				// Setting this property to null removes only the service controls key.
				m_objects[URMServiceControlsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(URMServiceControlsSchemaName);
				}
				if (value != null) SubscribeToChildObject(URMServiceControlsSchemaName, value);

				var txnManager = TransactionManager;
				try
				{
					if (txnManager != null) txnManager.BeginTransaction();
					args.Type = Action.Value;
					OnChanged(this, args);
					OnPropertyChanged(URMServiceControlsSchemaName);
					if (txnManager != null) txnManager.Commit();
				}
				catch (Exception localException)
				{
					// Rule violations are undone and other failures are rolled back; the exception
					// then reaches the caller.
					if (localException is AomBusinessRuleViolationException)
					{
						if (txnManager != null) txnManager.Undo();
					}
					else
					{
						if (txnManager != null) txnManager.Rollback();
					}
					throw localException;
				}
			}
		}
		#endregion

		#region ToString override

		/// <summary>
		/// Returns a string that represents the Xml stored in this Aom Object.
		/// </summary>
		/// <returns>A string that represents the current Aom Object.</returns>
		public override string ToString()
		{
			// Returns the base Xml property, so converting the object to a string gives its XML
			// form rather than its type name.
			return Xml;
		}

		#endregion

		#region Property schema name-constants

		/// <summary>
		/// The static name of the schema class of this object.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMRules";
		/// <summary>
		/// The Schema name of the 'URMFiles' object collection property.
		/// </summary>
		public const string URMFilesSchemaName = "URMFiles";
		/// <summary>
		/// The Schema name of the 'URMSignatures' object collection property.
		/// </summary>
		public const string URMSignaturesSchemaName = "URMSignatures";
		/// <summary>
		/// The Schema name of the 'URMFolders' object collection property.
		/// </summary>
		public const string URMFoldersSchemaName = "URMFolders";
		/// <summary>
		/// The Schema name of the 'URMApplicationGroups' object collection property.
		/// </summary>
		public const string URMApplicationGroupsSchemaName = "URMApplicationGroups";
		/// <summary>
		/// The Schema name of the 'URMWellKnownControlPanelApplets' object collection property.
		/// </summary>
		public const string URMWellKnownControlPanelAppletsSchemaName = "URMWellKnownControlPanelApplets";
		/// <summary>
		/// The Schema name of the 'URMWebInstallations' object collection property.
		/// </summary>
		public const string URMWebInstallationsSchemaName = "URMWebInstallations";
		/// <summary>
		/// The Schema name of the 'URMElevatedHost' object collection property.
		/// </summary>
		public const string URMElevatedHostSchemaName = "URMElevatedHost";
		/// <summary>
		/// The Schema name of the 'URMUninstallControls' object collection property.
		/// </summary>
		public const string URMUninstallControlsSchemaName = "URMUninstallControls";
		/// <summary>
		/// The Schema name of the 'URMEventlogControls' object collection property.
		/// </summary>
		public const string URMEventlogControlsSchemaName = "URMEventlogControls";
		/// <summary>
		/// The Schema name of the 'URMServiceControls' object collection property.
		/// </summary>
		public const string URMServiceControlsSchemaName = "URMServiceControls";
		#endregion
	}
}
