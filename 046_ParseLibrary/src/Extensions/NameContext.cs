/*
 * Names a target language context, C# or C++, or none.
 */
namespace ParseLibrary.Extensions
{
    public enum NameContext { None, CSharp, Cpp };
}
