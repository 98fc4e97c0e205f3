using System;
using System.Linq;
using System.Reflection;
using ValroTro.Aom.Serialization.Attributes;
using System.ComponentModel;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;

using UEMObjects.Schema;
using UEM;

namespace UEM
{
    #region UserPreLogon Object

    /// <summary>
    /// Trigger object for the UEM.UserPreLogon class. It is created only through
    /// ManufactureInstance because the constructor is protected, and a registered subclass can take
    /// over creation.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserPreLogon")]
    public class UserPreLogon : Trigger
    {
            /// <summary>
            /// The reference to the assembly that contains the subclass.
            /// This should be changed to point to the sub-class IF one exists. This is used in ManufactureInstance() in order to create an instance of the correct class.
            /// </summary>
            public static Assembly SubClassAssembly = null;
            /// <summary>
            /// The name of the subclass that inherits this class. This is used to check if this could ever manufacture a class.
            /// </summary>
            public static string SubClassName = null;
            /// <summary>
            /// The fully qualified schema name of this class.
            /// </summary>
            public static string AomStaticSchemaClassName = "UEM.UserPreLogon";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserPreLogon() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserPreLogon.</returns>
                public static UserPreLogon ManufactureInstance()
                {
                    UserPreLogon instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // Finds the subclass type by its name in SubClassAssembly. SubClassName
                        // must resolve in that assembly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // The subclass's static, parameterless ManufactureInstance is invoked
                        // through reflection. A result of the wrong type becomes null through the
                        // "as" cast.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserPreLogon;
                    }
                    else
                    {
                        // Without a registered subclass, because the assembly is null or the name
                        // is null or empty, the base type is created.
                        instance = new UserPreLogon();
                    }
                    // A failed cast or a null returned by the subclass factory is turned into an
                    // exception, so null is never returned.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserPreLogon");
                    }
                    // Reset is applied on every path, including to instances the subclass created.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserPreLogon"; } }

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a definition structure.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return UEMObjectsSchema.Definition; } }

            #endregion Schema Definition

            #region Object Members

                /// <summary>
                /// Converts the value of this instance to its Xml representation.
                /// </summary>
                /// <returns>A String containing the Xml representation of the object.</returns>
                public override string ToString()
                {
                    // Returns the AomObject XML serialisation of this object.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion UserPreLogon Object

} // UEM
