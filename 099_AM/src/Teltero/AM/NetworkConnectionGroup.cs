using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM {

	/// <summary/>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnectionGroup")]
	public class NetworkConnectionGroup : RuleItem {

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary/>
		public static string AomStaticSchemaClassName = "AM.NetworkConnectionGroup";

		public const string NetworkConnectionsSchemaName = "NetworkConnections";

		/// <summary/>
		protected NetworkConnectionGroup() : base() {
		}

		/// <summary/>
		public static NetworkConnectionGroup ManufactureInstance() {

			NetworkConnectionGroup theInstance = null;

			if ((SubClassAssembly != null) && 
				(SubClassName != null) && 
				(SubClassName.Length > 0)) {

				//
				// Create a subclass instance
				//
				Type t = SubClassAssembly.GetType(SubClassName);
				theInstance = t.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null) as NetworkConnectionGroup;
			}
			else {
				//
				// Create the base class instance
				//
				theInstance = new NetworkConnectionGroup();
			}

			//
			// If we failed to create an instance, raise an exception
			//
			if (theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnectionGroup");
			}

			//
			// Reset the object just created
			//
			theInstance.Reset();
			//
			// Return the new instance
			//
			return theInstance;
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public System.String AomSchemaClassName {
			get {
				return "AM.NetworkConnectionGroup";
			}
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}

		/// <summary/>
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public NetworkConnectionCollection NetworkConnections {
			get {
				//
				// If set, return the value
				//
				object childObj;
				// An existing child, including one assigned through the setter, is returned as is.
				if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out childObj)) {
					return (NetworkConnectionCollection)childObj;
				}
				//
				// If not set and we're able to create a default value, do so
				//
				NetworkConnectionCollection obj = NetworkConnectionCollection.ManufactureInstance();
				if (obj != null) {
					m_objects[NetworkConnectionsSchemaName] = obj;
					SubscribeToChildObject(NetworkConnectionsSchemaName, obj);
				}
				return obj;
			}
			set {
				//
				// Throw exception if the object being added is already owned
				//
				if (value != null && value.IsOwned) {
					// A collection can have only one owner; it must be detached from its previous
					// parent before being assigned here.
					throw new AomObjectAlreadyOwnedException();
				}
				//
				// Store the old value and notify observers
				//
				object oldValue;
				bool defaulted = false;
				m_objects.TryGetValue(NetworkConnectionsSchemaName, out oldValue);
				// Computed from the state before assignment, so the event reports whether the old
				// value was absent.
				defaulted = IsObjectNull(NetworkConnectionsSchemaName);
				PropertyArgs theEvent = new PropertyArgs(this, NetworkConnectionsSchemaName, true, value, oldValue, defaulted);
				OnChanging(this, theEvent);
				//
				// Unsubscribe from previously owned value
				//
				if (oldValue != null) {
					// Stops listening to the old child before the new one is stored, so events
					// from the replaced collection no longer reach this group.
					UnsubscribeFromChildObject(NetworkConnectionsSchemaName);
				}
				//
				// Assign and subscribe to a new owned value
				//
				m_objects[NetworkConnectionsSchemaName] = value;
				if (value == null) {
					// Assigning null removes the entry, so the next read creates a fresh empty
					// collection rather than returning null.
					m_objects.Remove(NetworkConnectionsSchemaName);
				}
				if (value != null) {
					SubscribeToChildObject(NetworkConnectionsSchemaName, value);
				}
				//
				// Fire change (transaction committing) event
				//
				Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) transactionManager.BeginTransaction();

					theEvent.Type = ValroTro.Aom.Events.Action.SetEvent;
					// The Changed event fires after the child is swapped, and Undo or Rollback
					// below must restore the old child if a handler fails.
					OnChanged(this, theEvent);
					OnPropertyChanged(NetworkConnectionsSchemaName);

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (AomBusinessRuleViolationException) {
					if (transactionManager != null) transactionManager.Undo();
					throw;
				}
				catch (Exception ex) {
					if (transactionManager != null) transactionManager.Rollback();
					throw ex;
				}
			}
		}

		/// <summary/>
		public override string ToString() {
			return Xml;
		}
	}
}
