using System;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

// Auto generated AOM code. Do not edit unless you know what you are doing.
namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass( FullyQualifiedName = "AM.AuditEventFilterDictionary" )]
	public partial class AuditEventFilterDictionary : AomMap<string,AuditEventFilter>
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		// event handler type definitions

		// class member name definitions

		// local fields
		public static string NamingServicePattern = "New File(*)";
		protected ulong NamingServiceCounter;
		
		// class constructor
		protected AuditEventFilterDictionary() : base()
		{ 
			SetKey( "File" );
		}

		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			( ( AuditEventFilter )o ).File = ( string ) value;
		}

		protected override object GetKeyProperty( AomObjectBase o )
		{
			return ( ( AuditEventFilter ) o ).File;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return AuditEventFilter.ManufactureInstance();
		}
		
		public AuditEventFilterDictionary( IEqualityComparer<string> theComparer ) : base( theComparer )
		{ 
			SetKey( "File" );
		}

		// instance factory
		public static AuditEventFilterDictionary ManufactureInstance()
		{
			AuditEventFilterDictionary _newInstance = null;

			if ( SubClassAssembly != (System.Reflection.Assembly)null && SubClassName != null && SubClassName.Length > 0 )
			{
				System.Type _subClass = SubClassAssembly.GetType( SubClassName );

				object[] parameters = new object[1];
				parameters[0] = false;

				_newInstance = _subClass.InvokeMember( "ManufactureInstance",
										System.Reflection.BindingFlags.InvokeMethod,
										null,
										null,
										parameters ) as AuditEventFilterDictionary;
			}
			else
			{
				_newInstance = new AuditEventFilterDictionary( StringComparer.InvariantCultureIgnoreCase );
			}

			if ( _newInstance == (AuditEventFilterDictionary)null )
				throw new AomApplicationException( "ERROR: Failed to create an instance of class AuditEventFilterDictionary" );

			// Reset the instance's data to defaults
			_newInstance.Reset();
			
			AomArray<AuditEventFilter> _array = AomArray<AuditEventFilter>.ManufactureInstance( true );
			_newInstance.ArrayView = _array;

			// ready to go..
			return _newInstance;
		}

		// attribute accessors
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
        	get
        	{
        		return  "AM.AuditEventFilterDictionary";
        	}
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
            	return Teltero.AMSchema.Definition;
            }
        }
	
		// collection accessors

		// object accessors

		// custom code here
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string nextString = NamingServicePattern;
			
			nextString = nextString.Replace( "*", NamingServiceCounter.ToString() );
			
			while( m_collection.ContainsKey( nextString ) )
			{
				nextString = AomMapNamingServiceString.Next( nextString, NamingServicePattern );
				NamingServiceCounter++;
			}
			
			NamingServiceCounter++;
			return nextString;
		}

		// overridable methods

		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";
	}
}
