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
    #region URMRuleItemPolicyDictionary

    /// <summary>
    /// A map of URMRuleItemPolicy keyed by the inherited KeyPath. The factory builds it
    /// case-insensitive.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicyDictionary")]
    public class URMRuleItemPolicyDictionary : AomMap<string, URMRuleItemPolicy>
    {

	#region  Constructor

        protected URMRuleItemPolicyDictionary()
            : base()
        {
            // The key name comes from URMRuleItem because KeyPath is declared there.
            SetKey(URMRuleItem.KeyPathSchemaName);
        }
        // AOM needs to be able to set the key name of the object
        protected override void SetKeyProperty(AomObjectBase o, object value) { 
            ((URMRuleItemPolicy)o).KeyPath = (string)value; 
        }
        // AOM needs to be able to get the key name of the object
        protected override object GetKeyProperty(AomObjectBase o) { 
            return ((URMRuleItemPolicy)o).KeyPath;
        }        
        // AOM needs to be able to add and remove child objects seemlessly so
        //  it can maintain its contract for notifiation events after transactions
        protected override AomObjectBase ManufactureElementInstance() { 
            return URMRuleItemPolicy.ManufactureInstance(); 
        }

        /// <summary>This function creates typed AOM Business Objects.
        /// <para>
        /// The only reason that this function is not the constructor of this class
        /// is that it possible to swap subclass implementations by reassigning the
        /// constructor function.
        /// </para>
        /// </summary>
        public static URMRuleItemPolicyDictionary ManufactureInstance()
        {
            URMRuleItemPolicyDictionary o = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) {
                Type t = SubClassAssembly.GetType(SubClassName);
                object[] parms = new object[1];
                // A substituted factory receives a single argument false.
                parms[0]=false;
                o = t.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,parms) as URMRuleItemPolicyDictionary;
            } else {
                // The invariant-culture comparer ignores case, so keys that differ only in case
                // count as duplicates.
                o = new URMRuleItemPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (o == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicyDictionary");
            }
            o.Reset();
            // The array view is attached after Reset.
            AomArray<URMRuleItemPolicy> a = AomArray<URMRuleItemPolicy>.ManufactureInstance(true);
            o.ArrayView = a;
            return o;
        }

        public URMRuleItemPolicyDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey(URMRuleItem.KeyPathSchemaName);
        }
        
	#endregion
	#region  Properties

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override String AomSchemaClassName { get { return "AM.URMRuleItemPolicyDictionary"; } }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }    
            

	#endregion
	#region  ICollection Overrideable Methods

        protected ulong NamingServiceCounter;
        /// <Summary> Reset the naming service counter to its start value </Summary>
        protected override void ResetNamingServiceCounter() 
        {
            // The first generated key is "New User Privilege Rule Policy(1)".
            NamingServiceCounter=1;
        }

        /// <Summary> Calculate the Next unique key. </Summary>
        protected override string NextKey() 
        {
            // The counter advances once for each name already taken and once more for the returned
            // name. It never goes back, so names are not reused after a removal until the counter
            // is reset.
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
        public static string AomStaticSchemaClassName="AM.URMRuleItemPolicyDictionary";
        /// <summary>
        /// This pattern differs from the plain rule dictionary's, so generated names do not
        /// overlap.
        /// </summary>
        public static string NamingServicePattern = "New User Privilege Rule Policy(*)";
      
	#endregion

    }
    #endregion
}
