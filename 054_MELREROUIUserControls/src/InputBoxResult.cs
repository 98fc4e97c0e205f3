/*
 * Immutable outcome of an InputBox dialog: whether it was canceled, and the text to use, which is
 * the default text on cancel.
 */
namespace MELRERO.UI.UserControls;

using System.ComponentModel;

public sealed class InputBoxResult
{
    private readonly bool _canceled;
    private readonly string _userText;

    internal InputBoxResult(bool canceled, [Localizable(true)] string userText)
    {
        _userText = userText;
        _canceled = canceled;
    }

    public bool Canceled => _canceled;

    public string UserText => _userText;

    public override string ToString()
    {
        return _userText;
    }
}
