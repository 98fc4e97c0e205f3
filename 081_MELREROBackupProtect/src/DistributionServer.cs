/*
 * Saves distribution server definitions into one XML part of a backup package and reads them back
 * on restore. BackupAsync loads every relay server row from the database and keeps only those
 * whose console path points at this machine. Write then stores each one as a distributionServer
 * element with its name and numeric type, plus port and ssl attributes for HTTP client types.
 * Restore and Read parse that same part back into DistributionServerRestoreResult objects and do
 * not touch the database. The part name string has to match exactly in Write, Restore and Read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Backup.Protect.DbAccess;
using MELRERO.Backup.Protect.Properties;
using MELRERO.Core.Net;
using MELRERO.Core.Xml;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DistributionServers;

namespace MELRERO.Backup.Protect
{
	using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

	internal static class DistributionServer
	{
		internal static async Task BackupAsync(BackupPackage package, CancellationToken cancellationToken)
		{
			Trace.Out().Information("Starting backup of distribution servers.");
			IList<RelayServerAccessor> dss;
			// The connection is disposed as soon as the query returns, so it is not held open
			// while paths are checked and the part is written.
			using (Connection conn = new Connection(DatabaseConfiguration.ConnectionString))
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				RelayServerPersistManager rmgr = new RelayServerPersistManager(conn);
				dss = await rmgr.SelectAllAsync(cancellationToken).ConfigureAwait(false);
			}

			// With no rows, no part is added, and a later Restore returns an empty list. If rows
			// exist but none is local, Write still runs and stores an empty root element.
			if (dss.Count == 0)
			{
				Trace.Out().Information("Finished backup of '{0}' distribution servers.", dss.Count);
				return;
			}

			// A server is kept only when IsLocal accepts its console path, so rows with a null,
			// empty or unparsable path are left out of the backup.
			RelayServerAccessor[] localDistributionServers = dss
				.Where(ds => IsLocal(ds.RelayConsolePath))
				.ToArray();

			Write(package, localDistributionServers);
			Trace.Out().Information("Finished backup of '{0}' distribution servers.", localDistributionServers.Length);
		}

		internal static IReadOnlyList<DistributionServerRestoreResult> Restore(BackupPackage package, CancellationToken cancellationToken)
		{
			Trace.Out().Information("Starting restore of distribution servers.");
			if (!package.PartExists("protect/disitrbutionServers.xml"))
			{
				Trace.Out().Information("Part '{0}' does not exist, distribution servers will not be restored.", "protect/disitrbutionServers.xml");
				return Array.Empty<DistributionServerRestoreResult>();
			}

			// Cancellation is checked only once here; Read itself cannot be cancelled part way
			// through.
			cancellationToken.ThrowIfCancellationRequested();

			List<DistributionServerRestoreResult> distributionServers = Read(package);
			Trace.Out().Information("Finished restore of '{0}' distribution servers.", distributionServers.Count);
			return distributionServers;
		}

		private static bool IsLocal(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			Uri uri;
			try
			{
				// A relative path such as "share\\console" makes the constructor throw
				// UriFormatException, and the entry is treated as not local.
				uri = new Uri(path);
			}
			catch(UriFormatException e)
			{
				Trace.Out().Warning("Invalid path '{0}', skipping: {1}", path, e);
				return false;
			}

			string host;
			try
			{
				// Reading Host can throw InvalidOperationException, and that case is also logged
				// and treated as not local.
				host = uri.Host;
			}
			catch (InvalidOperationException e)
			{
				Trace.Out().Warning("Invalid path '{0}', skipping: {1}", path, e);
				return false;
			}

			return DnsExtensions.IsLocalMachine(host);
		}

		private static List<DistributionServerRestoreResult> Read(BackupPackage package)
		{
			XmlReaderSettings settings = new XmlReaderSettings
			{
				IgnoreComments = true,
				IgnoreProcessingInstructions = true,
				IgnoreWhitespace = true
			};

			List<DistributionServerRestoreResult> distributionServers = new List<DistributionServerRestoreResult>();

			using (Stream stream = package.GetPart("protect/disitrbutionServers.xml"))
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				// The root must be a distributionServers element; any other content makes the
				// whole restore fail with a BackupException that names the part.
				if (reader.MoveToContent() != XmlNodeType.Element || reader.Name != "distributionServers")
				{
					throw new BackupException(
						string.Format(CultureInfo.CurrentCulture,
							Resources.InvalidPart_1,
							"protect/disitrbutionServers.xml"));
				}

				// Each Read moves past one empty element, which is the form Write produces. The
				// loop stops at the root end tag, whose name is distributionServers, or at the end
				// of an empty root.
				reader.Read();
				while (reader.Name == "distributionServer")
				{
					string name = reader.GetAttributeAsString("name");
					DistributionClientType type = (DistributionClientType)reader.GetAttributeAsInt32("type");
					int? httpClientPort = reader.GetOptionalAttributeAsInt32("httpPort");
					// Non-HTTP entries have neither attribute, so they restore with a null port
					// and ssl set to false.
					bool ssl = reader.GetOptionalAttributeAsBoolean("ssl") == true;

					distributionServers.Add(new DistributionServerRestoreResult(name, type, httpClientPort, ssl));
					reader.Read();
				}
			}

			return distributionServers;
		}

		/// <summary>
		/// Write distribution servers backup to backup package.
		/// </summary>
		/// <param name="package">Backup package.</param>
		/// <param name="distributionServers">Distribution servers to backup.</param>
		private static void Write(BackupPackage package, IEnumerable<RelayServerAccessor> distributionServers)
		{
			using (Stream stream = package.AddPart("protect/disitrbutionServers.xml", CompressionOption.Normal))
			using (XmlWriter writer = XmlWriter.Create(stream))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("distributionServers");
				foreach (RelayServerAccessor ds in distributionServers)
				{
					writer.WriteStartElement("distributionServer");
					writer.WriteAttributeString("name", ds.RelayName);
					writer.WriteAttributeString("type", XmlConvert.ToString(ds.RelayClientType));
					// Only the two HTTP client types get a port and an ssl flag. The port is
					// written only when it has a value, while ssl is always written for these
					// types.
					if (ds.RelayClientType == (int)DistributionClientType.AnonymousHttp ||
						ds.RelayClientType == (int)DistributionClientType.AuthenticatedHttp)
					{
						if (ds.RelayClientHttpPort.HasValue)
						{
							writer.WriteAttributeString("httpPort", XmlConvert.ToString(ds.RelayClientHttpPort.Value));
						}

						writer.WriteAttributeString("ssl", XmlConvert.ToString(ds.RelayClientSSL));
					}
					writer.WriteEndElement(); // distributionServer
				}

				writer.WriteEndElement(); // distributionServers
				writer.WriteEndDocument();
			}
		}
	}

	/// <summary>
	/// Immutable result for one restored distribution server; its instances are created internally
	/// by Read.
	/// </summary>
	public sealed class DistributionServerRestoreResult
	{
		private readonly int? _httpPort;
		private readonly string _name;
		private readonly DistributionClientType _type;
		private readonly bool _useSsl;

		internal DistributionServerRestoreResult(string name, DistributionClientType type, int? httpPort, bool useSsl)
		{
			_name = name;
			_type = type;
			_httpPort = httpPort;
			_useSsl = useSsl;
		}

		public DistributionClientType ClientType => _type;

		public int? HttpPort => _httpPort;

		public string Name => _name;

		public bool UseSsl => _useSsl;
	}
}
