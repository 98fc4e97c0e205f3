/*
 * Manifest is a schema-backed object that keeps its values in the base class's keyed maps rather
 * than in its own fields: nine strings in m_attributes, one enum in m_enums and a child
 * UnitDictionary in m_objects, each keyed by its unqualified schema name. Reads fall back to
 * defaults registered in the static schema definition under the fully qualified name, and throw
 * when neither source has the key. Every setter follows the same order: work out the previous
 * value, raise OnChanging, store the new value, then raise OnChanged and OnPropertyChanged inside
 * a transaction when a TransactionManager exists. If a handler fails, the setter undoes or rolls
 * back that transaction and rethrows. Instances come from ManufactureInstance, which can build a
 * configured subclass instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using Action = ValroTro.Aom.Events.Action;

namespace Common.Deployment
{
	/// <summary>
	/// Implementation for the Manifest class.
    /// <para>This object is part of the schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/> and represents the Common.Deployment.Manifest class in that schema.</para>
	/// </summary>
    [Serializable, AomXmlClassAttribute(FullyQualifiedName="Common.Deployment.Manifest")]
	public class Manifest : AomObject
	{
		
		#region Static parts
		
        /// <summary>
        /// Together with SubClassName this chooses the type that ManufactureInstance builds. Both
        /// fields are static and writable, so setting them changes what every later
        /// ManufactureInstance call in the process returns.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>
        /// Looked up inside SubClassAssembly with Assembly.GetType, so it has to be the
        /// namespace-qualified type name. Null or an empty string means a plain Manifest is built.
        /// </summary>
        public static string SubClassName = null;

		/// <summary>
		/// Factory used in place of the protected constructor. Both paths pass through the null
		/// check and then Reset, so a caller only ever receives an object on which Reset has
		/// already been called.
		/// </summary>
		public static Manifest ManufactureInstance()
		{
			Manifest obj = null;
            
            // Substitution needs all three conditions. The Length check rejects only the empty
            // string, so a name made of spaces still reaches GetType.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // The subclass has to expose its own static ManufactureInstance. It is invoked by
                // name through reflection with no target object and no arguments, so it has to
                // take no parameters.
                Type type = SubClassAssembly.GetType(SubClassName);
                // The as cast yields null when the invoked method returns something that is not a
                // Manifest. The check below then turns that into an AomApplicationException rather
                // than an invalid cast.
                obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Manifest;
            }
            else
            {
                // Default path. The constructor is protected, so outside the class hierarchy this
                // factory is the way to obtain a plain Manifest.
                obj = new Manifest();
            }
			if( obj == null )
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Manifest" );
			// Reset runs after the null check on whichever object was produced, including one
			// returned by a subclass factory.
			obj.Reset();
			return obj;
		}
		
		/// <summary>Holds the fully-qualified name of this class in the schema.</summary>
		public static string AomStaticSchemaClassName = "Common.Deployment.Manifest";
		    
        /// <summary>Holds the unqualified name for the ProductName attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ProductNameSchemaName = "ProductName";

        /// <summary>Holds the unqualified name for the ProductVersion attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ProductVersionSchemaName = "ProductVersion";

        /// <summary>Holds the unqualified name for the UpgradeCode attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string UpgradeCodeSchemaName = "UpgradeCode";

        /// <summary>Holds the unqualified name for the ProductCode attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ProductCodeSchemaName = "ProductCode";

        /// <summary>Holds the unqualified name for the ConfigName attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ConfigNameSchemaName = "ConfigName";

        /// <summary>Holds the unqualified name for the CreatorVersion attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string CreatorVersionSchemaName = "CreatorVersion";

        /// <summary>Holds the unqualified name for the CreatorName attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string CreatorNameSchemaName = "CreatorName";

        /// <summary>Holds the unqualified name for the Manufacturer attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ManufacturerSchemaName = "Manufacturer";

        /// <summary>Holds the unqualified name for the ProductKey attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ProductKeySchemaName = "ProductKey";

        /// <summary>Holds the unqualified name for the ProductConfigChange attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string ProductConfigChangeSchemaName = "ProductConfigChange";

        /// <summary>Holds the unqualified name for the Units attribute in <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</summary>
		public const string UnitsSchemaName = "Units";
		
        #endregion
    
        #region Constructors

        /// <summary>
        /// This constructor is protected because this class can be sub-classed but should not be instantiated directly. 
        /// Use <see cref="Common.Deployment.Manifest.ManufactureInstance"/> instead. 
        /// </summary>
        protected Manifest()
		{
		}
        #endregion
        
		#region Reflected information

		/// <summary>Used by the framework in cases where the schema definition also contains a class which is named via an instance of this class.</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Returns the same literal as the static AomStaticSchemaClassName. A subclass that
				// overrides this property would make the two differ.
				return "Common.Deployment.Manifest";
			}
		}
		
		/// <summary>
		/// Gets the definition of the schema to which this class belongs.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Every instance reports the one shared schema definition. The accessors below
				// read defaults from its Static section directly rather than through this
				// property.
				return Schema.CommonDeploymentSchema.Definition;
			}
		}
		#endregion
		
		#region Public attribute accessors
        
        /// <summary><para> Holds the value of the ProductName attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string ProductName
		{
			get
			{
				object obj;
				// A stored value wins even when it is null. Convert.ToString on a null object
				// gives an empty string, so after ProductName is assigned null it reads back as
				// empty rather than as the schema default.
				if( m_attributes.TryGetValue( ProductNameSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				// This fallback is used until the setter has stored a value. The default is looked
				// up by the fully qualified name, whereas the instance map is keyed by the
				// unqualified ProductNameSchemaName.
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductName", out attr ) )
					return Convert.ToString( attr.Default );
				// Reached only when the key is missing from both the instance map and the static
				// schema, so the getter never silently returns null for an unknown attribute.
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.ProductName' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				// oldValue keeps the raw stored object when one exists. Only a schema default is
				// passed through Convert.ToString, and isDefault then tells handlers that the
				// previous value came from the schema rather than from this instance.
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ProductNameSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductName", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				// One args object serves both notifications. Its Type is switched to Changed after
				// the store, so OnChanging and OnChanged handlers see the same old and new values.
				PropertyArgs args = new PropertyArgs( this, ProductNameSchemaName, true, value, oldValue, isDefault );
				// OnChanging runs before the value is stored and outside the try block. If a
				// handler throws here, the map keeps its previous content and no transaction is
				// begun.
				OnChanging( this, args );
                // The indexer adds or overwrites the entry with no equality check, so assigning
                // the current value again still raises every notification.
                m_attributes[ProductNameSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				// The store above has already happened by this point; only the change
				// notifications run inside the transaction.
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					// Every schema name in this class equals its C# property name, so the name
					// raised here is also the property name.
					OnPropertyChanged( ProductNameSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					// A business rule violation raised by a handler leads to Undo, and any other
					// exception leads to Rollback. In both cases the same exception object is
					// thrown on to the setter's caller.
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						// With no TransactionManager both branches do nothing, so the new value
						// stays in the map while the exception propagates.
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the ProductVersion attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string ProductVersion
		{
			get
			{
				object obj;
				// Same lookup order as ProductName: the instance map by unqualified name, then the
				// schema default by qualified name, then an exception.
				if( m_attributes.TryGetValue( ProductVersionSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductVersion", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.ProductVersion' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ProductVersionSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductVersion", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				// A value equal to the schema default is still stored. From then on the getter no
				// longer consults the schema for ProductVersion.
				PropertyArgs args = new PropertyArgs( this, ProductVersionSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                m_attributes[ProductVersionSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ProductVersionSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the UpgradeCode attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string UpgradeCode
		{
			get
			{
				object obj;
				// Values are held as whatever object was assigned and converted to a string on
				// each read, not at assignment time.
				if( m_attributes.TryGetValue( UpgradeCodeSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.UpgradeCode", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.UpgradeCode' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				// TryGetValue sets oldValue to null when the key is missing. It stays null if the
				// schema also lacks the attribute, and unlike the getter the setter then carries
				// on instead of throwing.
				if( !m_attributes.TryGetValue( UpgradeCodeSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.UpgradeCode", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, UpgradeCodeSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                m_attributes[UpgradeCodeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( UpgradeCodeSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the ProductCode attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string ProductCode
		{
			get
			{
				object obj;
				// Reading never writes to the map, so an instance whose ProductCode was only read
				// still has no entry under this key.
				if( m_attributes.TryGetValue( ProductCodeSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductCode", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.ProductCode' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ProductCodeSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductCode", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, ProductCodeSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                m_attributes[ProductCodeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					// BeginTransaction is called only when a manager exists, and Commit is reached
					// only if OnChanged and OnPropertyChanged both return normally.
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ProductCodeSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the ConfigName attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string ConfigName
		{
			get
			{
				object obj;
				// A missing entry here means ConfigName has never been assigned on this instance;
				// the schema default then stands in for it.
				if( m_attributes.TryGetValue( ConfigNameSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ConfigName", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.ConfigName' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ConfigNameSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ConfigName", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, ConfigNameSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // From here on the getter returns the assigned ConfigName even if a later handler
                // throws and no transaction manager is present to revert it.
                m_attributes[ConfigNameSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ConfigNameSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the CreatorVersion attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string CreatorVersion
		{
			get
			{
				object obj;
				// Each attribute has its own key, so CreatorVersion and CreatorName never
				// overwrite each other even though both are plain strings in the same map.
				if( m_attributes.TryGetValue( CreatorVersionSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.CreatorVersion", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.CreatorVersion' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( CreatorVersionSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.CreatorVersion", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, CreatorVersionSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // The raw value is stored as given; any validation of the CreatorVersion text is
                // left to OnChanging or OnChanged handlers.
                m_attributes[CreatorVersionSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( CreatorVersionSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the CreatorName attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string CreatorName
		{
			get
			{
				object obj;
				// Same lookup order as the other string attributes; a stored empty string is
				// returned as is and does not fall back to the default.
				if( m_attributes.TryGetValue( CreatorNameSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.CreatorName", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.CreatorName' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( CreatorNameSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.CreatorName", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, CreatorNameSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // CreatorName is written into the same m_attributes map as every other string
                // attribute, so anything that enumerates that map sees it next to them.
                m_attributes[CreatorNameSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( CreatorNameSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the Manufacturer attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string Manufacturer
		{
			get
			{
				object obj;
				// Manufacturer is read like the other strings; a key present with a null value
				// yields an empty string.
				if( m_attributes.TryGetValue( ManufacturerSchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.Manufacturer", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.Manufacturer' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ManufacturerSchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.Manufacturer", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, ManufacturerSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // A handler that rejects the Manufacturer value has to do so in OnChanging to keep
                // the map unchanged when no transaction manager is set.
                m_attributes[ManufacturerSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ManufacturerSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the value of the ProductKey attribute in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlAttributeAttribute]
		public string ProductKey
		{
			get
			{
				object obj;
				// ProductKey uses the same two-level lookup; a schema default that is null also
				// reads as an empty string because of Convert.ToString.
				if( m_attributes.TryGetValue( ProductKeySchemaName, out obj ) )
					return Convert.ToString( obj );
				AomAttribute attr;
				if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductKey", out attr ) )
					return Convert.ToString( attr.Default );
				throw new ApplicationException( "ERROR: The attribute 'Common.Deployment.Manifest.ProductKey' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{ 
				object oldValue = null;
				bool isDefault = false;
				if( !m_attributes.TryGetValue( ProductKeySchemaName, out oldValue ) )
				{
					AomAttribute attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue( "Common.Deployment.Manifest.ProductKey", out attr ) )
					{
						oldValue = Convert.ToString( attr.Default );
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs( this, ProductKeySchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // The key is stored in clear form in the in-memory map like every other string
                // attribute in this class.
                m_attributes[ProductKeySchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ProductKeySchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}

		/// <summary><para> Holds the Common.Deployment.ConfigurationChangeType value of the ProductConfigChange enumeration in schema <see cref="Common.Deployment.Schema.CommonDeploymentSchema"/>.</para></summary>
		/// <value>This attribute is mandatory.</value>
        [AomXmlEnumAttribute(Type="Integer")]
		public ConfigurationChangeType ProductConfigChange
		{
			get
			{
				object obj;
				// Stored values are turned back into the enum through their ToString form.
				// Enum.Parse accepts member names and numeric strings, so an enum member or a
				// number stored in m_enums both parse.
				if( m_enums.TryGetValue( ProductConfigChangeSchemaName, out obj ) )
					return (ConfigurationChangeType)Enum.Parse( typeof( ConfigurationChangeType ), obj.ToString() );
				AomEnum value;
				if( Schema.CommonDeploymentSchema.Definition.Static.Enums.TryGetValue( "Common.Deployment.Manifest.ProductConfigChange", out value ) )
					return (ConfigurationChangeType)Enum.Parse( typeof( ConfigurationChangeType ), value.Value.ToString() );
				throw new ApplicationException( "ERROR: The enum 'Common.Deployment.Manifest.ProductConfigChange' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
                // Validation comes first, so an invalid value throws ArgumentOutOfRangeException
                // before any notification or store. The message lists the values the helper
                // allows.
                if (!ConfigurationChangeTypeHelpers.IsValid(value))
				    throw new ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + ConfigurationChangeTypeHelpers.AllowedValues );
				object oldValue = null;
				bool isDefault = false;
				if( !m_enums.TryGetValue( ProductConfigChangeSchemaName, out oldValue ) )
				{
					AomEnum attr;
					if( Schema.CommonDeploymentSchema.Definition.Static.Enums.TryGetValue( "Common.Deployment.Manifest.ProductConfigChange", out attr ) )
					{
						isDefault = true;
						// Unlike the string accessors, a schema default used as oldValue is parsed
						// into ConfigurationChangeType, matching the type that this setter itself
						// stores.
						oldValue = (ConfigurationChangeType)Enum.Parse( typeof( ConfigurationChangeType ), attr.Value.ToString() );
					}
				}
				PropertyArgs args = new PropertyArgs( this, ProductConfigChangeSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
                // The enum goes into m_enums rather than m_attributes, which is the map the getter
                // reads.
                m_enums[ProductConfigChangeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( ProductConfigChangeSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}
		#endregion
		
		#region Public object accessors

		/// <summary> Gets or sets the Units object reference in this instance of the Common.Deployment.Manifest class.</summary>
        /// <value><para>This attribute is mandatory.</para></value>
        [AomXmlObjectAttribute]
        [Browsable( false )]
		public UnitDictionary Units
		{ 
			get
			{
				object obj;
				// A missing entry triggers lazy creation. The getter builds a new UnitDictionary,
				// stores it and subscribes to it without raising OnChanging or OnChanged, so a
				// plain read alters the object's contents.
				if( m_objects.TryGetValue( UnitsSchemaName, out obj ) )
					return (UnitDictionary)obj;
				UnitDictionary childObj = UnitDictionary.ManufactureInstance();
				// If the factory returns null, nothing is cached and null is returned, so the next
				// read tries to create the dictionary again.
				if( childObj != null )
				{
					m_objects[UnitsSchemaName] = childObj;
					SubscribeToChildObject( UnitsSchemaName, childObj );
				}
				return childObj;
			}
			set
			{
				// A dictionary that already has an owner is rejected before anything changes. Null
				// is allowed and clears the reference.
				if( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();
				object oldValue;
				bool isDefault = false;
				m_objects.TryGetValue( UnitsSchemaName, out oldValue );
				// isDefault comes from the base class's IsObjectNull for this key rather than from
				// a schema lookup as in the scalar setters.
				isDefault = IsObjectNull( UnitsSchemaName );
				PropertyArgs args = new PropertyArgs( this, UnitsSchemaName, true, value, oldValue, isDefault );
				OnChanging( this, args );
				// The old child is unsubscribed before the replacement is stored. Assigning the
				// same dictionary again therefore unsubscribes it and then subscribes it again.
				if( oldValue != null )
					UnsubscribeFromChildObject( UnitsSchemaName );
				m_objects[UnitsSchemaName] = value;
                // Assigning null removes the key right after writing it, so the next read of Units
                // takes the lazy path and returns a fresh dictionary rather than null.
                if (value == null)
                    m_objects.Remove( UnitsSchemaName );
				if( value != null )
					SubscribeToChildObject( UnitsSchemaName, value );
				// As in the attribute setters, the store and the subscription changes happen
				// before the transaction begins, and the catch block in this method does not touch
				// them.
				ValroTro.Aom.Transactions.Manager trxManager = TransactionManager;
				try
				{
					if( trxManager != null )
						trxManager.BeginTransaction( );
					args.Type = Action.Changed;
					OnChanged( this, args );
					OnPropertyChanged( UnitsSchemaName );
					if( trxManager != null )
						trxManager.Commit( );
				}
				catch( Exception error )
				{
					if( error is AomBusinessRuleViolationException )
					{
						if( trxManager != null )
							trxManager.Undo( );
					}
					else
					{
						if( trxManager != null )
							trxManager.Rollback( );
					}
					throw error;
				}
			}
		}
		#endregion
		
		#region ToString() override
		/// <summary>
		/// Overridden to provide the string value of an instance of this class.
		/// </summary>
		public override string ToString()
		{
			// Returns the base class's Xml property, so string formatting of a Manifest yields
			// that text rather than the type name.
			return Xml;
		}
		#endregion
	} // Manifest
} // Common.Deployment
