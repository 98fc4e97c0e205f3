using System.Reflection;
using ValroTro.Aom.Generic;


namespace Eltator.AM
{
    /// <summary>
    /// Class Collection (Partial).
    /// </summary>
    public partial class TimeRangeCollection
    {
        // This is the fully qualified name of the static schema class.
        public static string AomStaticSchemaClassName = "AM.TimeRangeCollection";

        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Indexes straight into the backing list, so an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TimeRange this[int index]
        {
            get
            {
                return this.m_collection[index];
            }
            set
            {
                // Direct list assignment; no change events are raised here.
                this.m_collection[index] = value;
            }
        }

        /// <summary>
        /// This is the overridden ToString method. The Xml is returned by the ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the collection serialised as XML.
            return base.Xml;
        }
    }
}
