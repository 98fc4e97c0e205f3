using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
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
	/// ElevatedHost class.
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.ElevatedHost" )]
	public class ElevatedHost : RuleItem
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary>
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected ElevatedHost() : base()
		{
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		/// Manufacture a new instance.
		/// </summary>
		/// <returns>A new, reset, instance</returns>
		public static ElevatedHost ManufactureInstance()
		{
			ElevatedHost theInstance = null;

			if( ElevatedHost.SubClassAssembly != null && 
				ElevatedHost.SubClassName != null && ElevatedHost.SubClassName.Length > 0 )
			{
				Type subClassType = ElevatedHost.SubClassAssembly.GetType( ElevatedHost.SubClassName );
				// A missing subclass type makes GetType return null, and the InvokeMember call on
				// that null throws before the null check below.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as ElevatedHost;
			}
			else
			{
				theInstance = new ElevatedHost(); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
			}

			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ElevatedHost" );
			}

			// Reset runs on every path, including after a subclass factory.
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
			get { return "AM.ElevatedHost"; }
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
		#region URL 
		
		/// <summary>
		/// The name of the schema for the URL attribute.
		/// </summary>
		public const string URLSchemaName = "URL";
		
	  /// <summary>
	  /// Gets or sets the value of the URL attribute.
	  /// </summary>
		[AomXmlAttribute]
		public string URL
		{
			get
			{
				// A stored value takes precedence; otherwise the default comes from the schema
				// entry "AM.ElevatedHost.URL".
				if( m_attributes.TryGetValue( URLSchemaName, out object theValue ) == true )
				{
					//	Get the value from the Dictionary.
					return System.Convert.ToString( theValue );
				}
				else
				{
					AomAttribute theAttributeSchema;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ElevatedHost.URL", out theAttributeSchema ) == true )
					{
						//	Default value from schema.
						return System.Convert.ToString( theAttributeSchema.Default );
					}
					else
					{
						//	Default value not in schema.
						throw new ApplicationException( "ERROR: The attribute 'AM.ElevatedHost.URL' is not defined in the static schema Brisafen.AMSchema.Definition.Static. "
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
				// When there is no stored value and no schema entry, the previous value is
				// reported as null and not as a default.
				if( m_attributes.TryGetValue( URLSchemaName, out previousValue ) == false )
				{
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ElevatedHost.URL", out AomAttribute theAttributeSchema ) == true )
					{
						//	Default value from schema.
						previousValue = System.Convert.ToString( theAttributeSchema.Default );
						isPreviousDefaultValue = true;
					}
				}

				//	For the parameter of the OnChanging method, use the AomEventArgs
				PropertyArgs theArgs = new PropertyArgs( this,
				  URLSchemaName, true, value,
				  previousValue, isPreviousDefaultValue );
				// An exception from a Changing handler stops the set before the value is stored.
				OnChanging( this, theArgs );

				//
				//	Begin the actual change
				//
				m_attributes[ URLSchemaName ] = value;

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
					OnPropertyChanged( URLSchemaName );

					//	Commit the transaction
					if( transactionManager != null )
					{
						transactionManager.Commit();
					}
				}
				catch( Exception exc )
				{
					// A business rule violation is undone, and any other exception is rolled back;
					// in both cases the exception is thrown again.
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

		#endregion URL
		#endregion Attributes

		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current ElevatedHost.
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
		/// The assembly holding a subclass to manufacture instead of ElevatedHost.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of ElevatedHost.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ElevatedHost";
		#endregion Reflection
		#endregion Static Members
	}

	#region AM.ElevatedHostDictionary
	/// <summary>
	/// This lookup map indexes AM.ElevatedHost instances by the Path property.
	/// </summary>
	/// <remarks>
	/// Use the Indexer with the Key being a Path key to get a reference to AM.ElevatedHost instances.
	/// </remarks>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.ElevatedHostDictionary" )]
	public class ElevatedHostDictionary : AomMap<string, ElevatedHost>
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary> 
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected ElevatedHostDictionary() : base()
		{
			// ElevatedHostDictionary is keyed by Path and not by URL.
			SetKey( "Path" );
		}

		/// <summary>
		/// Sets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <param name="value">The object that contains the value.</param>
		protected override void SetKeyProperty( AomObjectBase o, Object value )
		{
			( ( ElevatedHost )o ).Path = ( string )value;
		}
		
		/// <summary>
		/// Gets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <returns>The value of the member</returns>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// The case-insensitive comparer from the default factory treats paths that differ only
			// in letter case as the same key.
			return ( ( ElevatedHost )o ).Path;
		}

		/// <summary>
		/// Returns an object reference to one element of the collection.
		/// </summary>
		/// <returns>Returns an initialized instance of the Map's element type.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return ElevatedHost.ManufactureInstance();
		}

		/// <summary> 
		/// Public Constructor.
		/// </summary>
		public ElevatedHostDictionary( IEqualityComparer<string> theComparer ) : base( theComparer )
		{
			SetKey( "Path" );
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		///	Manufacture a new instance of AM.ElevatedHostDictionary.
		/// </summary>
		/// <returns>Returns a reference to a new, reset, instance of AM.ElevatedHostDictionary.</returns>
		public static ElevatedHostDictionary ManufactureInstance()
		{
			ElevatedHostDictionary theInstance = null;

			if( ElevatedHostDictionary.SubClassAssembly != null && ElevatedHostDictionary.SubClassName != null && ElevatedHostDictionary.SubClassName.Length > 0 )
				{
				Type subClassType = ElevatedHostDictionary.SubClassAssembly.GetType( ElevatedHostDictionary.SubClassName );
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
							false } ) as ElevatedHostDictionary;
			}
			else
			{
				// The default factory builds the map with an invariant-culture, case-insensitive
				// comparer, the same as the other two maps.
				theInstance = new ElevatedHostDictionary( StringComparer.InvariantCultureIgnoreCase ); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
				}

			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ElevatedHostDictionary" );
			}

			theInstance.Reset();

			//	The lookup maps contain an internally managed array of references used by for-each loops to
			//	iterate over the collection in identical order each pass.  When the traits of the
			//	list change, the array is cleared and rebuilt on next use.

			AomArray<ElevatedHost> theArray = AomArray<ElevatedHost>.ManufactureInstance( true );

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
			get { return "AM.ElevatedHostDictionary"; }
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
			
			// The loop ends only when it finds a name not yet used as a key, advancing the counter
			// with each candidate name it skips.
			while( m_collection.ContainsKey( result ) == true )
			{
				result = AomMapNamingServiceString.Next( result, NamingServicePattern );
				NamingServiceCounter++;
			}
			
			// The counter then moves one past the returned number, so the next search starts
			// beyond it.
			NamingServiceCounter++;
			return result;
		}
		#endregion Naming Service
		
		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current ElevatedHostDictionary.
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
		/// The assembly holding a subclass to manufacture instead of ElevatedHostDictionary.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of ElevatedHostDictionary.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ElevatedHostDictionary";
		#endregion Reflection
		#endregion Static Members
	}
	#endregion AM.ElevatedHostDictionary
}
