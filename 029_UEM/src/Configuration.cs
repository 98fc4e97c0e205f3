using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using DNX = UEMObjects.Schema.UEMObjectsSchema;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
namespace UEM
{
	/// <summary>
	/// Carries the serialization marker so the whole object, including its attribute and child
	/// maps, can be serialized as a unit.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute( FullyQualifiedName = "UEM.Configuration" )]

	public class Configuration : AomObject
	{
		/// <summary>
		/// When set together with SubClassName, ManufactureInstance builds the named subclass from
		/// this assembly instead of Configuration itself. Both are static and shared by all
		/// callers.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Must name a type in SubClassAssembly by its full name; null or an empty string leaves
		/// construction to Configuration.
		/// </summary>
		public static String SubClassName = null;
		//Attribute names
		public const string VersionSchemaName = "Version";
		public const string FriendlyNameSchemaName = "FriendlyName";
		public const string ConfigurationIDSchemaName = "ConfigurationID";
		public const string ProfileManagementPrimaryServerSchemaName = "ProfileManagementPrimaryServer";
		public const string ChecksumSchemaName = "Checksum";
		public const string TrackingEnabledSchemaName = "TrackingEnabled";
		public const string CancelCopyActionsEnabledSchemaName = "CancelCopyActionsEnabled";

		//Child object list names
		public const string BlockTextLibrarySchemaName = "BlockTextLibrary";
		public const string BlockMessageLibrarySchemaName = "BlockMessageLibrary";
		public const string LibrarySchemaName = "Library";
		public const string UserSchemaName = "User";
		public const string ComputerSchemaName = "Computer";
		public const string ServerInfoListSchemaName = "ServerInfoList";
		public const string RunAsUserLibrarySchemaName = "RunAsUserLibrary";
		public const string CustomGlobalSettingsSchemaName = "CustomGlobalSettings";
		public const string HistoryItemsSchemaName = "HistoryItems";
		/// <summary>
		/// Protected so instances come from ManufactureInstance, which also applies the subclass
		/// override and the reset.
		/// </summary>
		protected	Configuration() 
		{
		}
		/// <summary>
		/// Entry point for creating configurations; it throws AomApplicationException when no
		/// instance is produced.
		/// </summary>
		public static Configuration ManufactureInstance()
		{
			Configuration manufacturedInstance = null;

			// A registered subclass takes over construction only when both the assembly and a
			// non-empty type name are set; otherwise a plain Configuration is built with the
			// protected constructor.
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// GetType returns null for a name the assembly does not contain, and the following
				// InvokeMember call then fails before the null check below is reached.
				Type instanceType = SubClassAssembly.GetType( SubClassName );
				// The subclass must expose a static, parameterless ManufactureInstance; a result
				// that is not a Configuration becomes null through the "as" cast and is reported
				// by the check below.
				manufacturedInstance = instanceType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Configuration;
			}
			else
			{
				manufacturedInstance = new Configuration();
			}
			// Either path can end here with null only through the subclass branch, since the
			// constructor branch always yields an object.
			if( manufacturedInstance == null )
			{
				// Raised only when the subclass path yields null or a non-Configuration result.
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Configuration");
			}
			// Every manufactured instance is reset before it is returned, whichever path built it,
			// so callers always receive an object in the reset state.
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}
		/// <summary>
		/// The Aom Schema Name is the fully qualified pathname to this item, i.e. RootParentType subpath ChildObjectName.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.Configuration";
		/// <summary>
		/// The schema class name returned here must match AomStaticSchemaClassName and the prefix
		/// of every static attribute key used below, or default lookups will fail.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get 
			{
				return("UEM.Configuration");
			}
		}
	
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				// All instances share the one generated schema definition.
				return(DNX.Definition);
			}
		}
	
		#region Attributes
	
		

		/// <summary>
		/// Attribute properties share one pattern: reads fall back to the static schema default;
		/// writes raise Changing, store the value, then raise Changed and PropertyChanged inside a
		/// transaction when one is available.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public Int32 Version
		{
			get 
			{
				object returnValue;
				// An attribute never assigned has no entry in the map, and the schema default is
				// returned without being stored, so repeated reads convert the default again each
				// time.
				if (m_attributes.TryGetValue(VersionSchemaName, out returnValue))
				{
					// Convert.ToInt32 throws if the stored object cannot be converted to a 32-bit
					// integer, for example a numeric string outside the Int32 range.
					return (Convert.ToInt32(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					// The lookup key is the fully qualified name, class name plus attribute name,
					// not the short schema name used for the attribute map.
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.Version", out attributeDefinition))
					{
						return (Convert.ToInt32(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.Version' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				// Set when the attribute map holds no entry, so handlers can tell that the old
				// value came from the static schema default rather than from an assigned value.
				bool isStaticDefaultReturn = false;
	            // If the static schema has no definition either, oldValue stays null and the flag
	            // stays false; the setter carries on rather than throwing as the getter does.
	            if (!m_attributes.TryGetValue(VersionSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.Version", out attributeDefinition))
	                {
						// The default is converted to the property type so the old value reported
						// to handlers has the same type as the new one.
						oldValue = Convert.ToInt32(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, VersionSchemaName, true, value, oldValue, isStaticDefaultReturn);
				// A handler that throws from OnChanging stops the setter before the map is
				// touched, so the stored value stays as it was and no transaction is begun.
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[VersionSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						// The transaction opens only after the value is stored, so it covers the
						// work the Changed handlers do, not the assignment itself. Without a
						// transaction manager the handlers run with no undo or rollback at all.
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(VersionSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					// A business rule violation raised by a Changed handler is undone, while any
					// other exception rolls the transaction back. In both cases the new value has
					// already been written to the map before the try, and the exception is
					// rethrown to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					// Rethrown after undo or rollback so the caller learns the assignment failed,
					// even though the map already holds the new value.
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public String FriendlyName
		{
			get 
			{
				object returnValue;
				// Convert.ToString turns a stored null into an empty string, so a null assignment
				// reads back as empty rather than null.
				if (m_attributes.TryGetValue(FriendlyNameSchemaName, out returnValue))
				{
					return (Convert.ToString(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.FriendlyName", out attributeDefinition))
					{
						// The same conversion applies to the schema default, so a null default
						// also reads back as an empty string.
						return (Convert.ToString(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.FriendlyName' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(FriendlyNameSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.FriendlyName", out attributeDefinition))
	                {
						oldValue = Convert.ToString(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FriendlyNameSchemaName, true, value, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[FriendlyNameSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(FriendlyNameSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public String ConfigurationID
		{
			get 
			{
				object returnValue;
				if (m_attributes.TryGetValue(ConfigurationIDSchemaName, out returnValue))
				{
					// This getter casts directly instead of using Convert.ToString, so a stored
					// value that is not a string throws an InvalidCastException here, unlike the
					// other string properties.
					return ((String) returnValue);
				}
				else
				{
					// Return a default value and save it in the archive.
					AomAttribute attributeDefinition;
					// Unlike the other attributes, this default is not returned as it stands but
					// converted and saved in the map on first read.
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.ConfigurationID", out attributeDefinition))
					{
						string tmpString;
						// The getter stores the converted default in the attribute map before
						// returning it, so every later read and any serialization see this same
						// string rather than running the default through the conversion again. No
						// Changing or Changed event fires for this write.
						GUID.CreateGUIDStringFromString(attributeDefinition.Default, out tmpString);
						m_attributes[ConfigurationIDSchemaName] = tmpString;
						return (tmpString);
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.ConfigurationID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
				// Perform any sanity checks or conversions. 
				string tmpValue;
				// The incoming value goes through the same GUID string conversion before anything
				// else, so the Changing event, the stored attribute and the Changed event all
				// carry the converted string rather than the raw value the caller passed.
				GUID.CreateGUIDStringFromString(value, out tmpValue);	
				
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(ConfigurationIDSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.ConfigurationID", out attributeDefinition))
	                {
						// Unlike the other setters, the old value here is the raw schema default
						// and is not passed through the GUID conversion, so a handler may see an
						// old value in a different form from the one the getter would have
						// returned.
						oldValue = attributeDefinition.Default;
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ConfigurationIDSchemaName, true, tmpValue, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[ConfigurationIDSchemaName] = tmpValue;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ConfigurationIDSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public String ProfileManagementPrimaryServer
		{
			get 
			{
				object returnValue;
				if (m_attributes.TryGetValue(ProfileManagementPrimaryServerSchemaName, out returnValue))
				{
					return (Convert.ToString(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.ProfileManagementPrimaryServer", out attributeDefinition))
					{
						return (Convert.ToString(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.ProfileManagementPrimaryServer' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(ProfileManagementPrimaryServerSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.ProfileManagementPrimaryServer", out attributeDefinition))
	                {
						oldValue = Convert.ToString(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ProfileManagementPrimaryServerSchemaName, true, value, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[ProfileManagementPrimaryServerSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ProfileManagementPrimaryServerSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public String Checksum
		{
			get 
			{
				object returnValue;
				if (m_attributes.TryGetValue(ChecksumSchemaName, out returnValue))
				{
					return (Convert.ToString(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.Checksum", out attributeDefinition))
					{
						return (Convert.ToString(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.Checksum' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(ChecksumSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.Checksum", out attributeDefinition))
	                {
						oldValue = Convert.ToString(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ChecksumSchemaName, true, value, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[ChecksumSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ChecksumSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public Boolean TrackingEnabled
		{
			get 
			{
				object returnValue;
				if (m_attributes.TryGetValue(TrackingEnabledSchemaName, out returnValue))
				{
					// Convert.ToBoolean accepts a boolean or the strings "True" and "False" in any
					// case; any other string throws a FormatException.
					return (Convert.ToBoolean(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.TrackingEnabled", out attributeDefinition))
					{
						// The default is parsed on every read that finds no stored value, so a
						// malformed default fails each time rather than once.
						return (Convert.ToBoolean(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.TrackingEnabled' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(TrackingEnabledSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.TrackingEnabled", out attributeDefinition))
	                {
						oldValue = Convert.ToBoolean(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrackingEnabledSchemaName, true, value, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[TrackingEnabledSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(TrackingEnabledSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	

		[AomXmlAttributeAttribute()]
		public Boolean CancelCopyActionsEnabled
		{
			get 
			{
				object returnValue;
				if (m_attributes.TryGetValue(CancelCopyActionsEnabledSchemaName, out returnValue))
				{
					// Same conversion rules as TrackingEnabled: the stored value must be a boolean
					// or a "True"/"False" string.
					return (Convert.ToBoolean(returnValue));
				}
				else
				{
					// This is actually good since we are returning a default value.
					AomAttribute attributeDefinition;
					if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.CancelCopyActionsEnabled", out attributeDefinition))
					{
						return (Convert.ToBoolean(attributeDefinition.Default));
					}
					else
					{
						//This should never happen that an attribute with this name should not exist in Static Definition.
						//It would happen if the code generator has a bug, or if the code was not properly generated.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.Configuration.CancelCopyActionsEnabled' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
			
	
		        // Get the old value, falling back to the static default.
	            object oldValue;
				bool isStaticDefaultReturn = false;
	            if (!m_attributes.TryGetValue(CancelCopyActionsEnabledSchemaName, out oldValue))
	            {
	                AomAttribute attributeDefinition;
                    if (DNX.Definition.Static.Attributes.TryGetValue("UEM.Configuration.CancelCopyActionsEnabled", out attributeDefinition))
	                {
						oldValue = Convert.ToBoolean(attributeDefinition.Default);
						isStaticDefaultReturn = true;
	                }
	            }
				
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, CancelCopyActionsEnabledSchemaName, true, value, oldValue, isStaticDefaultReturn);
				OnChanging(this, args);
			
				// Store the new value, this must be set before calling OnChanged.
				m_attributes[CancelCopyActionsEnabledSchemaName] = value;
							
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(CancelCopyActionsEnabledSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}

			}
		}
	
		#endregion
		#region Child Objects
		

		/// <summary>
		/// Child properties share one pattern: reads create and cache an empty child on first
		/// access; writes reject an already-owned object, move the subscription from the old child
		/// to the new one, and raise Changed inside a transaction.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public BlockTextLibraryItemCollection BlockTextLibrary
		{
			get 
			{
				object returnValue;
				// The child is created on first read and kept, so reading this property never
				// returns null unless the manufacture call itself returns null.
				if (m_objects.TryGetValue(BlockTextLibrarySchemaName, out returnValue))
				{
					return ((BlockTextLibraryItemCollection) returnValue);
				}
				else
				{		
					BlockTextLibraryItemCollection tmpValue = BlockTextLibraryItemCollection.ManufactureInstance();
					// Only a non-null result is stored and subscribed; a null from
					// ManufactureInstance is returned to the caller without being cached, so the
					// next read tries again.
					if (tmpValue != null)
					{
						// The lazily created child is stored and subscribed without raising
						// Changing or Changed events.
						m_objects[BlockTextLibrarySchemaName] = tmpValue;
						SubscribeToChildObject(BlockTextLibrarySchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(BlockTextLibrarySchemaName, out oldValue);
				// Records whether the slot currently holds no loaded object, so handlers can tell
				// a real old child from an empty or not-yet-loaded reference.
				isOldValueLazyLoadReference = IsObjectNull(BlockTextLibrarySchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, BlockTextLibrarySchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				// A handler that throws here leaves the old child stored and still subscribed.
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					// The old child is unsubscribed before the new one is stored, so events from a
					// replaced child no longer reach this object.
					UnsubscribeFromChildObject(BlockTextLibrarySchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[BlockTextLibrarySchemaName] = value;
				// Assigning null removes the key rather than leaving a null entry, so the next
				// read finds no entry and lazily creates a fresh empty collection.
				if (value == null) 
				{
					m_objects.Remove(BlockTextLibrarySchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					// Subscription happens before OnChanged, so handlers already see the new child
					// wired to this parent. A rollback or undo after this point does not restore
					// the old subscription in the code shown here.
					SubscribeToChildObject(BlockTextLibrarySchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(BlockTextLibrarySchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public BlockMessageLibraryCollection BlockMessageLibrary
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(BlockMessageLibrarySchemaName, out returnValue))
				{
					return ((BlockMessageLibraryCollection) returnValue);
				}
				else
				{		
					BlockMessageLibraryCollection tmpValue = BlockMessageLibraryCollection.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[BlockMessageLibrarySchemaName] = tmpValue;
						SubscribeToChildObject(BlockMessageLibrarySchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(BlockMessageLibrarySchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(BlockMessageLibrarySchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, BlockMessageLibrarySchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(BlockMessageLibrarySchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[BlockMessageLibrarySchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(BlockMessageLibrarySchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(BlockMessageLibrarySchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(BlockMessageLibrarySchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public ReusableLibrary Library
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(LibrarySchemaName, out returnValue))
				{
					return ((ReusableLibrary) returnValue);
				}
				else
				{		
					ReusableLibrary tmpValue = ReusableLibrary.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[LibrarySchemaName] = tmpValue;
						SubscribeToChildObject(LibrarySchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(LibrarySchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(LibrarySchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, LibrarySchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(LibrarySchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[LibrarySchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(LibrarySchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(LibrarySchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(LibrarySchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public User User
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(UserSchemaName, out returnValue))
				{
					return ((User) returnValue);
				}
				else
				{		
					User tmpValue = User.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[UserSchemaName] = tmpValue;
						SubscribeToChildObject(UserSchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(UserSchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(UserSchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, UserSchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				// Ownership is checked before OnChanging, so an owned object is rejected without
				// any handler ever seeing the attempt.
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(UserSchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[UserSchemaName] = value;
				if (value == null) 
				{
					// After removal, reading User builds a new empty User instead of returning
					// null.
					m_objects.Remove(UserSchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(UserSchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(UserSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public Computer Computer
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(ComputerSchemaName, out returnValue))
				{
					return ((Computer) returnValue);
				}
				else
				{		
					Computer tmpValue = Computer.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[ComputerSchemaName] = tmpValue;
						SubscribeToChildObject(ComputerSchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(ComputerSchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(ComputerSchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ComputerSchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(ComputerSchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[ComputerSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(ComputerSchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(ComputerSchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ComputerSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public ServerInfoCollection ServerInfoList
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(ServerInfoListSchemaName, out returnValue))
				{
					return ((ServerInfoCollection) returnValue);
				}
				else
				{		
					ServerInfoCollection tmpValue = ServerInfoCollection.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[ServerInfoListSchemaName] = tmpValue;
						SubscribeToChildObject(ServerInfoListSchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					// Same ownership rule as the other children: a server list that belongs to
					// another object must be detached before it can be assigned here.
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(ServerInfoListSchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(ServerInfoListSchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ServerInfoListSchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(ServerInfoListSchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[ServerInfoListSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(ServerInfoListSchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(ServerInfoListSchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(ServerInfoListSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public RunAsUserLibrary RunAsUserLibrary
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(RunAsUserLibrarySchemaName, out returnValue))
				{
					return ((RunAsUserLibrary) returnValue);
				}
				else
				{		
					RunAsUserLibrary tmpValue = RunAsUserLibrary.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[RunAsUserLibrarySchemaName] = tmpValue;
						SubscribeToChildObject(RunAsUserLibrarySchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(RunAsUserLibrarySchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(RunAsUserLibrarySchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, RunAsUserLibrarySchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(RunAsUserLibrarySchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[RunAsUserLibrarySchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(RunAsUserLibrarySchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(RunAsUserLibrarySchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(RunAsUserLibrarySchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public CustomGlobalSettingCollection CustomGlobalSettings
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(CustomGlobalSettingsSchemaName, out returnValue))
				{
					return ((CustomGlobalSettingCollection) returnValue);
				}
				else
				{		
					CustomGlobalSettingCollection tmpValue = CustomGlobalSettingCollection.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[CustomGlobalSettingsSchemaName] = tmpValue;
						SubscribeToChildObject(CustomGlobalSettingsSchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(CustomGlobalSettingsSchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(CustomGlobalSettingsSchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, CustomGlobalSettingsSchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(CustomGlobalSettingsSchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[CustomGlobalSettingsSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(CustomGlobalSettingsSchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(CustomGlobalSettingsSchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(CustomGlobalSettingsSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}

		[AomXmlObject()]
		[Browsable(false)]
		public HistoryItems HistoryItems
		{
			get 
			{
				object returnValue;
				if (m_objects.TryGetValue(HistoryItemsSchemaName, out returnValue))
				{
					return ((HistoryItems) returnValue);
				}
				else
				{		
					// HistoryItems is created lazily like the other children, so reading it on a
					// new configuration adds an empty history section to the object.
					HistoryItems tmpValue = HistoryItems.ManufactureInstance();
					if (tmpValue != null)
					{
						m_objects[HistoryItemsSchemaName] = tmpValue;
						SubscribeToChildObject(HistoryItemsSchemaName, tmpValue);
					}
					return tmpValue;
				}
			}
			set 
			{
				// Check for reentrancy.
				if (value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
				}
				object oldValue;
				bool isOldValueLazyLoadReference = false;
	            m_objects.TryGetValue(HistoryItemsSchemaName, out oldValue);
				isOldValueLazyLoadReference = IsObjectNull(HistoryItemsSchemaName);
				// Fire the Changing event.
				PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, HistoryItemsSchemaName, true, value, oldValue, isOldValueLazyLoadReference);
				OnChanging(this, args);
				
				// Unsubscribe from child object.
				if (oldValue != null) 
				{
					UnsubscribeFromChildObject(HistoryItemsSchemaName);
				}

				// Store the new value, this must be set before calling OnChanged.
				m_objects[HistoryItemsSchemaName] = value;
				if (value == null) 
				{
					m_objects.Remove(HistoryItemsSchemaName);
				}
							
				// Subscribe to a new child object.
				if (value != null) 
				{
					SubscribeToChildObject(HistoryItemsSchemaName, value);
				}
				
				// Fire the Changed Event.  Wrap in a transcation to catch ABRE's.
				Manager aTransactionManager = TransactionManager;
				try 
				{
					if (aTransactionManager != null)
					{
						aTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, args);
					OnPropertyChanged(HistoryItemsSchemaName);
					if (aTransactionManager != null)
					{
						aTransactionManager.Commit();
					}				
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (aTransactionManager != null)    
						{ 
							aTransactionManager.Undo(); 
						}
					}
					else if (aTransactionManager != null)
					{
						aTransactionManager.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion
	
		/// <summary>
		/// Because ToString serializes, calling it in logging or in a debugger can be costly on a
		/// large configuration.
		/// </summary>
		public override string ToString()
		{
			// The XML form of the object doubles as its string form, so ToString serializes the
			// whole object, including every child that has been created, on each call.
			return (Xml);
		}
	}
}
