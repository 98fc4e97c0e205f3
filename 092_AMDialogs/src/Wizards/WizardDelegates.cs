/*
 * Declares two wizard event delegates; the first matches the DevExpress focused-row event
 * signature.
 */
using DevExpress.XtraGrid.Views.Base;

namespace AM.Dialogs.Wizards
{
    public delegate void FocusedRowChangedHandler(object sender, FocusedRowChangedEventArgs e);

    internal delegate void NextPageRequestedHandler(object sender, ProcessEventArgs e);
}
