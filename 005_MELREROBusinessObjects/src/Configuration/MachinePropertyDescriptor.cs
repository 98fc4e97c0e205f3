namespace MELRERO.BusinessObjects.Configuration;

/// <summary>
/// Names one of a machine's extended properties by its path in the machine's property bag.
/// </summary>
public sealed class MachinePropertyDescriptor
{
	public MachinePropertyDescriptor(string path) => Path = path;

	public string Path { get; }
}
