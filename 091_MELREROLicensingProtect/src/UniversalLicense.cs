/*
 * Immutable snapshot of licence capabilities with two derived hashes: Thumbprint from the
 * activation key, and CapabilityThumbprint, a SHA-256 over ten capability values. The
 * parameterless constructor yields an unregistered licence with no identifier, zero limits and
 * DateTime.MinValue dates, while STLicenseAdapter fills the full constructor from a License. Both
 * hashes are computed once in the constructor and every field is readonly, so nothing changes
 * afterwards.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Protect
{
	internal sealed class UniversalLicense
	{
		/// <summary>
		/// There is no identifier here, so Thumbprint is null, while CapabilityThumbprint is still
		/// computed from these zero values.
		/// </summary>
		internal UniversalLicense() : this(
			identifier: null,
			applicationControlEnabled: false,
			applicationControlExpiration: DateTime.MinValue,
			contentSubscriptionTimeout: DateTime.MinValue,
			deploymentMaximumSeats: 0,
			isIavaEnabled: false,
			isInternal: false,
			isTrial: false,
			isUnregistered: true,
			maxServers: 0,
			organizationId: UnknownOrganizationId,
			scanMaximumHosts: 0,
			targetMaxSeatAge: TimeSpan.FromDays(0),
			trialLicenseExpiration: DateTime.MinValue)
		{ }

		internal UniversalLicense(ActivationKey identifier, bool applicationControlEnabled, DateTime applicationControlExpiration, DateTime contentSubscriptionTimeout, int deploymentMaximumSeats, bool isIavaEnabled, bool isInternal, bool isTrial, bool isUnregistered, int maxServers, int organizationId, int scanMaximumHosts, TimeSpan targetMaxSeatAge, DateTime trialLicenseExpiration)
		{
			_identifier							= identifier;
			// Null when no activation key is given, as with the parameterless constructor.
			_thumbprint							= identifier?.GetThumbprint();

			_applicationControlEnabled			= applicationControlEnabled;
			_applicationControlExpiration		= applicationControlExpiration;
			_contentSubscriptionTimeout			= contentSubscriptionTimeout;
			_deploymentMaximumSeats				= deploymentMaximumSeats;
			_isIavaEnabled						= isIavaEnabled;
			_isInternal							= isInternal;
			_isTrial							= isTrial;
			_isUnregistered						= isUnregistered;
			_maxServers							= maxServers;
			_organizationId						= organizationId;
			_scanMaximumHosts					= scanMaximumHosts;
			_targetMaxSeatAge					= targetMaxSeatAge;
			_trialLicenseExpiration				= trialLicenseExpiration;

			// isInternal, isUnregistered, organizationId and the identifier are left out of the
			// hash, so two licences that differ only in those share a CapabilityThumbprint.
			_capabilityThumbprint				=
				CalculateCapabilityThumbprint(
					applicationControlEnabled	,
					applicationControlExpiration,
					contentSubscriptionTimeout	,
					deploymentMaximumSeats		,
					isIavaEnabled				,
					isTrial						,
					maxServers					,
					scanMaximumHosts			,
					targetMaxSeatAge			,
					trialLicenseExpiration
				);
		}

		private static byte[] CalculateCapabilityThumbprint(bool applicationControlEnabled, DateTime applicationControlExpiration, DateTime contentSubscriptionTimeout, int deploymentMaximumSeats, bool isIavaEnabled, bool isTrial, int maxServers, int scanMaximumHosts, TimeSpan targetMaxSeatAge, DateTime trialLicenseExpiration)
		{
			// The capacity of 3 + 24 + 16 = 43 bytes matches exactly what is written: three
			// one-byte bools, three Ticks longs and four ints (seats, servers, hosts, days).
			using (var memoryStream = new MemoryStream((sizeof(bool) * 3) + (sizeof(long) * 3) + (sizeof(int) * 4)))
			{
				// leaveOpen is true so that disposing the writer flushes it without closing
				// memoryStream, which is still needed for hashing.
				using (var binaryWriter = new BinaryWriter(memoryStream, Encoding.Unicode, true))
				{
					// The write order and types define the hashed bytes; reordering, adding or
					// retyping a field changes every capability thumbprint produced.
					binaryWriter.Write(applicationControlEnabled);
					binaryWriter.Write(applicationControlExpiration.Ticks);
					binaryWriter.Write(contentSubscriptionTimeout.Ticks);
					binaryWriter.Write(deploymentMaximumSeats);
					binaryWriter.Write(isIavaEnabled);
					binaryWriter.Write(isTrial);
					binaryWriter.Write(maxServers);
					binaryWriter.Write(scanMaximumHosts);
					// Only whole days are hashed: 1.5 days writes 1, so licences that differ by
					// less than a day can share a hash.
					binaryWriter.Write(targetMaxSeatAge.Days);
					binaryWriter.Write(trialLicenseExpiration.Ticks);
				}

				// Rewinds after writing; otherwise ComputeHash would start reading at the end and
				// hash no bytes.
				memoryStream.Position = 0;
				using (var sha256 = SHA256.Create())
				{
					var result = sha256.ComputeHash(memoryStream);
					return result;
				}
			}
		}

		internal bool ApplicationControlEnabled				=> _applicationControlEnabled;
		internal DateTime ApplicationControlExpiration		=> _applicationControlExpiration;
		internal byte[] CapabilityThumbprint				=> _capabilityThumbprint;
		internal DateTime ContentSubscriptionTimeout		=> _contentSubscriptionTimeout;
		internal int DeploymentMaximumSeats					=> _deploymentMaximumSeats;
		internal ActivationKey Identifier					=> _identifier;
		internal bool IsIavaEnabled							=> _isIavaEnabled;
		internal bool IsInternal							=> _isInternal;
		internal bool IsTrial								=> _isTrial;
		internal bool IsUnregistered						=> _isUnregistered;
		internal int MaxServers								=> _maxServers;
		internal int OrganizationId							=> _organizationId;
		internal int ScanMaximumHosts						=> _scanMaximumHosts;
		internal TimeSpan TargetMaxSeatAge					=> _targetMaxSeatAge;
		internal byte[] Thumbprint							=> _thumbprint;
		internal DateTime TrialLicenseExpiration			=> _trialLicenseExpiration;

		#region Constants

		/// <summary>
		/// Marks an organisation that is not known; STLicenseAdapter always passes this value.
		/// </summary>
		public const int							UnknownOrganizationId = -1;

		#endregion

		#region Fields

		private readonly bool						_applicationControlEnabled;
		private readonly DateTime					_applicationControlExpiration;
		private readonly byte[]						_capabilityThumbprint;
		private readonly DateTime					_contentSubscriptionTimeout;
		private readonly int						_deploymentMaximumSeats;
		private readonly ActivationKey				_identifier;
		private readonly bool						_isIavaEnabled;
		private readonly bool						_isInternal;
		private readonly bool						_isTrial;
		private readonly bool						_isUnregistered;
		private readonly int						_maxServers;
		private readonly int						_organizationId;
		private readonly int						_scanMaximumHosts;
		private readonly TimeSpan					_targetMaxSeatAge;
		private readonly byte[]						_thumbprint;
		private readonly DateTime					_trialLicenseExpiration;

		#endregion
	}
}
