/*
 * Holds WindowsStorePublisher elements in a map keyed by each element's Path. ManufactureInstance
 * either asks a subclass, found by reflection from the static SubClassAssembly and SubClassName,
 * to build the map, or builds one whose keys compare case-insensitively under the invariant
 * culture. In both cases it then resets the map and attaches a new AomArray as ArrayView. The base
 * map reads and writes keys through GetKeyProperty and SetKeyProperty, and NextKey makes unused
 * keys from NamingServicePattern and a counter.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;

namespace AM
{
    [System.Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute (FullyQualifiedName = "AM.WindowsStorePublisherDictionary")]
    public class WindowsStorePublisherDictionary : AomMap<string, WindowsStorePublisher>
    {

                    /// <summary>
                    /// Shared by all callers of ManufactureInstance. The reflection branch is taken
                    /// only when the assembly is set and SubClassName is neither null nor empty;
                    /// otherwise the default map is built.
                    /// </summary>
                    public static System.Reflection.Assembly SubClassAssembly;
                    public static string SubClassName;
                    public static string AomStaticSchemaClassName = "AM.WindowsStorePublisherDictionary";
                    /// <summary>
                    /// Registers Path as the key property name. No comparer is passed to the base
                    /// here, whereas the factory's default branch supplies one.
                    /// </summary>
                    protected WindowsStorePublisherDictionary ()
                    :    base ()
                    {
                        base.SetKey( "Path" );
                    }
                    /// <summary>
                    /// Casts without a type check, so an element that is not a
                    /// WindowsStorePublisher, or a key that is not a string, throws
                    /// InvalidCastException.
                    /// </summary>
                    protected override void SetKeyProperty (AomObjectBase o, object value)
        {
            ((WindowsStorePublisher) o).Path = (string) value;

                    }
                    /// <summary>
                    /// Reads the same Path property that SetKeyProperty writes and that both
                    /// constructors register through SetKey.
                    /// </summary>
                    protected override object GetKeyProperty (AomObjectBase o)
        {
            return (object) ((WindowsStorePublisher) o).Path;

        }
        /// <summary>
        /// New elements come from WindowsStorePublisher.ManufactureInstance rather than from a
        /// constructor.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
                    {
                         return WindowsStorePublisher.ManufactureInstance ();
                    }
        /// <summary>
        /// The comparer decides key equality. With InvariantCultureIgnoreCase, which the factory
        /// passes, Path values that differ only in letter case count as the same key.
        /// </summary>
        public WindowsStorePublisherDictionary (System.Collections.Generic.IEqualityComparer<string> theComparer)
                        :    base (theComparer)
                    {
                        base.SetKey( "Path" );
                    }
        public static WindowsStorePublisherDictionary ManufactureInstance()
                    {
                        WindowsStorePublisherDictionary theInstance = null ;

                        if (  WindowsStorePublisherDictionary.SubClassAssembly != null
                            &&
                            WindowsStorePublisherDictionary.SubClassName != null
                            &&
                            WindowsStorePublisherDictionary.SubClassName.Length != 0
                        )
                        {
                            // If SubClassName is not found in the assembly, GetType returns null
                            // and the InvokeMember call below throws NullReferenceException before
                            // the AomApplicationException check is reached.
                            System.Type  theType = WindowsStorePublisherDictionary.SubClassAssembly.GetType(SubClassName);
                            object[]   theParams = { false };
                            // Invokes a member named ManufactureInstance on the subclass type with
                            // the single argument false. The as-cast turns a result of any other
                            // type into null.
                            theInstance = theType.InvokeMember( "ManufactureInstance"
                                                              , System.Reflection.BindingFlags.InvokeMethod
                                                              , null
                                                              , null
                                                              , theParams
                                                              )
                                         as
                                         WindowsStorePublisherDictionary;
                            if ( theInstance == null )
                            {
                            }
                        }
                        else
                        {
                            theInstance = new  WindowsStorePublisherDictionary ((System.Collections.Generic.IEqualityComparer<string>)System.StringComparer.InvariantCultureIgnoreCase);
                        }
                        // A null from the reflection branch ends in AomApplicationException; the
                        // default branch cannot yield null here.
                        if ( theInstance == null)
                        {
                            throw new AomApplicationException ("ERROR: Failed to create an instance of class WindowsStorePublisherDictionary");
                        }
                        // Reset runs on every instance, including one built by a subclass factory,
                        // before the new array view is attached.
                        theInstance.Reset ();
                        AomArray< WindowsStorePublisher > theArray = AomArray< WindowsStorePublisher >.ManufactureInstance ( true );
                        theInstance.ArrayView= theArray;
                        return theInstance;
                    }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
                    {
                        get { return "AM.WindowsStorePublisherDictionary"; }

                    }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
                    {
                        // Returns the static AMSchema.Definition, so every map of this type
                        // reports the same schema definition object.
                        get { return  AMSchema.Definition; }


        }
        /// <summary>
        /// The next NextKey call then starts its first candidate at "(1)".
        /// </summary>
        protected override void ResetNamingServiceCounter()
                    {
                        NamingServiceCounter = 1;
                    }
        /// <summary>
        /// Puts the counter in place of "*" and, while the map already holds that key, asks
        /// AomMapNamingServiceString.Next for another candidate and raises the counter. Example:
        /// with counter 1 and an empty map, the result is "New Windows Store Publisher (1)" and the
        /// counter ends at 2. If that key were taken, the counter would reach 2 inside the loop and
        /// 3 after it.
        /// </summary>
        protected override string NextKey ()
                    {
                        string key = NamingServicePattern;
                        key = key.Replace( "*", NamingServiceCounter.ToString() );

                        while ( m_collection.ContainsKey( key ) )
                        {
                            key =  AomMapNamingServiceString.Next ( key, NamingServicePattern );
                            NamingServiceCounter++;

                        }
                        NamingServiceCounter++;
                        return key;
                    }
        /// <summary>
        /// Defaults to 0 until ResetNamingServiceCounter sets it to 1. Every NextKey call raises it
        /// at least once.
        /// </summary>
        protected ulong NamingServiceCounter;
        /// <summary>
        /// Static and writable, so a change affects key generation for all maps of this type. The
        /// "*" marks where the counter goes.
        /// </summary>
        public static string NamingServicePattern = "New Windows Store Publisher (*)";
        public override System.String ToString()
                    {
                        // Returns the base Xml text, so printing a map shows its serialized form.
                        return base.Xml;
                    }
    }
}
