using System.IO;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Backup.Protect
{
	/// <summary>
	/// Helpers for reading the XML parts of a backup package.
	/// </summary>
	internal static class Utility
	{
		/// <summary>
		/// Creates a reader over a package part that refuses DTDs and resolves no external
		/// entities; disposing the reader leaves the stream open.
		/// </summary>
		internal static XmlReader CreateXmlReader(Stream stream)
		{
			Argument.NotNull(stream, nameof(stream));

			var settings = new XmlReaderSettings
			{
				CloseInput = false,
				DtdProcessing = DtdProcessing.Prohibit,
				XmlResolver = null
			};
			return XmlReader.Create(stream, settings);
		}
	}
}
