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
    #region UserLogonRoot Object

    /// <summary>
    /// Schema-backed object for the UEM.UserLogonRoot class. The constructor is protected, so
    /// instances come from ManufactureInstance, which lets a registered subclass take over
    /// creation.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserLogonRoot")]
    public class UserLogonRoot : AomObject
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
            public static string AomStaticSchemaClassName = "UEM.UserLogonRoot";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected UserLogonRoot() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type UserLogonRoot.</returns>
                public static UserLogonRoot ManufactureInstance()
                {
                    UserLogonRoot instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // The subclass is looked up by name in the assembly set in
                        // SubClassAssembly. SubClassName has to be a name that this lookup
                        // resolves.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // The subclass's own static, parameterless ManufactureInstance is invoked
                        // through reflection. The "as" cast yields null when the result does not
                        // derive from UserLogonRoot, and the check below turns that into an
                        // exception.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as UserLogonRoot;
                    }
                    else
                    {
                        // With no subclass registered, which means a null assembly or a null or
                        // empty name, the base class itself is instantiated.
                        instance = new UserLogonRoot();
                    }
                    // A null result only comes from a failed cast or a subclass factory that
                    // returned null. Callers therefore never receive null.
                    if (instance == null)
                    {
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserLogonRoot");
                    }
                    // Reset runs on every path, including after the subclass factory, so each
                    // returned instance starts from a reset state.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.UserLogonRoot"; } }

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
                    // The string form is the object's XML serialisation as built by AomObject, not
                    // a type name.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion UserLogonRoot Object

} // UEM
