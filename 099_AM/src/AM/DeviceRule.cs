/*
 * Extends Rule with one owned child, a DeviceDictionary stored in the inherited m_objects map
 * under "Devices". The first read creates an empty dictionary through the factory, stores it and
 * subscribes to it, so later reads return that same instance. Assigning replaces the child: the
 * subscription moves from the old dictionary to the new one, and the same changing/changed events
 * are raised under a transaction, with Undo for business-rule violations and Rollback for other
 * failures.
 */
using ValroTro.Aom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM {
    /// <summary>
    /// Aom 'DeviceRule' class definition.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.DeviceRule")]
    [Serializable]
    public class DeviceRule : Rule {
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        public static string AomStaticSchemaClassName = "AM.DeviceRule";
        public const string DevicesSchemaName = "Devices";
        protected DeviceRule() {
		}

        public static DeviceRule ManufactureInstance() {
            DeviceRule r = null;

            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                Type t = SubClassAssembly.GetType(SubClassName);

                r = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as DeviceRule;
            }
            else {
                r = new DeviceRule();
            }

            if(r == null) {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DeviceRule");
            }

            r.Reset();
            return r;
        }

		#region AOM SCHEMA PROPERTIES

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.DeviceRule";
			}
		}


		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}


		#endregion


		#region AOM CHILDREN SCHEMA

        [AomXmlObject]
        [Browsable(false)]
        public DeviceDictionary Devices {
            get {
                object child = null;

                if(m_objects.TryGetValue(DevicesSchemaName, out child)) {
                    return (DeviceDictionary) child;
                }

                // ManufactureInstance throws rather than returning null, so after this call the
                // child slot is always filled and subscribed.
                DeviceDictionary t = DeviceDictionary.ManufactureInstance();
                if(t != null) {
                    m_objects[DevicesSchemaName] = t;
				    SubscribeToChildObject(DevicesSchemaName, t);
                }
                return t;
            }

            set {
                // A dictionary that is already owned is rejected before anything changes; null is
                // accepted and clears the child.
                if (value != null && value.IsOwned) {
                    throw new AomObjectAlreadyOwnedException();
                }

                object o = null;
                bool bDefault = false;

				m_objects.TryGetValue(DevicesSchemaName, out o);
                // bDefault is computed with IsObjectNull on the slot before it is replaced, and
                // goes into PropertyArgs alongside the old child o.
                bDefault = IsObjectNull(DevicesSchemaName);

                PropertyArgs args = new PropertyArgs(this, DevicesSchemaName, true, value, o, bDefault);
                OnChanging(this, args);
                if(o != null) {
                    // This rule drops its subscription to the old dictionary before that
                    // dictionary is replaced.
                    UnsubscribeFromChildObject(DevicesSchemaName);
                }

                m_objects[DevicesSchemaName] = value;
                if(value == null) {
                    // Storing null and then removing the key leaves the slot empty, so the next
                    // read of Devices manufactures a fresh dictionary instead of returning null.
                    m_objects.Remove(DevicesSchemaName);
                }
                if (value != null) {
				    SubscribeToChildObject(DevicesSchemaName, value);
                }

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}
					
					args.Type = Action.UpdateProperty;
	                OnChanged(this, args);
		            OnPropertyChanged(DevicesSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
					// As with the attribute setters, a business-rule violation is undone, other
					// failures are rolled back, and the exception is rethrown.
					if (ex is AomBusinessRuleViolationException) {
						if (tx != null) {
							tx.Undo();
						}
					}
					else {
						if (tx != null) {
							tx.Rollback();
						}
					}

					throw ex;
				}
            }
        }


		#endregion

		/// <summary>
		/// The text form of the rule is its inherited Xml property.
		/// </summary>
		public override string ToString() {
			return Xml;
		}
    }
}
