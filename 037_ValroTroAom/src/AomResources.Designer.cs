namespace ValroTro.Aom
{
	/// <summary>A strongly-typed resource class, for looking up localized strings.</summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class AomResources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal AomResources()
		{
		}

		/// <summary>Returns the cached ResourceManager instance used by this class.</summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("ValroTro.Aom.AomResources", typeof(AomResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>Overrides the current thread's CurrentUICulture property for all resource lookups.</summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Clear
		{
			get { return ResourceManager.GetString("Clear", resourceCulture); }
		}

		internal static string ClearFormatString
		{
			get { return ResourceManager.GetString("ClearFormatString", resourceCulture); }
		}

		internal static string Insert
		{
			get { return ResourceManager.GetString("Insert", resourceCulture); }
		}

		internal static string InsertFormatString
		{
			get { return ResourceManager.GetString("InsertFormatString", resourceCulture); }
		}

		internal static string InsertMultiple
		{
			get { return ResourceManager.GetString("InsertMultiple", resourceCulture); }
		}

		internal static string InsertMultipleFormatString
		{
			get { return ResourceManager.GetString("InsertMultipleFormatString", resourceCulture); }
		}

		internal static string ItemPut
		{
			get { return ResourceManager.GetString("ItemPut", resourceCulture); }
		}

		internal static string ItemPutFormatString
		{
			get { return ResourceManager.GetString("ItemPutFormatString", resourceCulture); }
		}

		internal static string PropertyChange
		{
			get { return ResourceManager.GetString("PropertyChange", resourceCulture); }
		}

		internal static string PropertyChangeFormatString
		{
			get { return ResourceManager.GetString("PropertyChangeFormatString", resourceCulture); }
		}

		internal static string Remove
		{
			get { return ResourceManager.GetString("Remove", resourceCulture); }
		}

		internal static string RemoveFormatString
		{
			get { return ResourceManager.GetString("RemoveFormatString", resourceCulture); }
		}

		internal static string RemoveMultiple
		{
			get { return ResourceManager.GetString("RemoveMultiple", resourceCulture); }
		}

		internal static string RemoveMultipleFormatString
		{
			get { return ResourceManager.GetString("RemoveMultipleFormatString", resourceCulture); }
		}

		internal static string Reorder
		{
			get { return ResourceManager.GetString("Reorder", resourceCulture); }
		}

		internal static string ReorderFormatString
		{
			get { return ResourceManager.GetString("ReorderFormatString", resourceCulture); }
		}

		internal static string Swap
		{
			get { return ResourceManager.GetString("Swap", resourceCulture); }
		}

		internal static string SwapFormatString
		{
			get { return ResourceManager.GetString("SwapFormatString", resourceCulture); }
		}

		internal static string Undefined
		{
			get { return ResourceManager.GetString("Undefined", resourceCulture); }
		}

		internal static string Unreorder
		{
			get { return ResourceManager.GetString("Unreorder", resourceCulture); }
		}

		internal static string UnreorderFormatString
		{
			get { return ResourceManager.GetString("UnreorderFormatString", resourceCulture); }
		}
	}
}
