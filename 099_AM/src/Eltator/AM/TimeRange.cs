/*
 * Defines TimeRange as an AomObject bound to the schema class AM.TimeRange and supplies its
 * factory. ManufactureInstance either delegates to a configured subclass or constructs the base
 * type, then calls Reset on the result before returning it.
 */
using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
		/// <summary>
		/// TimeRange.
		/// </summary>
		[Serializable]
		[AomXmlClass (FullyQualifiedName="AM.TimeRange")]
		public partial class TimeRange : AomObject
		{


		   /// <summary>
		   /// Protected, so outside code creates instances through ManufactureInstance or a
		   /// subclass.
		   /// </summary>
		   protected TimeRange(): base() 
		   {

            }

             /// <summary>
             /// Manufacture a default instance of TimeRange. This also resets the default values for all attributes for the new object.
             /// </summary>
             /// <returns>TimeRange object.</returns>
    	     public static TimeRange ManufactureInstance()
            {
                  TimeRange aomRet = null;

                  if (SubClassAssembly != null && SubClassName != null &&  SubClassName.Length > 0)
                  {
                      Type subclass = SubClassAssembly.GetType(SubClassName);
                      // Calls the subclass's static parameterless ManufactureInstance; the as cast
                      // yields null when it returns something that is not a TimeRange, and the
                      // check below turns that into an AomApplicationException.
                      aomRet = subclass.InvokeMember  ("ManufactureInstance",  System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TimeRange;
                  }
                  else
                  {
                      aomRet = new TimeRange();
                  }

                 if( aomRet == null )
                 {
                    throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRange" );
                 }

                 // Reset runs on both paths, including objects returned by a subclass factory.
                 aomRet.Reset();

                 return aomRet;
             }

              [System.ComponentModel.Category("Aom Schema Definition")]
              public override string AomSchemaClassName
              {
                  get
                  {
                      return "AM.TimeRange";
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
