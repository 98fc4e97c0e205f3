/*
 * Contract for a named options text with a default and a file name, plus the change callback type.
 */
namespace ParseLibrary.Interfaces
{
    public interface IConfigurableOptions
    {
        string Name { get; }
        string FileName { get; set; }
        string DefaultOptions { get; }
        string Options { get; set; }
    }

    public delegate void OptionsChangedDelegate(IConfigurableOptions source);
}
