/*
 * Defines TrustedOwner as an AomObject bound to the schema class AM.TrustedOwner. Its factory
 * delegates by reflection to the configured subclass or builds the base type, then calls Reset on
 * the result.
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
		/// TrustedOwner.
		/// </summary>
		[Serializable]
		[AomXmlClass (FullyQualifiedName="AM.TrustedOwner")]
		public partial class TrustedOwner : AomObject
		{


		   /// <summary>
		   /// Protected, so instances come from ManufactureInstance, which TrustedOwnerDictionary
		   /// also uses for new elements.
		   /// </summary>
		   protected TrustedOwner(): base() 
		   {

            }

             /// <summary>
             /// Manufacture a default instance of TrustedOwner. This also resets the default values for all attributes for the new object.
             /// </summary>
             /// <returns>TrustedOwner object.</returns>
    	     public static TrustedOwner ManufactureInstance()
            {
                  TrustedOwner aomRet = null;

                  if (SubClassAssembly != null && SubClassName != null &&  SubClassName.Length > 0)
                  {
                      Type subclass = SubClassAssembly.GetType(SubClassName);
                      // Invokes the subclass's static parameterless ManufactureInstance; a result
                      // that is not a TrustedOwner becomes null through the as cast and is turned
                      // into an AomApplicationException below.
                      aomRet = subclass.InvokeMember  ("ManufactureInstance",  System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TrustedOwner;
                  }
                  else
                  {
                      aomRet = new TrustedOwner();
                  }

                 if( aomRet == null )
                 {
                    throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedOwner" );
                 }

                 // Reset is applied on both paths, so an object from a subclass factory is reset
                 // here as well.
                 aomRet.Reset();

                 return aomRet;
             }

              [System.ComponentModel.Category("Aom Schema Definition")]
              public override string AomSchemaClassName
              {
                  get
                  {
                      return "AM.TrustedOwner";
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
