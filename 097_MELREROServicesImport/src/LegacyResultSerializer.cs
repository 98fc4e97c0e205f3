/*
 * Reads a result file made of a binary header followed by XML content. The XML goes to an injected
 * result serializer, and the single result is wrapped in a batch attributed to the local console.
 * Deserialize owns the stream. It logs and swallows format, XML and invalid-data errors and
 * returns null for them. It also returns null when the file yields no stream or the inner
 * serializer yields no result.
 */
using System;
using System.IO;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.BatchImporter;
using Xml = System.Xml;

namespace MELRERO.Services.Import
{
	internal class LegacyResultSerializer<TDataContract> : IResultEntitySerializer<TDataContract> where TDataContract : MachineResult
	{
		private readonly IResultXmlSerializer<TDataContract> _serializer;

		internal LegacyResultSerializer(IResultXmlSerializer<TDataContract> serializer)
		{
			_serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
		}

		public virtual ResultBatch<TDataContract> Deserialize(ResultFile file)
		{
			Argument.NotNull(file, nameof(file));

			try
			{
				using (Stream resultStream = file.OpenResultStream())
				{
					if (resultStream == null)
					{
						return null;
					}

					// The header is read first so the stream is left at the XML content that
					// ParseResultBatch reads.
					BinaryHeader header = BinaryHeader.Read(resultStream);

					return ParseResultBatch(file, resultStream, header);
				}
			}
			catch (FormatException ex)
			{
				Trace.Out().Error(ex, file.Name);
			}
			catch (Xml.XmlException ex)
			{
				Trace.Out().Error(ex, file.Name);
			}
			catch (InvalidDataException ex)
			{
				Trace.Out().Error(ex, file.Name);
			}
			
			return null;
		}

		protected ResultBatch<TDataContract> ParseResultBatch(ResultFile resultFile, Stream resultStream, BinaryHeader header)
		{
			using (Xml.XmlReader reader = resultStream.CreateContentOnly())
			{
				Result<TDataContract> result = _serializer.Deserialize(resultFile.Id, reader, header);

				if (result == null)
				{
					return null;
				}

				return new ResultBatch<TDataContract>
				{
					Results = new[] { result },
					Originator = ResultsOriginatorSource.CreateLocalConsoleOriginator()
				};
			}
		}
	}
}
