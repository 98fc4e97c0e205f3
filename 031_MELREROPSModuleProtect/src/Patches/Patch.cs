using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.PSModule.Protect.Patches
{
	/// <summary>
	/// Provides information about a Microsoft update/hotfix/patch.
	/// </summary>
	[Serializable]
	public sealed class Patch
	{
		private readonly string? _bulletinId;
		/// <summary>
		/// The list is stored as given, so callers share the same instance and any later change to
		/// it shows through.
		/// </summary>
		private readonly IReadOnlyList<string> _cve;
		private readonly string? _iavaId;
		private readonly string? _kb;
		private readonly KnownPatchType _patchType;
		private readonly DateTime? _releaseDate;
		/// <summary>
		/// Held by reference as well; the constructor makes no defensive copy.
		/// </summary>
		private readonly IReadOnlyCollection<string> _replacedBy;
		private readonly DateTime? _revisionDate;

		internal Patch(
			KnownPatchType patchType,
			string? kb,
			string? bulletinId,
			string? iavaId,
			IReadOnlyCollection<string> replacedBy,
			DateTime? releaseDate,
			DateTime? revisionDate,
			IReadOnlyList<string> cve)
		{
			_patchType = patchType;
			_kb = kb;
			_bulletinId = bulletinId;
			_iavaId = iavaId;
			_replacedBy = replacedBy;
			_releaseDate = releaseDate;
			_revisionDate = revisionDate;
			_cve = cve;
		}

		/// <summary>
		/// Gets the unique ID of the bulletin associated with the patch, if any.
		/// </summary>
		public string? BulletinId
		{
			get { return _bulletinId; }
		}

		/// <summary>
		/// Gets the CVE references for this patch.
		/// </summary>
		public IReadOnlyList<string> Cve
		{
			get { return _cve; }
		}

		/// <summary>
		/// Gets the IAVA reference for this patch.
		/// </summary>
		public string? IavaId
		{
			get { return _iavaId; }
		}

		/// <summary>
		/// Gets the knowledge base article unique identifier associated with the patch.
		/// </summary>
		public string? KB
		{
			get { return _kb; }
		}

		/// <summary>
		/// Gets the type of the patch.
		/// </summary>
		public KnownPatchType PatchType
		{
			get { return _patchType; }
		}

		/// <summary>
		/// Gets the date (in UTC) that the patch was released.
		/// </summary>
		public DateTime? ReleaseDate
		{
			get { return _releaseDate; }
		}

		/// <summary>
		/// Gets the knowledge base article unique identifiers that replaced this patch.
		/// </summary>
		public IReadOnlyCollection<string> ReplacedBy
		{
			get { return _replacedBy; }
		}

		/// <summary>
		/// Gets the date (in UTC) that the Bulletin associated with the patch was last revised.
		/// </summary>
		public DateTime? RevisionDate
		{
			get { return _revisionDate; }
		}
	}
}
