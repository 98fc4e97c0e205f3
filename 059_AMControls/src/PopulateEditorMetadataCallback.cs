/*
 * Callback type taking no arguments and returning nothing, for editor metadata population.
 */
namespace AM.Controls
{
	public delegate void PopulateEditorMetadataCallback();
}
