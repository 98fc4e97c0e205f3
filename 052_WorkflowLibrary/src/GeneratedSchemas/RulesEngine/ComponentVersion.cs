using System;
using System.Linq;
using System.Numerics;
using System.Text;
using ParseLibrary.Utilities;
using ParseLibrary;


namespace WorkflowLibrary.GeneratedSchemas.RulesEngine
{
    /// <summary>
    /// ComponentVersion
    /// </summary>
    public class ComponentVersion : RulesEngineConfigurationBaseObject
    {
        /// <summary>
        /// Construct an instance of ComponentVersion from a CompositeInstance. 
        /// Generally, don't call this. Call ComponentVersion.Make() instead.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static ComponentVersion Make(CompositeInstance instance)
        {
            var r = new ComponentVersion(instance);
            return r;
        }

        /// <summary>
        /// Construct an instance of ComponentVersion. 
        /// This constructor will fetch the underlying CompositeInstance from a RulesEngineConfigurationBaseObject.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ComponentVersion Make(RulesEngineConfigurationBaseObject obj)
        {
            // The new instance reuses the field of obj's instance and has no parent, so it is
            // detached until added somewhere.
            var instance = new CompositeInstance(obj._Instance.Field, null);
            // Throws if the schema has no "component_version" class.
            instance.OfSpecificClass = obj.Schema.Classes["component_version"];
            instance.Name = "component_version";
            return Make(instance);
        }

        /// <summary>
        /// protected constructor. Use Make() to construct programmatically instances of ComponentVersion.
        /// </summary>
        /// <param name="instance"></param>
        protected ComponentVersion(CompositeInstance instance) : base(instance)
        {
        }

        /// <summary>
        /// Returns a clone of this instance. Note that the clone is not attached to any RulesEngineConfiguration.
        /// </summary>
        /// <returns></returns>
        public ComponentVersion Clone()
        {
            // The clone is detached; changes to it never reach this instance.
            var r = Make((ParseLibrary.CompositeInstance)_Instance.Clone());
            return r;
        }

        /// <summary>
        /// Assign every field from rhs
        /// </summary>
        /// <param name="rhs"></param>
        public void Assign(ComponentVersion rhs)
        {
            // Overwrites this instance's fields with those of rhs; rhs must be non-null.
            _Instance.Assign(rhs._Instance);
        }

        /// <summary>
        /// Convert schema (snake_case) names to PascalCase
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected static string N(string s)
        {
            // Example: "component_version" becomes "ComponentVersion".
            var r = s.ToPascal();
            return r;
        }

        
        public string Typeid { get { return _Instance.GetString("typeid"); } set { _Instance.SetString("typeid", value); } }
        public bool Typeid_HasValue { get { return _Instance.Find("typeid") != null; } }

        /// <summary>
        /// Version_HasValue tells a missing field apart from one that is set; the getter alone
        /// cannot show that.
        /// </summary>
        public int Version { get { return _Instance.GetInt("version"); } set { _Instance.SetInt("version", value); } }
        public bool Version_HasValue { get { return _Instance.Find("version") != null; } }

        /// <summary>
        /// Virtual function for visitor pattern
        /// </summary>
        /// <param name="visitor"></param>
        public virtual void Accept(IComponentVersionVisitor visitor)
        {
        }
    }
}
