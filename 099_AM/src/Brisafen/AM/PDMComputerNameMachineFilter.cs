using System;
using System.Collections.Generic;

//Import schema class namespaces - used for class cohersion
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
    /// <summary>
    /// Implements the class <c>PDMComputerNameMachineFilter</c> as defined in the <c>AM</c> layer or package.
    /// </summary>
    /// <seealso cref="ValroTro.Aom.Generic.AomObject">ValroTro.Aom.Generic.AomObject</seealso>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.PDMComputerNameMachineFilter")]
    public class PDMComputerNameMachineFilter : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>Defines which assembly should be used when ManufactureInstance is called (normaly null/empty to indicate the current assembly should be used)</summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>Defines the name of the class that should be manufactured if ManufactureInstance is called. Normally null/empty to indicate that the current class should be ued.</summary>
        /// <seealso cref="ManufactureInstance()">ManufactureInstance()</seealso>
        public static System.String SubClassName;
        /// <summary>Returns the static schema class name. </summary>
        public static System.String AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilter";
        /// <summary>String constant that represents the name of the attribute <c>ComputerName</c> in an AOM xml document (not the server-side attribute name).</summary>
        public const System.String ComputerNameSchemaName = "ComputerName";

        /// <summary>
        /// Initializes a new instance of the <c>PDMComputerNameMachineFilter</c> class.
        /// </summary>
        protected PDMComputerNameMachineFilter()
            : base()
        {
            return;
        }

        /// <summary>
        /// Static method used to manufacture instances of sub-classes. Used by static code in the parent to instantiate sub-class instances when the developer is adding sub-classes onto an extisting schema which has linkages specified. 
        /// By default, it will look for a class namespace and class name that defines which manufacturing method to call. (parent and child classes can override this)
        /// </summary>
        /// <returns>Returns an instance of a <c>PDMComputerNameMachineFilter</c> class on the client.</returns>		
        public static PDMComputerNameMachineFilter ManufactureInstance()
        {
            PDMComputerNameMachineFilter theInstance = null;
            // The sub-class route needs both a non-empty SubClassName and SubClassAssembly;
            // otherwise the base class is built directly.
            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                System.Type cType = SubClassAssembly.GetType(SubClassName);
                // The "as" cast gives null when the named type returns something else, and the
                // check below turns that into an exception.
                theInstance = cType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as PDMComputerNameMachineFilter;

                if (theInstance == null)
                {
                }
            }
            else
            {
                theInstance = new PDMComputerNameMachineFilter();
            }

            // Callers never receive null; a failed build always throws AomApplicationException.
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilter");
            }

            // Reset runs on every instance whichever route built it, so each returned object
            // starts from the same baseline.
            theInstance.Reset();
            return theInstance;
        }

        /// <summary>
        /// Returns the name of the type of schema used by the class 'PDMComputerNameMachineFilter'.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.PDMComputerNameMachineFilter"; }
        }

        /// <summary>
        /// Returns the <c>Definition</c> object that defines the schema structure.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        ///	<summary>
        /// This atttribute is defined as <c>ComputerName</c> 
        /// The purpose of this definition is defined as <c>ComputerName</c>
        /// It has the following capabilities <c>ableToWrite, ableToRead, isNullable, canBeAomProperty</c>.
        ///	</summary>
        [AomXmlAttribute]
        public System.String ComputerName
        {
            get
            {
                object attributeValue;
                // A missing key means the value was never set, so the schema default applies. A
                // stored null still counts as a set value.
                if(m_attributes.TryGetValue(ComputerNameSchemaName, out attributeValue))
                {
                    return System.Convert.ToString(attributeValue);
                }
                else
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out staticAttribute))
                    {
                        return System.Convert.ToString(staticAttribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.PDMComputerNameMachineFilter.ComputerName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object originalValue;
                bool isDefault = false;
                // The original value is captured before the write for the change events. isDefault
                // marks that it came from the schema default.
                if (!m_attributes.TryGetValue(ComputerNameSchemaName, out originalValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out staticAttribute))
                    {
                        originalValue = System.Convert.ToString(staticAttribute.Default);
                        isDefault = true;
                    }
                }
                bool newAttribValue = true;
                PropertyArgs eventArgs = new PropertyArgs(this, ComputerNameSchemaName, newAttribValue, value, originalValue, isDefault);
                // OnChanging can throw to veto the change before the store is written.
                OnChanging(this, eventArgs);
				// The store is written before the transaction begins. If a handler fails, only
				// Undo or Rollback restores the old value.
				m_attributes[ComputerNameSchemaName] = value;
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ComputerNameSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // A business-rule violation is undone and any other failure rolled back. Both
                    // paths rethrow.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Returns the String representation of the object
        /// </summary>
        public override String ToString()
        {
            return this.Xml;
        }
    }

    /// <summary>Implements that collection class <c>PDMComputerNameMachineFilterCollection</c> as defined in the <c>AM</c> schema.</summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.PDMComputerNameMachineFilterCollection")]
    public class PDMComputerNameMachineFilterCollection : ValroTro.Aom.Generic.AomMap<string, PDMComputerNameMachineFilter>
    {
        /// <summary>Defines which assembly should be used when ManufactureInstance is called (normaly null/empty to indicate the current assembly should be used)</summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>Defines the name of the class that should be manufactured if ManufactureInstance is called. Normally null/empty to indicate that the current class should be ued.</summary>
        /// <seealso cref="ManufactureInstance()">ManufactureInstance()</seealso>
        public static System.String SubClassName;
        /// <summary>Returns the static schema class name. This is usefull for aspects of defining and type checks. </summary>
        public static System.String AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilterCollection";

        /// <summary>Contains the counter for automatic new object key generation (when using naming services)</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected System.UInt64 NamingServiceCounter;
        /// <summary>This is a string setting that may be used by developers to customize the namibng service behaviour. It defaults to "New Item (*)" but may be overriden to provide more specialised key naming behaviours. This value is only used when "CanUseNamingService" is set to TRUE.</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        public static System.String NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Initialises the collection on the client.
        /// </summary>
        protected PDMComputerNameMachineFilterCollection() : base()
        {
            // Elements are keyed by ComputerName. Setting ComputerName through the key setter also
            // raises change events and runs a transaction.
            this.SetKey("ComputerName");
            return;
        }

        /// <summary>This method allows a client to set which property in the generic collection should be the key as this is not explicitly defined in the schema. If the key is defined in the schema it will have been set by now by the constructors so this protected method provides an explicit contract</summary>
        /// <param name="o">This is the object's whose key is going to be set</param>
        /// <param name="value">This is the value on of the key property to assign to the specifeid object</param>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, System.Object value)
        {
            ((PDMComputerNameMachineFilter)o).ComputerName = (System.String)value;
        }
        /// <summary>This method allows a client to get the value of the key property for an object of this type. This method allows type-safe/explict checks to be performed and is an explicit contract.</summary>
        /// <param name="o">This is the object from which the key value is required to be returned</param>
        protected override System.Object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            // The key is read live from ComputerName. Renaming an element after it is added does
            // not rekey the map.
            return ((PDMComputerNameMachineFilter)o).ComputerName;
        }

        /// <summary>Manufactures an instance of a collection element</summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return PDMComputerNameMachineFilter.ManufactureInstance();
        }

        /// <summary>Initialises the collection.</summary>
        /// <param name="theComparer">Comparer used</param>
        public PDMComputerNameMachineFilterCollection(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            this.SetKey("ComputerName");
            return;
        }

        /// <summary>
        /// Creates an instance of the calling class
        /// </summary>
        public static PDMComputerNameMachineFilterCollection ManufactureInstance()
        {
            PDMComputerNameMachineFilterCollection theInstance = null;

            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                //	Create child collection instance using sub-class name
                System.Type cType = SubClassAssembly.GetType(SubClassName);
                // The sub-class factory is invoked with a single false argument, so it must accept
                // one parameter.
                theInstance = cType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]
				{
					(bool)false
				})
                as PDMComputerNameMachineFilterCollection;
                if (theInstance == null)
                {
                }
            }
            else
            {
                //	Create new collection instance
                theInstance = new PDMComputerNameMachineFilterCollection(System.StringComparer.InvariantCultureIgnoreCase);
            }


            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilterCollection");
            }
            // The array view is attached after Reset, so Reset cannot clear it.
            theInstance.Reset();
            ValroTro.Aom.Generic.AomArray<PDMComputerNameMachineFilter> theArray = ValroTro.Aom.Generic.AomArray<PDMComputerNameMachineFilter>.ManufactureInstance(true);
            theInstance.ArrayView = theArray;
            return theInstance;
        }

        /// <summary>Returns the name of the type of schema used by the class 'PDMComputerNameMachineFilterCollection'.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.PDMComputerNameMachineFilterCollection"; }
        }

        /// <summary>Returns the <c>Definition</c> object that defines the schema structure.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        /// <summary>Resets the naming service counter</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected override void ResetNamingServiceCounter()
        {
            // The counter starts at 1, so the first generated key is "New Item (1)".
            this.NamingServiceCounter = 1;
        }

        /// <summary>Gets the next key for the naming service counter</summary>
        /// <seealso cref="ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;">ValroTro.Aom.Generic.AomMap&lt;TKey, TValue&gt;</seealso>
        protected override string NextKey()
        {
            //Generate a new key name
            string nextKey = NamingServicePattern;
            // Each "*" in the pattern is replaced by the current counter.
            nextKey = nextKey.Replace("*", this.NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(nextKey))
            {
                //In the odd case this key has already been used, iterate
                nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
                // The counter advances once for each name that was already taken.
                this.NamingServiceCounter++;
            }

            // It advances again for the returned key. For example, if "New Item (1)" exists, the
            // counter ends at 3 after this call.
            this.NamingServiceCounter++;

            //Return new key name
            return nextKey;
        }

        /// <summary>
        /// Returns the String representation of the object (will be the Aom Xml).
        /// </summary>
        public override String ToString()
        {
            return this.Xml;
        }
    }
}
