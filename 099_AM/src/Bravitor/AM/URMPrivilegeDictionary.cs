/*
 * Keeps URMPrivilege objects in a map keyed by each privilege's Name. ManufactureInstance builds
 * the map with a case-insensitive invariant-culture comparer, or obtains it from a configured
 * subclass, and then resets it and attaches a new array view. Key writes go through the
 * URMPrivilege Name setter, so they raise that element's change events and transaction handling.
 * NextKey produces unused default names from NamingServicePattern and a per-map counter.
 */
using System;
using System.ComponentModel;

namespace Bravitor.AM
{
    #region AomStaticSchemaClassName Declaration
    /// <summary>AM.URMPrivilegeDictionary</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    /// <AomGenericTypeArg>Bravitor.AM.URMPrivilege</AomGenericTypeArg>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.URMPrivilegeDictionary")]
    public partial class URMPrivilegeDictionary : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.URMPrivilege>
    {
        /// <summary>
        /// Static and shared process-wide. It must be set, along with a non-empty SubClassName, for
        /// the subclass factory path to run.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
   		public static string AomStaticSchemaClassName = "AM.URMPrivilegeDictionary";
        #endregion
        #region AomGenericTypeArgDeclare
        /// <summary>
        /// The counter replaces the asterisk, so counter 3 gives "New Privilege(3)". The field is
        /// public and static, so editing it changes the names generated by every map.
        /// </summary>
        public static string NamingServicePattern = "New Privilege(*)";
        /// <summary>
        /// Per-map counter, reset to 1 and advanced by NextKey.
        /// </summary>
        protected ulong NamingServiceCounter; 
        #endregion

        #region Constructor/Destructor

        // Hide/Override relevant protected constructors
        protected URMPrivilegeDictionary()
        {
             // Registers Name as the key property, matching the accessors below.
             SetKey("Name");
        }

        /// <summary>
        /// Routes key assignment through URMPrivilege.Name, so OnChanging, OnChanged and the Name
        /// setter's transaction run for each key write.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Bravitor.AM.URMPrivilege)o).Name = (string)value;
        }
        /// <summary>
        /// Uses the Name getter, so an element without a stored Name reports the schema default as
        /// its key.
        /// </summary>
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((Bravitor.AM.URMPrivilege)o).Name; 
        }
        /// <summary>
        /// Elements are produced by URMPrivilege.ManufactureInstance, which resets them and honours
        /// that class's subclass setting.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
			return Bravitor.AM.URMPrivilege.ManufactureInstance();
        }
        /// <summary>Initializes a new instance of the <see cref="Bravitor.AM.URMPrivilegeDictionary">URMPrivilegeDictionary</see> class. This constructor does not initialize all of the values within the object. Therefore, it is not recommended that this constructor be called without first providing values for all of its properties. </summary>
        /// <param name="theComparer">The comparer to use to perform comparisons</param>   
        public URMPrivilegeDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer) 
        {
            // Keeps the key choice consistent with the protected constructor.
            SetKey("Name");
		}

        #endregion Constructor/Destructor

        #region ManufactureInstance(Factory)

		public static Bravitor.AM.URMPrivilegeDictionary ManufactureInstance()
		{
            Bravitor.AM.URMPrivilegeDictionary instance = null;
            // A null assembly, a null name or an empty name falls back to direct construction.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory receives false as its only argument. A wrong-typed result
                // becomes null via `as`.
                instance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as Bravitor.AM.URMPrivilegeDictionary;

                if (instance == null)
                {
                }
            }
            else
            {
            // Case-insensitive keys mean "Backup" and "backup" refer to the same privilege entry.
            instance = new Bravitor.AM.URMPrivilegeDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

			if (instance == null)
			{
				// Raised when the subclass path produced null or a non-URMPrivilegeDictionary.
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMPrivilegeDictionary");
			}

            // Reset happens before the array view is attached, on both paths.
            instance.Reset();
			ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPrivilege> defaultArrayView = ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPrivilege>.ManufactureInstance(true);
			// Every map receives its own fresh AomArray as its ArrayView.
			instance.ArrayView = defaultArrayView;
			return instance;
		}
        #endregion

        #region Object Properties Override

        /// <summary>AM.URMPrivilegeDictionary</summary>
        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.URMPrivilegeDictionary"; } }

        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Bravitor.AMSchema.Definition; } }

        #endregion Object Properties Override

        #region Map Overrides
        protected override void ResetNamingServiceCounter()
        {
            // Restarts numbering at 1.
            NamingServiceCounter = 1;
        }
        /// <summary>
        /// Fills the pattern with the counter. While m_collection already has that key, the method
        /// asks AomMapNamingServiceString.Next for another candidate and increments the counter.
        /// With counter 1 and "New Privilege(1)" taken, the loop runs once and the counter finishes
        /// at 3.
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
			
			// The increment after the loop ensures the following call does not start from the
			// counter value just used.
			NamingServiceCounter++;
			return newKey;
        }
        #endregion

        #region ToString(Object)
        /// <summary>Returns a string representation of this object</summary>
        public override string ToString()
        {
            // Returns the map's Xml text.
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

	}  // URMPrivilegeDictionary
}
