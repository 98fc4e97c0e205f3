using System;
using System.Windows.Forms;

namespace EMConditions.Registry.Interfaces
{
    /// <summary>
    /// The editor of one registry value type, shown in the value panel of the value page.
    /// </summary>
    public interface IRegValueType : IDisposable
    {
        Control View { get; }
    }
}
