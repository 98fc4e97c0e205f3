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
    #region UserProcessStarted Object

    /// <summary>
    /// Trigger object for the UEM.UserProcessStarted class. The constructor is protected, so
    /// ManufactureInstance is the entry point, and it lets a registered subclass take over
    /// creation.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserProcessStarted")]
    public class UserProcessStarted : Trigger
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
            public static string AomStaticSchemaClassName = "UEM.UserProcessStarted";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserProcessStarted() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserProcessStarted.</returns>
                public static UserProcessStarted ManufactureInstance()
                {
                    UserProcessStarted instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // The subclass is resolved by name from SubClassAssembly. SubClassName
                        // must name a type in that assembly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // Reflection calls the subclass's static, parameterless
                        // ManufactureInstance. The "as" cast gives null when the result is not a
                        // UserProcessStarted.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserProcessStarted;
                    }
                    else
                    {
                        // The base class is used when SubClassAssembly is null or SubClassName is
                        // null or empty.
                        instance = new UserProcessStarted();
                    }
                    // Either a failed cast or a null from the subclass factory leads to this
                    // exception, so callers never get null.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserProcessStarted");
                    }
                    // Reset runs regardless of which path created the instance, so it is always
                    // returned in its reset state.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserProcessStarted"; } }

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
                    // Returns the XML serialisation from AomObject rather than a type name.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion UserProcessStarted Object

} // UEM
