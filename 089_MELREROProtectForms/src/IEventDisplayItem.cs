using System;
using MELRERO.Core;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// A row of the recent events grid: an event summary or a patch deployment, shown with its
    /// text and icon.
    /// </summary>
    public interface IEventDisplayItem : IKeyedType<Guid>
    {
        string Creator { get; }

        DateTime Date { get; }

        int Id { get; }

        ImageDescriptor Image { get; }

        string OperationSource { get; }

        string Text { get; }
    }
}
