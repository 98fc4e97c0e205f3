using System;

namespace UIFramework.Attributes
{
    /// <summary>
    /// Custom Attribute used for Reflection. Defines individual programmable Undoable items.
    /// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SupportsUndoRedoAttribute : Attribute
	{
	}
}
