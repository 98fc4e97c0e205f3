using System;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
	/// <summary>
	/// Provides the class WebInstallation
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.WebInstallation")]
	public class WebInstallation : RuleItem
	{
        #region Members

		/// <summary>
		/// The static version of the assembly.
		/// </summary>
		static public System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The static subclass name.
		/// </summary>
		static public string SubClassName;
		 				  				  
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.SignedControlsOnly.
		/// </summary>
		public const string SignedControlsOnlySchemaName = "SignedControlsOnly";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.SimpleSettings.
		/// </summary>
		public const string SimpleSettingsSchemaName = "SimpleSettings";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.URL.
		/// </summary>
		public const string URLSchemaName = "URL";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.UseRegularExpressionURL.
		/// </summary>
		public const string UseRegularExpressionURLSchemaName = "UseRegularExpressionURL";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.SourceURL.
		/// </summary>
		public const string SourceURLSchemaName = "SourceURL";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.UseRegularExpressionInstallerURL.
		/// </summary>
		public const string UseRegularExpressionInstallerURLSchemaName = "UseRegularExpressionInstallerURL";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.ClassID.
		/// </summary>
		public const string ClassIDSchemaName = "ClassID";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.MinimumVersion.
		/// </summary>
		public const string MinimumVersionSchemaName = "MinimumVersion";
		/// <summary>
		/// The name of the attribute which contains AM.WebInstallation.MaximumVersion.
		/// </summary>
		public const string MaximumVersionSchemaName = "MaximumVersion";
		/// <summary>
		/// The name of the enum which contains AM.WebInstallation.PolicyAction.
		/// </summary>
		public const string PolicyActionSchemaName = "PolicyAction";

		/// <summary>
		/// The static schema class name.
		/// </summary>
		static public string AomStaticSchemaClassName = "AM.WebInstallation";

		#endregion
		#region Constructors
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>Do not add any initialisation code. add it to the ManufactureInstance instead.</remarks>
		protected WebInstallation() : base() 
		{
		}
		
		#endregion
		#region Methods

    	/// <summary>
    	/// Create an instance of the class
    	/// </summary>
    	/// <returns></returns>
		static public new WebInstallation ManufactureInstance()
		{
			WebInstallation instance = null;
			
			// A subclass replaces this type only when both the assembly and a non-empty type name
			// are set; otherwise the base type is built directly. Both fields are static, so
			// setting them affects every later call.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The named type must exist in SubClassAssembly, because GetType returns null
				// otherwise and the next call then fails with NullReferenceException rather than
				// the error below. Its ManufactureInstance must be static and parameterless, since
				// it is invoked with no target and no arguments.
				Type type = SubClassAssembly.GetType(SubClassName);
				// don't bother checking that the constructor exists, if it doesn't then throw an exception
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod
                                                                  , null, null, null) as WebInstallation;
			}
			else
			{
				// The constructor is protected, so code outside the class hierarchy gets instances
				// only through this factory, which also runs Reset.
				instance = new WebInstallation();
			}
			
			// This is null when the subclass factory returns null or an object that is not a
			// WebInstallation, because the as-cast yields null.
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallation");
			}
			
			// reset the values to there default prior to running the new values through the 
			// defaults mechanism
			instance.Reset();
			
			return instance;
		}
		
		#endregion	
		#region Properties

		[System.ComponentModel.Category("Aom Schema Definition")]
		override public string AomSchemaClassName
		{
			get
			{
                // This must match AomStaticSchemaClassName and the AomXmlClass name; the schema
                // keys used below are written with the same prefix.
                return "AM.WebInstallation";
			}
		}
		
        	
		[System.ComponentModel.Category("Aom Schema Definition")]
		override public ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// All instances share AMSchema.Definition, and the getters and setters read their
				// defaults from its Static part.
				return AMSchema.Definition;
			}
		}
		
		   		
    	/// <summary>
    	/// Get or set SignedControlsOnly
    	/// </summary>		
		[AomXmlAttribute()]
		public bool SignedControlsOnly
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(SignedControlsOnlySchemaName, out val))
				{
					// Convert.ToBoolean accepts a stored bool or a string such as "True" or
					// "false" in any case. A stored null reads as false.
					return Convert.ToBoolean(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out attribute))
					{
                        // The default is returned without being written into m_attributes, so an
                        // unset attribute keeps following the schema default until it is assigned.
                        // The schema is looked up by the qualified key
                        // "AM.WebInstallation.SignedControlsOnly", while m_attributes uses the
                        // short name.
                        return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SignedControlsOnly' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				// Only explicitly set values live in m_attributes. When none is there, the schema
				// default becomes the old value reported to handlers, and useDefault marks it as
				// such. If the schema lacks the attribute, oldvalue stays null and the setter
				// carries on, unlike the getter, which throws.
				if (!m_attributes.TryGetValue(SignedControlsOnlySchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SignedControlsOnly", out attribute))
					{
						oldvalue = Convert.ToBoolean(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SignedControlsOnlySchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				// The value is stored after OnChanging and before the transaction begins, outside
				// the try block. A handler that throws in OnChanging therefore leaves the stored
				// value untouched, while OnChanged handlers already see the new value.
				m_attributes[SignedControlsOnlySchemaName] = value;
	
				// With no transaction manager the change still applies and the events still fire,
				// just without a transaction around them.
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					// The event type is Added on every assignment, including overwriting an
					// earlier value or assigning the same value again.
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(SignedControlsOnlySchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					// Business-rule violations raised during the change are undone through the
					// manager, and any other exception rolls back. Either way the exception is
					// rethrown to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set SimpleSettings
    	/// </summary>		
		[AomXmlAttribute()]
		public bool SimpleSettings
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(SimpleSettingsSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out attribute))
					{
                        return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SimpleSettings' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(SimpleSettingsSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SimpleSettings", out attribute))
					{
						oldvalue = Convert.ToBoolean(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SimpleSettingsSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[SimpleSettingsSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(SimpleSettingsSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set URL
    	/// </summary>		
		[AomXmlAttribute()]
		public string URL
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(URLSchemaName, out val))
				{
					// Convert.ToString turns a stored null into an empty string, so assigning null
					// makes the getter return "" rather than null. The same holds for SourceURL,
					// ClassID and the two version strings.
					return Convert.ToString(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out attribute))
					{
                        return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.URL' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(URLSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.URL", out attribute))
					{
						oldvalue = Convert.ToString(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, URLSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[URLSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(URLSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set UseRegularExpressionURL
    	/// </summary>		
		[AomXmlAttribute()]
		public bool UseRegularExpressionURL
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out attribute))
					{
                        return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionURL' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(UseRegularExpressionURLSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionURL", out attribute))
					{
						oldvalue = Convert.ToBoolean(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, UseRegularExpressionURLSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[UseRegularExpressionURLSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(UseRegularExpressionURLSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set SourceURL
    	/// </summary>		
		[AomXmlAttribute()]
		public string SourceURL
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(SourceURLSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out attribute))
					{
                        return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.SourceURL' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(SourceURLSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.SourceURL", out attribute))
					{
						oldvalue = Convert.ToString(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SourceURLSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[SourceURLSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(SourceURLSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set UseRegularExpressionInstallerURL
    	/// </summary>		
		[AomXmlAttribute()]
		public bool UseRegularExpressionInstallerURL
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out attribute))
					{
                        return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionInstallerURL' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(UseRegularExpressionInstallerURLSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.UseRegularExpressionInstallerURL", out attribute))
					{
						oldvalue = Convert.ToBoolean(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, UseRegularExpressionInstallerURLSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[UseRegularExpressionInstallerURLSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(UseRegularExpressionInstallerURLSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set ClassID
    	/// </summary>		
		[AomXmlAttribute()]
		public string ClassID
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(ClassIDSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out attribute))
					{
                        return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.ClassID' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(ClassIDSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.ClassID", out attribute))
					{
						oldvalue = Convert.ToString(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, ClassIDSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[ClassIDSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(ClassIDSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set MinimumVersion
    	/// </summary>		
		[AomXmlAttribute()]
		public string MinimumVersion
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(MinimumVersionSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out attribute))
					{
                        return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.MinimumVersion' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(MinimumVersionSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MinimumVersion", out attribute))
					{
						oldvalue = Convert.ToString(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, MinimumVersionSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[MinimumVersionSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(MinimumVersionSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set MaximumVersion
    	/// </summary>		
		[AomXmlAttribute()]
		public string MaximumVersion
		{
			get 
			{
				object val;
				if (m_attributes.TryGetValue(MaximumVersionSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out attribute))
					{
                        return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.WebInstallation.MaximumVersion' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				bool useDefault = false;
				object oldvalue;
				
				if (!m_attributes.TryGetValue(MaximumVersionSchemaName, out oldvalue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WebInstallation.MaximumVersion", out attribute))
					{
						oldvalue = Convert.ToString(attribute.Default);	
						useDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, MaximumVersionSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				m_attributes[MaximumVersionSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(MaximumVersionSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}

    	/// <summary>
    	/// Get or set PolicyAction
    	/// </summary>		
		[AomXmlEnum(Type = "Integer")]
		public ControlPanelURMPolicy PolicyAction
		{
			get 
			{
				object val;
				if (m_enums.TryGetValue(PolicyActionSchemaName, out val))
				{
					// Going through ToString lets Enum.Parse accept a stored
					// ControlPanelURMPolicy, or its name or number as a string. For example, a
					// stored 2 becomes "2" and parses to the member with value 2. A number with no
					// matching member still parses without error.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), val.ToString());
				}
				else
				{
					// we have to retrieve the static schema to find out whether or not we have a default 
					// value that we can return. If we cannot then we need to bomb out with a suitable error. 
					AomEnum aomEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out aomEnum))
					{
                        // The enum default comes from the schema enum's Value, not from a Default
                        // as the attributes use.
                        return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), aomEnum.Value.ToString());
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.WebInstallation.PolicyAction' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Validation runs before any lookup or event, so an out-of-range value raises no
				// OnChanging and leaves m_enums unchanged. The other setters in this class make no
				// such check.
				if (!ControlPanelURMPolicyHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
				}

				bool useDefault = false;
				object oldvalue;
				
				if (!m_enums.TryGetValue(PolicyActionSchemaName, out oldvalue))
				{
					AomEnum aomEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WebInstallation.PolicyAction", out aomEnum))
					{
						useDefault = true;
						// The default is converted to the enum type so handlers receive old and
						// new values of the same type.
						oldvalue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), aomEnum.Value.ToString());
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, PolicyActionSchemaName, true, value, oldvalue, useDefault);
				OnChanging(this, args);
				
				// The policy action is kept in m_enums, separate from m_attributes, under the
				// short schema name.
				m_enums[PolicyActionSchemaName] = value;
	
				Manager tm = TransactionManager;	
				try
				{
                    if (tm != null) tm.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(PolicyActionSchemaName);
                    if (tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(tm != null) tm.Undo();
					}
					else
					{
						if(tm != null) tm.Rollback();
					}
					throw e;
				}
			}
		}
    			
		#endregion
		
		#region Overridden Properties and Methods
		
		/// <summary>
		/// Returns aom xml.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Any string conversion, including concatenation and debugger display, yields the full
			// XML of the object.
			return base.Xml;
		}
		 			 
	    #endregion
	}
}
