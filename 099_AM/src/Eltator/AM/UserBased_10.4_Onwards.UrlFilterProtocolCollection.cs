/*
 * Defines a map of UrlFilterProtocol objects keyed by each element's Name, with a naming service
 * that generates unused placeholder keys. The factory builds the map with an invariant-culture,
 * case-insensitive comparer unless a subclass registered through SubClassAssembly and SubClassName
 * takes over. It then resets the map and attaches a view array, so the same elements can also be
 * reached as a list. The key overrides link the map key to the element's Name property. NextKey
 * fills NamingServicePattern from NamingServiceCounter until it finds a key not yet in the map.
 */
namespace Eltator.AM
{
        using System;
        using System.Collections;
        using System.Collections.Generic;
        using System.Reflection;
        using ValroTro.Aom.Events;
        using ValroTro.Aom.Schema;
        using ValroTro.Aom.Schema.Structures;
        using ValroTro.Aom.Schema.Validation;
        using ValroTro.Aom.Serialization.Attributes;
        using ValroTro.Aom.Transactions;
        using ValroTro.Aom;
        using ValroTro.Aom.Generic;

        [
                System.SerializableAttribute() ,
                ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterProtocolCollection" ) /* ClassType: GlobalMap */
        ]
        public class UrlFilterProtocolCollection : ValroTro.Aom.Generic.AomMap<System.String, Eltator.AM.UrlFilterProtocol>
        {
                public static System.Reflection.Assembly SubClassAssembly;
                public static System.String SubClassName;

                /// <summary>
                /// Holds the number for the next generated key; ResetNamingServiceCounter sets it
                /// to 1.
                /// </summary>
                protected System.UInt64 NamingServiceCounter = 0;

                /// <summary>
                /// This constructor uses the base class's default comparer. Only the
                /// comparer-taking constructor receives the case-insensitive comparer from the
                /// factory.
                /// </summary>
                protected UrlFilterProtocolCollection() : base()
                {
                        SetKey( "Name" );
                }

                /// <summary>
                /// Writing a key into an element sets its Name, so the key and the Name stay the
                /// same string.
                /// </summary>
                protected override void SetKeyProperty( ValroTro.Aom.AomObjectBase o , object value )
                {
                        ((UrlFilterProtocol)o).Name = (System.String)value;
                }

                protected override object GetKeyProperty( ValroTro.Aom.AomObjectBase o )
                {
                        return ((UrlFilterProtocol)o).Name;
                }

                protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
                {
                        return UrlFilterProtocol.ManufactureInstance();
                }

                public UrlFilterProtocolCollection( System.Collections.Generic.IEqualityComparer<System.String> theComparer ) : base ( theComparer )
                {
                        SetKey( "Name" );
                }
                public static Eltator.AM.UrlFilterProtocolCollection ManufactureInstance ()
                {
                        Eltator.AM.UrlFilterProtocolCollection theInstance = null;

                        if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
                        {
                                Type t = SubClassAssembly.GetType( SubClassName );
                                // The subclass factory is invoked with false, and its result still
                                // gets Reset and a view array below.
                                theInstance = t.InvokeMember( "ManufactureInstance" , BindingFlags.InvokeMethod , null , null , new Object[] { false } ) as Eltator.AM.UrlFilterProtocolCollection;

                                if ( theInstance == null )
                                {
                                }
                        }
                        else
                        {
                                // The comparer handed to the base map ignores letter case under
                                // invariant-culture rules.
                                theInstance = new Eltator.AM.UrlFilterProtocolCollection(System.StringComparer.InvariantCultureIgnoreCase);

                        }

                        if ( theInstance == null )
                        {
                                throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class UrlFilterProtocolCollection" );
                        }

                        // Reset comes before the view assignment, so the view is attached to an
                        // already reset map.
                        theInstance.Reset();


                        // ATTEMPT TO MANUFACTURE MAP VIEW
                        ValroTro.Aom.Generic.AomArray<UrlFilterProtocol> MapView = ValroTro.Aom.Generic.AomArray<Eltator.AM.UrlFilterProtocol>.ManufactureInstance( true );

                        // ASSIGN THE MAP VIEW TO THE CURRENT MAP INSTANCE
                        theInstance.ArrayView = MapView;

                        return theInstance;
                }

                [System.ComponentModel.Category("Aom Schema Definition")]
                public override System.String AomSchemaClassName
                {
                        get { return ("AM.UrlFilterProtocolCollection"); }
                }
                [System.ComponentModel.Category("Aom Schema Definition")]
                public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
                {
                        get { return (Eltator.AMSchema.Definition); }
                }
                protected override void ResetNamingServiceCounter()
                {
                        // Key numbering restarts at 1 whenever the base class calls this. With the
                        // default pattern, the first generated key then reads "New Item (1)".
                        NamingServiceCounter = 1UL;
                }
                /// <summary>
                /// Example with the default pattern and counter 1: the candidate is "New Item (1)".
                /// If the map lacks that key, it is returned and the counter becomes 2. If it is
                /// taken, AomMapNamingServiceString.Next supplies another candidate and the counter
                /// advances, repeating until an unused key is found.
                /// </summary>
                protected override String NextKey()
                {
                        System.String theKey = NamingServicePattern;

                        theKey = theKey.Replace( "*" , NamingServiceCounter.ToString() );

                        while ( m_collection.ContainsKey( theKey ) )
                        {
                        theKey = ValroTro.Aom.AomMapNamingServiceString.Next( theKey , NamingServicePattern );
                        ++NamingServiceCounter;
                        }

                        // The counter is incremented once more after the loop, so the next call
                        // starts from a number past the one just used.
                        ++NamingServiceCounter;

                        return ( theKey );
                }

        #region Interception: UrlFilterProtocolCollection.Class
        #endregion

        #region Interception: UrlFilterProtocolCollection.AttributeAccessor
        #endregion

        #region Interception: UrlFilterProtocolCollection.ObjectAccessor
        #endregion

        #region Interception: UrlFilterProtocolCollection.CollectionManagement

                /// <summary>
                /// Printing the map yields its XML form from the base class.
                /// </summary>
                public override string ToString()
                {
                        return base.Xml;
                }

        #endregion
                #region Interception: Additional member placement
                #endregion

        public static System.String AomStaticSchemaClassName = "AM.UrlFilterProtocolCollection";

                /// <summary>
                /// The pattern is public and writable. NextKey re-reads it on each call and
                /// replaces every "*" in it with the counter.
                /// </summary>
                public static System.String NamingServicePattern = "New Item (*)";
        }
}
