using MELRERO.Data.Protect;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// A list item the user created and named (templates, groups, favorites): what the console's
    /// menus of user entities show and tag.
    /// </summary>
    public interface IUserEntity : IUserCreated, INamedEntity
    {
    }
}
