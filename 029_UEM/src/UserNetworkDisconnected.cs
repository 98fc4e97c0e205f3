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
    #region UserNetworkDisconnected Object

    /// <summary>
    /// Trigger object for the UEM.UserNetworkDisconnected class. Its constructor is protected, so
    /// creation goes through ManufactureInstance, which lets a registered subclass take over.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserNetworkDisconnected")]
    public class UserNetworkDisconnected : Trigger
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
            public static string AomStaticSchemaClassName = "UEM.UserNetworkDisconnected";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserNetworkDisconnected() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserNetworkDisconnected.</returns>
                public static UserNetworkDisconnected ManufactureInstance()
                {
                    UserNetworkDisconnected instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // The subclass is found by name within SubClassAssembly. SubClassName must
                        // resolve in that assembly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // This calls the subclass's own static, parameterless ManufactureInstance
                        // through reflection. A result that does not derive from
                        // UserNetworkDisconnected becomes null through the "as" cast.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserNetworkDisconnected;
                    }
                    else
                    {
                        // The base class is used when SubClassAssembly is null or SubClassName is
                        // null or empty.
                        instance = new UserNetworkDisconnected();
                    }
                    // A failed cast or a null from the subclass factory ends here in an exception,
                    // so null is never returned.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserNetworkDisconnected");
                    }
                    // Reset is applied on both paths, so a subclass-made instance is reset here as
                    // well before it is returned.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserNetworkDisconnected"; } }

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
                    // Returns the XML serialisation produced by AomObject rather than the type
                    // name.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion UserNetworkDisconnected Object

} // UEM
