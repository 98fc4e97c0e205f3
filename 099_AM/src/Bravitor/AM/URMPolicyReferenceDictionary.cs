/*
 * Keeps URMPolicyReference objects in a map keyed by their Policy string. ManufactureInstance
 * builds the map with a case-insensitive invariant-culture comparer, or gets it from a configured
 * subclass, and then resets it and attaches a fresh array view. Because SetKeyProperty writes
 * through the Policy setter, assigning a key to an element raises that element's change events and
 * transaction handling. NextKey creates unused default keys from NamingServicePattern and a
 * per-instance counter.
 */
using System;
using System.ComponentModel;

namespace Bravitor.AM
{
    #region AomStaticSchemaClassName Declaration
    /// <summary>AM.URMPolicyReferenceDictionary</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    /// <AomGenericTypeArg>Bravitor.AM.URMPolicyReference</AomGenericTypeArg>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.URMPolicyReferenceDictionary")]
    public partial class URMPolicyReferenceDictionary : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.URMPolicyReference>
    {
        /// <summary>
        /// Static and shared across all instances. The subclass path in ManufactureInstance needs
        /// this set and SubClassName non-empty.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
   		public static string AomStaticSchemaClassName = "AM.URMPolicyReferenceDictionary";
        #endregion
        #region AomGenericTypeArgDeclare
        /// <summary>
        /// The asterisk is replaced by the counter, so counter 1 gives "New Item (1)". The field is
        /// public and static, so a change here alters the names produced by every instance.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        /// <summary>
        /// One counter per map. It is reset to 1 by ResetNamingServiceCounter and bumped by
        /// NextKey.
        /// </summary>
        protected ulong NamingServiceCounter; 
        #endregion

        #region Constructor/Destructor

        // Hide/Override relevant protected constructors
        protected URMPolicyReferenceDictionary()
        {
             // Registers Policy as the key property, matching the accessors below.
             SetKey("Policy");
        }

        /// <summary>
        /// Assigning through the Policy property rather than m_attributes means the element's
        /// OnChanging, OnChanged and transaction steps all run for a key change.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Bravitor.AM.URMPolicyReference)o).Policy = (string)value;
        }
        /// <summary>
        /// Reads the key through the Policy getter. An element with nothing stored returns the
        /// schema default, and the getter throws if the schema lacks the attribute.
        /// </summary>
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((Bravitor.AM.URMPolicyReference)o).Policy; 
        }
        /// <summary>
        /// New elements come from URMPolicyReference.ManufactureInstance, so they are reset and
        /// honour that class's subclass setting.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
			return Bravitor.AM.URMPolicyReference.ManufactureInstance();
        }
        /// <summary>Initializes a new instance of the <see cref="Bravitor.AM.URMPolicyReferenceDictionary">URMPolicyReferenceDictionary</see> class. This constructor does not initialize all of the values within the object. Therefore, it is not recommended that this constructor be called without first providing values for all of its properties. </summary>
        /// <param name="theComparer">The comparer to use to perform comparisons</param>   
        public URMPolicyReferenceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer) 
        {
            // Registers the same key as the protected constructor, so both construction routes key
            // elements by Policy.
            SetKey("Policy");
		}

        #endregion Constructor/Destructor

        #region ManufactureInstance(Factory)

		public static Bravitor.AM.URMPolicyReferenceDictionary ManufactureInstance()
		{
            Bravitor.AM.URMPolicyReferenceDictionary instance = null;
            // A null assembly, a null name or an empty name selects the plain constructor.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // Passes false as the single argument to the subclass's static
                // ManufactureInstance. A result of another type becomes null through `as`.
                instance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as Bravitor.AM.URMPolicyReferenceDictionary;

                if (instance == null)
                {
                }
            }
            else
            {
            // Keys compare case-insensitively, so "PolicyA" and "policya" collide.
            instance = new Bravitor.AM.URMPolicyReferenceDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

			if (instance == null)
			{
				// Thrown when the subclass route yielded no usable map.
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReferenceDictionary");
			}

            // Reset always precedes attaching the array view, on both construction paths.
            instance.Reset();
			ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPolicyReference> defaultArrayView = ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPolicyReference>.ManufactureInstance(true);
			// Each map gets its own newly made AomArray as its ArrayView.
			instance.ArrayView = defaultArrayView;
			return instance;
		}
        #endregion

        #region Object Properties Override

        /// <summary>AM.URMPolicyReferenceDictionary</summary>
        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.URMPolicyReferenceDictionary"; } }

        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Bravitor.AMSchema.Definition; } }

        #endregion Object Properties Override

        #region Map Overrides
        protected override void ResetNamingServiceCounter()
        {
            // Counting starts from 1 again after a reset.
            NamingServiceCounter = 1;
        }
        /// <summary>
        /// Substitutes the counter into the pattern. While the key is already in m_collection,
        /// AomMapNamingServiceString.Next supplies another candidate and the counter is
        /// incremented. With counter 4 and "New Item (4)" unused, it returns that key and leaves
        /// the counter at 5.
        /// </summary>
        protected override string NextKey()
        {
            string newKey = NamingServicePattern;
			newKey = newKey.Replace("*",NamingServiceCounter.ToString());

			// check generated key alreadys exists and increment until it doesnt
			while (m_collection.ContainsKey(newKey))
			{
				 newKey = ValroTro.Aom.AomMapNamingServiceString.Next(newKey,NamingServicePattern);
			NamingServiceCounter++;
			
			}
			
			// This final increment happens even when there was no clash, so consecutive calls on
			// an empty map give "(1)", then "(2)".
			NamingServiceCounter++;
			return newKey;
        }
        #endregion

        #region ToString(Object)
        /// <summary>Returns a string representation of this object</summary>
        public override string ToString()
        {
            // Returns the Xml serialization of the whole map.
            return this.Xml;
        }
        #endregion ToString()
        #region AomGenericTypeArgLogic
        #endregion

        #region Protected Fields
        #endregion Protected Fields

        #region Public Methods
  		#endregion Public Methods

        #region Protected Properties
        #endregion Protected Properties

        #region Protected Properties
        #endregion Protected Properties

	}  // URMPolicyReferenceDictionary
}
