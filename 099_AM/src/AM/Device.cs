/*
 * Models one device entry: a host string, four boolean flags and two enum settings, stored in the
 * inherited m_attributes and m_enums maps under their short schema names. Each getter returns the
 * value stored on this instance, falls back to the default declared in AMSchema.Definition.Static
 * under the full "AM.Device.<name>" key, and throws if neither exists. Each setter captures the
 * prior value (or the schema default), raises OnChanging, writes the map, and then raises
 * OnChanged and OnPropertyChanged. When a TransactionManager is present, those two notifications
 * run inside a transaction that is committed on success and undone or rolled back on failure.
 * Instances are meant to come from ManufactureInstance, which can hand creation to a configured
 * subclass and calls Reset on whatever it returns.
 */
using ValroTro.Aom;
using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM {
    /// <summary>
    /// Aom 'Device' class definition.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.Device")]
    [Serializable]
    public class Device : AomObject {
        /// <summary>
        /// Used together with SubClassName to let ManufactureInstance build a subclass instead of
        /// Device; the subclass path is taken only when this is non-null and the name is non-null
        /// and non-empty.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        public static string AomStaticSchemaClassName = "AM.Device";
        /// <summary>
        /// These short names key the m_attributes and m_enums maps, while schema lookups use the
        /// full "AM.Device." prefixed form written out in each property.
        /// </summary>
        public const string HostSchemaName = "Host";
        public const string UseRegularExpressionSchemaName = "UseRegularExpression";
        public const string IncludeSubGroupsSchemaName = "IncludeSubGroups";
        public const string MatchHostRegularExpressionSchemaName = "MatchHostRegularExpression";
        public const string MatchIPRegularExpressionSchemaName = "MatchIPRegularExpression";
        public const string HostTypeSchemaName = "HostType";
        public const string NameTypeSchemaName = "NameType";
        /// <summary>
        /// Protected, so code outside the class hierarchy must go through ManufactureInstance,
        /// which also runs Reset.
        /// </summary>
        protected Device() {
		}

        public static Device ManufactureInstance() {
            Device r = null;

            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                // The named type is expected to expose a static ManufactureInstance, which is then
                // invoked by reflection with no target instance and no arguments.
                Type t = SubClassAssembly.GetType(SubClassName);

                // The 'as' cast yields null when the subclass factory returns something that is
                // not a Device, and the check below turns that into an AomApplicationException.
                r = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Device;
            }
            else {
                r = new Device();
            }

            if(r == null) {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Device");
            }

            // Both creation paths meet here, so every instance returned has had Reset called on
            // it.
            r.Reset();
            return r;
        }

		#region AOM SCHEMA PROPERTIES

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.Device";
			}
		}


		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}


		#endregion


		#region AOM ATTRIBUTES SCHEMA

        /// <summary>
        /// The getter resolves the value in three steps: the value stored on this instance, then
        /// the static schema default, then an ApplicationException. For example, a new Device with
        /// nothing under "Host" returns Convert.ToString of the schema default, and a stored null
        /// comes back as an empty string because Convert.ToString maps a null object to
        /// String.Empty.
        /// </summary>
        [AomXmlAttribute]
        public string Host {
            get {
                object r = null;

                if(m_attributes.TryGetValue(HostSchemaName, out r)) {
                    return Convert.ToString(r);
                }

                AomAttribute attr = null;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out attr)) {
                    return Convert.ToString(attr.Default);
                }

                throw new ApplicationException("ERROR: The attribute 'AM.Device.Host' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
				object original = null;
                bool bDefaultOriginal = false;
                // When nothing is stored yet, the schema default stands in as the prior value, and
                // bDefaultOriginal records that it came from the schema rather than from this
                // instance.
                if(!m_attributes.TryGetValue(HostSchemaName, out original)) {
                    AomAttribute attr = null;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out attr)) {
                        original = Convert.ToString(attr.Default);
                        bDefaultOriginal = true;
                    }
                }

	            // The new value and the prior value both travel in one PropertyArgs, which is
	            // handed first to OnChanging and later to OnChanged.
	            PropertyArgs args = new PropertyArgs(this, HostSchemaName, true, value, original, bDefaultOriginal);
	            // OnChanging is raised before the map is written, so at this point the instance
	            // still holds the old value.
	            OnChanging(this, args);
	            // The store happens before any transaction is begun; only the notifications below
	            // run inside BeginTransaction/Commit.
	            m_attributes[HostSchemaName] = value;

				// With no TransactionManager, the notifications still fire, just without a
				// transaction around them.
				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					// The args object given to OnChanging is reused here, now tagged as an
					// UpdateProperty action.
					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(HostSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
					// A business-rule violation raised during notification or commit leads to
					// Undo, and any other exception leads to Rollback. In both cases the exception
					// is rethrown to the caller of the setter.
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


        /// <summary>
        /// The getter uses the same lookup order as Host, but converts with Convert.ToBoolean. A
        /// stored or default string such as "true" or "False" converts, an unrecognised string
        /// throws FormatException, and a null default reads as false.
        /// </summary>
        [AomXmlAttribute]
        public bool UseRegularExpression {
            get {
                object r = null;

                if(m_attributes.TryGetValue(UseRegularExpressionSchemaName, out r)) {
                    return Convert.ToBoolean(r);
                }

                AomAttribute attr = null;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression", out attr)) {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new ApplicationException("ERROR: The attribute 'AM.Device.UseRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
				object original = null;
                bool bDefaultOriginal = false;
                // Only the schema default is converted to bool here; a value already stored goes
                // into PropertyArgs exactly as it was stored.
                if(!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out original)) {
                    AomAttribute attr = null;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression", out attr)) {
                        original = Convert.ToBoolean(attr.Default);
                        bDefaultOriginal = true;
                    }
                }

	            PropertyArgs args = new PropertyArgs(this, UseRegularExpressionSchemaName, true, value, original, bDefaultOriginal);
	            OnChanging(this, args);
	            // Stored as a boxed bool, which the getter's Convert.ToBoolean returns unchanged.
	            m_attributes[UseRegularExpressionSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(UseRegularExpressionSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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


        /// <summary>
        /// This boolean flag follows the same stored-value, then schema-default, then exception
        /// resolution as the other attributes.
        /// </summary>
        [AomXmlAttribute]
        public bool IncludeSubGroups {
            get {
                object r = null;

                if(m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out r)) {
                    return Convert.ToBoolean(r);
                }

                AomAttribute attr = null;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups", out attr)) {
                    return Convert.ToBoolean(attr.Default);
                }

                // This is thrown on every read while the attribute is missing both from the
                // instance and from the static schema, so such an instance cannot read this
                // property at all.
                throw new ApplicationException("ERROR: The attribute 'AM.Device.IncludeSubGroups' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
				object original = null;
                bool bDefaultOriginal = false;
                if(!m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out original)) {
                    AomAttribute attr = null;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups", out attr)) {
                        original = Convert.ToBoolean(attr.Default);
                        bDefaultOriginal = true;
                    }
                }

	            PropertyArgs args = new PropertyArgs(this, IncludeSubGroupsSchemaName, true, value, original, bDefaultOriginal);
	            OnChanging(this, args);
	            m_attributes[IncludeSubGroupsSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(IncludeSubGroupsSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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


        /// <summary>
        /// This flag is read and written like UseRegularExpression, under its own schema key.
        /// </summary>
        [AomXmlAttribute]
        public bool MatchHostRegularExpression {
            get {
                object r = null;

                if(m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out r)) {
                    return Convert.ToBoolean(r);
                }

                AomAttribute attr = null;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression", out attr)) {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new ApplicationException("ERROR: The attribute 'AM.Device.MatchHostRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
				object original = null;
                bool bDefaultOriginal = false;
                if(!m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out original)) {
                    AomAttribute attr = null;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression", out attr)) {
                        original = Convert.ToBoolean(attr.Default);
                        bDefaultOriginal = true;
                    }
                }

	            // For a first assignment, original is the converted schema default and
	            // bDefaultOriginal is true; otherwise original is the stored value and the flag
	            // stays false.
	            PropertyArgs args = new PropertyArgs(this, MatchHostRegularExpressionSchemaName, true, value, original, bDefaultOriginal);
	            OnChanging(this, args);
	            m_attributes[MatchHostRegularExpressionSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(MatchHostRegularExpressionSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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


        /// <summary>
        /// This flag is read and written like UseRegularExpression, under its own schema key.
        /// </summary>
        [AomXmlAttribute]
        public bool MatchIPRegularExpression {
            get {
                object r = null;

                if(m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out r)) {
                    return Convert.ToBoolean(r);
                }

                AomAttribute attr = null;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression", out attr)) {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new ApplicationException("ERROR: The attribute 'AM.Device.MatchIPRegularExpression' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
				object original = null;
                bool bDefaultOriginal = false;
                if(!m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out original)) {
                    AomAttribute attr = null;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression", out attr)) {
                        original = Convert.ToBoolean(attr.Default);
                        bDefaultOriginal = true;
                    }
                }

	            PropertyArgs args = new PropertyArgs(this, MatchIPRegularExpressionSchemaName, true, value, original, bDefaultOriginal);
	            OnChanging(this, args);
	            // After this write, later reads return this value instead of the schema default,
	            // even if the transaction below is rolled back by the manager.
	            m_attributes[MatchIPRegularExpressionSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(MatchIPRegularExpressionSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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


		#region AOM ENUMS SCHEMA

        /// <summary>
        /// Enum values live in m_enums, separate from the plain attributes in m_attributes. The
        /// getter round-trips through text: a stored DeviceType becomes its name through ToString,
        /// and Enum.Parse turns it back. A schema value held as a number string such as "2" also
        /// parses, giving the member with underlying value 2.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public DeviceType HostType {
            get {
                object r = null;

                if(m_enums.TryGetValue(HostTypeSchemaName, out r)) {
                    return (DeviceType)(Enum.Parse(typeof(DeviceType), r.ToString()));
                }

                AomEnum theEnum = null;
                // For enums, the schema value is read from AomEnum.Value rather than from a
                // Default member.
                if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out theEnum)) {
                    return (DeviceType)(Enum.Parse(typeof(DeviceType), theEnum.Value.ToString()));
                }

                throw new ApplicationException("ERROR: The enum 'AM.Device.HostType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
                // Validation runs first, so an invalid value throws ArgumentOutOfRangeException
                // before any event fires or the map changes; the message lists
                // DeviceTypeHelpers.AllowedValues.
                if (!(DeviceTypeHelpers.IsValid(value))) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + DeviceTypeHelpers.AllowedValues);
                }

                object original = null;
                bool bDefaultOriginal = false;

                if(!m_enums.TryGetValue(HostTypeSchemaName, out original)) {
                    AomEnum theEnum = null;
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out theEnum)) {
                        bDefaultOriginal = true;
                        // The schema default is parsed into a DeviceType before it goes into
                        // PropertyArgs, so the original is typed like the new value.
                        original = ((DeviceType)(Enum.Parse(typeof(DeviceType), theEnum.Value.ToString())));
                    }
                }

                PropertyArgs args = new PropertyArgs(this, HostTypeSchemaName, true, value, original, bDefaultOriginal);
                OnChanging(this, args);
                m_enums[HostTypeSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(HostTypeSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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


        /// <summary>
        /// This enum follows the same pattern as HostType, using HostNameType and
        /// HostNameTypeHelpers for parsing and validation.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public HostNameType NameType {
            get {
                object r = null;

                if(m_enums.TryGetValue(NameTypeSchemaName, out r)) {
                    return (HostNameType)(Enum.Parse(typeof(HostNameType), r.ToString()));
                }

                AomEnum theEnum = null;
                if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out theEnum)) {
                    return (HostNameType)(Enum.Parse(typeof(HostNameType), theEnum.Value.ToString()));
                }

                throw new ApplicationException("ERROR: The enum 'AM.Device.NameType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
                // A value outside HostNameTypeHelpers' accepted set is rejected here, leaving the
                // stored value and all listeners untouched.
                if (!(HostNameTypeHelpers.IsValid(value))) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + HostNameTypeHelpers.AllowedValues);
                }

                object original = null;
                bool bDefaultOriginal = false;

                if(!m_enums.TryGetValue(NameTypeSchemaName, out original)) {
                    AomEnum theEnum = null;
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out theEnum)) {
                        bDefaultOriginal = true;
                        original = ((HostNameType)(Enum.Parse(typeof(HostNameType), theEnum.Value.ToString())));
                    }
                }

                PropertyArgs args = new PropertyArgs(this, NameTypeSchemaName, true, value, original, bDefaultOriginal);
                OnChanging(this, args);
                m_enums[NameTypeSchemaName] = value;

				Manager tx = TransactionManager;
				try {
					if (tx != null) {
						tx.BeginTransaction();
					}

					args.Type = Action.UpdateProperty;
					OnChanged(this, args);
		            OnPropertyChanged(NameTypeSchemaName);

					if (tx != null) {
						tx.Commit();
					}
				}
				catch (Exception ex) {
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
		/// The text form of a Device is its inherited Xml property, not a type name.
		/// </summary>
		public override string ToString() {
			return Xml;
		}
    }
}
