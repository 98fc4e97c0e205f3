/*
 * Defines a list of TimeRange items on top of the generic AomArray base, backed by a
 * List<TimeRange> created in the constructor. Two ManufactureInstance overloads create it, either
 * directly or through a named subclass's ManufactureInstance, and then call Reset. The flag passed
 * in is false for the parameterless overload and the caller's value for the other. New elements
 * come from TimeRange.ManufactureInstance, so element creation follows TimeRange's own subclass
 * redirection.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace Teltero.AM
{
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.TimeRangeCollection" )]
	public class TimeRangeCollection : AomArray<TimeRange>
	{
	
		
		// The assembly containing the class that should be instanciated when calling [ManufactureInstance]
		public static System.Reflection.Assembly SubClassAssembly;
	
		// The actual class that should be instanciated when calling [ManufactureInstance]
		public static string SubClassName;
		
		// Constructor
	    protected TimeRangeCollection( bool isViewArray ) : base( isViewArray )
	    {
	        // The backing list is created after the base constructor has run, so the collection
	        // starts with zero items.
	        m_collection = new List<TimeRange>();
		}
	
	
	
	    /// <summary>
	    /// Hides the base factory; a redirected call passes false as the single bool argument, so
	    /// the subclass must expose a ManufactureInstance that takes one bool.
	    /// </summary>
	    public static new TimeRangeCollection ManufactureInstance()
	    {
		    TimeRangeCollection objectInstance = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				
				objectInstance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ false } ) as TimeRangeCollection;
			}
			else
			{
			    objectInstance = new TimeRangeCollection( false );
			    
			    
				if( objectInstance != null )
				{
			    	string indexOn = "";
			    	if( indexOn.Length > 0 )
				    {                       
		                AomCommonBase tempVariable;
		                AMSchema.Definition.IsIndexInInheritanceHierarchy( "Teltero.AM.TimeRange", "", out tempVariable );
		                
		                System.Reflection.PropertyInfo pi = typeof( Teltero.AM.TimeRange ).GetProperty( "" );
		                
		                objectInstance.Indexes[ "" ] = new AomIndex( "", pi.PropertyType, objectInstance, tempVariable );
				        objectInstance.m_indexProperty = indexOn;
				    }
			    }
			}

			if( objectInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
			}
			
            objectInstance.Reset();
            
            return objectInstance;
        }

	    /// <summary>
	    /// Same as the parameterless factory, except that the caller's isViewArray value is passed
	    /// to the constructor or to the subclass factory.
	    /// </summary>
	    public static new TimeRangeCollection ManufactureInstance( bool isViewArray )
	    {
		    TimeRangeCollection objectInstance = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				
				objectInstance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ isViewArray } ) as TimeRangeCollection;
			}
			else
			{
			    objectInstance = new TimeRangeCollection( isViewArray );
			}
			
			if( objectInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
			}
			
            objectInstance.Reset();
            
            return objectInstance;
        }
	    
	    /// <summary>
	    /// Elements are made through TimeRange.ManufactureInstance rather than by constructor, so
	    /// they are reset and honour TimeRange.SubClassAssembly and TimeRange.SubClassName.
	    /// </summary>
	    protected override AomObjectBase ManufactureElementInstance()
		{
		    return Teltero.AM.TimeRange.ManufactureInstance();
		}
											
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.TimeRangeCollection";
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
		
		
		// static schema class name
		public static string AomStaticSchemaClassName = "AM.TimeRangeCollection";
		
		
		/// <summary>
		/// Indexes the backing list directly; an index below 0 or at or above the item count throws
		/// ArgumentOutOfRangeException from List&lt;T&gt;.
		/// </summary>
		public TimeRange this[ int index ]
		{
			get
			{			
				return ( TimeRange ) m_collection[ index ];
			}

			set
			{
				// Replaces the list slot as is; no change event or transaction is raised by this
				// setter.
				m_collection[ index ] = value;
			}
		}
				
	    /// <summary>
	    /// Returns the base class's Xml form of the whole collection.
	    /// </summary>
	    public override string ToString()
	    {
            return Xml;
	    }							
	}
}
