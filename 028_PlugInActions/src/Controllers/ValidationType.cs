/*
 * Names the kind of check applied to a value; members take implicit values from zero, so None is
 * the default.
 */
namespace PlugInActions.Controllers
{
    
    public enum ValidationType
    {
        None,
        NotBlank,
        File,
        Folder,
        FileFolder,
        LDAPQuery,
        Custom,
        FileNameOnly,
        DomainWithWildChar,
        DomainWithoutWildChar,
        ValidateMacAddress,
        ValidateGuidWithinBraces,
        ApplicationManager
    }
}
