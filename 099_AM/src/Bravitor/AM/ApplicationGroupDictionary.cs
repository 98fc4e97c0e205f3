/*
 * Maps string paths to ApplicationGroup objects, using each group's Path as its key. Keys are
 * compared case-insensitively in the default factory path. ManufactureInstance picks a registered
 * subclass or the default comparer, resets the map and attaches an ApplicationGroup array view.
 * NextKey generates unused keys from the "New Group (*)" pattern, with a counter that
 * ResetNamingServiceCounter returns to 1.
 */
using System;
using System.Collections; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml; 
using System.Reflection; 
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom; 
using ValroTro.Aom.Events; 
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using System.Resources; 



namespace Bravitor.AM
{
    [SerializableAttribute()]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroupDictionary")]
    public class ApplicationGroupDictionary : AomMap<string, ApplicationGroup>
    {
        /// <summary>
        /// Was created for internal use only. 
        /// </summary>
        protected ApplicationGroupDictionary()
            : base()
        {
            // The protected constructor also keys by Path but passes no comparer, so key
            // comparison is left to the base constructor.
            SetKey("Path");
        }

        /// <summary>
        /// Lets the base map write a key back onto a group's Path, matching GetKeyProperty, which
        /// reads the same property.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((ApplicationGroup)o).Path = ((string)(value));
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((ApplicationGroup)o).Path;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return ApplicationGroup.ManufactureInstance();
        }

        public ApplicationGroupDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Path");
        }

        public static ApplicationGroupDictionary ManufactureInstance()
        {
            ApplicationGroupDictionary instance = null;
            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                Type c = SubClassAssembly.GetType(SubClassName);
                // Reflection passes a single false argument to the subclass factory. A result of
                // another type becomes null through the as-cast and triggers the exception below.
                instance = c.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as ApplicationGroupDictionary;
            }
            else
            {
                instance = new ApplicationGroupDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupDictionary");
            }
            instance.Reset();
            AomArray<ApplicationGroup> subobject;
            // The array view is manufactured with argument true and attached after Reset.
            subobject = (AomArray<ApplicationGroup>)AomArray<ApplicationGroup>.ManufactureInstance(true);
            instance.ArrayView = subobject;
            return instance;
        }

        
        public static string AomStaticSchemaClassName = "AM.ApplicationGroupDictionary";
        
        public static string NamingServicePattern = "New Group (*)";
        
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static string SubClassName;

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroupDictionary"; 
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition; 
            }
        }

        protected ulong NamingServiceCounter;

        protected override void ResetNamingServiceCounter()
        {
   			NamingServiceCounter = 1;
        }

        /// <summary>
        /// Trace: with the counter at 1 and "New Group (1)" unused, the result is "New Group (1)"
        /// and the counter becomes 2. If that name exists, AomMapNamingServiceString.Next supplies
        /// another candidate, and the counter gains one per collision plus one at the end.
        /// </summary>
        protected override string NextKey()
        {
			string newKey = NamingServicePattern;
			newKey = newKey.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(newKey))
			{
				newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
    			NamingServiceCounter++;
			}
    		NamingServiceCounter++;
			return newKey;
        }

        public override String ToString()
        {
            return this.Xml; 
        }
    }
}
