using System;

namespace Seldavo.AM
{
	/// <summary>
	/// Aom object holding the settings of a self-elevation rule set.
	/// </summary>
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.SelfElevationRules")]
	public class SelfElevationRules : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Assembly that holds a sub class to manufacture instead of this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Name of the sub class to manufacture instead of this class.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Each constant is the key used in the attribute, enum or object store and in change
		/// events. Renaming one changes what is serialized and what listeners receive.
		/// </summary>
		public const string SelfElevationEnabledSchemaName = "SelfElevationEnabled";
		public const string HideRunAsSchemaName = "HideRunAs";
		public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";
		public const string MakeAccessibleSchemaName = "MakeAccessible";
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";
		public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";
		public const string FiltermodeSchemaName = "Filtermode";
		public const string SelfElevationFilesSchemaName = "SelfElevationFiles";
		public const string SelfElevationFoldersSchemaName = "SelfElevationFolders";
		public const string SelfElevationSignaturesSchemaName = "SelfElevationSignatures";
		public const string SelfElevationGroupsSchemaName = "SelfElevationGroups";

		/// <summary>
		/// Use ManufactureInstance to create instances of this class.
		/// </summary>
		protected SelfElevationRules()
		{
		}

		/// <summary>
		/// Creates a new instance of this class, or of the registered sub class.
		/// </summary>
		/// <returns>The new, reset instance.</returns>
		public static SelfElevationRules ManufactureInstance()
		{
			// Stays null only if the reflected call yields nothing usable, which the check below
			// turns into an exception.
			SelfElevationRules result = null;

			// A sub class is used only when both the assembly and a non-empty class name are
			// registered; a name alone or an assembly alone falls back to this class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
						{
							System.Reflection.Assembly assembly = SubClassAssembly;
							// Assembly.GetType returns null for an unknown name, so a misspelled
							// SubClassName ends in a NullReferenceException on the next line
							// rather than the exception below.
							Type classType = assembly.GetType(SubClassName);
							// The sub class's static ManufactureInstance is invoked by reflection
							// with no target and no arguments, so it must be a public static
							// parameterless method. The "as" cast turns a result of another type
							// into null.
							result = (classType.InvokeMember("ManufactureInstance",
								System.Reflection.BindingFlags.InvokeMethod, 
								null, null, null) as SelfElevationRules);
						}
			else

				result = new SelfElevationRules();

			// Catches a sub class factory that returns null or a type that is not a
			// SelfElevationRules.
			if (result == null)
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SelfElevationRules");

			// Reset is applied to every instance, including one built by a sub class factory, so a
			// sub class cannot hand back pre-set state through its own factory.
			result.Reset();
			return result;
		}


		#region AOM Object Model Properties

		#region AomSchemaClassName Property

		/// <summary>
		/// Gets the name of the schema class.
		/// </summary>
		/// <value>The name of the schema class.</value>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Must match the AomXmlClass name on the class and AomStaticSchemaClassName, and it
			// prefixes every "AM.SelfElevationRules.<name>" key looked up in the static schema.
			get { return "AM.SelfElevationRules"; }
		}

		#endregion


		#region AomSchemaDefinition Property

		/// <summary>
		/// Gets the object schema definition for this object.
		/// </summary>
		/// <value>The object schema definition.</value>
		/// <example>This example script gets the schema definition for the object.
		/// <code>
		/// dim schemadef
		/// ' First of all create an instance using the default constructor
		/// dim myobject
		/// set myobject = [ClassName].ManufactureInstance()
		/// set schemadef = myobject.AomSchemaDefinition
		/// </code>
		/// </example>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// All instances share the one static schema definition, so defaults read by the
			// getters below come from there, not from the instance.
			get { return AMSchema.Definition; }
		}

		#endregion

		#endregion
		#region Properties

		#region SelfElevationEnabled Property

		/// <summary>
		/// Gets or sets the SelfElevationEnabled which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The SelfElevationEnabled property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.SelfElevationEnabled = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool SelfElevationEnabled
		{
			get
			{
				// Lookup the property
				object oValue;
				// A stored value wins over the schema default, even when it equals that default;
				// only a value never set falls through to the schema.
				if (m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled",
					out property))
				{
					// The default is converted on every read, so a schema default that
					// Convert.ToBoolean cannot parse fails here, not at load time.
					return System.Convert.ToBoolean(property.Default);
				}

				// Reached only when the static schema lacks this attribute, so the property cannot
				// silently report false.
				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.SelfElevationEnabled' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				// When nothing is stored, the schema default is reported as the old value with
				// oldIsDefault true, letting listeners tell a first set apart from a change.
				if (!m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.SelfElevationEnabled", out property))
					{
						// If the schema lacks the attribute, oldValue stays null and oldIsDefault
						// false, and the setter still goes on.
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationEnabledSchemaName, true, value, oldValue, oldIsDefault);
				// Changing fires before the store is written, so a handler that throws here leaves
				// the value untouched and no transaction is begun.
				OnChanging(this, args);

				// set the property
				m_attributes[SelfElevationEnabledSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					// The value is already written before the transaction starts, so the Undo or
					// Rollback below is what has to restore it; without a transaction manager a
					// failing handler leaves the new value in place.
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfElevationEnabledSchemaName);
					if (tm != null) tm.Commit();
					// Returns right after commit so that only the catch block can end the setter
					// with an exception.
					return;
				}
				catch (Exception e)
				{
					// A business-rule violation is undone, any other failure is rolled back; both
					// then rethrow.
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					// "throw e" resets the stack trace to this line, so the origin of a failure in
					// a Changed handler is lost from the trace.
					throw e;
				}
			}
		}

		#endregion
		#region HideRunAs Property

		/// <summary>
		/// Gets or sets the HideRunAs which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The HideRunAs property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.HideRunAs = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool HideRunAs
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(HideRunAsSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.HideRunAs' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(HideRunAsSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.HideRunAs", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, HideRunAsSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[HideRunAsSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(HideRunAsSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region ChangeOwnershipToAdmin Property

		/// <summary>
		/// Gets or sets the ChangeOwnershipToAdmin which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The ChangeOwnershipToAdmin property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.ChangeOwnershipToAdmin = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool ChangeOwnershipToAdmin
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ChangeOwnershipToAdmin",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.ChangeOwnershipToAdmin' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.ChangeOwnershipToAdmin", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[ChangeOwnershipToAdminSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(ChangeOwnershipToAdminSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region MakeAccessible Property

		/// <summary>
		/// Gets or sets the MakeAccessible which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The MakeAccessible property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.MakeAccessible = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool MakeAccessible
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(MakeAccessibleSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.MakeAccessible",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.MakeAccessible' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(MakeAccessibleSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.MakeAccessible", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, MakeAccessibleSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[MakeAccessibleSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(MakeAccessibleSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region TrustedOwnershipChecking Property

		/// <summary>
		/// Gets or sets the TrustedOwnershipChecking which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The TrustedOwnershipChecking property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.TrustedOwnershipChecking = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool TrustedOwnershipChecking
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.TrustedOwnershipChecking",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.TrustedOwnershipChecking' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.TrustedOwnershipChecking", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[TrustedOwnershipCheckingSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region ApplyToChildProcesses Property

		/// <summary>
		/// Gets or sets the ApplyToChildProcesses which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The ApplyToChildProcesses property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.ApplyToChildProcesses = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool ApplyToChildProcesses
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToChildProcesses",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.ApplyToChildProcesses' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.ApplyToChildProcesses", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, ApplyToChildProcessesSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[ApplyToChildProcessesSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(ApplyToChildProcessesSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region ApplyToOpenSave Property

		/// <summary>
		/// Gets or sets the ApplyToOpenSave which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The ApplyToOpenSave property</value>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.ApplyToOpenSave = true</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public bool ApplyToOpenSave
		{
			get
			{
				// Lookup the property
				object oValue;
				if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oValue))
					return System.Convert.ToBoolean(oValue);

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute property;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToOpenSave",
					out property))
				{
					return System.Convert.ToBoolean(property.Default);
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The attribute 'AM.SelfElevationRules.ApplyToOpenSave' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				object oldValue;
				bool oldIsDefault = false;

				if (!m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute property;

					if (AMSchema.Definition.Static.Attributes.TryGetValue(
						"AM.SelfElevationRules.ApplyToOpenSave", out property))
					{
						oldValue = System.Convert.ToBoolean(property.Default);
						oldIsDefault = true;
					}
				}

				// fire 'changing' event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, ApplyToOpenSaveSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// set the property
				m_attributes[ApplyToOpenSaveSchemaName] = value;

				// fire 'changed' event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(ApplyToOpenSaveSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region Filtermode Property

		/// <summary> 
		/// Gets or sets the Filtermode which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The Filtermode property</value>
		/// <exception cref="System.ArgumentOutOfRangeException">Trying to set the attribute to a value that is not allowed</exception>
		/// <example>This example shows how to set the attribute.
		/// <code>
		/// -- First of all create an object and then set the properties
		/// dim myobject</code>
		///<code>		
		/// myobject.Filtermode = "Blacklist"</code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type="Integer")]
		public SelfElevationFilterMode Filtermode
		{
			get
			{
				// Lookup the property
				object oValue;
				// Enum values are kept apart from plain attributes and are read back by parsing
				// their text, so a stored name or a number both parse.
				if (m_enums.TryGetValue(FiltermodeSchemaName, out oValue))
					return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), oValue.ToString());

				// The property hasn't been set, get the default from the schema
				ValroTro.Aom.Schema.Structures.AomEnum property;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode",
					out property))
				{
					// The schema default is parsed the same way; a default naming no member of
					// SelfElevationFilterMode throws ArgumentException here.
					return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), property.Value.ToString());
				}

				throw new System.ApplicationException(String.Concat(
					"ERROR: The enum 'AM.SelfElevationRules.Filtermode' is not defined in the static schema ",
					"Seldavo.AMSchema.Definition.Static",
					". This can only happen if there is a problem with the code generator or you have manually ",
					"modified the code. "));
			}
			set
			{
				// Validation runs before any event or write, so a rejected value raises no
				// Changing event and leaves the store as it was.
				if (!SelfElevationFilterModeHelpers.IsValid(value))
				{
					throw new System.ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " + 
						SelfElevationFilterModeHelpers.AllowedValues);
				}

				object oldValue;
				bool oldIsDefault = false;

				if (!m_enums.TryGetValue(FiltermodeSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomEnum eenum;

					if (AMSchema.Definition.Static.Enums.TryGetValue(
						"AM.SelfElevationRules.Filtermode", out eenum))
					{
						// Unlike the bool setters, the default is reported here as the parsed enum
						// value rather than a raw schema value.
						oldIsDefault = true;
						oldValue = (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), 
							eenum.Value.ToString());
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, FiltermodeSchemaName, true, value,
						oldValue, oldIsDefault);
				OnChanging(this, args);

				// set property
				m_enums[FiltermodeSchemaName] = value;

				// fire changed event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					// Same order as the other setters: value written first, then Changed fired
					// inside the transaction.
					if (tm != null) 
						tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(FiltermodeSchemaName);
					if (tm != null) 
						tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null) 
							tm.Undo();
					}
					else
					{  
						if (tm != null) 
							tm.Rollback();
					}
					throw e;
				}
			}
		}

		#endregion
		#region SelfElevationFiles Property

		/// <summary>
		/// Gets or sets the SelfElevationFiles which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The SelfElevationFiles property</value>
		/// <exception cref="ValroTro.Aom.AomObjectAlreadyOwnedException">Trying to set a property to an object that is already owned, Un-owned object only.<br></br>
		///</exception>
		/// <example>
		/// <code>
		/// -- Setting a new object to a property you need to create it first<br></br>
		/// dim myinstance as  AM.SelfElevationRules<br></br>
		/// set myinstance = AM.SelfElevationRules.ManufactureInstance<br></br>
		/// set myinstance.SelfElevationFiles = [Class].ManufactureInstance() ' Sample Class Fundtion
		/// </code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public FileCollection SelfElevationFiles
		{
			get
			{
				// Lookup the containment
				object childObject;
				// The first read of a missing child creates, stores and subscribes an empty
				// collection, so a getter call alters the object and later reads return that same
				// instance.
				if (m_objects.TryGetValue(SelfElevationFilesSchemaName, out childObject))
					return (FileCollection)childObject;

				// Create a new default instance of the object containment
				FileCollection newChild = FileCollection.ManufactureInstance();

				// Add the containment to the property paths
				if (newChild != null)
				{
					// The collection is stored and subscribed without Changing or Changed events
					// or a transaction, so this lazy creation is not undoable.
					m_objects[SelfElevationFilesSchemaName] = newChild;
					this.SubscribeToChildObject(SelfElevationFilesSchemaName, newChild);
				}
				// Null only if the collection's factory returns null, in which case nothing is
				// stored and the next read tries again.
				return newChild;
			}
			set
			{
				// Make sure the object is unowned as we do not want to duplicate work!
				if ((value != null) && value.IsOwned) throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

				// Retrieve the current value of the property
				object oldValue;
				bool oldIsDefault = false;
				// An absent entry leaves oldValue null, which is reported as the old value.
				m_objects.TryGetValue(SelfElevationFilesSchemaName, out oldValue);
				// Asked before the store is changed, so it describes the old state.
				oldIsDefault = this.IsObjectNull(SelfElevationFilesSchemaName);

				// Fire the changing event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationFilesSchemaName, true, value, oldValue, oldIsDefault);
				// Changing fires while the old child is still stored and subscribed, so a handler
				// that throws leaves ownership as it was.
				OnChanging(this, args);

				// Remove the event hooks from the old object
				if (oldValue != null) this.UnsubscribeFromChildObject(SelfElevationFilesSchemaName);

				// Clear property path and set default if required.
				m_objects[SelfElevationFilesSchemaName] = value;
				// Null is not kept as an entry; removing the key lets the getter create a fresh
				// empty collection on the next read.
				if (value == null) m_objects.Remove(SelfElevationFilesSchemaName);

				// Add the new object containment event sink
				if (value != null) this.SubscribeToChildObject(SelfElevationFilesSchemaName, value);

				// Fire the changed event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					// Same commit, undo and rollback handling as the value setters; the child swap
					// above happens before the transaction begins.
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfElevationFilesSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region SelfElevationFolders Property

		/// <summary>
		/// Gets or sets the SelfElevationFolders which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The SelfElevationFolders property</value>
		/// <exception cref="ValroTro.Aom.AomObjectAlreadyOwnedException">Trying to set a property to an object that is already owned, Un-owned object only.<br></br>
		///</exception>
		/// <example>
		/// <code>
		/// -- Setting a new object to a property you need to create it first<br></br>
		/// dim myinstance as  AM.SelfElevationRules<br></br>
		/// set myinstance = AM.SelfElevationRules.ManufactureInstance<br></br>
		/// set myinstance.SelfElevationFolders = [Class].ManufactureInstance() ' Sample Class Fundtion
		/// </code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public FolderCollection SelfElevationFolders
		{
			get
			{
				// Lookup the containment
				object childObject;
				// Same lazy creation as SelfElevationFiles: reading an unset folder list stores a
				// new empty collection.
				if (m_objects.TryGetValue(SelfElevationFoldersSchemaName, out childObject))
					return (FolderCollection)childObject;

				// Create a new default instance of the object containment
				FolderCollection newChild = FolderCollection.ManufactureInstance();

				// Add the containment to the property paths
				if (newChild != null)
				{
					m_objects[SelfElevationFoldersSchemaName] = newChild;
					this.SubscribeToChildObject(SelfElevationFoldersSchemaName, newChild);
				}
				return newChild;
			}
			set
			{
				// Make sure the object is unowned as we do not want to duplicate work!
				if ((value != null) && value.IsOwned) throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

				// Retrieve the current value of the property
				object oldValue;
				bool oldIsDefault = false;
				m_objects.TryGetValue(SelfElevationFoldersSchemaName, out oldValue);
				oldIsDefault = this.IsObjectNull(SelfElevationFoldersSchemaName);

				// Fire the changing event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationFoldersSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// Remove the event hooks from the old object
				if (oldValue != null) this.UnsubscribeFromChildObject(SelfElevationFoldersSchemaName);

				// Clear property path and set default if required.
				m_objects[SelfElevationFoldersSchemaName] = value;
				// Null clears the entry so a later read builds a new empty collection rather than
				// returning null.
				if (value == null) m_objects.Remove(SelfElevationFoldersSchemaName);

				// Add the new object containment event sink
				if (value != null) this.SubscribeToChildObject(SelfElevationFoldersSchemaName, value);

				// Fire the changed event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfElevationFoldersSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region SelfElevationSignatures Property

		/// <summary>
		/// Gets or sets the SelfElevationSignatures which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The SelfElevationSignatures property</value>
		/// <exception cref="ValroTro.Aom.AomObjectAlreadyOwnedException">Trying to set a property to an object that is already owned, Un-owned object only.<br></br>
		///</exception>
		/// <example>
		/// <code>
		/// -- Setting a new object to a property you need to create it first<br></br>
		/// dim myinstance as  AM.SelfElevationRules<br></br>
		/// set myinstance = AM.SelfElevationRules.ManufactureInstance<br></br>
		/// set myinstance.SelfElevationSignatures = [Class].ManufactureInstance() ' Sample Class Fundtion
		/// </code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public SignatureFileCollection SelfElevationSignatures
		{
			get
			{
				// Lookup the containment
				object childObject;
				// Same lazy creation as the other collections: the first read stores and
				// subscribes an empty signature collection.
				if (m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out childObject))
					return (SignatureFileCollection)childObject;

				// Create a new default instance of the object containment
				SignatureFileCollection newChild = SignatureFileCollection.ManufactureInstance();

				// Add the containment to the property paths
				if (newChild != null)
				{
					m_objects[SelfElevationSignaturesSchemaName] = newChild;
					this.SubscribeToChildObject(SelfElevationSignaturesSchemaName, newChild);
				}
				return newChild;
			}
			set
			{
				// Make sure the object is unowned as we do not want to duplicate work!
				if ((value != null) && value.IsOwned) throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

				// Retrieve the current value of the property
				object oldValue;
				bool oldIsDefault = false;
				m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out oldValue);
				oldIsDefault = this.IsObjectNull(SelfElevationSignaturesSchemaName);

				// Fire the changing event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationSignaturesSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// Remove the event hooks from the old object
				if (oldValue != null) this.UnsubscribeFromChildObject(SelfElevationSignaturesSchemaName);

				// Clear property path and set default if required.
				m_objects[SelfElevationSignaturesSchemaName] = value;
				// Null clears the entry so a later read builds a new empty collection.
				if (value == null) m_objects.Remove(SelfElevationSignaturesSchemaName);

				// Add the new object containment event sink
				if (value != null) this.SubscribeToChildObject(SelfElevationSignaturesSchemaName, value);

				// Fire the changed event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfElevationSignaturesSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#region SelfElevationGroups Property

		/// <summary>
		/// Gets or sets the SelfElevationGroups which is not an aom attached property. 
		/// It is a managed .Net property for changing the property value.
		/// </summary>
		/// <value>The SelfElevationGroups property</value>
		/// <exception cref="ValroTro.Aom.AomObjectAlreadyOwnedException">Trying to set a property to an object that is already owned, Un-owned object only.<br></br>
		///</exception>
		/// <example>
		/// <code>
		/// -- Setting a new object to a property you need to create it first<br></br>
		/// dim myinstance as  AM.SelfElevationRules<br></br>
		/// set myinstance = AM.SelfElevationRules.ManufactureInstance<br></br>
		/// set myinstance.SelfElevationGroups = [Class].ManufactureInstance() ' Sample Class Fundtion
		/// </code>
		/// </example>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public ApplicationGroupReferenceDictionary SelfElevationGroups
		{
			get
			{
				// Lookup the containment
				object childObject;
				// Same lazy creation: the first read stores and subscribes an empty group
				// dictionary.
				if (m_objects.TryGetValue(SelfElevationGroupsSchemaName, out childObject))
					return (ApplicationGroupReferenceDictionary)childObject;

				// Create a new default instance of the object containment
				ApplicationGroupReferenceDictionary newChild = ApplicationGroupReferenceDictionary.ManufactureInstance();

				// Add the containment to the property paths
				if (newChild != null)
				{
					m_objects[SelfElevationGroupsSchemaName] = newChild;
					this.SubscribeToChildObject(SelfElevationGroupsSchemaName, newChild);
				}
				return newChild;
			}
			set
			{
				// Make sure the object is unowned as we do not want to duplicate work!
				if ((value != null) && value.IsOwned) throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

				// Retrieve the current value of the property
				object oldValue;
				bool oldIsDefault = false;
				m_objects.TryGetValue(SelfElevationGroupsSchemaName, out oldValue);
				oldIsDefault = this.IsObjectNull(SelfElevationGroupsSchemaName);

				// Fire the changing event
				ValroTro.Aom.Events.PropertyArgs args = 
					new ValroTro.Aom.Events.PropertyArgs(this, SelfElevationGroupsSchemaName, true, value, oldValue, oldIsDefault);
				OnChanging(this, args);

				// Remove the event hooks from the old object
				if (oldValue != null) this.UnsubscribeFromChildObject(SelfElevationGroupsSchemaName);

				// Clear property path and set default if required.
				m_objects[SelfElevationGroupsSchemaName] = value;
				// Null clears the entry so a later read builds a new empty dictionary.
				if (value == null) m_objects.Remove(SelfElevationGroupsSchemaName);

				// Add the new object containment event sink
				if (value != null) this.SubscribeToChildObject(SelfElevationGroupsSchemaName, value);

				// Fire the changed event
				ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfElevationGroupsSchemaName);
					if (tm != null) tm.Commit();
					return;
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException) { if (tm != null) tm.Undo(); }
					else { if (tm != null) tm.Rollback(); }
					throw e;
				}
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// This method is used to return a string representation of this object.
		/// </summary>
		public override string ToString()
		{
			// Returns the serialized XML of the object, so the string can be large and reflects
			// only what the base class chooses to serialize.
			return this.Xml;
		}

		/// <summary>
		/// The schema class name of this type.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.SelfElevationRules";
	}
}
