/*
 * Contract for objects exposing ItemChanged with the plain EventHandler signature (sender,
 * EventArgs).
 */
using System;

namespace MELRERO.CustomPatch.Data
{
    public interface IChangeNotifyItem
    {
        event EventHandler ItemChanged;
    }
}
