/*
 * Keeps blocked URL entries in a map keyed by each entry's Url. When built by ManufactureInstance,
 * keys are compared case-insensitively under the invariant culture. GetKeyProperty and
 * SetKeyProperty read and write the key through the Url property, and new elements come from
 * UrlFilterBlockedUrl.ManufactureInstance. NextKey generates placeholder keys of the form 'New
 * Item (n)' from a per-instance counter that ResetNamingServiceCounter sets to 1.
 * ManufactureInstance also attaches an ArrayView array after Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
//////////////////////////////////////////////////////////////////////////////
	
	/// <summary>
	///   Class class definition for 'AM.UrlFilterBlockedUrlCollection'
    /// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrlCollection")]
	public class UrlFilterBlockedUrlCollection : AomMap<String, UrlFilterBlockedUrl>
	{
        #region Aom Properties and Methods

        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;
        public static string AomStaticSchemaClassName = "AM.UrlFilterBlockedUrlCollection";

        /// <summary>
        /// This pattern is static, so it is shared by every instance; NextKey replaces each '*' in
        /// it with the counter value.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        protected ulong NamingServiceCounter;

        /// <summary>
        /// Constructor
        /// </summary>
        protected UrlFilterBlockedUrlCollection () : base()
        {
             // This constructor passes no comparer to the base class. ManufactureInstance uses the
             // public constructor below, which does pass one.
             SetKey("Url");
        }
 
        public static UrlFilterBlockedUrlCollection ManufactureInstance ()
        {
            UrlFilterBlockedUrlCollection instance = null;
            if (UrlFilterBlockedUrlCollection.SubClassAssembly != null && UrlFilterBlockedUrlCollection.SubClassName != null && UrlFilterBlockedUrlCollection.SubClassName.Length > 0)
            {
                Type type = UrlFilterBlockedUrlCollection.SubClassAssembly.GetType(UrlFilterBlockedUrlCollection.SubClassName);
                // The subclass method is invoked with one false argument, so it must accept a
                // single bool.
                instance = type.InvokeMember("ManufactureInstance",
				                             BindingFlags.InvokeMethod,
                                             null,
                                             null,
                                             new object[] { false }) as UrlFilterBlockedUrlCollection;
                if (instance == null)
                {
                    // To allow debugging - however ideally you shouldn't get here as the method should not be defined in
                    // the subclass - i.e. you can delete the definition of the method in the subclass and and above line 
                    // should still work.
                }
            }
            else
            {
                // With InvariantCultureIgnoreCase, keys that differ only in letter case, such as
                // 'ABC' and 'abc', count as the same Url.
                instance = new UrlFilterBlockedUrlCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterBlockedUrlCollection");
            }
            
            instance.Reset();

            // ArrayView is assigned after Reset, so the caller receives the instance with this
            // view array already attached.
            instance.ArrayView = AomArray<UrlFilterBlockedUrl>.ManufactureInstance (true);
            return instance;
        }
        /// <summary>
        /// Writes a key into an element by casting it to UrlFilterBlockedUrl and assigning Url; any
        /// other element type throws InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((UrlFilterBlockedUrl)o).Url = (string)value;
        }
		
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((UrlFilterBlockedUrl)o).Url;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return UrlFilterBlockedUrl.ManufactureInstance();
        }

        public UrlFilterBlockedUrlCollection(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("Url");
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string  AomSchemaClassName
        {
            get { return ("AM.UrlFilterBlockedUrlCollection"); }
        }
 
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return (AMSchema.Definition); }
        } 
 
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Worked case: with the counter at 1 and no clashing key, '*' becomes '1', 'New Item (1)'
        /// is returned, and the counter moves to 2. If the candidate is already taken,
        /// AomMapNamingServiceString.Next derives another one from it, and the counter advances
        /// once per clash plus once at the end.
        /// </summary>
        protected override string NextKey()
        {
            string newkey = NamingServicePattern;

            // Replace default pattern '*' with counter
            newkey = newkey.Replace("*", NamingServiceCounter.ToString());

            // Increment the naming counter
            while (m_collection.ContainsKey(newkey))
            {
                newkey = AomMapNamingServiceString.Next(newkey, NamingServicePattern);
                NamingServiceCounter ++;
            }
            NamingServiceCounter ++;

            return newkey;
        }

        #endregion

        #region Overridden Base Methods

        public override string ToString()
        {
            return (this.Xml);
        }

        #endregion

        #region Links

		#endregion
	}
 
//////////////////////////////////////////////////////////////////////////////
}
