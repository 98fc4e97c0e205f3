namespace MELRERO.Data.Services.Events
{
	/// <summary>
	/// Identifies the type of event that may be subscribed to.
	/// </summary>
	/// <remarks>
	/// <para>This is a stable list of values for long-term consistency.</para>
	/// </remarks>
	/// <seealso cref="EventModel{T}.EventSubscriptionType" />
	public enum EventSubscriptionType : int
	{
		/// <summary>
		/// The event is unknown, or indeterminate.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// An email about a completed scan (using the locally-configured email template) should be sent to the recipient.
		/// </summary>
		AssetScanTemplateEmail = 1,

		/// <summary>
		/// An email about a completed scan (using hosted system email template) should be sent to the recipient.
		/// </summary>
		/// <remarks>
		/// <para>NOTE: This event type is deprecated and not used anymore.</para>
		/// </remarks>
		[System.Obsolete("Deprecated in 9.3.")]
		APAlert = 4,

		/// <summary>
		/// An email about a completed hosted system scan should be sent to the recipient.
		/// </summary>
		HostedVirtualSystemEmail = 2,

		/// <summary>
		/// An email that is the result of a discovery filter should be sent to the recipient.
		/// </summary>
		DiscoveryFilterEmail = 3,
		// The names the data layer's callers use for the same values.
		AssetScanTemplate = AssetScanTemplateEmail,
		HostedVirtualSystem = HostedVirtualSystemEmail,
		DiscoveryEvent = DiscoveryFilterEmail,
	}
}
