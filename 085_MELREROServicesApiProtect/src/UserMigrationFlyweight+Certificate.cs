namespace MELRERO.Services.Api.Protect
{
	public sealed partial class UserMigrationFlyweight
	{
		/// <summary>
		/// Creates the caller's user certificate when it has none. Runs as the caller, because the certificate
		/// lives in that user's own store.
		/// </summary>
		private void EnsureUserCertificate()
		{
			using (RunAsContext.Create(_windowsIdentity))
			{
				_userCertificateManagerAdapter.EnsureCurrentUserCertificateExists();
			}
		}
	}
}
