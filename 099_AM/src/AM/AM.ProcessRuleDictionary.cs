namespace AM // Automatically generated class - do not edit
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;
    using System.Reflection;
    using System.Linq;
    using Common.Auditing;

    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Transactions;

    using ValroTro.Aom.Serialization.Attributes;

    /// <summary>
    /// Class  implementing an Applications Manager XML map.
    /// <para>This class implements an XML map of values of the class <see cref="ProcessRule"/> and makes it accessible with IDictionary semantics.</para>
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.ProcessRuleDictionary")]
    public class ProcessRuleDictionary : AomMap<string, ProcessRule>
    {
        /// <summary>
        /// Value to hold the assembly that we should load in ManufactureInstance to create
        /// instances of a user supplied sub-class. Normally this will be null.
        ///</summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Schema class name of this class.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ProcessRuleDictionary";

        /// <summary>
        /// Client supplied sub-classname.
        ///</summary>
        public static string SubClassName = null;

        /// <summary>
        /// The naming service pattern used to generate new keys.
        /// </summary>
        public static string NamingServicePattern = "Process Rule (*)";
        /// <summary>
        /// The current value of the naming service counter.
        /// This is the value that is used to set the naming service pattern.
        /// </summary>
        protected ulong NamingServiceCounter;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        protected ProcessRuleDictionary()
        {
            this.SetKey("Name");
        }

        /// <summary>
        /// Method to set the Property Key.
        /// </summary>
        /// <param name="o">Instance of object for which we are setting the key.</param>
        /// <param name="value">Value to set for the key.</param>
        protected override void SetKeyProperty(AomObjectBase o, Object value) { ((ProcessRule)o).Name = (String)value; }
        /// <summary>
        /// Method to get the Property Key.
        /// </summary>
        /// <param name="o">Instance of object to get the key from.</param>
        /// <returns>Value of key property.</returns>
        protected override Object GetKeyProperty(AomObjectBase o) { return ((ProcessRule)o).Name; }





        /// <summary>
        /// Abstract method which must be overridden in sub-classes 
        /// to allow generation of elements in the map as-and-when they are
        /// required - for example when a map is being serialized in from an
        /// XML stream.
        /// </summary>
        /// <returns>An instance of the maps element type.</returns>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return ProcessRule.ManufactureInstance();
        }


		/// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="theComparer">An equality comparer for the key type..</param>
		public ProcessRuleDictionary(IEqualityComparer<string> theComparer) :
		    base(theComparer)
		{
			this.SetKey("Name");
        }

        //////////
        #region Factory methods
        /////////

        /// <summary>
        /// Instantiate an instance of this class - either using the
        /// class itself, or a sub-class if one has been specified using
        /// SubClassAssembly and SubClassName.
        /// </summary>
        /// <returns>Class instance</returns>
        public static ProcessRuleDictionary ManufactureInstance()
        {
            ProcessRuleDictionary ret = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                ret = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as ProcessRuleDictionary;
            }
            else {
				ret = new ProcessRuleDictionary((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
			}

            if (ret == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRuleDictionary");
			
    		ret.Reset();

			var arr = AomArray<ProcessRule>.ManufactureInstance(true);
			ret.ArrayView = arr;
					
            return ret;
        }


#endregion
        #region Properties - Requested by AomObjectBase and overrideen
        /////////


        /// <summary>
        /// Read-only property to get the class Name.
        /// </summary>
        /// <returns>Class Name</returns>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.ProcessRuleDictionary"; } }


        /// <summary>
        /// Class Schema Definition is used to access information about the schema
        ///  element, properties and relationships that are contained in the Aom
        ///  schema.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }


        #endregion


        #region AomMap methods

        /// <summary>
        /// Reset the NamingServiceCounter to 1.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Calculates the next unused key in the naming service.
        /// </summary>
        /// <returns>The value of the next key.</returns>
        protected override string NextKey()
        {
            string value = NamingServicePattern;
            value = value.Replace("*", this.NamingServiceCounter.ToString());
            while (this.m_collection.ContainsKey(value))
            {
                value = AomMapNamingServiceString.Next(value, NamingServicePattern);
                this.NamingServiceCounter++;
            }
            this.NamingServiceCounter++;
            return value;
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Method to provide an overload for to string.
        /// </summary>
        /// <returns>The XML of this object.</returns>
        public override String ToString()
        {
            return this.Xml;
        }

        #endregion


    } // class ProcessRuleDictionary extends AomMap<string, ProcessRule>
} // "AM"
