/*
 * Defines TimeRangeCollection as an AomArray of TimeRange bound to the schema class
 * AM.TimeRangeCollection. Two ManufactureInstance overloads create it, either by delegating
 * through reflection to the subclass named by SubClassAssembly and SubClassName or by calling the
 * protected constructor, and both call Reset before returning. Elements the array creates itself
 * come from TimeRange.ManufactureInstance, so TimeRange's own subclass redirect also applies to
 * them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;

namespace Eltator.AM
{
		/// <summary>
		/// TimeRangeCollection.
		/// </summary>
		[Serializable]
		[AomXmlClass (FullyQualifiedName="AM.TimeRangeCollection")]
		public partial class TimeRangeCollection : AomArray<TimeRange>
		{


		   /// <summary>
		   /// isViewArray goes to the AomArray base; the backing list starts empty for both normal
		   /// and view arrays.
		   /// </summary>
		   protected TimeRangeCollection( bool isViewArray): base(isViewArray) 
		   {
		       m_collection = new List<TimeRange>();
		   }

             /// <summary>
             /// Manufacture a default instance of TimeRangeCollection. This also resets the default values for all attributes for the new object.
             /// </summary>
             /// <returns>TimeRangeCollection object.</returns>
    	     public static TimeRangeCollection ManufactureInstance()
            {
                  TimeRangeCollection aomRet = null;

                  // The fallback constructs a non-view array; the subclass path invokes the
                  // subclass's parameterless ManufactureInstance and leaves that choice to it.
                  if (SubClassAssembly != null && SubClassName != null &&  SubClassName.Length > 0)
                  {
                      Type subclass = SubClassAssembly.GetType(SubClassName);
                      aomRet = subclass.InvokeMember  ("ManufactureInstance",  System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TimeRangeCollection;
                  }
                  else
                  {
                      aomRet = new TimeRangeCollection(false);
                  }

                 if( aomRet == null )
                 {
                    throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
                 }

                 aomRet.Reset();

                 return aomRet;
             }

             /// <summary>
             /// Manufacture a default instance of TimeRangeCollection. This also resets the default values for all attributes for the new object.
             /// </summary>
             /// <returns>TimeRangeCollection object.</returns>
             public static new TimeRangeCollection ManufactureInstance( bool isViewArray)
             {
                 // The new modifier hides the inherited ManufactureInstance(bool), so calls
                 // through TimeRangeCollection get this typed version. A subclass must expose a
                 // static ManufactureInstance taking one bool, since isViewArray is forwarded as
                 // the only argument.
                 TimeRangeCollection aomRet = null;

                 if (SubClassAssembly != null && SubClassName != null &&  SubClassName.Length > 0)
                 {
                     Type subclass = SubClassAssembly.GetType(SubClassName);
                    object[] args = new object[1];
                    args[0] = isViewArray;
                    aomRet = subclass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, args) as TimeRangeCollection;
                 }
                 else
                     aomRet = new TimeRangeCollection(isViewArray);

                 // A subclass result that is not a TimeRangeCollection becomes null through the as
                 // cast and is reported here.
                 if( aomRet == null )
                 {
                    throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
                 }

                 aomRet.Reset();

                 return aomRet;
             }



              /// <summary>
              /// Manufacture a default instance of AomObject.
              /// </summary>
              /// <returns>AomObject instance.</returns>
              protected override AomObjectBase ManufactureElementInstance()
              {
                  // Going through the factory rather than the constructor means each new element
                  // passes through Reset and any configured TimeRange subclass.
                  return TimeRange.ManufactureInstance();
              }

              [System.ComponentModel.Category("Aom Schema Definition")]
              public override string AomSchemaClassName
              {
                  get
                  {
                      return "AM.TimeRangeCollection";
                  }
              }

              [System.ComponentModel.Category("Aom Schema Definition")]
              public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
              {
                  get
                  {
                      return Eltator.AMSchema.Definition;
                  }
              }


		}
}
