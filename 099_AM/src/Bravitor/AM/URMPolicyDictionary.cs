/*
 * Keeps URMPolicy objects in a map keyed by each policy's Name. ManufactureInstance either
 * delegates to a subclass named by the static SubClassAssembly and SubClassName fields, or builds
 * this class with a case-insensitive invariant-culture comparer. Either way it then resets the map
 * and attaches a fresh array view. GetKeyProperty and SetKeyProperty tell the base map how to read
 * and write Name. ManufactureElementInstance supplies new elements through URMPolicy's factory.
 * NextKey produces unused default names from NamingServicePattern and a per-instance counter.
 */
using System;
using System.ComponentModel;

namespace Bravitor.AM
{
    #region AomStaticSchemaClassName Declaration
    /// <summary>AM.URMPolicyDictionary</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    /// <AomGenericTypeArg>Bravitor.AM.URMPolicy</AomGenericTypeArg>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.URMPolicyDictionary")]
    public partial class URMPolicyDictionary : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.URMPolicy>
    {
        /// <summary>
        /// Static, so it is shared by every map of this type in the process. ManufactureInstance
        /// takes the subclass path only when this is set and SubClassName is non-empty.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
   		/// <summary>
   		/// Holds the same schema class name that the AomSchemaClassName override returns.
   		/// </summary>
   		public static string AomStaticSchemaClassName = "AM.URMPolicyDictionary";
        #endregion
        #region AomGenericTypeArgDeclare
        /// <summary>
        /// The asterisk marks where NextKey inserts the counter, so counter 2 gives "New User
        /// Rights Policy (2)". The field is public and static, so changing it affects the names
        /// generated by every instance.
        /// </summary>
        public static string NamingServicePattern = "New User Rights Policy (*)";
        /// <summary>
        /// Per-instance counter. ResetNamingServiceCounter sets it to 1 and each NextKey call
        /// advances it.
        /// </summary>
        protected ulong NamingServiceCounter; 
        #endregion

        #region Constructor/Destructor

        // Hide/Override relevant protected constructors
        protected URMPolicyDictionary()
        {
             // Registers Name as the key property, matching what GetKeyProperty and SetKeyProperty
             // read and write.
             SetKey("Name");
        }

        /// <summary>
        /// Writes a key back onto an element as its Name. The casts throw InvalidCastException if
        /// the element is not a URMPolicy or the value is not a string.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Bravitor.AM.URMPolicy)o).Name = (string)value;
        }
        /// <summary>
        /// Reads the key from an element's Name, which is how the base map finds the entry for an
        /// object.
        /// </summary>
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((Bravitor.AM.URMPolicy)o).Name; 
        }
        /// <summary>
        /// Elements are created through URMPolicy.ManufactureInstance rather than a constructor, so
        /// element creation follows that factory.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
			return Bravitor.AM.URMPolicy.ManufactureInstance();
        }
        /// <summary>Initializes a new instance of the <see cref="Bravitor.AM.URMPolicyDictionary">URMPolicyDictionary</see> class. This constructor does not initialize all of the values within the object. Therefore, it is not recommended that this constructor be called without first providing values for all of its properties. </summary>
        /// <param name="theComparer">The comparer to use to perform comparisons</param>   
        public URMPolicyDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer) 
        {
            // Registers Name as the key here as well, so a map built with a custom comparer keys
            // elements the same way as one from the protected constructor.
            SetKey("Name");
		}

        #endregion Constructor/Destructor

        #region ManufactureInstance(Factory)

		/// <summary>
		/// The order is fixed: create the map, call Reset, then attach the array view.
		/// </summary>
		public static Bravitor.AM.URMPolicyDictionary ManufactureInstance()
		{
            Bravitor.AM.URMPolicyDictionary instance = null;
            // All three checks must pass. A null assembly, a null name or an empty name falls
            // through to the plain constructor below.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // Invokes a static method named ManufactureInstance on the subclass with the
                // single argument false. The `as` cast turns a result of any other type into null,
                // which the check below reports.
                instance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as Bravitor.AM.URMPolicyDictionary;

                if (instance == null)
                {
                }
            }
            else
            {
            // With this comparer, keys that differ only in case, such as "Admin" and "admin", name
            // the same entry.
            instance = new Bravitor.AM.URMPolicyDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

			if (instance == null)
			{
				// Reached only when the subclass factory returned null or an object that is not a
				// URMPolicyDictionary.
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMPolicyDictionary");
			}

            // Reset runs on every instance, including one from the subclass factory, before the
            // array view is set.
            instance.Reset();
			ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPolicy> defaultArrayView = ValroTro.Aom.Generic.AomArray<Bravitor.AM.URMPolicy>.ManufactureInstance(true);
			// Each map gets its own new AomArray as its ArrayView. This assignment replaces any
			// view the subclass factory may have set.
			instance.ArrayView = defaultArrayView;
			return instance;
		}
        #endregion

        #region Object Properties Override

        /// <summary>AM.URMPolicyDictionary</summary>
        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.URMPolicyDictionary"; } }

        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Bravitor.AMSchema.Definition; } }

        #endregion Object Properties Override

        #region Map Overrides
        protected override void ResetNamingServiceCounter()
        {
            // Counting restarts at 1, so the first generated key ends in "(1)".
            NamingServiceCounter = 1;
        }
        /// <summary>
        /// The counter is first put into the pattern. While that key already exists in
        /// m_collection, AomMapNamingServiceString.Next supplies another candidate and the counter
        /// moves on by one. With counter 1 and no clash, the method returns "New User Rights Policy
        /// (1)" and the counter ends at 2. With one clash the loop runs once and the counter ends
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
			
			// Advanced once more after the loop, so the next call starts past the key just handed
			// out.
			NamingServiceCounter++;
			return newKey;
        }
        #endregion

        #region ToString(Object)
        /// <summary>Returns a string representation of this object</summary>
        public override string ToString()
        {
            // Returns the object's Xml text from the base class rather than a short name.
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

	}  // URMPolicyDictionary
}
