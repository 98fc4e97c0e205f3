using System.Xml;


using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace Teltero.AM
{
    /// <summary>
    /// Rule set that will be used by default
    /// </summary>
    public partial class DefaultRules
    {
        /// <summary>
        /// The object's text form is its XML serialization, so ToString output depends on the whole
        /// state of the object.
        /// </summary>
        public override string ToString( )
        {
            return Xml;
        }
    }
}
