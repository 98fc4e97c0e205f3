/*
 * Immutable pair of the status text and image shown for a detected patch.
 */
using System;

namespace MELRERO.UI.Controllers.Patches;

internal sealed class DetectedPatchState : Tuple<string, ImageDescriptor>
{
    internal DetectedPatchState(string description, ImageDescriptor image) : base(description, image)
    {
    }

    internal string Description => Item1;
    internal ImageDescriptor Image => Item2;
}
