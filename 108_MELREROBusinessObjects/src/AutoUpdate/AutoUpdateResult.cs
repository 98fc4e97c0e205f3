using System;
using System.Collections.Generic;

namespace MELRERO.BusinessObjects.AutoUpdate;

/// <summary>
/// The outcome of an update check: the running and latest console versions, the description and
/// download page of the latest, and the end-of-life notice that covers the running version.
/// </summary>
public sealed class AutoUpdateResult
{
	public AutoUpdateResult(Version currentVersion, Version latestVersion, string descriptionOfLatest, Uri landingPageUri, EndOfLife eol)
	{
		CurrentVersion = currentVersion;
		LatestVersion = latestVersion;
		DescriptionOfLatest = descriptionOfLatest;
		LandingPageUri = landingPageUri;
		Eol = eol;
	}

	public Version CurrentVersion { get; }

	public string DescriptionOfLatest { get; }

	/// <summary>The end-of-life notice for the running version, or <see langword="null"/> when none applies.</summary>
	public EndOfLife Eol { get; }

	public Uri LandingPageUri { get; }

	public Version LatestVersion { get; }

	/// <summary>Whether the manifest names a version later than the running one.</summary>
	public bool UpdateAvailable => LatestVersion != null && CurrentVersion != null && LatestVersion > CurrentVersion;
}

/// <summary>The end of life of the console versions from <see cref="MinVersion"/> to <see cref="MaxVersion"/>.</summary>
public sealed class EndOfLife
{
	public EndOfLife(DateTime date, Version minVersion, Version maxVersion, IReadOnlyList<EndOfLifeMessage> eolMessages)
	{
		Date = date;
		MinVersion = minVersion;
		MaxVersion = maxVersion;
		EolMessages = eolMessages ?? Array.Empty<EndOfLifeMessage>();
	}

	public DateTime Date { get; }

	public IReadOnlyList<EndOfLifeMessage> EolMessages { get; }

	public Version MaxVersion { get; }

	public Version MinVersion { get; }
}

/// <summary>A message about an end of life, shown from <see cref="StartDate"/> on.</summary>
public sealed class EndOfLifeMessage
{
	public EndOfLifeMessage(UpdateMessage messageType, bool allowDisable, DateTime startDate)
	{
		MessageType = messageType;
		AllowDisable = allowDisable;
		StartDate = startDate;
	}

	/// <summary>Whether the user may hide the message from then on.</summary>
	public bool AllowDisable { get; }

	public UpdateMessage MessageType { get; }

	public DateTime StartDate { get; }
}

/// <summary>How an end-of-life message is shown. Users' hidden messages are stored by number: keep the numbers.</summary>
public enum UpdateMessage
{
	Notification = 0,
	Modal = 1,
	ApproachingEndOfLife = 2,
	EndOfLifeReached = 3,
}
