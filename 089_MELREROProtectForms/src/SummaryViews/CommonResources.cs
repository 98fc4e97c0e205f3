// ScriptResultsGridView imports the shared resources' namespace but uses none of its types yet;
// it is declared here (empty) so that the import resolves.
namespace CommonResources
{
}
