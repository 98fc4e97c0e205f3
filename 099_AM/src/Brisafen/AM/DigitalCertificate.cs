using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	/// <summary>
	/// DigitalCertificate class.
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.DigitalCertificate" )]
	public class DigitalCertificate : RuleItem
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary>
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected DigitalCertificate() : base()
		{
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		/// Manufacture a new instance.
		/// </summary>
		/// <returns>A new, reset, instance</returns>
		public static DigitalCertificate ManufactureInstance()
		{
			// Instances come only from this factory so that every caller gets one that has been
			// through Reset, whichever class actually builds it.
			DigitalCertificate theInstance = null;

			// A subclass replaces this class only when both the assembly and a non-empty name are
			// set; otherwise the plain class is built.
			if( DigitalCertificate.SubClassAssembly != null && 
				DigitalCertificate.SubClassName != null && DigitalCertificate.SubClassName.Length > 0 )
			{
				// GetType returns null for a name the assembly does not hold, and the InvokeMember
				// call on the next line would then throw before the null check below.
				Type subClassType = DigitalCertificate.SubClassAssembly.GetType( DigitalCertificate.SubClassName );
				// The subclass must expose a public static parameterless ManufactureInstance; if
				// it returns something that is not a DigitalCertificate, the "as" cast yields null
				// and the check below throws.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as DigitalCertificate;
			}
			else
			{
				theInstance = new DigitalCertificate(); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
			}

			// This catches a subclass factory whose result is null or is not a DigitalCertificate.
			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class DigitalCertificate" );
			}

			// Reset runs on every path, including after a subclass factory, so a subclass instance
			// is reset twice if its own factory also resets it.
			theInstance.Reset();
			return theInstance;
		}
		#endregion Manufacturing

		#region AomSchema Interface
		/// <summary>
		/// The schema class name associated with this instance.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.DigitalCertificate"; }
		}
		/// <summary>
		/// The schema associated with this instance.
		/// </summary>
		/// <value>The schema for this class.</value>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchema Interface

		#region Attributes
		#region EnforceExpiryDate 
		
		/// <summary>
		/// The name of the schema for the EnforceExpiryDate attribute.
		/// </summary>
		public const string EnforceExpiryDateSchemaName = "EnforceExpiryDate";
		
	  /// <summary>
	  /// Gets or sets the value of the EnforceExpiryDate attribute.
	  /// </summary>
		[AomXmlAttribute]
		public bool EnforceExpiryDate
		{
			get
			{
				// A value stored in the dictionary takes precedence; the schema default is used
				// only while no value has been set.
				if( m_attributes.TryGetValue( EnforceExpiryDateSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToBoolean( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					// The schema key is the fully qualified class name plus the attribute name;
					// renaming either side breaks the lookup and makes the getter throw.
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.EnforceExpiryDate", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToBoolean( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
							+ "This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}

			set
			{
				//	Determine what the previous value is,
				//	this will be either the value in the Dictionary,
				//	or the default from schema.
				object previousValue;
				bool isPreviousDefaultValue = false;
				// When nothing is stored and the schema has no entry, previousValue stays null and
				// isPreviousDefaultValue stays false, so the event reports a null previous value.
				if( m_attributes.TryGetValue( EnforceExpiryDateSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.EnforceExpiryDate", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToBoolean( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  EnforceExpiryDateSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				// Listeners see the change before it is stored; an exception thrown here aborts
				// the set with the old value kept and no transaction opened.
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ EnforceExpiryDateSchemaName ] = value;

				//
				//	Update the Transaction system, and notify changed.
				//
				Manager transactionManager = TransactionManager;
				// The new value is already in the dictionary when the transaction begins, so the
				// transaction covers only the Changed notifications and whatever handlers do in
				// response.
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, theArgs );
					OnPropertyChanged( EnforceExpiryDateSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					// A business rule violation is undone through the transaction manager, and any
					// other failure is rolled back; either way the exception is thrown again to
					// the caller.
					if( exc is AomBusinessRuleViolationException )
					{
						if( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					// "throw exc" resets the stack trace to this line, so the trace shows the
					// setter rather than the handler that failed.
					throw exc;
				}
			}
		}

		#endregion EnforceExpiryDate
		
		#region ErrorIgnoreFlags 
		
		/// <summary>
		/// The name of the schema for the ErrorIgnoreFlags attribute.
		/// </summary>
		public const string ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";
		
	  /// <summary>
	  /// Gets or sets the value of the ErrorIgnoreFlags attribute.
	  /// </summary>
		[AomXmlAttribute]
		public int ErrorIgnoreFlags
		{
			get
			{
				if( m_attributes.TryGetValue( ErrorIgnoreFlagsSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToInt32( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.ErrorIgnoreFlags", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToInt32( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
							+ "This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}

			set
			{
				// Only negative numbers are refused; zero and every positive int are accepted, and
				// the check runs before any event is raised.
				if( value < 0 )
				{
					AomMinValueOutOfRangeException theMinValueOutOfRangeException = new AomMinValueOutOfRangeException( this, ErrorIgnoreFlagsSchemaName, value );
					throw( theMinValueOutOfRangeException );
				}
				//	Determine what the previous value is,
				//	this will be either the value in the Dictionary,
				//	or the default from schema.
				object previousValue;
				bool isPreviousDefaultValue = false;
				// The same previous-value lookup as the other setters, made only after the range
				// check has passed.
				if( m_attributes.TryGetValue( ErrorIgnoreFlagsSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.ErrorIgnoreFlags", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToInt32( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  ErrorIgnoreFlagsSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				// A negative value never reaches this point, so listeners only ever see values of
				// zero or more.
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ ErrorIgnoreFlagsSchemaName ] = value;

				//
				//	Update the Transaction system, and notify changed.
				//
				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, theArgs );
					OnPropertyChanged( ErrorIgnoreFlagsSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					if( exc is AomBusinessRuleViolationException )
					{
						if( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw exc;
				}
			}
		}

		#endregion ErrorIgnoreFlags
		
		#region RawCertificateData 
		
		/// <summary>
		/// The name of the schema for the RawCertificateData attribute.
		/// </summary>
		public const string RawCertificateDataSchemaName = "RawCertificateData";
		
	  /// <summary>
	  /// Gets or sets the value of the RawCertificateData attribute.
	  /// </summary>
		[AomXmlAttribute]
		public string RawCertificateData
		{
			get
			{
				// Convert.ToString returns an empty string for a stored null, so the getter never
				// hands back null for a value that was set to null.
				if( m_attributes.TryGetValue( RawCertificateDataSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToString( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.RawCertificateData", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToString( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
							+ "This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}

			set
			{
				//	Determine what the previous value is,
				//	this will be either the value in the Dictionary,
				//	or the default from schema.
				object previousValue;
				bool isPreviousDefaultValue = false;
				// This property is the key of DigitalCertificateCollection, so the previous value
				// reported here is the element's old key.
				if( m_attributes.TryGetValue( RawCertificateDataSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.RawCertificateData", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToString( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  RawCertificateDataSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				// When a collection changes the key through SetKeyProperty, it goes through this
				// setter, so the Changing and Changed events fire for key changes too.
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ RawCertificateDataSchemaName ] = value;

				//
				//	Update the Transaction system, and notify changed.
				//
				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, theArgs );
					OnPropertyChanged( RawCertificateDataSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					if( exc is AomBusinessRuleViolationException )
					{
						if( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw exc;
				}
			}
		}

		#endregion RawCertificateData
		
		#region ExpiryDate 
		
		/// <summary>
		/// The name of the schema for the ExpiryDate attribute.
		/// </summary>
		public const string ExpiryDateSchemaName = "ExpiryDate";
		
	  /// <summary>
	  /// Gets or sets the value of the ExpiryDate attribute.
	  /// </summary>
		[AomXmlAttribute]
		public string ExpiryDate
		{
			get
			{
				if( m_attributes.TryGetValue( ExpiryDateSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToString( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.ExpiryDate", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToString( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
							+ "This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}

			set
			{
				//	Determine what the previous value is,
				//	this will be either the value in the Dictionary,
				//	or the default from schema.
				object previousValue;
				bool isPreviousDefaultValue = false;
				if( m_attributes.TryGetValue( ExpiryDateSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.ExpiryDate", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToString( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  ExpiryDateSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ ExpiryDateSchemaName ] = value;

				//
				//	Update the Transaction system, and notify changed.
				//
				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, theArgs );
					OnPropertyChanged( ExpiryDateSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					if( exc is AomBusinessRuleViolationException )
					{
						if( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw exc;
				}
			}
		}

		#endregion ExpiryDate
		
		#region IssuedTo 
		
		/// <summary>
		/// The name of the schema for the IssuedTo attribute.
		/// </summary>
		public const string IssuedToSchemaName = "IssuedTo";
		
	  /// <summary>
	  /// Gets or sets the value of the IssuedTo attribute.
	  /// </summary>
		[AomXmlAttribute]
		public string IssuedTo
		{
			get
			{
				if( m_attributes.TryGetValue( IssuedToSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToString( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.IssuedTo", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToString( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
							+ "This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}

			set
			{
				//	Determine what the previous value is,
				//	this will be either the value in the Dictionary,
				//	or the default from schema.
				object previousValue;
				bool isPreviousDefaultValue = false;
				if( m_attributes.TryGetValue( IssuedToSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.DigitalCertificate.IssuedTo", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToString( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  IssuedToSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ IssuedToSchemaName ] = value;

				//
				//	Update the Transaction system, and notify changed.
				//
				Manager transactionManager = TransactionManager;
				try
				{
					if( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged( this, theArgs );
					OnPropertyChanged( IssuedToSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					if( exc is AomBusinessRuleViolationException )
					{
						if( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}
					throw exc;
				}
			}
		}

		#endregion IssuedTo
		#endregion Attributes

		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current DigitalCertificate.
		/// </summary>
		/// <returns>The XML string</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion Object Methods

		#region Static Members
		#region Reflection 
		/// <summary>
		/// The assembly holding a subclass to manufacture instead of DigitalCertificate.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of DigitalCertificate.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DigitalCertificate";
		#endregion Reflection
		#endregion Static Members
	}

	#region AM.DigitalCertificateCollection
	/// <summary>
	/// This lookup map indexes AM.DigitalCertificate instances by the RawCertificateData property.
	/// </summary>
	/// <remarks>
	/// Use the Indexer with the Key being a RawCertificateData key to get a reference to AM.DigitalCertificate instances.
	/// </remarks>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.DigitalCertificateCollection" )]
	public class DigitalCertificateCollection : AomMap<string, DigitalCertificate>
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary> 
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected DigitalCertificateCollection() : base()
		{
			// The key name must match the property that GetKeyProperty and SetKeyProperty read and
			// write.
			SetKey( "RawCertificateData" );
		}

		/// <summary>
		/// Sets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <param name="value">The object that contains the value.</param>
		protected override void SetKeyProperty( AomObjectBase o, Object value )
		{
			( ( DigitalCertificate )o ).RawCertificateData = ( string )value;
		}
		
		/// <summary>
		/// Gets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <returns>The value of the member</returns>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// Keys are compared with the comparer passed to the constructor; the factory uses an
			// invariant-culture, case-insensitive comparer.
			return ( ( DigitalCertificate )o ).RawCertificateData;
		}

		/// <summary>
		/// Returns an object reference to one element of the collection.
		/// </summary>
		/// <returns>Returns an initialized instance of the Map's element type.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements come from the element factory, so they honour any subclass that is
			// registered for DigitalCertificate.
			return DigitalCertificate.ManufactureInstance();
		}

		/// <summary> 
		/// Public Constructor.
		/// </summary>
		public DigitalCertificateCollection( IEqualityComparer<string> theComparer ) : base( theComparer )
		{
			SetKey( "RawCertificateData" );
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		///	Manufacture a new instance of AM.DigitalCertificateCollection.
		/// </summary>
		/// <returns>Returns a reference to a new, reset, instance of AM.DigitalCertificateCollection.</returns>
		public static DigitalCertificateCollection ManufactureInstance()
		{
			DigitalCertificateCollection theInstance = null;

			if( DigitalCertificateCollection.SubClassAssembly != null && DigitalCertificateCollection.SubClassName != null && DigitalCertificateCollection.SubClassName.Length > 0 )
				{
				Type subClassType = DigitalCertificateCollection.SubClassAssembly.GetType( DigitalCertificateCollection.SubClassName );
				// The subclass's ManufactureInstance is called with one argument, false, unlike
				// the element factory, which is called with no arguments.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
							false } ) as DigitalCertificateCollection;
			}
			else
			{
				// With the default factory, two certificates whose data differ only in letter case
				// count as the same key.
				theInstance = new DigitalCertificateCollection( StringComparer.InvariantCultureIgnoreCase ); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
				}

			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class DigitalCertificateCollection" );
			}

			theInstance.Reset();

			//	The lookup maps contain an internally managed array of references used by for-each loops to
			//	iterate over the collection in identical order each pass.  When the traits of the
			//	list change, the array is cleared and rebuilt on next use.

			AomArray<DigitalCertificate> theArray = AomArray<DigitalCertificate>.ManufactureInstance( true );

			// The array view is attached after Reset.
			theInstance.ArrayView = theArray;

			return theInstance;
		}
		#endregion Manufacturing

		#region AomSchema Interface
		/// <summary>
		/// The schema class name associated with this instance.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.DigitalCertificateCollection"; }
		}
		/// <summary>
		/// The schema associated with this instance.
		/// </summary>
		/// <value>The schema for this class.</value>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchema Interface

		#region Naming Service
		/// <summary>
		/// The valid naming service pattern.
		/// 
		/// Example:
		/// 
		/// New Item(*)
		/// 
		/// This describes a seqence of strings that start with 'New Item'
		/// and end with a count enclosed in brackets.  The * is the 'variant'
		/// part of the pattern, i.e. New Item(1), New Item(2), ....
		/// 
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
		/// Keeps track of the most successful increment of the '*' character.  Next() will increase on every successful call
		/// ensuring a very low search time.
		/// </summary>
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// Call this function from all naming service aware methods to initialize search.  
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// Returns the next key matching the naming service pattern that is not yet in use, advancing the counter.
		/// </summary>
		/// <returns>An unused key.</returns>
		protected override string NextKey()
		{
			String result = NamingServicePattern;
			result = result.Replace( "*", NamingServiceCounter.ToString() );
			
			// The loop stops only when it finds a free name, so it always returns a key that is
			// not yet in the map.
			while( m_collection.ContainsKey( result ) == true )
			{
				// Each collision moves to the next candidate name through
				// AomMapNamingServiceString.Next, and the counter is kept in step with it.
				result = AomMapNamingServiceString.Next( result, NamingServicePattern );
				NamingServiceCounter++;
			}
			
			// For example, with "New Item (1)" and "New Item (2)" taken and the counter at 1, the
			// method returns "New Item (3)" and leaves the counter at 4.
			NamingServiceCounter++;
			return result;
		}
		#endregion Naming Service
		
		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current DigitalCertificateCollection.
		/// </summary>
		/// <returns>The XML string</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion Object Methods

		#region Static Members
		#region Reflection 
		/// <summary>
		/// The assembly holding a subclass to manufacture instead of DigitalCertificateCollection.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of DigitalCertificateCollection.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DigitalCertificateCollection";
		#endregion Reflection
		#endregion Static Members
	}
	#endregion AM.DigitalCertificateCollection
}
