using System;
using System.CodeDom;

namespace ValroTro.Aom.MacroGeneration
{
    public enum GeneratedFragmentType
    {
	    Undefined,
        Code,
        Comment,
        VerboseComment,
        Initialization,
        InitializationOneOffComment,
        Destruction,
        Enumeration,
    }

    /// <summary>
    /// PropagatingRename is 3, which is the bitwise OR of Precommitting and PropagatingDelete. Any
    /// value with both of those bits therefore also tests as PropagatingRename.
    /// </summary>
    [Flags()]
    public enum Characteristics
    {
        None                = 0,
        Precommitting       = 1,
        PropagatingDelete   = 2,
        PropagatingRename   = 3
    }
}
