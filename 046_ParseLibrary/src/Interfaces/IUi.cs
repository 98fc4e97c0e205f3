/*
 * Lets library code show informational or error messages through the host UI.
 */
namespace ParseLibrary.Interfaces
{
    public interface IUi
    {
        void ShowInfo(string title, string body);
        void ShowError(string title, string body);
    }
}
