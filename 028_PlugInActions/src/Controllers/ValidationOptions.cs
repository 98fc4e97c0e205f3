/*
 * Bit flags that loosen validation rules and can be combined, e.g. AllowOU | AllowCN gives 0x000C;
 * Default and None are both zero.
 */
using System;

namespace PlugInActions.Controllers
{
    
    [Flags]
    public enum ValidationOptions
    {
        Default = 0,
        None = Default,
        AllowWildCards = 0x0002,
        AllowOU = 0x0004,
        AllowCN = 0x0008,
        AllowWinNTStyle = 0x0010,
        ConatainerOptional = 0x0020,
        AllowDrive=0x0040
    }
}
