/*
 * Carries the tracking settings of a deployment: a status handler library name, tracker file
 * contents and the tracking service address. Nothing is checked, so any of the three may be null,
 * and each is kept as passed.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class TrackerOptions
	{
		public TrackerOptions ( string statusHandlerLibrary, string trackerFileContents, Uri trackingService )
		{
			_statusHandlerLibrary = statusHandlerLibrary;
			_trackerFileContents = trackerFileContents;
			_trackingService = trackingService;
		}

		public string StatusHandlerLibrary
		{ get { return _statusHandlerLibrary; } }

		public string TrackerFileContents
		{ get { return _trackerFileContents; } }

		public Uri TrackingService
		{ get { return _trackingService; } }

		[DataMember]
		private readonly string _statusHandlerLibrary;
		[DataMember]
		private readonly string _trackerFileContents;
		[DataMember]
		private readonly Uri _trackingService;
	}
}
