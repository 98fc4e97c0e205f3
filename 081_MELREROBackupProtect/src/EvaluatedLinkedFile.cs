/*
 * Wraps a LinkedFile with two settable restore-time values, the path it was restored to and a file
 * name. FromLinkedFile is the only way to build one, because the constructor is private.
 */
using System;


using Res=MELRERO.Backup.Protect.Properties.Resources;

namespace MELRERO.Backup.Protect
{
	sealed class EvaluatedLinkedFile : LinkedFile
	{
		private EvaluatedLinkedFile(int id, FileLinkType linkType, string path, Guid partUid) : base(id, linkType, path, partUid)
		{
		}
		internal string? RestoredPath
		{
			get => this._restoredPath;
			set => this._restoredPath= value;
		}
		internal string? UniqueFileName
		{
			get => this._restoredFileName;
			set => _restoredFileName=value;
		}
		internal static EvaluatedLinkedFile FromLinkedFile(LinkedFile linkedFile)
		{
			// Copies only the id, link type, original path and part uid, so RestoredPath and
			// UniqueFileName start out null.
			return new EvaluatedLinkedFile(linkedFile.Id, linkedFile.LinkType, linkedFile.OriginalPath, linkedFile.PartUid);
		}
		
		private string? _restoredFileName;
		private string? _restoredPath;
	}
}
