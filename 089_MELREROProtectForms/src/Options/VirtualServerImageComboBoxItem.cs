/*
 * Wraps a virtual server facade as a combo box entry with an image and display text, and the entry
 * serves as its own value. Equality and hashing use only the server type and the name, compared
 * case-insensitively, so two entries for the same server match regardless of text or image.
 */
using System;

using DevExpress.Utils.Svg;

using MELRERO.Data.Protect.Virtual;

using MELRERO.UI.UserControls;
using MELRERO.Core;

namespace MELRERO.Protect.Forms.Options;

public sealed class VirtualServerImageComboBoxItem : STImageComboBoxItem, IEquatable<VirtualServerImageComboBoxItem>
{
    private readonly IVirtualServerFacade _data;

    internal VirtualServerImageComboBoxItem(IVirtualServerFacade data, SvgImage image, string displayTextOverride)
    {
        Argument.NotNull(data, nameof(data));

        _data = data;
        Text = displayTextOverride;
        Image = image;
        // The selected value is the entry itself, and callers reach the server through Data.
        Value = this;
    }

    public IVirtualServerFacade Data => _data;

    public override bool Equals(object obj) => Equals(obj as VirtualServerImageComboBoxItem);

    /// <summary>
    /// Agrees with Equals because the name hash also ignores case, so "Host" and "HOST" of the same
    /// type hash alike.
    /// </summary>
    public override int GetHashCode() => (int)_data.ServerType ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_data.Name);

    public override string ToString() => Text;

    public bool Equals(VirtualServerImageComboBoxItem other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return _data.ServerType == other._data.ServerType
            && string.Equals(_data.Name, other._data.Name, StringComparison.OrdinalIgnoreCase);
    }
}
