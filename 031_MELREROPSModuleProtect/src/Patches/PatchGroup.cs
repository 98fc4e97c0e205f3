using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MELRERO.Core.Diagnostics;

namespace MELRERO.PSModule.Protect.Patches
{
	/// <summary>
	/// Provides information about a group used to track the status of a collection of patch updates.
	/// </summary>
	[Serializable]
	public sealed class PatchGroup
	{
		private readonly int _id;
		private readonly string _name;
		private readonly Patch[] _patches;
		private readonly string _path;

		internal PatchGroup(int id, string name, string path, IEnumerable<Patch> patches)
		{
			_id = id;
			_name = name;
			_path = path;
			// Copied into an array so the group keeps a fixed snapshot, though the returned array
			// itself can still be changed by callers.
			_patches = patches.ToArray();
		}

		/// <summary>
		/// Gets the unique id of the group.
		/// </summary>
		public int Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Gets the name of the patch group.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the patches in the group.
		/// </summary>
		public Patch[] Patches
		{
			get { return _patches; }
		}

		/// <summary>
		/// Gets the path of the patch group.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}
	}
}
