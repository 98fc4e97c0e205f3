using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.WebInstallation" )]
	public class WebInstallation : RuleItem
	{
		#region Constructors
		/// <summary>
		/// Protected so that instances come from ManufactureInstance or a subclass, and Reset is
		/// always applied.
		/// </summary>
		protected WebInstallation()
			: base()
		{
		}
		#endregion
		#region Extension Points
		/// <summary>
		/// Static and shared by every caller. It redirects ManufactureInstance only when
		/// SubClassName is also set and non-empty.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Factory for this type, used because the constructor is protected. When both
		/// SubClassAssembly and a non-empty SubClassName are set, reflection calls a static,
		/// parameterless ManufactureInstance on that named type. Otherwise a plain WebInstallation
		/// is built. Either way the caller gets an instance that has already been Reset.
		/// </summary>
		public static WebInstallation ManufactureInstance()
		{
			WebInstallation item = null;
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				// The "as" cast turns a result that is not a WebInstallation into null, so the
				// check below rejects it instead of letting it be returned.
				item = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as WebInstallation;
			}
			else
			{
				item = new WebInstallation();
			}
			if( item == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class WebInstallation" );
			}
			// Reset runs on subclass instances too, so a subclass factory's own setup can be
			// overwritten here.
			item.Reset();
			return item;
		}
		#endregion
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.WebInstallation";
			}
		}
		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// This must match AomSchemaClassName and the FullyQualifiedName on the class attribute,
		/// because schema lookups use this exact text.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.WebInstallation";
#region Attributes

		public const string SignedControlsOnlySchemaName = "SignedControlsOnly";
		[AomXmlAttribute()]
		public bool SignedControlsOnly
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Old value for the change event. The stored value comes first, then the schema
				// default. If neither exists, oldValue stays null and usingSchemaDefaultValue
				// stays false.
				if( !m_attributes.TryGetValue( SignedControlsOnlySchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					// Schema keys are the full class name plus "." plus the schema name, e.g.
					// "AM.WebInstallation" + "SignedControlsOnly". The string here, the getter's
					// key and the const must stay in step.
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SignedControlsOnly", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, SignedControlsOnlySchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[SignedControlsOnlySchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					// The new value is already stored before this point, so the transaction covers
					// only the change notifications below. When TransactionManager is null, the
					// value stays stored with nothing to undo or roll back.
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( SignedControlsOnlySchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					// Both branches rethrow after cleanup. A business rule violation undoes the
					// transaction, and any other exception rolls it back. The caller always sees
					// the exception.
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				// Reads the stored value first, then the schema default, which is returned without
				// being stored. The getter throws only when neither exists.
				if( m_attributes.TryGetValue( SignedControlsOnlySchemaName, out ret ) )
				{
					// Convert.ToBoolean also accepts values that were stored as strings such as
					// "True" or "False", which may come from deserialized data.
					return Convert.ToBoolean( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SignedControlsOnly", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.SignedControlsOnly' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string SimpleSettingsSchemaName = "SimpleSettings";
		[AomXmlAttribute()]
		public bool SimpleSettings
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Same pattern as SignedControlsOnly. The old value comes from the stored entry,
				// else the schema default "AM.WebInstallation.SimpleSettings".
				if( !m_attributes.TryGetValue( SimpleSettingsSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SimpleSettings", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, SimpleSettingsSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[SimpleSettingsSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( SimpleSettingsSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( SimpleSettingsSchemaName, out ret ) )
				{
					return Convert.ToBoolean( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SimpleSettings", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.SimpleSettings' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string URLSchemaName = "URL";
		[AomXmlAttribute()]
		public string URL
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// A string attribute. When no entry is stored, Convert.ToString turns a null
				// schema default into an empty string, not null.
				if( !m_attributes.TryGetValue( URLSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.URL", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, URLSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[URLSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( URLSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( URLSchemaName, out ret ) )
				{
					// A null stored in the dictionary still counts as present, and
					// Convert.ToString returns it as an empty string, not the schema default.
					return Convert.ToString( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.URL", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.URL' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string UseRegularExpressionURLSchemaName = "UseRegularExpressionURL";
		[AomXmlAttribute()]
		public bool UseRegularExpressionURL
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Flag paired with URL. Its value is only stored and signalled here, so how the
				// pattern is matched depends on the code that reads it.
				if( !m_attributes.TryGetValue( UseRegularExpressionURLSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.UseRegularExpressionURL", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, UseRegularExpressionURLSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[UseRegularExpressionURLSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( UseRegularExpressionURLSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( UseRegularExpressionURLSchemaName, out ret ) )
				{
					return Convert.ToBoolean( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.UseRegularExpressionURL", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionURL' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string SourceURLSchemaName = "SourceURL";
		[AomXmlAttribute()]
		public string SourceURL
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Same old-value lookup as URL, keyed by "AM.WebInstallation.SourceURL".
				if( !m_attributes.TryGetValue( SourceURLSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SourceURL", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, SourceURLSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[SourceURLSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( SourceURLSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( SourceURLSchemaName, out ret ) )
				{
					return Convert.ToString( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.SourceURL", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.SourceURL' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string UseRegularExpressionInstallerURLSchemaName = "UseRegularExpressionInstallerURL";
		[AomXmlAttribute()]
		public bool UseRegularExpressionInstallerURL
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Flag paired with SourceURL. It follows the same store, notify and transaction
				// order as the other flags.
				if( !m_attributes.TryGetValue( UseRegularExpressionInstallerURLSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.UseRegularExpressionInstallerURL", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, UseRegularExpressionInstallerURLSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[UseRegularExpressionInstallerURLSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( UseRegularExpressionInstallerURLSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( UseRegularExpressionInstallerURLSchemaName, out ret ) )
				{
					return Convert.ToBoolean( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.UseRegularExpressionInstallerURL", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.UseRegularExpressionInstallerURL' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string ClassIDSchemaName = "ClassID";
		[AomXmlAttribute()]
		public string ClassID
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// ClassID is held as free text. Nothing here checks its format, so any string,
				// including null, is stored as given.
				if( !m_attributes.TryGetValue( ClassIDSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.ClassID", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, ClassIDSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[ClassIDSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( ClassIDSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( ClassIDSchemaName, out ret ) )
				{
					return Convert.ToString( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.ClassID", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.ClassID' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string MinimumVersionSchemaName = "MinimumVersion";
		[AomXmlAttribute()]
		public string MinimumVersion
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// MinimumVersion and MaximumVersion are separate strings. Nothing here compares
				// them, so a minimum above the maximum is accepted.
				if( !m_attributes.TryGetValue( MinimumVersionSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.MinimumVersion", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, MinimumVersionSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[MinimumVersionSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( MinimumVersionSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( MinimumVersionSchemaName, out ret ) )
				{
					return Convert.ToString( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.MinimumVersion", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.MinimumVersion' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string MaximumVersionSchemaName = "MaximumVersion";
		[AomXmlAttribute()]
		public string MaximumVersion
		{
			set
			{
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				// Same pattern as MinimumVersion, keyed by "AM.WebInstallation.MaximumVersion".
				if( !m_attributes.TryGetValue( MaximumVersionSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.MaximumVersion", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						usingSchemaDefaultValue = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, MaximumVersionSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_attributes[MaximumVersionSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( MaximumVersionSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_attributes.TryGetValue( MaximumVersionSchemaName, out ret ) )
				{
					return Convert.ToString( ret );
				}
				
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute = null;
				if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.WebInstallation.MaximumVersion", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}

				throw new ApplicationException( "ERROR: The attribute 'AM.WebInstallation.MaximumVersion' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

		public const string PolicyActionSchemaName = "PolicyAction";
		/// <summary>
		/// Marked for XML as an enum of type Integer rather than as a plain attribute, which is why
		/// it lives in m_enums.
		/// </summary>
		[AomXmlEnum( Type = "Integer" )]
		public ControlPanelURMPolicy PolicyAction
		{
			set
			{
				// Validation runs before any lookup or event, so an invalid enum value raises no
				// OnChanging and leaves m_enums untouched.
				if( !ControlPanelURMPolicyHelpers.IsValid( value ) )
				{
					throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues );
				}
				object oldValue = null;
				bool usingSchemaDefaultValue = false;
				if( !m_enums.TryGetValue( PolicyActionSchemaName , out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomEnum aomEnum = null;
					if( AM.AMSchema.Definition.Static.Enums.TryGetValue( "AM.WebInstallation.PolicyAction", out aomEnum ) )
					{
						usingSchemaDefaultValue = true;
						// The schema default is kept as text and parsed back, so Enum.Parse
						// accepts either a member name or its numeric form, e.g. "1". Text
						// matching neither makes Parse throw here, before any event fires.
						oldValue = (ControlPanelURMPolicy)Enum.Parse( typeof( ControlPanelURMPolicy ), aomEnum.Value.ToString() );
					}
				}

				PropertyArgs args = new PropertyArgs( this, PolicyActionSchemaName, true, value, oldValue, usingSchemaDefaultValue );
				OnChanging( this, args );
				// Since extending the code included in OnChanging may
				// prevent or otherwise modify actions, it is important
				// that we only update the internal value *after* OnChanging
				// has taken place.
				m_enums[PolicyActionSchemaName] = value;
				Manager tMgr = TransactionManager;
				try
				{
					if( tMgr != null ) tMgr.BeginTransaction();
					args.Type = Action.Modified;
					OnChanged( this, args );
					OnPropertyChanged( PolicyActionSchemaName );
					if( tMgr != null ) tMgr.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						// Only the business rules have been violated, but the data is intact
						if( tMgr != null ) tMgr.Undo();
					}
					else
					{
						// The assumption is that the data and/or the business rules have been violated
						if( tMgr != null ) tMgr.Rollback();
					}
					throw e;
				}
			}
			get
			{
				object ret = null;
				if( m_enums.TryGetValue( PolicyActionSchemaName, out ret ) )
				{
					// The stored value is parsed through ToString, so an entry held as the enum
					// itself, its name or its number all read back as a ControlPanelURMPolicy.
					return (ControlPanelURMPolicy)Enum.Parse( typeof( ControlPanelURMPolicy ), ret.ToString() );
				}
				
						ValroTro.Aom.Schema.Structures.AomEnum aomEnum = null;
						if( AM.AMSchema.Definition.Static.Enums.TryGetValue( "AM.WebInstallation.PolicyAction", out aomEnum ) )
						{
							return (ControlPanelURMPolicy)Enum.Parse( typeof( ControlPanelURMPolicy ), aomEnum.Value.ToString() );
						}

						// Reached only when the schema lacks this enum entry and nothing has been
						// stored for it.
						throw new ApplicationException( "ERROR: The enum 'AM.WebInstallation.PolicyAction' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		}

#endregion
#region ToString() Method
			public override string ToString()
			{
				// Returns the XML form from the base class, so ToString output changes whenever
				// any attribute above changes.
				return Xml;
			}
#endregion
#region Public Static Helpers
#endregion
	}
}
