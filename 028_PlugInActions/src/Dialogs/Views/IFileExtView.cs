/*
 * Dialog view for picking file extensions: it exposes all and selected FileExtInfo items, settable
 * OK and cancel callbacks, and modal display against an owner window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PlugInActions.Dialogs.Controllers;

namespace PlugInActions.Dialogs.Views
{
    public interface IFileExtView : IDisposable
    {
        ICollection<FileExtInfo> AllList { get; }
        Action CancelRequested { get; set; }
        Action OkPressed { get; set; }
        IEnumerable<FileExtInfo> SelectedItems { get; }

        DialogResult ShowDialogExt(IWin32Window owner);
    }
}
