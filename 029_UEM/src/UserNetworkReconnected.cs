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
    #region UserNetworkReconnected Object

    /// <summary>
    /// Trigger object for the UEM.UserNetworkReconnected class. The constructor is protected, so
    /// callers use ManufactureInstance, which lets a registered subclass take over creation.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserNetworkReconnected")]
    public class UserNetworkReconnected : Trigger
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
            public static string AomStaticSchemaClassName = "UEM.UserNetworkReconnected";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserNetworkReconnected() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserNetworkReconnected.</returns>
                public static UserNetworkReconnected ManufactureInstance()
                {
                    UserNetworkReconnected instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // Looks up the subclass by name in SubClassAssembly. SubClassName has to
                        // resolve to a type in that assembly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // Reflection invokes the subclass's static, parameterless
                        // ManufactureInstance. If the result is not a UserNetworkReconnected, the
                        // "as" cast leaves null.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserNetworkReconnected;
                    }
                    else
                    {
                        // The base class is used when no subclass is registered, meaning a null
                        // assembly or a null or empty name.
                        instance = new UserNetworkReconnected();
                    }
                    // A null here means the cast failed or the subclass factory returned null.
                    // Either case throws, so callers never see null.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserNetworkReconnected");
                    }
                    // Reset runs after either creation path, so every returned instance starts
                    // from its reset state.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserNetworkReconnected"; } }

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
                    // Returns the XML serialisation built by AomObject, not a type name.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion UserNetworkReconnected Object

} // UEM
