using System.ComponentModel;

namespace UEM
{
	using System;
	using System.Reflection;
	using System.Xml;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	using Common.Auditing;
	using UEM = UEM;

	/// <summary>
	/// Defines the schema of, and accesses the data of, UEM.ServerInfo objects.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.ServerInfo")]
	public class ServerInfo : AomObject
	{
		/// <summary>
		/// Assembly holding an optional subclass to create instead of this class
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// Name of the optional subclass to create instead of this class
		/// </summary>
		public static String SubClassName;

		/// <summary>
		/// FriendlyNameSchemaName - Attribute lookup name
		/// </summary>
		public const String FriendlyNameSchemaName = "FriendlyName";

		/// <summary>
		/// UrlSchemaName - Attribute lookup name
		/// </summary>
		public const String UrlSchemaName = "Url";

		/// <summary>
		/// LastAccessedSchemaName - Attribute lookup name
		/// </summary>
		public const String LastAccessedSchemaName = "LastAccessed";

		/// <summary>
		/// VirtualHostSchemaName - Attribute lookup name
		/// </summary>
		public const String VirtualHostSchemaName = "VirtualHost";

		/// <summary>
		/// RetriesSchemaName - Attribute lookup name
		/// </summary>
		public const String RetriesSchemaName = "Retries";

		/// <summary>
		/// TimeOutSchemaName - Attribute lookup name
		/// </summary>
		public const String TimeOutSchemaName = "TimeOut";

		/// <summary>
		/// Constructor
		/// </summary>
		protected ServerInfo() : base () 
		{
		}

		/// <summary>
		/// Builds an instance of UEM.ServerInfo. The standard AOM engine uses this
		/// method to produce an instance of this class.
		/// </summary>
		/// <returns>An instance of UEM.ServerInfo that can be used by Aom</returns>
		public static ServerInfo ManufactureInstance()
		{
			// The subclass named by SubClassAssembly and SubClassName must expose a static
			// parameterless ManufactureInstance returning a ServerInfo; a missing type makes
			// GetType return null and the next line throws a NullReferenceException, while a wrong
			// return type leaves instance null.
			ServerInfo instance = null;
			// If we have the name of another assembly and class continue
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Get an instance to the sub type assembly/class
				Type type = SubClassAssembly.GetType(SubClassName);
				// Instantiate an instance of the right class by calling its ManufactureInstance method.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ServerInfo;
			}
			else
			{
				// If there is no sub class being used, create an instance of this class
				instance = new ServerInfo();
			}
			// Reached when the subclass factory returned null or an object that is not a
			// ServerInfo, since the as cast yields null rather than throwing.
			if ( instance == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ServerInfo" );
			}
			// Reset runs on every path, including subclass instances, so callers always receive an
			// object in its reset state.
			instance.Reset();			

			return instance;
		}

		/// <summary>
		///   Gets the data definition expressed in a UEM.ServerInfo object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "UEM.ServerInfo";
			}
		}

		/// <summary>
		///   Gets the schema definition for UEM.ServerInfo objects.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}

		/// <summary>
		///  Gets or sets the _FriendlyName object property. 
		/// </summary>
		[AomXmlAttribute]
		public String FriendlyName
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( FriendlyNameSchemaName, out value ) )
				{
					AomAttribute attribute;

					// An unset attribute falls back to the schema default without storing it, so
					// m_attributes still has no entry and the next setter call reports the old
					// value as a default.
					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.FriendlyName", out attribute ) )
					{
						return Convert.ToString( attribute.Default );
					}
					// Every attribute read here must exist in the static schema under the
					// "UEM.ServerInfo." prefix; renaming a property without updating the schema
					// makes both reads and writes fail.
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.FriendlyName' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return Convert.ToString( value );
			}
			set
			{ 
				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				// When the value was never set, the old value passed to the change events is the
				// schema default and isDefault tells listeners so; if the schema lacks the
				// attribute, curValue stays null and isDefault false.
				if ( ! m_attributes.TryGetValue( FriendlyNameSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.FriendlyName", out attribute ) )
					{
						curValue = Convert.ToString( attribute.Default );
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, FriendlyNameSchemaName, true, value, curValue, isDefault );
				// OnChanging runs before the value is stored and outside the transaction, so a
				// listener that throws here leaves the stored value untouched.
				OnChanging( this, args );
				// The new value is stored before the transaction begins, so a later failure leaves
				// it in m_attributes unless Undo or Rollback restores it.
				m_attributes[FriendlyNameSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					// The same args object goes to OnChanging and OnChanged; only OnChanged sees
					// the Update action type.
					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( FriendlyNameSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					// A business rule violation is undone while any other failure is rolled back;
					// in both cases the original exception is rethrown to the caller.
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					// throw error resets the stack trace to this line, so traces show the setter
					// rather than the listener that failed.
					throw error;
				}
			}
		}
		/// <summary>
		///  Gets or sets the _Url object property. 
		/// </summary>
		[AomXmlAttribute]
		public String Url
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( UrlSchemaName, out value ) )
				{
					AomAttribute attribute;

					// Same default fallback as FriendlyName: the default is returned but not
					// cached.
					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.Url", out attribute ) )
					{
						return Convert.ToString( attribute.Default );
					}
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.Url' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return Convert.ToString( value );
			}
			set
			{ 
				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				if ( ! m_attributes.TryGetValue( UrlSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.Url", out attribute ) )
					{
						curValue = Convert.ToString( attribute.Default );
						isDefault = true;
					}
				}

				// PropertyArgs carries the new value, the previous or default value and whether
				// the previous value was the schema default.
				PropertyArgs args = new PropertyArgs( this, UrlSchemaName, true, value, curValue, isDefault );
				OnChanging( this, args );
				m_attributes[UrlSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( UrlSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					throw error;
				}
			}
		}
		/// <summary>
		///  Gets or sets the _LastAccessed object property. 
		/// </summary>
		[AomXmlAttribute]
		public DateTime LastAccessed
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( LastAccessedSchemaName, out value ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.LastAccessed", out attribute ) )
					{
						// Unlike the other getters, this caches the parsed default in
						// m_attributes, so afterwards the setter sees a stored value and reports
						// isDefault as false.
						DateTime defaultValue = AomDateTime.ReadDateTime( attribute.Default );
						m_attributes[LastAccessedSchemaName] = defaultValue;
						return defaultValue;
					}
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.LastAccessed' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return (DateTime)value;
			}
			set
			{ 
				// DateTime objects MUST be set in UTC Time
				if ( value.Kind != DateTimeKind.Utc )
				{
					throw new System.ArgumentException( "ERROR: The DateTime object passed in MUST be in UTC Time. " );
				}

				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				if ( ! m_attributes.TryGetValue( LastAccessedSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.LastAccessed", out attribute ) )
					{
						curValue = AomDateTime.ReadDateTime( attribute.Default );
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, LastAccessedSchemaName, true, value, curValue, isDefault );
				OnChanging( this, args );
				m_attributes[LastAccessedSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( LastAccessedSchemaName );
					// The two derived views read this property, so their change notifications must
					// follow it; adding another derived view means adding a notification here.
					OnPropertyChanged( "LastAccessedAsString" );
					OnPropertyChanged( "LastAccessedAsLocalTime" );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					throw error;
				}
			}
		}

		/// <summary>
		///  Gets or sets the LastAccessed object property, in string formatted form.
		///  Strings returned are always in UTC time.
		/// </summary>
		public String LastAccessedAsString
		{ 
			get
			{
				// The string form is written from the stored UTC value, not from local time.
				return AomDateTime.WriteDateTime( LastAccessed );
			}
			set
			{
				// The parsed DateTime must come back with Kind Utc, or the LastAccessed setter
				// throws ArgumentException.
				DateTime dtValue = AomDateTime.ReadDateTime( value );

				this.LastAccessed = dtValue;
			}
		}

		/// <summary>
		///  Gets or sets the LastAccessed object property, in .NET DateTime form, converted
		///  into local time for display purposes.
		/// </summary>
		public DateTime LastAccessedAsLocalTime
		{ 
			get
			{
				// ToLocalTime only shifts the value for display; the stored value stays UTC.
				return this.LastAccessed.ToLocalTime();
			}
			set
			{
				// An Unspecified value is treated as local time by ToUniversalTime; for example
				// 10:00 Unspecified at UTC+1 is stored as 09:00 UTC.
				DateTime dtValue = value.ToUniversalTime();

				this.LastAccessed = dtValue;
			}
		}

		/// <summary>
		///  Gets or sets the _VirtualHost object property. 
		/// </summary>
		[AomXmlAttribute]
		public Boolean VirtualHost
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( VirtualHostSchemaName, out value ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.VirtualHost", out attribute ) )
					{
						// Convert.ToBoolean throws FormatException when the schema default is a
						// string other than True or False.
						return Convert.ToBoolean( attribute.Default );
					}
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.VirtualHost' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return Convert.ToBoolean( value );
			}
			set
			{ 
				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				if ( ! m_attributes.TryGetValue( VirtualHostSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.VirtualHost", out attribute ) )
					{
						curValue = Convert.ToBoolean( attribute.Default );
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, VirtualHostSchemaName, true, value, curValue, isDefault );
				OnChanging( this, args );
				m_attributes[VirtualHostSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( VirtualHostSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					throw error;
				}
			}
		}
		/// <summary>
		///  Gets or sets the _Retries object property. 
		/// </summary>
		[AomXmlAttribute]
		public UInt32 Retries
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( RetriesSchemaName, out value ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.Retries", out attribute ) )
					{
						// Convert.ToUInt32 throws OverflowException on a negative default and
						// FormatException on non-numeric text.
						return Convert.ToUInt32( attribute.Default );
					}
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.Retries' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return Convert.ToUInt32( value );
			}
			set
			{ 
				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				if ( ! m_attributes.TryGetValue( RetriesSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.Retries", out attribute ) )
					{
						curValue = Convert.ToUInt32( attribute.Default );
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, RetriesSchemaName, true, value, curValue, isDefault );
				OnChanging( this, args );
				m_attributes[RetriesSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( RetriesSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					throw error;
				}
			}
		}
		/// <summary>
		///  Gets or sets the _TimeOut object property. 
		/// </summary>
		[AomXmlAttribute]
		public UInt32 TimeOut
		{
			get
			{
				object value;

				// If the value has not been retrieved, set it up with its default value
				if ( ! m_attributes.TryGetValue( TimeOutSchemaName, out value ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.TimeOut", out attribute ) )
					{
						// TimeOut is unsigned, so zero is the smallest value it can hold; the unit
						// is set by whoever reads it.
						return Convert.ToUInt32( attribute.Default );
					}
					throw new System.ApplicationException( "ERROR: The attribute 'UEM.ServerInfo.TimeOut' is not defined in the static schema " + "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}

				return Convert.ToUInt32( value );
			}
			set
			{ 
				// Get the current property value, with taking into consideration for when the 
				// current property value has not been set for this instance.
				object curValue;
				bool isDefault = false;
				if ( ! m_attributes.TryGetValue( TimeOutSchemaName, out curValue ) )
				{
					AomAttribute attribute;

					if ( UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue( "UEM.ServerInfo.TimeOut", out attribute ) )
					{
						curValue = Convert.ToUInt32( attribute.Default );
						isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs( this, TimeOutSchemaName, true, value, curValue, isDefault );
				OnChanging( this, args );
				m_attributes[TimeOutSchemaName] = value;

				Manager manager = this.TransactionManager;
				try
				{
					if ( manager != null )
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Update;
					// Trigger the provider to put the change into effect
					OnChanged( this, args );
					OnPropertyChanged( TimeOutSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception error )
				{
					if ( error is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}
					}
					throw error;
				}
			}
		}

		/// <summary>
		/// Makes an unhandled override call to this object used by logging and error reporting
		/// to get the string representation of about this object in the appropriate format.
		/// </summary>
		public override string ToString()
		{
			// ToString returns the whole XML form of the object, so log output grows with the
			// object's content.
			return this.Xml;
		}

		/// <summary>
		/// Fully qualified schema class name.
		/// </summary>
		public static String AomStaticSchemaClassName = "UEM.ServerInfo";
	}
} // end namespace UEM
