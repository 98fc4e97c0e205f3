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
    #region UserProcessStopped Object

    /// <summary>
    /// Trigger object for the UEM.UserProcessStopped class. Because the constructor is protected,
    /// instances come from ManufactureInstance, which lets a registered subclass take over
    /// creation.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserProcessStopped")]
    public class UserProcessStopped : Trigger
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
            public static string AomStaticSchemaClassName = "UEM.UserProcessStopped";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserProcessStopped() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserProcessStopped.</returns>
                public static UserProcessStopped ManufactureInstance()
                {
                    UserProcessStopped instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // Resolves the subclass by name in SubClassAssembly. SubClassName must
                        // resolve to a type in that assembly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // The subclass's static, parameterless ManufactureInstance is invoked
                        // through reflection. A result that is not a UserProcessStopped becomes
                        // null.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserProcessStopped;
                    }
                    else
                    {
                        // The base class is used when no subclass is registered, that is, when the
                        // assembly is null or the name is null or empty.
                        instance = new UserProcessStopped();
                    }
                    // A cast failure or a null from the subclass factory ends in this exception,
                    // so null is never returned.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserProcessStopped");
                    }
                    // Reset is applied to every instance before it is returned, including those
                    // the subclass created.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserProcessStopped"; } }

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

    #endregion UserProcessStopped Object

} // UEM
