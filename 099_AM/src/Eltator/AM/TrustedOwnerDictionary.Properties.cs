using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using ValroTro.Aom.Generic;
using System.ComponentModel;

using Common.Auditing;

using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Eltator.AM
{
    /// <summary>
    /// Map Collection (Partial).
    /// </summary>
    public partial class TrustedOwnerDictionary
    {

          public static Assembly SubClassAssembly;
          public static string SubClassName;
          public static string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";
          /// <summary>
          /// Numbers the generated keys for new items; NextKey advances it.
          /// </summary>
          protected ulong NamingServiceCounter;

          /// <summary>
          /// "*" is replaced by the counter, so the first key is "New Item (1)".
          /// </summary>
          public static string NamingServicePattern = "New Item (*)";
          protected TrustedOwnerDictionary() 
          {
              // 
              // This sets the key for this map object
              //
              SetKey("DisplayName");
          }

     

         /// <summary>
         /// Sets the key attribute (DisplayName) of a TrustedOwner.
         /// </summary>
         protected override void SetKeyProperty(AomObjectBase o, Object value)
    			{
      			((TrustedOwner)o).DisplayName = (string) value;
    			}

    			protected override Object GetKeyProperty(AomObjectBase o)
    			{
        		// The key read back is the live DisplayName, so renaming an owner also renames its
        		// key.
        		return ((TrustedOwner)o).DisplayName;
    			}

         /// <summary>
         /// Create the map element instance.. Manufacture a default instance of TrustedOwner. This also resets the default values for all attributes for the new object.
         /// </summary>
         /// <returns>TrustedOwner object.</returns>
         protected override AomObjectBase ManufactureElementInstance()
         {
               return TrustedOwner.ManufactureInstance();
         }

        public TrustedOwnerDictionary(IEqualityComparer<string> theComparer) : 
            base(theComparer)
         {
             // 
             // This sets the key for this map object
             //
             SetKey("DisplayName"); 
         }  

        public static TrustedOwnerDictionary ManufactureInstance()
        {
           TrustedOwnerDictionary aomRet = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
          Type subclass = SubClassAssembly.GetType(SubClassName);
          object[] args = new object[1];
          // The subclass is given false, so it must provide a ManufactureInstance(bool).
          args[0] = false;
          aomRet = subclass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, args) as TrustedOwnerDictionary;
        }
        else
          {
            // Keys are compared ignoring case, so "Admin" and "admin" collide.
            aomRet = new TrustedOwnerDictionary(StringComparer.InvariantCultureIgnoreCase);
          }
					
           if( aomRet == null )
           {
              throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedOwnerDictionary" );
           }
           aomRet.Reset();
           // A view array over the same elements is attached after Reset.
           AomArray<TrustedOwner> arrayView = AomArray<TrustedOwner>.ManufactureInstance(true);
           aomRet.ArrayView = arrayView;
					
           return aomRet;
        }
        
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            string newKey = NamingServicePattern;
            newKey = newKey.Replace("*", NamingServiceCounter.ToString());
					
            // Skips taken names; with "New Item (1)" present, the next free numbered name is
            // produced and the counter keeps pace.
            while (m_collection.ContainsKey(newKey))
            {
                newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Moves the counter past the key just issued, so the next call starts at the following
            // number.
            NamingServiceCounter++;
            return newKey;
        }

        /// <summary>
        /// This is the overridden ToString method. The Xml is returned by the ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.Xml;
        }

 }
}
