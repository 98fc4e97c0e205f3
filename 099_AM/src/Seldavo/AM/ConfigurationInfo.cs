/*
 * Holds six schema-described settings (Name, UniqueIdentifer, Version, Notes, RevisionLevel,
 * ChangeTrackingEnabled) in the inherited m_attributes dictionary, keyed by the schema-name
 * constants. Callers get instances from ManufactureInstance, which builds this class or a
 * registered subclass and then calls Reset. Getters return the stored value or, if there is none,
 * the default declared in AMSchema.Definition.Static under "AM.ConfigurationInfo.<attribute>".
 * Setters raise OnChanging, store the value, and then raise OnChanged and OnPropertyChanged inside
 * a TransactionManager transaction. On failure they undo after a business-rule violation or roll
 * back after any other exception, and then rethrow.
 */
using System;
using System.Text.RegularExpressions;

namespace Seldavo.AM
{
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.ConfigurationInfo")]
	public class ConfigurationInfo : ValroTro.Aom.Generic.AomObject 
	{
		/// <summary>
		/// Together with SubClassName, this redirects ManufactureInstance to a subclass.
		/// Redirection happens only when this field is non-null and SubClassName is non-null and
		/// non-empty; otherwise a plain ConfigurationInfo is built.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// Prefix for every static-schema lookup in the accessors, joined to a schema name with a
		/// dot: "AM.ConfigurationInfo" + "." + "Version" gives the key
		/// "AM.ConfigurationInfo.Version". AomSchemaClassName also returns this value.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ConfigurationInfo";
		/// <summary>
		/// Each of these constants does three jobs: it is the key in m_attributes, the suffix of
		/// the static-schema key, and the property name passed to PropertyArgs and
		/// OnPropertyChanged. Changing one constant changes all three.
		/// </summary>
		public const string NameSchemaName = "Name";
		public const string UniqueIdentiferSchemaName = "UniqueIdentifer";
		public const string VersionSchemaName = "Version";
		public const string NotesSchemaName = "Notes";
		public const string RevisionLevelSchemaName = "RevisionLevel";
		public const string ChangeTrackingEnabledSchemaName = "ChangeTrackingEnabled";

		#region CTors / static generator

#pragma warning disable 628
		/// <summary>
		/// Protected, so code outside the class hierarchy must go through ManufactureInstance,
		/// which also calls Reset. An instance made only by this constructor has not been reset.
		/// </summary>
		protected ConfigurationInfo() : base()
		{
		}
#pragma warning restore 628

		/// <summary>
		/// Static factory; new hides the base class's static ManufactureInstance, so the base
		/// version runs only when it is called through the base type.
		/// </summary>
		public new static ConfigurationInfo ManufactureInstance()
		{
			ConfigurationInfo temp = null;

			if(ConfigurationInfo.SubClassAssembly != null &&
				ConfigurationInfo.SubClassName != null && 
				ConfigurationInfo.SubClassName.Length > 0)
			{
				//	We are a subclassed object - we actually a diffeent type, hence we need to go and create
				// an instance of the subclass object rather than the derived base class
				Type subclass = ConfigurationInfo.SubClassAssembly.GetType(ConfigurationInfo.SubClassName);

				// With BindingFlags.InvokeMethod and a null target, InvokeMember calls a static
				// ManufactureInstance on the subclass with no arguments. The as cast turns any
				// result that is not a ConfigurationInfo into null, which the check below reports.
				temp = (subclass.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					null,
					null
					) as ConfigurationInfo);
			}
			else
			{
				//	Non subclassed
				temp = new ConfigurationInfo();
			}

			// This can be null only on the subclass path, when the subclass factory returned null
			// or an object that is not a ConfigurationInfo. The direct constructor path never
			// yields null.
			if(temp == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ConfigurationInfo");
			}

			// Reset runs on the object from either path, including one returned by a subclass
			// factory, before it is handed out.
			temp.Reset();
			return temp;
		}

		#endregion

		#region Schema info typed accessors

		/// <summary>
		/// The Category attribute groups the two schema properties under one heading in property
		/// browsers that read System.ComponentModel metadata.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Returns the static field rather than a literal, so reassigning
				// AomStaticSchemaClassName changes both this result and every attribute's
				// default-lookup key.
				return AomStaticSchemaClassName;
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Every accessor in this class reads its defaults from the Static member of this
				// same definition.
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Attribute accessors

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Name
		{
			get
			{
				object val;
				// A stored entry wins over the schema default, even when the stored value is null.
				if (this.m_attributes.TryGetValue(NameSchemaName , out val))
				{
					// Convert.ToString maps a stored null to an empty string and formats any
					// non-string value as text.
					return (string)Convert.ToString(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					// The default is returned but not stored, so every read before the first set
					// repeats this lookup and reflects the current schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + NameSchemaName, out attribute))
					{
						return (string) Convert.ToString(attribute.Default);
					}
				}

				// Reached only when the instance has no stored value and the static schema has no
				// entry for the key.
				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+NameSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// The pattern is not anchored, so IsMatch succeeds when a letter or digit appears
				// anywhere: "My config!" and "a-b" pass, while "", " " and "--" fail. A null value
				// makes IsMatch throw ArgumentNullException before any event is raised.
				Regex r = new Regex(@"[A-Za-z0-9]+", RegexOptions.None);
				if(! r.IsMatch(value))
				{
					// Thrown before OnChanging and before the store, so a rejected name leaves
					// both the attribute and the transaction state unchanged.
					ValroTro.Aom.AomRegExpOutOfRangeException except = new ValroTro.Aom.AomRegExpOutOfRangeException(this , ConfigurationInfo.NameSchemaName , value);
					throw except;
				}

				// bDefault is true when oldValue came from the schema default rather than from
				// m_attributes. If neither supplies a value, oldValue stays null and bDefault
				// stays false.
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(NameSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + NameSchemaName, out attribute))
					{
						oldValue = (string)Convert.ToString(attribute.Default);
						bDefault = true;
					}
				}

				// One PropertyArgs instance serves both notifications: it goes to OnChanging now
				// and, after its Type is changed, to OnChanged.
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.NameSchemaName , true , value , oldValue , bDefault);
				// OnChanging runs before the store and outside any transaction, so if it throws,
				// the value is not stored and no transaction begins.
				this.OnChanging(this , args);
				// The indexer adds the key on the first set and replaces the value afterwards. The
				// value is stored here, before the transaction below begins.
				this.m_attributes[NameSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				// The try covers only the post-change notifications. If no TransactionManager is
				// attached, they still run, but a failure is simply rethrown and the new value is
				// kept.
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					// Type is set to PropertyChange only after OnChanging has seen the args.
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.NameSchemaName);

					if(transactionManagerRef != null) 
					{
						// Commit is reached only when both OnChanged and OnPropertyChanged return
						// without throwing.
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string UniqueIdentifer
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(UniqueIdentiferSchemaName , out val))
				{
					// A direct cast rather than Convert.ToString, so a stored value that is not a
					// string throws InvalidCastException.
					return (string)val;
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + UniqueIdentiferSchemaName, out attribute))
					{
						string guid;
						// Unlike the other getters, this one normalises the schema default through
						// CreateGUIDStringFromString and writes it into m_attributes. Later reads
						// therefore return that same string from the branch above. The write
						// raises no change events and starts no transaction.
						ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString((string)attribute.Default, out guid);
						this.m_attributes[UniqueIdentiferSchemaName] = guid;
						return guid;
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+UniqueIdentiferSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				string guid;
				// The incoming value is normalised first; the resulting guid, not the raw value,
				// is what PropertyArgs carries and what gets stored.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out guid);

				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(UniqueIdentiferSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + UniqueIdentiferSchemaName, out attribute))
					{
						// Here the old value is the raw schema default, not the normalised string
						// that the getter would store and return.
						oldValue = attribute.Default;
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.UniqueIdentiferSchemaName , true , guid , oldValue , bDefault);
				this.OnChanging(this , args);
				this.m_attributes[UniqueIdentiferSchemaName] = guid ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.UniqueIdentiferSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public int Version
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(VersionSchemaName , out val))
				{
					// Convert.ToInt32 accepts a stored int or a numeric string. A stored null
					// reads as 0, and a non-numeric string throws FormatException.
					return (int)Convert.ToInt32(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + VersionSchemaName, out attribute))
					{
						return (int) Convert.ToInt32(attribute.Default);
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+VersionSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// There is no range check: any int, including a negative one, goes through the
				// same change-event and transaction sequence as the other setters.
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(VersionSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + VersionSchemaName, out attribute))
					{
						oldValue = (int)Convert.ToInt32(attribute.Default);
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.VersionSchemaName , true , value , oldValue , bDefault);
				this.OnChanging(this , args);
				// Stored boxed as an int, which the getter's Convert.ToInt32 reads back unchanged.
				this.m_attributes[VersionSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.VersionSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Notes
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(NotesSchemaName , out val))
				{
					// Same fallback as Name, but the setter has no pattern check, so empty text
					// and null can be stored. A stored null reads back as an empty string.
					return (string)Convert.ToString(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + NotesSchemaName, out attribute))
					{
						return (string) Convert.ToString(attribute.Default);
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+NotesSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Unlike Name, no validation runs before the change events.
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(NotesSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + NotesSchemaName, out attribute))
					{
						oldValue = (string)Convert.ToString(attribute.Default);
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.NotesSchemaName , true , value , oldValue , bDefault);
				this.OnChanging(this , args);
				this.m_attributes[NotesSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.NotesSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public int RevisionLevel
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(RevisionLevelSchemaName , out val))
				{
					// Read like Version: a stored null gives 0, and the schema default passes
					// through Convert.ToInt32.
					return (int)Convert.ToInt32(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + RevisionLevelSchemaName, out attribute))
					{
						return (int) Convert.ToInt32(attribute.Default);
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+RevisionLevelSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// No bounds are enforced; the value is stored as given and reported through the
				// same notify-then-commit sequence.
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(RevisionLevelSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + RevisionLevelSchemaName, out attribute))
					{
						oldValue = (int)Convert.ToInt32(attribute.Default);
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.RevisionLevelSchemaName , true , value , oldValue , bDefault);
				this.OnChanging(this , args);
				this.m_attributes[RevisionLevelSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.RevisionLevelSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public bool ChangeTrackingEnabled
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(ChangeTrackingEnabledSchemaName , out val))
				{
					// Convert.ToBoolean returns a stored bool directly and parses "True"/"False"
					// strings case-insensitively. A stored null reads as false, and any other
					// string throws FormatException.
					return (bool)Convert.ToBoolean(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + ChangeTrackingEnabledSchemaName, out attribute))
					{
						// With nothing stored, the schema default is converted the same way on
						// every read.
						return (bool) Convert.ToBoolean(attribute.Default);
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+ChangeTrackingEnabledSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(ChangeTrackingEnabledSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + ChangeTrackingEnabledSchemaName, out attribute))
					{
						oldValue = (bool)Convert.ToBoolean(attribute.Default);
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , ConfigurationInfo.ChangeTrackingEnabledSchemaName , true , value , oldValue , bDefault);
				this.OnChanging(this , args);
				this.m_attributes[ChangeTrackingEnabledSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(ConfigurationInfo.ChangeTrackingEnabledSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		#endregion

		#region ToString
		/// <summary>
		/// Returns the base class's Xml property rather than a short label, so debugger displays
		/// and string concatenation show that text.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}
		#endregion
	}
}
