using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using MELRERO.Core;

namespace MELRERO.BusinessObjects.AutoUpdate;

/// <summary>
/// Provides methods to check for and download Quamenia Security Controls Console upgrades.
/// </summary>
public static class AutoUpdateClient
{
	/// <summary>
	/// Checks if an upgrade of the console is available.
	/// </summary>
	/// <param name="updateManifestUri">The URI of the update manifest.</param>
	/// <param name="currentVersion">The version of the current console.</param>
	/// <param name="cancellationToken">The cancellation token used to cancel the operation.</param>
	/// <returns>The update check result, or <see langword="null"/> if the update manifest could not be retrieved.</returns>
	public static async Task<AutoUpdateResult> CheckForUpdateAsync(Uri updateManifestUri, Version currentVersion, CancellationToken cancellationToken)
	{
		// Returns null only when the manifest request does not succeed. A manifest that fails to
		// parse throws instead.
		Argument.NotNull(updateManifestUri);
		Argument.NotNull(currentVersion);

		// FileDownload.DownloadSourceBuilder creates the client, and it is disposed after this
		// single request.
		using (HttpClient client = FileDownload.DownloadSourceBuilder.CreateHttpClient())
		{
			using (HttpResponseMessage response = await client.GetAsync(updateManifestUri, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				if (!response.IsSuccessStatusCode)
				{
					Core.Diagnostics.Trace.Out().Warning("Failed to get update manifest from '{0}': {1} - {2}.", updateManifestUri, response.StatusCode, response.ReasonPhrase);
					return null;
				}

				// The response stream is read while the response is still undisposed; disposing
				// the response first would close it.
				return CheckForUpdate(await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false), currentVersion);
			}
		}
	}

	static AutoUpdateResult CheckForUpdate(Stream updateManifest, Version currentVersion)
	{
		Argument.NotNull(updateManifest);
		var serializer = new JsonSerializer();
		using (var reader = new StreamReader(updateManifest))
		using (JsonTextReader jsonReader = new(reader))
		{
			// An empty stream gives a null manifest. The overload below then throws on
			// dereference.
			var manifest = serializer.Deserialize<UpdateManifest>(jsonReader);
			return CheckForUpdate(manifest, currentVersion);
		}
	}

	static AutoUpdateResult CheckForUpdate(UpdateManifest updateManifest, Version currentVersion)
	{
		// The first end-of-life entry whose inclusive range [MinVersion, MaxVersion] covers the
		// current version applies. For example, 9.3.0 matches a range of 9.0 to 9.4.
		Eol eol = updateManifest.Eols?.FirstOrDefault(eol => eol.MinVersion <= currentVersion && eol.MaxVersion >= currentVersion);
		// An absent Messages array becomes an empty array, so an end-of-life notice always has a
		// non-null message list. The result's end-of-life notice is null when no range matches.
		return new(currentVersion, updateManifest.LatestVersion, updateManifest.Description, updateManifest.DownloadUrl, eol is not null ? new(eol.Date, eol.MinVersion, eol.MaxVersion, eol.Messages?.Select(msg => new EndOfLifeMessage(msg.Type, msg.AllowDisable, msg.StartDate)).ToArray() ?? Array.Empty<EndOfLifeMessage>()) : null);
	}

	/// <summary>
	/// Property names mirror the manifest's JSON fields for Json.NET binding. Renaming one silently
	/// leaves it at its default.
	/// </summary>
	sealed class UpdateManifest
	{
		public string Description { get; set; }
		public Uri DownloadUrl { get; set; }
		public Eol[] Eols { get; set; }
		public Version LatestVersion { get; set; }
	}

	sealed class Eol
	{
		public DateTime Date { get; set; }
		public Version MaxVersion { get; set; }
		public EolMessage[] Messages { get; set; }
		public Version MinVersion { get; set; }
	}

	sealed class EolMessage
	{
		public bool AllowDisable { get; set; }
		public DateTime StartDate { get; set; }
		public UpdateMessage Type { get; set; }
	}
}
