/*
 * Holds UrlFilterBlockedUrl elements in a map keyed by each element's Url, with an array view
 * attached after creation. The default factory compares keys with the invariant-culture
 * case-insensitive comparer, so "A.com" and "a.com" are the same key. When a new element needs a
 * key, NextKey builds one from the pattern "New Item (*)" and a running counter, skipping any name
 * already in the map.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ValroTro.Aom;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Bravitor.AM
{
    /// <summary>
    /// AM.UrlFilterBlockedUrlCollection
    /// </summary>
    /// <ref-aom-file-last-modified-date>Wed May 04 16:33:08 BST 2011</ref-aom-file-last-modified-date>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrlCollection")]
    public class UrlFilterBlockedUrlCollection : AomMap<System.String, UrlFilterBlockedUrl>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static System.String SubClassName;
        /// <summary>
        /// Lets the base map write a key back into an element, so the element's Url carries the key
        /// it is filed under.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((UrlFilterBlockedUrl) o).Url= (System.String) value;
        }
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((UrlFilterBlockedUrl) o).Url;
        }
              
        // constructors
        protected UrlFilterBlockedUrlCollection() { SetKey("Url");}
        /// <summary>
        /// The base class gets new elements from UrlFilterBlockedUrl.ManufactureInstance, so that
        /// class's subclass settings also apply here.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() { return UrlFilterBlockedUrl.ManufactureInstance(); }
        public UrlFilterBlockedUrlCollection(System.Collections.Generic.IEqualityComparer<System.String> theComparer) : base(theComparer) {SetKey("Url");}
                
        public static UrlFilterBlockedUrlCollection ManufactureInstance()
        {
            UrlFilterBlockedUrlCollection retval = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // instantiate an application specific subclass
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // A configured subclass is called with one argument, false, so its
                // ManufactureInstance must accept a single bool.
                retval = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as UrlFilterBlockedUrlCollection;
            }
            else
            {
                // instantiate the code generated AomObject subclass
                retval = new UrlFilterBlockedUrlCollection((System.Collections.Generic.IEqualityComparer<System.String>) System.StringComparer.InvariantCultureIgnoreCase);
            }
            if (retval == null) throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterBlockedUrlCollection");
            retval.Reset();
            
            // instantiate the array view too.
            AomArray<UrlFilterBlockedUrl> si_view  = AomArray<UrlFilterBlockedUrl>.ManufactureInstance(true);
                    
            // The array view is a fresh AomArray created with true and attached after Reset.
            retval.ArrayView = si_view;
           return retval;
        }
                    
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterBlockedUrlCollection";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }  

        public static System.String AomStaticSchemaClassName = "AM.UrlFilterBlockedUrlCollection";

        // toString
        public override string ToString()
        {
            return Xml;
        }

        public static System.String NamingServicePattern = "New Item (*)";
        /// <summary>
        /// Per-instance counter for generated keys. ResetNamingServiceCounter sets it to 1, so an
        /// empty map first gets "New Item (1)" and the counter moves to 2.
        /// </summary>
        protected ulong NamingServiceCounter;
        protected override void ResetNamingServiceCounter() {NamingServiceCounter = 1;}
        protected override System.String NextKey()
        {
            System.String s = NamingServicePattern;
            s = s.Replace("*",NamingServiceCounter.ToString());
            // On a clash, the candidate is rebuilt by AomMapNamingServiceString.Next and the
            // counter advances once per clash, then once more for the key that is returned.
            while (m_collection.ContainsKey(s))
            {
                s = AomMapNamingServiceString.Next(s,NamingServicePattern);
                ++NamingServiceCounter;
            }
            ++NamingServiceCounter;
            return s;
        }
    } // auto generated code, do not change
}
