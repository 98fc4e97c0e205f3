/*
 * Holds one device entry in a schema-backed object model: a host string, four boolean switches and
 * two enumerated types. Each value is kept under its schema name in the base object's m_attributes
 * or m_enums dictionary. Each getter returns the stored value if one has been set, otherwise the
 * default from the static schema, and throws if the schema has no entry either. Each setter raises
 * OnChanging, stores the value, then raises OnChanged and OnPropertyChanged, inside a transaction
 * when a TransactionManager is present; the enum setters first check the value is allowed.
 * Instances come from ManufactureInstance, which can hand construction to a configured subclass
 * and always calls Reset before returning.
 */
using System;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Common.Auditing;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Seldavo.AM
{
	/// <summary>
	/// Serialized to XML under the class name AM.Device; the same name is returned by
	/// AomSchemaClassName and stored in AomStaticSchemaClassName, so all three must match for
	/// lookups against AMSchema.Definition.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.Device")]
	public class Device : AomObject
	{
		//Set these fields if you wish to override the default creation of the object
		//with a subclass.
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Used together with SubClassAssembly: only when both are set and this name is non-empty
		/// does ManufactureInstance build the subclass instead of Device. Both fields are static,
		/// so setting them changes construction for every caller in the process.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Static copy of the schema class name, readable without an instance; it matches the value
		/// returned by AomSchemaClassName.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Device";
        
		#region Schema
		/// <summary>
		/// Schema names double as dictionary keys in m_attributes and m_enums and as the property
		/// names passed to PropertyArgs and OnPropertyChanged, so renaming one changes stored data
		/// and event names together.
		/// </summary>
		public const string HostSchemaName = "Host";
		public const string UseRegularExpressionSchemaName = "UseRegularExpression";
		public const string IncludeSubGroupsSchemaName = "IncludeSubGroups";
		public const string MatchHostRegularExpressionSchemaName = "MatchHostRegularExpression";
		public const string MatchIPRegularExpressionSchemaName = "MatchIPRegularExpression";
		public const string HostTypeSchemaName = "HostType";
		public const string NameTypeSchemaName = "NameType";	
		
		#endregion
        /// <summary>
        /// Protected so that callers go through ManufactureInstance, which also runs Reset; a bare
        /// constructor call would skip that step.
        /// </summary>
        protected Device()
		{

		}
		/// <summary>
		/// Builds a Device, or a configured subclass, and resets it; throws AomApplicationException
		/// if no Device results.
		/// </summary>
		public static Device ManufactureInstance()
		{
			Device instance = null;
			// All three conditions are needed; with either field unset or an empty name the plain
			// Device constructor is used.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's own static, parameterless ManufactureInstance through
				// reflection; if that method returns something that is not a Device, the as cast
				// yields null and the check below throws.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod , null, null, null) as Device;
			}
			else
			{
				instance = new Device();
			}

			// Catches both a failed subclass factory and a result of the wrong type.
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Device");
			}
            
			// Reset runs on every instance before it is returned, including one built by a
			// subclass factory.
			instance.Reset();
			return instance;
		}

		/// <summary>
		/// Ties this object to the AM.Device entry of the static schema; the property getters build
		/// their fallback keys from the same prefix.
		/// </summary>
		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get 
			{
				return "AM.Device";
			}
		}
		/// <summary>
		/// Every Device shares the single AMSchema.Definition instance, which also supplies the
		/// attribute and enum defaults used below.
		/// </summary>
		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get 
			{
				return AMSchema.Definition;
			}
		}
		
		#region Attributes
        /// <summary>
        /// Host attribute. 
        /// </summary>
        /// <value>Can be set to any string value.</value>
		[AomXmlAttribute]
		public string Host
		{		        
		    // Resolution order is the stored value, then the schema default, then an exception;
		    // reading never writes into m_attributes, so a default read does not count as set.
		    get 
			{
				object value;
				// A value is present here only after the setter has run or the base class has
				// filled the dictionary; Convert.ToString turns whatever object is held into text.
				if (m_attributes.TryGetValue(HostSchemaName, out value))
				{
		            return Convert.ToString(value);
				}
				
				AomAttribute attribute;
				// Schema keys are class-qualified, e.g. "AM.Device.Host", unlike the short key
				// used in m_attributes.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out attribute))
				{
		            return Convert.ToString(attribute.Default);
				}

				// Only reached when the schema lacks the attribute, so a missing schema entry
				// shows up on the first read rather than at construction.
				throw new ApplicationException("ERROR: The attribute 'AM.Device.Host' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");		        
		    }
		    // Order matters: OnChanging runs before the store, so a handler that throws there
		    // leaves the old value in place and no transaction is opened.
		    set 
			{
				object originalValue;
				bool isDefault = false;
				// When nothing is stored yet, the schema default stands in as the original value
				// and isDefault is set; if the schema lacks the attribute, originalValue stays
				// null and isDefault stays false.
				if (!m_attributes.TryGetValue(HostSchemaName, out originalValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out attribute))
					{
						originalValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}				
				}

				// The true flag and both values are passed to handlers, which can compare new
				// against original; args is reused below for the Changed notification.
				PropertyArgs args = new PropertyArgs(this, HostSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				// The value is written before the transaction begins; the catch block below only
				// calls Undo or Rollback on the manager and does not itself write m_attributes.
				m_attributes[HostSchemaName] = value;
				// Read once into a local so the same manager begins, commits or rolls back even if
				// the property changes during handlers.
				Manager transactions =  TransactionManager;
				try
				{
					// With no manager the notifications still run, just without begin, commit or
					// undo calls.
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					// Switching the same args from changing to changed lets handlers see both
					// phases with identical values.
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					// Raised after OnChanged, so property-change listeners observe the stored
					// value.
					OnPropertyChanged(HostSchemaName);
					if (transactions != null)
					{
						// Commit is reached only when both notifications return without throwing.
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					// A business-rule violation from a handler leads to Undo, any other exception
					// to Rollback; in both cases the exception is rethrown to the caller.
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							// Undo is the path for AomBusinessRuleViolationException only.
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							// Rollback covers every other exception type thrown by the change
							// handlers.
							transactions.Rollback();
						}	
					}

					// The exception propagates after the transaction is ended, so callers still
					// see the failure.
					throw e;
				}
		    }
		}
        /// <summary>
        /// UseRegularExpression attribute. 
        /// </summary>
        /// <value>Can be set to any bool value.</value>
		[AomXmlAttribute]
		public bool UseRegularExpression
		{		        
		    // Same lookup order as Host, converted with Convert.ToBoolean.
		    get 
			{
				object value;
				if (m_attributes.TryGetValue(UseRegularExpressionSchemaName, out value))
				{
		            // The stored object is converted rather than cast, so any value
		            // Convert.ToBoolean accepts is read as a bool.
		            return Convert.ToBoolean(value);
				}
				
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression", out attribute))
				{
		            return Convert.ToBoolean(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Device.UseRegularExpression' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");		        
		    }
		    // Same change sequence as Host: original or default value, OnChanging, store, then the
		    // transactional Changed notifications.
		    set 
			{
				object originalValue;
				bool isDefault = false;
				// No default in the schema leaves originalValue null and isDefault false for
				// handlers.
				if (!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out originalValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression", out attribute))
					{
						originalValue = Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}				
				}

				PropertyArgs args = new PropertyArgs(this, UseRegularExpressionSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				m_attributes[UseRegularExpressionSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(UseRegularExpressionSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}
        /// <summary>
        /// IncludeSubGroups attribute. 
        /// </summary>
        /// <value>Can be set to any bool value.</value>
		[AomXmlAttribute]
		public bool IncludeSubGroups
		{		        
		    // Stored value first, then the schema default for "AM.Device.IncludeSubGroups", else
		    // an exception.
		    get 
			{
				object value;
				if (m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out value))
				{
		            return Convert.ToBoolean(value);
				}
				
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups", out attribute))
				{
		            return Convert.ToBoolean(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Device.IncludeSubGroups' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");		        
		    }
		    // Follows the Host setter sequence; the stored and default values are both handled as
		    // bool.
		    set 
			{
				object originalValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out originalValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups", out attribute))
					{
						originalValue = Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}				
				}

				PropertyArgs args = new PropertyArgs(this, IncludeSubGroupsSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				m_attributes[IncludeSubGroupsSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(IncludeSubGroupsSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}
        /// <summary>
        /// MatchHostRegularExpression attribute. 
        /// </summary>
        /// <value>Can be set to any bool value.</value>
		[AomXmlAttribute]
		public bool MatchHostRegularExpression
		{		        
		    // Stored value first, then the schema default for
		    // "AM.Device.MatchHostRegularExpression", else an exception.
		    get 
			{
				object value;
				if (m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out value))
				{
		            return Convert.ToBoolean(value);
				}
				
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression", out attribute))
				{
		            return Convert.ToBoolean(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Device.MatchHostRegularExpression' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");		        
		    }
		    // Follows the Host setter sequence; a handler throwing in OnChanging stops the change
		    // before anything is stored.
		    set 
			{
				object originalValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out originalValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression", out attribute))
					{
						originalValue = Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}				
				}

				PropertyArgs args = new PropertyArgs(this, MatchHostRegularExpressionSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				m_attributes[MatchHostRegularExpressionSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(MatchHostRegularExpressionSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}
        /// <summary>
        /// MatchIPRegularExpression attribute. 
        /// </summary>
        /// <value>Can be set to any bool value.</value>
		[AomXmlAttribute]
		public bool MatchIPRegularExpression
		{		        
		    // Stored value first, then the schema default for
		    // "AM.Device.MatchIPRegularExpression", else an exception.
		    get 
			{
				object value;
				if (m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out value))
				{
		            return Convert.ToBoolean(value);
				}
				
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression", out attribute))
				{
		            return Convert.ToBoolean(attribute.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Device.MatchIPRegularExpression' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");		        
		    }
		    // Follows the Host setter sequence with the same Undo versus Rollback choice on
		    // failure.
		    set 
			{
				object originalValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out originalValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression", out attribute))
					{
						originalValue = Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}				
				}

				PropertyArgs args = new PropertyArgs(this, MatchIPRegularExpressionSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				m_attributes[MatchIPRegularExpressionSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(MatchIPRegularExpressionSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}

		#endregion 
		#region Enumerations
        /// <summary>
        /// HostType attibute. 
        /// </summary>
        /// <value>Can in theory be set to any DeviceType but is recommended that you set it to one of the recognised values as specified in the schema definition.</value>
		[AomXmlEnumAttribute (Type = "Integer")]
		public Seldavo.AM.DeviceType HostType
		{
		    // Enums live in m_enums and fall back to the schema's enum entry for
		    // "AM.Device.HostType"; the schema supplies its Value rather than a Default.
		    get 
			{
				object value;
				if (m_enums.TryGetValue(HostTypeSchemaName, out value))
				{
					// The stored value is turned into text and parsed back, so a DeviceType or its
					// member name both work, and so does a numeric string, since Enum.Parse
					// accepts both forms.
					return (DeviceType)Enum.Parse(typeof(Seldavo.AM.DeviceType), value.ToString());
				}
				
				AomEnum staticEnum;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out staticEnum))
				{
					// The schema's enum Value goes through the same text-and-parse conversion as a
					// stored one.
					return (DeviceType)Enum.Parse(typeof(Seldavo.AM.DeviceType), staticEnum.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.Device.HostType' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");
		    }
		    // Validation comes first: an unrecognised DeviceType throws before any event is raised
		    // or any value is stored.
		    set 
			{
				// The exception message lists DeviceTypeHelpers.AllowedValues, so the caller sees
				// which values are accepted.
				if (!DeviceTypeHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + DeviceTypeHelpers.AllowedValues);
				}

				object originalValue;
				bool isDefault = false;
				if (!m_enums.TryGetValue(HostTypeSchemaName, out originalValue))
				{
					AomEnum staticEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out staticEnum))
					{
						isDefault = true;
						// The default is parsed to a DeviceType so handlers receive the same type
						// as the new value.
						originalValue = (DeviceType)Enum.Parse(typeof(Seldavo.AM.DeviceType), staticEnum.Value.ToString());
					}
				}

				PropertyArgs args = new PropertyArgs(this, HostTypeSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				// The enum itself is stored, not its integer; the AomXmlEnumAttribute Type
				// "Integer" applies to serialization.
				m_enums[HostTypeSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(HostTypeSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}
        /// <summary>
        /// NameType attibute. 
        /// </summary>
        /// <value>Can in theory be set to any HostNameType but is recommended that you set it to one of the recognised values as specified in the schema definition.</value>
		[AomXmlEnumAttribute (Type = "Integer")]
		public Seldavo.AM.HostNameType NameType
		{
		    // Same lookup as HostType, using the "AM.Device.NameType" schema enum and
		    // HostNameType.
		    get 
			{
				object value;
				if (m_enums.TryGetValue(NameTypeSchemaName, out value))
				{
					// Parsing from text accepts either a stored HostNameType or a name or number
					// string read back from storage.
					return (HostNameType)Enum.Parse(typeof(Seldavo.AM.HostNameType), value.ToString());
				}
				
				AomEnum staticEnum;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out staticEnum))
				{
					return (HostNameType)Enum.Parse(typeof(Seldavo.AM.HostNameType), staticEnum.Value.ToString());
				}

				throw new ApplicationException("ERROR: The enum 'AM.Device.NameType' is not defined in the " +
								"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is " +
								"a problem with the code generator or you have manually modified the code. ");
		    }
		    set 
			{
				// Rejects values HostNameTypeHelpers does not recognise before any event is raised
				// or any value is stored.
				if (!HostNameTypeHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + HostNameTypeHelpers.AllowedValues);
				}

				object originalValue;
				bool isDefault = false;
				if (!m_enums.TryGetValue(NameTypeSchemaName, out originalValue))
				{
					AomEnum staticEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out staticEnum))
					{
						isDefault = true;
						originalValue = (HostNameType)Enum.Parse(typeof(Seldavo.AM.HostNameType), staticEnum.Value.ToString());
					}
				}

				PropertyArgs args = new PropertyArgs(this, NameTypeSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
				// Stored in m_enums under the short schema name, the same key the getter reads.
				m_enums[NameTypeSchemaName] = value;
				Manager transactions =  TransactionManager;
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(NameTypeSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
		    }
		}

		#endregion 
		#region Object accessor methods
		
		#endregion

		
		/// <summary>
		/// Returns the Xml property, so string formatting and debug output show the object's XML
		/// form.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
