using System;

namespace UIFramework.Attributes
{
    /// <summary>
    /// Custom Attribute used for Reflection. Marks classes that support navigation.
    /// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SupportsNavigationAttribute : Attribute
	{
	}
}
