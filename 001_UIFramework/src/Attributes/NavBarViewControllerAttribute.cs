/*
 * Class-level attribute, allowed several times on one class, that records a nav bar group type, an
 * optional config type, two image names and an order value; group and config type are fixed by the
 * constructor.
 */
using System;

namespace UIFramework.Attributes
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class NavBarViewControllerAttribute : Attribute
	{
		private Type configType;
		private string imageName = String.Empty;
		private string largeImageName = String.Empty;
		private Type navBarGroup;
		/// <summary>
		/// Starts at Int32.MaxValue, so an attribute whose Order is never set holds the largest
		/// possible int.
		/// </summary>
		private int order = Int32.MaxValue;

		public NavBarViewControllerAttribute(Type navBarGroup)
		{
			this.navBarGroup = navBarGroup;
		}

		/// <summary>
		/// Chains to the one-argument constructor for the group; ConfigType stays null when this
		/// overload isn't used.
		/// </summary>
		public NavBarViewControllerAttribute(Type navBarGroup, Type configType)
			: this(navBarGroup)
		{
			this.configType = configType;
		}

		public Type ConfigType
		{
			get { return configType; }
		}

		public String ImageName
		{
			get { return imageName; }
			set { imageName = value; }
		}

		public String LargeImageName
		{
			get { return largeImageName; }
			set { largeImageName = value; }
		}

		public Type NavBarGroup
		{
			get { return navBarGroup; }
		}

		public int Order
		{
			get { return order; }
			set { order = value; }
		}
	}
}
