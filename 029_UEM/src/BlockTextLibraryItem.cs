/*
 * Holds one schema-described item whose scalar values live in the inherited keyed store
 * m_attributes and whose child collection lives in m_objects. Each getter returns the stored value
 * if present and otherwise falls back to the default declared in the shared static schema
 * definition, throwing if the schema lacks the attribute. Each setter works out the old value and
 * whether it was a schema default, raises OnChanging, writes the store, then inside an optional
 * transaction raises OnChanged and OnPropertyChanged and commits. On failure it calls Undo for
 * business-rule violations or Rollback for anything else, then rethrows. Instances come from
 * ManufactureInstance, which can hand creation to a registered subclass through reflection and
 * resets every result.
 */
#region Using directives

using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;


using UEMObjects.Schema;
#endregion
namespace UEM
{
		/// <summary>
		/// Serialized under the XML class name "UEM.BlockTextLibraryItem". The constructor is
		/// protected, so outside code creates instances through ManufactureInstance, which also
		/// guarantees Reset has run.
		/// </summary>
		[Serializable]
		[AomXmlClass( FullyQualifiedName = "UEM.BlockTextLibraryItem" )]
		public class BlockTextLibraryItem: AomObject
		{
		/// <summary>
		/// Optional redirection for ManufactureInstance. Only when this is non-null and
		/// SubClassName is non-empty does the factory build the named type instead of this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Full type name looked up inside SubClassAssembly. Null or an empty string switches
		/// redirection off and the factory falls back to the protected constructor.
		/// </summary>
		public static String SubClassName = null;
		/// <summary>
		/// These short names are the keys used in m_attributes and m_objects, whereas static schema
		/// lookups use the qualified form "UEM.BlockTextLibraryItem.&lt;name&gt;". Renaming one
		/// side without the other breaks the default fallback.
		/// </summary>
		public const String DescriptionSchemaName = "Description";
		public const String LinkIDSchemaName = "LinkID";
		public const String OriginIDSchemaName = "OriginID";
		public const String UseRegularExpressionsSchemaName = "UseRegularExpressions";
		public const String UsePolicyBlockTextSchemaName = "UsePolicyBlockText";
		public const String RemoveTextOnlySchemaName = "RemoveTextOnly";
		public const String ExpandEnvironmentVariablesSchemaName = "ExpandEnvironmentVariables";
		public const String ReplacementBlockTextSchemaName = "ReplacementBlockText";
		public const String BlockTextItemsSchemaName = "BlockTextItems";

		/// <summary>
		/// Same string that the AomSchemaClassName override returns, exposed statically so it can
		/// be read without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.BlockTextLibraryItem";

		protected BlockTextLibraryItem()
			: base()
		{
		}


		/// <summary>
		/// Builds either this class or the registered subclass, rejects a null result with
		/// AomApplicationException, and calls Reset before returning. Any later property read on
		/// the fresh object therefore sees only schema defaults, or lazily created children.
		/// </summary>
		public static BlockTextLibraryItem ManufactureInstance()
		{
         BlockTextLibraryItem retVal = null;

         if ( SubClassAssembly != null &&
              SubClassName     != null && SubClassName.Length > 0) 
         {         
            // GetType searches only SubClassAssembly for the name held in SubClassName.
            Type type = SubClassAssembly.GetType(SubClassName);
            // Invokes the subclass's static ManufactureInstance with no target and no arguments.
            // The "as" cast yields null when the returned object is not a BlockTextLibraryItem,
            // and the check below turns that into an exception.
            retVal = type.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as BlockTextLibraryItem;
         } 
         else 
         {
            retVal = new BlockTextLibraryItem();
         }

          if (retVal == null)
            throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextLibraryItem");
            
          // Reset runs on both paths, including objects that a subclass factory has already
          // prepared.
          retVal.Reset();
          return retVal;
      }

			/// <summary>
			/// Returns the fully qualified schema name of the AoM class to which this instance 
			/// belongs.  
			/// </summary>
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{

					// Hard-coded to match AomStaticSchemaClassName. The static schema keys used by
					// the getters below are built from this same prefix.
					return "UEM.BlockTextLibraryItem";
				}
			}

			/// <summary>
			/// Returns the schema definition instance of UEMObjects.Schema.UEMObjectsSchema.Definition 
			/// </summary>
			[Category("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					// Every instance shares the one static definition, and the attribute defaults
					// read by the getters and setters come from it.
					return UEMObjectsSchema.Definition;
				}
			}


	#region Public Properties

			/// <summary>
			/// Sets or retrieves the attribute value for the property Description. 
			/// </summary>
			[AomXmlAttribute]
			public string Description
			{
				get
				{
					object objValue;
					// A stored entry always wins over the schema default. Convert.ToString maps a
					// stored null to an empty string, so setting Description to null and reading
					// it back gives "".
					if (m_attributes.TryGetValue(DescriptionSchemaName, out objValue))
					{
						return Convert.ToString(objValue);
					}

				    AomAttribute attribute;
					// The default is converted and returned on every read but not cached, so
					// m_attributes stays empty for this key until a setter runs.
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.Description", out attribute) ) 
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						// Reached only when neither the instance nor the static schema knows the
						// attribute. The setter in the same situation does not throw.
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.Description' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   // defaultValue becomes true only when nothing was stored and the schema supplied a
         	   // default. If neither source exists, oldValue stays null and defaultValue stays
         	   // false.
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(DescriptionSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.Description", out attribute) ) 
					   {
						   oldValue = Convert.ToString(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      // The args carry the new value, the old value (stored or default) and the
			      // default flag to every OnChanging and OnChanged listener.
			      PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, defaultValue);

		         // Raised before the store is written, so listeners still find the previous value
		         // in m_attributes.
		         this.OnChanging(this, args);

		         // The indexer adds or overwrites the entry. This happens before any transaction
		         // is begun, so the write precedes BeginTransaction.
		         m_attributes[DescriptionSchemaName] = value;

					// Read once into a local so that begin, commit and the catch branches all act
					// on the same manager even if the property changes meanwhile. A null manager
					// means the notifications run with no transaction.
					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						// The action type is set only now, so handlers of OnChanged see ActionSet
						// while OnChanging saw the args as constructed.
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(DescriptionSchemaName);

						// Commit is reached only if both OnChanged and OnPropertyChanged return
						// normally. An exception from either handler skips it and goes to the
						// catch.
						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						// Business-rule violations are closed with Undo, and every other exception
						// with Rollback.
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						// The same exception object is rethrown after the transaction has been
						// closed, so callers still see the original failure type.
						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property LinkID. 
			/// </summary>
			[AomXmlAttribute]
			public string LinkID
			{
				// Unlike the other string properties, LinkID normalizes through
				// GUID.CreateGUIDStringFromString and caches the normalized default on first read.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(LinkIDSchemaName, out objValue))
					{
						// A direct cast rather than Convert.ToString, so the stored entry is
						// expected to be a string. The setter only ever stores the normalized
						// string.
						return (string)objValue;
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.LinkID", out attribute) ) 
					{
						string guidString;
                  // The schema default is passed through the same normalization the setter
                  // applies, so reads of an unset LinkID return the same form as an explicitly set
                  // one.
                  GUID.CreateGUIDStringFromString(attribute.Default, out guidString);

                  // The normalized default is written into m_attributes without raising any change
                  // event. Later reads take the fast path above, and the setter's old value then
                  // reports defaultValue false.
                  m_attributes[LinkIDSchemaName] = guidString;
						return guidString;
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.LinkID' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
               string internalValue;
               // The incoming value is normalized first, and the normalized form is what the args
               // report and what gets stored.
               GUID.CreateGUIDStringFromString(value, out internalValue);
            
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(LinkIDSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.LinkID", out attribute) ) 
					   {
						   // The old default is taken raw from the schema here, without the
						   // normalization the getter applies.
						   oldValue = attribute.Default;
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, LinkIDSchemaName, true, internalValue, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[LinkIDSchemaName] = internalValue;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(LinkIDSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property OriginID. 
			/// </summary>
			[AomXmlAttribute]
			public string OriginID
			{
				// Same read and write pattern as Description. The value is neither normalized nor
				// cached, and null reads back as an empty string.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(OriginIDSchemaName, out objValue))
					{
						return Convert.ToString(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.OriginID", out attribute) ) 
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.OriginID' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(OriginIDSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.OriginID", out attribute) ) 
					   {
						   oldValue = Convert.ToString(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, OriginIDSchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[OriginIDSchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(OriginIDSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property UseRegularExpressions. 
			/// </summary>
			[AomXmlAttribute]
			public bool UseRegularExpressions
			{
				// The four flag properties share one shape. Values pass through Convert.ToBoolean
				// on every read, so a stored string such as "True" reads as true and a stored null
				// reads as false.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(UseRegularExpressionsSchemaName, out objValue))
					{
						return Convert.ToBoolean(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.UseRegularExpressions", out attribute) ) 
					{
						// The schema default is converted on each read and not stored, so the
						// attribute stays absent until explicitly set.
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.UseRegularExpressions' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(UseRegularExpressionsSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.UseRegularExpressions", out attribute) ) 
					   {
						   // The old default is converted to bool, so the args report bool old and
						   // new values rather than the schema's raw default.
						   oldValue = Convert.ToBoolean(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, UseRegularExpressionsSchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         // The value is stored boxed as bool, which Convert.ToBoolean in the getter reads
		         // back unchanged.
		         m_attributes[UseRegularExpressionsSchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(UseRegularExpressionsSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property UsePolicyBlockText. 
			/// </summary>
			[AomXmlAttribute]
			public bool UsePolicyBlockText
			{
				// Same flag pattern as UseRegularExpressions: a stored value wins, otherwise the
				// converted schema default is returned.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(UsePolicyBlockTextSchemaName, out objValue))
					{
						return Convert.ToBoolean(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.UsePolicyBlockText", out attribute) ) 
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.UsePolicyBlockText' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(UsePolicyBlockTextSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.UsePolicyBlockText", out attribute) ) 
					   {
						   // Mirrors the getter's conversion, so old and new values in the args
						   // are both bool.
						   oldValue = Convert.ToBoolean(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, UsePolicyBlockTextSchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[UsePolicyBlockTextSchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(UsePolicyBlockTextSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property RemoveTextOnly. 
			/// </summary>
			[AomXmlAttribute]
			public bool RemoveTextOnly
			{
				// Same flag pattern. An unset RemoveTextOnly reads as the schema default converted
				// to bool.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(RemoveTextOnlySchemaName, out objValue))
					{
						return Convert.ToBoolean(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.RemoveTextOnly", out attribute) ) 
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.RemoveTextOnly' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(RemoveTextOnlySchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.RemoveTextOnly", out attribute) ) 
					   {
						   oldValue = Convert.ToBoolean(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, RemoveTextOnlySchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[RemoveTextOnlySchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(RemoveTextOnlySchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property ExpandEnvironmentVariables. 
			/// </summary>
			[AomXmlAttribute]
			public bool ExpandEnvironmentVariables
			{
				// Same flag pattern. Reads of an unset value return the converted schema default
				// on every call without caching.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(ExpandEnvironmentVariablesSchemaName, out objValue))
					{
						return Convert.ToBoolean(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.ExpandEnvironmentVariables", out attribute) ) 
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.ExpandEnvironmentVariables' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(ExpandEnvironmentVariablesSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.ExpandEnvironmentVariables", out attribute) ) 
					   {
						   oldValue = Convert.ToBoolean(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, ExpandEnvironmentVariablesSchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[ExpandEnvironmentVariablesSchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(ExpandEnvironmentVariablesSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property ReplacementBlockText. 
			/// </summary>
			[AomXmlAttribute]
			public string ReplacementBlockText
			{
				// Same pattern as Description. Null reads back as an empty string, and an unset
				// value returns the converted schema default.
				get
				{
					object objValue;
					if (m_attributes.TryGetValue(ReplacementBlockTextSchemaName, out objValue))
					{
						return Convert.ToString(objValue);
					}

				    AomAttribute attribute;
					if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.ReplacementBlockText", out attribute) ) 
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextLibraryItem.ReplacementBlockText' is not defined in the static schema " + 
							"UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
							"manually modified the code. ");
					}
				}
				set
				{
         	   bool defaultValue = false;
			      Object oldValue;
				   if (!m_attributes.TryGetValue(ReplacementBlockTextSchemaName, out oldValue))
			      {
                  AomAttribute attribute;
					   if( UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextLibraryItem.ReplacementBlockText", out attribute) ) 
					   {
						   oldValue = Convert.ToString(attribute.Default);
		               defaultValue = true;
					   }
			      }

			      PropertyArgs args = new PropertyArgs(this, ReplacementBlockTextSchemaName, true, value, oldValue, defaultValue);

		         this.OnChanging(this, args);

		         m_attributes[ReplacementBlockTextSchemaName] = value;

					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);
                  
                  this.OnPropertyChanged(ReplacementBlockTextSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}


			/// <summary>
			/// Sets or retrieves the attribute value for the property BlockTextItems. 
			/// </summary>
			[AomXmlObject]
			[Browsable(false)]
			public BlockTextItemCollection BlockTextItems
			{
				// The child collection is kept in m_objects, separate from the scalar attributes,
				// and is created on demand.
				get
				{
					object objValue;
					if( m_objects.TryGetValue(BlockTextItemsSchemaName, out  objValue) )
					{
						return (BlockTextItemCollection) objValue;
					}

					// The first read of an unset collection manufactures an empty one, stores it
					// and subscribes to it without raising OnChanging or OnChanged. Reading the
					// property can therefore add an entry to m_objects.
					BlockTextItemCollection result = BlockTextItemCollection.ManufactureInstance();

					// A null factory result is returned but not stored, so the next read tries to
					// manufacture again.
					if( result != null ) 
					{
						m_objects[BlockTextItemsSchemaName] = result;
						this.SubscribeToChildObject(BlockTextItemsSchemaName, result);
					}				

					return result;
				}
				set
				{
               // A collection already owned by another parent is rejected before any event is
               // raised. Null is allowed and clears the slot.
               if (value != null && value.IsOwned)
					{
						throw new AomObjectAlreadyOwnedException();
					}

					object oldValue;
				   // The return value is ignored on purpose: a missing entry simply leaves
				   // oldValue null.
				   m_objects.TryGetValue(BlockTextItemsSchemaName, out oldValue); 
					// The default flag comes from the base class's null check on this slot rather
					// than from the static schema, because collections have no schema default.
					bool defaultValue = IsObjectNull(BlockTextItemsSchemaName);

					PropertyArgs args = new PropertyArgs(this, BlockTextItemsSchemaName, true, value, oldValue, defaultValue);

					this.OnChanging(this, args);

					// The subscription to the outgoing collection is removed before the slot is
					// replaced, so only the current child stays subscribed.
					if (oldValue != null) 
					{
						this.UnsubscribeFromChildObject(BlockTextItemsSchemaName);
					}

					// Assigning null writes and then removes the key, leaving the slot absent
					// rather than holding null. A later read then manufactures a fresh empty
					// collection, so setting null and reading back yields a new collection, not
					// null.
					m_objects[BlockTextItemsSchemaName] = value;
					if (value == null) 
					{
						m_objects.Remove(BlockTextItemsSchemaName);
					}

					if (value != null) 
					{
						// The new collection is subscribed under the same key that
						// UnsubscribeFromChildObject uses, keeping subscribe and unsubscribe
						// paired.
						this.SubscribeToChildObject(BlockTextItemsSchemaName, value);
            }            
	            
					// The transaction, notification and failure handling here match the scalar
					// setters. Subscription and the store write have already happened before
					// BeginTransaction.
					Manager transactionManager = TransactionManager;
					try
					{
						if (transactionManager != null)
							transactionManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.ActionSet;

                  this.OnChanged(this, args);

      	         this.OnPropertyChanged(BlockTextItemsSchemaName);

						if (transactionManager != null)
							transactionManager.Commit();
					}
					catch( System.Exception e ) 
					{
						if( e is AomBusinessRuleViolationException ) 
						{
							if (transactionManager != null)
								transactionManager.Undo();
						} 
						else 
						{
							if (transactionManager != null)
								transactionManager.Rollback();
						}

						throw e;
					}
				}
			}

	#endregion
	#region ToString methods
			/// <summary>
			/// Returns the object's XML form as produced by the base class's Xml property, not a
			/// short display name.
			/// </summary>
			public override string ToString()
			{
				return this.Xml;
			}

	#endregion
		}
}
