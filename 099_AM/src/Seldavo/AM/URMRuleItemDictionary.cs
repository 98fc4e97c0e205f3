using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
namespace Seldavo.AM
{
    #region URMRuleItemDictionary

    /// <summary>
    /// A map of URMRuleItem keyed by KeyPath. The factory builds it with a case-insensitive
    /// invariant comparer, so "C:\A" and "c:\a" count as the same key.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItemDictionary")]
    public class URMRuleItemDictionary : AomMap<string, URMRuleItem>
    {

	#region  Constructor

        protected URMRuleItemDictionary()
            : base()
        {
            // The parameterless constructor keeps the base comparer. Only ManufactureInstance
            // supplies InvariantCultureIgnoreCase.
            SetKey(URMRuleItem.KeyPathSchemaName);
        }
        // AOM needs to be able to set the key name of the object
        protected override void SetKeyProperty(AomObjectBase o, object value) { 
            ((URMRuleItem)o).KeyPath = (string)value; 
        }
        // AOM needs to be able to get the key name of the object
        protected override object GetKeyProperty(AomObjectBase o) { 
            // The key reported for an element is its KeyPath, so an unset KeyPath yields the
            // schema default as the key.
            return ((URMRuleItem)o).KeyPath;
        }        
        // AOM needs to be able to add and remove child objects seemlessly so
        //  it can maintain its contract for notifiation events after transactions
        protected override AomObjectBase ManufactureElementInstance() { 
            return URMRuleItem.ManufactureInstance(); 
        }

        /// <summary>This function creates typed AOM Business Objects.
        /// <para>
        /// The only reason that this function is not the constructor of this class
        /// is that it possible to swap subclass implementations by reassigning the
        /// constructor function.
        /// </para>
        /// </summary>
        public static URMRuleItemDictionary ManufactureInstance()
        {
            URMRuleItemDictionary o = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) {
                Type t = SubClassAssembly.GetType(SubClassName);
                // A substituted factory is called with one boolean argument false, so its
                // ManufactureInstance must accept that signature.
                object[] parms = new object[1];
                parms[0]=false;
                o = t.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,parms) as URMRuleItemDictionary;
            } else {
                // Case-insensitive keys mean adding a path that differs only in letter case
                // collides with the existing entry.
                o = new URMRuleItemDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (o == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemDictionary");
            }
            o.Reset();
            // The array view is attached after Reset, so Reset does not clear it.
            AomArray<URMRuleItem> a = AomArray<URMRuleItem>.ManufactureInstance(true);
            o.ArrayView = a;
            return o;
        }

        public URMRuleItemDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey(URMRuleItem.KeyPathSchemaName);
        }
        
	#endregion
	#region  Properties

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override String AomSchemaClassName { get { return "AM.URMRuleItemDictionary"; } }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }    
            

	#endregion
	#region  ICollection Overrideable Methods

        protected ulong NamingServiceCounter;
        /// <Summary> Reset the naming service counter to its start value </Summary>
        protected override void ResetNamingServiceCounter() 
        {
            // Counting starts at 1, so the first generated key is "New User Privilege Rule(1)".
            NamingServiceCounter=1;
        }

        /// <Summary> Calculate the Next unique key. </Summary>
        protected override string NextKey() 
        {
            // With the counter at 1 and that name already present, Next derives another candidate,
            // and the counter advances once per collision and once more on return. The ContainsKey
            // test uses the map's comparer, so a different letter case still counts as taken.
            string key = NamingServicePattern;
            key = key.Replace("*", NamingServiceCounter.ToString());
            while(m_collection.ContainsKey(key)) {
                key = AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return key;
        }
 
	#endregion
	#region  Public Methods
       
        /// <Summary> Provides access to the xml absraction of the object. </Summary>
        public override String ToString()
        {
            return base.Xml;
        }
            
	#endregion
	#region  Statics

        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName="AM.URMRuleItemDictionary";
        /// <summary>
        /// "*" is replaced by the counter value. Changing this public static alters the names of
        /// all later generated rules.
        /// </summary>
        public static string NamingServicePattern = "New User Privilege Rule(*)";
      
	#endregion

    }
    #endregion
}
