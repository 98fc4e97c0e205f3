using System.Runtime.InteropServices;

namespace CommonDialogs.Pickers
{
    public partial class BrowseDomainTree
    {
        /// <summary>
        /// The Windows domain tree browser component the picker asks for IDsBrowseDomainTree.
        /// </summary>
        [ComImport, Guid("1698790a-e2b4-11d0-b0b1-00c04fd8dca6")]
        private class DomainBrowser
        {
        }
    }
}
