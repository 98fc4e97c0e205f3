/*
 * Downloads a syndication feed from the address held by the protect catalog and turns its entries
 * into newsfeed items. BuildNewsfeedAsync reads the address, calls GetSyndicationFeedAsync up to
 * three times, and hands the first feed that loads to BuildModel, which filters entries and strips
 * markup from summaries with StripHtml. The handled failures are a missing catalog file, a missing
 * address, a bad HTTP status and the listed exception types; each ends in an empty list or a null
 * feed rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.ServiceModel.Syndication;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using STCore = MELRERO.Core;
using STTrace = MELRERO.Core.Diagnostics;

namespace MELRERO.Protect.Forms.Main
{
	using BusinessObjectsFileDownload = BusinessObjects.FileDownload;

	internal static class NewsfeedPresenter
	{
		internal static IReadOnlyList<NewsfeedItem> BuildModel(SyndicationFeed feed)
		{
			var items = new List<NewsfeedItem>();
			foreach (var item in feed.Items)
			{
				// Entries with no title or no link are dropped, and only the first link becomes
				// the item's address.
				if (item.Title != null && item.Links.Count != 0)
				{
					items.Add(new NewsfeedItem(item.Title.Text, StripHtml(item.Summary?.Text ?? string.Empty), item.Links.First() .Uri, item.PublishDate.LocalDateTime));
				}
			}
			return items;
		}

		internal static async Task<IReadOnlyList<NewsfeedItem>> BuildNewsfeedAsync()
		{
			Uri feedUri;
			try
			{
				feedUri = BusinessObjectsFileDownload.ProtectCatalog.NewsfeedUri;
				if (feedUri == null)
				{
					return Array.Empty<NewsfeedItem>();
				}
			}
			catch (System.IO.FileNotFoundException ex)
			{
				STTrace.Trace.Out().Error(ex);
				return Array.Empty<NewsfeedItem>();
			}

			// A null feed waits one second before the next try, even after the third, so a feed
			// that always fails costs about three seconds before the empty list comes back.
			for (var attempts = 0; attempts < 3; attempts++) // retrying to cope with website hiccup
			{
				var feed = await GetSyndicationFeedAsync(feedUri).ConfigureAwait(false);
				if (feed == null)
				{
					await Task.Delay(1000).ConfigureAwait(false);
				}
				else
				{
					return BuildModel(feed);
				}
			}

			return Array.Empty<NewsfeedItem>();
		}

		internal static async Task<SyndicationFeed> GetSyndicationFeedAsync(Uri feedUri)
		{
			try
			{
				SyndicationFeed feed = null;

				using (var client = BusinessObjectsFileDownload.DownloadSourceBuilder.CreateHttpClient())
				using (var response = await client.GetAsync(feedUri).ConfigureAwait(false))
				{
					// A non-success status returns null, which the retry loop counts as a failed
					// attempt.
					if (!response.IsSuccessStatusCode)
					{
						STTrace.Trace.Out().Warning("failed to download from {0}, HTTP status: {1}", feedUri, response.StatusCode);
						return null;
					}

					using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						if (stream != null)
						{
							var settings = new XmlReaderSettings
							{
								DtdProcessing = DtdProcessing.Ignore,
							};

							using (var reader = XmlReader.Create(stream, settings))
							{
								feed = SyndicationFeed.Load(reader);
							}
						}
					}
				}

				return feed;
			}
			catch (Exception ex) when (ex is UriFormatException || ex is WebException || ex is XmlException || ex is NotSupportedException || ex is InvalidOperationException || ex is System.IO.IOException || ex is HttpRequestException)
			{
				// Only the exception types in the filter above are logged and turned into null;
				// any other exception reaches the caller.
				STTrace.Trace.Out().Error(ex);
			}

			return null;
		}

		private static string StripHtml(string source)
		{
			// The lazy pattern removes each tag, even one spanning lines, and then the numeric
			// ampersand entity is decoded, so "<p>A &#38; B</p>" becomes "A & B".
			return Regex.Replace(source, "<(.|\\n)*?>", string.Empty, RegexOptions.Compiled).Replace("&#38;", "&"); // replace ampersand numeric entity with &
		}
	}
}
