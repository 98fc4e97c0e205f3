using System;
using System.Xml;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using System.DirectoryServices.AccountManagement;





namespace Brisafen.AM
{
#pragma warning disable 1591
	
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.WebInstallation")]
	public class WebInstallation : RuleItem
	
	{
		/// <summary>
		/// Setting this and SubClassName together redirects ManufactureInstance to the named
		/// subclass for every later call in the process.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// These names are the keys into the attribute and enum tables. They must also match the
		/// last part of the schema keys ("AM.WebInstallation." + name), or the getters fall through
		/// to the schema and never see stored values.
		/// </summary>
		public const string SignedControlsOnlySchemaName = "SignedControlsOnly";
		public const string SimpleSettingsSchemaName = "SimpleSettings";
		public const string URLSchemaName = "URL";
		public const string UseRegularExpressionURLSchemaName = "UseRegularExpressionURL";
		public const string SourceURLSchemaName = "SourceURL";
		public const string UseRegularExpressionInstallerURLSchemaName = "UseRegularExpressionInstallerURL";
		public const string ClassIDSchemaName = "ClassID";
		public const string MinimumVersionSchemaName = "MinimumVersion";
		public const string MaximumVersionSchemaName = "MaximumVersion";
		public const string PolicyActionSchemaName = "PolicyAction";
		
		/// <summary>
		/// The constructor is protected so that instances come from ManufactureInstance, which can
		/// substitute a registered subclass and always calls Reset.
		/// </summary>
		protected WebInstallation()
		{
			return;
		}

		/// <summary>
		/// Used by the generated code to create instances of this object. You should not
		/// use this method, use the various construtors instead.
		/// </summary>
		public static WebInstallation ManufactureInstance()
		{
			WebInstallation returnObject = null;

			// A subclass is built only when both the assembly and a non-empty class name are set.
			// The subclass must expose its own static ManufactureInstance, which is called by
			// reflection with no arguments.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The 'as' cast yields null if the subclass factory returns something that is not
				// a WebInstallation, and that null is caught by the check below.
				returnObject = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as WebInstallation;
			}
			else
				returnObject = new WebInstallation();

			if(returnObject == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallation");

			// Reset runs on every new instance, whichever path built it, so callers always get an
			// object in its reset state.
			returnObject.Reset();

			return returnObject;
		}

		/// <summary>
		/// Fully qualified name of the schema class
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.WebInstallation"; } }
		
		/// <summary>
		/// The schema definition that describes the structure of this object
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		
#region API

	[AomXmlAttribute]
	public bool SignedControlsOnly
	{
		get
		{
			// Retrieve the value of the attribute SignedControlsOnly. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// A stored value always wins over the schema default, even if it equals the default.
			// Convert.ToBoolean also accepts a stored "True" or "False" string, such as one read
			// from XML.
			if(m_attributes.TryGetValue(SignedControlsOnlySchemaName, out valObj) == true)
				return Convert.ToBoolean(valObj);
				
			AomAttribute attributeDefn = null;
			// The schema default is read on every call and is never copied into the table, so an
			// unset attribute keeps following the schema.
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out attributeDefn) == true)
				return Convert.ToBoolean(attributeDefn.Default);
				
			// This is reached only when the attribute is missing from both the instance table and
			// the static schema.
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SignedControlsOnly' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute SignedControlsOnly. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			// The old value is taken before the event so that listeners, and any undo, can restore
			// what the caller saw before the change.
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(SignedControlsOnlySchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out attributeDefn) == true)
				{
					oldValue = Convert.ToBoolean(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// When nothing is stored yet, the old value reported to listeners is the schema
			// default and the flag is true, so they can tell a default apart from a value that was
			// explicitly set. If the schema has no entry, the old value is null and the flag is
			// false.
			PropertyArgs changingArgs = new PropertyArgs(this, SignedControlsOnlySchemaName, true, value, oldValue, defaultOldValue);

			// Changing fires before the table is written, so a listener that throws leaves the
			// stored value untouched and no transaction is opened.
			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[SignedControlsOnlySchemaName] = value;
			
			// The value is already stored before the transaction begins, so only the Changed
			// notifications run inside it. If there is no transaction manager, the events still
			// fire but there is nothing to commit or undo.
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				// The same args object is reused for Changed, now marked clean, so listeners get
				// the same old value, new value and default flag they saw in Changing.
				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(SignedControlsOnlySchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					// A business-rule violation raised by a Changed listener is undone, while any
					// other failure is rolled back. The exception is rethrown in both cases, so
					// callers always see the failure.
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public bool SimpleSettings
	{
		get
		{
			// Retrieve the value of the attribute SimpleSettings. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// A stored value takes precedence over the schema default.
			if(m_attributes.TryGetValue(SimpleSettingsSchemaName, out valObj) == true)
				return Convert.ToBoolean(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out attributeDefn) == true)
				return Convert.ToBoolean(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SimpleSettings' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute SimpleSettings. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(SimpleSettingsSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out attributeDefn) == true)
				{
					oldValue = Convert.ToBoolean(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// The old value falls back to the schema default when unset, with the flag recording
			// that it was a default.
			PropertyArgs changingArgs = new PropertyArgs(this, SimpleSettingsSchemaName, true, value, oldValue, defaultOldValue);

			// A listener may reject the change by throwing here, before the value is stored.
			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[SimpleSettingsSchemaName] = value;
			
			// The value is already in the table, so only the Changed notifications are wrapped in
			// the transaction.
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(SimpleSettingsSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public string URL
	{
		get
		{
			// Retrieve the value of the attribute URL. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// The value is returned as stored, so any URL checking is left to listeners or later
			// consumers.
			if(m_attributes.TryGetValue(URLSchemaName, out valObj) == true)
				return Convert.ToString(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out attributeDefn) == true)
				return Convert.ToString(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.URL' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute URL. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(URLSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out attributeDefn) == true)
				{
					oldValue = Convert.ToString(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same changing, store, transaction and changed sequence as the other
			// attributes of this rule.
			PropertyArgs changingArgs = new PropertyArgs(this, URLSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[URLSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(URLSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public bool UseRegularExpressionURL
	{
		get
		{
			// Retrieve the value of the attribute UseRegularExpressionURL. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// This flag decides whether URL is treated as a pattern rather than a literal address.
			// The value is kept independently of URL, so changing one never changes the other.
			if(m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out valObj) == true)
				return Convert.ToBoolean(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out attributeDefn) == true)
				return Convert.ToBoolean(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionURL' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute UseRegularExpressionURL. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out attributeDefn) == true)
				{
					oldValue = Convert.ToBoolean(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, UseRegularExpressionURLSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[UseRegularExpressionURLSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(UseRegularExpressionURLSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public string SourceURL
	{
		get
		{
			// Retrieve the value of the attribute SourceURL. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// The value is read from the table, with the schema default returned when it is unset.
			if(m_attributes.TryGetValue(SourceURLSchemaName, out valObj) == true)
				return Convert.ToString(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out attributeDefn) == true)
				return Convert.ToString(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SourceURL' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute SourceURL. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(SourceURLSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out attributeDefn) == true)
				{
					oldValue = Convert.ToString(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, SourceURLSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[SourceURLSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(SourceURLSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public bool UseRegularExpressionInstallerURL
	{
		get
		{
			// Retrieve the value of the attribute UseRegularExpressionInstallerURL. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// This flag governs how SourceURL is interpreted and is stored independently of it.
			if(m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out valObj) == true)
				return Convert.ToBoolean(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out attributeDefn) == true)
				return Convert.ToBoolean(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionInstallerURL' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute UseRegularExpressionInstallerURL. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out attributeDefn) == true)
				{
					oldValue = Convert.ToBoolean(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, UseRegularExpressionInstallerURLSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[UseRegularExpressionInstallerURLSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(UseRegularExpressionInstallerURLSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public string ClassID
	{
		get
		{
			// Retrieve the value of the attribute ClassID. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// The class identifier is kept as a plain string, and no format is enforced here.
			if(m_attributes.TryGetValue(ClassIDSchemaName, out valObj) == true)
				return Convert.ToString(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out attributeDefn) == true)
				return Convert.ToString(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.ClassID' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute ClassID. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(ClassIDSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out attributeDefn) == true)
				{
					oldValue = Convert.ToString(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, ClassIDSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[ClassIDSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(ClassIDSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public string MinimumVersion
	{
		get
		{
			// Retrieve the value of the attribute MinimumVersion. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// The version bounds are plain strings, so no ordering between MinimumVersion and
			// MaximumVersion is checked here.
			if(m_attributes.TryGetValue(MinimumVersionSchemaName, out valObj) == true)
				return Convert.ToString(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out attributeDefn) == true)
				return Convert.ToString(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.MinimumVersion' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute MinimumVersion. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(MinimumVersionSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out attributeDefn) == true)
				{
					oldValue = Convert.ToString(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, MinimumVersionSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[MinimumVersionSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(MinimumVersionSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	[AomXmlAttribute]
	public string MaximumVersion
	{
		get
		{
			// Retrieve the value of the attribute MaximumVersion. The value is stored in an internal
			// hash table using the name of the attribute as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// This is read independently of MinimumVersion, and the two are never compared here.
			if(m_attributes.TryGetValue(MaximumVersionSchemaName, out valObj) == true)
				return Convert.ToString(valObj);
				
			AomAttribute attributeDefn = null;
			if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out attributeDefn) == true)
				return Convert.ToString(attributeDefn.Default);
				
			throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.MaximumVersion' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Modify the value of the attribute MaximumVersion. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_attributes.TryGetValue(MaximumVersionSchemaName, out oldValue) == false)
			{
				AomAttribute attributeDefn = null;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out attributeDefn) == true)
				{
					oldValue = Convert.ToString(attributeDefn.Default);
					defaultOldValue = true;
				}
			}


			// This follows the same event and transaction sequence as the other setters.
			PropertyArgs changingArgs = new PropertyArgs(this, MaximumVersionSchemaName, true, value, oldValue, defaultOldValue);

			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store attributes.

			m_attributes[MaximumVersionSchemaName] = value;
			
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(MaximumVersionSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

	/// <summary>
	/// The enum is kept in the separate enum table and is serialized as an integer, unlike the
	/// attributes above.
	/// </summary>
	[AomXmlEnum(Type = "Integer")]
	public ControlPanelURMPolicy PolicyAction
	{
		get
		{
			// Retrieve the value of the enum PolicyAction. The value is stored in an internal
			// hash table using the name of the enum as the key. If the value does not exist for any reason, a default value
			// is returned as specified in the AOM schema.  

			object valObj = null;
			// Parsing from ToString accepts a stored enum value, its name, or its numeric text.
			// Text that matches neither makes Enum.Parse throw.
			if(m_enums.TryGetValue(PolicyActionSchemaName, out valObj) == true)
				return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), valObj.ToString());
				
			AomEnum enumDefn = null;
			// The schema default is parsed the same way, from the definition's Value.
			if(AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out enumDefn) == true)
				return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), enumDefn.Value.ToString());
				
			throw new ApplicationException("ERROR: The enum 'AM.WebInstallation.PolicyAction' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
		}
		set
		{
			// Validation runs before any event fires, so an out-of-range value raises
			// ArgumentOutOfRangeException and leaves no trace. This matters because a cast integer
			// can hold any value, not just a defined member.
			if(!ControlPanelURMPolicyHelpers.IsValid(value))
				throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);

			// Modify the value of the enum PolicyAction. Start by retrieving the old value and create an instance of PropertyArgs to store
			// the old and new values so that a Changing event can be fired. The new value stored but subscribers to the Changing event can reject it 
			// if they want.

			object oldValue = null;
			bool defaultOldValue = false;

			if(m_enums.TryGetValue(PolicyActionSchemaName, out oldValue) == false)
			{
				AomEnum enumDefn = null;
				if(AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out enumDefn) == true)
				{
					defaultOldValue = true;
					// Here the old value is the parsed enum rather than the raw schema value, so
					// listeners receive a consistent type.
					oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), enumDefn.Value.ToString());
				}
			}


			PropertyArgs changingArgs = new PropertyArgs(this, PolicyActionSchemaName, true, value, oldValue, defaultOldValue);

			// A listener may reject the change by throwing here, before the enum table is written.
			OnChanging(this, changingArgs);
			
			// If the Changing event was rejected then it will throw an exception, otherwise the event succeeded and the new value
			// is stored in the internal hash table used to store enums.

			m_enums[PolicyActionSchemaName] = value;
			
			// As with the attributes, only the Changed notifications run inside the transaction.
			ValroTro.Aom.Transactions.Manager tranMan = TransactionManager;
			
			try
			{
				if(tranMan != null)
					tranMan.BeginTransaction();

				changingArgs.Type = ValroTro.Aom.Events.Action.ActionClean;
				OnChanged(this, changingArgs);
				OnPropertyChanged(PolicyActionSchemaName);

				if(tranMan != null)
					tranMan.Commit();
			}
			catch(Exception e)
			{
				// If an exception is thrown then the transaction must be rolled back or undone, otherwise the data will be left in
				// an inconsistent state.

				if(e is AomBusinessRuleViolationException)
				{
					if(tranMan != null)
						tranMan.Undo();
				}
				else
				{
					if(tranMan != null)
						tranMan.Rollback();
				}
				
				throw e;
			}
		}
	}

		
#endregion


		/// <summary>
		/// The text form is the object's XML serialization, so this can be costly and its output
		/// depends on the current state.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		/// <summary>
		/// This must stay equal to AomSchemaClassName and to the FullyQualifiedName on the class
		/// attribute, since all three identify the same schema class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.WebInstallation";
	}		
#pragma warning restore 1591
}
