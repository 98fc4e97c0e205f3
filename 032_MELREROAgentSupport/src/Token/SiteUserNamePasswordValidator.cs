/*
 * Authenticates a site URI as a user name. The password is a Base64 signature over that URI,
 * checked against the public key the certificate store holds for the site. A check runs first that
 * rejects names whose "createTime" parameter lies outside the allowed skew from now. Only agent or
 * console sites then reach the signature check.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Engines;

namespace MELRERO.AgentSupport.Token
{
	/// <summary>
	/// Validates site as a user name given a password. Currently this can only be applied to agent site identities.
	/// </summary>
	public sealed class SiteUserNamePasswordValidator
	{
		private const string CreateTimeValueName = "createTime";
		private readonly ICertificateStore _certificateStore;
		/// <summary>
		/// TimeSpan.MaxValue turns the time check off.
		/// </summary>
		private readonly TimeSpan _maxCertificatePasswordSkew;

		public SiteUserNamePasswordValidator( ICertificateStore certificateStore, TimeSpan maxCertificatePasswordSkew )
		{
			Argument.NotNull( certificateStore, "certificateStore" );

			_certificateStore = certificateStore;
			_maxCertificatePasswordSkew = maxCertificatePasswordSkew;
		}

		/// <summary>
		/// Validates the username and password asynchronously.
		/// </summary>
		/// <param name="userName">Username</param>
		/// <param name="password">Password</param>
		/// <param name="cancellationToken">A cancellation token that can be used to cancel the work</param>
		/// <returns>A task that represents the work queued to execute (true if username/password is validated, false otherwise).</returns>
		public Task<bool> ValidateAsync( Site userName, string password, CancellationToken cancellationToken )
		{
			Argument.NotNull( userName, "userName" );
			Argument.NotNull( password, "password" );

			if( !ValidateUsernameTimeout( userName ) )
				return Task.FromResult( false );

			// Any other kind of site is rejected without calling the store.
			if( userName.IsAgent() || userName.IsConsole() )
				return ValidateAsync( userName, password, _certificateStore, cancellationToken );

			return Task.FromResult( false );
		}

		private static DateTime GetPasswordCreateTime( Site site )
		{
			var createTime = site.FindParameter( CreateTimeValueName );
			// Expects the round-trip ("o") format, and any other text makes ParseExact throw. A
			// missing parameter yields DateTime.MinValue, which fails any finite skew.
			return createTime != null
				? DateTime.ParseExact( createTime, "o", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.RoundtripKind )
				: DateTime.MinValue;
		}

		private static async Task<bool> ValidateAsync( Site userName, string password, ICertificateStore store,
			CancellationToken cancellationToken )
		{
			var publicKey =
				await store.FindClientCertificatePublicKeyAsync( userName, cancellationToken ).ConfigureAwait( false );

			// A site with no stored key is rejected the same way as a wrong password.
			if( publicKey == null )
			{
				Trace.Out().Verbose( "Rejecting '{0}' due to unknown username or password.", userName.Uri.OriginalString );
				return false;
			}

			if( ! ValidateWithCertificate(userName, password, publicKey))
				return false;

			return true;
		}

		private bool ValidateUsernameTimeout( Site userName )
		{
			if( _maxCertificatePasswordSkew == TimeSpan.MaxValue )
				return true;

			var objectCreationTime = GetPasswordCreateTime( userName );
			var currentTime = DateTime.UtcNow;
			// For example, with a skew of 5 minutes, a name created 10 minutes ago or 10 minutes
			// in the future is rejected, while one created 2 minutes ago passes.
			var timeSkew = currentTime - objectCreationTime;
			if( timeSkew > _maxCertificatePasswordSkew || timeSkew < -_maxCertificatePasswordSkew )
			{
				Trace.Out().Verbose( "Rejecting '{0}' due to expired request.", userName.Uri.OriginalString );
				return false;
			}

			return true;
		}

		private static bool ValidateWithCertificate( Site userName, string password, PublicKey publicKey )
		{
			// The signed data is the UTF-16 bytes of the URI exactly as written. A URI that is
			// equivalent but spelled differently will not verify.
			var data = Encoding.Unicode.GetBytes( userName.Uri.OriginalString );
			// A password that is not Base64 throws FormatException here instead of returning
			// false.
			var signature = Convert.FromBase64String( password );

			if( !publicKey.VerifyData( data, signature, HashAlgorithmName.SHA256 ) )
			{
				Trace.Out().Verbose( "Rejecting '{0}' due to invalid username or password.", userName.Uri.OriginalString );
				return false;
			}

			return true;
		}
	}
}
