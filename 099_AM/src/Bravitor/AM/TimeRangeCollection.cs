/*
 * Holds an ordered list of TimeRange elements. Static factories either defer by reflection to a
 * configured subclass or create this class, optionally as a view array. The base array creates new
 * elements through ManufactureElementInstance, and the integer indexer reads and writes the
 * backing list directly.
 */
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Schema = ValroTro.Aom.Schema;

using System;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic; // Import the system collections Generics namespace for arrays
using System.Collections.ObjectModel; //Import collections namespace

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.TimeRangeCollection")]
	public class TimeRangeCollection : AomArray<TimeRange>
	{
		#region Private Data
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion

		#region Public Constants
		public static string AomStaticSchemaClassName = "AM.TimeRangeCollection";
		#endregion

		#region Constructors

		protected TimeRangeCollection(bool isViewArray) : base( isViewArray )
		{
			// Every instance starts with its own empty List, whatever isViewArray says.
			m_collection = new System.Collections.Generic.List<TimeRange>();
		}
		
		public static TimeRangeCollection ManufactureInstance()
		{                        
		    TimeRangeCollection instanceReturn = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
			    Type typeReturn = SubClassAssembly.GetType( SubClassName );
			    // The subclass path passes false, matching the non-view default built below.
			    instanceReturn = typeReturn.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as TimeRangeCollection;
			}
			else
			{
				// On the default path the parameterless factory always produces a non-view
				// collection.
				instanceReturn = new TimeRangeCollection( false );

				if(instanceReturn != null)
				{

				string indexName = @"";

				if(indexName.Length > 0)
				{
					AomCommonBase schemaObject = null;
					AMSchema.Definition.IsIndexInInheritanceHierarchy(@"Bravitor.AM.TimeRange", @"", out schemaObject );

					PropertyInfo propertyInfo = typeof(TimeRange).GetProperty( @"" );
					instanceReturn.Indexes[ @"" ] = new AomIndex( @"", propertyInfo.PropertyType, instanceReturn, schemaObject );
					instanceReturn.m_indexProperty = indexName;
				}

				}
			} 
			
			if(instanceReturn == null)
			{
				throw new AomApplicationException(@"ERROR: Failed to create an instance of class TimeRangeCollection");
			}
			
			// Reset runs last, after construction on either path.
			instanceReturn.Reset();
                        
			return instanceReturn;
		}
		
		public static TimeRangeCollection ManufactureInstance( bool isViewArray )
		{
		    TimeRangeCollection instanceReturn = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
			    Type typeReturn = SubClassAssembly.GetType( SubClassName );
			    // isViewArray is handed through unchanged, whether a subclass or this class builds
			    // the collection.
			    instanceReturn = typeReturn.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as TimeRangeCollection;
			}
			else
			{
				instanceReturn = new TimeRangeCollection( isViewArray );
			} 
			
			if(instanceReturn == null)
			{
				throw new AomApplicationException(@"ERROR: Failed to create an instance of class TimeRangeCollection");
			}
			
			instanceReturn.Reset();
                        
			return instanceReturn;
		}

		
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			// New elements come from the TimeRange factory, so a subclass configured there is used
			// here too.
			return TimeRange.ManufactureInstance();
		}


		#endregion

		#region Public Metadata Properties

		#region AomSchemaClassName 
		/// <summary>
		/// Returns the fully qualified class name.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
		    get
		    {
				return @"AM.TimeRangeCollection";
		    }
		}
		#endregion

		#region AomSchemaDefinition 
		/// <summary>
		/// Returns the Schema Definition associated with this class.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override Schema.Definition AomSchemaDefinition
		{
		    get
		    {
				return AMSchema.Definition;
		    }
		}
		#endregion

		#endregion

		#region Indexes
		public TimeRange this[int index]
		{
			get
			{
				// Indexes the list directly; an index below 0 or at least Count throws
				// ArgumentOutOfRangeException.
				return m_collection[index];
			}
			set
			{
				// Writes straight into the list, replacing the element without the changing and
				// changed events, transaction handling or ownership checks used by the object
				// property setters in this model.
				m_collection[index] = value;
			}
		}
		#endregion

        #region ToString()
        
        /// <summary>
        /// Returns Xml equivalent of the object.
        /// </summary>        
        public override string ToString()
        {
            // Returns the collection's XML.
            return Xml;
        }
        #endregion
	}
}
