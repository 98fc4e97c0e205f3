using System;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// If a Plug In Action Page wants to have valid be run in the OK button can be disable if valid returns false.
    /// </summary>
    public interface IValidPage
    {
        /// <summary>
        /// A separate call with no result, distinct from the Valid check.
        /// </summary>
        void CleanUpValidation();
        bool Valid();
    }
}
